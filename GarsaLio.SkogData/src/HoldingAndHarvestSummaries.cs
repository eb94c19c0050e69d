/*
 * Maps two database tables to DevExpress XPO persistent objects so rows can be loaded, edited and
 * saved through a Session. pcskSAMMFAST binds to table SAMMFAST and HarvestSummary binds to
 * SAMMHUGG. Each class exposes one public property per column, backed by a private field and
 * written through SetPropertyValue so the session sees every change. Both classes use FASTID as
 * their only key, so within a session a FASTID value identifies one object per class. Neither
 * class holds logic: the setters store what they are given without range or consistency checks, so
 * callers compute and validate values before assigning.
 */
using DevExpress.Xpo;

namespace GarsaLio.SkogData
{
    /// <summary>
    /// Persistent gives the table name, so the class name can differ from it; changing the string
    /// points the class at another table. Deriving from XPLiteObject rather than XPObject means XPO
    /// adds no integer Oid, optimistic-lock column or deferred-deletion column, so the table needs
    /// only the columns declared here.
    /// </summary>
    [Persistent("SAMMFAST")]
    public class pcskSAMMFAST : XPLiteObject
    {
        /// <summary>
        /// These private fields only hold values. XPO maps the public properties below, each named
        /// after its column, so a field is persisted only through the property that wraps it.
        /// </summary>
        private long fFASTID;
        private string fNETUSERNAME;
        private string fCOMPUTERNAME;
        /// <summary>
        /// The area block alternates a double column with a short column. A short accepts only
        /// whole numbers from -32768 to 32767, so a caller converting from double must round or
        /// cast before assigning.
        /// </summary>
        private double fAREALPROD;
        private short fAREALPPROC;
        private double fAREALFANT;
        private short fAREALFAPROC;
        private double fAREALHANSYN;
        private short fAREALHPROC;
        private double fAREALIMP;
        private short fAREALIPROC;
        private double fAREALBERG;
        private short fAREALBPROC;
        private double fAREALINAGO;
        private short fAREALINPRO;
        private double fAREALOVRIG;
        private short fAREALOPROC;
        private double fAREALSVAVDRAG;
        private short fAREALSVPROC;
        private double fAREALSUMMA;
        private short fAREALSPROC;
        private double fAREALVATT;
        /// <summary>
        /// From here the M3SK columns are long and each following PROC column is short, so both
        /// hold whole numbers only. Any fraction is lost when a caller casts a double into them.
        /// </summary>
        private long fTOTM3SK;
        private short fTOTM3SKHA;
        private long fTOTM3SKNV;
        private long fTALLM3SK;
        private short fTALLPROC;
        private long fGRANM3SK;
        private short fGRANPROC;
        private long fLOVM3SK;
        private short fLOVPROC;
        private long fBOKM3SK;
        private short fBOKPROC;
        private long fALOVM3SK;
        private short fALOVPROC;
        private long fCONTM3SK;
        private short fCONTPROC;
        private long fBJORKM3SK;
        private short fBJORKPROC;
        private long fASPM3SK;
        private short fASPPROC;
        private long fALM3SK;
        private short fALPROC;
        private long fLARKM3SK;
        private short fLARKPROC;
        private long fAALOVM3SK;
        private short fAALOVPROC;
        private long fVABJOM3SK;
        private short fVABJOPROC;
        private long fGLBJOM3SK;
        private short fGLBJOPROC;
        private long fFJBJOM3SK;
        private short fFJBJOPROC;
        private long fGRAALM3SK;
        private short fGRAALPROC;
        private long fSALGM3SK;
        private short fSALGPROC;
        private long fOXELM3SK;
        private short fOXELPROC;
        private long fLINDM3SK;
        private short fLINDPROC;
        private long fLONNM3SK;
        private short fLONNPROC;
        private long fASKM3SK;
        private short fASKPROC;
        private long fALMM3SK;
        private short fALMPROC;
        private long fAVBOKM3SK;
        private short fAVBOKPROC;
        private long fFABARM3SK;
        private short fFABARPROC;
        private long fAGRANM3SK;
        private short fAGRANPROC;
        /// <summary>
        /// The remaining columns, apart from PLANSTART, are doubles and keep fractional values as
        /// given.
        /// </summary>
        private double fBONITET;
        private double fTILLVAXT;
        private double fTILLVAXTLOP;
        private double fTIOM3SKHAHUV;
        private double fTIOM3SKHAHOG;
        private double fTIOM3SKHALAG;
        private double fAVVERKNING;
        private double fGALLRING;
        private double fNATH;
        private double fSLUTAVV;
        private double fHOGAVV;
        private double fHOGGALL;
        private double fHOGNATH;
        private double fHOGSLUT;
        private double fLOGAVV;
        private double fLOGGALL;
        private double fLOGNATH;
        private double fLOGSLUT;
        private double fROJNING;
        private short fPLANSTART;

        /// <summary>
        /// XPO calls this constructor when it loads a row, and code creating a new record passes
        /// the Session that will save it. The object stays tied to that session.
        /// </summary>
        public pcskSAMMFAST(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// XPO runs AfterConstruction only for objects created in code, not for objects loaded from
        /// the table. Defaults for new rows therefore belong after the base call; at present the
        /// method only forwards to the base implementation.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Key without AutoGenerate means XPO does not generate FASTID. The caller must assign a
        /// value that is not already used in SAMMFAST before saving. Because the key identifies the
        /// object in the session's cache, changing it on a saved object does not move the existing
        /// row.
        /// </summary>
        [Key]
        public long FASTID { get => fFASTID; set => SetPropertyValue(nameof(FASTID), ref fFASTID, value); }

        /// <summary>
        /// Size sets the column width XPO uses when it creates or updates the schema. The setter
        /// neither checks nor trims the length, so what happens to a value longer than 20
        /// characters depends on the database.
        /// </summary>
        [Size(20)]
        public string NETUSERNAME { get => fNETUSERNAME; set => SetPropertyValue(nameof(NETUSERNAME), ref fNETUSERNAME, value); }

        /// <summary>
        /// The same applies here with a width of 50 characters.
        /// </summary>
        [Size(50)]
        public string COMPUTERNAME { get => fCOMPUTERNAME; set => SetPropertyValue(nameof(COMPUTERNAME), ref fCOMPUTERNAME, value); }

        /// <summary>
        /// SetPropertyValue compares the new value with the field. Only when the two differ does it
        /// store the value and raise the change notification that marks the object modified.
        /// Assigning the current value again leaves the object unchanged.
        /// </summary>
        public double AREALPROD { get => fAREALPROD; set => SetPropertyValue(nameof(AREALPROD), ref fAREALPROD, value); }

        public short AREALPPROC { get => fAREALPPROC; set => SetPropertyValue(nameof(AREALPPROC), ref fAREALPPROC, value); }

        public double AREALFANT { get => fAREALFANT; set => SetPropertyValue(nameof(AREALFANT), ref fAREALFANT, value); }

        public short AREALFAPROC { get => fAREALFAPROC; set => SetPropertyValue(nameof(AREALFAPROC), ref fAREALFAPROC, value); }

        public double AREALHANSYN { get => fAREALHANSYN; set => SetPropertyValue(nameof(AREALHANSYN), ref fAREALHANSYN, value); }

        public short AREALHPROC { get => fAREALHPROC; set => SetPropertyValue(nameof(AREALHPROC), ref fAREALHPROC, value); }

        public double AREALIMP { get => fAREALIMP; set => SetPropertyValue(nameof(AREALIMP), ref fAREALIMP, value); }

        public short AREALIPROC { get => fAREALIPROC; set => SetPropertyValue(nameof(AREALIPROC), ref fAREALIPROC, value); }

        public double AREALBERG { get => fAREALBERG; set => SetPropertyValue(nameof(AREALBERG), ref fAREALBERG, value); }

        public short AREALBPROC { get => fAREALBPROC; set => SetPropertyValue(nameof(AREALBPROC), ref fAREALBPROC, value); }

        public double AREALINAGO { get => fAREALINAGO; set => SetPropertyValue(nameof(AREALINAGO), ref fAREALINAGO, value); }

        public short AREALINPRO { get => fAREALINPRO; set => SetPropertyValue(nameof(AREALINPRO), ref fAREALINPRO, value); }

        public double AREALOVRIG { get => fAREALOVRIG; set => SetPropertyValue(nameof(AREALOVRIG), ref fAREALOVRIG, value); }

        public short AREALOPROC { get => fAREALOPROC; set => SetPropertyValue(nameof(AREALOPROC), ref fAREALOPROC, value); }

        public double AREALSVAVDRAG { get => fAREALSVAVDRAG; set => SetPropertyValue(nameof(AREALSVAVDRAG), ref fAREALSVAVDRAG, value); }

        public short AREALSVPROC { get => fAREALSVPROC; set => SetPropertyValue(nameof(AREALSVPROC), ref fAREALSVPROC, value); }

        public double AREALSUMMA { get => fAREALSUMMA; set => SetPropertyValue(nameof(AREALSUMMA), ref fAREALSUMMA, value); }

        public short AREALSPROC { get => fAREALSPROC; set => SetPropertyValue(nameof(AREALSPROC), ref fAREALSPROC, value); }

        public double AREALVATT { get => fAREALVATT; set => SetPropertyValue(nameof(AREALVATT), ref fAREALVATT, value); }

        /// <summary>
        /// TOTM3SK is long here but double in HarvestSummary. Copying from that class into this one
        /// needs an explicit cast, and the cast drops the fraction: 1234.7 becomes 1234.
        /// </summary>
        public long TOTM3SK { get => fTOTM3SK; set => SetPropertyValue(nameof(TOTM3SK), ref fTOTM3SK, value); }

        /// <summary>
        /// TOTM3SKHA is short while TOTM3SK is long, so any value computed from the long column
        /// must be cast down. With an unchecked cast, 40000 wraps to -25536.
        /// </summary>
        public short TOTM3SKHA { get => fTOTM3SKHA; set => SetPropertyValue(nameof(TOTM3SKHA), ref fTOTM3SKHA, value); }

        public long TOTM3SKNV { get => fTOTM3SKNV; set => SetPropertyValue(nameof(TOTM3SKNV), ref fTOTM3SKNV, value); }

        public long TALLM3SK { get => fTALLM3SK; set => SetPropertyValue(nameof(TALLM3SK), ref fTALLM3SK, value); }

        public short TALLPROC { get => fTALLPROC; set => SetPropertyValue(nameof(TALLPROC), ref fTALLPROC, value); }

        public long GRANM3SK { get => fGRANM3SK; set => SetPropertyValue(nameof(GRANM3SK), ref fGRANM3SK, value); }

        public short GRANPROC { get => fGRANPROC; set => SetPropertyValue(nameof(GRANPROC), ref fGRANPROC, value); }

        public long LOVM3SK { get => fLOVM3SK; set => SetPropertyValue(nameof(LOVM3SK), ref fLOVM3SK, value); }

        public short LOVPROC { get => fLOVPROC; set => SetPropertyValue(nameof(LOVPROC), ref fLOVPROC, value); }

        public long BOKM3SK { get => fBOKM3SK; set => SetPropertyValue(nameof(BOKM3SK), ref fBOKM3SK, value); }

        public short BOKPROC { get => fBOKPROC; set => SetPropertyValue(nameof(BOKPROC), ref fBOKPROC, value); }

        public long ALOVM3SK { get => fALOVM3SK; set => SetPropertyValue(nameof(ALOVM3SK), ref fALOVM3SK, value); }

        public short ALOVPROC { get => fALOVPROC; set => SetPropertyValue(nameof(ALOVPROC), ref fALOVPROC, value); }

        public long CONTM3SK { get => fCONTM3SK; set => SetPropertyValue(nameof(CONTM3SK), ref fCONTM3SK, value); }

        public short CONTPROC { get => fCONTPROC; set => SetPropertyValue(nameof(CONTPROC), ref fCONTPROC, value); }

        public long BJORKM3SK { get => fBJORKM3SK; set => SetPropertyValue(nameof(BJORKM3SK), ref fBJORKM3SK, value); }

        public short BJORKPROC { get => fBJORKPROC; set => SetPropertyValue(nameof(BJORKPROC), ref fBJORKPROC, value); }

        public long ASPM3SK { get => fASPM3SK; set => SetPropertyValue(nameof(ASPM3SK), ref fASPM3SK, value); }

        public short ASPPROC { get => fASPPROC; set => SetPropertyValue(nameof(ASPPROC), ref fASPPROC, value); }

        public long ALM3SK { get => fALM3SK; set => SetPropertyValue(nameof(ALM3SK), ref fALM3SK, value); }

        public short ALPROC { get => fALPROC; set => SetPropertyValue(nameof(ALPROC), ref fALPROC, value); }

        public long LARKM3SK { get => fLARKM3SK; set => SetPropertyValue(nameof(LARKM3SK), ref fLARKM3SK, value); }

        public short LARKPROC { get => fLARKPROC; set => SetPropertyValue(nameof(LARKPROC), ref fLARKPROC, value); }

        public long AALOVM3SK { get => fAALOVM3SK; set => SetPropertyValue(nameof(AALOVM3SK), ref fAALOVM3SK, value); }

        public short AALOVPROC { get => fAALOVPROC; set => SetPropertyValue(nameof(AALOVPROC), ref fAALOVPROC, value); }

        public long VABJOM3SK { get => fVABJOM3SK; set => SetPropertyValue(nameof(VABJOM3SK), ref fVABJOM3SK, value); }

        public short VABJOPROC { get => fVABJOPROC; set => SetPropertyValue(nameof(VABJOPROC), ref fVABJOPROC, value); }

        public long GLBJOM3SK { get => fGLBJOM3SK; set => SetPropertyValue(nameof(GLBJOM3SK), ref fGLBJOM3SK, value); }

        public short GLBJOPROC { get => fGLBJOPROC; set => SetPropertyValue(nameof(GLBJOPROC), ref fGLBJOPROC, value); }

        public long FJBJOM3SK { get => fFJBJOM3SK; set => SetPropertyValue(nameof(FJBJOM3SK), ref fFJBJOM3SK, value); }

        public short FJBJOPROC { get => fFJBJOPROC; set => SetPropertyValue(nameof(FJBJOPROC), ref fFJBJOPROC, value); }

        public long GRAALM3SK { get => fGRAALM3SK; set => SetPropertyValue(nameof(GRAALM3SK), ref fGRAALM3SK, value); }

        public short GRAALPROC { get => fGRAALPROC; set => SetPropertyValue(nameof(GRAALPROC), ref fGRAALPROC, value); }

        public long SALGM3SK { get => fSALGM3SK; set => SetPropertyValue(nameof(SALGM3SK), ref fSALGM3SK, value); }

        public short SALGPROC { get => fSALGPROC; set => SetPropertyValue(nameof(SALGPROC), ref fSALGPROC, value); }

        public long OXELM3SK { get => fOXELM3SK; set => SetPropertyValue(nameof(OXELM3SK), ref fOXELM3SK, value); }

        public short OXELPROC { get => fOXELPROC; set => SetPropertyValue(nameof(OXELPROC), ref fOXELPROC, value); }

        public long LINDM3SK { get => fLINDM3SK; set => SetPropertyValue(nameof(LINDM3SK), ref fLINDM3SK, value); }

        public short LINDPROC { get => fLINDPROC; set => SetPropertyValue(nameof(LINDPROC), ref fLINDPROC, value); }

        public long LONNM3SK { get => fLONNM3SK; set => SetPropertyValue(nameof(LONNM3SK), ref fLONNM3SK, value); }

        public short LONNPROC { get => fLONNPROC; set => SetPropertyValue(nameof(LONNPROC), ref fLONNPROC, value); }

        public long ASKM3SK { get => fASKM3SK; set => SetPropertyValue(nameof(ASKM3SK), ref fASKM3SK, value); }

        public short ASKPROC { get => fASKPROC; set => SetPropertyValue(nameof(ASKPROC), ref fASKPROC, value); }

        public long ALMM3SK { get => fALMM3SK; set => SetPropertyValue(nameof(ALMM3SK), ref fALMM3SK, value); }

        public short ALMPROC { get => fALMPROC; set => SetPropertyValue(nameof(ALMPROC), ref fALMPROC, value); }

        public long AVBOKM3SK { get => fAVBOKM3SK; set => SetPropertyValue(nameof(AVBOKM3SK), ref fAVBOKM3SK, value); }

        public short AVBOKPROC { get => fAVBOKPROC; set => SetPropertyValue(nameof(AVBOKPROC), ref fAVBOKPROC, value); }

        public long FABARM3SK { get => fFABARM3SK; set => SetPropertyValue(nameof(FABARM3SK), ref fFABARM3SK, value); }

        public short FABARPROC { get => fFABARPROC; set => SetPropertyValue(nameof(FABARPROC), ref fFABARPROC, value); }

        public long AGRANM3SK { get => fAGRANM3SK; set => SetPropertyValue(nameof(AGRANM3SK), ref fAGRANM3SK, value); }

        public short AGRANPROC { get => fAGRANPROC; set => SetPropertyValue(nameof(AGRANPROC), ref fAGRANPROC, value); }

        public double BONITET { get => fBONITET; set => SetPropertyValue(nameof(BONITET), ref fBONITET, value); }

        public double TILLVAXT { get => fTILLVAXT; set => SetPropertyValue(nameof(TILLVAXT), ref fTILLVAXT, value); }

        public double TILLVAXTLOP { get => fTILLVAXTLOP; set => SetPropertyValue(nameof(TILLVAXTLOP), ref fTILLVAXTLOP, value); }

        public double TIOM3SKHAHUV { get => fTIOM3SKHAHUV; set => SetPropertyValue(nameof(TIOM3SKHAHUV), ref fTIOM3SKHAHUV, value); }

        public double TIOM3SKHAHOG { get => fTIOM3SKHAHOG; set => SetPropertyValue(nameof(TIOM3SKHAHOG), ref fTIOM3SKHAHOG, value); }

        public double TIOM3SKHALAG { get => fTIOM3SKHALAG; set => SetPropertyValue(nameof(TIOM3SKHALAG), ref fTIOM3SKHALAG, value); }

        public double AVVERKNING { get => fAVVERKNING; set => SetPropertyValue(nameof(AVVERKNING), ref fAVVERKNING, value); }

        public double GALLRING { get => fGALLRING; set => SetPropertyValue(nameof(GALLRING), ref fGALLRING, value); }

        public double NATH { get => fNATH; set => SetPropertyValue(nameof(NATH), ref fNATH, value); }

        public double SLUTAVV { get => fSLUTAVV; set => SetPropertyValue(nameof(SLUTAVV), ref fSLUTAVV, value); }

        public double HOGAVV { get => fHOGAVV; set => SetPropertyValue(nameof(HOGAVV), ref fHOGAVV, value); }

        public double HOGGALL { get => fHOGGALL; set => SetPropertyValue(nameof(HOGGALL), ref fHOGGALL, value); }

        public double HOGNATH { get => fHOGNATH; set => SetPropertyValue(nameof(HOGNATH), ref fHOGNATH, value); }

        public double HOGSLUT { get => fHOGSLUT; set => SetPropertyValue(nameof(HOGSLUT), ref fHOGSLUT, value); }

        public double LOGAVV { get => fLOGAVV; set => SetPropertyValue(nameof(LOGAVV), ref fLOGAVV, value); }

        public double LOGGALL { get => fLOGGALL; set => SetPropertyValue(nameof(LOGGALL), ref fLOGGALL, value); }

        public double LOGNATH { get => fLOGNATH; set => SetPropertyValue(nameof(LOGNATH), ref fLOGNATH, value); }

        public double LOGSLUT { get => fLOGSLUT; set => SetPropertyValue(nameof(LOGSLUT), ref fLOGSLUT, value); }

        public double ROJNING { get => fROJNING; set => SetPropertyValue(nameof(ROJNING), ref fROJNING, value); }

        /// <summary>
        /// PLANSTART is a short like the PROC columns, so a value outside -32768 to 32767 must be
        /// handled by the caller before assignment.
        /// </summary>
        public short PLANSTART { get => fPLANSTART; set => SetPropertyValue(nameof(PLANSTART), ref fPLANSTART, value); }
    }

    /// <summary>
    /// Binds to SAMMHUGG on the same XPLiteObject base as pcskSAMMFAST, so it also gets no
    /// generated Oid or lock column. Unlike that class, it stores one double volume and one short
    /// PROC column per species, with no per-species volume columns.
    /// </summary>
    [Persistent("SAMMHUGG")]
    public class HarvestSummary : XPLiteObject
    {
        /// <summary>
        /// Most of these fields are shorts and hold whole numbers in the short range. Only the area
        /// and volume doubles keep fractions.
        /// </summary>
        private long fFASTID;
        /// <summary>
        /// XPO identifies objects by FASTID alone, so HUGGKLASS does not distinguish two objects
        /// that share a FASTID.
        /// </summary>
        private short fHUGGKLASS;
        private string fNETUSERNAME;
        private string fCOMPUTERNAME;
        private double fAREAL_HA;
        private short fAREAL_PROC;
        private double fTOTM3SK;
        private short fM3SK_HA;
        private short fTALL_PROC;
        private short fGRAN_PROC;
        private short fLOV_PROC;
        private short fBOK_PROC;
        private short fALOV_PROC;
        private short fCONT_PROC;
        private short fBJORK_PROC;
        private short fASP_PROC;
        private short fAL_PROC;
        private short fLARK_PROC;
        private short fAALOV_PROC;
        private short fVABJO_PROC;
        private short fGLBJO_PROC;
        private short fFJBJO_PROC;
        private short fGRAAL_PROC;
        private short fSALG_PROC;
        private short fOXEL_PROC;
        private short fLIND_PROC;
        private short fLONN_PROC;
        private short fASK_PROC;
        private short fALM_PROC;
        private short fAVBOK_PROC;
        private short fFABAR_PROC;
        private short fAGRAN_PROC;

        /// <summary>
        /// As in pcskSAMMFAST, XPO uses this Session overload both for loaded rows and for new
        /// objects created by callers.
        /// </summary>
        public HarvestSummary(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// This runs only for newly created objects, so defaults placed after the base call never
        /// overwrite values read from SAMMHUGG.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// The caller supplies FASTID because XPO does not generate it. The same FASTID here and in
        /// pcskSAMMFAST gives two independent objects, since neither class declares a reference or
        /// association to the other.
        /// </summary>
        [Key]
        public long FASTID { get => fFASTID; set => SetPropertyValue(nameof(FASTID), ref fFASTID, value); }

        /// <summary>
        /// HUGGKLASS is not part of the key, so setting it on a saved object updates that column in
        /// the existing row rather than creating a new row.
        /// </summary>
        public short HUGGKLASS { get => fHUGGKLASS; set => SetPropertyValue(nameof(HUGGKLASS), ref fHUGGKLASS, value); }

        /// <summary>
        /// NETUSERNAME and COMPUTERNAME carry the same Size limits as in pcskSAMMFAST, 20 and 50
        /// characters, so a value that fits one table fits the other.
        /// </summary>
        [Size(20)]
        public string NETUSERNAME { get => fNETUSERNAME; set => SetPropertyValue(nameof(NETUSERNAME), ref fNETUSERNAME, value); }

        [Size(50)]
        public string COMPUTERNAME { get => fCOMPUTERNAME; set => SetPropertyValue(nameof(COMPUTERNAME), ref fCOMPUTERNAME, value); }

        /// <summary>
        /// AREAL_HA keeps fractions but AREAL_PROC does not. A double computed for AREAL_PROC must
        /// be cast, and (short)31.9 stores 31 because the cast truncates toward zero rather than
        /// rounding.
        /// </summary>
        public double AREAL_HA { get => fAREAL_HA; set => SetPropertyValue(nameof(AREAL_HA), ref fAREAL_HA, value); }

        public short AREAL_PROC { get => fAREAL_PROC; set => SetPropertyValue(nameof(AREAL_PROC), ref fAREAL_PROC, value); }

        /// <summary>
        /// TOTM3SK is a double in this class. It can take the long value of the same name from
        /// pcskSAMMFAST without a cast, and it keeps fractions that the long column cannot.
        /// </summary>
        public double TOTM3SK { get => fTOTM3SK; set => SetPropertyValue(nameof(TOTM3SK), ref fTOTM3SK, value); }

        public short M3SK_HA { get => fM3SK_HA; set => SetPropertyValue(nameof(M3SK_HA), ref fM3SK_HA, value); }

        /// <summary>
        /// Each column from here to AGRAN_PROC is an independent short. The class enforces no sum
        /// or range across them, so any such rule must be checked by the code that fills them.
        /// </summary>
        public short TALL_PROC { get => fTALL_PROC; set => SetPropertyValue(nameof(TALL_PROC), ref fTALL_PROC, value); }

        public short GRAN_PROC { get => fGRAN_PROC; set => SetPropertyValue(nameof(GRAN_PROC), ref fGRAN_PROC, value); }

        public short LOV_PROC { get => fLOV_PROC; set => SetPropertyValue(nameof(LOV_PROC), ref fLOV_PROC, value); }

        public short BOK_PROC { get => fBOK_PROC; set => SetPropertyValue(nameof(BOK_PROC), ref fBOK_PROC, value); }

        public short ALOV_PROC { get => fALOV_PROC; set => SetPropertyValue(nameof(ALOV_PROC), ref fALOV_PROC, value); }

        public short CONT_PROC { get => fCONT_PROC; set => SetPropertyValue(nameof(CONT_PROC), ref fCONT_PROC, value); }

        public short BJORK_PROC { get => fBJORK_PROC; set => SetPropertyValue(nameof(BJORK_PROC), ref fBJORK_PROC, value); }

        public short ASP_PROC { get => fASP_PROC; set => SetPropertyValue(nameof(ASP_PROC), ref fASP_PROC, value); }

        public short AL_PROC { get => fAL_PROC; set => SetPropertyValue(nameof(AL_PROC), ref fAL_PROC, value); }

        public short LARK_PROC { get => fLARK_PROC; set => SetPropertyValue(nameof(LARK_PROC), ref fLARK_PROC, value); }

        public short AALOV_PROC { get => fAALOV_PROC; set => SetPropertyValue(nameof(AALOV_PROC), ref fAALOV_PROC, value); }

        public short VABJO_PROC { get => fVABJO_PROC; set => SetPropertyValue(nameof(VABJO_PROC), ref fVABJO_PROC, value); }

        public short GLBJO_PROC { get => fGLBJO_PROC; set => SetPropertyValue(nameof(GLBJO_PROC), ref fGLBJO_PROC, value); }

        public short FJBJO_PROC { get => fFJBJO_PROC; set => SetPropertyValue(nameof(FJBJO_PROC), ref fFJBJO_PROC, value); }

        public short GRAAL_PROC { get => fGRAAL_PROC; set => SetPropertyValue(nameof(GRAAL_PROC), ref fGRAAL_PROC, value); }

        public short SALG_PROC { get => fSALG_PROC; set => SetPropertyValue(nameof(SALG_PROC), ref fSALG_PROC, value); }

        public short OXEL_PROC { get => fOXEL_PROC; set => SetPropertyValue(nameof(OXEL_PROC), ref fOXEL_PROC, value); }

        public short LIND_PROC { get => fLIND_PROC; set => SetPropertyValue(nameof(LIND_PROC), ref fLIND_PROC, value); }

        public short LONN_PROC { get => fLONN_PROC; set => SetPropertyValue(nameof(LONN_PROC), ref fLONN_PROC, value); }

        public short ASK_PROC { get => fASK_PROC; set => SetPropertyValue(nameof(ASK_PROC), ref fASK_PROC, value); }

        public short ALM_PROC { get => fALM_PROC; set => SetPropertyValue(nameof(ALM_PROC), ref fALM_PROC, value); }

        public short AVBOK_PROC { get => fAVBOK_PROC; set => SetPropertyValue(nameof(AVBOK_PROC), ref fAVBOK_PROC, value); }

        public short FABAR_PROC { get => fFABAR_PROC; set => SetPropertyValue(nameof(FABAR_PROC), ref fFABAR_PROC, value); }

        public short AGRAN_PROC { get => fAGRAN_PROC; set => SetPropertyValue(nameof(AGRAN_PROC), ref fAGRAN_PROC, value); }
    }
}
