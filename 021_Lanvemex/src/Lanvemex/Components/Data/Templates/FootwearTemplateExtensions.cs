using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the footwear template 35 builds its size, shapes and lines, handed on to the
    /// members of the same meaning; the values no member holds go to the property bag, kept as set.
    /// </summary>
    internal static class FootwearTemplateExtensions
    {
        internal static IEnumerable<IShapeSize> GetSizes(this IShapeData shapeData) => shapeData.ShapeSizes;

        internal static IShapeSize AddSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        /// <summary>
        /// Creates a single shape in the size and gives it the key the template finds it by.
        /// </summary>
        internal static ISingleShape AddShape(this IShapeData shapeData, IShapeSize size, int key)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.MetaData.Key = (Key16)key;
            return shape;
        }

        internal static int GetSystemId(this IShapeSize size) => TemplatePropertyBag.Get(size, "SystemId") as int? ?? 0;

        internal static void SetSystemId(this IShapeSize size, int id) => size.SetS("SystemId", id);

        internal static void SetIsFootwearMarker(this IShapeSize size, bool value) => size.SetS("IsFootwearMarker", value);

        internal static Key16 GetKey(this ISingleShape shape) => shape.MetaData.Key;

        /// <summary>
        /// The shape's area: its base shape element, created where it has none yet.
        /// </summary>
        internal static IShapeElement GetArea(this ISingleShape shape) => shape.BaseShapeElement ?? shape.CreateBaseShapeElement();

        internal static ITableRefShapeLine GetLinesRef(this ISingleShape shape) => shape.TableShapeLine;

        internal static void SetAreaKeyDefaultValues(this ISingleShape shape, int x, int y) => shape.SetS("AreaKeyDefaultValues", new[] { x, y });

        internal static void SetAreaShapeType(this ISingleShape shape, ShapeType type) => shape.SetS("AreaShapeType", type);

        internal static void SetInputGroup(this ISingleShape shape, int group) => shape.SetS("InputGroup", group);

        /// <summary>
        /// The element's outline: the element itself, whose key list holds the outline's points.
        /// </summary>
        internal static IShapeElement GetLine(this IShapeElement element) => element;

        internal static IEnumerable<Key16> GetLinePoints(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void AddLinePoint(this IShapeElement element, Key16 key) => element.Add(key);

        internal static void MoveLinePoint(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) => element.Insert(key, anchor, addIfMissing);


        internal static ITableItemRefShapeLine AddItem(this ITableRefShapeLine table) => table.CreateItem();

        internal static void SetWidth(this ITableItemRefShapeLine line, int width) => line.Width = width;

        internal static void SetMainlineType(this ITableItemRefShapeLine line, ShapeMainLineType type) => line.ShapeMainLineType = type;



        internal static void SetLine(this ITableItemRefShapeLine line, int value) => line.SetS("Line", value);

        internal static void SetHeight(this ITableItemRefShapeLine line, int height) => line.SetS("Height", height);

        internal static void SetAverageHeight(this ITableItemRefShapeLine line, int height) => line.SetS("AverageHeight", height);

        internal static void SetAngle(this ITableItemRefShapeLine line, int angle) => line.SetS("Angle", angle);

        internal static void SetGroup(this ITableItemRefShapeLine line, int group) => line.SetS("Group", group);

        internal static void SetGradingPoint(this ITableItemRefShapeLine line, int gradingPoint) => line.SetS("GradingPoint", gradingPoint);

        internal static void SetGirth(this ITableItemRefShapeLine line, short[] girth) => line.SetS("Girth", girth);

        internal static void SetCrossSection(this ITableItemRefShapeLine line, short[] crossSection) => line.SetS("CrossSection", crossSection);


        /// <summary>
        /// A new stepping of the line, kept with the line's other steppings.
        /// </summary>
        internal static ILineStepping GetStepping(this ITableItemRefShapeLine line)
        {
            var steppings = TemplatePropertyBag.Get(line, "Steppings") as List<ILineStepping> ?? new List<ILineStepping>();
            var stepping = new LineStepping();
            steppings.Add(stepping);
            line.SetS("Steppings", steppings);
            return stepping;
        }

        /// <summary>
        /// A stepping of a shape line, as the template 35 sets it; it keeps what is set.
        /// </summary>
        private sealed class LineStepping : ILineStepping
        {
            public int Step { get; private set; }

            public SteppingHeight Stepping { get; private set; }

            public bool IsXMirrored { get; private set; }

            public bool IsHandOut { get; private set; }

            public int HorizontalBend { get; private set; }

            public int VerticalBend { get; private set; }

            public void SetStep(int step) => Step = step;

            public void SetStepping(SteppingHeight stepping) => Stepping = stepping;

            public void SetIsXMirrored(bool value) => IsXMirrored = value;

            public void SetIsHandOut(bool value) => IsHandOut = value;

            public void SetHorizontalBend(int bend) => HorizontalBend = bend;

            public void SetVerticalBend(int bend) => VerticalBend = bend;
        }
    }

    /// <summary>
    /// A stepping of a shape line (the template 35's): the members it calls.
    /// </summary>
    internal interface ILineStepping
    {
        void SetStep(int step);

        void SetStepping(SteppingHeight stepping);

        void SetIsXMirrored(bool value);

        void SetIsHandOut(bool value);

        void SetHorizontalBend(int bend);

        void SetVerticalBend(int bend);
    }

    /// <summary>
    /// The areas a footwear shape is (the template 35's).
    /// </summary>
    public enum ShapeType
    {
        Foot,
        Back
    }

    /// <summary>
    /// The keys of the footwear shapes (the template 35's: 1 and 2
    /// in their order).
    /// </summary>
    internal static class ShapeKeys
    {
        public const int FOOT = 1;
        public const int BACK = 2;

        // The template 32's element keys (those after the above in
        // their order; each A key the number it carries; a jack is found by its key modulo the
        // range, beyond which every key named here lies).
        public const int BL = 3;
        public const int BR = 4;
        public const int BRend = 5;
        public const int A101 = 101;
        public const int A102 = 102;
        public const int A103 = 103;
        public const int A104 = 104;
        public const int A117 = 117;
        public const int A118 = 118;
        public const int A119 = 119;
        public const int A120 = 120;
        public const int JackRange = 1000;
    }
}
