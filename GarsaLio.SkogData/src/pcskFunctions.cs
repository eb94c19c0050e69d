/*
 * Maps the Functions table as a lightweight XPO object. Each row holds an Id key, two
 * foreign-looking ids stored as plain longs, a name, description and document text, three decimal
 * coefficients and a formula string. Properties use the same SetPropertyValue pattern, so changes
 * are tracked by the owning Session. The class only stores the formula and coefficients; nothing
 * here evaluates them.
 */
namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    [Persistent("Functions")]
    public class pcskFunctions : XPLiteObject
    {
        private long fId;
        /// <summary>
        /// Id is not generated by XPO, so code creating a new row must assign a unique value before
        /// saving.
        /// </summary>
        [Key]
        public long Id
        {
            get { return fId; }
            set { SetPropertyValue<long>("Id", ref fId, value); }
        }
        private long fCountryPartsId;
        /// <summary>
        /// CountryPartsId, like ModuleId, is a plain 64-bit column with no declared reference, so
        /// XPO neither loads the related row nor checks that it exists.
        /// </summary>
        public long CountryPartsId
        {
            get { return fCountryPartsId; }
            set { SetPropertyValue<long>("CountryPartsId", ref fCountryPartsId, value); }
        }
        private string fName;
        [Size(30)]
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }
        private long fModuleId;
        public long ModuleId
        {
            get { return fModuleId; }
            set { SetPropertyValue<long>("ModuleId", ref fModuleId, value); }
        }
        private string fDesciption;
        /// <summary>
        /// Without a Persistent attribute, the column name equals the property name, so the
        /// spelling Desciption is also the database column name; changing it changes the mapping.
        /// </summary>
        [Size(60)]
        public string Desciption
        {
            get { return fDesciption; }
            set { SetPropertyValue<string>("Desciption", ref fDesciption, value); }
        }
        private string fDocument;
        [Size(60)]
        public string Document
        {
            get { return fDocument; }
            set { SetPropertyValue<string>("Document", ref fDocument, value); }
        }
        private decimal fC1;
        /// <summary>
        /// Coefficient1 to Coefficient3 are stored in columns C1 to C3 as decimals, which keeps
        /// their base-10 values exact; no precision is declared here.
        /// </summary>
        [Persistent("C1")]
        public decimal Coefficient1
        {
            get { return fC1; }
            set { SetPropertyValue<decimal>("Coefficient1", ref fC1, value); }
        }
        private decimal fC2;
        [Persistent("C2")]
        public decimal Coefficient2
        {
            get { return fC2; }
            set { SetPropertyValue<decimal>("Coefficient2", ref fC2, value); }
        }
        private decimal fC3;
        [Persistent("C3")]
        public decimal Coefficient3
        {
            get { return fC3; }
            set { SetPropertyValue<decimal>("Coefficient3", ref fC3, value); }
        }
        private string fFormula;
        /// <summary>
        /// Formula is kept as text of up to 255 characters.
        /// </summary>
        [Size(255)]
        public string Formula
        {
            get { return fFormula; }
            set { SetPropertyValue<string>("Formula", ref fFormula, value); }
        }

        public pcskFunctions(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
