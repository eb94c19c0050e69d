/*
 * An immutable holder for four values of any types, set once by the constructor and read back
 * through getters. Equals and GetHashCode both use each type's default equality comparer over the
 * same four fields, so equal instances always hash alike and can serve as dictionary keys.
 * ToString fills a format string read from StringResources with the four values.
 */
using System;
using System.Collections.Generic;

namespace ForestInventory
{
    internal sealed class Quadruple<TAgeClass, AreaLevel2Code, THuggningklass, TMalklass>
    {
        /// <summary>
        /// The DebuggerBrowsable attributes keep these backing fields out of debugger windows, so
        /// only the matching properties show there.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TAgeClass ageClass;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly AreaLevel2Code areaLevel2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly THuggningklass huggningklass;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TMalklass malklass;
        [System.Diagnostics.DebuggerHidden]
        public Quadruple(TAgeClass ageClass, AreaLevel2Code areaLevel2, THuggningklass huggningklass, TMalklass malklass) {
            this.ageClass = ageClass;
            this.areaLevel2 = areaLevel2;
            this.huggningklass = huggningklass;
            this.malklass = malklass;
        }
        public TAgeClass AgeClass { get {
                return this.ageClass;
            } }
        public AreaLevel2Code AreaLevel2 { get {
                return this.areaLevel2;
            } }
        public THuggningklass Huggningklass { get {
                return this.huggningklass;
            } }
        public TMalklass Malklass { get {
                return this.malklass;
            } }
        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value) {
            // The as cast yields null for a null argument or for any other type, including a
            // Quadruple with different type arguments, so all of these return false.
            Quadruple<TAgeClass, AreaLevel2Code, THuggningklass, TMalklass> other = value as Quadruple<TAgeClass, AreaLevel2Code, THuggningklass, TMalklass>;
            if ((other != null)) {
                // The fields are compared in declaration order and the check stops at the first
                // mismatch; the default comparer counts two nulls as equal.
                if (System.Collections.Generic.EqualityComparer<TAgeClass>.Default.Equals(this.ageClass, other.ageClass)) {
                    if (System.Collections.Generic.EqualityComparer<AreaLevel2Code>.Default.Equals(this.areaLevel2, other.areaLevel2)) {
                        if (System.Collections.Generic.EqualityComparer<THuggningklass>.Default.Equals(this.huggningklass, other.huggningklass)) {
                            return System.Collections.Generic.EqualityComparer<TMalklass>.Default.Equals(this.malklass, other.malklass);
                        }

                    }

                }

            }

            return false;
        }
        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode() {
            // Each field's hash is folded in by multiplying the running value by the same constant
            // and adding the next hash; unchecked lets overflow wrap instead of throwing.
            return unchecked((((1118160569 * -1521134295 + System.Collections.Generic.EqualityComparer<TAgeClass>.Default.GetHashCode(this.ageClass)) * -1521134295 + System.Collections.Generic.EqualityComparer<AreaLevel2Code>.Default.GetHashCode(this.areaLevel2)) * -1521134295 + System.Collections.Generic.EqualityComparer<THuggningklass>.Default.GetHashCode(this.huggningklass)) * -1521134295 + System.Collections.Generic.EqualityComparer<TMalklass>.Default.GetHashCode(this.malklass));
        }
        [System.Diagnostics.DebuggerHidden]
        public override string ToString() {
            // A null provider makes string.Format use the current culture.
            System.IFormatProvider provider = null;
            string format = StringResources.ReadString(4844);
            object[] values = new object[4];
            // Each field is turned into a string here, and a null field stays null, which
            // string.Format writes as empty text.
            values[0] = this.ageClass == null ? null : this.ageClass.ToString();
            values[1] = this.areaLevel2 == null ? null : this.areaLevel2.ToString();
            values[2] = this.huggningklass == null ? null : this.huggningklass.ToString();
            values[3] = this.malklass == null ? null : this.malklass.ToString();
            return string.Format(provider, format, values);
        }
    }
}
