/*
 * Builds the evaluation dialog in code and sends each tile and button click to a handler that
 * either closes the dialog with a result or changes which panel is visible. Three panels share the
 * form: the tiles, the key entry and a progress panel, and ShowPanel keeps only one of the first
 * two visible while it hides the progress panel. ProductName, PurchaseURL and
 * ShowOfflineActivationButton must be set before ShowEvaluationDialog, which copies them into
 * captions and button visibility and then runs the modal loop. The key and activation-code
 * handlers call the licence manager on the UI thread and save on success, or go back to key entry
 * with a message built from the manager's stored errors.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lantenia.LicenseClient;

namespace Licensing
{
    /// <summary>
    /// The evaluation dialog: its four tiles continue the evaluation, open the licence key entry
    /// (the key is sent to the licence service and the answer reported), open the purchase page
    /// or leave the program. While the service is asked a progress panel is shown.
    /// </summary>
    internal class EvaluationInfoDialog : XtraForm
    {
        /// <summary>
        /// The manager that is asked for keys and activation codes; its Save and GetError results
        /// decide what the dialog does and shows next.
        /// </summary>
        private readonly LicenseManager2 license;
        private readonly PanelControl pnlShowEvaluationInfo;
        private readonly PanelControl pnlEnterLicense;
        /// <summary>
        /// Holds a newly built progress panel while the service is asked; ShowPanel hides it again.
        /// </summary>
        private readonly PanelControl pnlProgressBars;
        private readonly LicenseEvaluationTileControl tileControl;
        private readonly LabelControl lblEnterKey;
        private readonly TextEdit txtLicenseKey;
        private readonly SimpleButton btnApplyKey;
        private readonly SimpleButton btnOfflineActivation;
        private readonly SimpleButton btnBack;
        private readonly LabelControl lblMessage;

        /// <summary>
        /// Panel positions and sizes come from LicenseFormLayout; the key-entry and progress panels
        /// start hidden, so only the tiles show at first.
        /// </summary>
        internal EvaluationInfoDialog(LicenseManager2 license)
        {
            this.license = license;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this.pnlShowEvaluationInfo = new PanelControl();
            this.pnlShowEvaluationInfo.Location = LicenseFormLayout.pnlShowEvaluationInfo_Location;
            this.pnlShowEvaluationInfo.Size = LicenseFormLayout.pnlShowEvaluationInfo_Size;
            this.pnlShowEvaluationInfo.TabIndex = LicenseFormLayout.pnlShowEvaluationInfo_TabIndex;
            this.tileControl = new LicenseEvaluationTileControl { Dock = DockStyle.Fill };
            this.tileControl.ContinueEvalTileClicked += (s, e) => this.ContinueEvaluation();
            this.tileControl.EnterLicenseTileClicked += (s, e) => this.ShowEnterLicense();
            this.tileControl.PurchaseTileClicked += (s, e) => this.Purchase();
            this.tileControl.ExitTileClicked += (s, e) => this.ExitApplication();
            this.pnlShowEvaluationInfo.Controls.Add(this.tileControl);

            this.pnlEnterLicense = new PanelControl();
            this.pnlEnterLicense.Location = LicenseFormLayout.pnlEnterLicense_Location;
            this.pnlEnterLicense.Size = LicenseFormLayout.pnlEnterLicense_Size;
            this.pnlEnterLicense.TabIndex = LicenseFormLayout.pnlEnterLicense_TabIndex;
            this.pnlEnterLicense.Visible = false;
            this.lblEnterKey = new LabelControl { Location = new System.Drawing.Point(10, 10), AutoSize = true };
            this.txtLicenseKey = new TextEdit { Location = new System.Drawing.Point(10, 40), Width = 400 };
            this.btnApplyKey = new SimpleButton { Location = new System.Drawing.Point(10, 70), Text = "OK", Image = LicenseResources.apply_16x16 };
            // The OK button sends whatever the box holds at the moment of the click; the manager's
            // RequestLicense checks the key's format.
            this.btnApplyKey.Click += (s, e) => this.EnterLicenseKey(this.txtLicenseKey.Text);
            // Starts hidden; ShowEvaluationDialog sets its visibility from
            // ShowOfflineActivationButton, so that property must be set before the call.
            this.btnOfflineActivation = new SimpleButton { Location = new System.Drawing.Point(100, 70), Image = LicenseResources.paste_16, Visible = false };
            // Uses the same text box, but its text is treated as an activation code rather than a
            // key.
            this.btnOfflineActivation.Click += (s, e) => this.ApplyActivationCode(this.txtLicenseKey.Text);
            this.btnBack = new SimpleButton { Location = new System.Drawing.Point(190, 70), Image = LicenseResources.arrowhead_left_16 };
            // Back returns to the tiles, and ShowPanel also hides the progress panel.
            this.btnBack.Click += (s, e) => this.ShowPanel(this.pnlShowEvaluationInfo);
            this.pnlEnterLicense.Controls.AddRange(new Control[] { this.lblEnterKey, this.txtLicenseKey, this.btnApplyKey, this.btnOfflineActivation, this.btnBack });

            this.pnlProgressBars = new PanelControl();
            this.pnlProgressBars.Dock = LicenseFormLayout.pnlProgressBars_Dock;
            this.pnlProgressBars.Location = LicenseFormLayout.pnlProgressBars_Location;
            this.pnlProgressBars.Size = LicenseFormLayout.pnlProgressBars_Size;
            this.pnlProgressBars.TabIndex = LicenseFormLayout.pnlProgressBars_TabIndex;
            this.pnlProgressBars.Visible = false;

            // The message line lies below the panels, so it is seen beside the tiles too.
            this.lblMessage = new LabelControl { Location = new System.Drawing.Point(this.pnlEnterLicense.Left, this.pnlEnterLicense.Bottom + 4), AutoSize = true };
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlShowEvaluationInfo);
            this.Controls.Add(this.pnlEnterLicense);
            this.Controls.Add(this.pnlProgressBars);
            // The width adds the tile panel's left margin again on the right, and the height adds
            // its top margin below it plus the progress panel's height; a panel with Left 10 and
            // Right 410 gives a client width of 420.
            this.ClientSize = new System.Drawing.Size(
                this.pnlShowEvaluationInfo.Right + this.pnlShowEvaluationInfo.Left,
                this.pnlShowEvaluationInfo.Bottom + this.pnlShowEvaluationInfo.Top + this.pnlProgressBars.Height);
        }

        /// <summary>
        /// Hides Form.ProductName, which is read-only and taken from the assembly, so callers can
        /// set the name used in the caption and label.
        /// </summary>
        public new string ProductName { get; set; }

        public string PurchaseURL { get; set; }

        public bool ShowOfflineActivationButton { get; set; }

        /// <summary>
        /// Lets the caller tell Exit apart from a plain close, because both give a result other
        /// than OK.
        /// </summary>
        public bool ExitButtonClicked { get; private set; }

        /// <summary>Shows the dialog; true when the user continues or a licence was accepted.</summary>
        public bool ShowEvaluationDialog()
        {
            this.Text = this.ProductName + " - " + LicenseResources.TrialVersionMessageBoxCaption;
            this.lblEnterKey.Text = LicenseResources.EnterLicenseTextFor + " " + this.ProductName;
            this.btnOfflineActivation.Visible = this.ShowOfflineActivationButton;
            this.tileControl.EvalHasExpiredTileItemElement.Text = LicenseResources.Thank_you_for_evaluating_message;
            return this.ShowDialog() == DialogResult.OK;
        }

        internal void ContinueEvaluation()
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK.
            this.DialogResult = DialogResult.OK;
        }

        internal void ShowEnterLicense()
        {
            this.lblMessage.Text = LicenseResources.EnterKeyIfYouHaveLicense;
            this.ShowPanel(this.pnlEnterLicense);
        }

        internal void Purchase()
        {
            // Nothing happens when PurchaseURL is null or empty.
            if (!string.IsNullOrEmpty(this.PurchaseURL))
            {
                try
                {
                    Helpers.OpenWithShell(this.PurchaseURL);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // No program opens the address here: show it, so the user can go there.
                    this.lblMessage.Text = this.PurchaseURL;
                }
            }
        }

        internal void ExitApplication()
        {
            // The flag is set before the result, so a caller that reads ExitButtonClicked after
            // ShowDialog returns sees it.
            this.ExitButtonClicked = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Asks the licence service for the licence of key; an accepted licence is stored and the
        /// dialog closes, otherwise the refusal is shown.
        /// </summary>
        internal void EnterLicenseKey(string key)
        {
            // The progress panel is shown before the blocking service call, since RequestLicense
            // runs on the UI thread.
            this.ShowProgress();
            ActivationResult result = this.license.RequestLicense(key);
            // The service answer and the local save must both succeed; a Success whose Save fails
            // falls through to the failure message.
            if (result == ActivationResult.Success && this.license.Save())
            {
                this.lblMessage.Text = LicenseResources.ProgramUnlocked_thankYouForPurchase;
                this.DialogResult = DialogResult.OK;
                return;
            }

            // Hides the progress panel and returns to key entry so the user can type the key
            // again.
            this.ShowPanel(this.pnlEnterLicense);
            // InvalidKey comes from the key-format check and has its own text; other failures show
            // the error that RequestLicense stored under RequestFailed, if there is one.
            this.lblMessage.Text = result == ActivationResult.InvalidKey
                ? LicenseResources.YouHaveEnteredInvalidLicenseMessage
                : this.FailureText(ActivationStatus.RequestFailed);
        }

        /// <summary>Takes an activation code obtained elsewhere (offline activation).</summary>
        internal void ApplyActivationCode(string code)
        {
            this.ShowProgress();
            // ApplyActivationCode stores its failures under ParseError, which is why the message
            // below looks up that status.
            if (this.license.ApplyActivationCode(code) && this.license.Save())
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.ShowPanel(this.pnlEnterLicense);
            this.lblMessage.Text = this.FailureText(ActivationStatus.ParseError);
        }

        /// <summary>
        /// Adds the stored exception's message on a new line when the manager has one for status;
        /// when there is none, only the general failure text is shown.
        /// </summary>
        private string FailureText(ActivationStatus status)
        {
            Exception error = this.license.GetError(status);
            return LicenseResources.SerialValidationFailedMessage
                + (error == null ? string.Empty : Environment.NewLine + LicenseResources.EvaluationInfoDialog_AdditionErrorInfo + " " + error.Message);
        }

        private void ShowProgress()
        {
            // Clearing first keeps a single progress panel however many times the user tries
            // again.
            this.pnlProgressBars.Controls.Clear();
            this.pnlProgressBars.Controls.Add(new LoadingProgressPanel(LicenseResources.CheckingLicensePleaseWaitMessage, 0, 100) { Dock = DockStyle.Fill });
            this.pnlProgressBars.Visible = true;
            // DoEvents lets the panel paint before the caller blocks on the network request.
            Application.DoEvents();
        }

        private void ShowPanel(Control panel)
        {
            this.pnlProgressBars.Visible = false;
            // Passing any other control hides both panels.
            this.pnlShowEvaluationInfo.Visible = panel == this.pnlShowEvaluationInfo;
            this.pnlEnterLicense.Visible = panel == this.pnlEnterLicense;
        }
    }
}
