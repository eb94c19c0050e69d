/*
 * Imports forest stand data from a SQLite file through a DevExpress XPO session and builds a
 * projected feature set from it. The constructor opens the session. GetData rebuilds the session
 * if needed, runs the stand, Atgard and GIS queries in order, and lets them fill
 * StandRegisterManager. It then turns the collected geometries into FeatureSet. The session is
 * disconnected after every GetData run, and CloseImportSession disposes it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DotSpatial.Projections;
using Lantenia.Common.MessageHelpers;
using Lantenia.DataToHeureka.BusinessLayer.DbQueires;
using Lantenia.DataToHeureka.BusinessLayer.StandRegister;
using GarsaLio.SkogData;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    public class CytenorDataImporter : DataImporterBase
    {
        private readonly string _fileName;
        private string _connectionString;
        /// <summary>
        /// Built with its data layer passed as a disposable, so disposing the session disposes the
        /// data layer too.
        /// </summary>
        private Session _session;

        public CytenorDataImporter(string fileName, int? maxNumberOfStands)
        {
            _fileName = fileName;
            MaxNumberOfStands = maxNumberOfStands;
            CreateSession();
        }

        public Session Session => _session;

        public Session CreateSession()
        {
            // With a null or empty file name no session is built, and GetData then fails on the
            // query call and reports an error.
            _session = null;
            if (!string.IsNullOrEmpty(_fileName))
            {
                _connectionString = SQLiteConnectionProvider.GetConnectionString(_fileName);
                IDataLayer dataLayer = XpoDefault.GetDataLayer(_connectionString, AutoCreateOption.None);
                _session = new Session(dataLayer, new IDisposable[] { dataLayer });
                _session.IsObjectModifiedOnNonPersistentPropertyChange = new bool?();
                _session.TrackPropertiesModifications = false;
            }
            return _session;
        }

        public override void CloseImportSession()
        {
            // Nothing to close when no file name was given.
            if (_session == null)
                return;
            // The field is not cleared, so GetData later finds it disconnected and builds a new
            // session.
            _session.Disconnect();
            _session.Dispose();
        }

        protected override bool GetData()
        {
            bool success;
            try
            {
                XpoDefault.Session = null;
                // GetData disconnects the session in its finally block, so a repeated run
                // disposes it and reconnects here by building a new session.
                if (_session == null || !_session.IsConnected)
                {
                    CloseImportSession();
                    CreateSession();
                }
                XPQuery<pcskFAST> fastQuery = _session.Query<pcskFAST>();
                XPQuery<ForestStand> standQuery = _session.Query<ForestStand>();
                // The stand and GIS queries share this AGOSLAG == 1 filter, so both see the same
                // stands.
                var source = standQuery.Where(c => c.AGOSLAG == 1);
                
                // All three queries use the one session and write into StandRegisterManager; the
                // stand and GIS queries forward their progress through NotifyProgressChangedEvent.
                StandDataQuery standDataQuery = new StandDataQuery(StandRegisterManager, fastQuery, source, _session);
                standDataQuery.OnProgressChanged += new EventHandler<ProgressChangedEventArgs>(NotifyProgressChangedEvent);
                standDataQuery.RunQuery();
                new AtgardQuery(StandRegisterManager, _session).RunQuery();
                GisDataQuery gisDataQuery = new GisDataQuery(StandRegisterManager, source, _session);
                gisDataQuery.OnProgressChanged += new EventHandler<ProgressChangedEventArgs>(NotifyProgressChangedEvent);
                gisDataQuery.RunQuery();
                // This runs only after the GIS query, because it reads the geometries that query
                // collected.
                FeatureSet = ConvertCytenorGeom.GetFeatureSet(StandRegisterManager.Geometries);
                ProjectionInfo projection = ProjectionInfo.FromProj4String(new ProjectionInfoQuery(_session).RunQuery()["EPSG:3006"].Item2, null, -1);
                projection = KnownCoordinateSystems.Projected.NationalGridsSweden.SWEREF99TM;
                FeatureSet.Projection = projection;
                success = true;
            }
            catch (Exception ex)
            {
                // An exception from any step is reported as an error under this source name, and
                // GetData returns false.
                StandRegisterManager_OnMessage(this, new MessageEventArgs(ex.Message, "CytenorImport.CytenorDataImporter.GetData", MessageType.Error, null));
                success = false;
            }
            finally
            {
                if (_session != null)
                    _session.Disconnect();
            }
            return success;
        }
    }
}
