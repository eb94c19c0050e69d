/*
 * Asks for the language of the program on its first start. The constructor offers the languages
 * it is given, one radio button each, with the first one chosen. Language reads the current
 * choice, so it holds a language however the dialog was closed; with nothing offered it stays
 * UNKNOWN.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lantenia.Common.Forms.Properties;
using Lantenia.Common.LanguageHandling;

namespace Lantenia.Common.Forms.SelectLanguageForms
{
    public partial class SelectLanguageForm : XtraForm
    {
        public SelectLanguageForm(IEnumerable<LanguageEnum> languages)
        {
            InitializeComponent();

            Text = Resources.SelectLanguageForm_Caption;
            labelControlSelectLanguage.Text = Resources.SelectLanguageForm_Label;
            simpleButtonOK.Text = Resources.OK_label;

            foreach (var language in languages)
            {
                // A language without a name in the resources shows its enum name.
                string name = Resources.ResourceManager.GetString("Language_" + language, Resources.Culture) ?? language.ToString();
                radioGroupLanguages.Properties.Items.Add(new RadioGroupItem(language, name));
            }

            if (radioGroupLanguages.Properties.Items.Count > 0)
                radioGroupLanguages.EditValue = radioGroupLanguages.Properties.Items[0].Value;
        }

        /// <summary>
        /// The language chosen in the dialog, or UNKNOWN when none is chosen.
        /// </summary>
        public LanguageEnum Language
        {
            get
            {
                object value = radioGroupLanguages.EditValue;
                return value is LanguageEnum ? (LanguageEnum)value : LanguageEnum.UNKNOWN;
            }
        }
    }
}
