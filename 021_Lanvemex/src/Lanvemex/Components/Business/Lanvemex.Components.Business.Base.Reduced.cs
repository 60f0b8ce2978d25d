/*
 * Declares only interfaces and enums for the business layer, so behaviour lives in the
 * implementing classes and these declarations fix signatures, default arguments and enum numbers.
 * The interfaces cover validation rules, a card loader with a change event, colour reduction,
 * dithering and assignment, delocalising exports, drawing attribute sets, editor and
 * expanded-state tracking, jacquard and fabric-piece editing, deployment copying and file import
 * and export. DrawingAttributeKind links several of them: it keys IDictionaryDrawingAttributes,
 * whose untyped values come back through its TryGetValue overloads. Where an enum assigns numbers
 * explicitly they hold regardless of order; where it does not, declaration order sets them, so
 * inserting a member renumbers those after it.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Business.TypeDefinition;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Business
{
	/// <summary>
	/// GuidAttribute makes Type.GUID return this fixed value instead of a generated one; a second
	/// type carrying the same GUID could not be told apart by it, so a new interface needs a newly
	/// generated GUID rather than a copied one.
	/// </summary>
	[Guid("80F1DA9C-C637-4A91-B6DD-C10EC3B54304")]
	public interface IBannedStringRule : IValidationRule
	{

		#region properties

		/// <summary>
		/// The setter lets the banned characters change after the rule is built, so two validations
		/// with the same rule object can use different sets.
		/// </summary>
		string BannedChars { get; set; }

		#endregion

	}

	/// <summary>
	/// ICardLoader derives from IDisposable, so the code that owns an instance must dispose it once
	/// it is no longer needed.
	/// </summary>
	[Guid("1C5BECE9-FB95-4B28-A1E8-2C204C4B81E3")]
	[Singleton]
	public interface ICardLoader : IDisposable
	{

		#region properties

		bool IsAvailable { get; }
		/// <summary>
		/// CoinsAvailable and SerialNumber have getters only, so nothing outside the loader can set
		/// them; a listener that keeps its own copy refreshes it from CardChanged rather than
		/// relying on a one-time read.
		/// </summary>
		int CoinsAvailable { get; }

		int SerialNumber { get; }

		#endregion

		#region events

		/// <summary>
		/// Raised when the serial number or the coins change; the arguments carry both.
		/// </summary>
		event EventHandler<EventArgs<int, int>> CardChanged;

		#endregion

		#region methods

		/// <summary>
		/// statePerBlock is an out parameter, so an implementation has to assign it on every return
		/// path, a false result included, and a caller can read it whichever bool comes back.
		/// </summary>
		bool VerifyChargeCode( string code, out bool[] statePerBlock);

		/// <summary>
		/// Charge reports its outcome as a SmartcardChargeError value, unlike the bool of
		/// VerifyChargeCode, so a caller compares against specific error values to tell the
		/// outcomes apart.
		/// </summary>
		SmartcardChargeError Charge(string code);

		bool CheckIfCardAvailable();

		#endregion

	}

	[Guid("615858F0-28A0-4B9D-B737-9AC46C9B5F0D")]
	public interface IColorAssignment
	{

		#region methods

		/// <summary>
		/// Both assign methods take two Key16 values, then an index and the table data, and report
		/// success as bool; because the two keys share one type, swapping them still compiles, so
		/// the parameter order, source key first and assigned colour second, is the only thing that
		/// keeps them apart.
		/// </summary>
		bool AssignMultiSystemColor(Lanvemex.Components.Data.Key16 multiSystemColorKey, Lanvemex.Components.Data.Key16 toAssignedColorKey, int index, Lanvemex.Components.Data.PatternData.Tables.ITableData tableData);

		bool AssignPlatingColor(Lanvemex.Components.Data.Key16 platingColorKey, Lanvemex.Components.Data.Key16 toAssignedColorKey, int index, Lanvemex.Components.Data.PatternData.Tables.ITableData tableData);

		#endregion

	}

	public interface IColorDitherer
	{

		#region methods

		/// <summary>
		/// BitmapSource is a WPF Freezable, so an image created on one thread can be read on
		/// another only once frozen; colorMap, keyed by Color, holds at most one PatternColorDetail
		/// per distinct colour, and progressAction receives a double and an int.
		/// </summary>
		BitmapSource GetDitheredImage(BitmapSource image, Dictionary<Color, PatternColorDetail> colorMap, Action<double, int> progressAction, bool isOriginalColor);

		#endregion

	}

	public interface IColorReducer
	{

		#region methods

		/// <summary>
		/// totalColors is an IList of pairs rather than a dictionary, so it keeps the caller's
		/// order and its type does not stop the same Color from appearing twice; the returned
		/// Dictionary holds exactly one target Color per key Color.
		/// </summary>
		Dictionary<Color, Color> GetReducedColorMap(int colorCount, IList<KeyValuePair<Color, int>> totalColors, Action<double, int> progressAction);

		#endregion

	}

	public interface ICube
	{

		#region properties

		/// <summary>
		/// ColorInfos has the same IList&lt;KeyValuePair&lt;Color, int&gt;&gt; type as
		/// IColorReducer's totalColors parameter, so a cube's list can be handed to
		/// GetReducedColorMap without conversion.
		/// </summary>
		IList<KeyValuePair<Color, int>> ColorInfos { get; }

		Color CubeColor { get; }

		#endregion

		#region methods

		/// <summary>
		/// Split hands back both parts through out parameters, so an implementation must assign
		/// cube1 and cube2 on every path, even where one of them ends up null.
		/// </summary>
		void Split(out ICube cube1, out ICube cube2);

		#endregion

	}

	[Guid("ACB39336-B0EB-4BD6-B441-4753194429E2")]
	public interface IDelocalizer
	{

		#region methods

		/// <summary>
		/// The five export methods each deliver their result through an out parameter rather than a
		/// return value; [NotNull] from JetBrains.Annotations only informs static analysis and adds
		/// no runtime check, so a null argument still reaches the implementation.
		/// </summary>
		void ExportKnittingElement([NotNull] Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementHost knittingElementHost, out Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData newKnittingElementData);
		void ExportKnittingElement([NotNull] Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData knittingElement, out Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData newKnittingElementData);
		void ExportPatternElement([NotNull] Lanvemex.Components.Data.PatternData.PatternElement.IPatternElementData patternElement, out Lanvemex.Components.Data.PatternData.PatternElement.IPatternElementData newPatternElement);
		void ExportSingleShape([NotNull] Lanvemex.Components.Data.PatternData.Shape.ISingleShape singleShape, out Lanvemex.Components.Data.PatternData.Shape.IShapeData newShapeData);
		/// <summary>
		/// ExportSingleShapes turns an array of single shapes into one IShapeData, the same output
		/// type ExportSingleShape produces for one shape.
		/// </summary>
		void ExportSingleShapes([NotNull] Lanvemex.Components.Data.PatternData.Shape.ISingleShape[] singleShapes, out Lanvemex.Components.Data.PatternData.Shape.IShapeData newShapeData);

		#endregion

	}

	[Guid("6A1E81EE-2F57-4A94-AC9C-E2542201554D")]
	public interface IDenyValuesRule : IValidationRule
	{

		#region properties

		IEnumerable<string> DeniedValues { get; set; }

		#endregion

	}

	[Guid("A1AF5497-BA2B-460A-8FE8-72CADBBD2459")]
	public interface IDetermineDesignSymbols
	{

		#region properties

		/// <summary>
		/// Determine takes only overwriteManual, so the knitting element it works on can only come
		/// from the object's own state, which KnittingElement sets; assign it before calling
		/// Determine.
		/// </summary>
		Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData KnittingElement { get; set; }

		#endregion

		#region methods

		void Determine(bool overwriteManual);

		#endregion

	}

	/// <summary>
	/// Keyed by DrawingAttributeKind, so a kind holds at most one value at a time; values are typed
	/// object, so a reader casts them or uses TryGetValue&lt;T&gt;.
	/// </summary>
	public interface IDictionaryDrawingAttributes : IDictionary<DrawingAttributeKind, object>
	{

		#region properties

		bool HasSimpleNeedleData { get; }

		bool HasComplexNeedleData { get; }

		bool HasControlData { get; }

		#endregion

		#region methods

		/// <summary>
		/// This overload adds a ControlDataKind to the lookup, so a DrawingAttributeKind can be
		/// read for a given control-data kind; the inherited TryGetValue(key, out object) has no
		/// such argument.
		/// </summary>
		bool TryGetValue(DrawingAttributeKind key, Lanvemex.Components.Data.PatternData.State.ControlDataKind controlDataKind, out object value);

		/// <summary>
		/// With an out object argument C# chooses the inherited non-generic TryGetValue over this
		/// method, since it prefers a non-generic candidate when both fit; pass an out variable of
		/// another type, or name T explicitly, to reach this one.
		/// </summary>
		bool TryGetValue<T>(DrawingAttributeKind key, out T value);

		/// <summary>
		/// IDictionary&lt;TKey, TValue&gt; offers ContainsKey and Contains of a key-value pair but
		/// no ContainsValue, so this method is the way to search by value through the interface.
		/// </summary>
		bool ContainsValue(object item);

		/// <summary>
		/// Removes the last delete needle element, the one memento the delete needle drawing keeps.
		/// </summary>
		void ResetDeleteNeedleElement();

		void Toggle(DrawingAttributeKind key, object value);

		void AddAdditive(DrawingAttributeKind key, object value);

		#endregion

	}

	[Guid("AAE1AF8C-E673-4611-A552-286B513F48CA")]
	public interface IDrawingAttributeCdOptions
	{

		#region properties

		Lanvemex.Components.Data.PatternData.State.IControlDataBaseRw ControlData { get; set; }

		Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementHost KnittingElementHost { get; set; }

		/// <summary>
		/// bool? has three states, so null must be handled apart from false; reading .Value while
		/// no value is set throws InvalidOperationException.
		/// </summary>
		bool? ChangeValueByIncrementing { get; set; }

		#endregion

	}

	[Guid("05BA3E90-F3D7-44B8-85DE-729F7E09C6FE")]
	public interface IDrawingAttributeJacquard : IDrawingAttributeKnittingElement
	{

		#region properties

		Lanvemex.Components.Data.PatternData.Tables.JacquardPictureSide PictureSide { get; set; }

		#endregion

	}

	[Guid("48E53A95-E8F4-40E5-93EA-EAE0DC14FE1E")]
	public interface IDrawingAttributeKnittingElement
	{

		#region properties

		/// <summary>
		/// The three insert-mode flags are separate bools, so any combination, all off included,
		/// can be set; IDrawingAttributePatternElement declares the same three.
		/// </summary>
		bool IsInsertModeColors { get; set; }

		bool IsInsertModeControlData { get; set; }

		bool IsInsertModeNeedleActions { get; set; }

		Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementHost KnittingElementHost { get; set; }

		Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData RegionizedKnittingElementWithRepetitions { get; set; }

		/// <summary>
		/// The knitting data inserted in place of the element's own; set, it switches on the
		/// needle-action insert mode of the knitting element insert.
		/// </summary>
		Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData ReplacementKnittingElementData { get; set; }

		/// <summary>
		/// Whether the insert writes the source offsets (X, Y) of the element into the needle data.
		/// </summary>
		bool WriteXYSrcOffsetDataActive { get; set; }

		#endregion

		#region methods

		/// <summary>
		/// The element's own knitting data: that of the selected region of its host.
		/// </summary>
		Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData ToKnittingData();

		#endregion

	}

	[Guid("66367941-AE1C-430B-820A-34A05A091591")]
	public interface IDrawingAttributePatternElement
	{

		#region properties

		Lanvemex.Components.Data.PatternData.PatternElement.IPatternElementData PatternElementData { get; set; }

		bool IsInsertModeNeedleActions { get; set; }

		bool IsInsertModeColors { get; set; }

		bool IsInsertModeControlData { get; set; }

		#endregion

	}

	[Guid("0E17357E-965C-4137-9980-286B39B06D0E")]
	public interface IDrawingAttributeShapeNeedleData : IDrawingAttributeKnittingElement
	{

		#region properties

		Lanvemex.Components.Data.FKey16 FormModuleKey { get; set; }

		Lanvemex.Components.Data.FKey16 FormModuleKeyL1 { get; set; }

		/// <summary>
		/// Through this interface ShapeFlags has no setter while ShapeFlagsL1 has one, so a caller
		/// changes ShapeFlags only through CheckAndSetShapeFlags; each L1 member sits beside the
		/// member of the same name without the suffix, as FormModuleKey and FormModuleKeyL1 do.
		/// </summary>
		Lanvemex.Components.Data.PatternData.ShapeFlags ShapeFlags { get; }

		Lanvemex.Components.Data.PatternData.ShapeFlags ShapeFlagsL1 { get; set; }

		/// <summary>
		/// The number of needles the shape element spans (its width).
		/// </summary>
		int NeedleCount { get; set; }

		#endregion

		#region methods

		/// <summary>
		/// Every class already gets Equals and GetHashCode from System.Object, so these two add no
		/// obligation; an implementation that overrides Equals must override GetHashCode to match,
		/// or equal instances land in different hash buckets.
		/// </summary>
		bool Equals(object value);

		int GetHashCode();

		void CheckAndSetShapeFlags(Lanvemex.Components.Data.PatternData.ShapeFlags newShapeFlags);

		void CheckAndSetShapeFlags(Lanvemex.Components.Data.PatternData.ShapeFlags newShapeFlags, Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes ketype);

		/// <summary>
		/// Clone returns object, so a caller casts the copy back to the type it needs.
		/// </summary>
		object Clone();

		#endregion

	}

	public interface IEditorState
	{

		#region properties

		bool IsAnyEditorOpen { get; }
		bool IsKnittingElementEditorOpen { get; }
		bool IPatternElementEditorOpen { get; }

		#endregion

		#region methods

		[ThreadSafe]
		void ProcessKnittingElementEditorState(bool isOpening);

		[ThreadSafe]
		void ProcessPatternElementEditorState(bool isOpening);

		#endregion

	}

	[Singleton, Guid("44F63DF9-D345-4BBB-B1A5-9B7204FC8E69")]
	public interface IExpandedStateUpdater
	{

		#region properties

		bool IsUpdateQueueActive { get; }

		#endregion

		#region methods

		void AddExpandedStateToUpdateQueue(Lanvemex.Components.Data.PatternData.State.IExpandedStateData newState);

		void RemoveExpandedStateFromUpdateQueue(Lanvemex.Components.Data.PatternData.State.IExpandedStateData state);

		bool IsExpandedStateInUpdatedQueue(Lanvemex.Components.Data.PatternData.State.IExpandedStateData newState);

		void UpdateNow(Lanvemex.Components.Data.PatternData.State.IExpandedStateData state);

		#endregion

	}

	[Guid("FD8FB9C4-6116-4C70-B3E7-EECF23107D2E")]
	public interface IExportImportMcJacquard
	{

		#region methods

		/// <summary>
		/// Import returns false to report failure while Export returns nothing, and IsValid takes
		/// only the file name, so a caller can test a file before handing a pattern to Import.
		/// </summary>
		bool Import(string jacquardFile, Lanvemex.Components.Data.PatternData.Pattern.IPatternData pattern);

		void Export(string jacquardFile, Lanvemex.Components.Data.PatternData.Pattern.IPatternData pattern);

		bool IsValid(string jacquardFile);

		#endregion

	}

	[Guid("8B430CA1-D1A6-4A2E-9930-8B2CC50E1411")]
	public interface IExportDxf
	{

		/// <summary>
		/// Takes a List rather than IEnumerable, so a caller holding a query or an array must copy
		/// it into a List first.
		/// </summary>
		void ExportDxfAama(List<ISingleShapeViewModel> singleShapeList, string fileName);

	}

	[Guid("F956D7AF-A21E-4664-A672-9816F25DF649")]
	public interface ICopyDeployment
	{

		#region properties

		bool IsFirst { get; }
		bool IsConsoleMode { get; set; }

		#endregion

		#region methods

		bool PreRequirements();

		void Done();

		void ShowConsole();

		void HideConsole(bool wait);

		bool Start();

		bool StartIndirect();

		/// <summary>
		/// Three of the four copy steps have a matching IsCopy…Required query (templates, knitting
		/// element database, machine database); CopyPrintLayouts has none, and each step reports
		/// its outcome as bool.
		/// </summary>
		bool IsCopyTemplatesRequired();

		bool CopyTemplates();

		bool IsCopyKnittingElementDataBaseRequired();

		bool CopyKnittingElementDataBase();

		bool IsCopyMachineDataBaseRequired();

		bool CopyMachineDataBase();

		bool CopyPrintLayouts();

		#endregion

	}

	public interface IControlDimensioningBusiness
	{

		#region methods

		void CalculateAllControlDimensioning(IShapeDataViewModel shapeDataViewModel);

		void RemoveControlDimensioning(ITableItemControlDimensioningViewModel tableItemControlDimensioningViewModel);

		#endregion

	}

	public interface IFabricPieceBusiness
	{

		#region methods

		ITableItemFabricPieceViewModel AddNewFabricPiece(IShapeDataViewModel shapeDataViewModel, bool withStart, Lanvemex.Components.Data.Position<double> gradingViewPosition);

		void RemoveFabricPiece(ITableItemFabricPieceViewModel fabricPieceViewModel);

		/// <summary>
		/// Creates in the shape data the fabric piece of another shape data's piece, its shape of the
		/// given single shape (the shape link logic's missing pieces); null where it can't.
		/// </summary>
		ITableItemFabricPieceViewModel CreateFabricPiece(IShapeDataViewModel shapeDataViewModel, ITableItemFabricPieceViewModel sourceFabricPieceViewModel, Lanvemex.Components.Data.PatternData.Shape.ISingleShape sourceSingleShape);

		void Mirror(ITableItemFabricPieceViewModel fabricPieceViewModel);

		void MirrorShapeElementVertical(IShapeElementViewModel shapeElementViewModel);

		void MirrorShapeElementHorizontal(IShapeElementViewModel shapeElementViewModel);

		void ResetGradingPointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool forShapeMarks);

		void RemoveShapeElement(IShapeElementViewModel shapeElementViewModel);

		void SetShapePointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf);

		bool CanSetGradingpointSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf, bool forShapeLines);

		void SetMarkPointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf);

		ITableItemFabricPieceViewModel Duplicate(ITableItemFabricPieceViewModel sourceFabricPieceViewModel);

		/// <summary>
		/// Default argument values are compiled into each call site, so changing
		/// targetFabricPiece's null default, or the other defaults in this interface, takes effect
		/// only in callers that are rebuilt.
		/// </summary>
		Dictionary<Lanvemex.Components.Data.Key16, Lanvemex.Components.Data.Key16> DuplicateShapeElement(IShapeElementViewModel sourceShapeElement, Lanvemex.Components.Data.Position<double> elementPosition, ITableItemFabricPieceViewModel targetFabricPiece = null);

		void MoveShapeElement(IShapeElementViewModel shapeElement, Point offset);

		ITableItemControlDimensioningViewModel SetControlDimensioning(ITableItemFabricPieceViewModel targetFabricPiece, ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool isHorizontal, double offset = 0);

		/// <summary>
		/// Both shape-element creators default shapeElementType to Gore, so a call that omits it
		/// passes Gore for either the asymmetrical or the symmetrical form.
		/// </summary>
		void CreateAsymmetricalShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, Lanvemex.Components.Data.Position<double> elementPosition, Lanvemex.Components.Data.PatternData.Shape.ShapeElementType shapeElementType = Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.Gore);

		void CreateSymmetricalShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, Lanvemex.Components.Data.Position<double> elementPosition, Lanvemex.Components.Data.PatternData.Shape.ShapeElementType shapeElementType = Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.Gore);

		void MirrorShapeMarkDesignElementContent(ITableItemGradingPointViewModel gradingPointViewModel, bool horizontal);

		IList<ITableItemFabricPieceViewModel> DivideFabricPiece(ITableItemFabricPieceViewModel fabricPieceViewModelToDivide);

		void UpdateFabricPieceProperty(ITableItemFabricPieceViewModel fabricPieceViewModel, Lanvemex.Components.Data.PatternData.Tables.TableItemRefFabricPieceProperties changedValue);

		void UpdateFabricPieceStartData(ITableItemFabricPieceViewModel fabricPieceViewModel);

		/// <summary>
		/// The two UpdateFabricPieceProperty overloads differ only in the enum type of
		/// changedValue, so the compiler picks one from the argument's static type; a literal 0
		/// converts to both enums and makes the call ambiguous, and an integer variable needs a
		/// cast.
		/// </summary>
		void UpdateFabricPieceProperty(ITableItemFabricPieceViewModel fabricPieceViewModel, Lanvemex.Components.Data.PatternData.Shape.ProtectionRowsRefProperties changedValue);

		ITableItemFabricPieceViewModel CombineFabricPieces(ITableItemFabricPieceViewModel leftFabricPieceViewModel, ITableItemFabricPieceViewModel rightFabricPieceViewModel, Point uiPosition);

		/// <summary>
		/// CombineFabricPieces takes either two whole pieces or four grading points, start and end
		/// on the left piece and on the right; both forms take the UI position as a WPF Point.
		/// </summary>
		ITableItemFabricPieceViewModel CombineFabricPieces(ITableItemGradingPointViewModel startLeftGp, ITableItemGradingPointViewModel endLeftGP, ITableItemGradingPointViewModel startRightGP, ITableItemGradingPointViewModel endRightGP, Point uiPosition);

		void SetShapeElementTypeToAllSizes(IShapeElementViewModel shapeElementViewModel, Lanvemex.Components.Data.PatternData.Shape.ShapeElementType shapeElementType);

		void SetShapeElementPropertiesInOtherSizes(IShapeElementViewModel sourceShapeElementViewModel);

		void SetShapeElementReferencePosition(IShapeElementViewModel shapeElementViewModel, Lanvemex.Components.Data.PatternData.Shape.ShapeElementReferencePosition startHeightSteppingCalculation);

		void UpdateFabricPieceRotationAngle(ITableItemFabricPieceViewModel fabricPieceViewModel, int newRotationAngle);

		IEnumerable<ITableItemFabricPieceViewModel> GetPossibleFabricPiecesForCombine(ITableFabricPieceViewModel fabricPieceTable, bool asLeftFabricPiece);

		void CreateVectorizedShapeElement(ITableItemBackgroundImageViewModel backGroundImage, ITableItemFabricPieceViewModel fabricPiece, Point targetPoint);

		/// <summary>
		/// The Point overload takes a target point and the Rect overload a detection area; both are
		/// WPF value types, so neither can be null.
		/// </summary>
		void CreateVectorizedShapeElement(ITableItemBackgroundImageViewModel backGroundImage, ITableItemFabricPieceViewModel fabricPiece, Rect detectArea);

		ITableItemFabricPieceViewModel CreateVectorizedFabricPiece(ITableItemBackgroundImageViewModel backgroundImageViewModel, IShapeDataViewModel shapeDataViewModel, string title);

		ITableItemFabricPieceViewModel CreateVectorizedMirroredFabricPiece(ITableItemBackgroundImageViewModel backgroundImageViewModel, IShapeDataViewModel shapeDataViewModel, string title);

		void CreateShpImportFabricPiece(Lanvemex.Components.Data.PatternData.Shape.IShapeData tempShapeData, ITableItemFabricPieceViewModel targetFabricPieceViewModel);

		bool CanMirrorShapeElement(IShapeElementViewModel shapeElementViewModel, bool onHorizontalAxis);

		ITableItemFabricPieceViewModel CreateDxfImportFabricPiece(IShapeDataViewModel shapeCollectionViewModel, string name, bool mirror, List<Lanvemex.Components.Data.Position<double>> leftEndPoints, List<Lanvemex.Components.Data.Position<double>> rightEndPoints, int quantity);

		void CreateDxfImportShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, List<Lanvemex.Components.Data.Position<double>> endPointList);

		#endregion

	}

	[Guid("C87F69DA-84AD-4757-8413-678BDA322E7D")]
	public interface ICreateDesignJacquard
	{

		#region properties

		bool IsWorkingAreaInOneRegion { get; }

		/// <summary>
		/// JacquardArea has a setter only, so through this interface the area can be supplied but
		/// never read back; GetWorkingAreaFromTableKey is the member that returns a BitArray[].
		/// </summary>
		BitArray[] JacquardArea { set; }

		#endregion

		#region methods
		void Init(Lanvemex.Components.Data.PatternData.State.IStateDataBase stateDataOfCaller);

		void DrawJacquardToWorkingArea(Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard tableItem, bool mergeIfPossible = true);

		void SetJacquardToIntarsia(Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard tableItem);

		void SelectedJacquardToIntarsia(bool doClearSelection, bool doRemoveTableItem);

		void UpdateJacquard(Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard oldTableItem, Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard newTableItem);

		void RemoveNotInPatternExistingJacuardsFromTable();

		IEnumerable<Lanvemex.Components.Data.Key16> GetColorsFromWorkingArea(bool isSuitedJacquard);

		bool SelectJacquardInPattern(Lanvemex.Components.Data.Key16 jacquardTableKey);

		bool SelectJacquardsInPattern(HashSet<Lanvemex.Components.Data.Key16> jacquardTableKeys);

		bool UpdateJacquardInPattern(Lanvemex.Components.Data.Key16 jacquardTableKey);

		/// <summary>
		/// Both out parameters, colorsInJacquard and errorState, must be assigned on every path, so
		/// they are readable after a false result too.
		/// </summary>
		bool CanUpdateJacquardInPattern(Lanvemex.Components.Data.Key16 jacquardTableKey, Lanvemex.Components.Data.Key16 color, BitArray[] updateArea, out HashSet<Lanvemex.Components.Data.Key16> colorsInJacquard, out JacquardErrorState errorState);

		int GetIndexOfReliefColor(Lanvemex.Components.Data.PatternData.UnionKeyOrId jacquardKeyOrId, int colorsCount, Lanvemex.Components.Data.PatternData.Tables.JacquardPictureSide pictureSide);

		Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard GetStitchLengthFromKe(Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard tableItem);

		IEnumerable<Lanvemex.Components.Data.PatternData.Tables.JacquardPictureSide> GetPictureSidesFromKe(Lanvemex.Components.Data.PatternData.UnionKeyOrId jacquardKeyOrId, int colorsCount);

		/// <summary>
		/// The range comes back through out minimal and maximum instead of a return value, so both
		/// must be assigned on every path.
		/// </summary>
		void GetColorCountFromKe(Lanvemex.Components.Data.PatternData.UnionKeyOrId jacquardKeyOrId, Lanvemex.Components.Data.PatternData.Tables.JacquardPictureSide pictureSide, out int minimal, out int maximum);

		/// <summary>
		/// workArea is an out parameter, so it has to be assigned even when the method returns
		/// false.
		/// </summary>
		bool GetWorkingAreaFromTableKey(Lanvemex.Components.Data.Key16 jacquardTableKey, out BitArray[] workArea);

		IEnumerable<Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard> FindTableItemsWithSameAttributes(Lanvemex.Components.Data.PatternData.Tables.ITableItemJacquard tableItemFromVM);

		#endregion

	}

	[Guid("E71AB34A-A149-42CA-A248-5F9F030FFB8F")]
	public interface IDecimalPlacesRule : IValidationRule
	{

		#region properties

		int DecimalPlaces { get; set; }

		#endregion

	}

	public enum ColorReductionType
	{

		#region values

		/// <summary>
		/// Values are implicit: MedianCutColorReducer 0, MostRankedCutColorReducer 1, Euclidean 2,
		/// Error 3; an unset ColorReductionType is 0 and so reads as MedianCutColorReducer.
		/// </summary>
		MedianCutColorReducer,
		MostRankedCutColorReducer,
		/// <summary>
		/// The image import's reductions (ImageHelper): to the nearest of the most frequent
		/// colours, and from the summed error of the pixels.
		/// </summary>
		Euclidean,
		Error,

		#endregion

	}

	[Flags]
	public enum CoordinateType
	{

		#region values

		/// <summary>
		/// As flags, values combine bitwise: Line is 1|2 = 3 and Stitch is 4|8 = 12, so LineX alone
		/// fails HasFlag(Line) because 1 &amp; 3 = 1, not 3; no member is 0, so a default
		/// CoordinateType matches no name.
		/// </summary>
		LineX = 1,
		LineY = 2,
		Line = LineX | LineY,
		StitchX = 4,
		StitchY = 8,
		Stitch = StitchX | StitchY,
		Step = 16,
		HandKnitting = 32,
		// The display modes of the endure line helpers (length and angle; width and height).
		PolarCoordinates = 64,
		/// <summary>
		/// PolarCoordinates (64) and CartesianCoordinates (128) are separate bits, so both can be
		/// set at once; the type does not make them exclusive.
		/// </summary>
		CartesianCoordinates = 128
		#endregion

	}

	public enum CopyShapeLineDataKind
	{
		/// <summary>
		/// Not a flags enum: numbers are plain indices, so combined kinds are their own members and
		/// must be matched by equality; 6 is not 4|5, which is 5, even though 3 happens to equal
		/// 1|2.
		/// </summary>
		CopyShapeLineGeometryToAllSizes = 0,
		CopyShapeLineAttributesToMirroredLine = 1,
		CopyShapeLineAttributesToAllSizes = 2,
		CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine = 3,
		CopyShapeMarkLinePointsToMirroredShapeLine = 4,
		CopyShapeMarkLinePointsToAllSizes = 5,
		CopyShapeMarkLinePointsToAllSizesAndInAllSizesToMirroredLine = 6,
		CopyShapeLineBehaviorToAllSizes = 7
	}

	public enum CopyShapeMarkDataKind
	{
		/// <summary>
		/// Here too the combined kind 2 is its own value, while 0|1 is 1, the all-sizes kind; test
		/// by equality, not by bits.
		/// </summary>
		CopyShapeMarkPointAttributesToMirroredShapeMarkPoint = 0,
		CopyShapeMarkPointAttributesToAllSizes = 1,
		CopyShapeMarkPointAttributesToAllSizesAndInAllSizesToMirroredShapeMarkPoint = 2
	}

	public enum CustomLineType
	{

		#region values

		/// <summary>
		/// Values are implicit, so LineType1 is 0 and LineType10 is 9, one below the number in each
		/// name; the Description text is read through DescriptionAttribute, independent of the
		/// value.
		/// </summary>
		[Description("Linien Typ 1")] LineType1,
		[Description("Linien Typ 2")] LineType2,
		[Description("Linien Typ 3")] LineType3,
		[Description("Linien Typ 4")] LineType4,
		[Description("Linien Typ 5")] LineType5,
		[Description("Linien Typ 6")] LineType6,
		[Description("Linien Typ 7")] LineType7,
		[Description("Linien Typ 8")] LineType8,
		[Description("Linien Typ 9")] LineType9,
		[Description("Linien Typ 10")] LineType10,

		#endregion

	}

	/// <summary>
	/// The numbers are not in alphabetical order; values are fixed explicitly, so a new member
	/// needs an unused number (the highest here is 72).
	/// </summary>
	public enum DrawingAttributeKind
	{

		#region values

		/// <summary>
		/// Values 0 through 233 are each used exactly once, so a new member needs 234 or higher;
		/// None = 0 is also what a default DrawingAttributeKind holds.
		/// </summary>
		None = 0,
		Color = 56,

		CA = 1,
		CarriageDirection = 2,
		CarriageSpeed = 3,

		CollectionChamberMonitoring = 4,

		Comb = 5,
		CheckAreaYcOffset = 67,
		Cycle = 6,
		GlobalControlData = 68,
		GlobalNeedleData = 69,

		HoldDownFront = 7,
		HoldDownRear = 8,

		IntarsiaBinding = 9,
		Jacquard = 66,
		JacquardNumber = 10,
		JacquardTableItem = 70,

		KnittingInRacking = 11,
		KnittingOut = 12,
		KnittingElement = 59,
		KnittingSystem = 13,
		KwLayer = 14,
		KwNarrowingSequence = 15,
		KwStructureTransferSequence = 16,

		LockRearrangeRow = 17,

		PatternElement = 60,

		MA = 18,
		MachineSlow = 19,
		MachineStop = 20,

		NeedleActions = 57,
		NeedleRangeMarks = 64,

		PresserFoot = 21,

		RackingAdditionalFrontValue = 22,
		RackingAdditionalLeftValue = 23,
		RackingAdditionalRearValue = 24,
		RackingAdditionalRightValue = 25,
		RackingCorrection = 26,
		RackingRearType = 27,
		RackingRearValue = 28,

		ReclaimingFront = 29,
		ReclaimingRear = 30,
		RowNumber = 31,
		RowNumberVisual = 32,
		RowRangeMark = 63,
		RowUid = 33,

		ShapeAttribute = 61,
		SintralFunction = 34,
		SintralPrint = 35,
		SintralRowNo = 65,
		SymbolId = 58,
		StitchLengthFront = 36,
		StitchLengthRear = 37,
		StitchLengthSecondFront = 38,
		StitchLengthSecondRear = 39,
		Stroke = 40,
		StrokeNumber = 41,
		SwingStroke = 42,

		TakeDownAuxiliary = 43,
		TakeDownFabricSensor = 44,
		TakeDownMain = 45,
		TakeDownMainOpen = 46,

		TransferCastingOffCombine = 47,
		TransferMultiSystem = 48,
		TransferSeparateKw = 49,
		TransferSurrounding = 50,

		YcCombine = 51,
		Yci = 52,
		Ycs = 53,
		Ydi = 54,
		Ypi = 55,

		YcPreset = 62,
		DeleteControl = 71,
		DeleteNeedle = 72,

		// Kinds the table base view models name for attributes that hold a list of table items;
		// no table has them.
		ConnectionMachine1hCounterTubeGuide = 73,
		PeriodTable = 74,
		PeriodTableItem = 75,
		// The kinds the drawing attribute helper names as rear attributes; no drawing attribute is
		// set under them.
		SelectedColorSide = 76,
		NeedlesActionFront = 77,
		NeedlesActionBack = 78,
		BackLoopFront = 79,
		BackLoopBack = 80,
		PoleFront = 81,
		PoleBack = 82,
		// The kinds the global status and its attribute dictionary name; no drawing attribute is set under them.
		ActionCode = 83,
		AdditionalForceCondition = 84,
		AdditionalForceMode = 85,
		AdditionalForceOptions = 86,
		AdditionalForceValue = 87,
		BackDensity = 88,
		BackNarrowColumn = 89,
		BackRow = 90,
		Brush = 91,
		BusyRowColor = 92,
		CadNumber = 93,
		CarriageProgram = 94,
		ChangeJacquard = 95,
		CopyInvert = 96,
		CopyMirror = 97,
		CopyRotation = 98,
		DataElementsInsert = 99,
		DataElementsInsertBack = 100,
		DataElementsInsertFront = 101,
		DataElementsInsertSecond = 102,
		DataElementsNeedle = 103,
		DataElementsNeedleBack = 104,
		DataElementsNeedleFront = 105,
		DataElementsNeedleSecond = 106,
		DataElementsYarnBack = 107,
		DataElementsYarnFront = 108,
		DataElementsYarnSecond = 109,
		Density1 = 110,
		Density2 = 111,
		Density3 = 112,
		Density4 = 113,
		DesignCutline = 114,
		DesignFabricBack = 115,
		DesignFabricFront = 116,
		DesignIntarsia = 117,
		DesignKnitLaser = 118,
		DesignModuleOffset1 = 119,
		DesignModuleOffset2 = 120,
		DesignName = 121,
		DesignPattern = 122,
		DesignSecondFabric = 123,
		DesignSquares = 124,
		DesignThirdFabric = 125,
		DesignTubularHosiery = 126,
		DrawingDots = 127,
		EpsZoom = 128,
		EquipmentNumber = 129,
		FitJacquard = 130,
		FitKennLengthUnderThread = 131,
		FitPattern = 132,
		FitRowHeight = 133,
		FitStitchLength = 134,
		GlobalNeedle = 135,
		IsGlobalDeleteNeedleData = 136,
		Jacquard1 = 137,
		Jacquard2 = 138,
		Jacquard3 = 139,
		JacquardBrush = 140,
		JacquardColorVariation = 141,
		JacquardDots = 142,
		JacquardElement = 143,
		JacquardFillIn = 144,
		JacquardHolder = 145,
		JacquardInTransfer = 146,
		JacquardPicture = 147,
		JacquardPictureBetweenDots = 148,
		JacquardPictureRepeatA = 149,
		JacquardPictureRepeatB = 150,
		JacquardPictureUnderDots = 151,
		JacquardTeeth = 152,
		JacquardYarn = 153,
		KnittingElementCommon = 154,
		KnittingElementSectionalKnitting = 155,
		KnittingElementSpecialTransfer = 156,
		KnittingElementStuffing = 157,
		Length = 158,
		Level = 159,
		Mask = 160,
		Needle1 = 161,
		Needle2 = 162,
		NeedleActionEndPositionA = 163,
		NeedleActionEndPositionB = 164,
		NeedleActionStartPositionA = 165,
		NeedleActionStartPositionB = 166,
		NeedleActionTransferPositionEndA = 167,
		NeedleActionTransferPositionEndB = 168,
		Parameter = 169,
		Pattern = 170,
		PatternAddDotsBack = 171,
		PatternAddDotsFront = 172,
		PatternB1 = 173,
		PatternB2 = 174,
		PatternLength = 175,
		PatternWidth = 176,
		Point = 177,
		Prnr = 178,
		ProcessFlag = 179,
		PunchPositionOther = 180,
		Repeat = 181,
		Row = 182,
		RowLength = 183,
		ShapeNeedleData = 184,
		SizeX = 185,
		SizeY = 186,
		StandardizedBrush = 187,
		Start = 188,
		TcCP = 189,
		TcCP1 = 190,
		TcCP2 = 191,
		TcCP3 = 192,
		TcCP4 = 193,
		TcCP5 = 194,
		TcCP6 = 195,
		TcCP7 = 196,
		TcCa = 197,
		TcOP = 198,
		TcOP1 = 199,
		TcOP2 = 200,
		TcOP3 = 201,
		TcOP4 = 202,
		TcOP5 = 203,
		TcOP6 = 204,
		TcOP7 = 205,
		TcPresserFoot = 206,
		TcSystems = 207,
		TtFeKsNo = 208,
		TtFeStartOp = 209,
		TtRow = 210,
		TtRowCount = 211,
		TtRowSkip = 212,
		TtWeKsNo = 213,
		TtWeStartCl = 214,
		TtWf = 215,
		TtWrStartCl = 216,
		TtWrStartOp = 217,
		Weft = 218,
		Width = 219,
		YcPresetA = 220,
		YcPresetB = 221,
		// The drawing pattern kinds Vision's extensions map to needle data kinds of the same names.
		KNITAREA = 222,
		BACKGROUNDPATTERN = 223,
		DRAWINGSTRUCKPATTERN = 224,
		DRAWINGLIFTINGPATTERN = 225,
		PLACINGPATTERN = 226,
		INCREASEDECREASEPATTERN = 227,
		LIFTINGPATTERN = 228,
		WISHBONE = 229,
		RESCUE = 230,
		AUXILIARYP1 = 231,
		EMPTY1 = 232,
		EMPTY2 = 233
		#endregion

	}

	public enum FixedDirectionType
	{

		#region values

		/// <summary>
		/// Values are implicit: None 0, Horizontal 1, Vertical 2, Both 3, then Diagonal 4 through
		/// YFixed 14. Without [Flags], Both only happens to equal 1|2; HasFlag(Horizontal) is also
		/// true for Fixed (7) and X (11), whose bit 1 is set, so compare by equality.
		/// </summary>
		None,
		Horizontal,
		Vertical,
		Both,

		// Names the grading view and the grading point business use beside the four above.
		Diagonal,
		Independent,
		Box,
		Fixed,
		FreelyMoveable,
		HorizontalFixedAtShapeExtremities,
		VerticalFixedAtShapeExtremities,
		X,
		Y,
		XFixed,
		YFixed

		#endregion

	}

	public enum FormCreationWorkingMode
	{

		#region values

		/// <summary>
		/// Implicit values 0 to 5 in declaration order; a member inserted anywhere but the end
		/// renumbers the members after it.
		/// </summary>
		ForSymbolView,
		ForGradingView,
		ForYarnCalculation,

		// The anchor points dialog renders its shape for the collection
		Collection,

		// A shape's form built to be placed in a region's array of pattern elements
		ChangingToArrayPatternElement,

		// A floating form built for the program view (ShapeToForm's CreateFloatingForm)
		ForProgramView

		#endregion

	}

	[Flags]
	public enum GradingPointGroupingGrasperPositions : byte
	{

		/// <summary>
		/// A byte with one bit per grasper: bottom row 1, 2, 4, middle row 8 and 16 with no
		/// middle-centre bit, top row 32, 64, 128; All = 255 is every bit set, the sum 1+2+…+128.
		/// </summary>
		None = 0,

		BottomLeft = 1,
		BottomMiddle = 2,
		BottomRight = 4,
		MiddleLeft = 8,
		MiddleRight = 16,
		TopLeft = 32,
		TopMiddle = 64,
		TopRight = 128,

		All = 255,

		// A whole side with its two corners (the grouping business's test for a full X range).
		MiddleLeftAndBottomLeftAndTopLeft = MiddleLeft | BottomLeft | TopLeft,
		/// <summary>
		/// The left side is 8|1|32 = 41 and the right side 16|4|128 = 148; a full left side is
		/// present when (value &amp; 41) == 41, which All satisfies.
		/// </summary>
		MiddleRightAndBottomRightAndTopRight = MiddleRight | BottomRight | TopRight

	}
}
