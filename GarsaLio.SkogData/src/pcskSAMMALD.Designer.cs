namespace GarsaLio.SkogData {

    [DevExpress.Xpo.PersistentAttribute("SAMMALD")]
    public class pcskSAMMALD : DevExpress.Xpo.XPLiteObject {
        long fFASTID;
        [DevExpress.Xpo.KeyAttribute()]
        public long FASTID {
            get {
                return fFASTID;
            }
            set {
                SetPropertyValue("FASTID", ref fFASTID, value);
            }
        }
        short fALDKLASS;
        public short ALDKLASS {
            get {
                return fALDKLASS;
            }
            set {
                SetPropertyValue("ALDKLASS", ref fALDKLASS, value);
            }
        }
        string fNETUSERNAME;
        [DevExpress.Xpo.SizeAttribute(20)]
        public string NETUSERNAME {
            get {
                return fNETUSERNAME;
            }
            set {
                SetPropertyValue("NETUSERNAME", ref fNETUSERNAME, value);
            }
        }
        string fCOMPUTERNAME;
        [DevExpress.Xpo.SizeAttribute(50)]
        public string COMPUTERNAME {
            get {
                return fCOMPUTERNAME;
            }
            set {
                SetPropertyValue("COMPUTERNAME", ref fCOMPUTERNAME, value);
            }
        }
        double fAREAL_HA;
        public double AREAL_HA {
            get {
                return fAREAL_HA;
            }
            set {
                SetPropertyValue("AREAL_HA", ref fAREAL_HA, value);
            }
        }
        short fAREAL_PROC;
        public short AREAL_PROC {
            get {
                return fAREAL_PROC;
            }
            set {
                SetPropertyValue("AREAL_PROC", ref fAREAL_PROC, value);
            }
        }
        double fAREAL_HANA;
        public double AREAL_HANA {
            get {
                return fAREAL_HANA;
            }
            set {
                SetPropertyValue("AREAL_HANA", ref fAREAL_HANA, value);
            }
        }
        short fAREAL_PROCNA;
        public short AREAL_PROCNA {
            get {
                return fAREAL_PROCNA;
            }
            set {
                SetPropertyValue("AREAL_PROCNA", ref fAREAL_PROCNA, value);
            }
        }
        double fAREAL_HAP;
        public double AREAL_HAP {
            get {
                return fAREAL_HAP;
            }
            set {
                SetPropertyValue("AREAL_HAP", ref fAREAL_HAP, value);
            }
        }
        short fAREAL_PROCP;
        public short AREAL_PROCP {
            get {
                return fAREAL_PROCP;
            }
            set {
                SetPropertyValue("AREAL_PROCP", ref fAREAL_PROCP, value);
            }
        }
        double fTOTM3SK;
        public double TOTM3SK {
            get {
                return fTOTM3SK;
            }
            set {
                SetPropertyValue("TOTM3SK", ref fTOTM3SK, value);
            }
        }
        short fM3SK_HA;
        public short M3SK_HA {
            get {
                return fM3SK_HA;
            }
            set {
                SetPropertyValue("M3SK_HA", ref fM3SK_HA, value);
            }
        }
        short fTALL_PROC;
        public short TALL_PROC {
            get {
                return fTALL_PROC;
            }
            set {
                SetPropertyValue("TALL_PROC", ref fTALL_PROC, value);
            }
        }
        short fGRAN_PROC;
        public short GRAN_PROC {
            get {
                return fGRAN_PROC;
            }
            set {
                SetPropertyValue("GRAN_PROC", ref fGRAN_PROC, value);
            }
        }
        short fLOV_PROC;
        public short LOV_PROC {
            get {
                return fLOV_PROC;
            }
            set {
                SetPropertyValue("LOV_PROC", ref fLOV_PROC, value);
            }
        }
        short fBOK_PROC;
        public short BOK_PROC {
            get {
                return fBOK_PROC;
            }
            set {
                SetPropertyValue("BOK_PROC", ref fBOK_PROC, value);
            }
        }
        short fALOV_PROC;
        public short ALOV_PROC {
            get {
                return fALOV_PROC;
            }
            set {
                SetPropertyValue("ALOV_PROC", ref fALOV_PROC, value);
            }
        }
        short fCONT_PROC;
        public short CONT_PROC {
            get {
                return fCONT_PROC;
            }
            set {
                SetPropertyValue("CONT_PROC", ref fCONT_PROC, value);
            }
        }
        short fBJORK_PROC;
        public short BJORK_PROC {
            get {
                return fBJORK_PROC;
            }
            set {
                SetPropertyValue("BJORK_PROC", ref fBJORK_PROC, value);
            }
        }
        short fASP_PROC;
        public short ASP_PROC {
            get {
                return fASP_PROC;
            }
            set {
                SetPropertyValue("ASP_PROC", ref fASP_PROC, value);
            }
        }
        short fAL_PROC;
        public short AL_PROC {
            get {
                return fAL_PROC;
            }
            set {
                SetPropertyValue("AL_PROC", ref fAL_PROC, value);
            }
        }
        short fLARK_PROC;
        public short LARK_PROC {
            get {
                return fLARK_PROC;
            }
            set {
                SetPropertyValue("LARK_PROC", ref fLARK_PROC, value);
            }
        }
        short fAALOV_PROC;
        public short AALOV_PROC {
            get {
                return fAALOV_PROC;
            }
            set {
                SetPropertyValue("AALOV_PROC", ref fAALOV_PROC, value);
            }
        }
        short fVABJO_PROC;
        public short VABJO_PROC {
            get {
                return fVABJO_PROC;
            }
            set {
                SetPropertyValue("VABJO_PROC", ref fVABJO_PROC, value);
            }
        }
        short fGLBJO_PROC;
        public short GLBJO_PROC {
            get {
                return fGLBJO_PROC;
            }
            set {
                SetPropertyValue("GLBJO_PROC", ref fGLBJO_PROC, value);
            }
        }
        short fFJBJO_PROC;
        public short FJBJO_PROC {
            get {
                return fFJBJO_PROC;
            }
            set {
                SetPropertyValue("FJBJO_PROC", ref fFJBJO_PROC, value);
            }
        }
        short fGRAAL_PROC;
        public short GRAAL_PROC {
            get {
                return fGRAAL_PROC;
            }
            set {
                SetPropertyValue("GRAAL_PROC", ref fGRAAL_PROC, value);
            }
        }
        short fSALG_PROC;
        public short SALG_PROC {
            get {
                return fSALG_PROC;
            }
            set {
                SetPropertyValue("SALG_PROC", ref fSALG_PROC, value);
            }
        }
        short fOXEL_PROC;
        public short OXEL_PROC {
            get {
                return fOXEL_PROC;
            }
            set {
                SetPropertyValue("OXEL_PROC", ref fOXEL_PROC, value);
            }
        }
        short fLIND_PROC;
        public short LIND_PROC {
            get {
                return fLIND_PROC;
            }
            set {
                SetPropertyValue("LIND_PROC", ref fLIND_PROC, value);
            }
        }
        short fLONN_PROC;
        public short LONN_PROC {
            get {
                return fLONN_PROC;
            }
            set {
                SetPropertyValue("LONN_PROC", ref fLONN_PROC, value);
            }
        }
        short fASK_PROC;
        public short ASK_PROC {
            get {
                return fASK_PROC;
            }
            set {
                SetPropertyValue("ASK_PROC", ref fASK_PROC, value);
            }
        }
        short fALM_PROC;
        public short ALM_PROC {
            get {
                return fALM_PROC;
            }
            set {
                SetPropertyValue("ALM_PROC", ref fALM_PROC, value);
            }
        }
        short fAVBOK_PROC;
        public short AVBOK_PROC {
            get {
                return fAVBOK_PROC;
            }
            set {
                SetPropertyValue("AVBOK_PROC", ref fAVBOK_PROC, value);
            }
        }
        short fFABAR_PROC;
        public short FABAR_PROC {
            get {
                return fFABAR_PROC;
            }
            set {
                SetPropertyValue("FABAR_PROC", ref fFABAR_PROC, value);
            }
        }
        short fAGRAN_PROC;
        public short AGRAN_PROC {
            get {
                return fAGRAN_PROC;
            }
            set {
                SetPropertyValue("AGRAN_PROC", ref fAGRAN_PROC, value);
            }
        }
        double fGALL_HA;
        public double GALL_HA {
            get {
                return fGALL_HA;
            }
            set {
                SetPropertyValue("GALL_HA", ref fGALL_HA, value);
            }
        }
        double fGALL_BARR;
        public double GALL_BARR {
            get {
                return fGALL_BARR;
            }
            set {
                SetPropertyValue("GALL_BARR", ref fGALL_BARR, value);
            }
        }
        double fGALL_LOV;
        public double GALL_LOV {
            get {
                return fGALL_LOV;
            }
            set {
                SetPropertyValue("GALL_LOV", ref fGALL_LOV, value);
            }
        }
        double fGALL_TOT;
        public double GALL_TOT {
            get {
                return fGALL_TOT;
            }
            set {
                SetPropertyValue("GALL_TOT", ref fGALL_TOT, value);
            }
        }
        double fSLUT_HA;
        public double SLUT_HA {
            get {
                return fSLUT_HA;
            }
            set {
                SetPropertyValue("SLUT_HA", ref fSLUT_HA, value);
            }
        }
        double fSLUT_BARR;
        public double SLUT_BARR {
            get {
                return fSLUT_BARR;
            }
            set {
                SetPropertyValue("SLUT_BARR", ref fSLUT_BARR, value);
            }
        }
        double fSLUT_LOV;
        public double SLUT_LOV {
            get {
                return fSLUT_LOV;
            }
            set {
                SetPropertyValue("SLUT_LOV", ref fSLUT_LOV, value);
            }
        }
        double fSLUT_TOT;
        public double SLUT_TOT {
            get {
                return fSLUT_TOT;
            }
            set {
                SetPropertyValue("SLUT_TOT", ref fSLUT_TOT, value);
            }
        }
        double fNATH_HA;
        public double NATH_HA {
            get {
                return fNATH_HA;
            }
            set {
                SetPropertyValue("NATH_HA", ref fNATH_HA, value);
            }
        }
        double fNATH_BARR;
        public double NATH_BARR {
            get {
                return fNATH_BARR;
            }
            set {
                SetPropertyValue("NATH_BARR", ref fNATH_BARR, value);
            }
        }
        double fNATH_LOV;
        public double NATH_LOV {
            get {
                return fNATH_LOV;
            }
            set {
                SetPropertyValue("NATH_LOV", ref fNATH_LOV, value);
            }
        }
        double fNATH_TOT;
        public double NATH_TOT {
            get {
                return fNATH_TOT;
            }
            set {
                SetPropertyValue("NATH_TOT", ref fNATH_TOT, value);
            }
        }
        double fTILL_BARR;
        public double TILL_BARR {
            get {
                return fTILL_BARR;
            }
            set {
                SetPropertyValue("TILL_BARR", ref fTILL_BARR, value);
            }
        }
        double fTILL_LOV;
        public double TILL_LOV {
            get {
                return fTILL_LOV;
            }
            set {
                SetPropertyValue("TILL_LOV", ref fTILL_LOV, value);
            }
        }
        double fTILL_TOT;
        public double TILL_TOT {
            get {
                return fTILL_TOT;
            }
            set {
                SetPropertyValue("TILL_TOT", ref fTILL_TOT, value);
            }
        }
        double fTIO_HA;
        public double TIO_HA {
            get {
                return fTIO_HA;
            }
            set {
                SetPropertyValue("TIO_HA", ref fTIO_HA, value);
            }
        }
        double fTIO_HAP;
        public double TIO_HAP {
            get {
                return fTIO_HAP;
            }
            set {
                SetPropertyValue("TIO_HAP", ref fTIO_HAP, value);
            }
        }
        double fTIO_M3SK;
        public double TIO_M3SK {
            get {
                return fTIO_M3SK;
            }
            set {
                SetPropertyValue("TIO_M3SK", ref fTIO_M3SK, value);
            }
        }
        double fTIO_M3SKHA;
        public double TIO_M3SKHA {
            get {
                return fTIO_M3SKHA;
            }
            set {
                SetPropertyValue("TIO_M3SKHA", ref fTIO_M3SKHA, value);
            }
        }
        public pcskSAMMALD(DevExpress.Xpo.Session session) : 
                base(session) {
        }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
