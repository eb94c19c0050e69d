/*
 * The program's settings. Language is user-scoped and starts as UNKNOWN, so AppBootstrap asks for
 * it on the first start; Save() stores it in the user's settings file, where the next start finds
 * it. LicenseServiceUrl is the address of the licence service, which points at this machine
 * (the licence service stand-in, stubs/LicenseServer, listens there).
 */
namespace Lantenia.DataToHeureka.AppViewLayer.Properties
{
    using System.Configuration;
    using Lantenia.Common.LanguageHandling;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The language of the program, UNKNOWN until it has been chosen.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("UNKNOWN")]
        public LanguageEnum Language
        {
            get { return (LanguageEnum)this["Language"]; }
            set { this["Language"] = value; }
        }

        /// <summary>
        /// The address of the licence service that the licence check asks.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8731/")]
        public string LicenseServiceUrl
        {
            get { return (string)this["LicenseServiceUrl"]; }
        }
    }
}
