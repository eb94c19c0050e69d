/*
 * Event data carrying a single ICommand, which handlers can replace after construction.
 */
using System;

namespace Lantenia.Common.Command{
    public class CommandEventArgs: EventArgs{
        public CommandEventArgs(ICommand command) {
            Command = command;
        }

        public ICommand Command { get; set; }
    }
}
