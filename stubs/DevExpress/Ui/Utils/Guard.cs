// Stand-in for DevExpress.Utils.Guard: the argument check that the map ribbon header control calls.
using System;

namespace DevExpress.Utils
{
    public static class Guard
    {
        public static void ArgumentNotNull(object value, string argumentName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
