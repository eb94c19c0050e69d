using System;
using System.ComponentModel;
using System.Linq;

using DevExpress.Xpo;

using GarsaLio.SkogData;

using Lantenia.DataToHeureka.BusinessLayer;

namespace ForestInventory
{
    /// <summary>
    /// Holds the stand register, stand query and session, and raises ProgressChanged; Start does
    /// nothing, so progress is published only through PublishProgress.
    /// </summary>
    internal class ProgressReporter
    {
        private readonly IQueryable<pcskAVD> avdQuery;

        private HeurekaStandRegisterManager standRegisterManager;

        private Session session;

        public ProgressReporter(HeurekaStandRegisterManager standRegisterManager, IQueryable<pcskAVD> pcskAVDQuery, Session session)
        {
            this.standRegisterManager = standRegisterManager;
            this.avdQuery = pcskAVDQuery;
            this.session = session;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public void Start()
        {
        }

        private void PublishProgress(int progress)
        {
            // Checking for null avoids a NullReferenceException when no handler is attached.
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, new ProgressChangedEventArgs(progress, null));
            }
        }
    }
}
