namespace Lantenia.Common.DataAccessLogic.GridAndChartFilters
{
  /// <summary>
  /// Format strings that the charts use: series summary functions ({0} is the value member; for
  /// mean and median {0} is the group-by member and {1} the value member), label and legend
  /// patterns ({A} argument, {V} value, {VP} value as part of the whole) and menu texts.
  /// </summary>
  public static class GlobalStrings
  {
    public const string CountAggregateFunctionString = "COUNT([{0}])";
    public const string SumAggregateFunctionString = "SUM([{0}])";
    public const string MaxAggregateFunctionString = "MAX([{0}])";
    public const string MinAggregateFunctionString = "MIN([{0}])";
    public const string AverageAggregateFunctionString = "AVERAGE([{0}])";
    public const string MeanAggregateFunctionString = "MEAN([{0}],[{1}])";
    public const string MedianAggregateFunctionString = "MEDIAN([{0}],[{1}])";

    /// <summary>
    /// Group-by member of the mean and median functions when nothing else is chosen.
    /// </summary>
    public const string DefaultGroupByText = "None";

    public const string LegendTextFormatString = "{A}";
    public const string PieLabelTextFormatString = "{VP:P0}";
    public const string YAxisNonDecimalLabelTextPattern = "{V:N0}";
    public const string YAxisDecimalLabelTextPattern = "{V:N1}";
    public const string ResetChartMenuText = "Reset chart";
  }
}
