/*
 * Builds and caches the WPF brushes and raw pixel buffers that paint pattern cells: colored
 * knitting symbols, form-module shape symbols, stitch-length-second overlays and needle occupancy
 * marks. Each cached getter packs its inputs into a 64-bit key and looks it up under that cache's
 * lock. On a miss, a brush getter builds and freezes a brush, and a buffer getter renders such a
 * brush into one pixel buffer per word size in parallel. Per-layer color palettes are rebuilt from
 * the data tables on view-mode changes, Init, UpdateColorPalettes or the Tables and
 * KnittingElementColorTable setters, and each rebuild empties every cache. Init or Tables must run
 * before any symbol is requested.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Media = System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Vectors;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Vision.Vectors
{
    /// <summary>
    /// Brushes are keyed by symbol and color keys, and pixel buffers by keys built the same way.
    /// InvalidateCache drops all of them together whenever palettes or display flags change.
    /// Colored symbols take their geometry from irregularMatrix, while shape, stitch-length-second
    /// and occupancy symbols use the path constants below. Each getter locks only the dictionary it
    /// reads. Where one cache is built from another, the outer lock is taken first, for example
    /// symbolData before symbolBrushCache.
    /// </summary>
    internal sealed class KnitVectorCache : IKnitVectorCache
    {
        #region Statische Felder

        private static readonly BooleanSwitch cachingDiag = new BooleanSwitch("MagicKnitVecCacheDiagSwitch", string.Empty);

        /// <summary>
        /// Parsed once for the whole process and shared by every stitch-length-second brush.
        /// CreateStitchLengthSecondBrush freezes it before putting it in a drawing, so all those
        /// drawings can share it. It is painted in the front color when the front code is non-zero.
        /// </summary>
        private static readonly Media.Geometry ControlYarnBackColor1Geometry = Media.Geometry.Parse("M 20,40.5 H 49.75 V 35 H 34.25 V 19.5 H 40 V 14 H 14.51 V 0.16 H 0 v 8.09 h 9.41 v 17.7 h 4.56 v 5.2535 H 10.55 V 35 h 4.9 v 5.5 H 14.42 v 8.465 H 18.96 v 5.0365 h 1.91");

        /// <summary>
        /// Rear-side counterpart of ControlYarnBackColor1Geometry, painted in the rear color when
        /// the rear code is non-zero and frozen the same way before use.
        /// </summary>
        private static readonly Media.Geometry ControlYarnBackColor2Geometry = Media.Geometry.Parse("M 31.89,40.5 V 35 H 34.25 V 27.72 H 31.89 V 19.5 H 40 V 14 h 3.415 v 3.55 H 49.75 V 35 H 34.25 V 19.5  M 45.25,1.75 h 4.5 v 4.5 h -4.5 z m -27.58,0 h 4.5 v 4.5 h -4.5 z M 14.51,14 V 0.16 H 0 v 8.09 h 9.41 v 17.7 h 4.56 v 14.55 H 10.55 V 35 h 4.9 v 5.5 H 14.42 V 40.5 h 4.54");

        /// <summary>
        /// Unit square from (0,0) to (1,1). Several brushes add it first as a transparent fill, so
        /// the origin and the unit cell are always inside the drawing's bounds whatever the later
        /// layers cover. A DrawingBrush stretches those bounds onto its target.
        /// </summary>
        private const string RectGeometry = "F1 M 0,0 1,0 1,1 0,1 z";
        private const string SymbolAreaGeometry = "";
        /// <summary>
        /// Text that AddPullCountText renders when the pull count is zero.
        /// </summary>
        private const string PullTextDefault = "";

        /// <summary>
        /// Outline drawn in the main fore color when the main module kind is Module, which
        /// CreateShapeAttributeSymbolBrush selects for a DwMarkerPik element.
        /// </summary>
        private const string SimpleModuleGeometry = "F1 M 15.77,14.3L 15.77,11.3L 17.37,11.3L 31.17,31.2L 31.17,11.3L 34.17,11.3L 34.17,39L 31.77,39L 18.77,19.9L 18.77,39L 15.77,39";

        /// <summary>
        /// Main-knitter narrowing outlines. CreateFormModuleBrush uses the Left outline for
        /// stepping ToRight, the Right outline for ToLeft, and both together otherwise. In the
        /// first two cases it appends the Reverse or Forward stroke chosen by the shape order, then
        /// cuts that same stroke out again with an Exclude combine.
        /// </summary>
        private const string MainKneteraturLeftGeometry = "M 34,31.5L 34,14.5L 15.8,31.5M 51.7,39L 51.7,14.3";
        private const string MainKneteraturRightGeometry = "F1 M 34,40L 34,23M 0.1,39L 0.1,14.3L 1.9,14.3L 15.3,39";
        /// <summary>
        /// Short horizontal strokes that mark the main narrowing order: Reverse when GetShapeOrder
        /// reports ShapeOrder.Reverse, Forward otherwise.
        /// </summary>
        private const string MainReverseGeometry = "M30,19.8 L20,19.8";
        private const string MainForwardGeometry = "M17,19.8 L27,19.8";

        /// <summary>
        /// Aux-knitter narrowing outlines, chosen by stepping direction like the main ones. Unlike
        /// the main case, the aux direction stroke is never appended to these strings; it serves
        /// only as the shape removed by the Exclude combine.
        /// </summary>
        private const string AuxKneteraturLeftGeometry = "M 43.42,14L 43.42,17.55L 49.75,17.55L 49.75,35L 34.25,35M 45.25,1.75L 49.75,1.75L 49.75,6.25L 45.25,6.25M 17.67,1.75L 22.17,1.75L 22.17,6.25L 17.67,6.25M 14.51,14L 14.51,0.16L 0,0.16L 0,8.25L 9.41,8.25L 9.41,25.95L 13.97,25.95L 13.97,40.5L 10.55,40.5L 10.55,35L 15.45,35L 15.45,40.5L 14.42,40.5L 14.42,48.965L 18.96,48.965L 18.96,54.0015L 20.8,54";
        private const string AuxKneteraturRightGeometry = "M 20.8,54.04L 20.78,51.05L 0.16,72.05L 29.9,72.05L 29.9,66.55L 14.4,66.55L 14.4,51.05L 20.8,51.05L 20.8,56.05L 36,40.78L 20.8,25.5L 20.8,30.5L 14.4,30.5L 14.4,14.975L 29.9,14.975L 29.9,9.475L 0.16,9.475L 20.78,30.4";
        /// <summary>
        /// Aux direction strokes, one unit lower than the main ones and chosen by the aux shape
        /// order.
        /// </summary>
        private const string AuxReverseGeometry = "M30,20.8 L20,20.8";
        private const string AuxForwardGeometry = "M17,20.8 L27,20.8";

        /// <summary>
        /// Occupancy geometries come in sets of three for each position: front, rear, aux front and
        /// aux rear. AddOccupancyDrawing picks First when the allocation has the Stitch flag,
        /// Second when it has Tuck but not Stitch, and Other for any other non-zero allocation.
        /// CreateOccupancyBrush layers all four sets into one brush.
        /// </summary>
        private const string OccupancyFrontFirstGeometry = "F1 M 25.00,33.00h8.00v-8.00h-8.00V33.00L 56.00 56.00h-46.00v30.00h46.00V56.00m-31.00 0.00v-3.00h16.00v3.00h-16.00M 25.00,33.00 L 25.00,25.00L 9.00 25.00v8.00h16.00M 10.00,59.00L 10.00,52.00L 24.00 52.00v7.00M 55.00,41.00 L 55.00,42.00L 39.00 42.00v-1.00M 39.00,40.00 L 39.00,33.00H 55.00v7.00L 39.00 40.00M 31.00 87.00L 31.00 85.00h16.00v2.00h-16.00M 10.00 52.00v7.00h-9.00V52.00L 10.00 52.00m0.00,3.00v-2.00M 47.00 33.00L 47.00 25.00h10.00v8.00h-10.00m37.98,0.00V25.00L 45.00 25.00v8.00L 39.00 33.00L 25.00 25.00H V25.00M 9.98 25.00v8.00h-9.00V25.00L 9.98 25.00M 39.00 26.00v-1.00h16.00v1.00L 39.00 26.00M 55.00 5.00h-10.00V0.00H 21.00V5.00H 25.00v8.00h14.00V5.00H 55.00v8.00h-9.00V25.00H 55.00M 31.00 20.00V18.00h16.00v2.00h-16.00M 101.98 33.00L 101.98 25.00h9.00V33.00h-9.00m43.02,0.00h-8.00v-8.00h8.00V33.00M 141.98 25.00v8.00h-9.00V25.00h9.00m-1.00 26.00V52.00h10.00v7.00L 140.98 51.00M 131.98 52.00L 131.98 56.00h-8.00V52.00h8.00m-8.00-1.00V42.00h8.00v1.00h-8.00M 123.98 33.00L 123.98 41.00H 116.00v-8.00h7.98m-7.98,0.00v-7.00h8.00v7.00H l 8.00 ";
        private const string OccupancyFrontSecondGeometry = "";
        private const string OccupancyFrontOtherGeometry = "F1 M 25.00,33.00h8.00v-8.00h-8.00V33.00L 56.00 56.00h-46.00v30.00h46.00V56.00m-31.00 0.00v-3.00h16.00v3.00h-16.00M 25.00,33.00 L 25.00,25.00L 9.00 25.00v8.00h16.00M 10.00,59.00L 10.00,52.00L 24.00 52.00v7.00M 55.00,41.00 L 55.00,42.00L 39.00 42.00v-1.00M 39.00,40.00 L 39.00,33.00H 55.00v7.00L 39.00 40.00M 21.00 0.00L 21.00 5.00h8.00v8.00H 55.00V5.00h8.00v8.00h-8.00v8.00h10.00v-8.00h-10.00V5.00h-8.00V0.00H 21.00M 47.00 33.00L 47.00 25.00h10.00v8.00h-10.00m37.98,0.00V25.00L 45.00 25.00v8.00L 39.00 33.00L 24.98 25.00H V25.00M 9.98 25.00v8.00h-9.00V25.00L 9.98 25.00M 39.00 26.00v-1.00h16.00v1.00L 39.00 26.00M 31.00 20.00V18.00h16.00v2.00h-16.00M 21.00 95.00h8.00v-8.00h-8.00ZM 47.00 95.00h8.00v-8.00H 47.00 Z M 101.98 33.00L 101.98 25.00h9.00V33.00h-9.00m43.02,0.00h-8.00v-8.00h8.00V33.00M 141.98 25.00v8.00h-9.00V25.00h9.00m-1.00 26.00V52.00h10.00v7.00L 140.98 51.00M 131.98 52.00L 131.98 56.00h-8.00V52.00h8.00m-8.00-1.00V42.00h8.00v1.00h-8.00M 123.98 33.00L 123.98 41.00H 116.00v-8.00h7.98m-7.98,0.00v-7.00h8.00v7.00H l 8.00 ";

        /// <summary>
        /// Rear set, added second in CreateOccupancyBrush, so it paints over the front set where
        /// they overlap.
        /// </summary>
        private const string OccupancyRearFirstGeometry = "F1 M 25.00,33.00l8.00 -8.00L 25.00 25.00v8.00h16.00M 47.00 33.00L 47.00 25.00L 57.00 25.00v8.00h-10.00m37.66,0.00V25.00L 39.00,25.00V33.00L 25.00 25.00v8.00h16.00M 61.00 14.00v1.00h16.00v-1.00L 61.00 14.00M 33.00 39.00h-7.98L 25.00 34.00H 41.00V48.00h7.98L 49.00 39.00H 93.98v-9.00h16.00v1.00H 93.98v8.00L 61.00 39.00L 61.00 86.00L 78.96 87.00v-3.00h16.00v3.00h13.02v-5.00h-8.00V73.00h8.00v-3.00H 121.98V73.00h-8.98v9.00H 31.00l8.00 -8.00M 139.98 49.00H 123.96v-1.00h16.00v1.00L 139.98 49.00M 25.00 59.00v-7.00L 8.02 52.00v-1.00L 24.00,52.00v7.00L 25.00 59.00M 139.98 65.00H 123.96v1.00h16.00v-1.00L 139.98 65.00M 109.00 56.00H 78.96v-7.00h31.02L 109.00 56.00M 107.98 23.00v-6.00h16.00v6.00h-16.00 Z M 109.00 56.00L 31.00 56.00L 25.00 56.00V51.00h8.00v7.00L 78.96 58.00v-1.00h55.00v-1.00h9.00v4.00L 139.96 49.00L 139.96 65.00L 144.98 65.00v4.00L 0.00 69.00L 0.00 65.00H 8.00V54.00h30.02V51.00h8.00L 47.00 51.00H 93.98v-2.00H 123.96v1.00h16.00v6.00L 110.00 56.00L 110.00 39.00 Z M 18.98 22.00v1.00H 2.00V22.00L 18.98 22.00M 0.00 22.00L 0.00 18.00h23.00v4.00L 0.00 22.00M 140.00 18.00H 123.00V17.00h17.00v1.00M 108.00 24.00H 78.96v8.00l 24.02 0.00M 107.96 23.00L 107.96 16.00l 16.02 0.00v7.00L 107.96 23.00m-54.00,7.00v1.00H 25.00V30.00H 53.96 Z M 123.96 30.00V24.00l 25.02 0.00v6.00l -25.02,0.00";
        private const string OccupancyRearSecondGeometry = "";
        private const string OccupancyRearOtherGeometry = "F1 M 25.00,33.00H 49.00v-8.02L 25.00 25.00v8.00h16.00M 118.02,24.00v6.00l -34.04,0.00L 84.00 25.00l 24.02 0.00M 123.96 41.00L 123.96 33.00l 16.00 0.00v8.00l -16.00,0.00M 109.00 56.00H 78.96v-7.00h31.02L 109.00 56.00M 25.00 0.00h8.00v5.00h28.00V0.00H 69.00V5.00h8.00v8.00H 109.00l -1.02,1.00L 107.96 23.00H 78.96v1.00H 84.00v7.00h24.02v8.00L 25.00 39.00V1.00L 25.00 0.00 Z M 2.00 14.00V15.00L 24.00 15.00V14.00L 2.00 14.00 Z M 4.00 9.00H 24.00V5.00L 4.00 5.00v4.00 Z M 107.96 16.00L 107.96 5.00h16.00v9.00H 108.00L 107.96 16.00 Z M 140.00,15.00v-2.00h-16.00v1.00L 140.00 14.00V15.00L 108.00 15.00v8.00h16.00V18.00H 140.00 Z M 25.00 88.00L 25.00 80.00L 111.98 80.00v8.00L 25.00 88.00 Z M 25.00 59.00L 8.02 59.00v-1.00L 25.00 58.00v1.00 Z M 109.00 56.00L 109.00 80.00h30.98v-8.00H 121.98V65.00h9.00V59.00L 139.96 59.00L 139.96 49.00v-2.00H 93.98v-8.00H 24.00v-1.00h4.02L 46.00 51.00h48.00l0.00 3.02h31.02v2.02h33.94V78.00h6.02V60.00h7.00V45.00 Z M 25.00 39.00L 61.00 39.00L 61.00,24.00L 25.00,24.00ZM 40.00 61.00 40.00 60.00l 33.96 0.00V61.00L 40.00 61.00 Z M 40.00 63.00V62.00l 33.96 0.00V63.00L 40.00 63.00 Z M 54.00 59.00L 54.00 58.00l 33.96 0.00V59.00L 54.00 59.00 Z M 85.00,72.00L 0.00,72.00l0.00-3.00h8.00V61.00H 47.00l0.00-3.00H 53.96v8.00h31.02l0.06,0.96L 84.98 69.00v-5.00h55.00v5.00h6.02V61.00h31.02v1.06h33.94v4.00h7.02v3.00l -60.96 0.00v4.00h-9.00v5.00l30.98 0.00v-8.00h-16.00V49.00h30.96v-1.00l 16.00 0.00v2.00l 10.02 0.00v14.00L 65.96 72.00L 65.96 75.00L 57.96 75.00L 57.96 69.00L 85.00 69.00L 85.00 72.00 Z";

        /// <summary>
        /// Aux-front set, added third, over the front and rear sets.
        /// </summary>
        private const string OccupancyAuxFrontFirstGeometry = "F1 M 109.00 56.00L 31.00 56.00L 21.00 56.00L 21.00 54.00h8.00v7.00L 78.96 61.00h-7.02v-4.00h-44.00v5.00H 21.00v3.00H 17.00V59.00h3.02v2.00H 21.00l 8.96 0.00L 30.00 58.00H 31.00V49.00h8.00v-3.00h-8.98L 25.00 33.00l8.00 -8.00H 47.00 47.00V33.98l 46.02 0.00H 93.98v8.00h98.00v16.00h-1.02l 1.02 0.00v8.00h6.02v27.00h-7.02V79.00h-88.98v7.00L 37.98 86.00l0.00,1.00L 61.00 87.00l0.00,13.00L 140.04,100.00v-5.00h-7.02v-5.00H 121.98L 121.98 83.00h9.00v-5.00L 78.96 78.00v1.00H 61.00v-6.00L 109.00 73.02v-8.00H 30.02v18.00H 39.00v16.00H 50.96L 50.96 90.00L 61.00 90.95h20.00l0.00 3.05L 133.00 93.98L 133.00 83.00H 151.96V80.00h7.02V50.98h-45.02V73.00H 65.96l-0.02,2.00L 55.96 75.00l0.00-14.00L 109.00,56.00h21.00V43.00l39.94,0.00V41.00L 151.96,40.00L 106.98 40.00v1.00L 18.00,41.00v2.00h-6.02V57.00h6.02v2.00H 25.00l0.00,7.00L 25.00,65.00H 14.00l0.00,7.98H 63.98V69.00h92.00V63.00L 110.00,56.00ZM 31.00 48.00l8.00 0.00L 37.98 49.00H 31.00V48.00 Z M 151.96 49.00H 123.96V48.00H 151.96V49.00 Z M 109.00 24.00L 109.00 17.00L 90.96 17.00L 90.02 16.00h49.98v1.00l -31.00,0.02l0,7.00L 109.00 24.00 Z M 39.00 56.00L 31.00 56.00L 31.00 51.00L 44.00 51.00V56.00L 39.00,56.00Zm-9.00,2.00 0.00 8.02H 25.00V58.00H 30.02m 0.00,0.00H 30.00Zm83.96 0.00H 61.00V51.02H 79.00l0.00,3.00L 113.96 54.02L 113.96,58.00Z M 18.98 18.00L 18.98 22.00H 0.00V18.00H 18.98 Z M 39.00 55.00H 31.00V49.00H 39.00V55.00 Z M 140.00 9.00H 123.96V8.00H 140.00V9.00 Z M 136.02 32.00H 123.98V25.00h12.04L 136.02 32.00Z M 133.00 35.00L 109.00 35.00V28.00L 134.04 28.00V34.00L 133.00 35.00 Z m-25.00,7.00L 82.96 42.00h-3.96 0.96v-8.00H 108.02L 108.00 42.00M 95.00 23.00L 0.00 23.00L 0.00 19.00L 23.00 19.00V18.00L 80.96 18.00V17.00L 74.00,17.00L 74.00,0.00L 110.00,0.00V7.00H 83.96v9.00H 107.96l 1.00,-1.00l 33.96 0.00L 140.00 17.00h16.00v4.00L 108.02 24.00v-7.00L 92.00,31.00L 92.00,24.00L 94.00 24.00M 136.02 32.00L 123.96 32.00L 123.98 24.00L 151.96 24.00L 151.96 34.00L 140.00 34.00L 140.00 32.00H 136.02 Z M 40.00 63.00L 40.00 62.00L 74.02 62.00L 74.02 63.00L 40.00 63.00 Z M 136.02 9.00L 123.96 9.00L 123.96 0.00L 140.00 0.00L 140.00 9.00L 136.02 9.00 Z";
        private const string OccupancyAuxFrontSecondGeometry = "";
        private const string OccupancyAuxFrontOtherGeometry = "F1 M 109.00 56.00L 31.00 56.00L 14.00 56.00v-2.00h1.02v2.00l 7.00 0.00L 21.00 54.00h8.00v7.00L 78.96 61.00h-7.02v-4.00h-44.00v5.00H 21.00v3.00H 17.00V59.00h3.02v2.00H 21.00l 8.96 0.00L 30.00 58.00H 31.00V49.00h8.00v-3.00h-8.98L 25.00 33.00l8.00 -8.00H 39.02L 39.00 24.98h7.98L 47.00 25.00V33.98l 46.02 0.00H 93.98v8.00h98.00v16.00h-1.02l 1.02 0.00v8.00h6.02v27.00h-7.02V79.00h-88.98v7.00L 37.98 86.00l0.00,1.00L 61.00 87.00l0.00,13.00L 140.04,100.00v-5.00h-7.02v-5.00H 121.98L 121.98 83.00h9.00v-5.00L 78.96 78.00v1.00H 61.00v-6.00L 109.00 73.02v-8.00H 30.02v18.00H 39.00v16.00H 50.96L 50.96 90.00L 61.00 90.95h20.00l0.00 3.05L 133.00 93.98L 133.00 83.00H 151.96V80.00h7.02V50.98h-45.02V73.00H 65.96l-0.02,2.00L 55.96 75.00L 55.96 63.00L 109.00 63.00L 109.00 75.00L 31.00 75.00L 31.00 72.00L 53.02 72.00L 53.02 70.00L 30.96 70.00L 30.96 40.98L 140.04 41.00L 140.04 39.00L 106.98 39.00v1.00L 21.06 40.00L 21.06 34.00h-3.04l0.00-5.02h29.02L 47.00 0.00L 83.00,0.00L 83.00,8.04L 57.98 8.00L 57.96 29.00H 109.00 Z M 31.00 56.00L 40.00 56.00L 40.00 51.00L 30.98 51.00 Z M 109.00 5.00L 109.00 18.00L 91.00 18.00L 83.00 18.00L 83.00 4.98L 109.00 5.00 Z M 109.00 20.00L 109.00,24.00L 83.00 24.00L 83.00 21.00H 82.00 Z m 27.00,0.00h16.00v4.00h-31.00v1.00h-3.00V28.00h24.02L 136.00 20.00 Z M 151.96 35.00V30.00L 134.00,30.00V29.00L 154.00 29.00V35.00L 151.96 35.00M 0.00 19.00L 23.00 19.00v1.00L 4.00 20.00L 4.00 23.00h-3.00v-4.00 Z m 25.00,0.00H 74.02v4.04L 23.00,23.00v-2.00h2.00v-1.00 Z M 110.00 0.00L 136.00 0.00L 136.00 8.02H 110.00ZM 140.00,0.00L 154.00,0.00L 154.00,8.04L 140.00 8.00 Z M 40.00 63.00L 40.00 62.00L 74.02 62.00L 74.02 63.00L 40.00 63.00 Z M 79.00 24.00 Z M 140.04,9.00L 140.04 8.00 Z M 136.00 9.00L 123.98 9.00L 123.96 0.00L 136.00 0.00L 136.00 9.00Z M 136.00 33.00L 123.96 33.00L 123.98 25.00L 136.00 25.00L 136.00 33.00 Z";

        /// <summary>
        /// Aux-rear set, added last and therefore painted on top of the other three sets.
        /// </summary>
        private const string OccupancyAuxRearFirstGeometry = "F1 M 140.04 56.00L 140.04 54.04L 147.00,54.00L 147.00,51.01h-24.98v-4.00l 24.00,0.00V45.00H 110.02v5.00H 121.98v2.00H 58.04V59.98l 8.00 0.00L 66.04 75.99H 101.98L 101.98 83.00H 78.96l0.00,3.00h-9.02v5.00H 7.98l9.52470951209E-09 6.00L 0.00,61.00v5.00L 4.00,66.00V84.00H 33.04V88.00h8.00l0.00 0.03L 41.04 90.99L 11.98 91.00L 11.98 84.98L 7.98 84.98L 7.98 87.00H 0.08L 0.08 90.00L 0.00,90.00v10.00l 148.00 0.00L 148.00,90.95h-18.02V81.97H 140.02L 140.02,80.00H 144.00L 144.00,57.00L 140.04,57.00M 66.02 90.97H 33.04L 33.04,89.99H 66.02M 89.96 23.00L 89.96 16.00H 74.00l-0.02-4.05L 107.96 11.98v14.97L 89.96 23.00M 26.02 51.00V54.00H 25.00l0.00,4.04H 8.02V54.00H 4.00V59.00H 0.00V51.04L 26.02 51.00M 58.04 59.98V53.00H 33.02V49.00H 17.98V51.00H 11.98l0.00,3.00l -8.00,0.00l0.00,8.02H 26.02V59.98H 58.04Z M 37.98 61.99V55.00h28.06V61.99ZM 94.00 22.00L 110.00 22.00L 110.00,27.00L 92.02 27.00L 92.02 25.02L 47.00 25.00L 45.96,26.00H 8.02v5.00L 38.98,31.00l0.00,8.00H 17.98V35.00H 17.98V33.00l-17.96 0.00L 0.02 30.00V22.04H 44.98V18.00H 34.00v6.00h-8.02V7.02L 43.00 7.00L 43.00,0.00L 74.00,0.00L 74.00 16.00L 90.00 16.00L 90.00,21.00H 94.00 Z M 109.00 64.00L 98.00 64.00L 98.00 51.00H 109.00 Z M 89.00,21.98v1.00l -3.00,0.00L 86.00 21.98L 89.00 21.98 Z";
        private const string OccupancyAuxRearSecondGeometry = "F1 M 58.04 60.00L 66.02 60.00L 66.02 76.02H 101.98L 101.98 83.00H 78.96v3.00h-9.00v5.00H 7.98l9.52470951209E-09 6.00L 0.00,61.00v5.00L 4.00,66.00V84.00H 33.04V88.00h8.00l0.00 0.03L 41.04 90.99L 11.98 91.00L 11.98 84.98L 7.98 84.98L 7.98 87.00H 0.08L 0.08 90.00L 0.00,90.00v10.00l 148.00 0.00L 148.00,90.95h-18.02V81.97H 140.02L 140.02,80.00H 144.00L 144.00,57.00L 140.02 57.00v-3.00l 7.00 0.00L 147.02 51.00h-24.98v-4.00h 24.00v-2.00H 110.02v5.00H 121.98v2.00H 58.04V60.00M 66.02 90.99H 33.04V88.01H 66.02L 66.02 90.99M 26.02 51.00V54.00H 25.00l0.00,4.04H 8.02V54.00H 4.00V59.00H 0.00V51.04L 26.02 51.00M 58.04 60.00v5.98H 34.98V62.00h21.06M 89.96 23.00L 89.96 16.00H 74.00l-0.02-4.05L 107.96 11.98v14.97L 89.96 23.00Z M 8.02 31.00l38.96 0.00L 47.00 25.02 25.00,25.00C 8.47 8.87 0.00 2.22 0.00 2.22L 0.00,30.00H 8.00l0.00,11.98l 26.02 0.02V31.00 Z M 8.00 53.00H 25.00l0.00,1.00l 36.00 0.00v5.00L 34.98 59.00l0.00,1.00L 8.00,60.00ZM 9.52470951209E-09 61.00l 28.06 0.00V59.00L 8.00 58.00L 8.00 54.00H 26.02 33.00v5.00H 58.04V58.00h 8.00l0.00,1.98H 103.96L 103.96 51.00L 109.98 51.00L 109.98 45.00H 147.02L 147.02 51.00L 140.02 51.00L 140.02 55.00L 140.02,57.00L 144.00,57.00L 144.00,80.00h-3.98v2.02H 148.00v4.00L 33.04 86.00v2.00l 11.98 0.00L 45.02,89.00L 8.02 90.00L 8.02 87.00h 0.06l0.00,2.00H 33.06v3.03l -0.02,0.00v9.95L 33.02 90.78L 33.04 90.00h 8.00L 41.04 88.02H 66.04L 66.04 74.00L 34.00 74.00L 34.00 72.00L 66.04,72.00L 66.04,67.00H 34.00v3.00L 26.02,70.00L 26.04 61.00 Z M 140.02 56.00L 140.02 51.00 Z M 88.00 18.00L 107.96 18.00L 107.96 11.00L 76.00 10.00L 76.02 4.00L 109.98 3.98L 109.96 22.00L 90.00 22.00L 90.00 24.00L 101.96,24.00L 101.96,31.00L 110.02,23.00L 110.00,16.00L 93.98 16.00L 93.98 14.00L 133.06 14.00L 133.06 16.00L 123.96 16.00L 123.96 24.00L 108.98 24.00L 108.98 30.00L 134.04 30.00V24.00L 123.96,24.00L 123.96,16.00L 133.06 16.00L 132.96 28.00H 109.96v8.04H 103.98V28.00H 33.08L 34.00 27.00H 101.96v-7.00L 90.00 20.00 Z m 52.02,18.02H 123.96V25.00h16.00L 141 16.00H 151.96V29.00L 140.02 29.00V34.00h-4.00 Z m 11.98,2.00L 151.98 34.00 Z M 151.96 34.00v1.00h-17.96 z m 0,0v1.00h-17.96 z m -93.98,18.98V53.00h28.02V52.98Zm 28.06,8.98v2.00L 82.00 64.00H 34.00V61.00Z m -19.04,0.00v2.00H 59.02V70.96Z m 0,12.00v2.00H 59.02V82.96Z m -9.00,0.00v2.00l -34,0.00v-2.00 Z m -17.00,0.00V82.98H 8.02V80.98Z m -26.00,4.00L 7.98 80.98L 7.98 83L 148.00 83L 148.00 87L 0.00 87 Z";
        private const string OccupancyAuxRearOtherGeometry = "F1 M 58.04 59.98L 66.04 59.98L 66.02 75.99H 101.98L 101.98 83.00H 78.96l0.00,3.00h-9.00v5.00H 7.98l9.52470951209E-09 6.00L 0.00,61.00v5.00L 4.00,66.00V84.00H 33.04V88.00h8.00l0.00 0.03L 41.04 90.99L 11.98 91.00L 11.98 84.98L 7.98 84.98L 7.98 87.00H 0.08L 0.08 90.00L 0.00,90.00v10.00l 148.00 0.00L 148.00,90.95h-18.02V81.97H 140.04L 140.02,80.00H 144.00L 144.00,57.00L 140.04 57.00V54.04L 147.02,54.00V51.04h-24.98v-4.00l 24.00 0.00V45.00H 110.02v5.00H 121.98v2.00L 58.04,52.00v7.98M 66.04 90.99H 33.04V88.01H 66.04M 26.02 51.00V54.00H 25.00l0.00,4.04H 8.02V54.00H 4.00V59.00H 0.00V51.04L 26.02 51.00M 89.96 23.00L 89.96 16.00H 74.00l-0.02-4.05L 107.96 11.98v14.97L 89.96 23.00M 8.02 60.00L 37.98 60.00V55.00H 8.00V53.00H 25.00l0.00,1.00l 36.00 0.00v5.00L 34.98 59.00l0.00,1.00L 8.00,60.00ZM 9.52470951209E-09 61.00l 28.06 0.00V59.00L 8.00 60.00v-6.00H 26.02 33.00v5.00H 58.04V52.02 59.98h 8.00L 66.04 74.00L 34.00,74.00L 34.00,72.00L 66.04,72.00L 66.04,67.00H 34.00v3.00L 26.02,70.00L 26.04 61.00 Z M 40.98 64.00V70.96H 59.02V64.00Z M 140.02 56.00L 140.02 51.04L 147.00,51.00V54.00h-6.96V56.00H 140.02 Z M 103.96 51.00L 103.96 17.00H 74.00l-0.02-4.05L 107.96 11.98v14.97L 101.96 26.95L 101.96 51.00 Z M 8.00 58.00L 8.00 54.04L 26.02 54.00V51.00L 0.00,51.00v3.00H 4.02V59.00H 8.00v2.00l 8.00,0.00v-1.02L 8.00,60.00ZM 58.04 52.02L 34.00 52.00L 34.00 56.00l 24.02 0.00ZM 109.98 24.00L 109.98 17.00H 75.16L 76.18 16.00H 107.96v-7.00L 76.02 10.00L 76.00 4.00L 109.98 3.98L 109.98 24.00Z ";

        #endregion

        #region Schreibgeschützte Felder

        /// <summary>
        /// Source of the vector symbols for colored cells. GetSymbol supplies both the structure
        /// shade level read in GetColorSet and the object whose CreateSingleBkSymbolBrush builds
        /// each symbol brush. The same collection is exposed through Collection.
        /// </summary>
        private readonly global::A.KnitVectorCollection irregularMatrix;
        /// <summary>
        /// Concrete view mode behind the ViewMode property. Its Changed event, subscribed in the
        /// constructor, is the route by which palettes get rebuilt and caches cleared.
        /// </summary>
        private readonly Lanvemex.Components.Data.IO.KnittingElements.ViewMode viewMode;
        /// <summary>
        /// One color palette per display layer, keyed by Background, MiddleHorizontal or
        /// Foreground. An entry only appears once UpdateColorPalette has run for that layer.
        /// GetColorPalette therefore throws KeyNotFoundException for a layer that was never built,
        /// and GetColorSet skips a layer whose entry is missing.
        /// </summary>
        private readonly Dictionary<ViewModeProperty, Dictionary<Key16, Media.Color>> colorPalettes;
        /// <summary>
        /// Fixed palettes for view-mode parameters that have no table, such as CarriageDirection or
        /// Comb. Callers fill it through ViewModeParameterColors. UpdateColorPalette stores the
        /// same dictionary instance as the layer palette, so later edits here show up there too. A
        /// selected parameter with no entry here makes the rebuild throw.
        /// </summary>
        private readonly Dictionary<ViewModeParameter, Dictionary<Key16, Media.Color>> viewModeParameterColors;

        /// <summary>
        /// Frozen symbol brushes keyed by EncodeSymbolId; GetSymbolData renders its buffers from
        /// these.
        /// </summary>
        private readonly Dictionary<ulong, Media.Brush> symbolBrushCache;
        /// <summary>
        /// Frozen stitch-length-second brushes keyed by the front key, the rear key and the two
        /// kind codes.
        /// </summary>
        private readonly Dictionary<ulong, Media.Brush> sl2BackgroundBrushCache;
        /// <summary>
        /// Rendered pixel buffers per symbol key. Each array is indexed by word size, so only the
        /// slots whose index equals a word size from Parallel.GetWordSize get filled.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> symbolData;
        /// <summary>
        /// Shape symbol buffers keyed by the main and aux module keys plus both flag sets. An entry
        /// is stored only when a module key meets the rule in GetShapeSymbolData.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> shapeData;
        /// <summary>
        /// Big-shape buffers for calls with neither a main nor an aux module. GetBigShapeSymbolData
        /// chooses between this cache and the next two.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> bigShapeData;
        /// <summary>
        /// Big-shape buffers for calls that have a main module.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> bigShapeSymbolDataBrushCache;
        /// <summary>
        /// Big-shape buffers for calls that have only an aux module.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> bigShapeSymbolDataBackBrushCache;
        /// <summary>
        /// Stitch-length-second buffers, rendered from brushes held in sl2BackgroundBrushCache.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> stitchLengthSecondData;
        /// <summary>
        /// Occupancy buffers keyed by the low bytes of the four needle allocations.
        /// </summary>
        private readonly Dictionary<ulong, BitmapBuffer[]> occupancyData;

        #endregion

        #region Felder

        /// <summary>
        /// Palette for the KnittingElementColors view-mode parameter. It is stored by reference and
        /// assigned as-is to the layer palette, so it stays null until Init or the property setter
        /// supplies one.
        /// </summary>
        private Dictionary<Key16, Media.Color> knittingElementColorTable;

        /// <summary>
        /// Display switches. The setters of ShowOnlyMainColors, ShowStructureShades and
        /// ShowBigShapeSymbols clear every cache on a real change, because cached brushes and
        /// buffers were built with the values current at that time. isKnittingElement has no such
        /// setter logic.
        /// </summary>
        private bool showOnlyMainColors;
        private bool isKnittingElement;
        private bool showStructureShades;
        private bool showShapeSymbols;

        /// <summary>
        /// Full table set. UpdateColorPalette reads the less common tables from it on every
        /// rebuild, so it must be set before a parameter such as CarriageSpeed or Cycles is
        /// selected.
        /// </summary>
        private ITableData tables;

        /// <summary>
        /// Table references taken from tables by Init and the Tables setter. Palette rebuilds for
        /// yarn and stitch-length parameters accept them being null and then produce an empty
        /// palette.
        /// </summary>
        private ITableRefStitchLength tableRefStitchLength;
        private ITableRefStitchLengthSecond tableRefStitchLengthSecond;
        private ITableColor tableColor;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Creates empty caches and palettes, sets ShowFront and ShowRear to true and subscribes to
        /// the view mode's Changed event. No tables exist yet, so Init or Tables must be called
        /// before any symbol or palette is built.
        /// </summary>
        public KnitVectorCache()
        {
            irregularMatrix = new global::A.KnitVectorCollection();
            viewMode = new Lanvemex.Components.Data.IO.KnittingElements.ViewMode();
            colorPalettes = new Dictionary<ViewModeProperty, Dictionary<Key16, Media.Color>>();
            viewModeParameterColors = new Dictionary<ViewModeParameter, Dictionary<Key16, Media.Color>>();

            symbolBrushCache = new Dictionary<ulong, Media.Brush>();
            sl2BackgroundBrushCache = new Dictionary<ulong, Media.Brush>();
            symbolData = new Dictionary<ulong, BitmapBuffer[]>();
            shapeData = new Dictionary<ulong, BitmapBuffer[]>();
            bigShapeData = new Dictionary<ulong, BitmapBuffer[]>();
            bigShapeSymbolDataBrushCache = new Dictionary<ulong, BitmapBuffer[]>();
            bigShapeSymbolDataBackBrushCache = new Dictionary<ulong, BitmapBuffer[]>();
            stitchLengthSecondData = new Dictionary<ulong, BitmapBuffer[]>();
            occupancyData = new Dictionary<ulong, BitmapBuffer[]>();

            ShowFront = true;
            ShowRear = true;

            viewMode.Changed += ViewModeOnViewModePropertyChanged;
        }

        #endregion

        #region Farbpaletten

        /// <summary>
        /// Returns the live palette object of the layer. A later rebuild normally swaps in a new
        /// dictionary rather than editing this one, so a caller that keeps the result keeps the old
        /// colors. The exceptions are KnittingElementColors and the fixed parameters, which hand
        /// out shared instances.
        /// </summary>
        public Dictionary<Key16, Media.Color> GetColorPalette(ViewModeProperty viewModeOfColorPalette)
        {
            return colorPalettes[viewModeOfColorPalette];
        }

        /// <summary>
        /// Requests a rebuild of each layer whose current parameter is not None. Example:
        /// Background = YarnColors with Foreground and MiddleHorizontal = None yields only the
        /// Background flag, so only that palette is refilled before the caches are cleared. If all
        /// three are None the flags stay Undefined and OnViewModePropertyChanged returns at once,
        /// touching neither palettes nor caches. A layer that is None keeps whatever palette it
        /// had.
        /// </summary>
        public void UpdateColorPalettes()
        {
            ViewModeProperty viewModeOfColorPaletteChanged = ViewModeProperty.Undefined;
            if (viewMode.Background != ViewModeParameter.None)
                viewModeOfColorPaletteChanged |= ViewModeProperty.Background;

            if (viewMode.Foreground != ViewModeForegroundParameter.None)
                viewModeOfColorPaletteChanged |= ViewModeProperty.Foreground;

            if (viewMode.MiddleHorizontal != ViewModeParameter.None)
                viewModeOfColorPaletteChanged |= ViewModeProperty.MiddleHorizontal;

            OnViewModePropertyChanged(viewModeOfColorPaletteChanged);
        }

        #endregion

        #region Eigenschaften

        public IViewMode ViewMode { get { return viewMode; } }

        /// <summary>
        /// The setter dereferences value, so null is not accepted.
        /// </summary>
        public ITableData Tables
        {
            get { return tables; }
            set
            {
                // The table references are replaced before the change is raised, so the Background
                // rebuild reads the new tables. Only Background is raised, so the Foreground and
                // MiddleHorizontal palettes keep colors from the previous tables until another
                // change rebuilds them.
                tables = value;
                tableColor = value.TableOf<ITableColor>(TableKind.Color);
                tableRefStitchLength = value.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
                tableRefStitchLengthSecond = value.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
                var viewModeOfColorPaletteChanged = ViewModeProperty.Background;
                viewMode.RaiseChanged(viewModeOfColorPaletteChanged);
            }
        }

        public Dictionary<Key16, Media.Color> KnittingElementColorTable
        {
            get { return knittingElementColorTable; }
            set
            {
                // Assigned before Foreground is raised, so a Foreground palette set to
                // KnittingElementColors picks up the new dictionary. A Background palette using
                // KnittingElementColors still references the previous dictionary, because only
                // Foreground is raised.
                knittingElementColorTable = value;
                var viewModeOfColorPaletteChanged = ViewModeProperty.Foreground;
                viewMode.RaiseChanged(viewModeOfColorPaletteChanged);
                InvalidateCache();
            }
        }

        public IKnitVectorCollection Collection { get { return irregularMatrix; } }

        public bool ShowFront { get; set; }

        public bool ShowRear { get; set; }

        public bool ShowOnlyMainColors
        {
            get { return showOnlyMainColors; }
            set
            {
                // Only a real change clears the caches; assigning the current value keeps every
                // cached brush and buffer.
                if (showOnlyMainColors != value)
                {
                    showOnlyMainColors = value;
                    InvalidateCache();
                }
            }
        }

        /// <summary>
        /// Passed into every new symbol brush. Its setter clears nothing, so brushes and buffers
        /// cached before a change keep the previous setting until the next invalidation.
        /// </summary>
        public bool IsKnittingElement { get { return isKnittingElement; } set { isKnittingElement = value; } }

        /// <summary>
        /// Read by GetColorSet, which darkens background colors by the symbol's structure shade
        /// level. Cached brushes already contain shaded or unshaded colors, so a change has to
        /// clear them.
        /// </summary>
        public bool ShowStructureShades
        {
            get { return showStructureShades; }
            set
            {
                if (showStructureShades != value)
                {
                    showStructureShades = value;
                    InvalidateCache();
                }
            }
        }

        /// <summary>
        /// Read by CreateFormModuleBrush for pen widths and for the big-shape transforms. Both end
        /// up baked into cached shape buffers, so a change clears the caches.
        /// </summary>
        public bool ShowBigShapeSymbols
        {
            get { return showShapeSymbols; }
            set
            {
                if (showShapeSymbols != value)
                {
                    showShapeSymbols = value;
                    InvalidateCache();
                }
            }
        }

        /// <summary>
        /// Exposes the fixed palettes so callers can register colors for table-less parameters
        /// before those parameters are selected.
        /// </summary>
        public Dictionary<ViewModeParameter, Dictionary<Key16, Media.Color>> ViewModeParameterColors { get { return viewModeParameterColors; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Drops every cached brush and pixel buffer, so the next getter calls rebuild them from
        /// the current palettes, tables and flags. The palettes themselves are not touched.
        /// </summary>
        public void InvalidateCache()
        {
            symbolBrushCache.Clear();
            lock (symbolData)
                symbolData.Clear();
            shapeData.Clear();
            bigShapeData.Clear();
            bigShapeSymbolDataBrushCache.Clear();
            bigShapeSymbolDataBackBrushCache.Clear();
            sl2BackgroundBrushCache.Clear();
            stitchLengthSecondData.Clear();
            occupancyData.Clear();
        }

        /// <summary>
        /// Clears only the small shape buffers; the big-shape, symbol and other caches stay.
        /// </summary>
        public void InvalidateShapeCache()
        {
            shapeData.Clear();
        }

        /// <summary>
        /// Clears all three big-shape caches together, since GetBigShapeSymbolData picks one of
        /// them per call depending on which modules are present.
        /// </summary>
        public void InvalidateBigShapeCache()
        {
            bigShapeData.Clear();
            bigShapeSymbolDataBrushCache.Clear();
            bigShapeSymbolDataBackBrushCache.Clear();
        }

        /// <summary>
        /// Clears the stitch-length-second brushes and the buffers rendered from them together, so
        /// no buffer outlives the colors of its brush.
        /// </summary>
        public void InvalidateSl2Cache()
        {
            sl2BackgroundBrushCache.Clear();
            stitchLengthSecondData.Clear();
        }

        /// <summary>
        /// Resolves a symbol brush with an empty corner color key by forwarding to the five-key
        /// overload.
        /// </summary>
        public Media.Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear)
        {
            Key16 cornerColor = (Key16)ColorKeyDefinitions.Empty;
            return GetSymbolBrush(symbolId, keyForeColor, keyBackColorFront, keyBackColorRear, cornerColor);
        }

        /// <summary>
        /// The racking substitution runs before the key is built, so two symbol ids that resolve to
        /// the same variant share one cache entry.
        /// </summary>
        public Media.Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear,
            sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue)
        {
            Key16 cornerColor = (Key16)ColorKeyDefinitions.Empty;
            symbolId = ApplyRackingSettingsToSymbolId(symbolId, rackingRearValue, rackingAuxFrontValue, rackingAuxRearValue);
            return GetSymbolBrush(symbolId, keyForeColor, keyBackColorFront, keyBackColorRear, cornerColor);
        }

        /// <summary>
        /// Holds the cache lock for the whole lookup and build, so concurrent callers for the same
        /// key create the brush only once. On a miss, GetColorSet turns the keys into concrete
        /// colors and usage flags for the current view mode. The symbol from irregularMatrix then
        /// paints them at scale 1.0. The brush is frozen, so it can be cached and used from any
        /// thread, including the render workers in GetSymbolData.
        /// </summary>
        public Media.Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear,
            Key16 keyCornerColor)
        {
            // The key holds no view-mode, palette or flag state. That is why every palette rebuild
            // and flag change clears this cache instead of relying on the key.
            ulong symbolIdUint = EncodeSymbolId(symbolId, keyForeColor, keyBackColorFront, keyBackColorRear);

            Media.Brush symbolBrush;
            lock (symbolBrushCache)
            {
                if (!symbolBrushCache.TryGetValue(symbolIdUint, out symbolBrush))
                {
                    Media.Color backColorFront;
                    Media.Color backColorRear;
                    Media.Color foreColor;
                    Media.Color backColorRearDisplay;
                    Media.Color cornerColor;
                    bool useBackColorFront;
                    bool useBackColorRear;
                    bool useForeColor;
                    bool isDefinedBackColorFront;
                    bool isDefinedBackColorRear;
                    GetColorSet(symbolId, keyForeColor, keyBackColorFront, keyBackColorRear,
                        out backColorFront, out backColorRear, out foreColor, out backColorRearDisplay, out cornerColor,
                        out useBackColorFront, out useBackColorRear, out useForeColor, out isDefinedBackColorFront, out isDefinedBackColorRear);

                    symbolBrush = irregularMatrix.GetSymbol(symbolId).CreateSingleBkSymbolBrush(backColorFront, backColorRear, foreColor, backColorRearDisplay, cornerColor,
                        1.0, ViewMode.GetViewModeParameter(), useBackColorFront, useBackColorRear, useForeColor, symbolId, isDefinedBackColorFront, isDefinedBackColorRear,
                        isKnittingElement, false, default(Media.Color));
                    symbolBrush.Freeze();

                    symbolBrushCache.Add(symbolIdUint, symbolBrush);
                }
            }

            return symbolBrush;
        }

        /// <summary>
        /// Applies the racking substitution and delegates; the corner color key is passed on
        /// unchanged.
        /// </summary>
        public Media.Brush GetSymbolBrush(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear,
            Key16 cornerColor, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue)
        {
            symbolId = ApplyRackingSettingsToSymbolId(symbolId, rackingRearValue, rackingAuxFrontValue, rackingAuxRearValue);
            var brush = GetSymbolBrush(symbolId, keyForeColor, keyBackColorFront, keyBackColorRear, cornerColor);
            return brush;
        }

        /// <summary>
        /// The 'as' casts turn a module that does not implement IKnittingElementData into null, and
        /// a null module is drawn as absent.
        /// </summary>
        public Media.Brush CreateShapeAttributeSymbolBrush(IRegionizedKnittingElementData formModule,
            IRegionizedKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1,
            Media.Color backcolor, Media.Color forecolor, double width, double height, bool withTransparence = false)
        {
            return CreateShapeAttributeSymbolBrush(formModule as IKnittingElementData, formModuleL1 as IKnittingElementData, shapeFlags, shapeFlagsL1,
                backcolor, forecolor, width, height, withTransparence);
        }

        public Media.Brush CreateShapeAttributeSymbolBrush(
            IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1,
            Media.Color backcolorFront, Media.Color backcolorRear, Media.Color forecolor, double width, double height, bool withTransparence = false)
        {
            return CreateShapeAttributeSymbolBrush(formModule as IKnittingElementData, formModuleL1 as IKnittingElementData, shapeFlags, shapeFlagsL1,
                backcolorFront, backcolorRear, forecolor, width, height, withTransparence);
        }

        /// <summary>
        /// Uses one background color for both the front body and the rear strip.
        /// </summary>
        public Media.Brush CreateShapeAttributeSymbolBrush(IKnittingElementData formModule, IKnittingElementData formModuleL1,
            ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, Media.Color backcolor, Media.Color forecolor,
            double width, double height, bool withTransparence = false)
        {
            return CreateShapeAttributeSymbolBrush(formModule, formModuleL1, shapeFlags, shapeFlagsL1, backcolor, backcolor,
                forecolor, width, height, withTransparence);
        }

        /// <summary>
        /// Composes a shape attribute symbol in a cell of the given aspect ratio. A thin top strip
        /// takes the rear background color and the rest of the cell the front background color. The
        /// form-module drawing, built from the main and aux modules and their flags, goes on top.
        /// Non-positive sizes count as 1. withTransparence makes both background fills transparent,
        /// so only the module drawing shows.
        /// </summary>
        public Media.Brush CreateShapeAttributeSymbolBrush(
                IKnittingElementData formModule, IKnittingElementData formModuleL1, ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1,
                Media.Color backcolorFront, Media.Color backcolorRear, Media.Color forecolor, double width, double height, bool withTransparence = false)
        {
            if (height <= 0.0)
                height = 1.0;

            if (width <= 0.0)
                width = 1.0;

            var squareWidth = 1.0;
            var squareHeight = 1.0;
            var xOffset = 0.0;
            var yOffset = 0.0;

            // Stretches the longer side so the cell keeps its aspect ratio with the shorter side
            // at 1, and centers the unit symbol area in it. Example: width 2 and height 1 give
            // squareWidth 2 and xOffset (2 - 1) / 2 = 0.5. Width 1 and height 3 give squareHeight
            // 3 and yOffset 1.
            if (height > width)
            {
                squareHeight = squareWidth * height / width;
                yOffset = (squareHeight - 1.0) / 2;
            }
            else if (width > height)
            {
                squareWidth = squareHeight * width / height;
                xOffset = (squareWidth - 1.0) / 2;
            }

            var xWidth = global::A.YCY.J(ref squareWidth, CultureInfo.InvariantCulture);
            var yHeight = global::A.YCY.J(ref squareHeight, CultureInfo.InvariantCulture);

            // The rear strip is one twentieth of the cell height. Example: squareHeight 1 gives a
            // strip from y 0 to 0.05, and the front body rectangle runs from 0.05 to the full
            // height. With squareHeight 3 the strip is 0.15 high.
            var backColorBaseShape = squareHeight / 20.0;
            var baseShapeHeight = global::A.YCY.J(ref backColorBaseShape, CultureInfo.InvariantCulture);
            var baseShapeXamlString = string.Format("F1 M {1},0 0,0 0,{0} {1},{0} z", baseShapeHeight, xWidth);
            var symbolXamlString = string.Format("F1 M {2},{0} 0,{0} 0,{1} {2},{1} z", baseShapeHeight, yHeight, xWidth);
            var baseGeometry = Media.Geometry.Parse(baseShapeXamlString);
            var symbolGeometry = Media.Geometry.Parse(symbolXamlString);

            // With withTransparence both fills turn transparent but keep their geometry, so the
            // brush bounds match the opaque case.
            var symbolBrush = new Media.SolidColorBrush(withTransparence ? Colors.Transparent : backcolorFront);
            var baseShapeDrawing = new Media.GeometryDrawing(new Media.SolidColorBrush(withTransparence ? Colors.Transparent : backcolorRear), null, baseGeometry);
            baseShapeDrawing.Freeze();
            var symbolDrawing = new Media.GeometryDrawing(symbolBrush, null, symbolGeometry);
            symbolDrawing.Freeze();

            // The symbol area is parsed afresh, cloned and shifted by the offsets computed above,
            // which centers it in a widened cell. For width 2 and height 1 it moves 0.5 to the
            // right.
            var shapeGeometry = Media.Geometry.Parse(SymbolAreaGeometry).Clone();
            shapeGeometry.Transform = new TranslateTransform(xOffset, yOffset);

            // Defaults for a missing or unrecognized module are Automatic stepping, zero pulls,
            // forward order and kind Undefined. With these, CreateFormModuleBrush draws no module
            // outline, only the shape-flag marks.
            var knitAttributeSteppingDirection = ShapeSteppingDirection.Automatic;
            var knitAttributeSteppingDirectionL1 = ShapeSteppingDirection.Automatic;
            byte transactionNumberMainKnitter = 0;
            byte transactionNumberAuxKnitter = 0;
            var dailyKnittingOperationIsReverseArgL1 = false;
            var dailyKnittingOperationIsReverseArg = false;
            var formModuleKindOfMainKnitter = FormModuleKind.Undefined;

            // Narrowing and bind-off modules are handled alike and read stepping, order and pull
            // count from shapeFlags. Widening modules read their own stepping and pull-count
            // fields and never set the reverse flag. DwMarkerPik only selects the plain Module
            // outline. Any other element type keeps the defaults.
            if (formModule != null)
            {
                switch (formModule.KnittingElementType)
                {
                    case KnittingElementTypes.NarrowingFormModule:
                    case KnittingElementTypes.BindOffFormModule:
                        formModuleKindOfMainKnitter = FormModuleKind.Narrowing;
                        knitAttributeSteppingDirection = ShapeBasics.GetStitchSteppingDirection(shapeFlags);
                        dailyKnittingOperationIsReverseArg = ShapeBasics.GetShapeOrder(shapeFlags) == ShapeOrder.Reverse;
                        transactionNumberMainKnitter = (byte)ShapeBasics.GetPullCount(shapeFlags);
                        break;
                    case KnittingElementTypes.MultiNarrowingFormModule:
                        formModuleKindOfMainKnitter = FormModuleKind.MultiNarrowing;
                        knitAttributeSteppingDirection = ShapeBasics.GetStitchSteppingDirection(shapeFlags);
                        dailyKnittingOperationIsReverseArg = ShapeBasics.GetShapeOrder(shapeFlags) == ShapeOrder.Reverse;
                        transactionNumberMainKnitter = (byte)ShapeBasics.GetPullCount(shapeFlags);
                        break;
                    case KnittingElementTypes.WideningFormModule:
                        formModuleKindOfMainKnitter = FormModuleKind.Widening;
                        knitAttributeSteppingDirection = ShapeBasics.GetWideningSteppingDirection(shapeFlags);
                        transactionNumberMainKnitter = (byte)ShapeBasics.GetWideningPullCount(shapeFlags);
                        break;
                    case KnittingElementTypes.MultiWideningFormModule:
                        formModuleKindOfMainKnitter = FormModuleKind.MultiWidening;
                        knitAttributeSteppingDirection = ShapeBasics.GetWideningSteppingDirection(shapeFlags);
                        transactionNumberMainKnitter = (byte)ShapeBasics.GetWideningPullCount(shapeFlags);
                        break;
                    case KnittingElementTypes.DwMarkerPik:
                        formModuleKindOfMainKnitter = FormModuleKind.Module;
                        break;
                }
            }

            var formModuleKindOfAuxKnitter = FormModuleKind.Undefined;
            // The aux module mirrors the main switch using shapeFlagsL1, except that
            // BindOffFormModule is not listed. An aux bind-off module therefore stays Undefined
            // and draws nothing.
            if (formModuleL1 != null)
            {
                switch (formModuleL1.KnittingElementType)
                {
                    case KnittingElementTypes.NarrowingFormModule:
                        formModuleKindOfAuxKnitter = FormModuleKind.Narrowing;
                        knitAttributeSteppingDirectionL1 = ShapeBasics.GetStitchSteppingDirection(shapeFlagsL1);
                        dailyKnittingOperationIsReverseArgL1 = ShapeBasics.GetShapeOrder(shapeFlagsL1) == ShapeOrder.Reverse;
                        transactionNumberAuxKnitter = (byte)ShapeBasics.GetPullCount(shapeFlagsL1);
                        break;
                    case KnittingElementTypes.MultiNarrowingFormModule:
                        formModuleKindOfAuxKnitter = FormModuleKind.MultiNarrowing;
                        knitAttributeSteppingDirectionL1 = ShapeBasics.GetStitchSteppingDirection(shapeFlagsL1);
                        dailyKnittingOperationIsReverseArgL1 = ShapeBasics.GetShapeOrder(shapeFlagsL1) == ShapeOrder.Reverse;
                        transactionNumberAuxKnitter = (byte)ShapeBasics.GetPullCount(shapeFlagsL1);
                        break;
                    case KnittingElementTypes.WideningFormModule:
                        formModuleKindOfAuxKnitter = FormModuleKind.Widening;
                        knitAttributeSteppingDirectionL1 = ShapeBasics.GetWideningSteppingDirection(shapeFlagsL1);
                        transactionNumberAuxKnitter = (byte)ShapeBasics.GetWideningPullCount(shapeFlagsL1);
                        break;
                    case KnittingElementTypes.MultiWideningFormModule:
                        formModuleKindOfAuxKnitter = FormModuleKind.MultiWidening;
                        knitAttributeSteppingDirectionL1 = ShapeBasics.GetWideningSteppingDirection(shapeFlagsL1);
                        transactionNumberAuxKnitter = (byte)ShapeBasics.GetWideningPullCount(shapeFlagsL1);
                        break;
                    case KnittingElementTypes.DwMarkerPik:
                        formModuleKindOfAuxKnitter = FormModuleKind.Module;
                        break;
                }
            }

            // forecolor serves as both the aux and the main fore color. Note the argument order:
            // aux values come before main ones for kind, stepping, pulls and the reverse flag.
            // Only the main shapeFlags reach the mark drawing; shapeFlagsL1 only influenced the
            // aux values read above.
            var shapeDrawing = new Media.GeometryDrawing(CreateFormModuleBrush(forecolor, forecolor, backcolorFront, backcolorRear,
                formModuleKindOfAuxKnitter, formModuleKindOfMainKnitter, shapeFlags, knitAttributeSteppingDirectionL1,
                knitAttributeSteppingDirection, transactionNumberAuxKnitter, transactionNumberMainKnitter, dailyKnittingOperationIsReverseArgL1,
                dailyKnittingOperationIsReverseArg), null, shapeGeometry);
            shapeDrawing.Freeze();

            // Children paint in insertion order: rear strip, then front body, then the module
            // drawing on top of both.
            var group = new Media.DrawingGroup();
            group.Children.Add(baseShapeDrawing);
            group.Children.Add(symbolDrawing);
            group.Children.Add(shapeDrawing);
            group.Freeze();

            var createdBrush = new Media.DrawingBrush(group);
            createdBrush.Freeze();
            return createdBrush;
        }

        /// <summary>
        /// Key layout: front key in bits 48-63, rear key in bits 32-47, front code in bits 8-15 and
        /// rear code in bits 0-7; bits 16-31 stay zero. Example: front key 3, rear key 5 and codes
        /// 1 and 2 give 0x0003000500000102. On a miss, an empty key or one absent from the
        /// stitch-length-second table leaves that side transparent. A non-empty key requires the
        /// table reference to be set.
        /// </summary>
        public Media.Brush GetStitchLengthSecondSymbolBrush(Key16 stitchLengthSecondFrontKey, Key16 stitchLengthSecondRearKey,
            byte sl2Front, byte sl2Rear)
        {
            ulong sl2 = ((ulong) stitchLengthSecondFrontKey.Key << 48) |
                        ((ulong) stitchLengthSecondRearKey.Key << 32) |
                        ((ulong) sl2Front << 8) |
                        sl2Rear;

            Media.Brush symbolBrush;
            lock (sl2BackgroundBrushCache)
            {
                if (!sl2BackgroundBrushCache.TryGetValue(sl2, out symbolBrush))
                {
                    var frontColor = Colors.Transparent;
                    var rearColor = Colors.Transparent;
                    if (!stitchLengthSecondFrontKey.Equals(Key16.Empty))
                    {
                        if (tableRefStitchLengthSecond.ContainsKey(stitchLengthSecondFrontKey))
                            frontColor = tableRefStitchLengthSecond[stitchLengthSecondFrontKey].ItemColor;
                    }

                    if (!stitchLengthSecondRearKey.Equals(Key16.Empty))
                    {
                        if (tableRefStitchLengthSecond.ContainsKey(stitchLengthSecondRearKey))
                            rearColor = tableRefStitchLengthSecond[stitchLengthSecondRearKey].ItemColor;
                    }

                    // Built at unit size; the buffer getters choose the pixel size when rendering
                    // it.
                    symbolBrush = CreateStitchLengthSecondSymbolBrush(frontColor, rearColor, sl2Front, sl2Rear, 1.0, 1.0);
                    symbolBrush.Freeze();
                    sl2BackgroundBrushCache.Add(sl2, symbolBrush);
                }
            }

            return symbolBrush;
        }

        /// <summary>
        /// Symbol buffers with an empty corner color key.
        /// </summary>
        public BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear,
            double scaleRelation)
        {
            Key16 cornerColor = (Key16)ColorKeyDefinitions.Empty;
            return GetSymbolData(symbolId, foreColor, backColorFront, backColorRear, cornerColor, scaleRelation);
        }

        /// <summary>
        /// Applies the racking substitution first, so the cache key reflects the resolved symbol.
        /// </summary>
        public BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear,
            Key16 cornerColor, double scaleRelation, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue)
        {
            symbolId = ApplyRackingSettingsToSymbolId(symbolId, rackingRearValue, rackingAuxFrontValue, rackingAuxRearValue);
            return GetSymbolData(symbolId, foreColor, backColorFront, backColorRear, cornerColor, scaleRelation);
        }

        /// <summary>
        /// Renders the symbol brush once per word size. The buffer array has
        /// GetWordSize(WordSizeShift) + 1 slots, indexed by the word size itself, and Parallel.For
        /// runs indices 0 through WordSizeShift inclusive. Each buffer is wordSize pixels wide and
        /// GetTargetSize(wordSize, relation) high. scaleRelation is not part of the key, so later
        /// calls with another relation get the buffers rendered at the first relation until the
        /// cache is cleared.
        /// </summary>
        public BitmapBuffer[] GetSymbolData(SymbolId symbolId, Key16 foreColor, Key16 backColorFront, Key16 backColorRear,
            Key16 cornerColor, double scaleRelation)
        {
            var relation = scaleRelation;

            var symbolIdUint = EncodeSymbolId(symbolId, foreColor, backColorFront, backColorRear);

            BitmapBuffer[] entry;
            lock (symbolData)
            {
                if (!symbolData.TryGetValue(symbolIdUint, out entry))
                {
                    entry = new BitmapBuffer[Parallel.GetWordSize(Parallel.WordSizeShift) + 1];

                    // Called while the symbolData lock is held; the brush cache lock nests inside
                    // it, so code that needs both locks must take them in this order.
                    var brush = GetSymbolBrush(symbolId, foreColor, backColorFront, backColorRear, cornerColor);

                    // The workers write separate slots of entry and only read the frozen brush.
                    // The dictionary is updated only after Parallel.For has returned, when every
                    // slot is filled.
                    global::System.Threading.Tasks.Parallel.For(0, Parallel.WordSizeShift + 1, idx =>
                    {
                        var wordSize = Parallel.GetWordSize(idx);
                        entry[wordSize].Buffer = CreateData(brush, wordSize, GetTargetSize(wordSize, relation));
                    });

                    symbolData.Add(symbolIdUint, entry);
                }
            }

            return entry;
        }

        /// <summary>
        /// Key layout: the low byte of the front allocation in bits 48-55, rear in 32-39, aux front
        /// in 16-23 and aux rear in 0-7. Example: low bytes 1, 2, 0 and 4 give 0x0001000200000004.
        /// Higher bits of an allocation do not reach the key. As with the other buffer caches,
        /// scaleRelation is not part of the key.
        /// </summary>
        public BitmapBuffer[] GetOccupancySymbolData(NeedleAllocationId needleAllocationFront, NeedleAllocationId needleAllocationRear,
            NeedleAllocationId needleAllocationAuxFront, NeedleAllocationId needleAllocationAuxRear, double scaleRelation)
        {
            var relation = scaleRelation;

            var symbolIdUint = ((ulong)(byte)needleAllocationFront << 48) | ((ulong)(byte)needleAllocationRear << 32) |
                               ((ulong)(byte)needleAllocationAuxFront << 16) | (byte)needleAllocationAuxRear;

            BitmapBuffer[] entry;
            // Without braces, this lock covers the whole following if-statement, including the
            // build.
            lock (occupancyData)
            if (!occupancyData.TryGetValue(symbolIdUint, out entry))
            {
                entry = new BitmapBuffer[Parallel.GetWordSize(Parallel.WordSizeShift) + 1];

                var brush = CreateOccupancyBrush(needleAllocationFront, needleAllocationRear, needleAllocationAuxFront, needleAllocationAuxRear);
                global::System.Threading.Tasks.Parallel.For(0, Parallel.WordSizeShift + 1, idx =>
                {
                    var wordSize = Parallel.GetWordSize(idx);
                    entry[wordSize].Buffer = CreateData(brush, wordSize, GetTargetSize(wordSize, relation));
                });

                // Monitor locks are re-entrant, so taking occupancyData again on the thread that
                // already holds it does not block.
                lock (occupancyData)
                    occupancyData.Add(symbolIdUint, entry);
            }

            return entry;
        }

        /// <summary>
        /// Key layout: main module key in bits 48-63, aux key in bits 32-47, the low 16 bits of
        /// shapeFlags in bits 16-31 and those of shapeFlagsL1 in bits 0-15. Both backgrounds are
        /// transparent. The fore color is the main module's color, or LightGray without a main
        /// module.
        /// </summary>
        public BitmapBuffer[] GetShapeSymbolData(IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1,
            ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, double scaleRelation)
        {
            var relation = scaleRelation;

            ulong symbolId = 0;
            var useSecondModule = false;
            if (formModule != null || formModuleL1 != null)
            {
                int m = formModule == null ? 0 : formModule.MetaData.Key.Key;
                int l1 = formModuleL1 == null ? 0 : formModuleL1.MetaData.Key.Key;

                // Decides whether the result is stored. Example: no modules gives m = 0 and l1 =
                // 0, so nothing is stored and every such call renders a new buffer set. An aux
                // module with key 7 alone gives l1 = 7, and the entry is stored.
                useSecondModule = m != 0 || l1 > 0;

                symbolId = ((ulong) m << 48) | ((ulong) l1 << 32);
            }

            symbolId |= ((ulong)(ushort)shapeFlags << 16) | (ushort)shapeFlagsL1;

            BitmapBuffer[] entry;
            lock (shapeData)
            {
                if (!shapeData.TryGetValue(symbolId, out entry))
                {
                    entry = new BitmapBuffer[Parallel.GetWordSize(Parallel.WordSizeShift) + 1];

                    var color = Colors.Transparent;

                    var color2 = formModule != null ? formModule.MetaData.Color : Colors.LightGray;

                    var brush = CreateShapeAttributeSymbolBrush(formModule, formModuleL1, shapeFlags, shapeFlagsL1, color, color, color2,
                        1.0, 1.0, false);

                    global::System.Threading.Tasks.Parallel.For(0, Parallel.WordSizeShift + 1, idx =>
                    {
                        var wordSize = Parallel.GetWordSize(idx);
                        entry[wordSize].Buffer = CreateData(brush, wordSize, GetTargetSize(wordSize, relation));
                    });

                    if (useSecondModule)
                        shapeData.Add(symbolId, entry);
                }
            }

            return entry;
        }

        /// <summary>
        /// Chooses one of three caches by which modules are present and builds the key to match.
        /// With a main module, its key and shapeFlags fill the top 32 bits; with only an aux
        /// module, its key and shapeFlagsL1; with neither, both flag sets. The front and rear
        /// background keys always fill the low 32 bits. Example without modules: shapeFlags 1,
        /// shapeFlagsL1 0 and keys 2 and 3 give 0x0001000000020003 in bigShapeData.
        /// </summary>
        public BitmapBuffer[] GetBigShapeSymbolData(IRegionizedKnittingElementData formModule, IRegionizedKnittingElementData formModuleL1,
            ShapeFlags shapeFlags, ShapeFlags shapeFlagsL1, Key16 keyBackColorFront, Key16 keyBackColorRear, double scaleRelation, bool withTransparence = false)
        {
            var relation = scaleRelation;

            ulong symbolId;
            Dictionary<ulong, BitmapBuffer[]> shapeCache;
            if (formModule != null)
            {
                var symbolIdUint = formModule.MetaData.Key.Key;

                symbolId = ((ulong)(int)symbolIdUint << 48) | ((ulong)(ushort)shapeFlags << 32) | ((ulong)keyBackColorFront.Key << 16) | keyBackColorRear.Key;
                shapeCache = bigShapeSymbolDataBrushCache;
            }
            else if (formModuleL1 != null)
            {
                var symbolIdUint = formModuleL1.MetaData.Key.Key;

                symbolId = ((ulong)(int)symbolIdUint << 48) | ((ulong)(ushort)shapeFlagsL1 << 32) | ((ulong)keyBackColorFront.Key << 16) | keyBackColorRear.Key;
                shapeCache = bigShapeSymbolDataBackBrushCache;
            }
            else
            {
                symbolId = ((ulong)(ushort)shapeFlags << 48) | ((ulong)(ushort)shapeFlagsL1 << 32) | ((ulong)keyBackColorFront.Key << 16) | keyBackColorRear.Key;
                shapeCache = bigShapeData;
            }

            BitmapBuffer[] entry;
            lock (shapeCache)
            {
                if (!shapeCache.TryGetValue(symbolId, out entry))
                {
                    entry = new BitmapBuffer[Parallel.GetWordSize(Parallel.WordSizeShift) + 1];

                    Media.Color backColorFront, backColorRear, foreColor, backColorRearDisplay, cornerColor;
                    bool useBackColorFront, useBackColorRear, useForeColor, isDefinedBackColorFront, isDefinedBackColorRear;
                    // Called with SymbolId.None and an empty fore key, so only the resolved
                    // background colors are used; the fore color comes from the module below.
                    GetColorSet(SymbolId.None, Key16.Empty, keyBackColorFront, keyBackColorRear, out backColorFront, out backColorRear, out foreColor,
                        out backColorRearDisplay, out cornerColor, out useBackColorFront, out useBackColorRear, out useForeColor,
                        out isDefinedBackColorFront, out isDefinedBackColorRear);

                    // The aux-only case also draws in LightGray, since only a main module supplies
                    // a color.
                    var color2 = formModule != null ? formModule.MetaData.Color : Colors.LightGray;

                    var brush = CreateShapeAttributeSymbolBrush(formModule, formModuleL1, shapeFlags, shapeFlagsL1, backColorFront, backColorRear,
                        color2, 1.0, 1.0, withTransparence);

                    global::System.Threading.Tasks.Parallel.For(0, Parallel.WordSizeShift + 1, idx =>
                    {
                        var wordSize = Parallel.GetWordSize(idx);
                        entry[wordSize].Buffer = CreateData(brush, wordSize, GetTargetSize(wordSize, relation));
                    });

                    // The key has no room for the aux module when a main module is present, so
                    // such entries are rendered again on every call.
                    if (formModule == null || formModuleL1 == null)
                        shapeCache.Add(symbolId, entry);
                }
            }

            return entry;
        }

        /// <summary>
        /// Uses the same key layout as GetStitchLengthSecondSymbolBrush, with the two kinds as
        /// codes. The stitchLengthSecondData lock is held while the brush cache lock is taken
        /// inside it. As with the other buffer caches, scaleRelation is not part of the key.
        /// </summary>
        public BitmapBuffer[] GetStitchLengthSecondSymbolData(Key16 stitchLengthSecondFrontKey, Key16 stitchLengthSecondRearKey, StitchLengthSecondKind stitchLengthSecondFront, StitchLengthSecondKind stitchLengthSecondRear,
            double scaleRelation)
        {
            var relation = scaleRelation;

            var frontCode = (byte) stitchLengthSecondFront;
            var rearCode = (byte) stitchLengthSecondRear;
            var sl2Code = ((ulong) stitchLengthSecondFrontKey.Key << 48) | ((ulong) stitchLengthSecondRearKey.Key << 32) | ((ulong) frontCode << 8) | rearCode;

            BitmapBuffer[] entry;
            lock (stitchLengthSecondData)
            {
                if (!stitchLengthSecondData.TryGetValue(sl2Code, out entry))
                {
                    entry = new BitmapBuffer[Parallel.GetWordSize(Parallel.WordSizeShift) + 1];

                    var brush = GetStitchLengthSecondSymbolBrush(stitchLengthSecondFrontKey, stitchLengthSecondRearKey,
                        (byte) stitchLengthSecondFront, (byte) stitchLengthSecondRear);

                    global::System.Threading.Tasks.Parallel.For(0, Parallel.WordSizeShift + 1, idx =>
                    {
                        var wordSize = Parallel.GetWordSize(idx);
                        entry[wordSize].Buffer = CreateData(brush, wordSize, GetTargetSize(wordSize, relation));
                    });

                    stitchLengthSecondData.Add(sl2Code, entry);
                }
            }

            return entry;
        }

        /// <summary>
        /// Looks up a fixed color by the symbol's offset from NeedleActionFirst. The subtraction
        /// runs in int, so symbols below NeedleActionFirst give negative offsets and reach default.
        /// Example: NeedleActionFirst + 9 sets (255, 255, 0) and returns true. Several offsets
        /// share one color, such as 38 and 50. With no match, the ref color is left unchanged and
        /// false is returned, so callers keep their default.
        /// </summary>
        public bool GetFixedNeedleActionColor(ref Media.Color knittingElementColor, SymbolId symbolId)
        {
            var found = true;
            switch ((ushort)symbolId - (ushort)SymbolId.NeedleActionFirst)
            {
                case 26:
                    knittingElementColor = Media.Color.FromRgb(0, 128, 0);
                    break;
                case 41:
                    knittingElementColor = Media.Color.FromRgb(0, 160, 0);
                    break;
                case 27:
                    knittingElementColor = Media.Color.FromRgb(0, 0, 192);
                    break;
                case 42:
                    knittingElementColor = Media.Color.FromRgb(0, 0, 255);
                    break;
                case 0:
                    knittingElementColor = Media.Color.FromRgb(255, 0, 0);
                    break;
                case 1:
                    knittingElementColor = Media.Color.FromRgb(192, 0, 0);
                    break;
                case 3:
                    knittingElementColor = Media.Color.FromRgb(255, 128, 0);
                    break;
                case 4:
                    knittingElementColor = Media.Color.FromRgb(255, 160, 64);
                    break;
                case 2:
                    knittingElementColor = Media.Color.FromRgb(128, 0, 0);
                    break;
                case 9:
                    knittingElementColor = Media.Color.FromRgb(255, 255, 0);
                    break;
                case 8:
                    knittingElementColor = Media.Color.FromRgb(192, 192, 0);
                    break;
                case 10:
                    knittingElementColor = Media.Color.FromRgb(128, 128, 0);
                    break;
                case 43:
                    knittingElementColor = Media.Color.FromRgb(0, 255, 255);
                    break;
                case 28:
                    knittingElementColor = Media.Color.FromRgb(0, 192, 192);
                    break;
                case 24:
                    knittingElementColor = Media.Color.FromRgb(255, 0, 255);
                    break;
                case 35:
                    knittingElementColor = Media.Color.FromRgb(192, 0, 192);
                    break;
                case 49:
                    knittingElementColor = Media.Color.FromRgb(128, 0, 128);
                    break;
                case 13:
                    knittingElementColor = Media.Color.FromRgb(0, 255, 0);
                    break;
                case 14:
                    knittingElementColor = Media.Color.FromRgb(64, 192, 64);
                    break;
                case 36:
                    knittingElementColor = Media.Color.FromRgb(255, 192, 203);
                    break;
                case 38:
                case 50:
                    knittingElementColor = Media.Color.FromRgb(160, 82, 45);
                    break;
                case 39:
                    knittingElementColor = Media.Color.FromRgb(210, 105, 30);
                    break;
                case 37:
                    knittingElementColor = Media.Color.FromRgb(255, 215, 0);
                    break;
                case 40:
                    knittingElementColor = Media.Color.FromRgb(184, 134, 11);
                    break;
                case 12:
                case 17:
                case 20:
                    knittingElementColor = Media.Color.FromRgb(70, 130, 180);
                    break;
                case 11:
                case 18:
                case 19:
                    knittingElementColor = Media.Color.FromRgb(100, 149, 237);
                    break;
                case 29:
                case 30:
                case 31:
                case 32:
                case 44:
                case 45:
                case 46:
                    knittingElementColor = Media.Color.FromRgb(128, 128, 128);
                    break;
                case 33:
                    knittingElementColor = Media.Color.FromRgb(169, 169, 169);
                    break;
                case 47:
                    knittingElementColor = Media.Color.FromRgb(105, 105, 105);
                    break;
                case 34:
                    knittingElementColor = Media.Color.FromRgb(47, 79, 79);
                    break;
                case 5:
                case 6:
                case 7:
                case 15:
                case 16:
                case 21:
                case 22:
                case 23:
                case 48:
                    knittingElementColor = Media.Color.FromRgb(0, 0, 0);
                    break;
                default:
                    found = false;
                    break;
            }

            return found;
        }

        /// <summary>
        /// Sets the tables and the knitting-element palette in one go, then requests a rebuild of
        /// Background and Foreground and clears the caches. MiddleHorizontal is not raised, so its
        /// palette is only built on a later change or by UpdateColorPalettes. initTables must not
        /// be null.
        /// </summary>
        public void Init(ITableData initTables, Dictionary<Key16, Media.Color> initKnittingElementColorTable)
        {
            tables = initTables;
            tableColor = initTables.TableOf<ITableColor>(TableKind.Color);
            tableRefStitchLength = initTables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
            tableRefStitchLengthSecond = initTables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
            knittingElementColorTable = initKnittingElementColorTable;
            // Tables and palette source are assigned before the change is raised, so the rebuild
            // reads the new data.
            var viewModeOfColorPaletteChanged = ViewModeProperty.Background | ViewModeProperty.Foreground;
            viewMode.RaiseChanged(viewModeOfColorPaletteChanged);
            InvalidateCache();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Renders the brush into a 96 DPI bitmap, so one unit maps to one pixel, and copies its
        /// pixels with a stride of four bytes per pixel. Example: width 16 and height 24 give
        /// stride 64 and a 1536-byte array. The bitmap is at least 4 by 4, but the filled rectangle
        /// is recorded before that clamp. For a smaller size, only its top-left width-by-height
        /// area is painted.
        /// </summary>
        private static byte[] CreateData(Media.Brush brush, int width, int height)
        {
            var drawingVisual = new Media.DrawingVisual();
            using (var drawingContext = drawingVisual.RenderOpen())
                drawingContext.DrawRectangle(brush, null, new Rect(0, 0, width, height));

            if (width < 4) width = 4;

            if (height < 4) height = 4;

            var rtb = new Media.Imaging.RenderTargetBitmap(width, height, 96, 96, Media.PixelFormats.Default);
            rtb.Render(drawingVisual);
            var bitmapFrame = Media.Imaging.BitmapFrame.Create(rtb);

            var stride = bitmapFrame.PixelWidth * 4;
            var dataLength = stride * bitmapFrame.PixelHeight;

            var data = new byte[dataLength];
            bitmapFrame.CopyPixels(data, stride, 0);

            return data;
        }

        /// <summary>
        /// Pixel height for a word size: the product is truncated toward zero. Example: 16 with
        /// relation 1.5 gives 24, and 8 with 0.3 gives 2, which CreateData then raises to its
        /// 4-pixel minimum.
        /// </summary>
        private int GetTargetSize(int size, double relation)
        {
            return (int) (size * relation);
        }

        /// <summary>
        /// Maps each point (x, y) to (0.8x + 0.1, 0.8y + 0.1). It is applied to every outline when
        /// ShowBigShapeSymbols is on.
        /// </summary>
        private static Media.Transform CreateBigShapeTransform()
        {
            return new MatrixTransform(0.8, 0, 0, 0.8, 0.1, 0.1);
        }

        /// <summary>
        /// Scales text geometry by 1.2 about the origin, so the text position scales too: an origin
        /// of (2, 10) ends up at (2.4, 12).
        /// </summary>
        private static Media.Transform CreateBigShapeTextTransform()
        {
            return new MatrixTransform(1.2, 0, 0, 1.2, 0, 0);
        }

        /// <summary>
        /// Draws the form-module layer. The order is a transparent unit square, the module outline,
        /// widening drawings, narrowing outlines with their pull counts, and finally one drawing
        /// per shape flag set in shapeFlags. Later children paint over earlier ones.
        /// ShowBigShapeSymbols widens the pens and scales geometry and text.
        /// </summary>
        private Media.Brush CreateFormModuleBrush(Media.Color auxForeColor, Media.Color mainForeColor, Media.Color backColorFront,
            Media.Color backColorRear, FormModuleKind auxKind, FormModuleKind mainKind, ShapeFlags shapeFlags,
            ShapeSteppingDirection auxSteppingDirection, ShapeSteppingDirection mainSteppingDirection, byte auxPulls, byte mainPulls,
            bool auxIsReverse, bool mainIsReverse)
        {
            var groupDrawing = new Media.DrawingGroup();

            const double bigPenWidth = 2.0;
            const double penWidth = 1.0;
            const double bigTextPenWidth = 1.0;
            const double textPenWidth = 0.5;

            // The main fore color is checked against the front background, the aux color against
            // the rear background. Below a contrast of 0.2, shapes get an outline in a contrasting
            // color, 2 units wide for big symbols and 1 otherwise. Above the limit the shape pen
            // is null and text is stroked with its own fill color at 0.5.
            var mainContrast = ColorMath.GetContrast(mainForeColor, backColorFront);
            var auxContrast = ColorMath.GetContrast(auxForeColor, backColorRear);
            const double contrastLimit = 0.2;

            var isLowMainContrast = mainContrast < contrastLimit;
            var isLowAuxContrast = auxContrast < contrastLimit;

            var mainOutlineBrush = ColorMath.GetContrastBrush(mainForeColor);
            var auxOutlineBrush = ColorMath.GetContrastBrush(auxForeColor);
            Media.Brush mainBrush = new Media.SolidColorBrush(mainForeColor);
            Media.Brush auxBrush = new Media.SolidColorBrush(auxForeColor);

            var mainPen = isLowMainContrast ? new Media.Pen(mainOutlineBrush, ShowBigShapeSymbols ? bigPenWidth : penWidth) : null;
            var mainTextPen = isLowMainContrast
                ? new Media.Pen(mainOutlineBrush, ShowBigShapeSymbols ? bigTextPenWidth : textPenWidth)
                : new Media.Pen(mainBrush, 0.5);
            var auxPen = isLowAuxContrast ? new Media.Pen(auxOutlineBrush, ShowBigShapeSymbols ? bigPenWidth : penWidth) : null;
            var auxTextPen = isLowAuxContrast
                ? new Media.Pen(auxOutlineBrush, ShowBigShapeSymbols ? bigTextPenWidth : textPenWidth)
                : new Media.Pen(auxBrush, 0.5);

            var rectGeometry = Media.Geometry.Parse(RectGeometry);
            var baseShapeDrawing = new Media.GeometryDrawing(Brushes.Transparent, null, rectGeometry);
            baseShapeDrawing.Freeze();
            groupDrawing.Children.Add(baseShapeDrawing);

            // The Module kind only draws SimpleModuleGeometry and shows no pull count.
            if (mainKind == FormModuleKind.Module)
            {
                var geometry = Media.Geometry.Parse(SimpleModuleGeometry);
                if (ShowBigShapeSymbols)
                    geometry = TransformGeometry(geometry, CreateBigShapeTransform());
                geometry.Freeze();

                var shapeDrawing = new Media.GeometryDrawing(mainBrush, mainPen, geometry);
                shapeDrawing.Freeze();
                groupDrawing.Children.Add(shapeDrawing);
            }

            // Widening, main and aux alike, adds two geometries chosen by stepping direction. The
            // pull count goes at (2, 2) for the main knitter and at (2, 10) for the aux knitter,
            // so both counts can show at once.
            if (mainKind == FormModuleKind.Widening || mainKind == FormModuleKind.MultiWidening)
            {
                Media.Geometry first, second;
                if (mainSteppingDirection == ShapeSteppingDirection.ToRight)
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }
                else if (mainSteppingDirection == ShapeSteppingDirection.ToLeft)
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }
                else
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }

                if (ShowBigShapeSymbols)
                {
                    first = TransformGeometry(first, CreateBigShapeTransform());
                    second = TransformGeometry(second, CreateBigShapeTransform());
                }

                ApplyGeometry(first, groupDrawing, mainBrush, mainPen);
                ApplyGeometry(second, groupDrawing, mainBrush, mainPen);
                AddPullCountText(groupDrawing, mainPulls, mainBrush, mainTextPen, new Point(2.0, 2.0));
            }

            if (auxKind == FormModuleKind.Widening || auxKind == FormModuleKind.MultiWidening)
            {
                Media.Geometry first, second;
                if (auxSteppingDirection == ShapeSteppingDirection.ToRight)
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }
                else if (auxSteppingDirection == ShapeSteppingDirection.ToLeft)
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }
                else
                {
                    first = Media.Geometry.Parse(string.Empty);
                    second = Media.Geometry.Parse(string.Empty);
                }

                if (ShowBigShapeSymbols)
                {
                    first = TransformGeometry(first, CreateBigShapeTransform());
                    second = TransformGeometry(second, CreateBigShapeTransform());
                }

                ApplyGeometry(first, groupDrawing, auxBrush, auxPen);
                ApplyGeometry(second, groupDrawing, auxBrush, auxPen);
                AddPullCountText(groupDrawing, auxPulls, auxBrush, auxTextPen, new Point(2.0, 10.0));
            }

            // With Automatic stepping, both main outlines are used and no direction stroke is
            // appended. The stroke chosen by the order is still passed to the Exclude combine.
            if (mainKind == FormModuleKind.Narrowing || mainKind == FormModuleKind.MultiNarrowing)
            {
                var directionGeometry = mainIsReverse ? MainReverseGeometry : MainForwardGeometry;
                Media.Geometry control;
                if (mainSteppingDirection == ShapeSteppingDirection.ToRight)
                    control = Media.Geometry.Parse(MainKneteraturLeftGeometry + directionGeometry);
                else if (mainSteppingDirection == ShapeSteppingDirection.ToLeft)
                    control = Media.Geometry.Parse(MainKneteraturRightGeometry + directionGeometry);
                else
                    control = Media.Geometry.Parse(MainKneteraturRightGeometry + MainKneteraturLeftGeometry);

                var combined = new Media.CombinedGeometry(Media.GeometryCombineMode.Exclude, control, Media.Geometry.Parse(directionGeometry));
                control = ShowBigShapeSymbols ? TransformGeometry(combined, CreateBigShapeTransform()) : combined;
                control.Freeze();

                var shapeDrawing = new Media.GeometryDrawing(mainBrush, mainPen, control);
                shapeDrawing.Freeze();
                groupDrawing.Children.Add(shapeDrawing);

                shapeDrawing = new Media.GeometryDrawing(mainBrush, mainPen, control);
                shapeDrawing.Freeze();
                groupDrawing.Children.Add(shapeDrawing);

                AddPullCountText(groupDrawing, mainPulls, mainBrush, mainTextPen, new Point(2.0, 2.0));
            }

            if (auxKind == FormModuleKind.Narrowing || auxKind == FormModuleKind.MultiNarrowing)
            {
                var directionGeometry = auxIsReverse ? AuxReverseGeometry : AuxForwardGeometry;
                Media.Geometry control;
                if (auxSteppingDirection == ShapeSteppingDirection.ToRight)
                    control = Media.Geometry.Parse(AuxKneteraturLeftGeometry);
                else if (auxSteppingDirection == ShapeSteppingDirection.ToLeft)
                    control = Media.Geometry.Parse(AuxKneteraturRightGeometry);
                else
                    control = Media.Geometry.Parse(AuxKneteraturRightGeometry + AuxKneteraturLeftGeometry);

                // The big-symbol transform is applied once, after combining, so the cut-out is
                // scaled together with the shape.
                var combined = new Media.CombinedGeometry(Media.GeometryCombineMode.Exclude, control, Media.Geometry.Parse(directionGeometry));
                control = ShowBigShapeSymbols ? TransformGeometry(combined, CreateBigShapeTransform()) : combined;
                control.Freeze();

                var shapeDrawing = new Media.GeometryDrawing(auxBrush, auxPen, control);
                shapeDrawing.Freeze();
                groupDrawing.Children.Add(shapeDrawing);

                shapeDrawing = new Media.GeometryDrawing(auxBrush, auxPen, control);
                shapeDrawing.Freeze();
                groupDrawing.Children.Add(shapeDrawing);

                AddPullCountText(groupDrawing, auxPulls, auxBrush, auxTextPen, new Point(2.0, 10.0));
            }

            // Pen for the black bind-off and cast-on drawings. It exists only when the main fore
            // color has low contrast against the front background; otherwise those drawings have
            // no outline.
            var markOutlinePen = isLowMainContrast ? new Media.Pen(ColorMath.GetContrastBrush(Colors.White), bigPenWidth) : null;

            // Each flag adds its own drawing with its own brush and pen. Narrowing uses a white
            // fill with a thin black pen, widening a transparent fill with one. Holding uses
            // half-transparent red for left and blue for right, so the cell shows through.
            if (ShapeBasics.HasBindOffLeft(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.Black, markOutlinePen);

            if (ShapeBasics.HasNarrowingLeft(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.White, new Media.Pen(Brushes.Black, 0.5));

            if (ShapeBasics.HasNarrowingRight(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.White, new Media.Pen(Brushes.Black, 0.5));

            if (ShapeBasics.HasWideningLeft(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.Transparent, new Media.Pen(Brushes.Black, 0.5));

            if (ShapeBasics.HasWideningRight(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.Transparent, new Media.Pen(Brushes.Black, 0.5));

            if (ShapeBasics.HasBindOffRight(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.Black, markOutlinePen);

            if (ShapeBasics.HasCastOn(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, Brushes.Black, markOutlinePen);

            if (ShapeBasics.HasHoldingLeft(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, new Media.SolidColorBrush(Media.Color.FromArgb(128, 255, 0, 0)), null);

            if (ShapeBasics.HasHoldingRight(shapeFlags))
                ApplyGeometry(Media.Geometry.Parse(string.Empty), groupDrawing, new Media.SolidColorBrush(Media.Color.FromArgb(128, 0, 0, 255)), null);

            // Freezing the group also freezes its children, including the text drawings
            // AddPullCountText left unfrozen, so the brush can be shared between threads.
            groupDrawing.Freeze();
            var drawingBrush = new Media.DrawingBrush(groupDrawing);
            drawingBrush.TileMode = Media.TileMode.Tile;
            drawingBrush.Freeze();

            return drawingBrush;
        }

        /// <summary>
        /// Renders the pull count as Arial text geometry, 8 units high, at the given origin; a
        /// count of zero shows PullTextDefault. The text is filled with the given brush and stroked
        /// with the given pen. It is scaled by the big-shape text transform when
        /// ShowBigShapeSymbols is on.
        /// </summary>
        private void AddPullCountText(Media.DrawingGroup groupDrawing, byte pulls, Media.Brush brush, Media.Pen pen, Point origin)
        {
            var text = PullTextDefault;
            if (pulls > 0)
                text = pulls.ToString();

            Media.Geometry textGeometry = new Media.FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                new Media.Typeface("Arial"), 8.0, brush).BuildGeometry(origin);
            if (ShowBigShapeSymbols)
                textGeometry = TransformGeometry(textGeometry, CreateBigShapeTextTransform());

            var textDrawing = new Media.GeometryDrawing(brush, pen, textGeometry);
            groupDrawing.Children.Add(textDrawing);
        }

        /// <summary>
        /// Draws the stitch-length-second layer over a transparent unit square. Each side with a
        /// non-zero code adds a drawing with a half-transparent white brush, then its yarn geometry
        /// in that side's color; a zero code leaves the side out. Example: sl2Front 0 and sl2Rear 3
        /// draw only the rear pair.
        /// </summary>
        private Media.Brush CreateStitchLengthSecondBrush(Media.Color frontColor, Media.Color rearColor, ushort sl2Front, ushort sl2Rear)
        {
            var group = new Media.DrawingGroup();
            var rectDrawing = new Media.GeometryDrawing(Brushes.Transparent, null, Media.Geometry.Parse(RectGeometry));
            rectDrawing.Freeze();
            group.Children.Add(rectDrawing);

            if (sl2Front > 0)
            {
                var background = Media.Geometry.Parse(string.Empty);
                var backgroundBrush = new Media.SolidColorBrush(Media.Color.FromArgb(128, 255, 255, 255));
                background.Freeze();
                var backgroundDrawing = new Media.GeometryDrawing(backgroundBrush, null, background);
                backgroundDrawing.Freeze();
                group.Children.Add(backgroundDrawing);

                var frontBrush = new Media.SolidColorBrush(frontColor);
                // The shared static geometry must be frozen before a drawing that uses it can be
                // frozen; later calls find it already frozen.
                ControlYarnBackColor1Geometry.Freeze();
                var frontDrawing = new Media.GeometryDrawing(frontBrush, null, ControlYarnBackColor1Geometry);
                frontDrawing.Freeze();
                group.Children.Add(frontDrawing);
            }

            if (sl2Rear > 0)
            {
                var background = Media.Geometry.Parse(string.Empty);
                var backgroundBrush = new Media.SolidColorBrush(Media.Color.FromArgb(128, 255, 255, 255));
                background.Freeze();
                var backgroundDrawing = new Media.GeometryDrawing(backgroundBrush, null, background);
                backgroundDrawing.Freeze();
                group.Children.Add(backgroundDrawing);

                var rearBrush = new Media.SolidColorBrush(rearColor);
                ControlYarnBackColor2Geometry.Freeze();
                var rearDrawing = new Media.GeometryDrawing(rearBrush, null, ControlYarnBackColor2Geometry);
                rearDrawing.Freeze();
                group.Children.Add(rearDrawing);
            }

            group.Freeze();
            var drawingBrush = new Media.DrawingBrush(group);
            drawingBrush.TileMode = Media.TileMode.Tile;
            drawingBrush.Freeze();

            return drawingBrush;
        }

        /// <summary>
        /// Uses the same cell normalization as CreateShapeAttributeSymbolBrush, without the rear
        /// strip. It draws a transparent base the size of the stretched cell, with the
        /// stitch-length-second layer in the centered unit area. GetStitchLengthSecondSymbolBrush
        /// passes 1.0 for both sizes, so the cell is the unit square with no offset.
        /// </summary>
        private Media.Brush CreateStitchLengthSecondSymbolBrush(Media.Color frontColor, Media.Color rearColor,
            byte sl2Front, byte sl2Rear, double viewboxWidth, double viewboxHeight)
        {
            if (viewboxHeight <= 0.0)
                viewboxHeight = 1.0;

            if (viewboxWidth <= 0.0)
                viewboxWidth = 1.0;

            var squareWidth = 1.0;
            var squareHeight = 1.0;
            var xOffset = 0.0;
            var yOffset = 0.0;

            if (viewboxHeight > viewboxWidth)
            {
                squareHeight = squareWidth * viewboxHeight / viewboxWidth;
                yOffset = (squareHeight - 1.0) / 2;
            }
            else if (viewboxWidth > viewboxHeight)
            {
                squareWidth = squareHeight * viewboxWidth / viewboxHeight;
                xOffset = (squareWidth - 1.0) / 2;
            }

            var xWidth = global::A.YCY.J(ref squareWidth, CultureInfo.InvariantCulture);
            var yHeight = global::A.YCY.J(ref squareHeight, CultureInfo.InvariantCulture);
            // Same corner points as the shape brush's base, in the order (0,0), (w,0), (w,h),
            // (0,h), built here by concatenation.
            var geo = string.Concat(new[] { "F1 M 0,0 ", xWidth, ",0 ", xWidth, ",", yHeight, " 0,", yHeight, " z" });
            var baseGeometry = Media.Geometry.Parse(geo);
            var baseShapeDrawing = new Media.GeometryDrawing(new Media.SolidColorBrush(Colors.Transparent), null, baseGeometry);
            baseShapeDrawing.Freeze();

            var symbolGeometry = Media.Geometry.Parse(SymbolAreaGeometry).Clone();
            symbolGeometry.Transform = new TranslateTransform(xOffset, yOffset);
            var symbolDrawing = new Media.GeometryDrawing(CreateStitchLengthSecondBrush(frontColor, rearColor, sl2Front, sl2Rear), null, symbolGeometry);
            symbolDrawing.Freeze();

            var group = new Media.DrawingGroup();
            group.Children.Add(baseShapeDrawing);
            group.Children.Add(symbolDrawing);
            group.Freeze();

            var drawingBrush = new Media.DrawingBrush(group);
            drawingBrush.Freeze();

            return drawingBrush;
        }

        /// <summary>
        /// Freezes the geometry passed in, which changes the caller's object, so callers pass
        /// freshly parsed or transformed geometry. The frozen drawing is appended and paints over
        /// earlier children.
        /// </summary>
        private static void ApplyGeometry([NotNull] Media.Geometry geometry, Media.DrawingGroup diag, Media.Brush brush, Media.Pen pen)
        {
            geometry.Freeze();

            var geometryDrawing = new Media.GeometryDrawing(brush, pen, geometry);
            geometryDrawing.Freeze();
            diag.Children.Add(geometryDrawing);
        }

        /// <summary>
        /// Starts from Black for normal drawings, DarkGray for split and Gray for transfer. Each is
        /// replaced by the AcTable0, AcTable2 or AcTable1 color when the color table has it. The
        /// four positions are layered front, rear, aux front, aux rear over a transparent unit
        /// square. tableColor must be set.
        /// </summary>
        private Media.Brush CreateOccupancyBrush(NeedleAllocationId needleAllocationFront, NeedleAllocationId needleAllocationRear,
            NeedleAllocationId needleAllocationAuxFront, NeedleAllocationId needleAllocationAuxRear)
        {
            var fg = Colors.Black;
            var bg = Colors.DarkGray;
            var bg1 = Colors.Gray;
            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.ColorKeyAcTable0))
                fg = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.ColorKeyAcTable0].ItemColor;
            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.ColorKeyAcTable1))
                bg1 = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.ColorKeyAcTable1].ItemColor;
            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.ColorKeyAcTable2))
                bg = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.ColorKeyAcTable2].ItemColor;

            var drawingGroup = new Media.DrawingGroup();

            var recGeometry = Media.Geometry.Parse(RectGeometry);
            var rectDrawing = new Media.GeometryDrawing(Brushes.Transparent, null, recGeometry);
            rectDrawing.Freeze();
            drawingGroup.Children.Add(rectDrawing);

            AddOccupancyDrawing(drawingGroup, needleAllocationFront, OccupancyFrontFirstGeometry, OccupancyFrontSecondGeometry,
                OccupancyFrontOtherGeometry, fg, bg1, bg);
            AddOccupancyDrawing(drawingGroup, needleAllocationRear, OccupancyRearFirstGeometry, OccupancyRearSecondGeometry,
                OccupancyRearOtherGeometry, fg, bg1, bg);
            AddOccupancyDrawing(drawingGroup, needleAllocationAuxFront, OccupancyAuxFrontFirstGeometry, OccupancyAuxFrontSecondGeometry,
                OccupancyAuxFrontOtherGeometry, fg, bg1, bg);
            AddOccupancyDrawing(drawingGroup, needleAllocationAuxRear, OccupancyAuxRearFirstGeometry, OccupancyAuxRearSecondGeometry,
                OccupancyAuxRearOtherGeometry, fg, bg1, bg);

            drawingGroup.Freeze();
            var brush = new Media.DrawingBrush(drawingGroup);
            brush.TileMode = Media.TileMode.Tile;
            brush.Freeze();

            return brush;
        }

        /// <summary>
        /// A zero allocation draws nothing. Stitch is checked before Tuck when choosing the
        /// geometry. The Split color check follows the Transfer and Receive check, so Split wins.
        /// Example: an allocation with Stitch and Split draws firstGeometry in splitColor.
        /// </summary>
        private static void AddOccupancyDrawing(Media.DrawingGroup drawingGroup, NeedleAllocationId needleAllocation,
            string firstGeometry, string secondGeometry, string otherGeometry,
            Media.Color defaultColor, Media.Color transferColor, Media.Color splitColor)
        {
            if (needleAllocation == 0)
                return;

            Media.Geometry geometry;
            if ((needleAllocation & NeedleAllocationId.Stitch) != 0)
                geometry = Media.Geometry.Parse(firstGeometry);
            else if ((needleAllocation & NeedleAllocationId.Tuck) != 0)
                geometry = Media.Geometry.Parse(secondGeometry);
            else
                geometry = Media.Geometry.Parse(otherGeometry);

            var color = defaultColor;
            if ((needleAllocation & NeedleAllocationId.Transfer) != 0 || (needleAllocation & NeedleAllocationId.Receive) != 0)
                color = transferColor;

            if ((needleAllocation & NeedleAllocationId.Split) != 0)
                color = splitColor;

            var brush = new Media.SolidColorBrush(color);
            geometry.Freeze();
            var shapeDrawing = new Media.GeometryDrawing(brush, null, geometry);
            shapeDrawing.Freeze();
            drawingGroup.Children.Add(shapeDrawing);
        }

        /// <summary>
        /// Packs the symbol id into bits 48-63 and the fore, front and rear color keys into the
        /// three lower 16-bit fields. Example: symbol 0x10 with keys 2, 3 and 4 gives
        /// 0x0010000200030004.
        /// </summary>
        private ulong EncodeSymbolId(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear)
        {
            return ((ulong)(ushort) symbolId << 48) | ((ulong) keyForeColor.Key << 32) |
                   ((ulong) keyBackColorFront.Key << 16) | keyBackColorRear.Key;
        }

        /// <summary>
        /// Swaps a symbol for its partner according to the racking values; ids outside the listed
        /// pairs pass through. For the first two pairs of each group, a negative value selects one
        /// partner, a positive value the other, and zero keeps the given id. Example:
        /// MgFormNadelReitNZulaessigRechts with rackingRearValue -1 becomes
        /// MgFormNadelReitNZulaessigLinks. The third pair compares rackingRearValue with
        /// rackingAuxFrontValue: rear 1 with aux front 3 yields the Erhoehung variant, and equal
        /// values keep the id.
        /// </summary>
        private SymbolId ApplyRackingSettingsToSymbolId(SymbolId symbolId, sbyte rackingRearValue, sbyte rackingAuxFrontValue, sbyte rackingAuxRearValue)
        {
            var validSymbolId = symbolId;
            switch (symbolId)
            {
                case SymbolId.MgFormNadelReitNZulaessigLinks:
                case SymbolId.MgFormNadelReitNZulaessigRechts:
                    if (rackingRearValue < 0)
                        validSymbolId = SymbolId.MgFormNadelReitNZulaessigLinks;
                    else if (rackingRearValue > 0)
                        validSymbolId = SymbolId.MgFormNadelReitNZulaessigRechts;
                    break;
                case SymbolId.MgFormErhoehungVorhandenUndAbgehend:
                case SymbolId.MgFormErniedrigungVorhandenUndAbgehend:
                    if (rackingAuxRearValue < 0)
                        validSymbolId = SymbolId.MgFormErniedrigungVorhandenUndAbgehend;
                    else if (rackingAuxRearValue > 0)
                        validSymbolId = SymbolId.MgFormErhoehungVorhandenUndAbgehend;
                    break;
                case SymbolId.MgFormErhoehungAnkommendUndVorhanden:
                case SymbolId.MgFormErniedrigungAnkommendUndVorhanden:
                    if (rackingRearValue < rackingAuxFrontValue)
                        validSymbolId = SymbolId.MgFormErhoehungAnkommendUndVorhanden;
                    else if (rackingRearValue > rackingAuxFrontValue)
                        validSymbolId = SymbolId.MgFormErniedrigungAnkommendUndVorhanden;
                    break;
                case SymbolId.KrFormNadelReitNZulaessigLinks:
                case SymbolId.KrFormNadelReitNZulaessigRechts:
                    if (rackingRearValue < 0)
                        validSymbolId = SymbolId.KrFormNadelReitNZulaessigLinks;
                    else if (rackingRearValue > 0)
                        validSymbolId = SymbolId.KrFormNadelReitNZulaessigRechts;
                    break;
                case SymbolId.KrFormErhoehungVorhandenUndAbgehend:
                case SymbolId.KrFormErniedrigungVorhandenUndAbgehend:
                    if (rackingAuxRearValue < 0)
                        validSymbolId = SymbolId.KrFormErniedrigungVorhandenUndAbgehend;
                    else if (rackingAuxRearValue > 0)
                        validSymbolId = SymbolId.KrFormErhoehungVorhandenUndAbgehend;
                    break;
                case SymbolId.KrFormErhoehungAnkommendUndVorhanden:
                case SymbolId.KrFormErniedrigungAnkommendUndVorhanden:
                    if (rackingRearValue < rackingAuxFrontValue)
                        validSymbolId = SymbolId.KrFormErhoehungAnkommendUndVorhanden;
                    else if (rackingRearValue > rackingAuxFrontValue)
                        validSymbolId = SymbolId.KrFormErniedrigungAnkommendUndVorhanden;
                    break;
            }

            return validSymbolId;
        }

        /// <summary>
        /// Darkens a color by shade steps in HSV space. It converts to hue, saturation and value,
        /// lifts value to at least 0.3, subtracts 0.1 per step with a floor of 0.1, and converts
        /// back. Shade 0 returns the color unchanged only when its value is already 0.3 or more;
        /// darker colors are lifted even at shade 0. The result starts from White, so its alpha is
        /// 255.
        /// </summary>
        private Media.Color ShadeColor(Media.Color color, int shade)
        {
            var result = Colors.White;
            double red = color.R / 255.0;
            double green = color.G / 255.0;
            double blue = color.B / 255.0;
            double hue, saturation;
            var min = Math.Min(Math.Min(red, green), blue);
            var max = Math.Max(Math.Max(red, green), blue);
            var value = max;
            var delta = max - min;
            if (max.Equals(0.0) || delta.Equals(0.0))
            {
                saturation = 0.0;
                hue = 0.0;
            }
            else
            {
                saturation = delta / max;
                if (red.Equals(max))
                    hue = (green - blue) / delta;
                else if (green.Equals(max))
                    hue = 2.0 + (blue - red) / delta;
                else
                    hue = 4.0 + (red - green) / delta;
            }

            // Example: (200, 100, 50) has value 0.784, saturation 0.75 and hue 20 degrees. Shade 2
            // lowers value to about 0.584, and sector 0 sets red = value, green = t and blue = p,
            // roughly (149, 74, 37) after truncation.
            hue *= 60.0;
            if (hue < 0.0)
                hue += 360.0;

            if (value < 0.3)
                value = 0.3;
            else if (shade == 0)
                return color;

            value -= shade * 0.1;
            if (value < 0.1)
                value = 0.1;

            if (saturation.Equals(0.0))
            {
                red = value;
                green = value;
                blue = value;
            }
            else
            {
                var sectorPosition = hue / 60.0;
                var sector = (int)Math.Floor(sectorPosition);
                var fraction = sectorPosition - sector;
                var p = value * (1.0 - saturation);
                var q = value * (1.0 - saturation * fraction);
                var t = value * (1.0 - saturation * (1.0 - fraction));
                switch (sector)
                {
                    case 0:
                        red = value;
                        green = t;
                        blue = p;
                        break;
                    case 1:
                        red = q;
                        green = value;
                        blue = p;
                        break;
                    case 2:
                        red = p;
                        green = value;
                        blue = t;
                        break;
                    case 3:
                        red = p;
                        green = q;
                        blue = value;
                        break;
                    case 4:
                        red = t;
                        green = p;
                        blue = value;
                        break;
                    case 5:
                        red = value;
                        green = p;
                        blue = q;
                        break;
                }
            }

            // Channels are truncated, not rounded, when converted back to bytes.
            result.R = (byte)(red * 255.0);
            result.G = (byte)(green * 255.0);
            result.B = (byte)(blue * 255.0);
            return result;
        }

        /// <summary>
        /// Forwards the changed layer flags carried by the view mode's event.
        /// </summary>
        private void ViewModeOnViewModePropertyChanged(object sender, EventArgs<ViewModeProperty> e)
        {
            OnViewModePropertyChanged(e.Argument);
        }

        /// <summary>
        /// Each layer flag is masked out separately, so UpdateColorPalette sees either that single
        /// flag or Undefined, which it ignores. The rebuild order is Background, MiddleHorizontal,
        /// Foreground. The caches are cleared only after all requested palettes are in place.
        /// </summary>
        private void OnViewModePropertyChanged(ViewModeProperty viewModeProperty)
        {
            if (viewModeProperty == ViewModeProperty.Undefined)
                return;

            UpdateColorPalette(viewModeProperty & ViewModeProperty.Background);
            UpdateColorPalette(viewModeProperty & ViewModeProperty.MiddleHorizontal);
            UpdateColorPalette(viewModeProperty & ViewModeProperty.Foreground);
            InvalidateCache();
        }

        /// <summary>
        /// Writes each item's color under its key into the layer's existing palette, which the
        /// caller must have assigned first. For duplicate keys the last item wins, since the
        /// indexer overwrites.
        /// </summary>
        private void FillColorPalette<T>(ViewModeProperty viewModeProperty, IEnumerable<T> items, Func<T, Key16> getKey, Func<T, Media.Color> getColor)
        {
            items.ForEach(item => colorPalettes[viewModeProperty][getKey(item)] = getColor(item));
        }

        /// <summary>
        /// Maps the layer to its current parameter, converting the foreground parameter through
        /// ToViewModeParameter, and then gives the layer a palette. Table-backed parameters get a
        /// new dictionary filled from their table, left empty when the table is missing.
        /// KnittingElementColors and the fixed parameters reuse existing dictionaries. Any flag
        /// other than the three layers or Undefined throws, as does an unlisted parameter.
        /// </summary>
        private void UpdateColorPalette(ViewModeProperty viewModeProperty)
        {
            ViewModeParameter viewModeParameter;
            switch (viewModeProperty)
            {
                case ViewModeProperty.Background:
                    viewModeParameter = viewMode.Background;
                    break;
                case ViewModeProperty.MiddleHorizontal:
                    viewModeParameter = viewMode.MiddleHorizontal;
                    break;
                case ViewModeProperty.Foreground:
                    viewModeParameter = viewMode.Foreground.ToViewModeParameter();
                    break;
                case ViewModeProperty.Undefined:
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewModeProperty));
            }

            switch (viewModeParameter)
            {
                case ViewModeParameter.None:
                    // None still gets an empty palette rather than no entry, so the layer exists
                    // for later ContainsKey checks in GetColorSet.
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    return;
                case ViewModeParameter.YarnColors:
                case ViewModeParameter.YarnColorsFrontOnly:
                case ViewModeParameter.YarnColorsRearOnly:
                case ViewModeParameter.YarnMainColors:
                case ViewModeParameter.YarnMainColorsFrontOnly:
                case ViewModeParameter.YarnMainColorsRearOnly:
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    // The yarn and stitch-length cases use the cached table references and stay
                    // empty if those are null. The cases further down read tables directly, so
                    // Tables or Init must have run.
                    if (tableColor == null)
                        return;
                    FillColorPalette(viewModeProperty, tableColor, item => item.Key, item => item.ItemColor);
                    return;
                case ViewModeParameter.StitchLengthColorsNeedle:
                case ViewModeParameter.StitchLengthColorsNeedleFrontOnly:
                case ViewModeParameter.StitchLengthColorsNeedleRearOnly:
                case ViewModeParameter.StitchLengthColorsControl:
                case ViewModeParameter.StitchLengthColorsNeedleControl:
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    if (tableRefStitchLength == null)
                        return;
                    FillColorPalette(viewModeProperty, tableRefStitchLength, item => item.Key, item => item.ItemColor);
                    return;
                case ViewModeParameter.KnittingElementColors:
                    // Shares the dictionary itself, which is null until a knitting-element table
                    // has been set.
                    colorPalettes[viewModeProperty] = knittingElementColorTable;
                    return;
                case ViewModeParameter.StitchLengthSecondColorsNeedle:
                case ViewModeParameter.StitchLengthSecondColorsNeedleFrontOnly:
                case ViewModeParameter.StitchLengthSecondColorsNeedleRearOnly:
                case ViewModeParameter.StitchLengthSecondColorsControl:
                case ViewModeParameter.StitchLengthSecondColorsNeedleControl:
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    if (tableRefStitchLengthSecond == null)
                        return;
                    FillColorPalette(viewModeProperty, tableRefStitchLengthSecond, item => item.Key, item => item.ItemColor);
                    return;
                case ViewModeParameter.TakeDownMain:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.TakeDownAuxiliary:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.CarriageSpeed:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.Reclaiming:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.PlattingOffset:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefYpi>(TableKind.Ypi);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.RackingCorrection:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.YarnCarrierCorrection:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOf<ITableYci>(TableKind.Yci);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.YarnCarrierStaggering:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOf<ITableYdi>(TableKind.Ydi);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.Cycles:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefCycle>(TableKind.Cycle);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.SintralPrint:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefSintralPrint>(TableKind.SintralPrint);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.SintralFunction:
                {
                    colorPalettes[viewModeProperty] = new Dictionary<Key16, Media.Color>();
                    var table = tables.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall);
                    if (table == null)
                        return;
                    FillColorPalette(viewModeProperty, table, item => item.Key, item => item.ItemColor);
                    return;
                }
                case ViewModeParameter.YcPreset:
                case ViewModeParameter.CarriageDirection:
                case ViewModeParameter.Stroke:
                case ViewModeParameter.KnittingSystem:
                case ViewModeParameter.HoldDown:
                case ViewModeParameter.TakeDownMainOpen:
                case ViewModeParameter.Comb:
                case ViewModeParameter.RackingRearType:
                case ViewModeParameter.RackingRearValue:
                    // Uses the registered dictionary directly; a parameter missing from
                    // viewModeParameterColors makes this indexer throw KeyNotFoundException.
                    colorPalettes[viewModeProperty] = viewModeParameterColors[viewModeParameter];
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Turns color keys into concrete colors and usage flags for one symbol under the current
        /// view mode. All colors start as White and all flags as false. The AcTable2 color, if
        /// present, becomes the corner and default background color. AcTable0 becomes the default
        /// fore color, and AcUndefDefaultColor is the color that counts as undefined. The
        /// background block runs only when a Background palette exists.
        /// </summary>
        private void GetColorSet(SymbolId symbolId, Key16 keyForeColor, Key16 keyBackColorFront, Key16 keyBackColorRear,
            out Media.Color backColorFront, out Media.Color backColorRear, out Media.Color foreColor, out Media.Color backColorRearDisplay, out Media.Color cornerColor,
            out bool useBackColorFront, out bool useBackColorRear, out bool useForeColor, out bool isDefinedBackColorFront, out bool isDefinedBackColorRear)
        {
            backColorFront = Colors.White;
            backColorRear = Colors.White;
            foreColor = Colors.White;
            backColorRearDisplay = Colors.White;
            cornerColor = Colors.White;
            var defaultForeColor = Colors.White;
            var undefinedColor = Colors.White;

            useBackColorFront = false;
            useBackColorRear = false;
            useForeColor = false;
            isDefinedBackColorFront = false;
            isDefinedBackColorRear = false;

            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.ColorKeyAcTable2))
            {
                cornerColor = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.ColorKeyAcTable2].ItemColor;
                backColorFront = cornerColor;
                backColorRear = cornerColor;
                backColorRearDisplay = cornerColor;
            }

            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.ColorKeyAcTable0))
                defaultForeColor = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.ColorKeyAcTable0].ItemColor;

            if (tableColor.ContainsKey((Key16)ColorKeyDefinitions.AcUndefDefaultColor))
                undefinedColor = (Media.Color)tableColor[(Key16)ColorKeyDefinitions.AcUndefDefaultColor].ItemColor;

            // Real-stitch-width symbols skip the palettes entirely: only the fore color comes
            // straight from the color table, and the backgrounds keep the AcTable2 default.
            if (symbolId >= SymbolId.RsmRealStitchWidthPartPenetrated && symbolId <= SymbolId.RsmRealStitchWidthStitchPenetrated)
            {
                if (tableColor.ContainsKey(keyForeColor))
                {
                    foreColor = (Media.Color)tableColor[keyForeColor].ItemColor;
                    useBackColorFront = true;
                }
                return;
            }

            // Shade level of the symbol, applied below only when ShowStructureShades is on.
            var shadeLevel = irregularMatrix.GetSymbol(symbolId).StructureShadeLevel;

            // Hintergrund
            if (colorPalettes.ContainsKey(ViewModeProperty.Background))
            {
                // Adjusts the background keys per parameter before the palette lookup. Example
                // with YarnColors: an empty front key becomes AcTable0 and is marked as used, so
                // the front body takes the AcTable0 palette color. The FrontOnly and RearOnly
                // variants force the other side to AcTable2, and the MainColors variants then move
                // the keys to their Parent. Parameters not listed here reach the lookup with their
                // keys unchanged.
                switch (viewMode.Background)
                {
                    // With no background parameter, both sides are used and non-empty keys are
                    // read straight from the color table, bypassing the palette.
                    case ViewModeParameter.None:
                        useBackColorFront = true;
                        useBackColorRear = true;
                        if (keyBackColorFront != ColorKeyDefinitions.Empty)
                        {
                            backColorFront = (Media.Color)tableColor[keyBackColorFront].ItemColor;
                            isDefinedBackColorFront = true;
                        }
                        if (keyBackColorRear != ColorKeyDefinitions.Empty)
                        {
                            backColorRear = (Media.Color)tableColor[keyBackColorRear].ItemColor;
                            isDefinedBackColorRear = true;
                        }
                        break;
                    case ViewModeParameter.YarnColors:
                        if (Key16.Empty.Key == keyBackColorFront.Key)
                        {
                            useBackColorFront = true;
                            keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        if (Key16.Empty.Key == keyBackColorRear.Key)
                        {
                            useBackColorRear = true;
                            keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        break;
                    case ViewModeParameter.YarnColorsFrontOnly:
                        if (Key16.Empty.Key == keyBackColorFront.Key)
                        {
                            useBackColorFront = true;
                            keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        useBackColorRear = true;
                        keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable2;
                        break;
                    case ViewModeParameter.YarnColorsRearOnly:
                        useBackColorFront = true;
                        keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable2;
                        if (Key16.Empty.Key == keyBackColorRear.Key)
                        {
                            useBackColorRear = true;
                            keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        break;
                    case ViewModeParameter.YarnMainColors:
                        if (Key16.Empty.Key == keyBackColorFront.Key)
                        {
                            useBackColorFront = true;
                            keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        if (Key16.Empty.Key == keyBackColorRear.Key)
                        {
                            useBackColorRear = true;
                            keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        keyBackColorFront = keyBackColorFront.Parent();
                        keyBackColorRear = keyBackColorRear.Parent();
                        break;
                    case ViewModeParameter.YarnMainColorsFrontOnly:
                        if (Key16.Empty.Key == keyBackColorFront.Key)
                        {
                            useBackColorFront = true;
                            keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        useBackColorRear = true;
                        keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable2;
                        keyBackColorFront = keyBackColorFront.Parent();
                        break;
                    case ViewModeParameter.YarnMainColorsRearOnly:
                        useBackColorFront = true;
                        keyBackColorFront = (Key16)ColorKeyDefinitions.ColorKeyAcTable2;
                        if (Key16.Empty.Key == keyBackColorRear.Key)
                        {
                            useBackColorRear = true;
                            keyBackColorRear = (Key16)ColorKeyDefinitions.ColorKeyAcTable0;
                        }
                        keyBackColorRear = keyBackColorRear.Parent();
                        break;
                    // Only keys equal to AcTable0 get a fixed needle-action color. The palette
                    // lookup below still runs and replaces that color when the palette holds the
                    // key.
                    case ViewModeParameter.KnittingElementColors:
                        if ((ushort)ColorKeyDefinitions.ColorKeyAcTable0 == keyBackColorFront.Key)
                        {
                            if (GetFixedNeedleActionColor(ref backColorFront, symbolId))
                                isDefinedBackColorFront = true;
                            useBackColorFront = true;
                        }
                        if ((ushort)ColorKeyDefinitions.ColorKeyAcTable0 == keyBackColorRear.Key)
                        {
                            if (GetFixedNeedleActionColor(ref backColorRear, symbolId))
                                isDefinedBackColorRear = true;
                            useBackColorRear = true;
                        }
                        break;
                }

                // A palette hit sets the color. It counts as defined unless it equals the
                // undefined color, and it is shaded when structure shades are on. A key missing
                // from the palette keeps the earlier value.
                if (viewMode.Background != ViewModeParameter.None)
                {
                    if (colorPalettes[ViewModeProperty.Background].ContainsKey(keyBackColorFront))
                    {
                        backColorFront = colorPalettes[ViewModeProperty.Background][keyBackColorFront];
                        if (backColorFront != undefinedColor)
                            isDefinedBackColorFront = true;

                        if (ShowStructureShades)
                            backColorFront = ShadeColor(backColorFront, shadeLevel);
                    }

                    if (colorPalettes[ViewModeProperty.Background].ContainsKey(keyBackColorRear))
                    {
                        backColorRear = colorPalettes[ViewModeProperty.Background][keyBackColorRear];
                        if (backColorRear != undefinedColor)
                            isDefinedBackColorRear = true;

                        if (ShowStructureShades)
                            backColorRear = ShadeColor(backColorRear, shadeLevel);
                    }
                }
            }
            else
            {
                // Without a Background palette, both sides are marked as used and keep the default
                // colors.
                useBackColorFront = true;
                useBackColorRear = true;
            }

            // Vordergrund
            backColorRearDisplay = backColorRear;
            // The foreground applies only with a Foreground palette and a parameter other than
            // None. MainColors parameters use the key's Parent. KnittingElementColors with a fore
            // key equal to AcTable2 returns early with a fixed needle-action color when one
            // exists. Otherwise, a palette hit with a non-empty key is used and the method
            // returns.
            if (colorPalettes.ContainsKey(ViewModeProperty.Foreground) && viewMode.Foreground != ViewModeForegroundParameter.None)
            {
                useForeColor = true;
                var hasFixedColor = false;
                switch (viewMode.Foreground)
                {
                    case ViewModeForegroundParameter.YarnMainColorsFront:
                    case ViewModeForegroundParameter.YarnMainColorsRear:
                        keyForeColor = keyForeColor.Parent();
                        break;
                    case ViewModeForegroundParameter.KnittingElementColors:
                        if ((ushort)ColorKeyDefinitions.ColorKeyAcTable2 == keyForeColor.Key)
                        {
                            if (GetFixedNeedleActionColor(ref foreColor, symbolId))
                                hasFixedColor = true;
                        }
                        break;
                }

                if (hasFixedColor)
                    return;

                if (colorPalettes[ViewModeProperty.Foreground].ContainsKey(keyForeColor) && keyForeColor.Key != Key16.Empty.Key)
                {
                    foreColor = colorPalettes[ViewModeProperty.Foreground][keyForeColor];
                    return;
                }
            }

            // Fallback for a missing palette, parameter None, an empty key or a palette miss.
            foreColor = defaultForeColor;
            useForeColor = false;
        }

        /// <summary>
        /// Works on a clone, so the caller's geometry, which may be frozen or shared, stays as it
        /// is. The transformed clone is converted into a new PathGeometry, which callers then
        /// freeze.
        /// </summary>
        private static Media.Geometry TransformGeometry(Media.Geometry geometry, Media.Transform transform)
        {
            var clone = geometry.Clone();
            clone.Transform = transform;
            geometry = PathGeometry.CreateFromGeometry(clone);
            return geometry;
        }

        #endregion
    }
}
