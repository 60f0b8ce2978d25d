/*
 * Builds WPF brushes that show a color-table entry as a small icon made of drawing resources.
 * GetBrush resolves an item, either by key through GetTable or directly. AddColorDrawing then
 * chooses fill and outline drawings by the entry's color type and, when asked, tints the fill with
 * the item's color. Further layers add markers for the used, yarn, mixed, sub-color and
 * system-color states. Each layer is fetched by resource key through FindDrawing and tinted
 * through Recolor, which builds a new group rather than altering the resource. Layers are appended
 * in order, so later ones paint over earlier ones, and a missing resource just drops its layer.
 */
namespace Lanvemex.Components.UI
{
    using A;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Windows;
    using System.Windows.Media;

    public static class BrushMapping
    {
        /// <summary>
        /// Shared by all calls; outlines and markers are recolored with this brush when the entry
        /// is selected.
        /// </summary>
        private static readonly SolidColorBrush selectedBrush = new SolidColorBrush(LNR.J());

        /// <summary>
        /// When there is no color table or the key is absent, the system window-text brush is
        /// returned, so callers get a brush on every path.
        /// </summary>
        public static Brush GetBrush(Key16 key, bool isSelected = false, bool showUsedFlag = true, bool fillForm = true, bool showContainsSubColors = true)
        {
            DrawingGroup drawing = new DrawingGroup();
            ITable table = GetTable(TableKind.Color);
            if (table == null)
            {
                return SystemColors.WindowTextBrush;
            }
            if (!table.ContainsKey(key))
            {
                return SystemColors.WindowTextBrush;
            }
            ITableItemBase item = table[key];
            AddColorDrawing(ref drawing, item, isSelected, fillForm);
            if (showUsedFlag)
            {
                AddFormEffectFlag(ref drawing, item, isSelected);
            }
            // Sub-color markers go only on main entries that have sub items. The cast throws
            // InvalidCastException if a Color table entry does not implement ITableItemColor.
            if (showContainsSubColors && table.HasSubItems(key))
            {
                if (!((ITableItemColor) item).IsSubItem)
                {
                    AddSubColorsMarker(ref drawing, isSelected);
                }
            }
            DrawingBrush brush = new DrawingBrush(drawing);
            // The viewbox and its units make the drawing tile at a fixed size rather than
            // stretch over the target.
            QNR.J(brush, new Rect(CUJ.acqt(33884), CUJ.acqt(33892), CUJ.acqt(33900), CUJ.acqt(33908)));
            INR.J(brush, (BrushMappingMode) CUJ.J(33916));
            return brush;
        }

        /// <summary>
        /// For an item already in hand, the fill is never tinted (fillForm is false). The sub-color
        /// marker is off by default and, when on, is drawn for any non-sub item without checking
        /// whether it has sub items.
        /// </summary>
        public static Brush GetBrush(ITableItemColor item, bool isSelected = false, bool showUsedFlag = true, bool showContainsSubColors = false)
        {
            DrawingGroup drawing = new DrawingGroup();
            AddColorDrawing(ref drawing, item, isSelected, false);
            if (showUsedFlag)
            {
                AddFormEffectFlag(ref drawing, item, isSelected);
            }
            if (showContainsSubColors && !item.IsSubItem)
            {
                AddSubColorsMarker(ref drawing, isSelected);
            }
            DrawingBrush brush = new DrawingBrush(drawing);
            QNR.J(brush, new Rect(CUJ.acqt(33924), CUJ.acqt(33932), CUJ.acqt(33940), CUJ.acqt(33948)));
            INR.J(brush, (BrushMappingMode) CUJ.J(33956));
            return brush;
        }

        /// <summary>
        /// Returns null when the top-level presenter is not an ITableDataPresenter or when the
        /// table test for this kind fails, so callers have to check for null.
        /// </summary>
        public static ITable GetTable(TableKind table)
        {
            ITable item = null;
            ITableDataPresenter getGlobalTableData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as ITableDataPresenter;
            if (getGlobalTableData != null)
            {
                if (PZR.J(CZR.J(getGlobalTableData), table))
                {
                    item = HZR.J(CZR.J(getGlobalTableData), table);
                }
            }
            return item;
        }

        /// <summary>
        /// Stacks a base drawing and a series of numbered drawings, all tinted with the same color.
        /// Each key is a fixed prefix followed by the loop counter's decimal text. The group is
        /// passed to FHY.J before it is wrapped in the brush.
        /// </summary>
        public static DrawingBrush GetTwistedThreadBrush(DataColor dataColor)
        {
            DrawingGroup drawing = new DrawingGroup();
            DrawingGroup group2 = FindDrawing(HUJ.J(58259));
            drawing.Children.Add(group2);
            for (int i = CUJ.J(33960); i < CUJ.J(33968); i += CUJ.J(33964))
            {
                DrawingGroup group3 = FindDrawing(HUJ.J(58300) + i);
                group3 = Recolor(group3, JZR.J(dataColor));
                drawing.Children.Add(group3);
            }
            FHY.J(drawing);
            DrawingBrush brush = new DrawingBrush(drawing);
            QNR.J(brush, new Rect(CUJ.acqt(33972), CUJ.acqt(33980), CUJ.acqt(33988), CUJ.acqt(33996)));
            INR.J(brush, (BrushMappingMode) CUJ.J(34004));
            return brush;
        }

        /// <summary>
        /// The selected and unselected markers are separate resources, so this marker is not
        /// recolored.
        /// </summary>
        private static void AddSubColorsMarker(ref DrawingGroup drawing, bool isSelected)
        {
            DrawingGroup item = FindDrawing(isSelected ? HUJ.J(58370) : HUJ.J(58335));
            if (item != null)
            {
                drawing.Children.Add(item);
            }
        }

        /// <summary>
        /// Items that are not ITableItemColor add nothing, leaving an empty drawing. The switch
        /// works on the color type minus a constant. Cases 0, 1, 4 and 5 use fill/outline pairs,
        /// with 1 adding a yarn marker and 5 a mixed marker. Case 2 draws an overlay and case 3 a
        /// form effect, while other values draw no base. Sub items then get a system-color layer on
        /// top.
        /// </summary>
        private static void AddColorDrawing(ref DrawingGroup drawing, ITableItemBase item, bool isSelected, bool fillForm)
        {
            if (item is ITableItemColor)
            {
                TableColorTypes types = GetColorType(item);
                switch ((int) types - CUJ.J(34008))
                {
                    case 0:
                        AddLayeredDrawing(ref drawing, item, isSelected, HUJ.J(58415), HUJ.J(58432), fillForm);
                        break;

                    case 2:
                        AddOverlayDrawing(ref drawing, item, isSelected, fillForm);
                        break;

                    case 3:
                        AddFormEffectDrawing(ref drawing, item, isSelected, fillForm);
                        break;

                    case 1:
                        AddLayeredDrawing(ref drawing, item, isSelected, HUJ.J(58455), HUJ.J(58486), fillForm);
                        AddYarnMarker(ref drawing, item, isSelected);
                        break;

                    case 4:
                        AddLayeredDrawing(ref drawing, item, isSelected, HUJ.J(58523), HUJ.J(58546), fillForm);
                        break;

                    case 5:
                        AddLayeredDrawing(ref drawing, item, isSelected, HUJ.J(58575), HUJ.J(58606), fillForm);
                        AddMixedMarker(ref drawing, item, isSelected);
                        break;
                }
                if (((ITableItemColor) item).IsSubItem)
                {
                    AddSystemColorDrawing(ref drawing, item, isSelected);
                }
            }
        }

        /// <summary>
        /// Looks up the same key in the MultiSystemColor table, and the marker appears only when
        /// that entry's knitting is Mixed.
        /// </summary>
        private static void AddMixedMarker(ref DrawingGroup drawing, ITableItemBase item, bool isSelected)
        {
            ITable table = GetTable(TableKind.MultiSystemColor);
            if (table != null)
            {
                if (table[item.Key] is ITableItemMultiSystemColor)
                {
                    if (((ITableItemMultiSystemColor) table[item.Key]).MultiSystemKnitting == MultiSystem.Mixed)
                    {
                        DrawingGroup marker = FindDrawing(HUJ.J(58643));
                        if (marker != null)
                        {
                            if (isSelected)
                            {
                                marker = Recolor(marker, selectedBrush);
                            }
                            drawing.Children.Add(marker);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the color of the Color-table entry whose key is built from this item, then its
        /// outline, which is recolored when the entry is selected.
        /// </summary>
        private static void AddSystemColorDrawing(ref DrawingGroup drawing, ITableItemBase item, bool isSelected)
        {
            DrawingGroup group = FindDrawing(HUJ.J(58688));
            if (group != null)
            {
                ITableItemBase systemItem = GetTable(TableKind.Color)[new Key16(XZR.J(item))];
                group = Recolor(group, JZR.J(systemItem.ItemColor));
                drawing.Children.Add(group);
                DrawingGroup group2 = FindDrawing(HUJ.J(58713));
                if (group2 != null)
                {
                    if (isSelected)
                    {
                        group2 = Recolor(group2, selectedBrush);
                    }
                    drawing.Children.Add(group2);
                }
            }
        }

        /// <summary>
        /// The yarn entry's key is built from parts of the item's key, and the marker is drawn only
        /// when the test on that yarn entry fails.
        /// </summary>
        private static void AddYarnMarker(ref DrawingGroup drawing, ITableItemBase item, bool isSelected)
        {
            ITable table = GetTable(TableKind.Yarn);
            if (table != null)
            {
                Key16 key = ZZR.J(item.Key, EZR.J(item.Key), (ushort) CUJ.J(34028));
                ITableItemYc yarnItem = table[key] as ITableItemYc;
                if (yarnItem != null)
                {
                    if (!NZR.J(yarnItem))
                    {
                        DrawingGroup group2 = FindDrawing(HUJ.J(58744));
                        if (group2 != null)
                        {
                            if (isSelected)
                            {
                                group2 = Recolor(group2, selectedBrush);
                            }
                            drawing.Children.Add(group2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unused items get no flag; used items get the selected or unselected flag resource.
        /// </summary>
        private static void AddFormEffectFlag(ref DrawingGroup drawing, ITableItemBase item, bool isSelected)
        {
            if (item.IsUsed)
            {
                DrawingGroup flag = FindDrawing(isSelected ? HUJ.J(58790) : HUJ.J(58773));
                if (flag != null)
                {
                    drawing.Children.Add(flag);
                }
            }
        }

        /// <summary>
        /// The fill goes in first and the outline second, so the outline paints on top. If the fill
        /// resource is missing, the outline is skipped too. Unless selected, the outline keeps its
        /// resource colors.
        /// </summary>
        private static void AddLayeredDrawing(ref DrawingGroup drawing, ITableItemBase item, bool isSelected, string fillKey, string outlineKey, bool fillForm)
        {
            DrawingGroup group = FindDrawing(fillKey);
            if (group != null)
            {
                if (fillForm)
                {
                    group = Recolor(group, JZR.J(item.ItemColor));
                }
                drawing.Children.Add(group);
                DrawingGroup group2 = FindDrawing(outlineKey);
                if (group2 != null)
                {
                    if (isSelected)
                    {
                        group2 = Recolor(group2, selectedBrush);
                    }
                    drawing.Children.Add(group2);
                }
            }
        }

        private static TableColorTypes GetColorType(ITableItemBase item)
        {
            return SZR.J(item.Key);
        }

        /// <summary>
        /// The outline is added before the fill here, the reverse of AddLayeredDrawing, so the fill
        /// paints over it.
        /// </summary>
        private static void AddOverlayDrawing(ref DrawingGroup drawing, ITableItemBase item, bool isSelected, bool fillForm)
        {
            DrawingGroup group = FindDrawing(HUJ.J(58817));
            if (group != null)
            {
                DrawingGroup group2 = FindDrawing(HUJ.J(58840));
                if (group2 != null)
                {
                    if (isSelected)
                    {
                        group2 = Recolor(group2, selectedBrush);
                    }
                    drawing.Children.Add(group2);
                }
                if (fillForm)
                {
                    group = Recolor(group, JZR.J(item.ItemColor));
                }
                drawing.Children.Add(group);
            }
        }

        /// <summary>
        /// Yields null both when the key is absent and when the resource is not a DrawingGroup,
        /// because of the as cast.
        /// </summary>
        private static DrawingGroup FindDrawing(string resourceKey)
        {
            return (LZR.J(EQY.J(), resourceKey) as DrawingGroup);
        }

        private static void AddFormEffectDrawing(ref DrawingGroup drawing, ITableItemBase item, bool isSelected, bool fillForm)
        {
            string str = string.Empty;
            DrawingGroup group;
            // The offset code chooses the outline: 0–3 and 12–15 share one key, and the pairs 4/5,
            // 6/9, 7/10 and 8/11 each share another. For example, code 9 draws the same outline as
            // 6. Other codes leave str as string.Empty.
            switch (XZR.J(item) - CUJ.J(34032))
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 12:
                case 13:
                case 14:
                case 15:
                    str = HUJ.J(58869);
                    break;

                case 4:
                case 5:
                    str = HUJ.J(58904);
                    break;

                case 6:
                case 9:
                    str = HUJ.J(58947);
                    break;

                case 7:
                case 10:
                    str = HUJ.J(58992);
                    break;

                case 8:
                case 11:
                    str = HUJ.J(59029);
                    break;
            }
            // Every form effect uses the same base fill; only the outline chosen above varies.
            group = FindDrawing(HUJ.J(59072));
            if (group != null)
            {
                if (fillForm)
                {
                    group = Recolor(group, JZR.J(item.ItemColor));
                }
                drawing.Children.Add(group);
                DrawingGroup group2 = FindDrawing(str);
                if (group2 != null)
                {
                    if (isSelected)
                    {
                        group2 = Recolor(group2, selectedBrush);
                    }
                    drawing.Children.Add(group2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the group tree with one brush. A stroked GeometryDrawing gets a new pen using
        /// the brush, with the other pen settings copied, and no fill. An unstroked one gets the
        /// brush as its fill. A drawing that had both a fill and a pen therefore loses its fill.
        /// Nested groups recurse, and children of any other drawing type are left out of the
        /// result.
        /// </summary>
        private static DrawingGroup Recolor(DrawingGroup source, SolidColorBrush brush)
        {
            DrawingGroup result = new DrawingGroup();
            GER.J(result, UER.J(source));
            foreach (Drawing child in source.Children)
            {
                if (child is GeometryDrawing)
                {
                    GeometryDrawing geometryDrawing = child as GeometryDrawing;
                    Geometry geometry = geometryDrawing.Geometry;
                    // Path geometries are rebuilt from copied properties; any other geometry
                    // instance is reused as it is.
                    if (geometry is PathGeometry)
                    {
                        PathGeometry pathGeometry = new PathGeometry();
                        LER.J(pathGeometry, IER.J((PathGeometry) geometryDrawing.Geometry));
                        FER.J(pathGeometry, SER.J((PathGeometry) geometryDrawing.Geometry));
                        NER.J(pathGeometry, ZER.J(geometryDrawing.Geometry));
                        geometry = pathGeometry;
                    }
                    Pen pen = null;
                    if (geometryDrawing.Pen != null)
                    {
                        Pen newPen = new Pen();
                        newPen.Brush = brush;
                        YER.J(newPen, RER.J(geometryDrawing.Pen));
                        DER.J(newPen, JER.J(geometryDrawing.Pen));
                        AER.J(newPen, VER.J(geometryDrawing.Pen));
                        HER.J(newPen, CER.J(geometryDrawing.Pen));
                        BZR.J(newPen, WER.J(geometryDrawing.Pen));
                        UZR.J(newPen, OZR.J(geometryDrawing.Pen));
                        MZR.J(newPen, KZR.J(geometryDrawing.Pen));
                        pen = newPen;
                    }
                    result.Children.Add((pen != null) ? new GeometryDrawing(null, pen, geometry) : new GeometryDrawing(brush, null, geometry));
                }
                else if (child is DrawingGroup)
                {
                    DrawingGroup group = Recolor((DrawingGroup) child, brush);
                    result.Children.Add(group);
                }
            }
            return result;
        }
    }
}
