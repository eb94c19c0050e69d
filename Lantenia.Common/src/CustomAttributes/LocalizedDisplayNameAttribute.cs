/*
 * Supplies property display names translated to German when the thread culture is de-DE. The
 * attribute stores the key text given to its constructor and asks CustomLocalizer for a
 * translation each time DisplayName is read.
 */
namespace Lantenia.Common.CustomAttributes {
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Defines a localized string in display name.
    /// </summary>
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute {
        public LocalizedDisplayNameAttribute(string displayName) : base(displayName) {
        }

        public override string DisplayName {
            get {
                // The lookup runs on every read, so a culture change on the current thread takes
                // effect without recreating the attribute.
                return CustomLocalizer.GetLocalizedString(base.DisplayName);
            }
        }
    }

    public static class CustomLocalizer {
        public static string GetLocalizedString(string name) {
            // Only the exact culture name de-DE triggers translation; de-AT or plain de returns
            // the key unchanged.
            if (Thread.CurrentThread.CurrentCulture.Name == "de-DE") {
                // Matching ignores case, e.g. "SimulationParameters" lowers to
                // "simulationparameters" and yields "Simulationsparameter"; a null name throws
                // here.
                string lower = name.ToLower();
                if (lower == "namehtml") return "Name";
                if (lower == "simulationparameters") return "Simulationsparameter";
                if (lower == "integrationvars") return "Integrationsvarianten";
                if (lower == "debuginformation") return "Debuginformationen";
                if (lower == "defaultdomainvariationsbasecase") return "Domänenvariationen-Basisfall";
                if (lower == "legacyvariation") return "Altes-Variations-Format";
                if (lower == "surcharge") return "Aufpreise";
            }

            // Unknown keys and all other cultures fall back to the untranslated name.
            return name;
        }
    }
}
