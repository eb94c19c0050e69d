namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Tree species of a stand, numbered in the order the stand register lists its species
    /// columns; MissingVariablesCalculator.ConvertFrom casts a numeric register code to this enum.
    /// Total stands for all species together in the summary.
    /// </summary>
    public enum SpeciesCode
    {
        Total = 0,
        Pine = 1,
        Spruce = 2,
        Birch = 3,
        Aspen = 4,
        Beech = 5,
        Oak = 6,
        Contorta = 7,
        OtherBroadleaf = 8,
        SouthernBroadleaf = 9,
        Larch = 10
    }
}
