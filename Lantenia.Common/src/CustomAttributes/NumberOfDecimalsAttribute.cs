/*
 * Attribute marking a property or field with a decimal count, fixed at construction and exposed
 * read-only through NbDecimals.
 */
using System;

namespace Lantenia.Common.CustomAttributes{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NumberOfDecimalsAttribute : Attribute {
        private readonly int _nbDecimals;
        public double _version;
        public NumberOfDecimalsAttribute(int nbDecimals) {
            _nbDecimals = nbDecimals;
        }

        public int NbDecimals {
            get { return _nbDecimals; }
        }
    }
}
