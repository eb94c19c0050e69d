// Stand-in for the DevExpress WinForms look-and-feel and skins (DevExpress.LookAndFeel,
// DevExpress.Skins, DevExpress.UserSkins). Skins are plain: any skin name is accepted and kept,
// and registration only records that it happened; nothing changes how the controls paint.
namespace DevExpress.LookAndFeel
{
    using System;
    using System.ComponentModel;

    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>The skin name and style that a control or the whole application uses.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel DefaultLookAndFeelInstance = new UserLookAndFeel(null);
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private bool useDefaultLookAndFeel = true;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }

        public static UserLookAndFeel Default { get { return DefaultLookAndFeelInstance; } }

        public event EventHandler StyleChanged;

        public object Owner { get; private set; }

        /// <summary>The skin in use: this one's own, or the application's when it follows the default.</summary>
        public string ActiveSkinName
        {
            get { return useDefaultLookAndFeel && this != Default ? Default.ActiveSkinName : skinName; }
        }

        public LookAndFeelStyle ActiveStyle
        {
            get { return useDefaultLookAndFeel && this != Default ? Default.ActiveStyle : style; }
        }

        public string SkinName
        {
            get { return skinName; }
            set { skinName = value ?? string.Empty; OnStyleChanged(); }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; OnStyleChanged(); }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set { useDefaultLookAndFeel = value; OnStyleChanged(); }
        }

        public bool UseWindowsXPTheme { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControlColorScheme ColorScheme { get; set; }

        public void SetSkinStyle(string name)
        {
            skinName = name ?? string.Empty;
            style = LookAndFeelStyle.Skin;
            if (this != Default) useDefaultLookAndFeel = false;
            OnStyleChanged();
        }

        public void SetDefaultStyle()
        {
            useDefaultLookAndFeel = true;
            OnStyleChanged();
        }

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            skinName = source.skinName;
            style = source.style;
            useDefaultLookAndFeel = source.useDefaultLookAndFeel;
            OnStyleChanged();
        }

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A designer component whose look and feel is the application's default one.</summary>
    [ToolboxItem(true)]
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>Keeps whether form skins are on and which skin assemblies were registered.</summary>
    public class SkinManager
    {
        private static readonly SkinManager DefaultManager = new SkinManager();
        private readonly List<Assembly> assemblies = new List<Assembly>();

        public static SkinManager Default { get { return DefaultManager; } }

        public static bool AllowFormSkins { get; private set; }

        public static bool AllowMdiFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public static void DisableFormSkins()
        {
            AllowFormSkins = false;
        }

        public static void EnableMdiFormSkins()
        {
            AllowMdiFormSkins = true;
        }

        public IList<Assembly> RegisteredAssemblies { get { return assemblies; } }

        public void RegisterAssembly(Assembly assembly)
        {
            if (assembly != null && !assemblies.Contains(assembly)) assemblies.Add(assembly);
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The extra skin set; registering it lets any skin name be chosen.</summary>
    public static class BonusSkins
    {
        public static bool IsRegistered { get; private set; }

        public static void Register()
        {
            IsRegistered = true;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(BonusSkins).Assembly);
        }
    }
}
