/*
 * Names each kind of summary table as an enum member, with its Display attribute holding the text
 * shown for that choice.
 */
using System.ComponentModel.DataAnnotations;

namespace Lantenia.DataToHeureka.AppViewLayer
{
    public enum StandDataTableType
    {
        /// <summary>
        /// Values are set explicitly, and Custom is 0, so a default or unset value of this type
        /// means Custom.
        /// </summary>
        [Display(Name = "Anpassad")]
        Custom = 0,
        [Display(Name = "Åldersklassfördelning areal (prod ha)")]
        AreaPerAgeClass = 1,
        [Display(Name = "Åldersklassfördelning volym (m3sk)")]
        VolumePerAgeClass = 2,
        [Display(Name = "Trädslagsfördelning (m3sk)")]
        VolumePerSpecies = 3,
        [Display(Name = "Huggningsklasser (areal, prod ha) ")]
        AreaPerHuKLass = 4,
        [Display(Name = "Målklasser (areal, prod ha)")]
        AreaPerMalKLass = 5,
        [Display(Name = "Totalarealer (areal, prod ha)")]
        TotalAreas = 6
    }
}
