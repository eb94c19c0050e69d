/*
 * Sets up Windows Forms rendering and the skin, then asks for Danish or Swedish when no language
 * is stored and saves it. It applies that language's culture to the thread and runs the main
 * window.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using Lantenia.Common.Forms.SelectLanguageForms;
using Lantenia.Common.LanguageHandling;
using Lantenia.DataToHeureka.AppViewLayer;
using Properties = Lantenia.DataToHeureka.AppViewLayer.Properties;

namespace AppResources
{
	static class AppBootstrap
	{
		/// <summary>
		/// Hovedindgangspunkt for applikationen.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The extra skin set is registered before the skin style is set, so those skins can be
			// chosen.
			BonusSkins.Register();
			SkinManager.EnableFormSkins();
			UserLookAndFeel.Default.SetSkinStyle(StringTable.ReadEncodedString(1492));

			CultureInfo culture;

			if (Properties.Settings.Default.Language == LanguageEnum.UNKNOWN)
			{
				// The language is stored however the dialog closed. A saved value other than
				// UNKNOWN skips this dialog on later starts.
				using (var selectLanguageForm = new SelectLanguageForm(new[] { LanguageEnum.DK, LanguageEnum.SE }))
				{
					var result = selectLanguageForm.ShowDialog();
					Properties.Settings.Default.Language = selectLanguageForm.Language;
					Properties.Settings.Default.Save();
				}
			}

			culture = LanguageHelpers.GetCultureInfo(Properties.Settings.Default.Language);
			// Both cultures are set before MainForm is created, so its texts and formatting follow
			// the chosen language.
			Thread.CurrentThread.CurrentUICulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;

		    Application.Run(new MainForm());
		}
    }
}
