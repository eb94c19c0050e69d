namespace Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling
{
    using System;

    /// <summary>
    /// Flags for the values that the program has adjusted in a stand (StandRecord.DataAdjusted);
    /// StandRecord.SetDataAdjustedString lists the names of the flags that are set.
    /// </summary>
    [Flags]
    public enum DataAdjustedInfoCode
    {
        VolumeAssignedFromAgeAndSiteIndex = 1,
        StemsCalculated = 1 << 1,
        StemsSetToZero = 1 << 2,
        AssumedSpeciesProportionsSet = 1 << 3,
        DgCalculated = 1 << 4,
        DgvCalculated = 1 << 5,
        MeanDiameterSetToZero = 1 << 6,
        BasalAreaCalculated = 1 << 7,
        BasalAreaSetToZero = 1 << 8,
        MeanHeightCalculated = 1 << 9,
        InvalidGYLCodeSetToNull = 1 << 10,
        InvalidVegCodeSetToNull = 1 << 11,
        ResetToBareLand = 1 << 12
    }
}
