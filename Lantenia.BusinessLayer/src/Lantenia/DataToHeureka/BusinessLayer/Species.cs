/*
 * Holds per-species stand figures and two shared static tables that map class labels to their
 * ordinal positions.
 */
using System.Collections.Generic;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Simple class to hold data about a species.
    /// </summary>
    public class Species
    {
        public float Proportion { get; set; }
        public float MeanHeight { get; set; }
        public float Dgv { get; set; }
        public SpeciesCode SpeciesCode { get; set; }
        public string Name { get; set; }
        public float Volume { get; set; }

        /// <summary>
        /// Creates a new instance of Species.
        /// </summary>
        public Species(int proportion, float meanHeight, float meanDiameter, SpeciesCode speciesCode)
        {
            // Proportion arrives as an int and is stored as a float.
            Proportion = proportion;
            MeanHeight = meanHeight;
            Dgv = meanDiameter;
            SpeciesCode = speciesCode;
            // Name is set once from speciesCode.ToString() and does not follow later changes to
            // SpeciesCode.
            Name = speciesCode.ToString();
        }

        /// <summary>
        /// Maps K5 to K70 in steps of five onto 0 to 13, so "K20" gives 3; the dictionary is
        /// public, static and mutable, so it is shared by every caller.
        /// </summary>
        public static IDictionary<string, int> _huClassOrder = new Dictionary<string, int>()
        {
            {"K5", 0},
            {"K10", 1},
            {"K15", 2},
            {"K20", 3},
            {"K25", 4},
            {"K30", 5},
            {"K35", 6},
            {"K40", 7},
            {"K45", 8},
            {"K50", 9},
            {"K55", 10},
            {"K60", 11},
            {"K65", 12},
            {"K70", 13}
        };

        /// <summary>
        /// Maps K0, K15, K25, K35 and K45 onto 0 to 4; "K15" ranks 1 here but 2 in _huClassOrder,
        /// so the two tables cannot be swapped.
        /// </summary>
        public static IDictionary<string, int> _malKlassOrder = new Dictionary<string, int>()
        {
            {"K0", 0},
            {"K15", 1},
            {"K25", 2},
            {"K35", 3},
            {"K45", 4}
        };

    }
}
