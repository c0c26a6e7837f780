// Stands in for the DevExpress WinForms suite: the skin registry, skins and their colours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public enum SkinProductId
    {
        Common,
        Editors,
        Bars,
        Tab,
        Grid,
        Form,
        Ribbon,
        Docking,
        Navigation
    }

    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    /// <summary>
    /// The skins the application can use: the built-in default skin plus the skins of every assembly
    /// registered with <see cref="RegisterAssembly"/>.
    /// </summary>
    public class SkinManager
    {
        /// <summary>
        /// Only one built-in skin is listed in this stub, so a fresh SkinManager holds just that
        /// one container; the DevExpress suite ships and registers many built-in skins.
        /// </summary>
        public static readonly string[] BuiltInSkinNames =
        {
            "DevExpress Style"
        };

        public SkinManager()
        {
            Skins = new SkinContainerCollection();
            foreach (string name in BuiltInSkinNames)
            {
                Skins.Add(new SkinContainer(name, true));
            }
        }

        public static SkinManager Default { get; } = new SkinManager();

        public SkinContainerCollection Skins { get; }

        /// <summary>
        /// Registers the user skins of an assembly: each public type of it that has string[]
        /// properties named SkinInfo… declares one skin per property, named by element 0.
        /// </summary>
        public void RegisterAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }
                PropertyInfo[] infos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.Name.StartsWith("SkinInfo", StringComparison.Ordinal) && p.PropertyType == typeof(string[]))
                    .OrderBy(p => p.Name, StringComparer.Ordinal)
                    .ToArray();
                if (infos.Length == 0)
                {
                    continue;
                }
                object instance = Activator.CreateInstance(type);
                foreach (PropertyInfo info in infos)
                {
                    string[] values = (string[])info.GetValue(instance);
                    if (values == null || values.Length == 0 || string.IsNullOrEmpty(values[0]))
                    {
                        continue;
                    }
                    if (Skins[values[0]] == null)
                    {
                        // A skin registered here gets only a name and a description from the
                        // assembly, and its Skin objects get the name-based default colours from
                        // the Skin constructor; DevExpress loads each registered skin's own
                        // colours and images from the skin assembly.
                        SkinContainer container = new SkinContainer(values[0], false);
                        container.Description = values.Length > 1 ? values[1] : string.Empty;
                        Skins.Add(container);
                    }
                }
            }
        }

        public Skin GetSkin(SkinProductId productId, UserLookAndFeel lookAndFeel)
        {
            return GetSkin(productId, lookAndFeel.ActiveSkinName);
        }

        public Skin GetSkin(SkinProductId productId, string skinName)
        {
            SkinContainer container = Skins[skinName] ?? Skins[UserLookAndFeel.DefaultSkinName];
            return container.GetSkin(productId);
        }
    }

    public class SkinContainerCollection : IEnumerable<SkinContainer>
    {
        private readonly List<SkinContainer> containers = new List<SkinContainer>();

        public int Count => containers.Count;

        public SkinContainer this[string name] => containers.FirstOrDefault(c => string.Equals(c.SkinName, name, StringComparison.OrdinalIgnoreCase));

        public SkinContainer this[int index] => containers[index];

        public void Add(SkinContainer container)
        {
            containers.Add(container);
        }

        public void Remove(SkinContainer container)
        {
            containers.Remove(container);
        }

        public IEnumerator<SkinContainer> GetEnumerator()
        {
            return containers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One skin: a name and a set of skins, one per product.</summary>
    public class SkinContainer
    {
        private readonly Dictionary<SkinProductId, Skin> skins = new Dictionary<SkinProductId, Skin>();

        public SkinContainer(string skinName, bool isEmbedded)
        {
            SkinName = skinName;
            IsEmbedded = isEmbedded;
        }

        public string SkinName { get; }

        public string Description { get; set; } = string.Empty;

        public bool IsEmbedded { get; }

        public Skin GetSkin(SkinProductId productId)
        {
            if (!skins.TryGetValue(productId, out Skin skin))
            {
                skin = new Skin(SkinName, productId);
                skins[productId] = skin;
            }
            return skin;
        }

        /// <summary>A copy under another name; with <paramref name="register"/> it is added to the skin manager.</summary>
        public SkinContainer Clone(string newName, bool register)
        {
            SkinContainer clone = new SkinContainer(newName, IsEmbedded);
            clone.Description = Description;
            foreach (KeyValuePair<SkinProductId, Skin> pair in skins)
            {
                clone.skins[pair.Key] = pair.Value.Clone(newName);
            }
            if (register)
            {
                SkinManager.Default.Skins.Add(clone);
            }
            return clone;
        }

        public SkinContainer Clone(string newName)
        {
            return Clone(newName, false);
        }

        public override string ToString()
        {
            return SkinName;
        }
    }

    /// <summary>The colours, properties and elements of one product in one skin.</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public Skin(string name, SkinProductId productId)
        {
            Name = name;
            ProductId = productId;
            Colors = new SkinColors();
            Properties = new SkinProperties();
            // This stub derives a skin's colours from its name alone: dark when the name contains
            // "Dark" or "Black" in any letter case, so "Office 2019 Black" gets dark colours and
            // "Basic" gets light ones. DevExpress reads the colours from each skin's own data.
            bool dark = name.IndexOf("Dark", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("Black", StringComparison.OrdinalIgnoreCase) >= 0;
            Colors[CommonColors.DisabledText] = Color.Gray;
            Colors[CommonColors.ControlText] = dark ? Color.WhiteSmoke : Color.Black;
            Colors[CommonColors.WindowText] = dark ? Color.WhiteSmoke : Color.Black;
            Colors[CommonColors.Window] = dark ? Color.FromArgb(45, 45, 48) : Color.White;
            Colors[CommonColors.Control] = dark ? Color.FromArgb(37, 37, 38) : SystemColors.Control;
            Colors[CommonColors.Highlight] = dark ? Color.FromArgb(0, 122, 204) : SystemColors.Highlight;
            Colors[CommonColors.HighlightText] = Color.White;
            Colors[CommonColors.Critical] = Color.Red;
            Colors[CommonColors.Warning] = Color.Orange;
            Colors[CommonColors.Information] = Color.SteelBlue;
            Colors[CommonColors.Question] = Color.SteelBlue;
        }

        public string Name { get; }

        public SkinProductId ProductId { get; }

        public SkinColors Colors { get; }

        public SkinProperties Properties { get; }

        /// <summary>
        /// In this stub an element name the skin does not know gives a new empty element, which is
        /// stored and returned again later, and only a null or empty name gives null. DevExpress
        /// returns null for an element the skin does not define.
        /// </summary>
        public SkinElement this[string elementName]
        {
            get
            {
                if (string.IsNullOrEmpty(elementName))
                {
                    return null;
                }
                if (!elements.TryGetValue(elementName, out SkinElement element))
                {
                    element = new SkinElement(elementName);
                    elements[elementName] = element;
                }
                return element;
            }
        }

        internal Skin Clone(string newName)
        {
            Skin clone = new Skin(newName, ProductId);
            foreach (KeyValuePair<string, Color> pair in Colors.Items)
            {
                clone.Colors[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, Color> pair in Properties.Items)
            {
                clone.Properties.SetColor(pair.Key, pair.Value);
            }
            foreach (KeyValuePair<string, SkinElement> pair in elements)
            {
                clone[pair.Key].Assign(pair.Value);
            }
            return clone;
        }
    }

    /// <summary>Named colours of a skin.</summary>
    public class SkinColors : IEnumerable<string>
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);

        internal IEnumerable<KeyValuePair<string, Color>> Items => colors;

        public Color this[string name]
        {
            get => name != null && colors.TryGetValue(name, out Color color) ? color : Color.Empty;
            set => colors[name] = value;
        }

        public bool Contains(string name)
        {
            return name != null && colors.ContainsKey(name);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return colors.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Named properties (colours) of a skin or of a skin element.</summary>
    public class SkinProperties
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);

        internal IEnumerable<KeyValuePair<string, Color>> Items => colors;

        public Color GetColor(string name)
        {
            return name != null && colors.TryGetValue(name, out Color color) ? color : Color.Empty;
        }

        public void SetColor(string name, Color color)
        {
            colors[name] = color;
        }

        public bool Contains(string name)
        {
            return colors.ContainsKey(name);
        }

        internal void Assign(SkinProperties source)
        {
            colors.Clear();
            foreach (KeyValuePair<string, Color> pair in source.colors)
            {
                colors[pair.Key] = pair.Value;
            }
        }
    }

    /// <summary>A painted part of a skin (a tab header, a pane…) with its colours.</summary>
    public class SkinElement
    {
        public SkinElement(string name)
        {
            Name = name;
            Properties = new SkinProperties();
        }

        public string Name { get; }

        public SkinProperties Properties { get; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public void Assign(SkinElement source)
        {
            if (source == null)
            {
                return;
            }
            Properties.Assign(source.Properties);
            ForeColor = source.ForeColor;
            BackColor = source.BackColor;
        }
    }

    public static class CommonSkins
    {
        public const string SkinHighlightedItem = "HighlightedItem";
        public const string SkinTextControl = "TextControl";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return SkinManager.Default.GetSkin(SkinProductId.Common, lookAndFeel ?? UserLookAndFeel.Default);
        }

        public static Skin GetSkin(ISkinProvider provider)
        {
            return SkinManager.Default.GetSkin(SkinProductId.Common, provider?.SkinName ?? UserLookAndFeel.DefaultSkinName);
        }
    }

    public static class CommonColors
    {
        public const string DisabledText = "DisabledText";
        public const string ControlText = "ControlText";
        public const string WindowText = "WindowText";
        public const string Window = "Window";
        public const string Control = "Control";
        public const string Highlight = "Highlight";
        public const string HighlightText = "HighlightText";
        public const string Critical = "Critical";
        public const string Warning = "Warning";
        public const string Information = "Information";
        public const string Question = "Question";
    }

    public static class TabSkins
    {
        public const string SkinTabHeader = "TabHeader";
        public const string SkinTabPane = "TabPane";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return SkinManager.Default.GetSkin(SkinProductId.Tab, lookAndFeel ?? UserLookAndFeel.Default);
        }
    }
}
