namespace Lantenia.Common.MessageHelpers
{
  using System.Text;

  /// <summary>
  /// Uppsnappande element.
  /// </summary>
  /// <typeparam name="T">A value type either bool, int double or string</typeparam>
  public class InputBoxEventArgs<T> : MessageEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InputBoxEventArgs{T}" /> class.
    /// </summary>
    /// <param name="message">
    /// Meddelandet
    /// </param>
    /// <param name="caption">
    /// Rubrik
    /// </param>
    /// <param name="valueLabelCaption">A label to a value</param>
    /// <param name="messageType">
    /// Meddelandetyp
    /// </param>
    /// <param name="initValue">initial value of value variable</param>
    /// <param name="details">
    /// Detaljerad information
    /// </param>
    public InputBoxEventArgs(string message, string caption, string valueLabelCaption, MessageType messageType, T initValue, StringBuilder details = null)
      : base(message, caption, messageType, details)
    {
      // Each value is stored here as well as passed to the base constructor, so these properties
      // carry the dialog's data.
      this.Message = message;
      this.Caption = caption;
      this.MessageType = messageType;
      // The reply starts as None and stays None until the dialog sets it.
      this.MessageUserReply = MessageUserReply.None;
      this.Details = details;
      // ReturnValue starts as initValue. It is handed back unchanged if the dialog never assigns
      // it.
      this.ReturnValue = initValue;
      this.ValueLabelCaption = valueLabelCaption;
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
    /// Hämtar detaljerad information som skall visas
    /// </summary>
    public StringBuilder Details { get; private set; }

    /// <summary>
    /// Meddelandetyp
    /// </summary>
    public MessageType MessageType { get; private set; }

    /// <summary>
    /// The user reply
    /// </summary>
    public MessageUserReply MessageUserReply { get; set; }

    /// <summary>
    /// Gets or sets the return value.
    /// </summary>
    /// <value>
    /// The return value.
    /// </value>
    public T ReturnValue { get; set; }

    /// <summary>
    /// Gets or sets the name of the value
    /// </summary>
    public string ValueLabelCaption { get; set; }
  }
}
