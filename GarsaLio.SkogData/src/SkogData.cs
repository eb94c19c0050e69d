/*
 * Maps several database tables to DevExpress XPO persistent classes, so that rows can be loaded,
 * edited and saved through an XPO Session. Every class derives from XPLiteObject. Each keeps every
 * column in a private backing field and changes it only through SetPropertyValue, which lets the
 * session's change tracking see each edit. No class declares an association to another. The tables
 * AVD, AVDKOM and BESTHIST share the columns FASTID, SKIFTENR, AVDNR, AVDNRDEL and SKIKT, and
 * every table with a FASTID key shares that column, so callers relate rows by matching these
 * values themselves. Each object is created with a Session, and its key must be set before it is
 * first saved, because no key here is generated.
 */
namespace GarsaLio.SkogData {
    #pragma warning disable 1591

    /// <summary>
    /// The attribute maps this class to table AVD rather than to a table named after the class.
    /// XPLiteObject adds no deferred-deletion or optimistic-locking column, so the persistent
    /// columns are the properties below plus the composite key.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("AVD")]
    public class ForestStand : DevExpress.Xpo.XPLiteObject {
        /// <summary>
        /// Private backing fields, one per column. They are written only through the property
        /// setters, which route through SetPropertyValue. On a new object, strings and byte arrays
        /// stay null and numbers and bools stay at zero or false until assigned.
        /// </summary>
        string fAVDID;
        string fAVDX;
        string fAVDY;
        string fKARTX;
        string fKARTY;
        short fAGOSLAG;
        short fALDER;
        double fDGV;
        double fMHOJD;
        double fAREAL;
        double fGRUNDYTA;
        short fIMPAGOS;
        double fIMPHA;
        short fIMPPROC;
        string fBESKOD1;
        string fBESKOD2;
        string fBESKOD3;
        string fBESKOD4;
        string fHKL;
        short fGRUNDFORH;
        short fLUTNING;
        short fVEGTYP;
        short fFUKTKLASS;
        short fYTFORH;
        short fTERRANGTRP;
        short fTRPKSTJUST;
        long fM3SKHA;
        long fM3SKAVD;
        long fM3SKAVDNV;
        string fSINDEX;
        long fSTAMANT;
        double fTILLVAXT;
        short fUTTAGM3SK;
        double fVISARPROC;
        double fGALLPRIO;
        double fGODSEFF;
        string fMAL;
        bool fUPDATED;
        string fKOD;
        bool fBEVARA;
        bool fSKAPA;
        string fDATUM;
        string fKLOCKAN;
        long fSKOGVIEWID;
        short fSVAVDRAGTYP1;
        double fSVAVDRAGHA1;
        short fSVAVDRAGTYP2;
        double fSVAVDRAGHA2;
        short fSVAVDRAGTYP3;
        double fSVAVDRAGHA3;
        long fKFUKT;
        long fEXTINT;
        string fEXTTEXT;
        string fEXTTEXTL;
        short fMBKLASS;
        short fABIOTSKYDD;
        short fAFORNMINNE;
        short fANAT2000;
        short fANATRES;
        short fANBIOTOP;
        short fANVARDE;
        short fANVAVTAL;
        short fASUMPSKOG;
        short fATORVMARK;
        short fAVATSKYDOM;
        short fAZONVATTEN;
        bool fEXOT;
        bool fLOVDOMF;
        /// <summary>
        /// The getters return the stored arrays themselves. Changing an array's contents in place
        /// never calls SetPropertyValue, so the session is not told of that edit; assigning a new
        /// array through the property is tracked.
        /// </summary>
        byte[] fMALNAT;
        byte[] fMALPROD;
        bool fCERTLOVDOM;
        bool fCERTMALKL;
        short fJORDART;
        short fNATVARDK;
        long fPLANFASTID;
        /// <summary>
        /// The composite key is a public struct field, not a property. Writing to it, or to its
        /// members through the field, bypasses SetPropertyValue and raises no change notification.
        /// It must hold its final values before the object is first saved. For example, FASTID 7,
        /// SKIFTENR 1, AVDNR 3, AVDNRDEL 0 and SKIKT 0 identify one AVD row, and changing only
        /// AVDNRDEL to 1 names a different row.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute()]
        [DevExpress.Xpo.PersistentAttribute]
        public CompositeField1Struct CompositeField1;
        /// <summary>
        /// XPO calls this constructor both when it loads a row and when code creates a new object.
        /// The session passed in is the one that tracks the object and saves it, so objects from
        /// different sessions must not be mixed.
        /// </summary>
        public ForestStand(DevExpress.Xpo.Session session) : base(session) {}
        /// <summary>
        /// XPO runs this only for objects created in code, never for rows loaded from the database,
        /// so defaults for new rows belong after the base call. None are set here, so every column
        /// starts at its type default.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        /// <summary>
        /// SetPropertyValue stores the value and raises a change notification only when it differs
        /// from the current one, so reassigning an equal value is not tracked as an edit. Size 20
        /// is the column length XPO uses when it creates or updates the schema.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(20)]
        public string AVDID {
            get {
                return fAVDID;
            }
            set {
                SetPropertyValue<string>("AVDID", ref fAVDID, value);
            }
        }
        /// <summary>
        /// AVDX, AVDY, KARTX and KARTY are each text columns of length 6. Because they are held as
        /// strings, any arithmetic on them needs the caller to parse them first.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(6)]
        public string AVDX {
            get {
                return fAVDX;
            }
            set {
                SetPropertyValue<string>("AVDX", ref fAVDX, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(6)]
        public string AVDY {
            get {
                return fAVDY;
            }
            set {
                SetPropertyValue<string>("AVDY", ref fAVDY, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(6)]
        public string KARTX {
            get {
                return fKARTX;
            }
            set {
                SetPropertyValue<string>("KARTX", ref fKARTX, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(6)]
        public string KARTY {
            get {
                return fKARTY;
            }
            set {
                SetPropertyValue<string>("KARTY", ref fKARTY, value);
            }
        }
        /// <summary>
        /// A 16-bit column. Assigning from an int needs an explicit cast, which wraps out-of-range
        /// values in an unchecked context; for example, 40000 becomes -25536.
        /// </summary>
        public short AGOSLAG {
            get {
                return fAGOSLAG;
            }
            set {
                SetPropertyValue<short>("AGOSLAG", ref fAGOSLAG, value);
            }
        }
        public short ALDER {
            get {
                return fALDER;
            }
            set {
                SetPropertyValue<short>("ALDER", ref fALDER, value);
            }
        }
        /// <summary>
        /// The double columns here, as elsewhere in the class, carry no range or rounding checks;
        /// NaN and negative values are stored as given.
        /// </summary>
        public double DGV {
            get {
                return fDGV;
            }
            set {
                SetPropertyValue<double>("DGV", ref fDGV, value);
            }
        }
        public double MHOJD {
            get {
                return fMHOJD;
            }
            set {
                SetPropertyValue<double>("MHOJD", ref fMHOJD, value);
            }
        }
        public double AREAL {
            get {
                return fAREAL;
            }
            set {
                SetPropertyValue<double>("AREAL", ref fAREAL, value);
            }
        }
        public double GRUNDYTA {
            get {
                return fGRUNDYTA;
            }
            set {
                SetPropertyValue<double>("GRUNDYTA", ref fGRUNDYTA, value);
            }
        }
        public short IMPAGOS {
            get {
                return fIMPAGOS;
            }
            set {
                SetPropertyValue<short>("IMPAGOS", ref fIMPAGOS, value);
            }
        }
        public double IMPHA {
            get {
                return fIMPHA;
            }
            set {
                SetPropertyValue<double>("IMPHA", ref fIMPHA, value);
            }
        }
        public short IMPPROC {
            get {
                return fIMPPROC;
            }
            set {
                SetPropertyValue<short>("IMPPROC", ref fIMPPROC, value);
            }
        }
        /// <summary>
        /// BESKOD1 to BESKOD4 are four parallel text columns of length 25, held separately rather
        /// than as a collection, so code handling them must visit each one.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(25)]
        public string BESKOD1 {
            get {
                return fBESKOD1;
            }
            set {
                SetPropertyValue<string>("BESKOD1", ref fBESKOD1, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(25)]
        public string BESKOD2 {
            get {
                return fBESKOD2;
            }
            set {
                SetPropertyValue<string>("BESKOD2", ref fBESKOD2, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(25)]
        public string BESKOD3 {
            get {
                return fBESKOD3;
            }
            set {
                SetPropertyValue<string>("BESKOD3", ref fBESKOD3, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(25)]
        public string BESKOD4 {
            get {
                return fBESKOD4;
            }
            set {
                SetPropertyValue<string>("BESKOD4", ref fBESKOD4, value);
            }
        }
        /// <summary>
        /// Text column of length 10, a different width from the neighbouring string columns.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(10)]
        public string HKL {
            get {
                return fHKL;
            }
            set {
                SetPropertyValue<string>("HKL", ref fHKL, value);
            }
        }
        public short GRUNDFORH {
            get {
                return fGRUNDFORH;
            }
            set {
                SetPropertyValue<short>("GRUNDFORH", ref fGRUNDFORH, value);
            }
        }
        public short LUTNING {
            get {
                return fLUTNING;
            }
            set {
                SetPropertyValue<short>("LUTNING", ref fLUTNING, value);
            }
        }
        public short VEGTYP {
            get {
                return fVEGTYP;
            }
            set {
                SetPropertyValue<short>("VEGTYP", ref fVEGTYP, value);
            }
        }
        public short FUKTKLASS {
            get {
                return fFUKTKLASS;
            }
            set {
                SetPropertyValue<short>("FUKTKLASS", ref fFUKTKLASS, value);
            }
        }
        public short YTFORH {
            get {
                return fYTFORH;
            }
            set {
                SetPropertyValue<short>("YTFORH", ref fYTFORH, value);
            }
        }
        public short TERRANGTRP {
            get {
                return fTERRANGTRP;
            }
            set {
                SetPropertyValue<short>("TERRANGTRP", ref fTERRANGTRP, value);
            }
        }
        public short TRPKSTJUST {
            get {
                return fTRPKSTJUST;
            }
            set {
                SetPropertyValue<short>("TRPKSTJUST", ref fTRPKSTJUST, value);
            }
        }
        /// <summary>
        /// M3SKHA, M3SKAVD and M3SKAVDNV are 64-bit integers. Fractional values assigned from a
        /// double must be cast, which truncates toward zero; for example, 12.7 becomes 12.
        /// </summary>
        public long M3SKHA {
            get {
                return fM3SKHA;
            }
            set {
                SetPropertyValue<long>("M3SKHA", ref fM3SKHA, value);
            }
        }
        public long M3SKAVD {
            get {
                return fM3SKAVD;
            }
            set {
                SetPropertyValue<long>("M3SKAVD", ref fM3SKAVD, value);
            }
        }
        public long M3SKAVDNV {
            get {
                return fM3SKAVDNV;
            }
            set {
                SetPropertyValue<long>("M3SKAVDNV", ref fM3SKAVDNV, value);
            }
        }
        /// <summary>
        /// Text column of length 3, even though the name might suggest a number; values are stored
        /// as strings.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(3)]
        public string SINDEX {
            get {
                return fSINDEX;
            }
            set {
                SetPropertyValue<string>("SINDEX", ref fSINDEX, value);
            }
        }
        public long STAMANT {
            get {
                return fSTAMANT;
            }
            set {
                SetPropertyValue<long>("STAMANT", ref fSTAMANT, value);
            }
        }
        public double TILLVAXT {
            get {
                return fTILLVAXT;
            }
            set {
                SetPropertyValue<double>("TILLVAXT", ref fTILLVAXT, value);
            }
        }
        /// <summary>
        /// Unlike the long columns around it, this one is a 16-bit short, so the wrapping example
        /// above applies to it.
        /// </summary>
        public short UTTAGM3SK {
            get {
                return fUTTAGM3SK;
            }
            set {
                SetPropertyValue<short>("UTTAGM3SK", ref fUTTAGM3SK, value);
            }
        }
        public double VISARPROC {
            get {
                return fVISARPROC;
            }
            set {
                SetPropertyValue<double>("VISARPROC", ref fVISARPROC, value);
            }
        }
        public double GALLPRIO {
            get {
                return fGALLPRIO;
            }
            set {
                SetPropertyValue<double>("GALLPRIO", ref fGALLPRIO, value);
            }
        }
        public double GODSEFF {
            get {
                return fGODSEFF;
            }
            set {
                SetPropertyValue<double>("GODSEFF", ref fGODSEFF, value);
            }
        }
        /// <summary>
        /// Text column of length 2, the narrowest string in the class.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(2)]
        public string MAL {
            get {
                return fMAL;
            }
            set {
                SetPropertyValue<string>("MAL", ref fMAL, value);
            }
        }
        /// <summary>
        /// A plain persistent flag. Nothing in this class sets it when other properties change, so
        /// its value is whatever callers assign.
        /// </summary>
        public bool UPDATED {
            get {
                return fUPDATED;
            }
            set {
                SetPropertyValue<bool>("UPDATED", ref fUPDATED, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(11)]
        public string KOD {
            get {
                return fKOD;
            }
            set {
                SetPropertyValue<string>("KOD", ref fKOD, value);
            }
        }
        public bool BEVARA {
            get {
                return fBEVARA;
            }
            set {
                SetPropertyValue<bool>("BEVARA", ref fBEVARA, value);
            }
        }
        public bool SKAPA {
            get {
                return fSKAPA;
            }
            set {
                SetPropertyValue<bool>("SKAPA", ref fSKAPA, value);
            }
        }
        /// <summary>
        /// Size -1 is XPO's unlimited size, so DATUM maps to an unbounded text column. As a string,
        /// it gets no date parsing or validation here.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public string DATUM {
            get {
                return fDATUM;
            }
            set {
                SetPropertyValue<string>("DATUM", ref fDATUM, value);
            }
        }
        /// <summary>
        /// Text column of length 8, held as a string next to DATUM rather than combined with it
        /// into one date-time value.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(8)]
        public string KLOCKAN {
            get {
                return fKLOCKAN;
            }
            set {
                SetPropertyValue<string>("KLOCKAN", ref fKLOCKAN, value);
            }
        }
        /// <summary>
        /// A 64-bit column that BESTHIST also has under the same name; no association links the
        /// two, so matching is done by value.
        /// </summary>
        public long SKOGVIEWID {
            get {
                return fSKOGVIEWID;
            }
            set {
                SetPropertyValue<long>("SKOGVIEWID", ref fSKOGVIEWID, value);
            }
        }
        /// <summary>
        /// The three numbered pairs, each a short column followed by a double column, are separate
        /// columns rather than a collection. Code that handles them must visit all three pairs, and
        /// an unused pair stays at zero.
        /// </summary>
        public short SVAVDRAGTYP1 {
            get {
                return fSVAVDRAGTYP1;
            }
            set {
                SetPropertyValue<short>("SVAVDRAGTYP1", ref fSVAVDRAGTYP1, value);
            }
        }
        public double SVAVDRAGHA1 {
            get {
                return fSVAVDRAGHA1;
            }
            set {
                SetPropertyValue<double>("SVAVDRAGHA1", ref fSVAVDRAGHA1, value);
            }
        }
        public short SVAVDRAGTYP2 {
            get {
                return fSVAVDRAGTYP2;
            }
            set {
                SetPropertyValue<short>("SVAVDRAGTYP2", ref fSVAVDRAGTYP2, value);
            }
        }
        public double SVAVDRAGHA2 {
            get {
                return fSVAVDRAGHA2;
            }
            set {
                SetPropertyValue<double>("SVAVDRAGHA2", ref fSVAVDRAGHA2, value);
            }
        }
        public short SVAVDRAGTYP3 {
            get {
                return fSVAVDRAGTYP3;
            }
            set {
                SetPropertyValue<short>("SVAVDRAGTYP3", ref fSVAVDRAGTYP3, value);
            }
        }
        public double SVAVDRAGHA3 {
            get {
                return fSVAVDRAGHA3;
            }
            set {
                SetPropertyValue<double>("SVAVDRAGHA3", ref fSVAVDRAGHA3, value);
            }
        }
        /// <summary>
        /// KFUKT and EXTINT are 64-bit columns with no constraints applied here.
        /// </summary>
        public long KFUKT {
            get {
                return fKFUKT;
            }
            set {
                SetPropertyValue<long>("KFUKT", ref fKFUKT, value);
            }
        }
        public long EXTINT {
            get {
                return fEXTINT;
            }
            set {
                SetPropertyValue<long>("EXTINT", ref fEXTINT, value);
            }
        }
        /// <summary>
        /// Text column of length 10. BESTHIST declares the same EXTINT, EXTTEXT and EXTTEXTL trio
        /// with the same sizes.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(10)]
        public string EXTTEXT {
            get {
                return fEXTTEXT;
            }
            set {
                SetPropertyValue<string>("EXTTEXT", ref fEXTTEXT, value);
            }
        }
        /// <summary>
        /// It has no Size attribute, so XPO falls back to its default string length for this
        /// column, unlike EXTTEXT.
        /// </summary>
        public string EXTTEXTL {
            get {
                return fEXTTEXTL;
            }
            set {
                SetPropertyValue<string>("EXTTEXTL", ref fEXTTEXTL, value);
            }
        }
        public short MBKLASS {
            get {
                return fMBKLASS;
            }
            set {
                SetPropertyValue<short>("MBKLASS", ref fMBKLASS, value);
            }
        }
        /// <summary>
        /// The A-prefixed columns through AZONVATTEN are independent 16-bit values; the class does
        /// not relate them or restrict their values.
        /// </summary>
        public short ABIOTSKYDD {
            get {
                return fABIOTSKYDD;
            }
            set {
                SetPropertyValue<short>("ABIOTSKYDD", ref fABIOTSKYDD, value);
            }
        }
        public short AFORNMINNE {
            get {
                return fAFORNMINNE;
            }
            set {
                SetPropertyValue<short>("AFORNMINNE", ref fAFORNMINNE, value);
            }
        }
        public short ANAT2000 {
            get {
                return fANAT2000;
            }
            set {
                SetPropertyValue<short>("ANAT2000", ref fANAT2000, value);
            }
        }
        public short ANATRES {
            get {
                return fANATRES;
            }
            set {
                SetPropertyValue<short>("ANATRES", ref fANATRES, value);
            }
        }
        public short ANBIOTOP {
            get {
                return fANBIOTOP;
            }
            set {
                SetPropertyValue<short>("ANBIOTOP", ref fANBIOTOP, value);
            }
        }
        public short ANVARDE {
            get {
                return fANVARDE;
            }
            set {
                SetPropertyValue<short>("ANVARDE", ref fANVARDE, value);
            }
        }
        public short ANVAVTAL {
            get {
                return fANVAVTAL;
            }
            set {
                SetPropertyValue<short>("ANVAVTAL", ref fANVAVTAL, value);
            }
        }
        public short ASUMPSKOG {
            get {
                return fASUMPSKOG;
            }
            set {
                SetPropertyValue<short>("ASUMPSKOG", ref fASUMPSKOG, value);
            }
        }
        public short ATORVMARK {
            get {
                return fATORVMARK;
            }
            set {
                SetPropertyValue<short>("ATORVMARK", ref fATORVMARK, value);
            }
        }
        public short AVATSKYDOM {
            get {
                return fAVATSKYDOM;
            }
            set {
                SetPropertyValue<short>("AVATSKYDOM", ref fAVATSKYDOM, value);
            }
        }
        public short AZONVATTEN {
            get {
                return fAZONVATTEN;
            }
            set {
                SetPropertyValue<short>("AZONVATTEN", ref fAZONVATTEN, value);
            }
        }
        /// <summary>
        /// Bool columns start as false on a new object, so an unset flag cannot be told apart from
        /// an explicit false.
        /// </summary>
        public bool EXOT {
            get {
                return fEXOT;
            }
            set {
                SetPropertyValue<bool>("EXOT", ref fEXOT, value);
            }
        }
        public bool LOVDOMF {
            get {
                return fLOVDOMF;
            }
            set {
                SetPropertyValue<bool>("LOVDOMF", ref fLOVDOMF, value);
            }
        }
        /// <summary>
        /// Size -1 makes MALNAT and MALPROD unlimited binary columns. Their bytes are stored and
        /// returned as given, with no interpretation in this class.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] MALNAT {
            get {
                return fMALNAT;
            }
            set {
                SetPropertyValue<byte[]>("MALNAT", ref fMALNAT, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] MALPROD {
            get {
                return fMALPROD;
            }
            set {
                SetPropertyValue<byte[]>("MALPROD", ref fMALPROD, value);
            }
        }
        public bool CERTLOVDOM {
            get {
                return fCERTLOVDOM;
            }
            set {
                SetPropertyValue<bool>("CERTLOVDOM", ref fCERTLOVDOM, value);
            }
        }
        public bool CERTMALKL {
            get {
                return fCERTMALKL;
            }
            set {
                SetPropertyValue<bool>("CERTMALKL", ref fCERTMALKL, value);
            }
        }
        /// <summary>
        /// JORDART and NATVARDK are further 16-bit columns with no range checks.
        /// </summary>
        public short JORDART {
            get {
                return fJORDART;
            }
            set {
                SetPropertyValue<short>("JORDART", ref fJORDART, value);
            }
        }
        public short NATVARDK {
            get {
                return fNATVARDK;
            }
            set {
                SetPropertyValue<short>("NATVARDK", ref fNATVARDK, value);
            }
        }
        /// <summary>
        /// PLANFASTID has the same 64-bit type as FASTID but is an ordinary column, not part of the
        /// key.
        /// </summary>
        public long PLANFASTID {
            get {
                return fPLANFASTID;
            }
            set {
                SetPropertyValue<long>("PLANFASTID", ref fPLANFASTID, value);
            }
        }
        /// <summary>
        /// The members of this struct form the composite key of AVD. Each Persistent attribute
        /// names the column a member maps to. Because it is a struct, changing a member on a copy
        /// leaves the object's key untouched; assign through the field or assign a whole new
        /// struct.
        /// </summary>
        public struct CompositeField1Struct {
            /// <summary>
            /// Auto-properties are used because XPO reads and writes these members directly. They
            /// all start at zero until assigned.
            /// </summary>
            [DevExpress.Xpo.PersistentAttribute("FASTID")]
            public long FASTID { get; set; }
            [DevExpress.Xpo.PersistentAttribute("SKIFTENR")]
            public short SKIFTENR { get; set; }
            /// <summary>
            /// Member names differ from column names from here on. XPO criteria use the member
            /// path, such as CompositeField1.StandNumber, while the database sees AVDNR, AVDNRDEL
            /// and SKIKT.
            /// </summary>
            [DevExpress.Xpo.PersistentAttribute("AVDNR")]
            public short StandNumber { get; set; }
            [DevExpress.Xpo.PersistentAttribute("AVDNRDEL")]
            public short StandPartNumber { get; set; }
            [DevExpress.Xpo.PersistentAttribute("SKIKT")]
            public short ForestType { get; set; }
        }
    }

    /// <summary>
    /// Maps table AVDKOM. It carries the same five columns as the AVD key but marks only FASTID as
    /// the key, so XPO identifies a StandComment by FASTID alone. The other four are ordinary
    /// columns, and a lookup such as GetObjectByKey takes just a FASTID.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("AVDKOM")]
    public class StandComment : DevExpress.Xpo.XPLiteObject {
        /// <summary>
        /// Backing fields. The four byte-array fields hold unlimited binary columns and stay null
        /// until assigned.
        /// </summary>
        long fFASTID;
        short fSKIFTENR;
        short fAVDNR;
        short fAVDNRDEL;
        short fSKIKT;
        byte[] fKOMMENTAR;
        byte[] fGKOMMENTAR;
        byte[] fTXTKOMMENTAR;
        byte[] fTXTKOMMENTARG;
        /// <summary>
        /// As with ForestStand, the session passed here tracks the object and saves it.
        /// </summary>
        public StandComment(DevExpress.Xpo.Session session) : base(session) {}
        /// <summary>
        /// No defaults are set for new comments, so all columns start at their type defaults.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        /// <summary>
        /// KeyAttribute without AutoGenerate leaves FASTID for the caller to set before the first
        /// save. A new object left at 0 uses 0 as its key.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute()]
        public long FASTID {
            get {
                return fFASTID;
            }
            set {
                SetPropertyValue<long>("FASTID", ref fFASTID, value);
            }
        }
        /// <summary>
        /// SKIFTENR, AVDNR, AVDNRDEL and SKIKT are plain columns here, not key parts, so changing
        /// them is tracked like any other edit.
        /// </summary>
        public short SKIFTENR {
            get {
                return fSKIFTENR;
            }
            set {
                SetPropertyValue<short>("SKIFTENR", ref fSKIFTENR, value);
            }
        }
        public short AVDNR {
            get {
                return fAVDNR;
            }
            set {
                SetPropertyValue<short>("AVDNR", ref fAVDNR, value);
            }
        }
        public short AVDNRDEL {
            get {
                return fAVDNRDEL;
            }
            set {
                SetPropertyValue<short>("AVDNRDEL", ref fAVDNRDEL, value);
            }
        }
        public short SKIKT {
            get {
                return fSKIKT;
            }
            set {
                SetPropertyValue<short>("SKIKT", ref fSKIKT, value);
            }
        }
        /// <summary>
        /// KOMMENTAR, GKOMMENTAR, TXTKOMMENTAR and TXTKOMMENTARG are unlimited binary columns. The
        /// getters return the stored array itself, so in-place edits of its contents are not
        /// tracked.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] KOMMENTAR {
            get {
                return fKOMMENTAR;
            }
            set {
                SetPropertyValue<byte[]>("KOMMENTAR", ref fKOMMENTAR, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] GKOMMENTAR {
            get {
                return fGKOMMENTAR;
            }
            set {
                SetPropertyValue<byte[]>("GKOMMENTAR", ref fGKOMMENTAR, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] TXTKOMMENTAR {
            get {
                return fTXTKOMMENTAR;
            }
            set {
                SetPropertyValue<byte[]>("TXTKOMMENTAR", ref fTXTKOMMENTAR, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] TXTKOMMENTARG {
            get {
                return fTXTKOMMENTARG;
            }
            set {
                SetPropertyValue<byte[]>("TXTKOMMENTARG", ref fTXTKOMMENTARG, value);
            }
        }
    }

    /// <summary>
    /// Maps table CYTENOR2NATIVE. It holds one CONNECTID1 per FASTID, because FASTID is the only
    /// key.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("CYTENOR2NATIVE")]
    public class pcskCYTENOR2NATIVE : DevExpress.Xpo.XPLiteObject {
        /// <summary>
        /// Two backing fields, one for the key and one for the single text column.
        /// </summary>
        long fFASTID;
        string fCONNECTID1;
        public pcskCYTENOR2NATIVE(DevExpress.Xpo.Session session) : base(session) {}
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        /// <summary>
        /// Not generated, so it must be set before saving. A second object with the same FASTID
        /// addresses the same row.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute()]
        public long FASTID {
            get {
                return fFASTID;
            }
            set {
                SetPropertyValue<long>("FASTID", ref fFASTID, value);
            }
        }
        /// <summary>
        /// Text column of length 20, matching the width of ForestStand's AVDID.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(20)]
        public string CONNECTID1 {
            get {
                return fCONNECTID1;
            }
            set {
                SetPropertyValue<string>("CONNECTID1", ref fCONNECTID1, value);
            }
        }
    }

    /// <summary>
    /// Maps table BESKOD as a two-column table with a 16-bit key and one text column.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("BESKOD")]
    public class pcskBESKOD : DevExpress.Xpo.XPLiteObject {
        short fBESKOD;
        string fBESKRIVN;
        public pcskBESKOD(DevExpress.Xpo.Session session) : base(session) {}
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        /// <summary>
        /// The key is a short that the caller sets. Out-of-range ints wrap when cast, so 40000
        /// would be stored as -25536.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute()]
        public short BESKOD {
            get {
                return fBESKOD;
            }
            set {
                SetPropertyValue<short>("BESKOD", ref fBESKOD, value);
            }
        }
        /// <summary>
        /// Text column of length 26.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(26)]
        public string BESKRIVN {
            get {
                return fBESKRIVN;
            }
            set {
                SetPropertyValue<string>("BESKRIVN", ref fBESKRIVN, value);
            }
        }
    }

    /// <summary>
    /// Maps table BESTHIST. Like AVDKOM, it repeats the five AVD key columns but marks only FASTID
    /// as the key, so XPO identifies each object by FASTID alone.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("BESTHIST")]
    public class pcskBESTHIST : DevExpress.Xpo.XPLiteObject {
        /// <summary>
        /// Backing fields. fNOTERING is the only binary one and maps to an unlimited column.
        /// </summary>
        long fFASTID;
        short fSKIFTENR;
        short fAVDNR;
        short fAVDNRDEL;
        short fSKIKT;
        long fAR;
        long fATG;
        string fATGTXT;
        long fUTTAG;
        double fARG;
        byte[] fNOTERING;
        long fSKOGVIEWID;
        long fUTFALL;
        long fEXTINT;
        string fEXTTEXT;
        string fEXTTEXTL;
        double fAREAL;
        public pcskBESTHIST(DevExpress.Xpo.Session session) : base(session) {}
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        [DevExpress.Xpo.KeyAttribute()]
        public long FASTID {
            get {
                return fFASTID;
            }
            set {
                SetPropertyValue<long>("FASTID", ref fFASTID, value);
            }
        }
        public short SKIFTENR {
            get {
                return fSKIFTENR;
            }
            set {
                SetPropertyValue<short>("SKIFTENR", ref fSKIFTENR, value);
            }
        }
        public short AVDNR {
            get {
                return fAVDNR;
            }
            set {
                SetPropertyValue<short>("AVDNR", ref fAVDNR, value);
            }
        }
        public short AVDNRDEL {
            get {
                return fAVDNRDEL;
            }
            set {
                SetPropertyValue<short>("AVDNRDEL", ref fAVDNRDEL, value);
            }
        }
        public short SKIKT {
            get {
                return fSKIKT;
            }
            set {
                SetPropertyValue<short>("SKIKT", ref fSKIKT, value);
            }
        }
        /// <summary>
        /// AR, ATG, UTTAG and UTFALL are 64-bit integers, while ARG and AREAL are doubles; no
        /// relation between them is checked here.
        /// </summary>
        public long AR {
            get {
                return fAR;
            }
            set {
                SetPropertyValue<long>("AR", ref fAR, value);
            }
        }
        public long ATG {
            get {
                return fATG;
            }
            set {
                SetPropertyValue<long>("ATG", ref fATG, value);
            }
        }
        /// <summary>
        /// Text column of length 30, the widest sized string in this class.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(30)]
        public string ATGTXT {
            get {
                return fATGTXT;
            }
            set {
                SetPropertyValue<string>("ATGTXT", ref fATGTXT, value);
            }
        }
        public long UTTAG {
            get {
                return fUTTAG;
            }
            set {
                SetPropertyValue<long>("UTTAG", ref fUTTAG, value);
            }
        }
        public double ARG {
            get {
                return fARG;
            }
            set {
                SetPropertyValue<double>("ARG", ref fARG, value);
            }
        }
        /// <summary>
        /// Unlimited binary column. Its bytes are stored as given and not interpreted.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public byte[] NOTERING {
            get {
                return fNOTERING;
            }
            set {
                SetPropertyValue<byte[]>("NOTERING", ref fNOTERING, value);
            }
        }
        public long SKOGVIEWID {
            get {
                return fSKOGVIEWID;
            }
            set {
                SetPropertyValue<long>("SKOGVIEWID", ref fSKOGVIEWID, value);
            }
        }
        public long UTFALL {
            get {
                return fUTFALL;
            }
            set {
                SetPropertyValue<long>("UTFALL", ref fUTFALL, value);
            }
        }
        public long EXTINT {
            get {
                return fEXTINT;
            }
            set {
                SetPropertyValue<long>("EXTINT", ref fEXTINT, value);
            }
        }
        [DevExpress.Xpo.SizeAttribute(10)]
        public string EXTTEXT {
            get {
                return fEXTTEXT;
            }
            set {
                SetPropertyValue<string>("EXTTEXT", ref fEXTTEXT, value);
            }
        }
        /// <summary>
        /// Without a Size attribute, this column uses XPO's default string length.
        /// </summary>
        public string EXTTEXTL {
            get {
                return fEXTTEXTL;
            }
            set {
                SetPropertyValue<string>("EXTTEXTL", ref fEXTTEXTL, value);
            }
        }
        public double AREAL {
            get {
                return fAREAL;
            }
            set {
                SetPropertyValue<double>("AREAL", ref fAREAL, value);
            }
        }
    }

    /// <summary>
    /// Maps table EKOFASTVAL, keyed by FASTID alone, so each FASTID value identifies one object
    /// here.
    /// </summary>
    [DevExpress.Xpo.PersistentAttribute("EKOFASTVAL")]
    public class pcskEKOFASTVAL : DevExpress.Xpo.XPLiteObject {
        /// <summary>
        /// Backing fields. Every column besides the key is a bool, a short or a double, so none of
        /// them can be null.
        /// </summary>
        long fFASTID;
        bool fMEDELPRIS;
        short fMETODBIBL;
        short fATGBIBL;
        short fPRISLISTA;
        short fEGENONSKERSATT;
        double fVAGUNDERH;
        double fRAGANG;
        double fDIKEN;
        double fRADGIV;
        double fOVRIGAATG;
        double fADMIN;
        short fPROCENT;
        public pcskEKOFASTVAL(DevExpress.Xpo.Session session) : base(session) {}
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        /// <summary>
        /// It is not generated; assign it before the first save, or the object is saved under key
        /// 0.
        /// </summary>
        [DevExpress.Xpo.KeyAttribute()]
        public long FASTID {
            get {
                return fFASTID;
            }
            set {
                SetPropertyValue<long>("FASTID", ref fFASTID, value);
            }
        }
        /// <summary>
        /// Starts as false on new objects, because AfterConstruction sets no default.
        /// </summary>
        public bool MEDELPRIS {
            get {
                return fMEDELPRIS;
            }
            set {
                SetPropertyValue<bool>("MEDELPRIS", ref fMEDELPRIS, value);
            }
        }
        /// <summary>
        /// METODBIBL, ATGBIBL, PRISLISTA and EGENONSKERSATT are 16-bit columns with no range
        /// checks.
        /// </summary>
        public short METODBIBL {
            get {
                return fMETODBIBL;
            }
            set {
                SetPropertyValue<short>("METODBIBL", ref fMETODBIBL, value);
            }
        }
        public short ATGBIBL {
            get {
                return fATGBIBL;
            }
            set {
                SetPropertyValue<short>("ATGBIBL", ref fATGBIBL, value);
            }
        }
        public short PRISLISTA {
            get {
                return fPRISLISTA;
            }
            set {
                SetPropertyValue<short>("PRISLISTA", ref fPRISLISTA, value);
            }
        }
        public short EGENONSKERSATT {
            get {
                return fEGENONSKERSATT;
            }
            set {
                SetPropertyValue<short>("EGENONSKERSATT", ref fEGENONSKERSATT, value);
            }
        }
        /// <summary>
        /// VAGUNDERH through ADMIN are double columns, stored exactly as assigned.
        /// </summary>
        public double VAGUNDERH {
            get {
                return fVAGUNDERH;
            }
            set {
                SetPropertyValue<double>("VAGUNDERH", ref fVAGUNDERH, value);
            }
        }
        public double RAGANG {
            get {
                return fRAGANG;
            }
            set {
                SetPropertyValue<double>("RAGANG", ref fRAGANG, value);
            }
        }
        public double DIKEN {
            get {
                return fDIKEN;
            }
            set {
                SetPropertyValue<double>("DIKEN", ref fDIKEN, value);
            }
        }
        public double RADGIV {
            get {
                return fRADGIV;
            }
            set {
                SetPropertyValue<double>("RADGIV", ref fRADGIV, value);
            }
        }
        public double OVRIGAATG {
            get {
                return fOVRIGAATG;
            }
            set {
                SetPropertyValue<double>("OVRIGAATG", ref fOVRIGAATG, value);
            }
        }
        public double ADMIN {
            get {
                return fADMIN;
            }
            set {
                SetPropertyValue<double>("ADMIN", ref fADMIN, value);
            }
        }
        /// <summary>
        /// A 16-bit whole number. Assigning a fractional value needs a cast that truncates toward
        /// zero, so 12.7 becomes 12.
        /// </summary>
        public short PROCENT {
            get {
                return fPROCENT;
            }
            set {
                SetPropertyValue<short>("PROCENT", ref fPROCENT, value);
            }
        }
    }

    #pragma warning restore 1591
}
