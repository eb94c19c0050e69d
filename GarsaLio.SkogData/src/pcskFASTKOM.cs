/*
 * Maps the FASTKOM table as a lightweight XPO object keyed by FASTID, with a 30-character name and
 * an unlimited-length binary KOMMENTAR column. The class declares no association, so matching its
 * rows with pcskFAST rows by FASTID is left to queries.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    [Persistent("FASTKOM")]
    public class pcskFASTKOM : XPLiteObject
    {
        private long fFASTID;
        [Key]
        public long FASTID
        {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        private string fFASTNAMN;
        [Size(30)]
        public string FASTNAMN
        {
            get { return fFASTNAMN; }
            set { SetPropertyValue<string>("FASTNAMN", ref fFASTNAMN, value); }
        }
        private byte[] fKOMMENTAR;
        /// <summary>
        /// KOMMENTAR is stored as raw bytes, and the class applies no text encoding, so the code
        /// that writes it and the code that reads it must agree on one.
        /// </summary>
        [Size(-1)]
        public byte[] KOMMENTAR
        {
            get { return fKOMMENTAR; }
            set { SetPropertyValue<byte[]>("KOMMENTAR", ref fKOMMENTAR, value); }
        }

        public pcskFASTKOM(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
