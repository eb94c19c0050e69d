/*
 * Maps rows of the FAST table to a DevExpress XPO persistent object, so the rest of the program
 * can read, change and save them through a Session. Each column is a private field behind a
 * property whose setter calls SetPropertyValue, which stores the value and raises change
 * notification so the session treats the object as modified. Objects are created or loaded only
 * with a Session. A row is identified by the FASTID key, which the program must assign itself
 * before a new object is saved.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    /// <summary>
    /// The Persistent attribute fixes the table name as FAST whatever the class is called. Deriving
    /// from XPLiteObject gives a persistent object without the OID, optimistic-locking field and
    /// deferred deletion that XPObject and XPCustomObject add. Deleting one removes the row
    /// outright, and concurrent edits are not detected through a lock column.
    /// </summary>
    [Persistent("FAST")]
    public class pcskFAST : XPLiteObject
    {
        private long fFASTID;
        /// <summary>
        /// Key without AutoGenerate means XPO does not produce the value, so a new object needs a
        /// unique FASTID set by code before it is committed.
        /// </summary>
        [Key]
        public long FASTID
        {
            get { return fFASTID; }
            // The name passed to SetPropertyValue must equal the property name, because XPO
            // reports the change under that name; every setter in the class follows this pattern.
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        private string fFASTNAMN;
        /// <summary>
        /// Size sets the column length XPO uses when it creates or updates the schema, here 30
        /// characters; the other Size values below work the same way.
        /// </summary>
        [Size(30)]
        public string FASTNAMN
        {
            get { return fFASTNAMN; }
            set { SetPropertyValue<string>("FASTNAMN", ref fFASTNAMN, value); }
        }
        private short fLANK;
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
        private short fSOCKENK;
        public short SOCKENK
        {
            get { return fSOCKENK; }
            set { SetPropertyValue<short>("SOCKENK", ref fSOCKENK, value); }
        }
        private short fHOH;
        /// <summary>
        /// Persistent on a property maps it to a column with a different name, so HohCode is stored
        /// in column HOH. XPO criteria and sorting refer to HohCode, while raw SQL must use HOH.
        /// </summary>
        [Persistent("HOH")]
        public short HohCode
        {
            get { return fHOH; }
            // The string is the property name HohCode, not the column name HOH, so renaming the
            // property means changing this string as well.
            set { SetPropertyValue<short>("HohCode", ref fHOH, value); }
        }
        private short fAR;
        /// <summary>
        /// Year is stored in column AR; as with HohCode, code uses the property name and the
        /// database uses the column name.
        /// </summary>
        [Persistent("AR")]
        public short Year
        {
            get { return fAR; }
            // The string passed here is "Year", matching the property rather than the column AR.
            set { SetPropertyValue<short>("Year", ref fAR, value); }
        }
        private long fFASTNR;
        public long FASTNR
        {
            get { return fFASTNR; }
            set { SetPropertyValue<long>("FASTNR", ref fFASTNR, value); }
        }
        private string fIDATUM;
        /// <summary>
        /// IDATUM is kept as text in a 10-character column; the class does no date parsing or
        /// validation, so whatever format callers write is stored as it is.
        /// </summary>
        [Size(10)]
        public string IDATUM
        {
            get { return fIDATUM; }
            set { SetPropertyValue<string>("IDATUM", ref fIDATUM, value); }
        }
        private short fLEVNR;
        /// <summary>
        /// LevelNumber is stored in column LEVNR.
        /// </summary>
        [Persistent("LEVNR")]
        public short LevelNumber
        {
            get { return fLEVNR; }
            set { SetPropertyValue<short>("LevelNumber", ref fLEVNR, value); }
        }
        private string fPLANANSVAR;
        [Size(30)]
        public string PLANANSVAR
        {
            get { return fPLANANSVAR; }
            set { SetPropertyValue<string>("PLANANSVAR", ref fPLANANSVAR, value); }
        }
        private string fPLANLAGGAR;
        [Size(30)]
        public string PLANLAGGAR
        {
            get { return fPLANLAGGAR; }
            set { SetPropertyValue<string>("PLANLAGGAR", ref fPLANLAGGAR, value); }
        }
        private short fPLANPERIOD;
        public short PLANPERIOD
        {
            get { return fPLANPERIOD; }
            set { SetPropertyValue<short>("PLANPERIOD", ref fPLANPERIOD, value); }
        }
        private short fPLANSTART;
        public short PLANSTART
        {
            get { return fPLANSTART; }
            set { SetPropertyValue<short>("PLANSTART", ref fPLANSTART, value); }
        }
        private long fAGARK;
        public long AGARK
        {
            get { return fAGARK; }
            set { SetPropertyValue<long>("AGARK", ref fAGARK, value); }
        }
        /// <summary>
        /// On a new object, the boolean columns below start as false, the C# default, until a value
        /// is set.
        /// </summary>
        private bool fRESMATRIS;
        public bool RESMATRIS
        {
            get { return fRESMATRIS; }
            set { SetPropertyValue<bool>("RESMATRIS", ref fRESMATRIS, value); }
        }
        private bool fPROG1;
        public bool PROG1
        {
            get { return fPROG1; }
            set { SetPropertyValue<bool>("PROG1", ref fPROG1, value); }
        }
        private bool fRES1;
        public bool RES1
        {
            get { return fRES1; }
            set { SetPropertyValue<bool>("RES1", ref fRES1, value); }
        }
        private bool fPROG2;
        public bool PROG2
        {
            get { return fPROG2; }
            set { SetPropertyValue<bool>("PROG2", ref fPROG2, value); }
        }
        private bool fRES2;
        public bool RES2
        {
            get { return fRES2; }
            set { SetPropertyValue<bool>("RES2", ref fRES2, value); }
        }
        private bool fPROG3;
        public bool PROG3
        {
            get { return fPROG3; }
            set { SetPropertyValue<bool>("PROG3", ref fPROG3, value); }
        }
        private bool fRES3;
        public bool RES3
        {
            get { return fRES3; }
            set { SetPropertyValue<bool>("RES3", ref fRES3, value); }
        }
        private bool fPROG4;
        public bool PROG4
        {
            get { return fPROG4; }
            set { SetPropertyValue<bool>("PROG4", ref fPROG4, value); }
        }
        private bool fRES4;
        public bool RES4
        {
            get { return fRES4; }
            set { SetPropertyValue<bool>("RES4", ref fRES4, value); }
        }
        /// <summary>
        /// A short column holds -32768 to 32767, and casting a wider value to short wraps silently
        /// in unchecked code, so callers must range-check values before assigning them.
        /// </summary>
        private short fDIGAVD;
        public short DIGAVD
        {
            get { return fDIGAVD; }
            set { SetPropertyValue<short>("DIGAVD", ref fDIGAVD, value); }
        }
        private short fSTANSAVD;
        public short STANSAVD
        {
            get { return fSTANSAVD; }
            set { SetPropertyValue<short>("STANSAVD", ref fSTANSAVD, value); }
        }
        private short fREV_YEAR;
        public short REV_YEAR
        {
            get { return fREV_YEAR; }
            set { SetPropertyValue<short>("REV_YEAR", ref fREV_YEAR, value); }
        }
        private string fDATUM;
        /// <summary>
        /// Size(-1) marks an unlimited-length column, so DATUM maps to the provider's large text
        /// type rather than to a fixed-length one.
        /// </summary>
        [Size(-1)]
        public string DATUM
        {
            get { return fDATUM; }
            set { SetPropertyValue<string>("DATUM", ref fDATUM, value); }
        }
        private string fKLOCKAN;
        /// <summary>
        /// KLOCKAN is plain text of up to 8 characters, with no time parsing done here.
        /// </summary>
        [Size(8)]
        public string KLOCKAN
        {
            get { return fKLOCKAN; }
            set { SetPropertyValue<string>("KLOCKAN", ref fKLOCKAN, value); }
        }
        private short fURVAL;
        public short URVAL
        {
            get { return fURVAL; }
            set { SetPropertyValue<short>("URVAL", ref fURVAL, value); }
        }
        private string fAGARE;
        [Size(30)]
        public string AGARE
        {
            get { return fAGARE; }
            set { SetPropertyValue<string>("AGARE", ref fAGARE, value); }
        }
        private short fAVDZOOM;
        /// <summary>
        /// DivisionZoom is stored in column AVDZOOM.
        /// </summary>
        [Persistent("AVDZOOM")]
        public short DivisionZoom
        {
            get { return fAVDZOOM; }
            set { SetPropertyValue<short>("DivisionZoom", ref fAVDZOOM, value); }
        }
        private long fBE;
        /// <summary>
        /// BeCode is stored in column BE as a 64-bit integer.
        /// </summary>
        [Persistent("BE")]
        public long BeCode
        {
            get { return fBE; }
            set { SetPropertyValue<long>("BeCode", ref fBE, value); }
        }
        private short fSUBFASTNR;
        public short SUBFASTNR
        {
            get { return fSUBFASTNR; }
            set { SetPropertyValue<short>("SUBFASTNR", ref fSUBFASTNR, value); }
        }
        private short fSUBAR;
        public short SUBAR
        {
            get { return fSUBAR; }
            set { SetPropertyValue<short>("SUBAR", ref fSUBAR, value); }
        }
        private string fPADRESS;
        [Size(10)]
        public string PADRESS
        {
            get { return fPADRESS; }
            set { SetPropertyValue<string>("PADRESS", ref fPADRESS, value); }
        }
        private string fPORT;
        [Size(20)]
        public string PORT
        {
            get { return fPORT; }
            set { SetPropertyValue<string>("PORT", ref fPORT, value); }
        }
        private short fAGARANDEL;
        public short AGARANDEL
        {
            get { return fAGARANDEL; }
            set { SetPropertyValue<short>("AGARANDEL", ref fAGARANDEL, value); }
        }
        private string fLAN;
        /// <summary>
        /// County combines both attributes: it is stored in column LAN with a length of 20. It is
        /// separate from the short LANK property, and the class keeps no link between the two
        /// values.
        /// </summary>
        [Size(20)]
        [Persistent("LAN")]
        public string County
        {
            get { return fLAN; }
            set { SetPropertyValue<string>("County", ref fLAN, value); }
        }
        private string fKOMMUN;
        [Size(30)]
        public string KOMMUN
        {
            get { return fKOMMUN; }
            set { SetPropertyValue<string>("KOMMUN", ref fKOMMUN, value); }
        }
        private string fSOCKEN;
        [Size(30)]
        public string SOCKEN
        {
            get { return fSOCKEN; }
            set { SetPropertyValue<string>("SOCKEN", ref fSOCKEN, value); }
        }
        private long fEXTINT;
        public long EXTINT
        {
            get { return fEXTINT; }
            set { SetPropertyValue<long>("EXTINT", ref fEXTINT, value); }
        }
        private string fEXTTEXT;
        [Size(10)]
        public string EXTTEXT
        {
            get { return fEXTTEXT; }
            set { SetPropertyValue<string>("EXTTEXT", ref fEXTTEXT, value); }
        }
        private string fEXTTEXTL;
        /// <summary>
        /// EXTTEXTL has no Size attribute, so XPO gives it its default string column length of 100
        /// characters.
        /// </summary>
        public string EXTTEXTL
        {
            get { return fEXTTEXTL; }
            set { SetPropertyValue<string>("EXTTEXTL", ref fEXTTEXTL, value); }
        }
        private string fIDATUM0;
        /// <summary>
        /// IDATUM0 and IDATUM1 are unlimited-length text columns, unlike the 10-character IDATUM.
        /// </summary>
        [Size(-1)]
        public string IDATUM0
        {
            get { return fIDATUM0; }
            set { SetPropertyValue<string>("IDATUM0", ref fIDATUM0, value); }
        }
        private string fIDATUM1;
        [Size(-1)]
        public string IDATUM1
        {
            get { return fIDATUM1; }
            set { SetPropertyValue<string>("IDATUM1", ref fIDATUM1, value); }
        }
        private long fKONTAKTID;
        public long KONTAKTID
        {
            get { return fKONTAKTID; }
            set { SetPropertyValue<long>("KONTAKTID", ref fKONTAKTID, value); }
        }
        private long fPLANLAGG1;
        public long PLANLAGG1
        {
            get { return fPLANLAGG1; }
            set { SetPropertyValue<long>("PLANLAGG1", ref fPLANLAGG1, value); }
        }
        private long fPLANLAGG2;
        public long PLANLAGG2
        {
            get { return fPLANLAGG2; }
            set { SetPropertyValue<long>("PLANLAGG2", ref fPLANLAGG2, value); }
        }
        private long fPLANLAGG3;
        public long PLANLAGG3
        {
            get { return fPLANLAGG3; }
            set { SetPropertyValue<long>("PLANLAGG3", ref fPLANLAGG3, value); }
        }
        private short fPLANMETOD;
        public short PLANMETOD
        {
            get { return fPLANMETOD; }
            set { SetPropertyValue<short>("PLANMETOD", ref fPLANMETOD, value); }
        }
        private string fCERTFSC;
        [Size(40)]
        public string CERTFSC
        {
            get { return fCERTFSC; }
            set { SetPropertyValue<string>("CERTFSC", ref fCERTFSC, value); }
        }
        private string fCERTPEFC;
        [Size(40)]
        public string CERTPEFC
        {
            get { return fCERTPEFC; }
            set { SetPropertyValue<string>("CERTPEFC", ref fCERTPEFC, value); }
        }

        /// <summary>
        /// XPO calls this constructor when it loads a row, and code that creates a new row passes
        /// the session the object is to belong to; the object is written to the database through
        /// that session.
        /// </summary>
        public pcskFAST(DevExpress.Xpo.Session session) : base(session) { }

        /// <summary>
        /// AfterConstruction runs only for newly created objects, not for ones loaded from the
        /// database, so defaults for new rows go after the base call. None are set, so every field
        /// starts at its C# default: 0, false or null.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
