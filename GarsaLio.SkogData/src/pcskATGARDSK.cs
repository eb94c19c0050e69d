/*
 * Maps each row of table ATGARDSK to an XPO object with a short ATGARD key and a short GRUPPERING
 * value, both written through SetPropertyValue.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    /// <summary>
    /// Maps table ATGARDSK, the treatment codes that ATG.ATGARD refers to, with their grouping.
    /// </summary>
    [Persistent("ATGARDSK")]
    public class pcskATGARDSK : XPLiteObject
    {
        private short fATGARD;
        [Key]
        public short ATGARD
        {
            get { return fATGARD; }
            set { SetPropertyValue<short>("ATGARD", ref fATGARD, value); }
        }
        private short fGRUPPERING;
        public short GRUPPERING
        {
            get { return fGRUPPERING; }
            set { SetPropertyValue<short>("GRUPPERING", ref fGRUPPERING, value); }
        }

        /// <summary>
        /// XPO passes in the session that loads or creates the row.
        /// </summary>
        public pcskATGARDSK(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
