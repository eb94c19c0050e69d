/*
 * Maps the ttkGISLayerSQL table to an XPO object keyed by the string NAME, with a uint SHAPETYPE
 * and SRTEXT text.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace GarsaLio.SkogData {
    [Persistent("ttkGISLayerSQL")]
    public class pcskttkGISLayerSQL : XPLiteObject {
        private string fNAME;
        private uint fSHAPETYPE;
        private string fSRTEXT;

        public pcskttkGISLayerSQL(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// NAME and SRTEXT have no Size attribute, so each gets XPO's default 100-character column,
        /// and two objects with the same NAME collide on commit.
        /// </summary>
        [Key()]
        public string NAME {
            get { return fNAME; }
            set { SetPropertyValue<string>("NAME", ref fNAME, value); }
        }
        public uint SHAPETYPE {
            get { return fSHAPETYPE; }
            set { SetPropertyValue<uint>("SHAPETYPE", ref fSHAPETYPE, value); }
        }
        public string SRTEXT {
            get { return fSRTEXT; }
            set { SetPropertyValue<string>("SRTEXT", ref fSRTEXT, value); }
        }
    }

}
