/*
 * Abstract base for view models that can be moved and rotated on the view, holding their Left,
 * Top, NegatedAngle and CurrentAngle. Each setter ignores a change smaller than 0.01 and otherwise
 * stores the value and raises a property change. Derived classes decide what is persisted when a
 * move or rotation ends.
 */
using System;
using System.Windows;
using Lanvemex.Components.UI.BaseClasses;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public abstract class ResizeRotateViewModelBase : OptimizedViewModelBase
    {
        private double currentAngle;
        private double left;
        private double negatedAngle;
        private double top;

        /// <summary>
        /// Called once a move ends with the final point; a derived type can write it back to its
        /// model there, as ReferenceImageViewModel does.
        /// </summary>
        public abstract void MoveCompleted(Point point);

        public abstract void RotationCompleted(double angle);

        public virtual double Left
        {
            get => left;
            set
            {
                // With left at 10, setting 10.005 leaves it at 10 and raises nothing, while
                // setting 10.02 stores it and notifies.
                if (Math.Abs(left - value) < 0.01)
                {
                    return;
                }

                left = value;
                OnAutoPropertyChanged(nameof(Left));
            }
        }

        public virtual double Top
        {
            get => top;
            set
            {
                if (Math.Abs(top - value) < 0.01)
                {
                    return;
                }

                top = value;
                OnAutoPropertyChanged(nameof(Top));
            }
        }

        public virtual double NegatedAngle
        {
            get => negatedAngle;
            set
            {
                if (Math.Abs(negatedAngle - value) < 0.01)
                {
                    return;
                }

                negatedAngle = value;
                OnAutoPropertyChanged(nameof(NegatedAngle));
            }
        }

        public virtual double CurrentAngle
        {
            get => currentAngle;
            set
            {
                if (Math.Abs(currentAngle - value) < 0.01)
                    return;
                currentAngle = value;
                OnAutoPropertyChanged(nameof(CurrentAngle));
            }
        }
    }
}
