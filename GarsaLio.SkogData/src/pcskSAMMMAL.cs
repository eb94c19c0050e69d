/*
 * Maps one row of the SAMMMAL table to an XPO object whose properties are plain columns, with no
 * computed values or behaviour of their own. Each setter goes through SetPropertyValue, which
 * stores the value and raises a change notification only when the value differs, so the owning
 * Session knows the row needs saving. Rows are identified by FASTID alone.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData {
    /// <summary>
    /// The attribute fixes the table name, so renaming the class does not change the table it reads
    /// and writes.
    /// </summary>
    [Persistent("SAMMMAL")]
    public class pcskSAMMMAL : XPLiteObject {
        private long fFASTID;
        private short fMALKLASS;
        private string fNETUSERNAME;
        private string fCOMPUTERNAME;
        private double fAREAL_HA;
        private short fAREAL_PROC;
        private double fAREALC_HA;
        private short fAREALC_PROC;
        private double fVOLYM;
        private short fVOLYM_PROC;
        private long fTOTM3SKNV;
        private double fTILLV;
        private short fTILLV_PROC;
        private short fANTAVD;

        /// <summary>
        /// XPO needs the Session to track and save the object; AfterConstruction runs only for
        /// objects created in code, not for rows loaded from the database.
        /// </summary>
        public pcskSAMMMAL(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Without AutoGenerate, XPO does not assign the key, so FASTID must be set before saving,
        /// and a second object with the same FASTID breaks the primary key on commit.
        /// </summary>
        [Key()]
        public long FASTID {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        public short MALKLASS {
            get { return fMALKLASS; }
            set { SetPropertyValue<short>("MALKLASS", ref fMALKLASS, value); }
        }
        /// <summary>
        /// Size limits the column length: NETUSERNAME holds at most 20 characters and COMPUTERNAME
        /// at most 50.
        /// </summary>
        [Size(20)]
        public string NETUSERNAME {
            get { return fNETUSERNAME; }
            set { SetPropertyValue<string>("NETUSERNAME", ref fNETUSERNAME, value); }
        }
        [Size(50)]
        public string COMPUTERNAME {
            get { return fCOMPUTERNAME; }
            set { SetPropertyValue<string>("COMPUTERNAME", ref fCOMPUTERNAME, value); }
        }
        public double AREAL_HA {
            get { return fAREAL_HA; }
            set { SetPropertyValue<double>("AREAL_HA", ref fAREAL_HA, value); }
        }
        /// <summary>
        /// The _PROC columns and ANTAVD are short, so they accept only -32768 to 32767, while their
        /// paired _HA, VOLYM and TILLV columns are double.
        /// </summary>
        public short AREAL_PROC {
            get { return fAREAL_PROC; }
            set { SetPropertyValue<short>("AREAL_PROC", ref fAREAL_PROC, value); }
        }
        public double AREALC_HA {
            get { return fAREALC_HA; }
            set { SetPropertyValue<double>("AREALC_HA", ref fAREALC_HA, value); }
        }
        public short AREALC_PROC {
            get { return fAREALC_PROC; }
            set { SetPropertyValue<short>("AREALC_PROC", ref fAREALC_PROC, value); }
        }
        public double VOLYM {
            get { return fVOLYM; }
            set { SetPropertyValue<double>("VOLYM", ref fVOLYM, value); }
        }
        public short VOLYM_PROC {
            get { return fVOLYM_PROC; }
            set { SetPropertyValue<short>("VOLYM_PROC", ref fVOLYM_PROC, value); }
        }
        public long TOTM3SKNV {
            get { return fTOTM3SKNV; }
            set { SetPropertyValue<long>("TOTM3SKNV", ref fTOTM3SKNV, value); }
        }
        public double TILLV {
            get { return fTILLV; }
            set { SetPropertyValue<double>("TILLV", ref fTILLV, value); }
        }
        public short TILLV_PROC {
            get { return fTILLV_PROC; }
            set { SetPropertyValue<short>("TILLV_PROC", ref fTILLV_PROC, value); }
        }
        public short ANTAVD {
            get { return fANTAVD; }
            set { SetPropertyValue<short>("ANTAVD", ref fANTAVD, value); }
        }
    }

}
