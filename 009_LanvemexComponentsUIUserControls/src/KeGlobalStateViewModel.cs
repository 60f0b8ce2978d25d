using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
	/// <summary>
	/// Provides the ribbon state and commands for the knitting element selected in the global status.
	/// </summary>
	public class KeGlobalStateViewModel : ViewModelBase
	{
		/// <summary>
		/// Global Status.
		/// </summary>
		readonly IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

		/// <summary>
		/// ViewModel for the selected knitting element
		/// </summary>
		private IKnittingElementItemViewModel knittingElementItemViewModel;

		/// <summary>
		/// Narrowing looks supported by the knitting element
		/// </summary>
		private IList<ShapeNarrowingLook> shapeNarrowingLooksInKe;

		/// <summary>
		/// Narrowing overlap widths supported by the knitting element
		/// </summary>
		private IList<ShapeOverlapWidthNarrowing> shapeNarrowingOverlapWidthsInKe;

		/// <summary>
		/// Widening overlap widths supported by the knitting element
		/// </summary>
		private IList<ShapeOverlapWidthWidening> shapeWideningOverlapWidthsInKe;

		/// <summary>
		/// Initializes a new instance of the <see cref="KeGlobalStateViewModel"/> class. 
		/// </summary>
		public KeGlobalStateViewModel()
		{
			// Subscribing first and calling UpdateKnittingElement last means the view model starts
			// from the current selection and then follows every later change. The commands below
			// must exist before that first update runs.
			globalStatus.DrawingAttributesChanged += OnGlobalStatusDrawingAttributesChanged;
			
			// The plain region images are 24x16 and the mirrored ones 38x16. Each bitmap is
			// created at the size its resource name states.
			AllNeedleRegionImage = ImageLibrary.LoadVectorGraphic("AllNeedleKe24x16").CreateBitmap(24, 16);
			AllNeedleMirroredRegionImage = ImageLibrary.LoadVectorGraphic("AllNeedleKeMirror38x16").CreateBitmap(38, 16);

			OneByOneTechnicRegionImage = ImageLibrary.LoadVectorGraphic("OneByOneLeftKe24x16").CreateBitmap(24, 16);
			OneByOneTechnicMirroredRegionImage = ImageLibrary.LoadVectorGraphic("OneByOneRightKeMirror38x16").CreateBitmap(38, 16);
			
			RegionIdOneByOneLeftCommand = new ActionCommand(OnRegionIdOneByOneLeftCommandExecute, OnRegionIdOneByOneLeftCommandCanExecute, true);
			RegionIdOneByOneRightCommand = new ActionCommand(OnRegionIdOneByOneRightCommandExecute, OnRegionIdOneByOneRightCommandCanExecute, true);

			RegionIdStandardLeftCommand = new ActionCommand(OnRegionIdStandardLeftCommandExecute, OnRegionIdStandardLeftCommandCanExecute, true);
			RegionIdStandardRightCommand = new ActionCommand(OnRegionIdStandardRightCommandExecute, OnRegionIdStandardRightCommandCanExecute, true);
			
			// The jacquard commands are ribbon commands so that their CanExecute receives a
			// checkable parameter and can show which picture side is active.
			JacquardFrontCommand = new ActionRibbonCommand(OnJacquardFrontCommandExecute, OnJacquardFrontCommandCanExecute, true);
			JacquardFrontCommand.ImageSourceSmall = SymbolId.JacquardPictureMarkFront.GetImageSource();
			JacquardRearCommand = new ActionRibbonCommand(OnJacquardRearCommandExecute, OnJacquardRearCommandCanExecute, true);
			JacquardRearCommand.ImageSourceSmall = SymbolId.JacquardPictureMarkRear.GetImageSource();
			JacquardFrontAndRearCommand = new ActionRibbonCommand(OnJacquardFrontAndRearCommandExecute, OnJacquardFrontAndRearCommandCanExecute, true);
			JacquardFrontAndRearCommand.ImageSourceSmall = SymbolId.JacquardPictureMarkFrontAndRear.GetImageSource();

			// Fills the view model and option lists from the drawing state as it is at
			// construction time.
			UpdateKnittingElement();
		}

		/// <summary>
		/// Gets the AllNeedleMirroredRegionImage to display on radio buttons
		/// </summary>
		public BitmapSource AllNeedleMirroredRegionImage { get; }

		/// <summary>
		/// Gets the AllNeedleRegionImage to display on radio buttons
		/// </summary>
		public BitmapSource AllNeedleRegionImage { get; }

		/// <summary>
		/// Gets the DrawingAttributeJacquard in Gs
		/// </summary>
		public IDrawingAttributeJacquard GsDrawingAttributeJacquard
		{
			get
			{
				object attributeValue;
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Jacquard, out attributeValue);
				return attributeValue as IDrawingAttributeJacquard;
			}
		}

		/// <summary>
		/// Gets the DrawingAttributeKnittingElement in Gs
		/// </summary>
		public IDrawingAttributeKnittingElement GsDrawingAttributeKnittingElement
		{
			get
			{
				IDrawingAttributeKnittingElement attributeValue;
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out attributeValue);

				// if the state is not set, check if there is a shape, otherwise jacquard selected
				if (attributeValue == null)
				{
					object tmpValue;
					globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out tmpValue);
					attributeValue = tmpValue as IDrawingAttributeShapeNeedleData;
				}

				// if the state is not set, check if there is a shape, otherwise jacquard selected
				if (attributeValue == null)
				{
					object tmpValue;
					globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Jacquard, out tmpValue);
					attributeValue = tmpValue as IDrawingAttributeJacquard;
				}

				return attributeValue;
			}
		}

		/// <summary>
		/// Gets the ShapeNeedleData in Gs
		/// </summary>
		public IDrawingAttributeShapeNeedleData GsDrawingAttributeShapeNeedleData
		{
			get
			{
				object attributeValue;
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out attributeValue);
				return attributeValue as IDrawingAttributeShapeNeedleData;
			}
		}

		/// <summary>
		/// Gets the KnittingElementHost in Gs
		/// </summary>
		public IKnittingElementHost GsKnittingElementHost
		{
			get
			{
				// query the knitting element state
				IDrawingAttributeKnittingElement attributeValue;
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out attributeValue);

				if (attributeValue != null)
				{
					// set knittind element state
					return attributeValue.KnittingElementHost;
				}

				// query the knitting element state, because it is not present in knitting element state, or create it
				object tmpValue;
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out tmpValue);

				// if the state is not set, check if there is a shape, otherwise jacquard selected
				var attributeValueShape = tmpValue as IDrawingAttributeShapeNeedleData;
				if (attributeValueShape != null)
				{
					// set knittind element state
					return attributeValueShape.KnittingElementHost;
				}

				// query the knitting element state, because it is not present in knitting element state, or create it
				globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Jacquard, out tmpValue);

				// if the state is not set, check if there is a jacquard, otherwise jacquard selected
				var attributeValueJacquard = tmpValue as IDrawingAttributeJacquard;
				if (attributeValueJacquard != null)
				{
					// set knittind element state
					return attributeValueJacquard.KnittingElementHost;
				}

				// Null when none of the three entries is set. Callers in this class check for null
				// before using the host.
				return null;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether COLOR_ALLOCATION should be displayed
		/// </summary>
		public bool IsColorAllocation
		{
			get
			{
				// Only when an item view model is selected. The element is cast to
				// ITableDataPresenter, so every selected element must implement it. True when at
				// least one color assignment table exists.
				return KnittingElementItemViewModel != null && KnittingElementItemViewModel.KnittingElement.Tables.Tables.OfType<ITableColorAssignment>().Any();
			}
		}

		/// <summary>
		/// Gets or sets the selected Knitting Element View Model
		/// </summary>
		public IKnittingElementItemViewModel KnittingElementItemViewModel
		{
			get
			{
				return knittingElementItemViewModel;
			}

			set
			{
				// The comparison goes through the getter and raises a change notification only
				// when the instance differs, so setting the same view model twice stays silent.
				if (KnittingElementItemViewModel != value)
				{
					knittingElementItemViewModel = value;
					OnAutoPropertyChanged();
				}
			}
		}
		
		#region Selected Knitting Element Specific Commands & Properties

		/// <summary>
		/// Gets the image for the mirrored one-by-one technic region
		/// </summary>
		public BitmapSource OneByOneTechnicMirroredRegionImage { get; }

		/// <summary>
		/// Gets the image for the non-mirrored one-by-one technic region
		/// </summary>
		public BitmapSource OneByOneTechnicRegionImage { get; }

		public ActionCommand RegionIdOneByOneLeftCommand { get; }

		public ActionCommand RegionIdOneByOneRightCommand { get; }

		public ActionCommand RegionIdStandardLeftCommand { get; }

		public ActionCommand RegionIdStandardRightCommand { get; }

		/// <summary>
		/// Gets the region of the current selected knitting element
		/// </summary>
		private Guid ActiveRegion
		{
			get
			{
				// Guid.Empty when no item view model is selected, so every region Execute then
				// sees a difference and proceeds to SetRegionizedKnittingElementInGlobalStatus.
				return KnittingElementItemViewModel?.ActiveRegionId ?? Guid.Empty;
			}
		}

		/// <summary>
		/// Cleanup of events.
		/// </summary>
		public override void Cleanup()
		{
			// Detaching here is required because the global status outlives this view model and
			// would otherwise keep it alive and keep calling UpdateKnittingElement.
			globalStatus.DrawingAttributesChanged -= OnGlobalStatusDrawingAttributesChanged;
			base.Cleanup();
		}

		/// <summary>
		/// When KE State in GS has been changed
		/// </summary>
		/// <param name="sender">The event source</param>
		/// <param name="e">The DrawingAttributeKind</param>
		private void OnGlobalStatusDrawingAttributesChanged(object sender, EventArgs<DrawingAttributeKind> e)
		{
			// Every kind of drawing attribute change triggers a full refresh; the kind carried in
			// the event is not inspected.
			UpdateKnittingElement();
		}

		#endregion

		#region CMD the RegionIds 

		/// <summary>
		/// Determines whether the specified argument can be be applied.
		/// Checks whether the knitting element on which it is applied has a corresponding region.
		/// </summary>
		/// <param name="obj">The argument (will not be used).</param>
		/// <returns>True if the command can be executed.</returns>
		private bool OnRegionIdOneByOneLeftCommandCanExecute(object obj)
		{
			// Enabled only when some entry in the drawing state carries a host and that host
			// offers the 1x1 left region.
			return GsKnittingElementHost != null && GsKnittingElementHost.IsRegionAvailable(KnittingElementRegions.RegionId1x1L1Left);
		}

		/// <summary>
		/// Executes one-by-one technic command
		/// </summary>
		private void OnRegionIdOneByOneLeftCommandExecute()
		{
			// has to be changed, otherwise nothing
			if (ActiveRegion != KnittingElementRegions.RegionId1x1L1Left)
			{
				// Skipping the call when the region is already active avoids rewriting the drawing
				// state and raising a change event for no change.
				SetRegionizedKnittingElementInGlobalStatus(KnittingElementRegions.RegionId1x1L1Left);
			}
		}

		/// <summary>
		/// Determines whether the specified argument can be be applied.
		/// Checks whether the knitting element on which it is applied has a corresponding region.
		/// </summary>
		/// <param name="obj">The argument (will not be used).</param>
		/// <returns>True if the command can be executed.</returns>
		private bool OnRegionIdOneByOneRightCommandCanExecute(object obj)
		{
			// Enabled only when a host exists and offers the 1x1 right region.
			return GsKnittingElementHost != null && GsKnittingElementHost.IsRegionAvailable(KnittingElementRegions.RegionId1x1L1Right);
		}

		/// <summary>
		/// Executes one-by-one Mirrored command
		/// </summary>
		private void OnRegionIdOneByOneRightCommandExecute()
		{
			// has to be changed, otherwise nothing
			if (ActiveRegion != KnittingElementRegions.RegionId1x1L1Right)
			{
				SetRegionizedKnittingElementInGlobalStatus(KnittingElementRegions.RegionId1x1L1Right);
			}
		}

		/// <summary>
		/// Determines whether the specified argument can be be applied.
		/// Checks whether the knitting element on which it is applied has a corresponding region.
		/// </summary>
		/// <param name="obj">The argument (will not be used).</param>
		/// <returns>True if the command can be executed.</returns>
		private bool OnRegionIdStandardLeftCommandCanExecute(object obj)
		{
			// Enabled only when a host exists and offers the standard left region.
			return GsKnittingElementHost != null && GsKnittingElementHost.IsRegionAvailable(KnittingElementRegions.RegionIdStandardLeft);
		}

		/// <summary>
		/// Executes All Needle command
		/// </summary>
		private void OnRegionIdStandardLeftCommandExecute()
		{
			// has to be changed, otherwise nothing
			if (ActiveRegion != KnittingElementRegions.RegionIdStandardLeft)
			{
				SetRegionizedKnittingElementInGlobalStatus(KnittingElementRegions.RegionIdStandardLeft);
			}
		}

		/// <summary>
		/// Determines whether the specified argument can be be applied.
		/// Checks whether the knitting element on which it is applied has a corresponding region.
		/// </summary>
		/// <param name="obj">The argument (will not be used).</param>
		/// <returns>True if the command can be executed.</returns>
		private bool OnRegionIdStandardRightCommandCanExecute(object obj)
		{
			// Enabled only when a host exists and offers the standard right region.
			return GsKnittingElementHost != null && GsKnittingElementHost.IsRegionAvailable(KnittingElementRegions.RegionIdStandardRight);
		}

		/// <summary>
		/// Executes All Needle Mirrored command
		/// </summary>
		private void OnRegionIdStandardRightCommandExecute()
		{
			// has to be changed, otherwise nothing
			if (ActiveRegion != KnittingElementRegions.RegionIdStandardRight)
			{
				SetRegionizedKnittingElementInGlobalStatus(KnittingElementRegions.RegionIdStandardRight);
			}
		}

		/// <summary>
		/// Set region in Global status
		/// </summary>
		/// <param name="regionGuid">New region</param>
		private void SetRegionizedKnittingElementInGlobalStatus(Guid regionGuid)
		{
			// element is not available so jacquard element is used -> invalidate current element
			if (!GsKnittingElementHost.IsRegionAvailable(regionGuid))
			{
				globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.KnittingElement);
				globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
				globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Jacquard);
				// When the requested region is not available on the current host, all three
				// selection entries are removed, so the drawing state ends up with no knitting
				// element selected at all rather than keeping the old region.
				return;
			}

			// change the active region
			GsKnittingElementHost.KnittingElement.MetaData.ActiveRegionId = regionGuid;

			// set the changed element to GS
			if (GsDrawingAttributeJacquard != null)
			{
				globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Jacquard, GsDrawingAttributeJacquard);
			}
			else if (GsDrawingAttributeShapeNeedleData != null)
			{
				globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
			}
			else
			{
				// GsDrawingAttributeKnittingElement is read again here after the region was
				// changed, so it resolves through the same fallback chain as before.
				globalStatus.DrawingAttributes.Add(DrawingAttributeKind.KnittingElement, GsDrawingAttributeKnittingElement);
			}
		}

		#endregion

		/// <summary>
		/// Update knitting element
		/// </summary>
		private void UpdateKnittingElement()
		{
			shapeNarrowingLooksInKe = null;
			shapeNarrowingOverlapWidthsInKe = null;
			shapeWideningOverlapWidthsInKe = null;

			// KnittingElement is not null
			if (GsKnittingElementHost != null)
			{
				// get KnittingElementItemViewModel
				var kevm = ViewModel.Factory.GetKnittingElementViewModel();

				KnittingElementItemViewModel = kevm.GetKnittingElementViewModel(GsKnittingElementHost.KnittingElement.MetaData.Key);
				if (KnittingElementItemViewModel == null)
				{
					KnittingElementItemViewModel = kevm.GetKnittingElementViewModel(GsKnittingElementHost.KnittingElement.MetaData.Id);
				}

				if (KnittingElementItemViewModel != null)
				{
					// get the ActiveRegion
					var ketvm = KnittingElementItemViewModel.ActiveRegionViewModel;

					// only format modules can be narrowed and widened
					if (ketvm.RegionizedKnittingElement.IsFormModule)
					{
						// Knitting Element
						shapeNarrowingLooksInKe = ketvm.KnittingElementNarrowingInfoViewModel.PossibleShapeNarrowingLook;
						shapeNarrowingOverlapWidthsInKe = ketvm.KnittingElementNarrowingInfoViewModel.PossibleShapeOverlapWidthNarrowing;
						shapeWideningOverlapWidthsInKe = ketvm.KnittingElementWideningInfoViewModel.PossibleShapeOverlapWidthWidening;
					}

					// jacquard
					if (KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.JacquardElement)
					{
						possibleJacquardPictureSides = ketvm.KnittingElementJacquardInfoViewModel.PossiblePictureSides;
					}
				}
			}
			else
			{
				// With no host, the selected view model is cleared.
				KnittingElementItemViewModel = null;
			}

			// Raised on every update, even when the selected view model did not change, because
			// the color assignment tables of the same element can differ after a drawing state
			// change.
			OnPropertyChanged(() => IsColorAllocation);
		}

		#region narrowing commands

		/// <summary>
		/// Defines the narrowing above auto command
		/// </summary>
		private ActionRibbonCommand narrowingAboveAutoCommand;

		/// <summary>
		/// Defines the narrowing above left command
		/// </summary>
		private ActionRibbonCommand narrowingAboveLeftCommand;

		/// <summary>
		/// Defines the narrowing above right command
		/// </summary>
		private ActionRibbonCommand narrowingAboveRightCommand;

		/// <summary>
		/// Defines the narrowing cover width #1 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth1Command;

		/// <summary>
		/// Defines the narrowing cover width #2 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth2Command;

		/// <summary>
		/// Defines the narrowing cover width #3 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth3Command;

		/// <summary>
		/// Defines the narrowing cover width #4 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth4Command;

		/// <summary>
		/// Defines the narrowing cover width #5 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth5Command;

		/// <summary>
		/// Defines the narrowing cover width #6 command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidth6Command;

		/// <summary>
		/// Defines the narrowing cover width auto command
		/// </summary>
		private ActionRibbonCommand narrowingCoverWidthAutoCommand;

		/// <summary>
		/// Defines the narrowing underneath auto command
		/// </summary>
		private ActionRibbonCommand narrowingUnderneathAutoCommand;

		/// <summary>
		/// Defines the narrowing underneath left command
		/// </summary>
		private ActionRibbonCommand narrowingUnderneathLeftCommand;

		/// <summary>
		/// Defines the narrowing underneath right command
		/// </summary>
		private ActionRibbonCommand narrowingUnderneathRightCommand;

		/// <summary>
		/// Gets or sets the narrowing above auto command
		/// </summary>
		public ActionRibbonCommand NarrowingAboveAutoCommand
		{
			get
			{
				// Commands are built on first read. A value assigned through the setter replaces
				// the lazily built one and is returned from then on.
				if (narrowingAboveAutoCommand == null)
				{
					narrowingAboveAutoCommand = new ActionRibbonCommand(NarrowingAboveAutoCommand_Executed, NarrowingAboveAutoCommand_CanExecute, true);
					narrowingAboveAutoCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingAboveToolwin16").CreateBitmap(16, 16);
					// The key repeats the resource name of the loaded image, so the image can also
					// be found by name.
					narrowingAboveAutoCommand.ImageSourceSmallKey = "NarrowingAboveToolwin16";
				}

				return narrowingAboveAutoCommand;
			}

			set
			{
				narrowingAboveAutoCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing above left command
		/// </summary>
		public ActionRibbonCommand NarrowingAboveLeftCommand
		{
			get
			{
				if (narrowingAboveLeftCommand == null)
				{
					narrowingAboveLeftCommand = new ActionRibbonCommand(NarrowingAboveLeftCommand_Executed, NarrowingAboveLeftCommand_CanExecute, true);
					narrowingAboveLeftCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingAboveLeftToolwin16").CreateBitmap(16, 16);
					narrowingAboveLeftCommand.ImageSourceSmallKey = "NarrowingAboveLeftToolwin16";
				}

				return narrowingAboveLeftCommand;
			}

			set
			{
				narrowingAboveLeftCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing above right command
		/// </summary>
		public ActionRibbonCommand NarrowingAboveRightCommand
		{
			get
			{
				if (narrowingAboveRightCommand == null)
				{
					narrowingAboveRightCommand = new ActionRibbonCommand(NarrowingAboveRightCommand_Executed, NarrowingAboveRightCommand_CanExecute, true);
					narrowingAboveRightCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingAboveRightToolwin16").CreateBitmap(16, 16);
					narrowingAboveRightCommand.ImageSourceSmallKey = "NarrowingAboveRightToolwin16";
				}

				return narrowingAboveRightCommand;
			}

			set
			{
				narrowingAboveRightCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #1 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth1Command
		{
			get
			{
				if (narrowingCoverWidth1Command == null)
				{
					// The cover width commands get no image. Their appearance has to come from the
					// ribbon definition.
					narrowingCoverWidth1Command = new ActionRibbonCommand(NarrowingCoverWidth1Command_Executed, NarrowingCoverWidth1Command_CanExecute, true);
				}

				return narrowingCoverWidth1Command;
			}

			set
			{
				narrowingCoverWidth1Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #2 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth2Command
		{
			get
			{
				if (narrowingCoverWidth2Command == null)
				{
					narrowingCoverWidth2Command = new ActionRibbonCommand(NarrowingCoverWidth2Command_Executed, NarrowingCoverWidth2Command_CanExecute, true);
				}

				return narrowingCoverWidth2Command;
			}

			set
			{
				narrowingCoverWidth2Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #3 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth3Command
		{
			get
			{
				if (narrowingCoverWidth3Command == null)
				{
					narrowingCoverWidth3Command = new ActionRibbonCommand(NarrowingCoverWidth3Command_Executed, NarrowingCoverWidth3Command_CanExecute, true);
				}

				return narrowingCoverWidth3Command;
			}

			set
			{
				narrowingCoverWidth3Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #4 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth4Command
		{
			get
			{
				if (narrowingCoverWidth4Command == null)
				{
					narrowingCoverWidth4Command = new ActionRibbonCommand(NarrowingCoverWidth4Command_Executed, NarrowingCoverWidth4Command_CanExecute, true);
				}

				return narrowingCoverWidth4Command;
			}

			set
			{
				narrowingCoverWidth4Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #5 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth5Command
		{
			get
			{
				if (narrowingCoverWidth5Command == null)
				{
					narrowingCoverWidth5Command = new ActionRibbonCommand(NarrowingCoverWidth5Command_Executed, NarrowingCoverWidth5Command_CanExecute, true);
				}

				return narrowingCoverWidth5Command;
			}

			set
			{
				narrowingCoverWidth5Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width #6 command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidth6Command
		{
			get
			{
				if (narrowingCoverWidth6Command == null)
				{
					narrowingCoverWidth6Command = new ActionRibbonCommand(NarrowingCoverWidth6Command_Executed, NarrowingCoverWidth6Command_CanExecute, true);
				}

				return narrowingCoverWidth6Command;
			}

			set
			{
				narrowingCoverWidth6Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing cover width auto command
		/// </summary>
		public ActionRibbonCommand NarrowingCoverWidthAutoCommand
		{
			get
			{
				if (narrowingCoverWidthAutoCommand == null)
				{
					narrowingCoverWidthAutoCommand = new ActionRibbonCommand(NarrowingCoverWidthAutoCommand_Executed, NarrowingCoverWidthAutoCommand_CanExecute, true);
				}

				return narrowingCoverWidthAutoCommand;
			}

			set
			{
				narrowingCoverWidthAutoCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing underneath auto command
		/// </summary>
		public ActionRibbonCommand NarrowingUnderneathAutoCommand
		{
			get
			{
				if (narrowingUnderneathAutoCommand == null)
				{
					narrowingUnderneathAutoCommand = new ActionRibbonCommand(NarrowingUnderneathAutoCommand_Executed, NarrowingUnderneathAutoCommand_CanExecute, true);
					narrowingUnderneathAutoCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingUnderneathToolwin16").CreateBitmap(16, 16);
					narrowingUnderneathAutoCommand.ImageSourceSmallKey = "NarrowingUnderneathToolwin16";
				}

				return narrowingUnderneathAutoCommand;
			}

			set
			{
				narrowingUnderneathAutoCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing underneath left command
		/// </summary>
		public ActionRibbonCommand NarrowingUnderneathLeftCommand
		{
			get
			{
				if (narrowingUnderneathLeftCommand == null)
				{
					narrowingUnderneathLeftCommand = new ActionRibbonCommand(NarrowingUnderneathLeftCommand_Executed, NarrowingUnderneathLeftCommand_CanExecute, true);
					narrowingUnderneathLeftCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingUnderneathLeftToolwin16").CreateBitmap(16, 16);
					narrowingUnderneathLeftCommand.ImageSourceSmallKey = "NarrowingUnderneathLeftToolwin16";
				}

				return narrowingUnderneathLeftCommand;
			}

			set
			{
				narrowingUnderneathLeftCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the narrowing underneath right command
		/// </summary>
		public ActionRibbonCommand NarrowingUnderneathRightCommand
		{
			get
			{
				if (narrowingUnderneathRightCommand == null)
				{
					narrowingUnderneathRightCommand = new ActionRibbonCommand(NarrowingUnderneathRightCommand_Executed, NarrowingUnderneathRightCommand_CanExecute, true);
					narrowingUnderneathRightCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("NarrowingUnderneathRightToolwin16").CreateBitmap(16, 16);
					narrowingUnderneathRightCommand.ImageSourceSmallKey = "NarrowingUnderneathRightToolwin16";
				}

				return narrowingUnderneathRightCommand;
			}

			set
			{
				narrowingUnderneathRightCommand = value;
			}
		}

		/// <summary>
		/// Checks whether the narrowing above auto command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingAboveAutoCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				// Checked only for a straight stepping direction with the Above look. A left or
				// right Above setting leaves this entry unchecked and checks the matching left or
				// right entry instead.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.Automatic && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Overlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// needs an update, because can be changed
				if (KnittingElementItemViewModel != null)
				{
					// For flying technic this entry is always unchecked and disabled. For any
					// other element with a selected view model it is enabled without consulting
					// the supported looks list.
					bool isFlyingTechnic = (KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.FlyingTechnic);
					if (isFlyingTechnic)
					{
						ribbonParameter.IsChecked = false;
					}

					return !isFlyingTechnic;
				}
			}

			// Reached when no ribbon parameter was passed or no item view model is selected. Then
			// the supported looks list alone decides, and a null list disables the command.
			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Overlying);
		}

		/// <summary>
		/// Executes the narrowing above auto command.
		/// </summary>
		private void NarrowingAboveAutoCommand_Executed()
		{
			// The stepping direction is set first and the look is applied on top of the result, so
			// both parts change in one CheckAndSetShapeFlags call. Requires shape needle data to
			// be present in the drawing state.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.Automatic), ShapeNarrowingLook.Overlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing above left command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingAboveLeftCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.ToLeft && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Overlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// special handling added for flying technic
				var shapeNeedleData = GsDrawingAttributeShapeNeedleData;
				// For flying technic, a straight Above setting is turned into left Above as soon
				// as the ribbon queries this command. Because straight is disabled for flying
				// technic, the element never keeps a straight Above look.
				if (shapeNeedleData?.KnittingElementHost != null && KnittingElementItemViewModel != null && KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.FlyingTechnic)
				{
					// change narrowing above straight to left on the fly
					if (shapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Overlying && shapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.Automatic)
					{
						// This writes to the drawing state from inside CanExecute. The write
						// raises a change event and leads to a new query, but the condition is
						// false afterwards, so the rewrite happens only once.
						NarrowingAboveLeftCommand_Executed();
					}
				}
			}

			// Unlike the auto variant, the supported looks list decides here even for flying
			// technic.
			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Overlying);
		}

		/// <summary>
		/// Executes the narrowing above left command.
		/// </summary>
		private void NarrowingAboveLeftCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToLeft), ShapeNarrowingLook.Overlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing above right command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingAboveRightCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.ToRight && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Overlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Enabled when the element supports the Above look, whatever the current stepping
			// direction is.
			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Overlying);
		}

		/// <summary>
		/// Executes the narrowing above right command.
		/// </summary>
		private void NarrowingAboveRightCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToRight), ShapeNarrowingLook.Overlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #1 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth1Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				// Each cover width entry is checked only when the stored narrowing overlap width
				// equals exactly its own value, so at most one of them is checked at a time.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.One;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Enabled only when the form module lists this width. The list is null until a form
			// module has been selected.
			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.One);
		}

		/// <summary>
		/// Executes the narrowing cover width #1 command.
		/// </summary>
		private void NarrowingCoverWidth1Command_Executed()
		{
			// Only the overlap width bits are changed; the look and stepping direction in the same
			// flags stay as they were.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.One));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #2 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth2Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Two;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.Two);
		}

		/// <summary>
		/// Executes the narrowing cover width #2 command.
		/// </summary>
		private void NarrowingCoverWidth2Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Two));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #3 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth3Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Three;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.Three);
		}

		/// <summary>
		/// Executes the narrowing cover width #3 command.
		/// </summary>
		private void NarrowingCoverWidth3Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Three));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #4 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth4Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Four;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.Four);
		}

		/// <summary>
		/// Executes the narrowing cover width #4 command.
		/// </summary>
		private void NarrowingCoverWidth4Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Four));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #5 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth5Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Five;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.Five);
		}

		/// <summary>
		/// Executes the narrowing cover width #5 command.
		/// </summary>
		private void NarrowingCoverWidth5Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Five));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width #6 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidth6Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Six;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			return shapeNarrowingOverlapWidthsInKe != null && shapeNarrowingOverlapWidthsInKe.Contains(ShapeOverlapWidthNarrowing.Six);
		}

		/// <summary>
		/// Executes the narrowing cover width #6 command.
		/// </summary>
		private void NarrowingCoverWidth6Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Six));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing cover width auto command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingCoverWidthAutoCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				// Checked when the stored narrowing overlap width is Auto.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.Automatic;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// no flying technic
			var keView = KnittingElementItemViewModel;
			// Auto cover width does not depend on the supported widths list. It is enabled with no
			// selected item view model and disabled only for flying technic.
			return keView == null || keView.KnittingElementType != KnittingElementTypes.FlyingTechnic;
		}

		/// <summary>
		/// Executes the narrowing cover width auto command.
		/// </summary>
		private void NarrowingCoverWidthAutoCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthNarrowing.Automatic));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing underneath auto command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingUnderneathAutoCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				// Checked only for straight stepping with the Behind look, which this ribbon
				// labels as underneath.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.Automatic && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Underlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// needs an update, because can be changed
				if (KnittingElementItemViewModel != null)
				{
					// As with Above auto, flying technic unchecks and disables the straight Behind
					// entry.
					bool isFlyingTechnic = (KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.FlyingTechnic);
					if (isFlyingTechnic)
					{
						ribbonParameter.IsChecked = false;
					}

					return !isFlyingTechnic;
				}
			}

			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Underlying);
		}

		/// <summary>
		/// Executes the narrowing underneath auto command.
		/// </summary>
		private void NarrowingUnderneathAutoCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.Automatic), ShapeNarrowingLook.Underlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing underneath left command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingUnderneathLeftCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.ToLeft && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Underlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// special handling added for flying technic
				var shapeNeedleData = GsDrawingAttributeShapeNeedleData;
				// For flying technic, a straight Behind setting is turned into left Behind when
				// the ribbon queries this command, the same way as for the Above look.
				if (shapeNeedleData?.KnittingElementHost != null && KnittingElementItemViewModel != null && KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.FlyingTechnic)
				{
					// change narrowing underneath straight to left on the fly
					if (shapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Underlying && shapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.Automatic)
					{
						NarrowingUnderneathLeftCommand_Executed();
					}
				}
			}

			// Enabled when the element supports the Behind look.
			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Underlying);
		}

		/// <summary>
		/// Executes the narrowing underneath left command
		/// </summary>
		private void NarrowingUnderneathLeftCommand_Executed()
		{
			// The stepping direction is set before the look, in one flags update.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToLeft), ShapeNarrowingLook.Underlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the narrowing underneath right command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool NarrowingUnderneathRightCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingSteppingDirection() == ShapeSteppingDirection.ToRight && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetNarrowingLook() == ShapeNarrowingLook.Underlying;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Right Behind has no flying technic handling; only the supported looks list decides.
			return shapeNarrowingLooksInKe != null && shapeNarrowingLooksInKe.Contains(ShapeNarrowingLook.Underlying);
		}

		/// <summary>
		/// Executes the narrowing underneath right command
		/// </summary>
		private void NarrowingUnderneathRightCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetNarrowingLook(ShapeFlagsEncoder.SetNarrowingSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToRight), ShapeNarrowingLook.Underlying));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		#endregion

		#region jacquard picture ribbon commands

		/// <summary>
		/// Gets the command to switch picture side to front and rear.
		/// </summary>
		public ActionRibbonCommand JacquardFrontAndRearCommand { get; }

		/// <summary>
		/// Gets the command to switch picture side to front.
		/// </summary>
		public ActionRibbonCommand JacquardFrontCommand { get; }

		/// <summary>
		/// Gets the command to switch picture side to rear.
		/// </summary>
		public ActionRibbonCommand JacquardRearCommand { get; }

		/// <summary>
		/// All picture sides supported by Knitting element.
		/// </summary>
		private IList<JacquardPictureSide> possibleJacquardPictureSides = new List<JacquardPictureSide>();

		/// <summary>
		/// Check whether the jacquard picture side is available and whether it is selected.
		/// </summary>
		/// <param name="pictureSide">The desired side.</param>
		/// <param name="isChecked">True if the specified picture side is selected, false otherwise.</param>
		/// <param name="canExecute">True if the specified picture side side is allowed, false otherwise.</param>
		private void CheckPictureSide(JacquardPictureSide pictureSide, out bool isChecked, out bool canExecute)
		{
			isChecked = false;
			canExecute = false;	// don't allow anything unless Jacquard picture side can be applied

			// The jacquard entry must also be a knitting element attribute with a host, otherwise
			// both outputs stay false.
			var currentJacquard = GsDrawingAttributeJacquard as IDrawingAttributeKnittingElement;
			if (currentJacquard?.KnittingElementHost != null)
			{
				canExecute = possibleJacquardPictureSides.Contains(pictureSide);
				// A side counts as checked only when it is also allowed, so a stored side that the
				// element does not support shows no check.
				isChecked = canExecute && GsDrawingAttributeJacquard.PictureSide == pictureSide;
			}
		}

		#region method for CMD.JacquardFrontAndRear

		/// <summary>
		/// Checks whether the CMD_JacquardFrontAndRear command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool OnJacquardFrontAndRearCommandCanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				// With a ribbon parameter, the result depends on the side being supported and a
				// jacquard with a host being selected.
				CheckPictureSide(JacquardPictureSide.FrontAndBack, out var isChecked, out var canExecute);
				ribbonParameter.IsChecked = isChecked;
				ribbonParameter.Handled = true;	// prevent execution of command when jacquard picture side not selectable

				return canExecute;
			}

			// Without a ribbon parameter the command reports it can execute, even when no jacquard
			// is selected.
			return true;
		}

		/// <summary>
		/// Executes CMD_JacquardFrontAndRear command
		/// </summary>
		private void OnJacquardFrontAndRearCommandExecute()
		{
			// Requires a jacquard entry in the drawing state. The side is set on the stored
			// object, and re-adding it below raises the change event.
			GsDrawingAttributeJacquard.PictureSide = JacquardPictureSide.FrontAndBack;

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Jacquard, GsDrawingAttributeJacquard);
		}

		#endregion method for CMD.JacquardFrontAndRear

		#region method for CMD.JacquardFront

		/// <summary>
		/// Checks whether the CMD_JacquardFront command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool OnJacquardFrontCommandCanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				// Same rule as front and rear, applied to the front side.
				CheckPictureSide(JacquardPictureSide.Front, out var isChecked, out var canExecute);
				ribbonParameter.IsChecked = isChecked;
				ribbonParameter.Handled = true; // prevent execution of command when jacquard picture side not selectable

				return canExecute;
			}

			// Without a ribbon parameter the command reports it can execute.
			return true;
		}

		/// <summary>
		/// Executes CMD_JacquardFront command
		/// </summary>
		private void OnJacquardFrontCommandExecute()
		{
			// Requires a jacquard entry in the drawing state.
			GsDrawingAttributeJacquard.PictureSide = JacquardPictureSide.Front;

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Jacquard, GsDrawingAttributeJacquard);
		}

		#endregion method for CMD.JacquardFront

		#region method for CMD.JacquardRear

		/// <summary>
		/// Checks whether the CMD_JacquardRear command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool OnJacquardRearCommandCanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				// Same rule as front and rear, applied to the rear side.
				CheckPictureSide(JacquardPictureSide.Back, out var isChecked, out var canExecute);
				ribbonParameter.IsChecked = isChecked;
				ribbonParameter.Handled = true; // prevent execution of command when jacquard picture side not selectable

				return canExecute;
			}

			// Without a ribbon parameter the command reports it can execute.
			return true;
		}

		/// <summary>
		/// Executes CMD_JacquardRear command
		/// </summary>
		private void OnJacquardRearCommandExecute()
		{
			// Requires a jacquard entry in the drawing state.
			GsDrawingAttributeJacquard.PictureSide = JacquardPictureSide.Back;

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Jacquard, GsDrawingAttributeJacquard);
		}

		#endregion method for CMD.JacquardRear

		#endregion

		#region widening commands

		/// <summary>
		/// Defines the widening auto command
		/// </summary>
		private ActionRibbonCommand wideningAutoCommand;

		/// <summary>
		/// Defines the widening cover width #1 command
		/// </summary>
		private ActionRibbonCommand wideningCoverWidth1Command;

		/// <summary>
		/// Defines the widening cover width #2 command
		/// </summary>
		private ActionRibbonCommand wideningCoverWidth2Command;

		/// <summary>
		/// Defines the widening cover width auto command
		/// </summary>
		private ActionRibbonCommand wideningCoverWidthAutoCommand;

		/// <summary>
		/// Defines the widening left command
		/// </summary>
		private ActionRibbonCommand wideningLeftCommand;

		/// <summary>
		/// Defines the widening right command
		/// </summary>
		private ActionRibbonCommand wideningRightCommand;

		/// <summary>
		/// Gets or sets the widening auto command
		/// </summary>
		public ActionRibbonCommand WideningAutoCommand
		{
			get
			{
				if (wideningAutoCommand == null)
				{
					wideningAutoCommand = new ActionRibbonCommand(WideningAutoCommand_Executed, WideningAutoCommand_CanExecute, true);
					wideningAutoCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("WideningToolwin16").CreateBitmap(16, 16);
					wideningAutoCommand.ImageSourceSmallKey = "WideningToolwin16";
				}

				return wideningAutoCommand;
			}

			set
			{
				wideningAutoCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the widening left command
		/// </summary>
		public ActionRibbonCommand WideningLeftCommand
		{
			get
			{
				if (wideningLeftCommand == null)
				{
					wideningLeftCommand = new ActionRibbonCommand(WideningLeftCommand_Executed, WideningLeftCommand_CanExecute, true);
					wideningLeftCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("WideningLeftToolwin16").CreateBitmap(16, 16);
					wideningLeftCommand.ImageSourceSmallKey = "WideningLeftToolwin16";
				}

				return wideningLeftCommand;
			}

			set
			{
				wideningLeftCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the widening right command
		/// </summary>
		public ActionRibbonCommand WideningRightCommand
		{
			get
			{
				if (wideningRightCommand == null)
				{
					wideningRightCommand = new ActionRibbonCommand(WideningRightCommand_Executed, WideningRightCommand_CanExecute, true);
					wideningRightCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("WideningRightToolwin16").CreateBitmap(16, 16);
					wideningRightCommand.ImageSourceSmallKey = "WideningRightToolwin16";
				}

				return wideningRightCommand;
			}

			set
			{
				wideningRightCommand = value;
			}
		}

		/// <summary>
		/// Gets or sets the widening cover width #1 command
		/// </summary>
		public ActionRibbonCommand WideningCoverWidth1Command
		{
			get
			{
				if (wideningCoverWidth1Command == null)
				{
					wideningCoverWidth1Command = new ActionRibbonCommand(WideningCoverWidth1Command_Executed, WideningCoverWidth1Command_CanExecute, true);
				}

				return wideningCoverWidth1Command;
			}

			set
			{
				wideningCoverWidth1Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the widening cover width #2 command
		/// </summary>
		public ActionRibbonCommand WideningCoverWidth2Command
		{
			get
			{
				if (wideningCoverWidth2Command == null)
				{
					wideningCoverWidth2Command = new ActionRibbonCommand(WideningCoverWidth2Command_Executed, WideningCoverWidth2Command_CanExecute, true);
				}

				return wideningCoverWidth2Command;
			}

			set
			{
				wideningCoverWidth2Command = value;
			}
		}

		/// <summary>
		/// Gets or sets the widening cover width auto command
		/// </summary>
		public ActionRibbonCommand WideningCoverWidthAutoCommand
		{
			get
			{
				if (wideningCoverWidthAutoCommand == null)
				{
					wideningCoverWidthAutoCommand = new ActionRibbonCommand(WideningCoverWidthAutoCommand_Executed, WideningCoverWidthAutoCommand_CanExecute, true);
				}

				return wideningCoverWidthAutoCommand;
			}

			set
			{
				wideningCoverWidthAutoCommand = value;
			}
		}

		/// <summary>
		/// Checks whether the widening auto command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningAutoCommand_CanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				// Widening has no look, so only the stepping direction decides the check state.
				// Straight is shown as auto.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningSteppingDirection() == ShapeSteppingDirection.Automatic;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// needs an update, because can be changed
				if (KnittingElementItemViewModel != null)
				{
					// For beehive nep production, straight widening is unchecked and disabled. For
					// other elements with a selected view model it is enabled.
					bool isBeehiveNepProduction = (KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.BeehiveNepProduction);

					if (isBeehiveNepProduction)
					{
						ribbonParameter.IsChecked = false;
					}

					return !isBeehiveNepProduction;
				}
			}

			// Unlike the narrowing looks, widening directions have no supported list, so this
			// command is enabled whenever the beehive rule does not apply.
			return true;
		}

		/// <summary>
		/// Executes the widening auto command.
		/// </summary>
		private void WideningAutoCommand_Executed()
		{
			// Only the widening stepping direction changes; the widening overlap width is kept.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.Automatic));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the widening left command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningLeftCommand_CanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningSteppingDirection() == ShapeSteppingDirection.ToLeft;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;

				// special handling added for beehive nep production
				var shapeNeedleData = GsDrawingAttributeShapeNeedleData;
				// For beehive nep production, a straight widening direction is changed to left as
				// soon as the ribbon queries this command. The rewrite runs only once, because the
				// condition no longer holds after it.
				if (shapeNeedleData?.KnittingElementHost != null && KnittingElementItemViewModel != null && KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.BeehiveNepProduction)
				{
					// change widening straight to left on the fly
					if (shapeNeedleData.ShapeFlags.GetWideningSteppingDirection() == ShapeSteppingDirection.Automatic)
					{
						WideningLeftCommand_Executed();
					}
				}
			}

			// Enabled only when shape needle data is present in the drawing state; the beehive
			// handling above only rewrites the stored flags.
			return GsDrawingAttributeShapeNeedleData != null;
		}

		/// <summary>
		/// Executes the widening left command
		/// </summary>
		private void WideningLeftCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToLeft));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the widening right command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningRightCommand_CanExecute(object obj)
		{
			var ribbonParameter = obj as ICheckableCommandParameter;
			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningSteppingDirection() == ShapeSteppingDirection.ToRight;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Enabled only when shape needle data is present in the drawing state.
			return GsDrawingAttributeShapeNeedleData != null;
		}

		/// <summary>
		/// Executes the widening right command
		/// </summary>
		private void WideningRightCommand_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningSteppingDirection(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeSteppingDirection.ToRight));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the widening cover width #1 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningCoverWidth1Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				// Checked only when the stored widening overlap width is exactly width 1.
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningOverlapWidth() == ShapeOverlapWidthWidening.One;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Enabled only when the form module lists this widening width. The list is null until
			// a form module has been selected.
			return shapeWideningOverlapWidthsInKe != null && shapeWideningOverlapWidthsInKe.Contains(ShapeOverlapWidthWidening.One);
		}

		/// <summary>
		/// Executes the widening cover width #1 command.
		/// </summary>
		private void WideningCoverWidth1Command_Executed()
		{
			// Only the widening overlap width bits change.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthWidening.One));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the widening cover width #2 command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningCoverWidth2Command_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningOverlapWidth() == ShapeOverlapWidthWidening.Two;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// Enabled only when the form module lists widening width 2.
			return shapeWideningOverlapWidthsInKe != null && shapeWideningOverlapWidthsInKe.Contains(ShapeOverlapWidthWidening.Two);
		}

		/// <summary>
		/// Executes the widening cover width #2 command.
		/// </summary>
		private void WideningCoverWidth2Command_Executed()
		{
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthWidening.Two));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		/// <summary>
		/// Checks whether the widening cover width auto command can be executed.
		/// </summary>
		/// <param name="obj">The command argument.</param>
		/// <returns>True if command can be executed, otherwise false.</returns>
		private bool WideningCoverWidthAutoCommand_CanExecute(object obj)
		{
			// sets the arrow value of the checkable command
			var ribbonParameter = obj as ICheckableCommandParameter;

			if (ribbonParameter != null)
			{
				ribbonParameter.IsChecked = GsDrawingAttributeShapeNeedleData != null && GsDrawingAttributeShapeNeedleData.ShapeFlags.GetWideningOverlapWidth() == ShapeOverlapWidthWidening.Automatic;

				// Do not allow the command execution switching to an invalid element
				ribbonParameter.Handled = true;
			}

			// no beehive nep production
			var keView = KnittingElementItemViewModel;
			// Auto widening cover width ignores the supported widths list. It is enabled with no
			// selected view model and disabled only for beehive nep production.
			return keView == null || keView.KnittingElementType != KnittingElementTypes.BeehiveNepProduction;
		}

		/// <summary>
		/// Executes the widening cover width auto command.
		/// </summary>
		private void WideningCoverWidthAutoCommand_Executed()
		{
			// Requires shape needle data in the drawing state. Re-adding it raises the change
			// event.
			GsDrawingAttributeShapeNeedleData.CheckAndSetShapeFlags(ShapeFlagsEncoder.SetWideningOverlapWidth(GsDrawingAttributeShapeNeedleData.ShapeFlags, ShapeOverlapWidthWidening.Automatic));

			// update GlobalStatus
			globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, GsDrawingAttributeShapeNeedleData);
		}

		#endregion
	}
}
