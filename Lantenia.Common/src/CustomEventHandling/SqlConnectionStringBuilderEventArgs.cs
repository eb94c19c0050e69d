/*
 * Event data pairing a SqlConnectionStringBuilder with a list of server names. Both references are
 * stored as given, so a handler editing the builder changes the raiser's own instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Lantenia.Common.CustomEventHandling{
public class SqlConnectionStringBuilderEventArgs : EventArgs {
        public SqlConnectionStringBuilderEventArgs(SqlConnectionStringBuilder builder, IList<string> availableServers) {
            Builder = builder;
            AvailableServers = availableServers;
        }

        public SqlConnectionStringBuilder Builder { get; set; }
        public IList<string> AvailableServers { get; set; }
    }
}
