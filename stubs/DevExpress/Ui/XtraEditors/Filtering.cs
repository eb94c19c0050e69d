// Stand-in for the DevExpress WinForms filter editor namespace (DevExpress.XtraEditors.Filtering).
// The parts import the namespace but call nothing in it; the clause types of a filter condition
// are all that it holds here.
namespace DevExpress.XtraEditors.Filtering
{
    public enum ClauseType { Equals, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual, Between, NotBetween, Contains, DoesNotContain, BeginsWith, EndsWith, Like, NotLike, IsNull, IsNotNull, AnyOf, NoneOf }
}
