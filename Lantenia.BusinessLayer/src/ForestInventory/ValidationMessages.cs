namespace ForestInventory {
    /// <summary>
    ///   En stærkt typet ressourceklasse til opslag efter lokaliserede strenge m.m.
    /// </summary>
    // Denne klasse blev automatisk genereret af klassen StronglyTypedResourceBuilder
    // af værktøjet ResGen eller Visual Studio.
    // Hvis du vil føje eller fjerne et medlem, skal du redigere .ResX-filen og derefter køre ResGen
    // med /str-indstillingen, eller genbygge dit VS-projekt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ValidationMessages {
        
        /// <summary>
        /// Created lazily on the first lookup; two threads may each create one, and the last one
        /// set is kept.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationMessages() {
        }
        
        /// <summary>
        ///   Henter den cachelagrede ResourceManager-instans, der bruges af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Base name must match the embedded resource name, or each lookup fails at run
                    // time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataToHeureka.BusinessLayer.DataValidationStr", typeof(ValidationMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter egenskaben CurrentUICulture for den aktuelle tråd for alle
        ///   ressourceopslag ved hjælp af denne stærkt typede ressourceklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Setting this changes the language of every message from this class, for all
                // threads.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Alder for enkeltlagsbestand med en højde større end 7 er ugyldig! (forventet alder 0). .
        /// </summary>
        internal static string DataValidationCode_ErrorAgeZeroButTreeLayer {
            get {
                // Each property looks its key up on every read, with the culture currently set.
                return ResourceManager.GetString("DataValidationCode_ErrorAgeZeroButTreeLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Grundarealet er ugyldigt (negativt).  .
        /// </summary>
        internal static string DataValidationCode_ErrorInvalidBasalArea {
            get {
                // Key must match an entry in the resource file; GetString returns null for an
                // unknown key.
                return ResourceManager.GetString("DataValidationCode_ErrorInvalidBasalArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Antallet af stammer er ugyldigt (negativt).  .
        /// </summary>
        internal static string DataValidationCode_ErrorNegativeStemNumber {
            get {
                // Message for a stem count below zero.
                return ResourceManager.GetString("DataValidationCode_ErrorNegativeStemNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Ok.  .
        /// </summary>
        internal static string DataValidationCode_Ok {
            get {
                // Message for a record that passed validation.
                return ResourceManager.GetString("DataValidationCode_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Hældning er uden for [0,90] interval .
        /// </summary>
        internal static string DataValidationCode_SlopeValueNotValid {
            get {
                // Message for a slope outside 0 to 90.
                return ResourceManager.GetString("DataValidationCode_SlopeValueNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Højklasse K1 selvom alderen er større end nul - kontroller venligst mindst et af disse felter - areaopdelingen eller K2.  .
        /// </summary>
        internal static string DataValidationCode_WarningHuklassK1_ButAgeLargerThanZero {
            get {
                // Message for a conflict between class and age.
                return ResourceManager.GetString("DataValidationCode_WarningHuklassK1_ButAgeLargerThanZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finder en lokaliseret streng, der ligner Advarsel: Stort volumen sammenlignet med højden! Manglende trærnes diameter? Dominerende højde i dm: .
        /// </summary>
        internal static string DataValidationCode_WarningLargeVolumeComparedToHeight {
            get {
                // This text ends with a label, so callers are expected to append the height value
                // after it.
                return ResourceManager.GetString("DataValidationCode_WarningLargeVolumeComparedToHeight", resourceCulture);
            }
        }
    }
}
