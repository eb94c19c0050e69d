using System;
using System.Collections.Generic;
using System.ComponentModel;
using DotSpatial.Data;
using Lantenia.Common.MessageHelpers;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Reads a stand register from an import file: the stand records, their register manager and,
    /// where the source holds geometries, a feature set of the stands.
    /// </summary>
    public interface IDataImporter
    {
        event EventHandler<ProgressChangedEventArgs> OnProgressChanged;
        event EventHandler<MessageEventArgs> OnMessage;

        HeurekaStandRegisterManager StandRegisterManager { get; }

        /// <summary>
        /// Stand geometries of the import, or null when the source has none.
        /// </summary>
        IFeatureSet FeatureSet { get; }

        IList<StandRecord> GetStandRegister();

        /// <summary>
        /// Releases the import source; the stand register stays readable.
        /// </summary>
        void CloseImportSession();
    }
}
