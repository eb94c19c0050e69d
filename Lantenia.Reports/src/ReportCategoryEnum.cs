/*
 * Enumerates the categories that a report definition can be filed under.
 */
namespace Lantenia.Reports
{
    public enum ReportCategoryEnum {
        InitialState,
        ForestData,
        Harvesting,
        SpeciesDataInitialState
    }
}
