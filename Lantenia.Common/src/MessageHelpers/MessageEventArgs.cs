namespace Lantenia.Common.MessageHelpers
{
  using System;
  using System.Text;

  /// <summary>
  /// Carries a message for the user: text, caption, buttons and icon, and optional details.
  /// </summary>
  public class MessageEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MessageEventArgs" /> class.
    /// </summary>
    /// <param name="message">Meddelandet</param>
    /// <param name="caption">Rubrik</param>
    /// <param name="messageType">Meddelandetyp: buttons and icon flags</param>
    /// <param name="details">Detaljerad information</param>
    public MessageEventArgs(string message, string caption, MessageType messageType, StringBuilder details = null)
    {
      this.Message = message;
      this.Caption = caption;
      this.MessageType = messageType;
      this.Details = details;
    }

    /// <summary>
    /// Hämtar meddelandet som skall visas
    /// </summary>
    public string Message { get; private set; }

    /// <summary>
    /// Hämtar rubriken på dialogen som skall visas
    /// </summary>
    public string Caption { get; private set; }

    /// <summary>
    /// Meddelandetyp
    /// </summary>
    public MessageType MessageType { get; private set; }

    /// <summary>
    /// Hämtar detaljerad information som skall visas
    /// </summary>
    public StringBuilder Details { get; private set; }
  }
}
