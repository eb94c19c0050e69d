// Stand-in for the enumerations of the UI suite's data layer that the grid and pivot grid
// stand-ins share: the summary kinds of a pivot data field and the value type of an unbound field.
namespace DevExpress.Data
{
    /// <summary>Bound means the value is read from the data source; any other type asks the
    /// control's custom unbound data event for it.</summary>
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}

namespace DevExpress.Data.PivotGrid
{
    /// <summary>How the values of a data field are summarised in a pivot cell; Custom asks the
    /// pivot grid's CustomSummary event.</summary>
    public enum PivotSummaryType
    {
        Count,
        Sum,
        Min,
        Max,
        Average,
        StdDev,
        StdDevp,
        Var,
        Varp,
        Custom
    }
}
