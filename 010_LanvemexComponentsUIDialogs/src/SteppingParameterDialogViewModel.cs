/*
 * Holds the values edited in the stepping-parameter dialog: step height and width amounts for
 * narrowing and widening, and whether each group is shown. It also provides the two 16-pixel
 * icons. Every setter stores the value and raises a change notification without comparing or
 * range-checking it, and OK always accepts.
 */
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Lanvemex.Components.UI;
using static Lanvemex.ImageLibrary;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_SteppingParameter)]
    public class SteppingParameterDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// A new 16 by 16 bitmap is rendered from the vector graphic on every read, not cached.
        /// </summary>
        public BitmapSource HeightImage { get { return ImageLibrary.LoadVectorGraphic( "ShapeStepRiser16" ).CreateBitmap( 16, 16 ); } }
        public BitmapSource WidthImage { get { return ImageLibrary.LoadVectorGraphic( "ShapeStepTread16" ).CreateBitmap( 16, 16 ); } }

        private bool isNarrowingVisible;
        /// <summary>
        /// These two flags only control which input group is shown. The step values of a hidden
        /// group are kept unchanged.
        /// </summary>
        public bool IsNarrowingVisible
        {
            get
            {
                return isNarrowingVisible;
            }
            set
            {
                isNarrowingVisible = value;
                OnAutoPropertyChanged();
            }
        }

        private bool isWideningVisible;
        public bool IsWideningVisible
        {
            get
            {
                return isWideningVisible;
            }
            set
            {
                isWideningVisible = value;
                OnAutoPropertyChanged();
            }
        }

        private int stepHeightNarrowing;
        public int StepHeightNarrowing
        {
            get
            {
                return stepHeightNarrowing;
            }
            set
            {
                // Any int is accepted, including negative values. Notification fires even when the
                // value is unchanged.
                stepHeightNarrowing = value;
                OnAutoPropertyChanged();
            }
        }

        private int stepHeightWidening;
        public int StepHeightWidening
        {
            get
            {
                return stepHeightWidening;
            }
            set
            {
                stepHeightWidening = value;
                OnAutoPropertyChanged();
            }
        }

        private int stepWidthNarrowing;
        public int StepWidthNarrowing
        {
            get
            {
                return stepWidthNarrowing;
            }
            set
            {
                stepWidthNarrowing = value;
                OnAutoPropertyChanged();
            }
        }

        private int stepWidthWidening;
        public int StepWidthWidening
        {
            get
            {
                return stepWidthWidening;
            }
            set
            {
                stepWidthWidening = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// OK always closes successfully, with no validation of the step values.
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }
    }
}
