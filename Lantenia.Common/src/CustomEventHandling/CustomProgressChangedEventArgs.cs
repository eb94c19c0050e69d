/*
 * Progress report for a long-running computation, carrying a message, a progress value and
 * optional figures for elapsed time, iteration, mipgap, upper bound and current best.
 */
using System;
using System.Text;

namespace Lantenia.Common.CustomEventHandling{
public class CustomProgressChangedEventArgs : EventArgs {
        /// <summary>
        /// Copies the log text into Message once; later appends to the same StringBuilder show up
        /// in Log but not in Message. A null log throws.
        /// </summary>
        public CustomProgressChangedEventArgs(StringBuilder log, double progress, int? elapsedMilliSeconds = null, int? iter = null, double? mipgap = null, double? upperbound = null, double? currentBest = null) {
            Log = log;
            Message = log.ToString();
            Progress = progress;
            ElapsedTime = elapsedMilliSeconds;
            MipGap = mipgap;
            UpperBound = upperbound;
            CurrentBest = currentBest;
            Iteration = iter;
        }

        /// <summary>
        /// Log stays null with this constructor, so handlers must read Message instead.
        /// </summary>
        public CustomProgressChangedEventArgs(string message, double progress, int? elapsedMilliSeconds = null, int? iter = null, double? mipgap = null, double? upperbound = null, double? currentBest = null) {
            Message = message;
            Progress = progress;
            ElapsedTime = elapsedMilliSeconds;
            MipGap = mipgap;
            UpperBound = upperbound;
            CurrentBest = currentBest;
            Iteration = iter;
        }

        public StringBuilder Log { get; set; }
        public string Message { get; set; }
        public double Progress { get; set; }
        /// <summary>
        /// Starts false in both constructors; it is settable, so a handler can set it for the
        /// raiser to read once the event returns.
        /// </summary>
        public bool CancelletionPending { get; set; }
        public double? MipGap { get; set; }
        public double? UpperBound { get; set; }
        public double? CurrentBest { get; set; }
        public int? Iteration { get; set; }
        /// <summary>
        /// Holds the milliseconds exactly as passed, without conversion, and stays null when they
        /// are omitted.
        /// </summary>
        public int? ElapsedTime { get; set; }
    }
}
