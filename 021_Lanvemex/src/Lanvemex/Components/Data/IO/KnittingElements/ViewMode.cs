/*
 * Holds a background, a foreground and a middle-horizontal view setting and reports changes to
 * them through Changed. Each single-property setter raises Changed with its own ViewModeProperty
 * value, but only when the new value differs. SetViewModeParameters applies all three settings at
 * once, ORs a flag for each one that changed, and raises a single event with the combined flags
 * unless told to suppress it. SetViewModeParameter and GetViewModeParameter convert between these
 * fields and a ViewModeParameterCombination through helper calls.
 */
using System;
using System.Windows;

using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal sealed class ViewMode : Lanvemex.Components.Data.Vectors.IViewMode
    {
        private Lanvemex.Components.Data.Vectors.ViewModeParameter background;
        private Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter foreground;
        private Lanvemex.Components.Data.Vectors.ViewModeParameter middleHorizontal;
        /// <summary>
        /// Handlers are kept in this WeakEvent rather than in a delegate field. The add and remove
        /// accessors hand each handler to it, and RaiseChanged invokes through it.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.WeakEvent changedEvent = new Lanvemex.Components.Infrastructure.WeakEvent();
        public ViewMode()
        {
        }
        /// <summary>
        /// Assigns the fields directly and raises no event, even when the values are not the
        /// defaults.
        /// </summary>
        public ViewMode(Lanvemex.Components.Data.Vectors.ViewModeParameter background, Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter foreground = Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter.None, Lanvemex.Components.Data.Vectors.ViewModeParameter middleHorizontal = Lanvemex.Components.Data.Vectors.ViewModeParameter.None)
        {
            this.background = background;
            this.foreground = foreground;
            this.middleHorizontal = middleHorizontal;
        }
        public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.Vectors.ViewModeProperty>> Changed
        {
            add
            {
                A.TNR.J(changedEvent, value);
            }
            remove
            {
                A.XNR.J(changedEvent, value);
            }
        }
        public void SetViewModeParameters(Lanvemex.Components.Data.Vectors.ViewModeParameter newBackground, Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter newForeground = Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter.None, Lanvemex.Components.Data.Vectors.ViewModeParameter newMiddleHorizontal = Lanvemex.Components.Data.Vectors.ViewModeParameter.None, bool suppressChange = false)
        {
            // changedProperties starts from a base value and gains one |= term for each setting
            // that differs. If all three new values equal the current ones, no term is added.
            Lanvemex.Components.Data.Vectors.ViewModeProperty changedProperties = (Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327336);
            if (background != newBackground)
            {
                background = newBackground;
                changedProperties |= (Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327340);
            }
            if (foreground != newForeground)
            {
                foreground = newForeground;
                changedProperties |= (Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327344);
            }
            if (middleHorizontal != newMiddleHorizontal)
            {
                middleHorizontal = newMiddleHorizontal;
                changedProperties |= (Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327348);
            }
            // Raises at most once per call, with all changed settings combined, and only when the
            // combined value is nonzero and suppressChange is false. With suppressChange set, the
            // fields still change but nothing is raised.
            if (changedProperties != 0 && !suppressChange)
            {
                RaiseChanged(changedProperties);
            }
        }
        public void SetViewModeParameter(Lanvemex.Components.Data.Vectors.ViewModeParameterCombination combination, bool suppressChange = false)
        {
            // Splits the combination into three values and forwards suppressChange, so the same
            // single-event rule applies.
            SetViewModeParameters(A.AZI.WH(combination), A.PZI.WH(combination), A.HZI.WH(combination), suppressChange);
        }
        public Lanvemex.Components.Data.Vectors.ViewModeParameterCombination GetViewModeParameter()
        {
            // Builds a new combination on every call and fills it from this instance's current
            // settings through helper calls.
            Lanvemex.Components.Data.Vectors.ViewModeParameterCombination combination = A.YZI.J();
            A.JZI.J(combination, A.EZI.WH(this));
            A.VZI.J(combination, A.NZI.WH(this));
            A.DZI.J(combination, A.ZZI.WH(this));
            return combination;
        }
        public Lanvemex.Components.Data.Vectors.ViewModeParameter Background
        {
            get
            {
                return background;
            }
            set
            {
                // Assigning an equal value does nothing and raises no event; the same holds for
                // Foreground and MiddleHorizontal.
                if (background != value)
                {
                    background = value;
                    RaiseChanged((Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327352));
                }
            }
        }
        public Lanvemex.Components.Data.Vectors.ViewModeForegroundParameter Foreground
        {
            get
            {
                return foreground;
            }
            set
            {
                if (foreground != value)
                {
                    foreground = value;
                    RaiseChanged((Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327356));
                }
            }
        }
        public Lanvemex.Components.Data.Vectors.ViewModeParameter MiddleHorizontal
        {
            get
            {
                return middleHorizontal;
            }
            set
            {
                if (middleHorizontal != value)
                {
                    middleHorizontal = value;
                    RaiseChanged((Lanvemex.Components.Data.Vectors.ViewModeProperty)A.CUJ.J(327360));
                }
            }
        }
        /// <summary>
        /// Internal, so other code in the assembly can raise Changed directly. Places this instance
        /// and the converted property into an argument array and passes that array to the weak
        /// event.
        /// </summary>
        internal void RaiseChanged(Lanvemex.Components.Data.Vectors.ViewModeProperty property)
        {
            Lanvemex.Components.Infrastructure.WeakEvent weakEvent = changedEvent;
            object[] args = new object[A.CUJ.J(327364)];
            args[A.CUJ.J(327368)] = this;
            args[A.CUJ.J(327372)] = A.NLI.J(property);
            A.NNR.J(weakEvent, args);
        }
    }
}
