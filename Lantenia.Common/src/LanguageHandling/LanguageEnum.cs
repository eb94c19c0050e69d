namespace Lantenia.Common.LanguageHandling
{
  /// <summary>
  /// Languages of the user interface. UNKNOWN (the default) means that none has been chosen yet.
  /// </summary>
  public enum LanguageEnum
  {
    UNKNOWN,
    DK,
    SE
  }
}
