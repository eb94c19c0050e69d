/*
 * Event data for a busy-state change, defaulting to waiting, no splash screen, and an empty
 * caption and message.
 */
using System;

namespace Lantenia.Common.CustomEventHandling{
    public class WaitingCursorEventArgs : EventArgs {
        public WaitingCursorEventArgs(bool waiting = true, bool showSplashScreen = false, string caption = "", string message = "") {
            ShowSplashScreen = showSplashScreen;
            Caption = caption;
            Waiting = waiting;
            Message = message;
        }

        public bool ShowSplashScreen { get; private set; }
        public string Caption { get; private set; }
        /// <summary>
        /// Only Waiting has a public setter; the caption, message and splash flag are fixed once
        /// constructed.
        /// </summary>
        public bool Waiting { get; set; }
        public string Message { get; private set; }
    }
}
