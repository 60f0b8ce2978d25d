/*
 * Keeps a view model in step with one shared setting, the needle bed type used for insertion,
 * which lives in the injected global status. Three ribbon commands write a new type into that
 * status, and the status's change event sets one of three bool flags to match. The constructor
 * subscribes to the event and then runs the handler once, so the flags match the current type from
 * the start. Cleanup removes the subscription.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using Business;
    using Business.Drawing;
    using System;
    using System.Windows.Media;
    using Translation;

    public class DrawingNeedleBedControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared state: the Set methods write it and the change handler reads the result, so other
        /// code that changes the same status also updates these flags.
        /// </summary>
        private readonly IGlobalStatus globalStatus;

        private bool isFrontAndRear;
        private bool isFront;
        private bool isRear;

        private ActionRibbonCommand insertFrontAndRearCommand;
        private ActionRibbonCommand insertFrontCommand;
        private ActionRibbonCommand insertRearCommand;

        public DrawingNeedleBedControlViewModel()
        {
            this.globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            this.globalStatus.CurrentInsertNeedleBedTypeChanged += this.OnCurrentInsertNeedleBedTypeChanged;
            // Without this first call all three flags stay false until the type next changes.
            this.OnCurrentInsertNeedleBedTypeChanged(this, new EventArgs<InsertNeedleBedType>(this.globalStatus.CurrentInsertNeedleBedType));
        }

        #region Commands

        public ActionRibbonCommand InsertFrontAndRearCommand
        {
            get
            {
                // The command is built on the first get and the same instance is returned after
                // that, so its tooltip text and bitmaps are looked up only once, when it is
                // created.
                if (this.insertFrontAndRearCommand == null)
                {
                    this.insertFrontAndRearCommand = new ActionRibbonCommand(this.SetFrontAndRear)
                    {
                        ScreenTipDescription = TranslationManager.Translation["DrawingNeedleBedControl_Tooltip_InsertFrontAndRearNeedleBed"].ToString(),
                        ScreenTipHeader = TranslationManager.Translation["DrawingNeedleBedControl_TooltipHeader_NeedleBed"].ToString(),
                        ImageSourceLarge = ImageLibrary.LoadVectorGraphic("FrontRearStitchToolwinButton32").CreateBitmap(32, 32),
                        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FrontRearStitchToolwinButton16").CreateBitmap(16, 16),
                    };
                }

                return this.insertFrontAndRearCommand;
            }
        }

        public ActionRibbonCommand InsertFrontCommand
        {
            get
            {
                if (this.insertFrontCommand == null)
                {
                    this.insertFrontCommand = new ActionRibbonCommand(this.SetFront)
                    {
                        ScreenTipDescription = TranslationManager.Translation["DrawingNeedleBedControl_Tooltip_InsertFrontNeedleBed"].ToString(),
                        ScreenTipHeader = TranslationManager.Translation["DrawingNeedleBedControl_TooltipHeader_NeedleBed"].ToString(),
                        ImageSourceLarge = ImageLibrary.LoadVectorGraphic("FrontStitchToolwinButton32").CreateBitmap(32, 32),
                        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FrontStitchToolwinButton16").CreateBitmap(16, 16),
                    };
                }

                return this.insertFrontCommand;
            }
        }

        public ActionRibbonCommand InsertRearCommand
        {
            get
            {
                if (this.insertRearCommand == null)
                {
                    this.insertRearCommand = new ActionRibbonCommand(this.SetRear)
                    {
                        ScreenTipDescription = TranslationManager.Translation["DrawingNeedleBedControl_Tooltip_InsertRearNeedleBed"].ToString(),
                        ScreenTipHeader = TranslationManager.Translation["DrawingNeedleBedControl_TooltipHeader_NeedleBed"].ToString(),
                        ImageSourceLarge = ImageLibrary.LoadVectorGraphic("RearStitchToolwinButton32").CreateBitmap(32, 32),
                        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("RearStitchToolwinButton16").CreateBitmap(16, 16),
                    };
                }

                return this.insertRearCommand;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Bound flag. The setter raises a change notification on every set, even when the value is
        /// the same.
        /// </summary>
        public bool IsFrontAndRear
        {
            get
            {
                return this.isFrontAndRear;
            }

            set
            {
                this.isFrontAndRear = value;
                this.OnAutoPropertyChanged();
            }
        }

        public bool IsFront
        {
            get
            {
                return this.isFront;
            }

            set
            {
                this.isFront = value;
                this.OnAutoPropertyChanged();
            }
        }

        public bool IsRear
        {
            get
            {
                return this.isRear;
            }

            set
            {
                this.isRear = value;
                this.OnAutoPropertyChanged();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Unsubscribing stops the shared status from calling back into this instance once it is no
        /// longer in use.
        /// </summary>
        public override void Cleanup()
        {
            this.globalStatus.CurrentInsertNeedleBedTypeChanged -= this.OnCurrentInsertNeedleBedTypeChanged;
            base.Cleanup();
        }

        /// <summary>
        /// The Set methods never touch the flags directly. The flags change only when the status
        /// raises CurrentInsertNeedleBedTypeChanged in response.
        /// </summary>
        internal void SetFrontAndRear()
        {
            this.globalStatus.CurrentInsertNeedleBedType = InsertNeedleBedType.FrontAndRear;
        }

        internal void SetFront()
        {
            this.globalStatus.CurrentInsertNeedleBedType = InsertNeedleBedType.Front;
        }

        internal void SetRear()
        {
            this.globalStatus.CurrentInsertNeedleBedType = InsertNeedleBedType.Rear;
        }

        private void OnCurrentInsertNeedleBedTypeChanged(object sender, EventArgs<InsertNeedleBedType> e)
        {
            // All three flags are cleared first so that at most one can be true afterwards. For a
            // value outside the three cases below, all of them stay false.
            this.IsFrontAndRear = false;
            this.IsFront = false;
            this.IsRear = false;

            // Example: for Front the handler ends with IsFrontAndRear false, IsFront true and
            // IsRear false. Each flag first raises a notification for false, and then IsFront
            // raises a second one for true.
            switch (e.Argument)
            {
                case InsertNeedleBedType.FrontAndRear:
                    this.IsFrontAndRear = true;
                    break;
                case InsertNeedleBedType.Front:
                    this.IsFront = true;
                    break;
                case InsertNeedleBedType.Rear:
                    this.IsRear = true;
                    break;
            }
        }
        #endregion
    }
}
