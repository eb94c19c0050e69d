namespace Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling
{
    using System;

    /// <summary>
    /// Flags for the outcome of the data validation of a stand (StandRecord.DataErrorCode). Ok
    /// means that no check failed; the Error codes make a stand invalid, the Warning codes do not.
    /// </summary>
    [Flags]
    public enum DataValidationCode
    {
        Ok = 0,
        ErrorAgeZeroButTreeLayer = 1,
        ErrorAgePositiveButNoTreeLayer = 1 << 1,
        ErrorInvalidBasalArea = 1 << 2,
        ErrorNegativeStemNumber = 1 << 3,
        SlopeValueNotValid = 1 << 4,
        WarningHuklassK1_ButAgeLargerThanZero = 1 << 5,
        WarningLargeVolumeComparedToHeight = 1 << 6,
        OverStoreyLayerWithoutReliableData_Skip = 1 << 7
    }
}
