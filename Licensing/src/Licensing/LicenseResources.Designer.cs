namespace Licensing
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class LicenseResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LicenseResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("A.Resources", typeof(LicenseResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap apply_16x16 {
            get {
                object obj = ResourceManager.GetObject("apply_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap apply_32x32 {
            get {
                object obj = ResourceManager.GetObject("apply_32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap apply_32x321 {
            get {
                object obj = ResourceManager.GetObject("apply_32x32_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_left_24 {
            get {
                object obj = ResourceManager.GetObject("arrow_left_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrowhead_left_16 {
            get {
                object obj = ResourceManager.GetObject("arrowhead_left_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_general_back_16 {
            get {
                object obj = ResourceManager.GetObject("beta_general_back_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_general_file_16 {
            get {
                object obj = ResourceManager.GetObject("beta_general_file_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_general_unlock_16 {
            get {
                object obj = ResourceManager.GetObject("beta_general_unlock_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_general_unlock_24 {
            get {
                object obj = ResourceManager.GetObject("beta_general_unlock_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_general_unlock_32 {
            get {
                object obj = ResourceManager.GetObject("beta_general_unlock_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_networking_backup_server_16 {
            get {
                object obj = ResourceManager.GetObject("beta_networking_backup_server_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap beta_networking_disconnect_16 {
            get {
                object obj = ResourceManager.GetObject("beta_networking_disconnect_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CheckingLicensePleaseWaitMessage {
            get {
                return ResourceManager.GetString("CheckingLicensePleaseWaitMessage", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap clean_general_unlock_32 {
            get {
                object obj = ResourceManager.GetObject("clean_general_unlock_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap close_48 {
            get {
                object obj = ResourceManager.GetObject("close_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ContinueEvaluationLabel {
            get {
                return ResourceManager.GetString("ContinueEvaluationLabel", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap copy_16 {
            get {
                object obj = ResourceManager.GetObject("copy_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap dispatch_order_24 {
            get {
                object obj = ResourceManager.GetObject("dispatch_order_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DlgFilterAllFiles {
            get {
                return ResourceManager.GetString("DlgFilterAllFiles", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap edit_48 {
            get {
                object obj = ResourceManager.GetObject("edit_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EnterKeyIfYouHaveLicense {
            get {
                return ResourceManager.GetString("EnterKeyIfYouHaveLicense", resourceCulture);
            }
        }
        
        internal static string EnterLicenseTextFor {
            get {
                return ResourceManager.GetString("EnterLicenseTextFor", resourceCulture);
            }
        }
        
        internal static string EvalLicenseExpired_PleasePurchase {
            get {
                return ResourceManager.GetString("EvalLicenseExpired_PleasePurchase", resourceCulture);
            }
        }
        
        internal static string EvaluationInfoDialog_AdditionErrorInfo {
            get {
                return ResourceManager.GetString("EvaluationInfoDialog_AdditionErrorInfo", resourceCulture);
            }
        }
        
        internal static string EvaluationInfoDialog_ErrorCode {
            get {
                return ResourceManager.GetString("EvaluationInfoDialog_ErrorCode", resourceCulture);
            }
        }
        
        internal static string EvaluationInfoDialog_ShowEvaluationForm_Load_Licence {
            get {
                return ResourceManager.GetString("EvaluationInfoDialog_ShowEvaluationForm_Load_Licence", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap fingerprint_16 {
            get {
                object obj = ResourceManager.GetObject("fingerprint_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string HasExpired {
            get {
                return ResourceManager.GetString("HasExpired", resourceCulture);
            }
        }
        
        internal static string InvalidOrExpiredMessage {
            get {
                return ResourceManager.GetString("InvalidOrExpiredMessage", resourceCulture);
            }
        }
        
        internal static string IsInvalid {
            get {
                return ResourceManager.GetString("IsInvalid", resourceCulture);
            }
        }
        
        internal static string LicenceNbRunsRemaingMessage {
            get {
                return ResourceManager.GetString("LicenceNbRunsRemaingMessage", resourceCulture);
            }
        }
        
        internal static string LicenseDaysRemainingMessage {
            get {
                return ResourceManager.GetString("LicenseDaysRemainingMessage", resourceCulture);
            }
        }
        
        internal static string LicenseExpiresOn {
            get {
                return ResourceManager.GetString("LicenseExpiresOn", resourceCulture);
            }
        }
        
        internal static string LicenseUniqueDaysRemaingMessage {
            get {
                return ResourceManager.GetString("LicenseUniqueDaysRemaingMessage", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap lock_closed_48 {
            get {
                object obj = ResourceManager.GetObject("lock_closed_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lock_open_24 {
            get {
                object obj = ResourceManager.GetObject("lock_open_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap paste_16 {
            get {
                object obj = ResourceManager.GetObject("paste_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ProgramUnlocked_thankYouForPurchase {
            get {
                return ResourceManager.GetString("ProgramUnlocked_thankYouForPurchase", resourceCulture);
            }
        }
                
        internal static string SerialValidationFailedMessage {
            get {
                return ResourceManager.GetString("SerialValidationFailedMessage", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap shopping_cart_48 {
            get {
                object obj = ResourceManager.GetObject("shopping_cart_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap supervista_general_unlock_32 {
            get {
                object obj = ResourceManager.GetObject("supervista_general_unlock_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Thank_you_for_evaluating_message {
            get {
                return ResourceManager.GetString("Thank_you_for_evaluating_message", resourceCulture);
            }
        }
        
        internal static string ToExitClickButton {
            get {
                return ResourceManager.GetString("ToExitClickButton", resourceCulture);
            }
        }
        
        internal static string ToPurchaceClickButtonMessage {
            get {
                return ResourceManager.GetString("ToPurchaceClickButtonMessage", resourceCulture);
            }
        }
                
        internal static string TrialVersionMessageBoxCaption {
            get {
                return ResourceManager.GetString("TrialVersionMessageBoxCaption", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap windows7_general_play_24 {
            get {
                object obj = ResourceManager.GetObject("windows7_general_play_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap windows7_general_unlock_24 {
            get {
                object obj = ResourceManager.GetObject("windows7_general_unlock_24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap windows7_general_unlock_32 {
            get {
                object obj = ResourceManager.GetObject("windows7_general_unlock_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap windows7_general_unlock_48 {
            get {
                object obj = ResourceManager.GetObject("windows7_general_unlock_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
                
        internal static string WrongEmailAdressMessage {
            get {
                return ResourceManager.GetString("WrongEmailAdressMessage", resourceCulture);
            }
        }
        
        internal static string YouHaveEnteredInvalidLicenseMessage {
            get {
                return ResourceManager.GetString("YouHaveEnteredInvalidLicenseMessage", resourceCulture);
            }
        }
        
        internal static string YourLicenseInfo {
            get {
                return ResourceManager.GetString("YourLicenseInfo", resourceCulture);
            }
        }
    }
}
