using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DotSpatial.Data;
using Lantenia.Common.MessageHelpers;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Common part of the importers: the stand register manager that GetData fills, the trial limit
    /// and the events through which progress and messages reach the caller.
    /// </summary>
    public abstract class DataImporterBase : IDataImporter
    {
        protected DataImporterBase()
        {
            StandRegisterManager = new HeurekaStandRegisterManager();
            StandRegisterManager.OnMessage += StandRegisterManager_OnMessage;
        }

        public virtual event EventHandler<ProgressChangedEventArgs> OnProgressChanged;
        public virtual event EventHandler<MessageEventArgs> OnMessage;

        public HeurekaStandRegisterManager StandRegisterManager { get; }

        public IFeatureSet FeatureSet { get; protected set; }

        /// <summary>
        /// Largest number of stands to read (trial mode), or null for no limit. The value is kept
        /// by the stand register manager, where the readers check it.
        /// </summary>
        public int? MaxNumberOfStands
        {
            get { return StandRegisterManager.MaxNumberOfStands; }
            set { StandRegisterManager.MaxNumberOfStands = value; }
        }

        /// <summary>
        /// Reads the import into the stand register and, when the read succeeded, checks the stands
        /// for invalid data. Returns the stands read, also those read before a failure.
        /// </summary>
        public IList<StandRecord> GetStandRegister()
        {
            StandRegisterManager.StandRecords.Clear();
            if (GetData())
            {
                StandRegisterManager.CheckInvalidData();
            }

            return StandRegisterManager.StandRecords.Values.ToList();
        }

        public virtual void CloseImportSession()
        {
        }

        /// <summary>
        /// Fills StandRegisterManager from the import source; reports failures through OnMessage
        /// and returns false.
        /// </summary>
        protected abstract bool GetData();

        protected void NotifyProgressChangedEvent(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged?.Invoke(sender, e);
        }

        protected void StandRegisterManager_OnMessage(object sender, MessageEventArgs e)
        {
            OnMessage?.Invoke(sender, e);
        }
    }
}
