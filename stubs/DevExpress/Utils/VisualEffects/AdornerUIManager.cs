// Stands in for the DevExpress WinForms suite: adorners (guides drawn over controls); kept as settings.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.VisualEffects
{
    public enum TargetElementRegion
    {
        Default,
        Control,
        Bounds
    }

    public abstract class AdornerElement
    {
    }

    public class Guide : AdornerElement
    {
        public Control TargetElement { get; set; }

        public TargetElementRegion TargetElementRegion { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class AdornerElementCollection : IEnumerable<AdornerElement>
    {
        private readonly List<AdornerElement> elements = new List<AdornerElement>();

        public int Count => elements.Count;

        public void Add(AdornerElement element)
        {
            elements.Add(element);
        }

        public void Remove(AdornerElement element)
        {
            elements.Remove(element);
        }

        public IEnumerator<AdornerElement> GetEnumerator()
        {
            return elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GuideAppearances
    {
        public AppearanceObject Layer { get; } = new AppearanceObject();
    }

    public class GuideProperties
    {
        public bool AllowFlyoutPanel { get; set; }
    }

    /// <summary>Holds guides for controls of its owner; ShowGuides says whether they are shown.</summary>
    public class AdornerUIManager : Component, ISupportInitialize
    {
        public AdornerUIManager()
        {
        }

        public AdornerUIManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public AdornerElementCollection Elements { get; } = new AdornerElementCollection();

        public GuideAppearances GuideAppearances { get; } = new GuideAppearances();

        public GuideProperties GuideProperties { get; } = new GuideProperties();

        public Control Owner { get; set; }

        /// <summary>
        /// Stored only: the stub draws no guides or layer whatever this value is, unlike
        /// DevExpress, which paints the guides over their target controls when it is True.
        /// </summary>
        public DefaultBoolean ShowGuides { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
