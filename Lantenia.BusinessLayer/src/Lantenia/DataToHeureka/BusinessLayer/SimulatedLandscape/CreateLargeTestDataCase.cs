/*
 * Declares two private integer plot counts and a parameterless constructor.
 */
using DotSpatial.Data;

namespace Lantenia.DataToHeureka.BusinessLayer.SimulatedLandscape
{
    public class CreateLargeTestDataCase
    {
        private int _plotsForTreeMethod;
        private int _plotsForTreelessMethod;

        public CreateLargeTestDataCase()
        {
        }
    }
}
