/*
 * Holds one forest stand record: its areas, site and stand values, and per-species values, and
 * keeps some derived values in step as properties are set. A per-species dictionary is filled at
 * construction with one zeroed entry for every SpeciesCode. It backs all species proportion,
 * height, diameter and volume properties, so those properties and the bulk methods share the same
 * objects. Setting MeanAge recomputes the age class text, and the HuKlass and Huggningklass
 * setters update each other. Equality uses AreaLevel2, AreaLevel3, AvdNr, AvdNrDel and Layer,
 * while StandId is built from Fastid, AreaLevel3, AvdNr and AvdNrDel and stored only when
 * SetStandId is called.
 */
namespace Lantenia.DataToHeureka.BusinessLayer {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using DataValidationHandling;

	public class StandRecord {
		private string huKlass;
		private string distrikt;
		/// <summary>
		/// Created once in the constructor and never replaced; callers change its contents through
		/// Treatments.
		/// </summary>
		private readonly IList<TreatmentProposal> treatments;
		private string sksManagementClass;
		private double meanAge;
		private HuggningklassEnum? huggningklass;
		private float otherVolume;
		private string ageClass;
		/// <summary>
		/// Every species accessor below indexes this dictionary by a fixed SpeciesCode, so any
		/// dictionary assigned through SpeciesValues must hold an entry for each code those
		/// accessors use.
		/// </summary>
		private IDictionary<SpeciesCode, Species> speciesValues;
		private double? meanHeightCalc;
		private int hansynsgrad;
		private int? lastClearcutYear;
		private int? lastThinningYear;
		private int? lastFertilizationYear;
		private int? lastRegenerationYear;
		private int? regenerationMethod;
		private int? regenerationSpecies;
		private int? breeded;
		private double? deadWoodTotal;
		private double? deadWoodDecayClass1;
		private double? deadWoodDecayClass2;
		private double? deadWoodDecayClass3;
		private double? deadWoodDecayClass4;
		private double? deadWoodDecayClass5;
		private string parentStandId;
		private string notes;
		private string blueTargetClass;
		private int? setAsideType;
		private long fastid;
		private string kommun;
		private int kommunKod;
		private int avdNr;
		private int avdNrDel;
		private string stratumInit;
		private string stratumNameOut;
		private double reprProdArea;
		private double inclusionProbInSample;
		private bool ignoreFromCsvExport;

		/// <summary>
		/// Starts the three identity strings as empty rather than null, so building the stand id
		/// can pad AreaLevel3 straight away. Adds a zeroed Species for each SpeciesCode value, so
		/// the Prop, H and Dgv accessors find their entries on a fresh record.
		/// </summary>
		public StandRecord() {
			SpeciesValues = new Dictionary<SpeciesCode, Species>();
			AreaLevel2 = ""; AreaLevel3 = ""; StandId = ""; treatments = new List<TreatmentProposal>();
			foreach (SpeciesCode speciesCode in Enum.GetValues(typeof(SpeciesCode))) {
				SpeciesValues.Add(speciesCode, new Species(0, 0, 0, speciesCode));
			}
		}

		/// <summary>
		/// StandId, Fastid and UID play no part here: two records match when their area levels,
		/// part numbers and Layer agree, including both Layers being null.
		/// </summary>
		protected bool Equals(StandRecord other) {
			return string.Equals(AreaLevel2, other.AreaLevel2) && string.Equals(AreaLevel3, other.AreaLevel3) && Equals(AvdNr, other.AvdNr) && Equals(AvdNrDel, other.AvdNrDel) && Layer == other.Layer;
		}

		public override bool Equals(object obj) {
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match is required, so an instance of a derived class never equals a
			// plain StandRecord with the same keys.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((StandRecord)obj);
		}

		public override int GetHashCode() {
			// The hash comes from the same values as Equals, so equal records hash alike; change
			// Equals and this together.
			return Tuple.Create(AreaLevel2, AreaLevel3, AvdNr, AvdNrDel, Layer).GetHashCode();
		}


		/// <summary>
		/// Appends the layer to the computed stand id, not the stored StandId. For example, Fastid
		/// 123, AreaLevel3 "7", AvdNr 42, AvdNrDel 1 and Layer 2 give
		/// "000000000123.0007.00042.1.2". A null Layer leaves the text ending in ".".
		/// </summary>
		[Browsable(false)]
		public string UniqueId => GetStandIdString() + "." + Layer;

		/// <summary>
		/// Null or empty input is stored as "9". Before any assignment the getter still returns
		/// null, because the constructor does not set this property.
		/// </summary>
		public string Distrikt { get => distrikt;
			set => distrikt = string.IsNullOrEmpty(value) ? "9" : value;
		}

		// ReSharper disable InconsistentNaming

		public string AreaLevel2 { get; set; }


		public string AreaLevel3 { get; set; }


		public string StandId { get; set; }


		/// <summary>
		///     Anger om data för bestånden är helt eller delvis korrekt.
		/// </summary>
		[ReadOnly(true)]
		public bool InvalidData { get; set; }

		/// <summary>
		///     Felkod som visar hur datavalideringen har gått.
		/// </summary>
		[ReadOnly(true)]
		public DataValidationCode DataErrorCode { get; set; }

		/// <summary>
		///     Anger vilka värden som har blivit justerad at programmet
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		public DataAdjustedInfoCode DataAdjusted { get; set; }

		/// <summary>
		///     Indikeringar på justerade värden
		/// </summary>
		[Description("Data adjusted by program"), ReadOnly(true)]
		public string DataAdjustedString { get; set; }
		[Browsable(false), ReadOnly(true)]
		public long UID { get; set; }

		public int? Register { get; set; }

		public DateTime InventoryDate { get; set; }

		public int? Layer { get; set; }

		/// <summary>
		///     Totala area 
		/// </summary>
		public double TotalArea { get; set; }

		/// <summary>
		///     Impediment area
		/// </summary>
		public double ImpArea { get; set; }

		/// <summary>
		///     Outlier area
		/// </summary>
		public double NCArea { get; set; }

		/// <summary>
		///     Produktiv area
		/// </summary>
		public double ProdArea { get; set; }

		/// <summary>
		///     Total area from shape file.
		///     If inventory area does not agree with shape file.
		/// </summary>
		public double ArealFromShape { get; set; }

		public double LinAvdr { get; set; }

		/// <summary>
		///     Medelålder
		/// </summary>
		public double MeanAge {
			get => meanAge;
			// Each assignment, including the one made by ResetToBareLand, rewrites AgeClass
			// through SetAgeClass, so AgeClass always follows the latest MeanAge.
			set {
				meanAge = value;
				SetAgeClass();
			}
		}

		/// <summary>
		///     Grundytevägd diameter
		/// </summary>
		public double? QuadraticMeanDiameter { get; set; }

		/// <summary>
		///     Medeldiameter
		/// </summary>
		public double? MeanDiameter { get; set; }

		/// <summary>
		///     Medelhöjd
		/// </summary>
		public double? MeanHeight { get; set; }

		public double? BasalArea { get; set; }

		/// <summary>
		///     Volym utan bark. Ska anges oc heller inte beräknas!?
		/// </summary>
		public double? StandingVolume { get; set; }

		public int? StemCount { get; set; }

		public double Latitude { get; set; }

		public float? CoordEast { get; set; }

		public float? CoordNorth { get; set; }

		public int? CountyCode { get; set; }


		[DisplayName("H100")]
		public float SiteIndex { get; set; }


		public float? SIH { get; set; }

		public string SiteIndexSpecies { get; set; }

		public int Altitude { get; set; }

		public float? SI_Management { get; set; }

		[Browsable(false)]
		public string SKSManagementClass {
			get => sksManagementClass;
			set {
				// The value "2" is stored as "2.1". Malklass only changes when the given text
				// parses as MalKlassEnum. Otherwise it keeps its earlier value.
				sksManagementClass = value == "2" ? "2.1" : value;
				// The parse uses the incoming text, not the stored one.
				if (Enum.TryParse(value, out MalKlassEnum manClass)) {
					Malklass = manClass;
				}
			}
		}


		[Browsable(false)]
		public string HuKlass { get => huKlass; // Yield level class for forests, see methodinstructions for Heureka
			// Keeps the raw text even when it does not name a HuggningklassEnum member. In that
			// case the enum property keeps its earlier value and the two can disagree.
			set {
				huKlass = value;
				SetHuggningklass(value);
			}
		}


		[Browsable(true)]
		public HuggningklassEnum? Huggningklass {
			get => huggningklass; // Yield level class for forests, see methodinstructions for Heureka
			// A null value becomes an empty string, which fails the parse, so the enum keeps its
			// old value. huKlass is then rewritten from that old value, or becomes empty if none
			// was ever set.
			set {
				SetHuggningklass(value.ToString());
				huKlass = huggningklass.ToString();
			}
		}

		/// <summary>
		/// Case-insensitive parse. The field changes only on success, and failed input is ignored
		/// without error.
		/// </summary>
		private void SetHuggningklass(string value) {
			if (Enum.TryParse(value, true, out HuggningklassEnum huKlassValue)) {
				huggningklass = huKlassValue;
			}
		}

		[Browsable(true)]
		public MalKlassEnum Malklass { get; // Management class of the forest, see methodinstructions for Heureka
			 set; }

		/// <summary>
		///     Vegetationstyp, see methodinstructions Heureka
		/// </summary>
		public int? VegetationType { get; set; }

		public int? BottomLayer { get; set; }

		public int? SoilMoistureCode { get; set; }

		public int? SoilWaterCode { get; set; }

		public int? SoilTextureCode { get; set; }

		public int? Grundforhallanden { get; set; }

		public int? Ystruktur { get; set; }

		public int? Lutning { get; set; }

		public int? TerrainTransportDistance { get; set; }

		public int? TerrainRoadSlope { get; set; }

		public int? EvenAged { get; set; }

		public int? Peat { get; set; }


		public int? Ditch { get; set; }


		/// <summary>
		/// The Prop, H and Dgv properties are views onto the Species objects in SpeciesValues, so
		/// NormalizeSpeciesProportion, ResetToBareLand and ResetSpeciesHeightsAndDiameters change
		/// what they return.
		/// </summary>
		public float PropPine {
			get => SpeciesValues[SpeciesCode.Pine].Proportion;
			set => SpeciesValues[SpeciesCode.Pine].Proportion = value;
		}

		public float PropSpruce {
			get => SpeciesValues[SpeciesCode.Spruce].Proportion;
			set => SpeciesValues[SpeciesCode.Spruce].Proportion = value;
		}

		public float PropBirch {
			get => SpeciesValues[SpeciesCode.Birch].Proportion;
			set => SpeciesValues[SpeciesCode.Birch].Proportion = value;
		}

		public float PropAspen {
			get => SpeciesValues[SpeciesCode.Aspen].Proportion;
			set => SpeciesValues[SpeciesCode.Aspen].Proportion = value;
		}

		public float PropBeech {
			get => SpeciesValues[SpeciesCode.Beech].Proportion;
			set => SpeciesValues[SpeciesCode.Beech].Proportion = value;
		}

		public float PropOak {
			get => SpeciesValues[SpeciesCode.Oak].Proportion;
			set => SpeciesValues[SpeciesCode.Oak].Proportion = value;
		}

		public float PropContorta {
			get => SpeciesValues[SpeciesCode.Contorta].Proportion;
			set => SpeciesValues[SpeciesCode.Contorta].Proportion = value;
		}

		public float PropLarch {
			get => SpeciesValues[SpeciesCode.Larch].Proportion;
			set => SpeciesValues[SpeciesCode.Larch].Proportion = value;
		}

		public float PropOtherBroadleaf {
			get => SpeciesValues[SpeciesCode.OtherBroadleaf].Proportion;
			set => SpeciesValues[SpeciesCode.OtherBroadleaf].Proportion = value;
		}

		public float PropSouthernBroadleaf {
			get => SpeciesValues[SpeciesCode.SouthernBroadleaf].Proportion;
			set => SpeciesValues[SpeciesCode.SouthernBroadleaf].Proportion = value;
		}

		/// <summary>
		/// The float sum is truncated to an int. Proportions normalised to fractions give about 1,
		/// and percentages summing to 99.6 give 99.
		/// </summary>
		public int AllSpeciesProp => (int)SpeciesValues.Values.Sum(species => species.Proportion);


		public float HPine {
			get => SpeciesValues[SpeciesCode.Pine].MeanHeight;
			set => SpeciesValues[SpeciesCode.Pine].MeanHeight = value;
		}

		public float HSpruce {
			get => SpeciesValues[SpeciesCode.Spruce].MeanHeight;
			set => SpeciesValues[SpeciesCode.Spruce].MeanHeight = value;
		}

		public float HBirch {
			get => SpeciesValues[SpeciesCode.Birch].MeanHeight;
			set => SpeciesValues[SpeciesCode.Birch].MeanHeight = value;
		}

		public float HAspen {
			get => SpeciesValues[SpeciesCode.Aspen].MeanHeight;
			set => SpeciesValues[SpeciesCode.Aspen].MeanHeight = value;
		}

		public float HBeech {
			get => SpeciesValues[SpeciesCode.Beech].MeanHeight;
			set => SpeciesValues[SpeciesCode.Beech].MeanHeight = value;
		}

		public float HOak {
			get => SpeciesValues[SpeciesCode.Oak].MeanHeight;
			set => SpeciesValues[SpeciesCode.Oak].MeanHeight = value;
		}

		public float HContorta {
			get => SpeciesValues[SpeciesCode.Contorta].MeanHeight;
			set => SpeciesValues[SpeciesCode.Contorta].MeanHeight = value;
		}

		public float HLarch {
			get => SpeciesValues[SpeciesCode.Larch].MeanHeight;
			set => SpeciesValues[SpeciesCode.Larch].MeanHeight = value;
		}

		public float HOtherBroadleaf {
			get => SpeciesValues[SpeciesCode.OtherBroadleaf].MeanHeight;
			set => SpeciesValues[SpeciesCode.OtherBroadleaf].MeanHeight = value;
		}

		public float HSouthernBroadleaf {
			get => SpeciesValues[SpeciesCode.SouthernBroadleaf].MeanHeight;
			set => SpeciesValues[SpeciesCode.SouthernBroadleaf].MeanHeight = value;
		}


		public float DgvPine {
			get => SpeciesValues[SpeciesCode.Pine].Dgv;
			set => SpeciesValues[SpeciesCode.Pine].Dgv = value;
		}

		public float DgvSpruce {
			get => SpeciesValues[SpeciesCode.Spruce].Dgv;
			set => SpeciesValues[SpeciesCode.Spruce].Dgv = value;
		}

		public float DgvBirch {
			get => SpeciesValues[SpeciesCode.Birch].Dgv;
			set => SpeciesValues[SpeciesCode.Birch].Dgv = value;
		}

		public float DgvAspen {
			get => SpeciesValues[SpeciesCode.Aspen].Dgv;
			set => SpeciesValues[SpeciesCode.Aspen].Dgv = value;
		}

		public float DgvBeech {
			get => SpeciesValues[SpeciesCode.Beech].Dgv;
			set => SpeciesValues[SpeciesCode.Beech].Dgv = value;
		}

		public float DgvOak {
			get => SpeciesValues[SpeciesCode.Oak].Dgv;
			set => SpeciesValues[SpeciesCode.Oak].Dgv = value;
		}

		public float DgvContorta {
			get => SpeciesValues[SpeciesCode.Contorta].Dgv;
			set => SpeciesValues[SpeciesCode.Contorta].Dgv = value;
		}

		public float DgvLarch {
			get => SpeciesValues[SpeciesCode.Larch].Dgv;
			set => SpeciesValues[SpeciesCode.Larch].Dgv = value;
		}

		public float DgvOtherBroadleaf {
			get => SpeciesValues[SpeciesCode.OtherBroadleaf].Dgv;
			set => SpeciesValues[SpeciesCode.OtherBroadleaf].Dgv = value;
		}

		public float DgvSouthernBroadleaf {
			get => SpeciesValues[SpeciesCode.SouthernBroadleaf].Dgv;
			set => SpeciesValues[SpeciesCode.SouthernBroadleaf].Dgv = value;
		}


		/// <summary>
		///     Egendefinierad variabel. Numerisk kode. Se även VarLabel
		/// </summary>
		public int? UserDefinedVariable1 { get; set; }

		/// <summary>
		///     Egendefinierad variabel. Numerisk kod. Se även VarLabel
		/// </summary>
		public int? UserDefinedVariable2 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Numerisk kod. Se även VarLabel
		/// </summary>
		public int? UserDefinedVariable3 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Numerisk kod. Se även VarLable
		/// </summary>
		public int? UserDefinedVariable4 { get; set; }

		/// <summary>
		///     Egendefinierad variabel. Numerisk kod. Se även VarLabel
		/// </summary>
		public int? UserDefinedVariable5 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Metrisk kod. Se även VarLabel
		/// </summary>
		public float? UserDefinedVariable6 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Metrisk kod. Se även VarLabel
		/// </summary>
		public float? UserDefinedVariable7 { get; set; }

		/// <summary>
		///     Egendefinierad variabel. Numerisk kod. Se även VarLabel
		/// </summary>
		public float? UserDefinedVariable8 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Numerisk kod. Se även VarLabel
		/// </summary>
		public float? UserDefinedVariable9 { get; set; }

		/// <summary>
		///     Egendefinierad variable. Nuemrisk kod VarLabel
		/// </summary>
		public float? UserDefinedVariable10 { get; set; }

		/// <summary>
		/// Read-only views of the volumes stored by SetSpeciesVolumes or cleared by
		/// ResetToBareLand. They stay zero until one of those runs.
		/// </summary>
		[DisplayName("V tall (m3sk)")]
		public float PineVolume => SpeciesValues[SpeciesCode.Pine].Volume;

		[DisplayName("V gran (m3sk)")]
		public float SpruceVolume => SpeciesValues[SpeciesCode.Spruce].Volume;

		[DisplayName("V contorta (m3sk)")]
		public float ContortaVolume => SpeciesValues[SpeciesCode.Contorta].Volume;

		[DisplayName("V björk (m3sk)")]
		public float BirchVolume => SpeciesValues[SpeciesCode.Birch].Volume;


		/// <summary>
		/// Set by SetSpeciesVolumes as the sum of the species that have no own volume column here:
		/// aspen, beech, oak, southern broadleaf, other broadleaf and larch.
		/// </summary>
		[DisplayName("V övr (m3sk)")]
		public float OtherVolume { get => otherVolume; set => otherVolume = value; }

		[Browsable(true)]
		public string AgeClass { get => ageClass; set => ageClass = value; }

		[Browsable(false)]
		public IDictionary<SpeciesCode, Species> SpeciesValues { get => speciesValues; set => speciesValues = value; }

		/// <summary>
		/// Multiplies per-area StandingVolume by ProdArea, with a missing StandingVolume counted as
		/// 0. For example, ProdArea 2 and StandingVolume 150 give 300.
		/// </summary>
		[Browsable(false)]
		[DisplayName("Total volym (m3sk)")]
		public double TotVolume => ProdArea * StandingVolume.GetValueOrDefault();

		/// <summary>
		/// The list instance is fixed, but its contents can be changed by any holder of this
		/// reference.
		/// </summary>
		public IList<TreatmentProposal> Treatments => treatments;

		[Browsable(true)]
		public double? MeanHeightCalc { get => meanHeightCalc; set => meanHeightCalc = value; }

		public int Hansynsgrad { get => hansynsgrad; set => hansynsgrad = value; }

		public int? LastClearcutYear { get => lastClearcutYear; set => lastClearcutYear = value; }

		public int? LastThinningYear { get => lastThinningYear; set => lastThinningYear = value; }

		public int? LastFertilizationYear { get => lastFertilizationYear; set => lastFertilizationYear = value; }

		public int? LastRegenerationYear { get => lastRegenerationYear; set => lastRegenerationYear = value; }

		public int? RegenerationMethod { get => regenerationMethod; set => regenerationMethod = value; }

		public int? RegenerationSpecies { get => regenerationSpecies; set => regenerationSpecies = value; }

		public int? Breeded { get => breeded; set => breeded = value; }

		public double? DeadWoodTotal { get => deadWoodTotal; set => deadWoodTotal = value; }

		public double? DeadWoodDecayClass1 { get => deadWoodDecayClass1; set => deadWoodDecayClass1 = value; }

		public double? DeadWoodDecayClass2 { get => deadWoodDecayClass2; set => deadWoodDecayClass2 = value; }

		public double? DeadWoodDecayClass3 { get => deadWoodDecayClass3; set => deadWoodDecayClass3 = value; }

		public double? DeadWoodDecayClass4 { get => deadWoodDecayClass4; set => deadWoodDecayClass4 = value; }

		public double? DeadWoodDecayClass5 { get => deadWoodDecayClass5; set => deadWoodDecayClass5 = value; }

		public string ParentStandId { get => parentStandId; set => parentStandId = value; }

		public string Notes { get => notes; set => notes = value; }

		public string BlueTargetClass { get => blueTargetClass; set => blueTargetClass = value; }

		public int? SetAsideType { get => setAsideType; set => setAsideType = value; }

		[Browsable(true)]
		public long Fastid { get => fastid; set => fastid = value; }

		public string Kommun { get => kommun; set => kommun = value; }

		public int KommunKod { get => kommunKod; set => kommunKod = value; }

		[Browsable(true)]
		public int AvdNr { get => avdNr; set => avdNr = value; }

		[Browsable(true)]
		public int AvdNrDel { get => avdNrDel; set => avdNrDel = value; }

		public string StratumInit { get => stratumInit; set => stratumInit = value; }

		public string StratumNameOut { get => stratumNameOut; set => stratumNameOut = value; }

		public double ReprProdArea { get => reprProdArea; set => reprProdArea = value; }

		[Browsable(false)]
		public double InclusionProbInSample { get => inclusionProbInSample; set => inclusionProbInSample = value; }

		public bool IgnoreFromCsvExport { get => ignoreFromCsvExport; set => ignoreFromCsvExport = value; }

		/// <summary>
		/// StandId does not follow later changes to Fastid, AreaLevel3, AvdNr or AvdNrDel. Call
		/// this again after changing any of them.
		/// </summary>
		public void SetStandId() {
			StandId = GetStandIdString();
		}

		private string GetStandIdString() {
			return GetStandIdString(Fastid, AreaLevel3, AvdNr, AvdNrDel);
		}

		/// <summary>
		/// Zero-pads Fastid to 12 characters, areaLevel3 to 4 and avdnr to 5, and leaves avdnrdel
		/// unpadded. For example, (123, "7", 42, 1) gives "000000000123.0007.00042.1". A null
		/// areaLevel3 makes PadLeft throw. Longer values are kept whole, because PadLeft never
		/// truncates.
		/// </summary>
		public static string GetStandIdString(long fastid, string areaLevel3, int avdnr, int avdnrdel) {
			return fastid.ToString().PadLeft(12, '0') + "." + areaLevel3.PadLeft(4, '0') + "." + avdnr.ToString().PadLeft(5, '0') + "." + avdnrdel;
		}

		/// <summary>
		/// Left-pads with spaces to four characters: "30+" becomes " 30+" and "0" becomes "   0".
		/// This gives the class strings a common width.
		/// </summary>
		public void SetAgeClass() {
			AgeClass = GetAgeClass().PadLeft(4);
		}

		/// <summary>
		/// Bands the rounded mean age into classes of ageClassWidth years. The +1 moves each
		/// boundary down one year, and ages above secondLastAgeClassLimit all fall in the top
		/// class.
		/// </summary>
		public string GetAgeClass(int secondLastAgeClassLimit = 150, int ageClassWidth = 10) {
			// Zero or negative ages, including a record whose MeanAge was never set, get the class
			// "0".
			if (MeanAge <= 0) {
				return "0";
			}
			// Math.Round uses banker's rounding by default, so 36.5 becomes 36 and 37.5 becomes
			// 38.
			var age = (int)Math.Round(MeanAge, 0);
			// Caps the age just above the limit, so with the defaults every age over 150 lands in
			// "150+": 151 gives (152/10) → 15 → "150+".
			if (age > secondLastAgeClassLimit) {
				age = secondLastAgeClassLimit + 1;
			}
			string ageClass;
			// Ages 1 to 9 after rounding are reported as "10", without a plus sign.
			if (age < ageClassWidth) {
				ageClass = "10";
			} else {
				// Integer truncation of (age+1)/width. 37 gives 3.8 → 3 → "30+", while 39 gives
				// 4.0 → "40+". An age of 39 is therefore already placed in the 40 class.
				var ageClassNum = (int)((age + 1) / (double)ageClassWidth);
				ageClass = (ageClassWidth * ageClassNum) + "+";
			}
			return ageClass;
		}

		/// <summary>
		/// Returns the lower bound of the volume band, capped at maxClassLimit.
		/// </summary>
		public string GetVolumeClass(double maxClassLimit = 400, int classWidth = 50) {
			// A null StandingVolume counts as 0, giving "V0". For 275, 275/50 = 5.5 truncates to
			// 5, giving "V250". For 1000, the cap of 400 gives "V400". Negative volumes truncate
			// toward zero: -10 gives "V0" and -60 gives "V-50".
			var volumeClassNo = (int)(Math.Min(StandingVolume.GetValueOrDefault(), maxClassLimit) / classWidth);
			return "V" + (classWidth * volumeClassNo);
		}

		/// <summary>
		/// Splits one total across the species by proportion. The parts add back to the total only
		/// when the proportions sum to 1, as they do after NormalizeSpeciesProportion.
		/// </summary>
		public void SetSpeciesVolumes() {
			// Uses the whole-stand volume when ProdArea makes it positive, and otherwise falls
			// back to per-area StandingVolume. With ProdArea 0, volumes are per area instead. For
			// example, ProdArea 2, StandingVolume 150 and PropPine 0.6 give a pine volume of 180.
			var volume = TotVolume > 0 ? TotVolume : StandingVolume.GetValueOrDefault();
			foreach (var species in SpeciesValues) {
				species.Value.Volume = (float)(species.Value.Proportion * volume);
			}
			// Pine, spruce, contorta and birch are left out here because each has its own volume
			// property.
			OtherVolume = SpeciesValues[SpeciesCode.Aspen].Volume + SpeciesValues[SpeciesCode.Beech].Volume + SpeciesValues[SpeciesCode.Oak].Volume + SpeciesValues[SpeciesCode.SouthernBroadleaf].Volume + SpeciesValues[SpeciesCode.OtherBroadleaf].Volume +
						 SpeciesValues[SpeciesCode.Larch].Volume;
		}

		/// <summary>
		/// Zeroes the stand-level size values and every species entry, then records the reset in
		/// the adjustment flags.
		/// </summary>
		public void ResetToBareLand() {
			StandingVolume = 0;
			MeanDiameter = 0;
			BasalArea = 0;
			// Goes through the MeanAge setter, so AgeClass also becomes "   0".
			MeanAge = 0;
			StemCount = 0;
			// Goes through the HuKlass setter with the enum's own member name, so the parse
			// succeeds and Huggningklass becomes K1 as well.
			HuKlass = HuggningklassEnum.K1.ToString();
			QuadraticMeanDiameter = 0;
			MeanHeight = 0;
			foreach (var species in SpeciesValues) {
				species.Value.Proportion = 0;
				species.Value.Dgv = 0;
				species.Value.MeanHeight = 0;
				species.Value.Volume = 0;
			}
			// The flag is ORed in, so earlier adjustment flags stay set.
			DataAdjusted |= DataAdjustedInfoCode.ResetToBareLand;
			SetDataAdjustedString();
		}

		/// <summary>
		/// Scales the proportions so they sum to 1. For example, 60, 30 and 10 become 0.6, 0.3 and
		/// 0.1.
		/// </summary>
		public void NormalizeSpeciesProportion() {
			var speciesSum = SpeciesValues.Sum(entry => entry.Value.Proportion);
			// When every proportion is zero, or the sum is negative, the divisor becomes 1 and the
			// proportions are left unchanged, which avoids dividing by zero.
			if (speciesSum <= 0) { speciesSum = 1; }
			foreach (var species in SpeciesValues) {
				species.Value.Proportion = species.Value.Proportion / speciesSum;
			}
		}

		/// <summary>
		/// Rebuilds the text from scratch on each call from all DataAdjustedInfoCode members, in
		/// the order Enum.GetValues returns them.
		/// </summary>
		public void SetDataAdjustedString() {
			DataAdjustedString = "";
			foreach (DataAdjustedInfoCode variable in Enum.GetValues(typeof(DataAdjustedInfoCode))) {
				// A member is listed when any of its bits are set in DataAdjusted. A zero-valued
				// member never is, and a member combining several bits appears if any one of them
				// is set.
				if (((int)DataAdjusted & (int)variable) > 0) {
					DataAdjustedString += (variable.ToString() + "; ");
				}
			}
			// Trims only whitespace, so the last entry keeps its semicolon, for example
			// "ResetToBareLand;". No flags gives an empty string.
			DataAdjustedString = DataAdjustedString.TrimEnd();
		}

		/// <summary>
		/// Clears only Dgv and MeanHeight for each species. Proportions and volumes are kept,
		/// unlike ResetToBareLand.
		/// </summary>
		public void ResetSpeciesHeightsAndDiameters() {
			foreach (var species in SpeciesValues) {
				species.Value.Dgv = 0;
				species.Value.MeanHeight = 0;
			}
		}
	}
}
