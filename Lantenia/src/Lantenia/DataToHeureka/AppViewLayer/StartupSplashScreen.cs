/*
 * The splash screen that MainForm's designer code shows while the main window is built; the
 * splash screen manager closes it when the main window is shown.
 */
namespace Lantenia.DataToHeureka.AppViewLayer
{
    using System.Drawing;
    using System.Windows.Forms;
    using AppResources;
    using DevExpress.XtraSplashScreen;

    /// <summary>
    /// Splash screen shown at start.
    /// </summary>
    public class StartupSplashScreen : SplashScreen
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartupSplashScreen"/> class.
        /// </summary>
        public StartupSplashScreen()
        {
            this.ClientSize = new Size(360, 120);
            this.BackColor = SystemColors.Window;
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Bottom,
                Height = 36,
                Text = UiText.Please_Wait,
                TextAlign = ContentAlignment.MiddleCenter,
            });
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = UiText.MainForm_ApplicationButtonText,
                Font = new Font(Control.DefaultFont.FontFamily, 16, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
            });
        }
    }
}
