// Stand-in for the DevExpress WinForms splash screens and wait forms
// (DevExpress.XtraSplashScreen: SplashScreenManager, SplashScreen, WaitForm). Shown plainly: a
// small borderless form with the caption and description, shown without blocking and closed on
// request. A manager made with a splash screen type (as designers do) shows it at once and
// closes it when its parent form is shown or goes away.
namespace DevExpress.XtraSplashScreen
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>The base of splash screen forms.</summary>
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }
    }

    /// <summary>The base of wait forms: a caption and a description.</summary>
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public virtual void SetCaption(string caption)
        {
        }

        public virtual void SetDescription(string description)
        {
        }
    }

    /// <summary>The wait form shown by ShowDefaultWaitForm.</summary>
    public class DemoWaitForm : WaitForm
    {
        private readonly Label captionLabel;
        private readonly Label descriptionLabel;

        public DemoWaitForm()
        {
            ClientSize = new Size(260, 70);
            BackColor = SystemColors.Window;
            captionLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            descriptionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
        }

        public string Caption { get { return captionLabel.Text; } }

        public string Description { get { return descriptionLabel.Text; } }

        public override void SetCaption(string caption)
        {
            captionLabel.Text = caption ?? string.Empty;
        }

        public override void SetDescription(string description)
        {
            descriptionLabel.Text = description ?? string.Empty;
        }
    }

    /// <summary>Shows and closes splash screens and wait forms.</summary>
    [ToolboxItem(true)]
    public class SplashScreenManager : Component
    {
        private static SplashScreenManager defaultManager;
        private readonly Form parentForm;
        private Form splashForm;

        public SplashScreenManager()
        {
        }

        public SplashScreenManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>
        /// The fade flags are ignored in this stub, so the form appears and disappears at once,
        /// unlike DevExpress, which fades it in and out when they are set.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            if (splashFormType != null && typeof(SplashScreen).IsAssignableFrom(splashFormType) && parentForm != null)
            {
                ShowForm(splashFormType);
                parentForm.Shown += (s, e) => CloseForm();
                parentForm.FormClosed += (s, e) => CloseForm();
                parentForm.Disposed += (s, e) => CloseForm();
            }
        }

        /// <summary>The manager whose form is shown; null when none is.</summary>
        public static SplashScreenManager Default
        {
            get { return defaultManager; }
        }

        /// <summary>
        /// ClosingDelay is only stored in this stub and never delays closing, unlike DevExpress,
        /// which keeps the form open for that delay after a close request.
        /// </summary>
        public int ClosingDelay { get; set; }

        public Form ActiveSplashForm { get { return splashForm; } }

        public bool IsSplashFormVisible
        {
            get { return splashForm != null && !splashForm.IsDisposed && splashForm.Visible; }
        }

        public static void ShowDefaultWaitForm()
        {
            ShowDefaultWaitForm(null, false, false, string.Empty, string.Empty);
        }

        public static void ShowDefaultWaitForm(string caption, string description)
        {
            ShowDefaultWaitForm(null, false, false, caption, description);
        }

        public static void ShowDefaultWaitForm(Form parentForm, bool useFadeIn, bool useFadeOut, string caption, string description)
        {
            CloseDefaultWaitForm();
            var manager = new SplashScreenManager();
            var form = new DemoWaitForm();
            form.SetCaption(caption);
            form.SetDescription(description);
            manager.Show(form, parentForm);
        }

        public static void CloseDefaultWaitForm()
        {
            if (defaultManager != null) defaultManager.CloseForm();
        }

        /// <summary>
        /// This stub creates and shows the form on the calling thread, unlike DevExpress, which
        /// runs splash forms on a thread of their own so they keep painting while the caller works.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (defaultManager != null && defaultManager.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("A splash form is already shown.");
                return;
            }
            new SplashScreenManager().Show((Form)Activator.CreateInstance(formType), parentForm);
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (defaultManager == null || !defaultManager.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("No splash form is shown.");
                return;
            }
            defaultManager.CloseForm();
        }

        public void ShowForm(Type formType)
        {
            Show((Form)Activator.CreateInstance(formType), parentForm);
        }

        public void CloseWaitForm()
        {
            CloseForm();
        }

        public void CloseForm()
        {
            Form form = splashForm;
            splashForm = null;
            if (defaultManager == this) defaultManager = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }

        private void Show(Form form, Form owner)
        {
            if (defaultManager != null && defaultManager != this) defaultManager.CloseForm();
            splashForm = form;
            defaultManager = this;
            if (owner != null && owner.Visible && !owner.IsDisposed)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
                form.Show(owner);
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Show();
            }
            form.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseForm();
            base.Dispose(disposing);
        }
    }
}
