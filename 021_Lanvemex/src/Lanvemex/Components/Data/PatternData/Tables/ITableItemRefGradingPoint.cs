using JetBrains.Annotations;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefGradingPoint : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
	#pragma warning disable 1591

	#region Methods

	/// <summary>
	/// Returns the clone typed as this interface rather than as ITableItemRefBase.
	/// </summary>
	[NotNull]
	ITableItemRefGradingPoint LanvemexClone();
	#endregion

	#region Properties


	Guid ShapeTypeControlId { get; set; }
	bool IsOnSymmetryAxis { get; set; }
	Key16 FabricPieceKey { get; set; }
	bool IsOrigin { get; set; }
	/// <summary>
	/// Read-only sequence; change dependencies only through AddDependency, RemoveDependency and
	/// RemoveAllDependencies.
	/// </summary>
	IEnumerable<IGradingPointDependencyRef> Dependencies { get; }

	/// <summary>
	/// Gets or sets whether the grading point is hidden, its identifier (an abbreviation) and
	/// description, and the key of the measurement it is based on, as the templates set them.
	/// </summary>
	bool IsHidden { get; set; }

	string Identifier { get; set; }

	string Description { get; set; }

	Key16 BaseMeasurementKey { get; set; }

	/// <summary>
	/// Gets or sets the id a template (setter 90) gives a grading point; keeps what is set.
	/// </summary>
	int Id { get; set; }

	/// <summary>
	/// Gets or sets the containment key a template (setter 79) gives a grading point; keeps what is set.
	/// </summary>
	int ContainmentKey { get; set; }

	/// <summary>
	/// Gets or sets the size id a template (setter 82) gives a grading point; keeps what is set.
	/// </summary>
	int SizeId { get; set; }

	/// <summary>
	/// Gets or sets the query and the orientation text a template (setter 30) gives a grading
	/// point; each keeps what is set.
	/// </summary>
	string Query { get; set; }

	string Orientation { get; set; }

	/// <summary>
	/// Gets or sets the display format of the group a template (setter 81) puts a grading point
	/// in; keeps what is set.
	/// </summary>
	string CalcDisplayFormat { get; set; }

	#endregion
	#region Methods

	/// <summary>
	/// Creates a dependency of the given kind; the contract does not say it is added, so pass it to
	/// AddDependency to put it in Dependencies.
	/// </summary>
	IGradingPointDependencyRef CreateDependency(GradingPointDependendyKind kind);
	void AddDependency(IGradingPointDependencyRef dependency);
	void RemoveDependency(IGradingPointDependencyRef dependency);
	void RemoveAllDependencies();


	#endregion

	/// <summary>
	/// The id of the point (the id its dimensionings and dependencies refer to) and whether the
	/// item is commented out, as the table template 99 sets them.
	/// </summary>
	Guid PointId { get; set; }

	bool IsCommented { get; set; }

	/// <summary>
	/// Whether the point adjusts or grades (a <see cref="Tables.GradingType"/>), its column and its
	/// row, as the table template 97 sets them.
	/// </summary>
	int GradingType { get; set; }

	int ColIndex { get; set; }

	int RowIndex { get; set; }

	/// <summary>
	/// The point the grading point is anchored to, its export mode and its comment, as the segment
	/// template 60 sets them.
	/// </summary>
	string AnchorPoint { get; set; }

	string ExportMode { get; set; }

	string Comment { get; set; }

	/// <summary>
	/// The key and id of the shape code the point belongs to, as the segment template 38 sets them.
	/// </summary>
	Key16 ShapeCodeRef { get; set; }

	Guid ShapeCodeId { get; set; }

	/// <summary>
	/// The key of the single shape the point belongs to and the id of its base shape size, as the
	/// segment template 34 sets them.
	/// </summary>
	Key16 SingleShapeKey { get; set; }

	Guid BaseShapeSizeGuid { get; set; }

	/// <summary>
	/// Whether a body feature template's (setter 80) grading point considers the measures and the
	/// grading rule group it belongs to, each keeping what is set; its <c>DependencyPointId</c> is
	/// another name of the point's <see cref="ITableItemRefBase.Key"/>, by which the
	/// dependencies name it.
	/// </summary>
	bool ConsiderMeasures { get; set; }

	int GradingRuleGroupTableLocalKey { get; set; }

	int DependencyPointId { get; set; }

	/// <summary>
	/// The bounds (the shape it is for) and dimension key a template (setter 6) gives a grading
	/// point, each keeping what is set; its <c>KeywordKey</c> is another name of
	/// <see cref="Identifier"/>.
	/// </summary>
	string Bounds { get; set; }

	string DimensionKey { get; set; }

	string KeywordKey { get; set; }

	/// <summary>
	/// Other names (setter 4) of <see cref="BaseShapeSizeGuid"/> and of the point's
	/// <see cref="ITableItemRefBase.Key"/>, by which the shape lines name it.
	/// </summary>
	Guid ManualPointId { get; set; }

	Key16 Name { get; set; }

	/// <summary>
	/// The code a template (setter 55) gives a grading point; keeps what is set.
	/// </summary>
	int Code { get; set; }

	#pragma warning restore 1591
	event EventHandler<EventArgs<GradingPointDependenciesChangeType, IGradingPointDependencyRef>> ItemsCollectionChanged;
	event EventHandler<EventArgs<TableItemRefGradingPointProperties>> TableItemChanged;
	/// <summary>
	/// The label of the shape and the size label a template (setter 33) gives a grading point;
	/// each keeps what is set.
	/// </summary>
	string ShapeLabel { get; set; }

	string SizeLabel { get; set; }

	/// <summary>
	/// The formula symbol and rule id a template (setter 7) gives a grading point; each keeps what
	/// is set.
	/// </summary>
	string FormulaSymbol { get; set; }

	Guid RuleGuid { get; set; }

	/// <summary>
	/// The technical characteristics a template (setter 118) gives a grading point; keeps what is
	/// set.
	/// </summary>
	string TechnicalCharacteristics { get; set; }

	/// <summary>
	/// The point's dependency along its ordinate and along its abscissa as a template (setter 89)
	/// sets them.
	/// </summary>
	Lanvemex.Components.Data.Templates.GradingPointAxisDependency MGrdOrd { get; }

	Lanvemex.Components.Data.Templates.GradingPointAxisDependency MGrdAbs { get; }


    /// <summary>
    /// Gets or sets whether the point was put in place of another's, as the first point of a combined or imported piece is (kept as set).
    /// </summary>
    bool Replaced { get; set; }

    /// <summary>
    /// Gets or sets the id of the origin point this point was made from; a new piece's first point takes none (kept as set).
    /// </summary>
    Guid RefOriginGp { get; set; }

    /// <summary>
    /// Gets or sets whether the point's line is a curve, and the id of its docking partner (an imported point has none); kept as set.
    /// </summary>
    bool UseCurve { get; set; }

    Guid DockingGuid { get; set; }

    /// <summary>
    /// Gets or sets whether the point is the duplication point of a duplicated piece (kept as set).
    /// </summary>
    bool IsDuplicationPoint { get; set; }

	/// <summary>
	/// The template 83's values; kept as set.
	/// </summary>
	int FormatKey { get; set; }

	int NameKey { get; set; }

	int ShortNameImageKey { get; set; }

	bool IsVertical { get; set; }

	/// <summary>
	/// The template 5's values; kept as set.
	/// </summary>
	Key16 Key16Target { get; set; }

	string SectorSpecification { get; set; }

	Key16 DeltaMeasurePoint { get; set; }

	/// <summary>
	/// The template 39's values; kept as set.
	/// </summary>
	System.Guid Input { get; set; }

	string Value { get; set; }

	/// <summary>
	/// The template 84's values; kept as set.
	/// </summary>
	string BaseShapeUserId { get; set; }

	string UserId { get; set; }

	bool IsInputPoint { get; set; }

	/// <summary>
	/// The template 54's values; kept as set.
	/// </summary>
	Key16 DependsOnHGrad { get; set; }

	System.Guid DependsOnHNr { get; set; }

	Key16 Vergleichsgroesse { get; set; }

	/// <summary>
	/// The template 37's values; kept as set.
	/// </summary>
	Key16 ShapeIndex { get; set; }

	/// <summary>
	/// The template 57's values; kept as set.
	/// </summary>
	Key16 Dimensioning { get; set; }

	System.Guid TypeId { get; set; }

	/// <summary>
	/// The template 98's values; kept as set.
	/// </summary>
	bool Draw { get; set; }

	double OffsetY { get; set; }

	double Z { get; set; }

	int GradingPointID { get; set; }

	/// <summary>
	/// The template 59's values; kept as set.
	/// </summary>
	Key16 Layer { get; set; }

	System.Guid ModelId { get; set; }

	/// <summary>
	/// The template 22's values; kept as set.
	/// </summary>
	bool IsIndependentYAxis { get; set; }

	Key16 ReferencePartKey { get; set; }

	/// <summary>
	/// The template 134's values; kept as set.
	/// </summary>
	bool IsVisible { get; set; }

	/// <summary>
	/// Whether a grading point's horizontal dimension lies to its right (a basic-data template's,
	/// setter 113); keeps what is set.
	/// </summary>
	bool IsHorizontalDimensionRight { get; set; }

	/// <summary>
	/// The reference in its rule and the upper punctuation flag a template (setter 139) gives a
	/// grading point; each keeps what is set.
	/// </summary>
	int RelevantRefInRule { get; set; }

	bool UpperPunctuation { get; set; }
    /// The name key and name a template (setter 27) gives a grading point; each keeps what is set.
    global::Lanvemex.Components.Data.Key16 NameGradingPoint { get; set; }

    string Name2GradingPoint { get; set; }

    /// The depth, width and limit line flag a basic-data template (setter 56) gives a grading point;
    /// each keeps what is set.
    global::Lanvemex.Components.Data.Key16 Depth { get; set; }

    global::Lanvemex.Components.Data.Key16 Width { get; set; }

    bool IsPartOfLimitLine { get; set; }

    /// The construction info, formula id, symbol and axis flag a template (setter 75) gives a
    global::Lanvemex.Components.Data.Key16 ConstructionInfo { get; set; }

    string FormulaId { get; set; }

    global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

    bool IsOverAxis { get; set; }

    /// The grading policy and note a template (setter 51) gives a grading point; each keeps what is
    /// set.
    int GradingPolicyId { get; set; }

    string Note { get; set; }

    /// The shape reference and dimension side a basic-data template (setter 113) gives a grading
    /// point; each keeps what is set.
    global::Lanvemex.Components.Data.Key16 ShapeReferenceId { get; set; }

	/// The key of the shape mark an internal grading point was made for (the catch fixer's); kept as set.
	Key16 ShapeMarkKey { get; set; }

	/// The id of the shape that defines the point (none: no single shape owns it); kept as set.
	Guid DefinitionShape { get; set; }

    /// <summary>
    /// The shape and size a template (setter 73) gives a grading point; each keeps what is set.
    /// </summary>
    global::Lanvemex.Components.Data.Key16 ShapeKey { get; set; }

    System.Guid SizeKey { get; set; }

    /// <summary>
    /// The formula reference, type description and variant flag a basic-data template (setter 3.1)
    /// gives a grading point; each keeps what is set.
    /// </summary>
    global::Lanvemex.Components.Data.Key16 ReferenceToFormulaId { get; set; }

    System.Guid TypeDescriptionId { get; set; }

    bool WorkOnlyWithVariant { get; set; }

    /// <summary>
    /// The CAD segment, data exchange flag and grading point a template (setter 50) gives a grading
    /// point; each keeps what is set.
    /// </summary>
    string CadSegment { get; set; }

    bool UsedInDataExchange { get; set; }

    string GradingPoint { get; set; }
}
