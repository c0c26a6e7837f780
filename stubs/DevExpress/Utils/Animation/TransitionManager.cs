// Stands in for the DevExpress WinForms suite: animated transitions between screens (shown without animation).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public class WaitingIndicatorProperties
    {
        public string Caption { get; set; }

        public string Description { get; set; }
    }

    public class BarWaitingIndicatorProperties : WaitingIndicatorProperties
    {
    }

    public class LineWaitingIndicatorProperties : WaitingIndicatorProperties
    {
        public int AnimationElementCount { get; set; }
    }

    public class RingWaitingIndicatorProperties : WaitingIndicatorProperties
    {
        public int AnimationElementCount { get; set; }
    }

    public abstract class BaseTransition
    {
    }

    public class FadeTransition : BaseTransition
    {
    }

    public class SlideFadeTransition : BaseTransition
    {
    }

    /// <summary>The transition of one control: its kind and its waiting indicator.</summary>
    public class Transition
    {
        public Control Control { get; set; }

        public BaseTransition TransitionType { get; set; }

        public bool ShowWaitingIndicator { get; set; }

        public WaitingIndicatorProperties WaitingIndicatorProperties { get; } = new WaitingIndicatorProperties();

        public BarWaitingIndicatorProperties BarWaitingIndicatorProperties { get; } = new BarWaitingIndicatorProperties();

        public LineWaitingIndicatorProperties LineWaitingIndicatorProperties { get; } = new LineWaitingIndicatorProperties();

        public RingWaitingIndicatorProperties RingWaitingIndicatorProperties { get; } = new RingWaitingIndicatorProperties();
    }

    public class TransitionCollection : IEnumerable<Transition>
    {
        private readonly List<Transition> transitions = new List<Transition>();

        public int Count => transitions.Count;

        public Transition this[int index] => transitions[index];

        public void Add(Transition transition)
        {
            transitions.Add(transition);
        }

        public IEnumerator<Transition> GetEnumerator()
        {
            return transitions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Runs transitions of controls: between StartTransition and EndTransition the control's
    /// layout is suspended, so the new screen appears at once when the transition ends.
    /// </summary>
    public class TransitionManager : Component
    {
        private Control current;

        public TransitionManager()
        {
            Transitions = new TransitionCollection();
        }

        public TransitionManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public TransitionCollection Transitions { get; }

        public int FrameCount { get; set; }

        public int FrameInterval { get; set; }

        public bool ShowWaitingIndicator { get; set; }

        /// <summary>
        /// This stub animates nothing. StartTransition only suspends the control's layout, and the
        /// Transitions collection, FrameCount, FrameInterval and waiting indicator settings are
        /// never read. DevExpress captures the control's current look here and animates to its new
        /// state when EndTransition runs.
        /// </summary>
        public void StartTransition(Control control)
        {
            EndTransition();
            current = control;
            current?.SuspendLayout();
        }

        public void EndTransition()
        {
            if (current == null)
            {
                return;
            }
            Control control = current;
            current = null;
            if (!control.IsDisposed)
            {
                control.ResumeLayout(true);
                control.Invalidate(true);
            }
        }
    }
}
