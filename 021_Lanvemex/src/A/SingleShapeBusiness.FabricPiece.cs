using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// The members of the single shape business that the fabric piece business calls on a piece's
    /// shapes (its new shapes, its rotation, its elements and its position).
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// A shape newly added to its size's assortment takes its fabric piece's key and its lines
        /// are calculated, as a changed shape's are (behaviorChanged, updateDependencies).
        /// </summary>
        public void InsertSingleShape(ISingleShapeViewModel singleShapeViewModel, bool behaviorChanged, bool updateDependencies)
        {
            if (singleShapeViewModel.FabricPieceViewModel != null)
            {
                singleShapeViewModel.FabricPieceKey = singleShapeViewModel.FabricPieceViewModel.Key;
            }
            ((ISingleShapeBusiness)(object)this).UpdateShapeLine(singleShapeViewModel, behaviorChanged, updateDependencies, false, null);
        }

        /// <summary>
        /// The shape's elements, drawn at its grading points, turn with their fabric piece: each
        /// element's rotation moves by the difference between the piece's new angle and the old one.
        /// </summary>
        public void RotateGradingPointRelated(ISingleShapeViewModel singleShapeViewModel, int oldRotationAngle)
        {
            int delta = singleShapeViewModel.FabricPieceViewModel.RotationAngle - oldRotationAngle;
            foreach (IShapeElementViewModel shapeElementViewModel in singleShapeViewModel.ShapeElementViewModelCollection)
            {
                shapeElementViewModel.ShapeElement.RotationAngle = (shapeElementViewModel.ShapeElement.RotationAngle + delta) % 360;
            }
        }

        /// <summary>
        /// A new element of a fabric piece takes the piece's rotation and, on a symmetrical piece,
        /// mirrors its lines and itself; its shape is calculated again.
        /// </summary>
        public void CreateShapeElement(IShapeElementViewModel newElementViewModel, bool isSymmetrical, int patternRotation)
        {
            newElementViewModel.ShapeElement.RotationAngle = patternRotation;
            newElementViewModel.MirrorType = isSymmetrical ? ShapeMirrorType.LinesAndElementMirrored : ShapeMirrorType.NotMirrored;
            ((ISingleShapeBusiness)(object)this).UpdateShapeLine(newElementViewModel.SingleShapeViewModel, true, false, false, null);
        }

        /// <summary>
        /// The geometry of every line of the shape's elements is calculated again from the shape's
        /// position (the fabric piece's position has moved).
        /// </summary>
        public void UpdateAllShapeElementOffsetLines(ISingleShapeViewModel singleShapeViewModel)
        {
            ISingleShapeBusiness business = (ISingleShapeBusiness)(object)this;
            foreach (ITableItemShapeLineViewModel line in singleShapeViewModel.ShapeElementViewModelCollection.SelectMany(element => element.TableItemShapeLineCollection).ToList())
            {
                business.UpdateShapeLineGeometry(line, false);
            }
        }
    }
}
