/*
 * Tests whether a nullable HuggningklassEnum lies inclusively between K1 and R1, or K1 and R2, by
 * the enum's numeric order.
 */
using System;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    public static class CheckHuggningKlass
    {
        public static Boolean IsUngskogExclR2(Nullable<HuggningklassEnum> huklass)
        {
            // Null gives false, because lifted comparisons on a Nullable return false when it has
            // no value.
            return huklass >= HuggningklassEnum.K1 && huklass <= HuggningklassEnum.R1;
        }

        public static Boolean IsUngskogInclR2(Nullable<HuggningklassEnum> huklass)
        {
            return huklass >= HuggningklassEnum.K1 && huklass <= HuggningklassEnum.R2;
        }
    }
}
