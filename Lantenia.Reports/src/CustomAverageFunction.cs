/*
 * Enumerates the averaging methods a report can choose, including none.
 */
namespace Lantenia.Reports
{
    public enum CustomAverageFunction {
        None,
        AreaWeighted,
        ValueAndAreaWeigted,
        Mean,
        Median
    }
}
