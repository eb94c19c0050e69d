using System;

namespace Lantenia.Common.CustomEventHandling{
/// <summary>
/// Carries one boolean value, such as whether a chart is hidden.
/// </summary>
public class BooleanEventArgs : EventArgs {
        public BooleanEventArgs(bool value) {
            BoolArg = value;
        }

        public bool BoolArg { get; set; }
    }
}
