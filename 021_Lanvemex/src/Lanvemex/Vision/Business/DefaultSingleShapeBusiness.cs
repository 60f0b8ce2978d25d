/*
 * Adds a check for a backbone flag on grading points to SingleShapeBusiness, plus two nested
 * holder types. ShapeLineIntersection holds a table shape line and an end position, and also a
 * line segment and a found flag, both unset at construction. KnittingRangeGroup pairs a master
 * knitting range and its placement data with a mutable list of range/area pairs. From that list it
 * derives the outer bounds and the first area's facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Core;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure.Extensions;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Infrastructure.Graphics;
using Lanvemex.Vision.Pattern;
using Translations = Lanvemex.Vision.Properties.Resources;
using Lanvemex;
using Lanvemex.Vision;
using Lanvemex.Vision.Business;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// True when the outgoing shape line that gp returns for aud.TableShapeLineViewModel has
        /// IsCorrespondingBackBone set.
        /// </summary>
        private bool ContainsCbb(ITableItemGradingPointViewModel gp) => gp.GetOutgoingShapeLine(aud.TableShapeLineViewModel).IsCorrespondingBackBone;

        internal sealed class ShapeLineIntersection
        {
            internal ShapeLineIntersection(ITableItemShapeLineViewModel tableItemShapeLine, Position<double> endPosition)
            {
                TableItemShapeLine = tableItemShapeLine;
                EndPosition = endPosition;
                // The segment stays null and IntersectionFound stays false until a caller sets
                // them.
                LineSegment = null;
                IntersectionFound = false;
            }

            internal Position<double> EndPosition { get; set; }

            internal bool IntersectionFound { get; set; }

            internal TaggedIntLineSegment2d<int> LineSegment { get; set; }

            internal ITableItemShapeLineViewModel TableItemShapeLine { get; set; }

            public override string ToString()
            {
                // With no segment assigned, this falls back to the default object text.
                if (LineSegment != null)
                {
                    return LineSegment.ToString();
                }
                return base.ToString();
            }
        }

        internal sealed class KnittingRangeGroup
        {
            private readonly ITableItemKnittingRangeViewModel _masterRange;
            private readonly List<KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeArea>> _areas = new List<KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeArea>>();

            public KnittingRangeGroup(ITableItemKnittingRangeViewModel masterRange, IKnittingRangePlacementDataViewModel placementData)
            {
                _masterRange = masterRange;
                KnittingRangePlacementDataViewModel = placementData;
            }

            /// <summary>
            /// Returns the live list itself, so callers add pairs to it directly. The pair at index
            /// 0 is the one the First* members report.
            /// </summary>
            public List<KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeArea>> Areas => _areas;

            /// <summary>
            /// Max and Min throw on an empty list. With areas spanning 2–5 and 1–4, MaxEnd is 5 and
            /// MinStart is 1.
            /// </summary>
            public double MaxEnd => Areas.Max(area => area.Value.End);

            /// <summary>
            /// Indexing Areas[0] throws when the list is empty, so check HasAreas first.
            /// </summary>
            public bool FirstAreaIsValid => Areas[0].Value.IsValid;

            public bool HasAreas => Areas.Any();

            public ITableItemKnittingRangeViewModel MasterRangeBusinessWrapped => _masterRange;

            public double MinStart => Areas.Min(area => area.Value.Start);

            public int FirstAreaIndex => Areas[0].Value.Index;

            public IKnittingRangePlacementDataViewModel KnittingRangePlacementDataViewModel { get; set; }
        }
    }
}
