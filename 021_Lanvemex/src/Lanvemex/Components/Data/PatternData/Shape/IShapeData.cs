using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Root access point for shape class.
/// </summary>
[Guid("9E839956-A943-4E7F-8269-114E6A3A3C5A")]
public interface IShapeData : IDataContractRef, ILanvemexCloneable<IShapeData>, ITopLevelDataPresenter, ICleanup, IModifyEnqueue, IKnittingElementsDataPresenter,
    IPatternElementsDataPresenter, ITableDataPresenter, IMetaDataRefPresenter
{
    /// <summary>
    /// Gets or sets a presenter object.
    /// </summary>
    IShapeDataPresenter Presenter { get; set; }

    /// <summary>
    /// Gets the object storing grading information.
    /// </summary>
    IGradingData Grading { get; }

    /// <summary>
    /// Indicates whether these shape data are a TELROZO (nested trouser) graph. 
    /// </summary>
    bool IsTELROZO { get; }

    /// <summary>
    /// The folder the shape's files are unpacked to and written from.
    /// </summary>
    string WorkingDirectory { get; }

    /// <summary>
    /// Gets or sets the id of the use the shape is made for, as a segment template sets it.
    /// </summary>
    Guid ShapeUsageType { get; set; }

    /// <summary>
    /// Gets the shape's parameter dimensionings, which the reference dimension templates write.
    /// </summary>
    ParDimensioning ParDimensioning { get; }

    /// <summary>
    /// Gets the shape's design inputs, which the parametric templates write.
    /// </summary>
    ShapeDesign DesignViewModel { get; }

    /// <summary>
    /// Gets meta data. 
    /// </summary>
    IShapeMetaData MetaData { get; }

    /// <summary>
    /// Creates an empty shape.
    /// </summary>
    void CreateShape();

    /// <summary>
    /// Creates the grading data where the shape has none yet; the template setters write into it.
    /// </summary>
    void EnsureGradingData();

    /// <summary>
    /// Makes the ids that the template of the given id needs unique in the shape, before the template
    /// writes into it.
    /// </summary>
    void GuaranteeUniqueIds(string templateId);

    /// <summary>
    /// Create a Graded Shape with empty data.
    /// </summary>
    void CreateGradientShape();
    
    /// <summary>
    /// Creates a Graded Shape based on the specified source shape data.
    /// </summary>
    /// <param name="sourceShapeData">The source shape data.</param>
    void CreateGradientShapeFromSource(IShapeData sourceShapeData);

    /// <summary>
    /// Creates as shape created by import.
    /// </summary>
    void CreateImportShape();

    /// <summary>
    /// Gets a value indicationg whetehr this instance was created by import.
    /// </summary>
    bool IsImported { get; }

    /// <summary>
    /// Sets import complete. To be called by import after import finished.
    /// </summary>
    void SetImportComplete();

    /// <summary>
    /// Gets a value indicating whether the content of this instance is already localized.
    /// </summary>
    bool IsLocalized { get; }

    /// <summary>
    /// Creates a single shape and returns it.
    /// </summary>
    ISingleShape CreateSingleShape();

    /// <summary>
    /// Gets the the default print layouts of all shape sizes.
    /// </summary>
    IEnumerable<IDefaultLayout> PrintLayouts { get; }

    /// <summary>
    /// Reset the print layout with the specified paper.
    /// </summary>
    /// <param name="paperId">The paper id.</param>
    void ResetPrintLayout(string paperId);

    /// <summary>
    /// Creates default print layout.
    /// </summary>
    IDefaultLayout CreatePrintLayout();

    /// <summary>
    /// This creates a single shape that belongs to the given shape size. The parameterless overload
    /// creates one without a size.
    /// </summary>
    ISingleShape CreateSingleShape(IShapeSize size);

    /// <summary>
    /// The name is optional, and null is allowed.
    /// </summary>
    IShapeSize CreateShapeSize(string name = null);

    /// <summary>
    /// Adds a size of this name; where the shape holds one of that name already, returns that one.
    /// </summary>
    IShapeSize AddShapeSizeKey(string name);
    /// <summary>
    /// The record of the file the shape was imported from, stored under the storage schema (the
    /// DXF import's; kept as set), and its content, the file's name.
    /// </summary>
    Lanvemex.Components.Data.IO.StringSerializable ImportedFileInfo { get; set; }
    string ImportedFileInfoContent { get; set; }
    /// <summary>
    /// Names the shape's fabric pieces after the materials they are made of (the DXF import's,
    /// after a template's measurements and formulas are taken over).
    /// </summary>
    void UpdatePieceNameBasedOnMaterialsPool();

    /// <summary>
    /// Remove a ShapeSize with its single shapes that are not used by a pattern element anymore.
    /// </summary>
    bool RemoveShapeSizeWithUnsedShapes(IShapeSize size);

    /// <summary>
    /// This looks up a single shape by its Key16.
    /// </summary>
    ISingleShape GetSingleShape(Key16 key);

    /// <summary>
    /// This lists single shapes across every group.
    /// </summary>
    IEnumerable<ISingleShape> GetSingleShapesOfAllGroups();

    /// <summary>
    /// This returns a Key16 that no existing single shape uses, for giving a new shape a key.
    /// </summary>
    Key16 GetUniqueSingleShapeKey();

    /// <summary>
    /// These are all the shape sizes; each size has its own default print layout.
    /// </summary>
    IEnumerable<IShapeSize> ShapeSizes { get; }

    /// <summary>
    /// The kind of template the shape was made from (setter 80 sets it); keeps what is set.
    /// </summary>
    TemplateType TemplateType { get; set; }

    /// <summary>
    /// The seams a template (setter 89) resets before it fills the tables; keeps what is set.
    /// </summary>
    int SavSeams { get; set; }

    /// <summary>
    /// The name rule a template (setter 109) gives the shape; keeps what is set.
    /// </summary>
    /// <summary>
    /// The garment the shape data describes: its general information, which new fabric pieces take.
    /// </summary>
    ShapeGarment Garment { get; }
    /// <summary>
    /// The union key or id of the shape data, which the single shapes copied into it take (kept
    /// as set).
    /// </summary>
    UnionKeyOrId UnionKeyOrId { get; set; }
    string NameRule { get; set; }

    /// <summary>
    /// The category a template (setter 4) gives the shape; keeps what is set.
    /// </summary>
    Guid Category { get; set; }

    /// <summary>
    /// This looks up a shape size by its Guid id.
    /// </summary>
    IShapeSize GetShapeSize(System.Guid id);

    /// <summary>
    /// Gets the measurement free text container.
    /// </summary>
    IMeasurementFreeText MeasurementFreeText { get; }

    /// <summary>
    /// Gets the image pool.
    /// </summary>
    IImagePool ImagePool { get; }

    /// <summary>
    /// This is the stitch length table reference, and it is never null.
    /// </summary>
    [NotNull]
    ITableRefStitchLength TableStitchLength { get; }

    /// <summary>
    /// This is the yarn table reference, and it is never null.
    /// </summary>
    [NotNull]
    ITableRefYarn TableYarn { get; }

    /// <summary>
    /// Save temporary file.
    /// </summary>
    /// <param name="schema">Matching schema.</param>
    /// <param name="workingDirectory">Working directory.</param>
    void SaveTemporary(IStorageSchema schema, string workingDirectory);

    /// <summary>
    /// Load temporary file.
    /// </summary>
    /// <param name="workingDirectory">Working directory.</param>
    bool LoadTemporary(string workingDirectory);
    event EventHandler<EventArgs<ShapeSizesChangeType, IShapeSize>> ShapeSizesCollectionChanged;

    /// <summary>
    /// The pattern element of the shape data that the key or id names (by its id or its key), null where none.
    /// </summary>
    PatternElement.IPatternElementData GetPatternElementData(UnionKeyOrId keyOrId);

    /// <summary>
    /// The template 5's values; kept as set.
    /// </summary>
    string Version { get; set; }

    /// <summary>
    /// A template's (setter 139's) forms: the elements of the shape's single shapes, the texts
    /// of its text pool and its measurements held aside (kept as set), and a size added to it.
    /// </summary>
    IList<IShapeElement> ShapeElements { get; }

    IList<string> TextsFromPool { get; }

    ITableItemRefMeasurement GLocal1 { get; set; }
    ITableItemRefMeasurement GLocal2 { get; set; }
    ITableItemRefMeasurement GLocal3 { get; set; }
    ITableItemRefMeasurement GLocal4 { get; set; }
    ITableItemRefMeasurement GLocal5 { get; set; }
    ITableItemRefMeasurement GLocal6 { get; set; }
    ITableItemRefMeasurement GLocal7 { get; set; }
    ITableItemRefMeasurement GLocal8 { get; set; }
    ITableItemRefMeasurement GLocal9 { get; set; }
    ITableItemRefMeasurement GLocal10 { get; set; }
    ITableItemRefMeasurement GLocal11 { get; set; }
    ITableItemRefMeasurement GLocal12 { get; set; }
    ITableItemRefMeasurement GLocal13 { get; set; }
    ITableItemRefMeasurement GLocal14 { get; set; }
    ITableItemRefMeasurement GLocal15 { get; set; }
    ITableItemRefMeasurement GLocal16 { get; set; }
    ITableItemRefMeasurement GLocal17 { get; set; }
    ITableItemRefMeasurement GLocal18 { get; set; }
    ITableItemRefMeasurement GLocal19 { get; set; }
    ITableItemRefMeasurement GLocal20 { get; set; }
    ITableItemRefMeasurement GLocal21 { get; set; }
    ITableItemRefMeasurement GLocal22 { get; set; }
    ITableItemRefMeasurement Global { get; set; }

    void AddShapeSize(IShapeSize shapeSize);

    /// <summary>
    /// The shape a single shape's shape was taken from (the localizer sets it on the target of
    /// a shape with one); kept as set, null where none.
    /// </summary>
    IShapeData ParentShape();

    void SetParentShape(IShapeData parentShape);

    /// <summary>
    /// Sets each size's minimum single shape count to the least number of single shapes that a
    /// size of the shape holds.
    /// </summary>
    void UpdateMinSingleLengthCount();
}
