/*
 * Records which reference position a shape element starts its height-stepping calculation from,
 * then has the shapes business update the line of the single shape that holds the element. The
 * value is stored on the element before the update loop, so each update runs after the new setting
 * is in place.
 */
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Dalranix.Cps;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using A;
namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        public void SetShapeElementReferencePosition(IShapeElementViewModel shapeElementViewModel, ShapeElementReferencePosition startHeightSteppingCalculation)
        {
            // A null element is rejected before any state changes.
            if (shapeElementViewModel == null)
            {
                throw new ArgumentNullException(nameof(shapeElementViewModel));
            }

            shapeElementViewModel.StartHeightSteppingCalculation = startHeightSteppingCalculation;

            foreach (var childShape in GetChildSingleShapes(shapeElementViewModel))
            {
                arx.ShapesBusiness.UpdateShapeLine(childShape, true, true, true, null);
            }
        }

        // The single shapes an element lies in: an element belongs to the one single shape that
        // holds it.
        private static IEnumerable<ISingleShapeViewModel> GetChildSingleShapes(IShapeElementViewModel shapeElementViewModel)
        {
            // The array always has exactly one entry, so the update loop runs once.
            return new[] { shapeElementViewModel.SingleShapeViewModel };
        }
    }
}
