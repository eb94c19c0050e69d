namespace Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using ForestInventory;

    /// <summary>
    /// Checks the stand records for invalid values. Each stand gets the codes of the checks it
    /// fails in DataErrorCode; a stand with an Error code (or an invalid slope) is marked
    /// InvalidData and counted in NbInvalidRows. Warnings are recorded but keep the stand valid.
    /// </summary>
    public class HeurekaDataValidator
    {
        /// <summary>
        /// The codes that make a stand invalid.
        /// </summary>
        private const DataValidationCode InvalidCodes = DataValidationCode.ErrorAgeZeroButTreeLayer |
                                                        DataValidationCode.ErrorInvalidBasalArea |
                                                        DataValidationCode.ErrorNegativeStemNumber |
                                                        DataValidationCode.SlopeValueNotValid;

        /// <summary>
        /// Highest plausible volume (m3sk/ha) per metre of mean height: a basal area of 50 m2/ha
        /// times a form factor of 0.5. A larger volume without any diameter points at a
        /// missing diameter or a height given in the wrong unit.
        /// </summary>
        private const double MaxVolumePerMetreOfHeight = 25.0;

        public int NbInvalidRows { get; private set; }

        /// <summary>
        /// One line per failed check, "StandId: message", with the texts of ValidationMessages.
        /// </summary>
        public IList<string> Messages { get; } = new List<string>();

        public void Validate(IList<StandRecord> standRecords)
        {
            NbInvalidRows = 0;
            Messages.Clear();
            foreach (var stand in standRecords)
            {
                var code = Validate(stand);
                stand.DataErrorCode |= code;
                stand.InvalidData = (code & InvalidCodes) != 0;
                if (stand.InvalidData)
                {
                    NbInvalidRows++;
                }
            }
        }

        private DataValidationCode Validate(StandRecord stand)
        {
            var code = DataValidationCode.Ok;
            // A single-layer stand (a null layer counts as layer 1) taller than 7 m must have an age.
            if ((stand.Layer ?? 1) <= 1 && stand.MeanAge <= 0 && stand.MeanHeight > 7)
            {
                code |= Add(stand, DataValidationCode.ErrorAgeZeroButTreeLayer, ValidationMessages.DataValidationCode_ErrorAgeZeroButTreeLayer);
            }
            if (stand.BasalArea < 0)
            {
                code |= Add(stand, DataValidationCode.ErrorInvalidBasalArea, ValidationMessages.DataValidationCode_ErrorInvalidBasalArea);
            }
            if (stand.StemCount < 0)
            {
                code |= Add(stand, DataValidationCode.ErrorNegativeStemNumber, ValidationMessages.DataValidationCode_ErrorNegativeStemNumber);
            }
            if (stand.Lutning < 0 || stand.Lutning > 90)
            {
                code |= Add(stand, DataValidationCode.SlopeValueNotValid, ValidationMessages.DataValidationCode_SlopeValueNotValid);
            }
            if (stand.Huggningklass == HuggningklassEnum.K1 && stand.MeanAge > 0)
            {
                code |= Add(stand, DataValidationCode.WarningHuklassK1_ButAgeLargerThanZero, ValidationMessages.DataValidationCode_WarningHuklassK1_ButAgeLargerThanZero);
            }
            if (stand.MeanHeight > 0 && stand.StandingVolume > MaxVolumePerMetreOfHeight * stand.MeanHeight &&
                (stand.MeanDiameter ?? 0) <= 0 && (stand.QuadraticMeanDiameter ?? 0) <= 0)
            {
                // The message ends with a label for the height in dm.
                code |= Add(stand, DataValidationCode.WarningLargeVolumeComparedToHeight,
                    ValidationMessages.DataValidationCode_WarningLargeVolumeComparedToHeight +
                    Math.Round(stand.MeanHeight.Value * 10).ToString(CultureInfo.InvariantCulture));
            }
            return code;
        }

        private DataValidationCode Add(StandRecord stand, DataValidationCode code, string message)
        {
            Messages.Add(stand.StandId + ": " + message);
            return code;
        }
    }
}
