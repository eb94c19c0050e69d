/*
 * The program's backstage view. It is built from the ribbon whose application button shows it,
 * the entries in display order and the language shown as chosen. The tab whose entry shows recent
 * files holds the recent-files list (RecentItemsControl) and the language choice. A click on a
 * recent file raises OnMruFileListLabelClicked, a click on the list's "Computer" label raises
 * OnOpenClicked, and choosing another language raises OnLanguageChanged with the language's enum
 * name. Pressing any item raises the inherited ItemPressed.
 */
namespace Lantenia.Common.Forms.BackStageViewControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using AppResources;
    using DevExpress.XtraBars.Ribbon;
    using Lantenia.Common.LanguageHandling;

    /// <summary>
    /// Backstage view with the recent-files list and the language choice.
    /// </summary>
    public class CustomBackStageViewControl : BackstageViewControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomBackStageViewControl"/> class.
        /// </summary>
        /// <param name="ribbon">The ribbon whose application button shows this view.</param>
        /// <param name="items">The entries in display order.</param>
        /// <param name="language">The language shown as chosen.</param>
        public CustomBackStageViewControl(RibbonControl ribbon, IList<BackStageItem> items, LanguageEnum language)
        {
            this.BeginInit();
            this.Ribbon = ribbon;

            this.RecentItemsControl = new OpenRecentItemControl { Dock = DockStyle.Fill };
            this.RecentItemsControl.Title = UiText.MainForm_Recent_input_files;
            this.RecentItemsControl.OnMruFileListLabelClicked += (sender, path) =>
                this.OnMruFileListLabelClicked?.Invoke(sender, path);
            this.RecentItemsControl.ThisPCLabel_Clicked += (sender, e) =>
                this.OnOpenClicked?.Invoke(this, e);

            foreach (BackStageItem entry in items)
            {
                BackstageViewItemBase item = entry.CreateItem();
                var tab = item as BackstageViewTabItem;
                if (tab != null && entry.ShowRecentFiles)
                {
                    // The recent list must be a child of the tab's client control, whose parent is
                    // this view: OpenRecentItemControl finds the view two parents up.
                    tab.ContentControl.Controls.Add(this.RecentItemsControl);
                    tab.ContentControl.Controls.Add(this.CreateLanguagePanel(language));
                }

                this.Items.Add(item);
            }

            this.EndInit();
        }

        /// <summary>
        /// Raised when the user asks to browse for a file to open.
        /// </summary>
        public event EventHandler OnOpenClicked;

        /// <summary>
        /// Raised with the path of the recent file that was clicked.
        /// </summary>
        public event EventHandler<string> OnMruFileListLabelClicked;

        /// <summary>
        /// Raised with the enum name of the language that was chosen.
        /// </summary>
        public event EventHandler<string> OnLanguageChanged;

        /// <summary>
        /// Gets the list of recent files.
        /// </summary>
        public OpenRecentItemControl RecentItemsControl { get; private set; }

        /// <summary>
        /// One radio button per language, the current one checked.
        /// </summary>
        /// <param name="language">The language shown as chosen.</param>
        /// <returns>The panel, docked at the bottom of the tab.</returns>
        private Control CreateLanguagePanel(LanguageEnum language)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Name = "languagePanel" };
            panel.Controls.Add(new Label { Text = "Language:", AutoSize = true, Margin = new Padding(8, 8, 8, 0) });
            foreach (LanguageEnum value in Enum.GetValues(typeof(LanguageEnum)).Cast<LanguageEnum>().Where(l => l != LanguageEnum.UNKNOWN))
            {
                var button = new RadioButton { Text = value.ToString(), Tag = value, Checked = value == language, AutoSize = true };
                button.CheckedChanged += (sender, e) =>
                {
                    var radio = (RadioButton)sender;
                    if (radio.Checked)
                    {
                        this.OnLanguageChanged?.Invoke(this, radio.Tag.ToString());
                    }
                };
                panel.Controls.Add(button);
            }

            return panel;
        }
    }
}
