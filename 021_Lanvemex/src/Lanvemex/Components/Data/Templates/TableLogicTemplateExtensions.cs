using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.WellKnownData;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates 120 to 125 (<c>TelrozoTemplates.cs</c>) write their rows: a
    /// shape data that must reference a table logic (<c>EnsureReferenceOrThrow&lt;T&gt;</c>) is one
    /// that is that logic, else the template stops there; <c>NewItemReference()</c> creates a
    /// table's item and <c>Add...ItemRef...(item)</c> adds it; a dimensioning's
    /// <c>NewSizeSpecificDimensioning()</c>/<c>NewConcreteDimensioning()</c> create its entries and
    /// <c>Add...</c> adds them; a size entry's <c>ConcreteDimensioning(type)</c> is its
    /// dimensioning's concrete value of that measure type, created and added where there is none.
    /// </summary>
    internal static class TableLogicTemplateExtensions
    {
        internal static void EnsureReferenceOrThrow<T>(this IShapeData shapeData, Guid logicId) where T : class
        {
            if (!(shapeData is T))
            {
                throw new InvalidOperationException(typeof(T).Name + " " + logicId + " is not referenced by the shape data.");
            }
        }

        internal static T NewItemReference<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static void AddMeasurementItemRef(this ITableRefMeasurement table, ITableItemRefMeasurement item) => table.Add(item);

        internal static void AddFormulaItemReference(this ITableRefFormula table, ITableItemRefFormula item) => table.Add(item);

        internal static void AddDimensioningItemReference(this ITableRefDimensioning table, ITableItemRefDimensioning item) => table.Add(item);

        internal static ISizeSpecificDimensioningData NewSizeSpecificDimensioning(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            WaistRiseTemplateExtensions.RecordOwner(data, item);
            return data;
        }

        internal static void AddSizeSpecificDimensioning(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData NewConcreteDimensioning(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddConcreteDimensioning(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IConcreteDimensioningData ConcreteDimensioning(this ISizeSpecificDimensioningData data, DimensioningMeasureType measureType)
        {
            var item = WaistRiseTemplateExtensions.Owner(data);
            var concrete = item.ConcreteDimensioningDataCollection.FirstOrDefault(c => c.DimensioningMeasureType == measureType);
            if (concrete == null)
            {
                concrete = item.CreateConcreteDimensioningData();
                concrete.DimensioningMeasureType = measureType;
                item.AddConcreteDimensioningData(concrete);
            }

            return concrete;
        }
    }

    /// <summary>
    /// The table logic a shape data must reference before the templates 120 to 125 write their
    /// rows, no member is called.
    /// </summary>
    internal interface ITableLogic
    {
    }

    /// <summary>
    /// The tables through which the templates 120 to 125 reach their rows (the skirts and tubing
    /// measurements, the bodices formulas, the shape's dimensionings), on a shape data that refers
    /// to them, and no shape data implements it, so those templates stop at their
    /// cast.
    /// </summary>
    internal interface ITelrozoTableReferencer
    {
        ITableRefMeasurement SkirtsTubing { get; }

        ITableRefFormula Bodices { get; }

        ITableRefDimensioning ShapeDimensioning { get; }
    }

    /// <summary>
    /// Creates the size values of a measurement or formula row (the templates 120 to 123), as a
    /// row creates them (<see cref="ITableItemRefMeasurementOrFormulaBase.CreateSizeSpecificMeasurementOrFormulaData"/>).
    /// </summary>
    internal static class IShapeDataHelper
    {
        public static ISizeSpecificMeasurementOrFormulaData NewSizeSpecificMeasurementOrFormulaData() => new Lanvemex.Components.SizeSpecificMeasurementOrFormulaData(null);
    }
}
