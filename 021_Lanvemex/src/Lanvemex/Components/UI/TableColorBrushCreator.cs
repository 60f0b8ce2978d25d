/*
 * Builds DrawingBrush swatches for colour-table entries by loading XAML drawing resources,
 * optionally recolouring them, and stacking them in one DrawingGroup. CreateBrush adds the
 * kind-specific artwork first, then an optional used indicator, then an optional sub-colour
 * marker, so later layers draw on top. Recolouring goes through GetColoredGroup, which builds a
 * new group in which each fill or pen uses one given brush. GetTwistedThreadBrush separately
 * stacks a base shape with recoloured highlight layers for a single DataColor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    public static class TableColorBrushCreator
    {
        /// <summary>
        /// One static brush shared by every call; it recolours the outline layers of selected
        /// swatches black.
        /// </summary>
        private static readonly SolidColorBrush SelectedGlobalBorderBrush = new SolidColorBrush(Colors.Black);

        /// <summary>
        /// isSelected turns outlines black and picks the selected variants of the indicators.
        /// showUsedFlag and showContainsSubColors each gate one overlay layer.
        /// </summary>
        public static Brush CreateBrush(IColorItemViewModel item, bool isSelected = false, bool showUsedFlag = true, bool showContainsSubColors = false)
        {
            // Computed once so the kind artwork knows whether to keep the resource's own colours.
            bool isLanvemexColor = item.ColorType.Equals(TableColorTypes.LanvemexColor);

            DrawingGroup drawingGroup = new DrawingGroup();
            // The fill colour is replaced only for kinds other than the Lanvemex kind; Lanvemex
            // colours keep the colours baked into the resource.
            AddColorKindArtWork(ref drawingGroup, item, isSelected, !isLanvemexColor);
            if (showUsedFlag)
            {
                AddColorUsedArtWork(ref drawingGroup, item.IsUsed, isSelected);
            }

            // The marker is drawn only when the item has sub-colours, and never for the SEMS
            // default kind.
            if(showContainsSubColors && item.HasSubItems)
            {
            if (item.ColorType != TableColorTypes.SEMSDefault)
            {
                AddColorContainsSubColorArtWork(ref drawingGroup, isSelected);
                }
            }

            // Only the unit square from (0,0) to (1,1) of the drawing is mapped onto the filled
            // area, so the resources are laid out in those coordinates.
            DrawingBrush brush = new DrawingBrush(drawingGroup);
            brush.Viewbox = new Rect(0, 0, 1, 1);
            brush.ViewboxUnits = BrushMappingMode.Absolute;
            // The returned brush is read-only. GetTwistedThreadBrush instead freezes its group and
            // returns a brush that is not frozen.
            brush.Freeze();
            return brush;
        }

        public static DrawingBrush GetTwistedThreadBrush(DataColor dataColor)
        {
            DrawingGroup drawingGroup = new DrawingGroup();

            var baseGroup = GetDrawingGroupForResource("Lanvemex.GlobalResources/DrawingResources/Colors/TwistedThreadBaseShape.xaml");
            drawingGroup.Children.Add(baseGroup);

            // Adds three highlight layers over the base shape; each is loaded fresh and filled
            // with the data colour's brush.
            for (int i = 0; i < 3; i++)
            {
                var resourceUri = string.Format("Lanvemex.GlobalResources/DrawingResources/Colors/TwistedThreadSpecularShapeRight.xaml", i);
                var group = GetDrawingGroupForResource(resourceUri);

                group = GetColoredGroup(group, GetBrushForDataColor(dataColor));
                drawingGroup.Children.Add(group);
            }

            // Freezes only the drawing content, so callers can still change the returned brush's
            // own properties.
            drawingGroup.Freeze();

            DrawingBrush brush = new DrawingBrush(drawingGroup);
            brush.Viewbox = new Rect(0, 0, 1, 1);
            brush.ViewboxUnits = BrushMappingMode.Absolute;

            return brush;
        }

        /// <summary>
        /// Selected and unselected swatches use different marker resources. A resource whose root
        /// is not a DrawingGroup loads as null and is skipped.
        /// </summary>
        private static void AddColorContainsSubColorArtWork(ref DrawingGroup drawingGroup, bool isSelected)
        {
            var group = GetDrawingGroupForResource(isSelected ? "Lanvemex.GlobalResources/DrawingResources/Colors/ListPanelVariantsVariantsSelected.xaml" : "Lanvemex.GlobalResources/DrawingResources/Colors/ListPanelVariantsVariantsUnSelected.xaml");
            if (group != null)
            {
                drawingGroup.Children.Add(group);
            }
        }

        /// <summary>
        /// Each listed kind appends its own background and foreground layers. A type with no case
        /// adds nothing, which leaves only the optional overlays on the swatch.
        /// </summary>
        private static void AddColorKindArtWork(ref DrawingGroup drawingGroup, IColorItemViewModel item, bool isSelected, bool useLanvemexFill)
        {
            TableColorTypes type = item.ColorType;

            switch (type)
            {
                case TableColorTypes.MKColor:
                    AddDrawing(ref drawingGroup, item, isSelected, "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMKBackground.xaml", "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMKForeground.xaml", useLanvemexFill);
                    break;
                case TableColorTypes.RGBColor:
                    AddRGBColorDrawing(ref drawingGroup, item, isSelected, useLanvemexFill);
                    break;
                case TableColorTypes.KitchenColor:
                    AddStringColorDrawing(ref drawingGroup, item, isSelected, useLanvemexFill);
                    break;
                case TableColorTypes.LanvemexColor:
                    // The Lanvemex kind reuses the same shapes as the MK kind.
                    AddDrawing(ref drawingGroup, item, isSelected, "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMKBackground.xaml", "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMKForeground.xaml", useLanvemexFill);
                    break;
                case TableColorTypes.SEMSCustom:
                    AddDrawing(ref drawingGroup, item, isSelected, "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeSEMSMixedColorBackground.xaml", "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeSEMSMixedColorForeground.xaml", useLanvemexFill);
                    break;
                case TableColorTypes.SEMSDefault:
                    AddDrawing(ref drawingGroup, item, isSelected, "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeSEMSDefaultColorBackground.xaml", "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeSEMSDefaultColorForeground.xaml", useLanvemexFill);
                    break;
                case TableColorTypes.ControlyarnHand:
                    AddDrawing(ref drawingGroup, item, isSelected, "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMyGenoStrickBackground.xaml", "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeMyGenoStrickForeground.xaml", useLanvemexFill);
                    break;
            }
        }

        /// <summary>
        /// Receives item.IsUsed from CreateBrush; an unused colour adds no layer at all.
        /// </summary>
        private static void AddColorUsedArtWork(ref DrawingGroup drawingGroup, bool isUserInTable, bool isSelected)
        {
            if (isUserInTable)
            {
                var group = GetDrawingGroupForResource(isSelected ? "Lanvemex.GlobalResources/DrawingResources/Colors/ColorIsUsedIndicatorSelected.xaml" : "Lanvemex.GlobalResources/DrawingResources/Colors/ColorIsUsedIndicatorUnSelected.xaml");
                if (group != null)
                {
                    drawingGroup.Children.Add(group);
                }
            }
        }

        /// <summary>
        /// Adds the background first and the foreground outline on top of it. If the background
        /// fails to load, the foreground is skipped too. Selection recolours only the outline,
        /// using the shared black brush, and the fill keeps either the data colour or the resource
        /// colours.
        /// </summary>
        private static void AddDrawing(ref DrawingGroup drawingGroup, IColorItemViewModel item, bool isSelected, string backgroundResourice, string foregroundResourceUri, bool useLanvemexFill)
        {
            var backgroundGroup = GetDrawingGroupForResource(backgroundResourice);
            if (backgroundGroup != null)
            {
                if (useLanvemexFill)
                {
                    backgroundGroup = GetColoredGroup(backgroundGroup, GetBrushForDataColor(item.ItemColor));
                }
                drawingGroup.Children.Add(backgroundGroup);

                var foregroundGroup = GetDrawingGroupForResource(foregroundResourceUri);
                if (foregroundGroup != null)
                {
                    if (isSelected)
                    {
                        foregroundGroup = GetColoredGroup(foregroundGroup, SelectedGlobalBorderBrush);
                    }
                    drawingGroup.Children.Add(foregroundGroup);
                }
            }
        }

        /// <summary>
        /// The order is reversed from AddDrawing: the foreground goes in before the base shape, so
        /// the base draws over the outline. A foreground that fails to load still leaves the base
        /// layer in place.
        /// </summary>
        private static void AddRGBColorDrawing(ref DrawingGroup drawingGroup, IColorItemViewModel item, bool isSelected, bool useLanvemexFill)
        {
            var baseGroup = GetDrawingGroupForResource("Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeRGBColorTypeBackground.xaml");
            if (baseGroup != null)
            {
                var foregroundGroup = GetDrawingGroupForResource("Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeRGBColorTypeForeground.xaml");
                if (foregroundGroup != null)
                {
                    if (isSelected)
                    {
                        foregroundGroup = GetColoredGroup(foregroundGroup, SelectedGlobalBorderBrush);
                    }
                    drawingGroup.Children.Add(foregroundGroup);
                }

                if (useLanvemexFill)
                {
                    baseGroup = GetColoredGroup(baseGroup, GetBrushForDataColor(item.ItemColor));
                }

                drawingGroup.Children.Add(baseGroup);
            }
        }

        /// <summary>
        /// XamlReader parses the stream on every call, so each call returns new objects that can be
        /// recoloured without affecting other swatches. A root element that is not a DrawingGroup
        /// yields null.
        /// </summary>
        private static DrawingGroup GetDrawingGroupForResource(string resourceUri)
        {
            return System.Windows.Markup.XamlReader.Load(Application.GetResourceStream(new Uri(resourceUri, UriKind.RelativeOrAbsolute)).Stream) as DrawingGroup;
        }

        /// <summary>
        /// The glass layer carries the data colour and sits underneath. The background chosen from
        /// Alpha goes on top and turns black when the swatch is selected. Nothing is added if the
        /// glass resource does not load as a DrawingGroup.
        /// </summary>
        private static void AddStringColorDrawing(ref DrawingGroup drawingGroup, IColorItemViewModel item, bool isSelected, bool useLanvemexFill)
        {
            string backgroundPath = string.Empty;
            // The background variant is chosen from the fourth byte of the Lanvemex RGBA value. A
            // value outside the listed cases leaves the path empty, and the Uri constructor throws
            // on an empty string.
            switch (item.ItemColor.Alpha)
            {
                case 000:
                case 001:
                case 002:
                case 003:
                case 012:
                case 013:
                case 014:
                case 015:
                    backgroundPath = "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeKitchenColorBlackBackground.xaml";
                    break;
                case 004:
                case 005:
                    backgroundPath = "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeKitchenColorWhiteBackground.xaml";
                    break;
                case 006:
                case 009:
                    backgroundPath = "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeKitchenColorGreen600Background.xaml";
                    break;
                case 007:
                case 010:
                    backgroundPath = "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeKitchenColorOrange500Background.xaml";
                    break;
                case 008:
                case 011:
                    backgroundPath = "Lanvemex.GlobalResources/DrawingResources/Colors/ColorTypeKitchenColorRed700Background.xaml";
                    break;
            }

            var strickenGlass = GetDrawingGroupForResource("Lanvemex.GlobalResources/DrawingResources/Colors/ColorKitchenColorStrickenGlass.xaml");
            if (strickenGlass != null)
            {
                if (useLanvemexFill)
                {
                    strickenGlass = GetColoredGroup(strickenGlass, GetBrushForDataColor(item.ItemColor));
                }

                drawingGroup.Children.Add(strickenGlass);
                // Loaded only after the glass layer has been added, so a glass resource that fails
                // to load also skips the background.
                var backgroundGroup = GetDrawingGroupForResource(backgroundPath);
                if (backgroundGroup != null)
                {
                    if (isSelected)
                    {
                        backgroundGroup = GetColoredGroup(backgroundGroup, SelectedGlobalBorderBrush);
                    }
                    drawingGroup.Children.Add(backgroundGroup);
                }
            }
        }
        /// <summary>
        /// Builds a recoloured copy by recursing through nested groups. Each GeometryDrawing
        /// becomes a new drawing with the same geometry: it is stroked with the brush if it had a
        /// pen and filled with it otherwise, so no shape gets both. Children of other drawing kinds
        /// are dropped, and each group carries over only its Transform, not its opacity or clip.
        /// </summary>
        private static DrawingGroup GetColoredGroup(DrawingGroup drawingGroup, SolidColorBrush brush)
        {
            DrawingGroup newBackground = new DrawingGroup();
            newBackground.Transform = drawingGroup.Transform;

            DrawingCollection.Enumerator enumerator = drawingGroup.Children.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var current = enumerator.Current;

                if (current is GeometryDrawing drawing)
                {
                    var geometry = drawing.Geometry;
                    // Path geometries are copied into a new PathGeometry with a new collection
                    // over the same figures, plus the fill rule and transform. Other geometry
                    // types are reused as they are.
                    if (geometry is PathGeometry)
                    {
                        var g = new PathGeometry();
                        g.Figures = new PathFigureCollection(((PathGeometry)drawing.Geometry).Figures);
                        g.FillRule = ((PathGeometry)drawing.Geometry).FillRule;
                        g.Transform = drawing.Geometry.Transform;
                        geometry = g;
                    }

                    Pen pen = null;

                    // A stroked drawing keeps all of its pen's shape settings but loses any fill,
                    // and the new pen is frozen before it is used.
                    if (drawing.Pen != null)
                    {
                        pen = new Pen();
                        pen.Brush = brush;
                        pen.Thickness = drawing.Pen.Thickness;
                        pen.DashCap = drawing.Pen.DashCap;
                        pen.StartLineCap = drawing.Pen.StartLineCap;
                        pen.EndLineCap = drawing.Pen.EndLineCap;
                        pen.LineJoin = drawing.Pen.LineJoin;
                        pen.MiterLimit = drawing.Pen.MiterLimit;
                        pen.DashStyle = drawing.Pen.DashStyle;
                        pen.Freeze();
                    }

                    newBackground.Children.Add(pen != null ? new GeometryDrawing(null, pen, geometry) : new GeometryDrawing(brush, null, geometry));

                }
                else if (current is DrawingGroup group)
                {
                    newBackground.Children.Add(GetColoredGroup(group, brush));
                }

                
            }

            return newBackground;
        }

        /// <summary>
        /// The display brush of the data colour (the colour item of the colour table with that
        /// colour's value shows it).
        /// </summary>
        private static SolidColorBrush GetBrushForDataColor(DataColor dataColor)
        {
            return dataColor.Brush;
        }
    }
}
