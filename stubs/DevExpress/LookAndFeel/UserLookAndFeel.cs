// Stands in for the DevExpress WinForms suite: look and feel (the chosen skin of a control or of the application).
using System;
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    /// <summary>
    /// The skin a control uses. With <see cref="UseDefaultLookAndFeel"/> set and no parent it
    /// follows <see cref="Default"/>, the application's look and feel; changes of the skin raise
    /// <see cref="StyleChanged"/> here and in every look and feel that follows this one.
    /// </summary>
    public class UserLookAndFeel : ISkinProvider
    {
        public const string DefaultSkinName = "DevExpress Style";

        private static UserLookAndFeel defaultLookAndFeel;

        private string skinName = DefaultSkinName;
        private bool useDefaultLookAndFeel = true;
        private UserLookAndFeel parentLookAndFeel;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
            if (defaultLookAndFeel != null)
            {
                defaultLookAndFeel.StyleChanged += OnFollowedStyleChanged;
            }
        }

        public static UserLookAndFeel Default
        {
            get
            {
                if (defaultLookAndFeel == null)
                {
                    defaultLookAndFeel = new UserLookAndFeel(null);
                }
                return defaultLookAndFeel;
            }
        }

        public event EventHandler StyleChanged;

        public object Owner { get; }

        /// <summary>The look and feel whose settings are in effect: the parent's, the default one, or this one.</summary>
        public UserLookAndFeel ActiveLookAndFeel
        {
            get
            {
                if (parentLookAndFeel != null)
                {
                    return parentLookAndFeel.ActiveLookAndFeel;
                }
                if (useDefaultLookAndFeel && this != defaultLookAndFeel)
                {
                    return Default.ActiveLookAndFeel;
                }
                return this;
            }
        }

        public string ActiveSkinName => ActiveLookAndFeel.skinName;

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public string SkinName
        {
            get => skinName;
            set
            {
                if (skinName == value)
                {
                    return;
                }
                skinName = value;
                OnStyleChanged();
            }
        }

        public bool UseDefaultLookAndFeel
        {
            get => useDefaultLookAndFeel;
            set
            {
                if (useDefaultLookAndFeel == value)
                {
                    return;
                }
                useDefaultLookAndFeel = value;
                OnStyleChanged();
            }
        }

        public UserLookAndFeel ParentLookAndFeel
        {
            get => parentLookAndFeel;
            set
            {
                if (parentLookAndFeel == value)
                {
                    return;
                }
                if (parentLookAndFeel != null)
                {
                    parentLookAndFeel.StyleChanged -= OnFollowedStyleChanged;
                }
                parentLookAndFeel = value;
                if (parentLookAndFeel != null)
                {
                    parentLookAndFeel.StyleChanged += OnFollowedStyleChanged;
                }
                OnStyleChanged();
            }
        }

        string ISkinProvider.SkinName => ActiveSkinName;

        /// <summary>Chooses the skin by name and stops following the default look and feel.</summary>
        public void SetSkinStyle(string skinName)
        {
            Style = LookAndFeelStyle.Skin;
            if (this != defaultLookAndFeel)
            {
                useDefaultLookAndFeel = false;
            }
            this.skinName = skinName;
            OnStyleChanged();
        }

        public SkinContainer GetSkin()
        {
            return SkinManager.Default.Skins[ActiveSkinName];
        }

        public override string ToString()
        {
            return ActiveSkinName;
        }

        internal void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnFollowedStyleChanged(object sender, EventArgs e)
        {
            if (sender == parentLookAndFeel || (parentLookAndFeel == null && useDefaultLookAndFeel))
            {
                OnStyleChanged();
            }
        }
    }

    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Makes every look and feel that follows the default one repaint.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            UserLookAndFeel.Default.OnStyleChanged();
        }
    }

    /// <summary>Named colours of the active skin.</summary>
    public static class DXSkinColors
    {
        public static class ForeColors
        {
            public static Color DisabledText => CommonSkins.GetSkin(UserLookAndFeel.Default).Colors[CommonColors.DisabledText];

            public static Color ControlText => CommonSkins.GetSkin(UserLookAndFeel.Default).Colors[CommonColors.ControlText];

            public static Color WindowText => CommonSkins.GetSkin(UserLookAndFeel.Default).Colors[CommonColors.WindowText];
        }
    }
}
