/*
 * Event data carrying one text value, which handlers can overwrite.
 */
using System;

namespace Lantenia.Common.CustomEventHandling{
public class StringEventArgs : EventArgs {
        public StringEventArgs(string text) {
            Text = text;
        }

        public string Text { get; set; }
    }
}
