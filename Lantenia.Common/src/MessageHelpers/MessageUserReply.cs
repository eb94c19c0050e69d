namespace Lantenia.Common.MessageHelpers
{
  /// <summary>
  /// The user's answer to a message; Reintentar is the Spanish name of Retry.
  /// </summary>
  public enum MessageUserReply
  {
    None,
    OK,
    Cancel,
    Abort,
    Retry,
    Reintentar = Retry,
    Yes,
    No
  }
}
