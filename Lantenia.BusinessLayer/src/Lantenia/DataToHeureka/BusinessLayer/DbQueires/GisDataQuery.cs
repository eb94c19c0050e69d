/*
 * Attaches map geometries to the forest stands picked by a stand query and fills each matching
 * stand record with location data from its feature. RunQuery first loads every stand record from
 * the register, every feature and every geometry into in-memory lookups. It then walks the queried
 * stand rows and rebuilds the key for each one in the same way. For each stand found in the
 * register, it copies the stand's geometries into the register's Geometries map and writes the
 * feature's data onto the stand record. A progress event is raised after each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.Xpo;

using GarsaLio.SkogData;

using Lantenia.DataToHeureka.BusinessLayer;

namespace Lantenia.DataToHeureka.BusinessLayer.DbQueires
{
    /// <summary>
    /// Holds the stand register, stand query and session; RunQuery reads the geometries of the
    /// queried stands into the register's Geometries and raises OnProgressChanged.
    /// </summary>
    internal class GisDataQuery
    {
        /// <summary>
        /// Each row's CompositeField1 supplies the property, skifte and stand numbers that are
        /// joined into the stand key.
        /// </summary>
        private readonly IQueryable<ForestStand> avdQuery;

        private HeurekaStandRegisterManager standRegisterManager;

        private Session session;

        public GisDataQuery(HeurekaStandRegisterManager standRegisterManager, IQueryable<ForestStand> pcskAVDQuery, Session session)
        {
            this.standRegisterManager = standRegisterManager;
            this.avdQuery = pcskAVDQuery;
            this.session = session;
        }

        public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

        /// <summary>
        /// Finds each queried stand's features (Ytor_FEA) and their geometries (Ytor_GEO). Only
        /// stands that are in the stand register get geometries; the stand record takes the
        /// feature's UID, area, coordinates and latitude.
        /// </summary>
        public void RunQuery()
        {
            // The records are indexed by StandId; if two records share a StandId, the later one
            // replaces the earlier.
            var stands = new Dictionary<string, StandRecord>();
            foreach (var stand in this.standRegisterManager.StandRecords.Values)
            {
                stands[stand.StandId] = stand;
            }

            var features = this.session.Query<pcskYtor_FEA>().ToList()
                .ToLookup(f => StandRecord.GetStandIdString(f.FastId, f.Skifte.ToString(), (int)f.AvdNr, (int)f.AvdNrDel));
            // ToDictionary throws if two geometries share a UID.
            var geometries = this.session.Query<pcskYtor_GEO>().ToList().ToDictionary(g => g.UID);
            // Each run replaces the register's Geometries, so geometries from earlier runs are
            // dropped.
            this.standRegisterManager.Geometries = new Dictionary<long, CytenorGeometry>();

            var avdRows = this.avdQuery.ToList();
            for (int i = 0; i < avdRows.Count; i++)
            {
                var key = avdRows[i].CompositeField1;
                var standId = StandRecord.GetStandIdString(key.FASTID, key.SKIFTENR.ToString(), key.StandNumber, key.StandPartNumber);
                StandRecord stand;
                if (stands.TryGetValue(standId, out stand))
                {
                    foreach (var feature in features[standId])
                    {
                        pcskYtor_GEO geometry;
                        // The layers of a stand share its features, so each is taken once.
                        if (geometries.TryGetValue(feature.UID, out geometry) && !this.standRegisterManager.Geometries.ContainsKey(feature.UID))
                        {
                            this.standRegisterManager.Geometries.Add(feature.UID, new CytenorGeometry
                            {
                                UniqueId = stand.UniqueId,
                                UID = feature.UID,
                                Shapetype = geometry.SHAPETYPE,
                                Geometry = geometry.GEOMETRY
                            });
                            // If a stand has several features with geometries, the stand record
                            // keeps the values from the last one added.
                            stand.UID = feature.UID;
                            stand.ArealFromShape = feature.Areal;
                            stand.LinAvdr = feature.LinAvdr;
                            stand.CoordEast = (float)feature.X;
                            stand.CoordNorth = (float)feature.Y;
                            stand.Latitude = GISHelpers.LatitudeFromCoordinate(feature.Y);
                        }
                    }
                }

                // Progress is an integer percentage. With 3 rows it reports 33, 66, then 100. With
                // no rows the loop never runs, so there is no division by zero and no event.
                this.PublishProgress((i + 1) * 100 / avdRows.Count);
            }
        }

        private void PublishProgress(int progress)
        {
            // With no subscribers the event is null, and nothing is raised.
            if (this.OnProgressChanged != null)
            {
                this.OnProgressChanged(this, new ProgressChangedEventArgs(progress, null));
            }
        }
    }
}
