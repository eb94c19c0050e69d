namespace Lantenia.Common.MessageHelpers
{
  /// <summary>
  /// A view that asks the user for one value.
  /// </summary>
  /// <typeparam name="T">Type of the value asked for.</typeparam>
  public interface IShowInputBoxView<T>
  {
    /// <summary>
    /// Gets or sets the value entered.
    /// </summary>
    T ReturnValue { get; set; }

    /// <summary>
    /// Shows the box and returns the user's reply.
    /// </summary>
    MessageUserReply ShowBox();
  }
}
