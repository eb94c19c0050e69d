namespace Lantenia.Common.Forms.CustomForms
{
    /// <summary>
    /// Names the designer resources of MessageWithInputBox (Placeholder.resx): the generic form
    /// reads them through this type, since its own generic name names no resource file.
    /// </summary>
    internal class Placeholder
    {
    }
}
