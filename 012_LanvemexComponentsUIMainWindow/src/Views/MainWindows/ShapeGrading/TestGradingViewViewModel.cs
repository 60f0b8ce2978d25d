/*
 * Holds display state for a grading view: workspace height and width, two VisualBrush values and
 * four visibility flags. Every setter stores a new value and passes the property's name to
 * OnAutoPropertyChanged, inherited from BindingBase, but only when the value differs from the
 * stored one. Assigning the same value again therefore raises nothing. Each field is read and
 * written only through its own property, so no property depends on another or on the order in
 * which they are set.
 */
using System;

namespace Lanvemex.Components.UI.MainWindow.Views.MainWindows.ShapeGrading
{
    public partial class TestGradingViewViewModel : BindingBase
    {
        /// <summary>
        /// Backing fields for the public properties below; they start at 0, null and false until a
        /// setter assigns them, and no other code in the class writes them.
        /// </summary>
        private double workSpaceHeight;
        private double workSpaceWidth;
        private System.Windows.Media.VisualBrush testRenderImage;
        private System.Windows.Media.VisualBrush renderTargetBitmapFromUi;
        private bool isKnitSpecificationsVisible;
        private bool isControlDimensionVisibel;
        private bool isDimensionVisibel;
        private bool isStatusInformationVisible;

        public bool IsControlDimensionVisibel
        {
            get
            {
                return isControlDimensionVisibel;
            }
            set
            {
                // The inequality check keeps a repeated assignment, such as setting true while the
                // flag is already true, from raising a change notification.
                if (isControlDimensionVisibel != value)
                {
                    isControlDimensionVisibel = value;
                    OnAutoPropertyChanged(nameof(IsControlDimensionVisibel));
                }
            }
        }
        public bool IsDimensionVisibel
        {
            get
            {
                return isDimensionVisibel;
            }
            set
            {
                if (isDimensionVisibel != value)
                {
                    isDimensionVisibel = value;
                    OnAutoPropertyChanged(nameof(IsDimensionVisibel));
                }
            }
        }
        public bool IsKnitSpecificationsVisible
        {
            get
            {
                return isKnitSpecificationsVisible;
            }
            set
            {
                if (isKnitSpecificationsVisible != value)
                {
                    isKnitSpecificationsVisible = value;
                    OnAutoPropertyChanged(nameof(IsKnitSpecificationsVisible));
                }
            }
        }
        public bool IsStatusInformationVisible
        {
            get
            {
                return isStatusInformationVisible;
            }
            set
            {
                if (isStatusInformationVisible != value)
                {
                    isStatusInformationVisible = value;
                    OnAutoPropertyChanged(nameof(IsStatusInformationVisible));
                }
            }
        }
        public System.Windows.Media.VisualBrush RenderTargetBitmapFromUi
        {
            get
            {
                return renderTargetBitmapFromUi;
            }

            set
            {
                // Brushes are compared with !=, so assigning the same brush instance again raises
                // nothing, while a different instance with identical content still counts as a
                // change.
                if (renderTargetBitmapFromUi != value)
                {
                    renderTargetBitmapFromUi = value;
                    OnAutoPropertyChanged(nameof(RenderTargetBitmapFromUi));
                }
            }
        }
        public System.Windows.Media.VisualBrush TestRenderImage
        {
            get
            {
                return testRenderImage;
            }
            set
            {
                if (testRenderImage != value)
                {
                    testRenderImage = value;
                    OnAutoPropertyChanged(nameof(TestRenderImage));
                }
            }
        }

        public double WorkSpaceHeight
        {
            get
            {
                return workSpaceHeight;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, so storing NaN twice raises one
                // notification; with != every NaN assignment would count as a change.
                if (!workSpaceHeight.Equals(value))
                {
                    workSpaceHeight = value;
                    OnAutoPropertyChanged(nameof(WorkSpaceHeight));
                }
            }
        }

        public double WorkSpaceWidth
        {
            get
            {
                return workSpaceWidth;
            }
            set
            {
                // Same Equals guard as the height; 0.0 and -0.0 compare equal here, so switching
                // between them stores nothing and raises no notification.
                if (!workSpaceWidth.Equals(value))
                {
                    workSpaceWidth = value;
                    OnAutoPropertyChanged(nameof(WorkSpaceWidth));
                }
            }
        }
        public void CreateSnapShot()
        {
        }
    }
}
