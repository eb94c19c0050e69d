namespace Licensing
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class LicenseFormLayout
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LicenseFormLayout()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("A.Resources", typeof(LicenseFormLayout).Assembly);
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

        internal static global::System.Drawing.Point pnlEnterLicense_Location
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlEnterLicense.Location", resourceCulture);
                return ((global::System.Drawing.Point)(obj));
            }
        }

        internal static global::System.Drawing.Size pnlEnterLicense_Size
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlEnterLicense.Size", resourceCulture);
                return ((global::System.Drawing.Size)(obj));
            }
        }

        internal static int pnlEnterLicense_TabIndex
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlEnterLicense.TabIndex", resourceCulture);
                return ((int)(obj));
            }
        }

        internal static global::System.Windows.Forms.DockStyle pnlProgressBars_Dock
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlProgressBars.Dock", resourceCulture);
                return ((global::System.Windows.Forms.DockStyle)(obj));
            }
        }

        internal static global::System.Drawing.Point pnlProgressBars_Location
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlProgressBars.Location", resourceCulture);
                return ((global::System.Drawing.Point)(obj));
            }
        }

        internal static global::System.Drawing.Size pnlProgressBars_Size
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlProgressBars.Size", resourceCulture);
                return ((global::System.Drawing.Size)(obj));
            }
        }

        internal static int pnlProgressBars_TabIndex
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlProgressBars.TabIndex", resourceCulture);
                return ((int)(obj));
            }
        }

        internal static global::System.Drawing.Point pnlShowEvaluationInfo_Location
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlShowEvaluationInfo.Location", resourceCulture);
                return ((global::System.Drawing.Point)(obj));
            }
        }

        internal static global::System.Drawing.Size pnlShowEvaluationInfo_Size
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlShowEvaluationInfo.Size", resourceCulture);
                return ((global::System.Drawing.Size)(obj));
            }
        }

        internal static int pnlShowEvaluationInfo_TabIndex
        {
            get
            {
                object obj = ResourceManager.GetObject("pnlShowEvaluationInfo.TabIndex", resourceCulture);
                return ((int)(obj));
            }
        }
    }
}
