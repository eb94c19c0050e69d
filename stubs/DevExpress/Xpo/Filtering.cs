// Stand-in for DevExpress.Data.Filtering. The persistent classes of GarsaLio.SkogData import this namespace but
// build no criteria; queries go through XPQuery<T> (LINQ) instead.
namespace DevExpress.Data.Filtering
{
    /// <summary>Base of the XPO criteria; the stand-in has no criteria language.</summary>
    public abstract class CriteriaOperator
    {
    }
}
