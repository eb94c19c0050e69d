namespace Lantenia.Common.Forms.ExtensionMethods
{
    using System;
    using System.Windows.Forms;
    // ReSharper disable CheckNamespace
    public static class InvokeRequired
    {

        public static void InvokeIfRequired<T>(this T c, Action<T> action) where T : Control
        {
            // A generic extension method
            // This works because 'this' and 'Invoke' are both (indirectly) 
            // defined on Control, rather than the specific subclasses.
            // Just like Show, InvokeRequired etc.

            if (c.InvokeRequired)
            {
                c.Invoke((Action)(() => action(c)));
            }
            else
            {
                action(c);
            }
        }
    }
}
