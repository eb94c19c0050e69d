/*
 * Holds one row of stand data: an age class, a level-2 area, two class enums and a species code,
 * plus volume and productive-area amounts. Clone copies the row and clears both amounts.
 */
namespace Lantenia.DataToHeureka.BusinessLayer
{
    public class AggegateStandRecord
    {
        private string ageClasssString;
        private string areaLevel2String;
        private MalKlassEnum malklass;
        private HuggningklassEnum huggningsklass;
        private SpeciesCode speciesCode;
        private double volume;
        private double prodArea;

        public string AgeClass { get { return ageClasssString; } set { ageClasssString = value; } }
        public string AreaLevel2 { get { return areaLevel2String; } set { areaLevel2String = value; } }
        public MalKlassEnum Malklass { get { return malklass; } set { malklass = value; } }
        public HuggningklassEnum Huggingsklass { get { return huggningsklass; } set { huggningsklass = value; } }
        public SpeciesCode SpeciesCode { get { return speciesCode; } set { speciesCode = value; } }
        public double Volume { get { return volume; } set { volume = value; } }
        public double ProdArea { get { return prodArea; } set { prodArea = value; } }

        public AggegateStandRecord()
        {
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the two strings and the species code refer to
        /// the same objects as the source. Only ProdArea and Volume are reset to 0.0, which gives a
        /// new record with the same grouping fields.
        /// </summary>
        public AggegateStandRecord Clone()
        {
            AggegateStandRecord result = (AggegateStandRecord)MemberwiseClone();
            result.ProdArea = 0.0;
            result.Volume = 0.0;
            return result;
        }


    }
}
