/*
 * Maps the TIMBERPARAMS table to an XPO object holding one settings row per FASTID: short numeric
 * values, three three-character strings and a few flags. It only stores values. Nothing in the
 * class reads them or checks their ranges, so any relation between the MIN values and the other
 * values is left to the code that fills the row. Each setter goes through SetPropertyValue, which
 * records the change in the Session only when the value actually differs.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData
{
    [Persistent("TIMBERPARAMS")]
    public class pcskTIMBERPARAMS : XPLiteObject {
        private long fFASTID;
        private short fMETODBIB;
        private short fATGBIB;
        private short fPRISLISTA;
        private short fH25TALL;
        private short fH25GRAN;
        private short fH25LOV;
        private short fMINTALLMAV;
        private short fMINGRANMAV;
        private short fMINLOVMAV;
        private short fMINKLTALL;
        private short fMINKLGRAN;
        private short fMINBOKKU;
        private short fMINALOVKU;
        private short fMINTIMT;
        private short fMINTIMG;
        private short fMINTIMB;
        private short fMINTIMF;
        private short fMINTIME;
        private string fTALLBARK;
        private string fGRANBARK;
        private string fLOVBARK;
        private bool fMASSAAPT;
        private short fTIMTMAVTA;
        private short fTIMTMAVGR;
        private short fTIMTMAVBOK;
        private short fTIMTMAVALO;
        private short fGRANTTALL;
        private bool fKL_KU_T;
        private bool fKL_KU_G;

        /// <summary>
        /// The Session argument binds the object to the unit of work that loads and commits it; XPO
        /// uses this constructor for loaded rows as well.
        /// </summary>
        public pcskTIMBERPARAMS(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// The key is set by the caller, not generated; two parameter objects with the same FASTID
        /// collide on commit.
        /// </summary>
        [Key()]
        public long FASTID {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        /// <summary>
        /// METODBIB, ATGBIB and PRISLISTA are short columns, so any value stored in them must lie
        /// between -32768 and 32767.
        /// </summary>
        public short METODBIB {
            get { return fMETODBIB; }
            set { SetPropertyValue<short>("METODBIB", ref fMETODBIB, value); }
        }
        public short ATGBIB {
            get { return fATGBIB; }
            set { SetPropertyValue<short>("ATGBIB", ref fATGBIB, value); }
        }
        public short PRISLISTA {
            get { return fPRISLISTA; }
            set { SetPropertyValue<short>("PRISLISTA", ref fPRISLISTA, value); }
        }
        /// <summary>
        /// A new object starts every short field at 0, so after saving, an H25 value that was never
        /// set looks the same as an explicit 0.
        /// </summary>
        public short H25TALL {
            get { return fH25TALL; }
            set { SetPropertyValue<short>("H25TALL", ref fH25TALL, value); }
        }
        public short H25GRAN {
            get { return fH25GRAN; }
            set { SetPropertyValue<short>("H25GRAN", ref fH25GRAN, value); }
        }
        public short H25LOV {
            get { return fH25LOV; }
            set { SetPropertyValue<short>("H25LOV", ref fH25LOV, value); }
        }
        /// <summary>
        /// MINTALLMAV through MINTIME are independent shorts; the class does not compare them with
        /// each other or with the TIMTMAV values.
        /// </summary>
        public short MINTALLMAV {
            get { return fMINTALLMAV; }
            set { SetPropertyValue<short>("MINTALLMAV", ref fMINTALLMAV, value); }
        }
        public short MINGRANMAV {
            get { return fMINGRANMAV; }
            set { SetPropertyValue<short>("MINGRANMAV", ref fMINGRANMAV, value); }
        }
        public short MINLOVMAV {
            get { return fMINLOVMAV; }
            set { SetPropertyValue<short>("MINLOVMAV", ref fMINLOVMAV, value); }
        }
        public short MINKLTALL {
            get { return fMINKLTALL; }
            set { SetPropertyValue<short>("MINKLTALL", ref fMINKLTALL, value); }
        }
        public short MINKLGRAN {
            get { return fMINKLGRAN; }
            set { SetPropertyValue<short>("MINKLGRAN", ref fMINKLGRAN, value); }
        }
        public short MINBOKKU {
            get { return fMINBOKKU; }
            set { SetPropertyValue<short>("MINBOKKU", ref fMINBOKKU, value); }
        }
        public short MINALOVKU {
            get { return fMINALOVKU; }
            set { SetPropertyValue<short>("MINALOVKU", ref fMINALOVKU, value); }
        }
        public short MINTIMT {
            get { return fMINTIMT; }
            set { SetPropertyValue<short>("MINTIMT", ref fMINTIMT, value); }
        }
        public short MINTIMG {
            get { return fMINTIMG; }
            set { SetPropertyValue<short>("MINTIMG", ref fMINTIMG, value); }
        }
        public short MINTIMB {
            get { return fMINTIMB; }
            set { SetPropertyValue<short>("MINTIMB", ref fMINTIMB, value); }
        }
        public short MINTIMF {
            get { return fMINTIMF; }
            set { SetPropertyValue<short>("MINTIMF", ref fMINTIMF, value); }
        }
        public short MINTIME {
            get { return fMINTIME; }
            set { SetPropertyValue<short>("MINTIME", ref fMINTIME, value); }
        }
        /// <summary>
        /// Each bark column is limited to 3 characters; the string fields start as null on a new
        /// object until assigned.
        /// </summary>
        [Size(3)]
        public string TALLBARK {
            get { return fTALLBARK; }
            set { SetPropertyValue<string>("TALLBARK", ref fTALLBARK, value); }
        }
        [Size(3)]
        public string GRANBARK {
            get { return fGRANBARK; }
            set { SetPropertyValue<string>("GRANBARK", ref fGRANBARK, value); }
        }
        [Size(3)]
        public string LOVBARK {
            get { return fLOVBARK; }
            set { SetPropertyValue<string>("LOVBARK", ref fLOVBARK, value); }
        }
        /// <summary>
        /// MASSAAPT, KL_KU_T and KL_KU_G are bool columns that start false on a new object.
        /// </summary>
        public bool MASSAAPT {
            get { return fMASSAAPT; }
            set { SetPropertyValue<bool>("MASSAAPT", ref fMASSAAPT, value); }
        }
        /// <summary>
        /// TIMTMAVTA, TIMTMAVGR, TIMTMAVBOK and TIMTMAVALO share the short range; assigning a
        /// larger int needs a cast, and an unchecked cast wraps, e.g. (short)40000 becomes -25536.
        /// </summary>
        public short TIMTMAVTA {
            get { return fTIMTMAVTA; }
            set { SetPropertyValue<short>("TIMTMAVTA", ref fTIMTMAVTA, value); }
        }
        public short TIMTMAVGR {
            get { return fTIMTMAVGR; }
            set { SetPropertyValue<short>("TIMTMAVGR", ref fTIMTMAVGR, value); }
        }
        public short TIMTMAVBOK {
            get { return fTIMTMAVBOK; }
            set { SetPropertyValue<short>("TIMTMAVBOK", ref fTIMTMAVBOK, value); }
        }
        public short TIMTMAVALO {
            get { return fTIMTMAVALO; }
            set { SetPropertyValue<short>("TIMTMAVALO", ref fTIMTMAVALO, value); }
        }
        public short GRANTTALL {
            get { return fGRANTTALL; }
            set { SetPropertyValue<short>("GRANTTALL", ref fGRANTTALL, value); }
        }
        public bool KL_KU_T {
            get { return fKL_KU_T; }
            set { SetPropertyValue<bool>("KL_KU_T", ref fKL_KU_T, value); }
        }
        public bool KL_KU_G {
            get { return fKL_KU_G; }
            set { SetPropertyValue<bool>("KL_KU_G", ref fKL_KU_G, value); }
        }
    }

}
