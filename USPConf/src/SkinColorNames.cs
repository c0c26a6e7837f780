/*
 * Reads and rewrites DevExpress skin colors. TryGetHighlightColor looks up a named color in the
 * common skin of a look-and-feel. ApplyHighlightAppearance uses that color for labels and gives
 * every label the skin's disabled-text color for its disabled state. The two SkinContainer
 * extensions take tuples of a skin id and two names. They copy elements or color values between
 * those names and skip any entry whose skin or element is missing.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Drawing;

internal static class SkinColorNames
{
    #region THEME COLOR NAMES

    public const string HighlightedLabelName = "HighlightedLabel";

    /// <summary>
    /// The key is the DevExpress highlighted-item name with ".DeviceList" appended.
    /// </summary>
    public static readonly string DeviceListItemKey = DevExpress.Skins.CommonSkins.SkinHighlightedItem + ".DeviceList";

    #endregion

    public static bool TryGetHighlightColor(UserLookAndFeel userLaF, string colorName, out Color systemColor)
    {
        // The out value must be assigned before the early false return. Black is what callers
        // receive when the color is missing.
        systemColor = Color.Black;

        Skin skin = CommonSkins.GetSkin(userLaF);

        if(!skin.Colors.Contains(colorName))
            return false;

        systemColor = skin.Colors[colorName];

        return true;
    }

    public static void ApplyHighlightAppearance(UserLookAndFeel userLaF, string colorName, params LabelControl[] labels)
    {
        // When the color is missing, onColor is Black but UseForeColor is false, so the label
        // keeps its normal foreground.
        bool enabled = TryGetHighlightColor(userLaF, colorName, out Color onColor);

        for(int i = 0; i < labels.Length; i++)
        {
            var label = labels[i];

            label.Appearance.ForeColor = onColor;
            label.Appearance.Options.UseForeColor = enabled;

            Skin skin = CommonSkins.GetSkin(userLaF);
            // The disabled appearance is set whether or not the highlight color was found.
            Color disabledColor = skin.Colors[CommonColors.DisabledText];

            label.AppearanceDisabled.ForeColor = disabledColor;
            label.AppearanceDisabled.Options.UseForeColor = true;
        }
    }

    public static void AssignSkinElements(this SkinContainer instance, params (SkinProductId skinId, string colorName, string propertyName)[] value)
    {
        for(int i = 0; i < value.Length; i++)
        {
            (SkinProductId skinId, string colorName, string propertyName) = value[i];

            Skin skinSubject = instance.GetSkin(skinId);

            if(skinSubject is null)
                continue;

            // Both names are looked up in the same skin. An entry is skipped if either element is
            // absent.
            SkinElement colorElement = skinSubject[colorName];
            SkinElement propertyElement = skinSubject[propertyName];

            if(colorElement is null)
                continue;

            if (propertyElement is null)
                continue;

            // Settings flow from the element named by propertyName into the element named by
            // colorName.
            colorElement.Assign(propertyElement);
        }
    }

    public static void ApplySkinColors(this SkinContainer instance, params (SkinProductId skinId, string colorSource, string colorTarget)[] value)
    {
        for(int i = 0; i < value.Length; i++)
        {
            (SkinProductId skinId, string colorSource, string colorTarget) = value[i];

            Skin skin = instance.GetSkin(skinId);

            if(skin is null)
                continue;

            // The value flows from the property color named colorTarget into the Colors entry
            // named colorSource.
            skin.Colors[colorSource] = skin.Properties.GetColor(colorTarget);
        }
    }
}
