/*
 * Exposes a DotSpatial feature set through a property whose setter is private, so only code inside
 * this class can assign it.
 */
using DotSpatial.Data;
using DotSpatial.Projections;
using Feature = DotSpatial.Data.Feature;
using KnownCoordinateSystems = DotSpatial.Projections.KnownCoordinateSystems;

namespace Lantenia.DataToHeureka.BusinessLayer.SimulatedLandscape
{
    public class CreateHexagonTest
    {
        private IFeatureSet _featureSet;

        public CreateHexagonTest()
        {
        }

        public IFeatureSet FeatureSet
        {
            get { return _featureSet; }
            private set { _featureSet = value; }
        }

   }
}
