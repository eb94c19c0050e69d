namespace Lantenia.Common.Locales
{
  /// <summary>
  /// Texts that the common controls show or use as names.
  /// </summary>
  public static class Messages
  {
    /// <summary>
    /// Prefix of a pane's control name; the pane's index follows it.
    /// </summary>
    public static string MultiplePanesControl_pane
    {
      get { return "pane"; }
    }
  }
}
