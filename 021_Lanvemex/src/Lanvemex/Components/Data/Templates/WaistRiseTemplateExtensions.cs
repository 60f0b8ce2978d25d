using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 81 writes its waist rise: a shape's components
    /// (<c>GetComponents&lt;T&gt;()</c>) are its grading's tables and its sizes, its waist rise its
    /// dimensionings; <c>NewTableItemRef()</c> creates a table's item; a dimensioning's
    /// <c>NewTableItem()</c> creates its size entry, and the entry's <c>NewItem()</c>/<c>Add</c> create
    /// and add a concrete value of the dimensioning the entry was made for; a grading point's
    /// <c>NewRef</c> creates a dependency of the kind and orientation; a size's new shape is a single
    /// shape of it (its offset in the property bag); a shape's polyline is its base element, whose
    /// vectors and walk vertices are its ordered key list.
    /// </summary>
    internal static class WaistRiseTemplateExtensions
    {
        private static readonly ConditionalWeakTable<ISizeSpecificDimensioningData, ITableItemRefDimensioning> entryOwners =
            new ConditionalWeakTable<ISizeSpecificDimensioningData, ITableItemRefDimensioning>();

        internal static T GetComponents<T>(this IShapeData shapeData) where T : class => new ShapeComponents(shapeData) as T;

        internal static T NewTableItemRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISizeSpecificDimensioningData NewTableItem(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            RecordOwner(data, item);
            return data;
        }

        internal static IConcreteDimensioningData NewItem(this ISizeSpecificDimensioningData data) => Owner(data).CreateConcreteDimensioningData();

        internal static void Add(this ISizeSpecificDimensioningData data, IConcreteDimensioningData value) => Owner(data).AddConcreteDimensioningData(value);

        internal static IGradingPointDependencyRef NewRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            return dependency;
        }

        internal static ISingleShape AddShape(this IShapeData shapeData, IShapeSize size, short x, short y)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.SetS("ShapeOffset", Tuple.Create(x, y));
            return shape;
        }

        internal static IShapeElement AddPolylineVector(this IShapeElement element) => element;

        internal static void AddVector(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void AddPolylineVector(this ISingleShape shape, Key16 key) => shape.BaseShapeElement.SetShapeElementInternalDataAdd(key);

        internal static void UpdateWalkVertex(this ISingleShape shape, Key16 vertex, Key16 key, bool addIfMissing) =>
            shape.BaseShapeElement.SetShapeElementInternalDataReplace(key, vertex, addIfMissing);

        /// <summary>
        /// Records the dimensioning a size entry was made for (its concrete values are that
        /// dimensioning's).
        /// </summary>
        internal static void RecordOwner(ISizeSpecificDimensioningData data, ITableItemRefDimensioning item) => entryOwners.Add(data, item);

        internal static ITableItemRefDimensioning Owner(ISizeSpecificDimensioningData data) =>
            entryOwners.TryGetValue(data, out var item) ? item : throw new InvalidOperationException("The size entry was not made by its dimensioning's template form.");

        private sealed class ShapeComponents : IWaistRise, IDimensioning, IGrading, ISize
        {
            private readonly IShapeData shapeData;

            public ShapeComponents(IShapeData shapeData)
            {
                this.shapeData = shapeData;
            }

            public IEnumerable<ITableItemRefDimensioning> WaistRise => this.shapeData.Grading.TableDimensioning;

            ITableRefDimensioning IDimensioning.ReferenceTable => this.shapeData.Grading.TableDimensioning;

            ITableRefGradingPoint IGrading.ReferenceTable => this.shapeData.Grading.TableGradingPoint;

            public IEnumerable<IShapeSize> ShapeSizes => this.shapeData.ShapeSizes;
        }
    }

    /// <summary>
    /// The waist rise of a shape (a template's component, setter 81): its dimensionings.
    /// </summary>
    internal interface IWaistRise
    {
        IEnumerable<ITableItemRefDimensioning> WaistRise { get; }
    }

    /// <summary>
    /// The dimensionings of a shape (a template's component, setter 81): the grading's table.
    /// </summary>
    internal interface IDimensioning
    {
        ITableRefDimensioning ReferenceTable { get; }
    }

    /// <summary>
    /// The grading points of a shape (a template's component, setter 81): the grading's table.
    /// </summary>
    internal interface IGrading
    {
        ITableRefGradingPoint ReferenceTable { get; }
    }

    /// <summary>
    /// The sizes of a shape (a template's component, setter 81).
    /// </summary>
    internal interface ISize
    {
        IEnumerable<IShapeSize> ShapeSizes { get; }
    }

    /// <summary>
    /// A text given by its key (a template's, setter 81: the names, tooltips and display formats
    /// of its rows and shapes); no translation of these keys is held, so its text is the key.
    /// </summary>
    internal sealed class I18NString
    {
        public static readonly I18NString Empty = new I18NString(string.Empty);

        private readonly string key;

        public I18NString(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// A text key with the id of its translation (template 22); its text is the key.
        /// </summary>
        public I18NString(string key, Guid id)
            : this(key)
        {
            Id = id;
        }

        public Guid Id { get; }

        public static implicit operator string(I18NString text) => text.key;
    }
}
