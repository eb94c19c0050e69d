namespace Lantenia.Common.MessageHelpers
{
  using System;

  /// <summary>
  /// Buttons and icon of a message, combined as flags (for example OKCancel | Interrogacion).
  /// The icon flags carry a Spanish and an English name for the same bit.
  /// </summary>
  [Flags]
  public enum MessageType
  {
    OK = 1,
    OKCancel = 2,
    YesNo = 4,
    Informacion = 8,
    Information = Informacion,
    Interrogacion = 16,
    Question = Interrogacion,
    Critico = 32,
    Error = Critico
  }
}
