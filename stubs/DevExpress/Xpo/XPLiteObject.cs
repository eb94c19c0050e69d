// Stand-in for DevExpress.Xpo.XPLiteObject: the base of the persistent classes in GarsaLio.SkogData, built by a
// Session through the (Session) constructor; SetPropertyValue stores a new value and tells whether
// it changed.
using System.Collections.Generic;

namespace DevExpress.Xpo
{
    /// <summary>Persistent object without OID or optimistic-locking columns.</summary>
    public abstract class XPLiteObject
    {
        protected XPLiteObject(Session session)
        {
        }

        /// <summary>Runs for newly created objects only, not for objects loaded by a session.</summary>
        public virtual void AfterConstruction()
        {
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
            {
                return false;
            }

            propertyValueHolder = newValue;
            return true;
        }
    }
}
