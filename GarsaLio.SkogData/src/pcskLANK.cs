/*
 * Maps the LANK table as a lightweight XPO object keyed by a short LANK value with a 30-character
 * name. The key is not generated, so new rows need LANK set before saving.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    [Persistent("LANK")]
    public class pcskLANK : XPLiteObject
    {
        private short fLANK;
        [Key]
        public short LANK
        {
            get { return fLANK; }
            set { SetPropertyValue<short>("LANK", ref fLANK, value); }
        }
        private string fNAMN;
        /// <summary>
        /// NAMN is 30 characters here, while the NAMN column in KOMMUNK is 31.
        /// </summary>
        [Size(30)]
        public string NAMN
        {
            get { return fNAMN; }
            set { SetPropertyValue<string>("NAMN", ref fNAMN, value); }
        }

        public pcskLANK(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
