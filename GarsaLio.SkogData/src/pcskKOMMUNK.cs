/*
 * Maps the KOMMUNK table as a lightweight XPO object with two short code columns and a
 * 31-character name. Its key is LANK alone, so XPO identifies each object only by that value.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    [Persistent("KOMMUNK")]
    public class pcskKOMMUNK : XPLiteObject
    {
        private short fLANK;
        /// <summary>
        /// KOMMUNK takes no part in the key, so two rows with the same LANK cannot both be
        /// identified as distinct objects in one session.
        /// </summary>
        [Key]
        public short LANK
        {
            get { return fLANK; }
            set { SetPropertyValue<short>("LANK", ref fLANK, value); }
        }
        private short fKOMMUNK;
        public short KOMMUNK
        {
            get { return fKOMMUNK; }
            set { SetPropertyValue<short>("KOMMUNK", ref fKOMMUNK, value); }
        }
        private string fNAMN;
        [Size(31)]
        public string NAMN
        {
            get { return fNAMN; }
            set { SetPropertyValue<string>("NAMN", ref fNAMN, value); }
        }

        public pcskKOMMUNK(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
