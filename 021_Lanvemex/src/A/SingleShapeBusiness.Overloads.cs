using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Linq;

namespace A
{
    /// <summary>
    /// Overloads of the single shape business that SingleShapeBusiness.GradingPointMoves.cs (and SingleShapeBusiness.KnittingRangeConversion.cs) call; they
    /// hand on to members of pieces still out, so this piece comes in with SingleShapeBusiness.GradingPointMoves.cs.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The group member search of the vertical distance adjustment (SingleShapeBusiness.GradingPointMoves.cs): a member whose
        /// position in the shape's size is fixed vertically in all sizes, as the partner search of
        /// a grouping (SingleShapeBusiness.ShapeUpdate.cs) takes it.
        /// </summary>
        private bool PH(ITableItemGradingPointViewModel point)
        {
            return VIE.J(AEE.J(point, UBT.J(aud)));
        }

        /// <summary>
        /// The horizontal twin of PH, for the horizontal distance adjustment (SingleShapeBusiness.KnittingRangeConversion.cs): a member
        /// fixed horizontally in all sizes.
        /// </summary>
        private bool CH(ITableItemGradingPointViewModel point)
        {
            return DIE.J(AEE.J(point, UBT.J(aud)));
        }

        /// <summary>
        /// The partner search of a pair without a grouping given: the first point of the first
        /// point's grouping, then of the second's, other than the two, that passes the criterion,
        /// or null when neither point is grouped or no member passes.
        /// </summary>
        private ITableItemGradingPointViewModel J(ITableItemGradingPointViewModel first, ITableItemGradingPointViewModel second, bool byFirstCriterion)
        {
            ITableItemGradingPointGroupingViewModel firstGroup = PGE.J(first);
            ITableItemGradingPointGroupingViewModel secondGroup = PGE.J(second);
            ITableItemGradingPointViewModel result = firstGroup != null ? this.J(first, second, firstGroup, byFirstCriterion) : null;
            if (result == null && secondGroup != null && secondGroup != firstGroup)
            {
                result = this.J(first, second, secondGroup, byFirstCriterion);
            }
            return result;
        }

        /// <summary>
        /// The closing pass over a pair of adjusted points: the lines or marks of both references
        /// corrected again, both passes where asked, else the size pass, as the readable
        /// Process... wrappers run them. Says whether anything moved.
        /// </summary>
        private bool WH(ITableItemGradingPointViewModel first, ITableItemGradingPointViewModel second, ITableItemRefPositionInfoBaseViewModel firstRef, ITableItemRefPositionInfoBaseViewModel secondRef, int sizeIndex, bool bothPasses)
        {
            bool firstMoved = this.WH(firstRef, bothPasses);
            return this.WH(secondRef, bothPasses) | firstMoved;
        }

        /// <summary>
        /// The refresh of a grading point: its line or mark in the shape's size corrected by the
        /// position pass where asked, else by the size pass.
        /// </summary>
        private void WH(ITableItemGradingPointViewModel point, bool positionPass)
        {
            ITableItemRefPositionInfoBaseViewModel reference = SYE.J(aub).GetRefPositionInfoBaseVm(point, UBT.J(aud));
            if (reference == null)
            {
                return;
            }
            if (GYE.J(reference))
            {
                ITableItemShapeMarkViewModel mark = (ITableItemShapeMarkViewModel)reference;
                if (positionPass) ProcessMarkPosition(mark); else ProcessMarkSize(mark);
            }
            else
            {
                ITableItemShapeLineViewModel line = (ITableItemShapeLineViewModel)reference;
                if (positionPass) ProcessLinePosition(line); else ProcessLineSize(line);
            }
        }

        private bool WH(ITableItemRefPositionInfoBaseViewModel reference, bool bothPasses)
        {
            if (reference == null)
            {
                return false;
            }
            if (GYE.J(reference))
            {
                ITableItemShapeMarkViewModel mark = (ITableItemShapeMarkViewModel)reference;
                return bothPasses ? ProcessMark(mark) : ProcessMarkSize(mark);
            }
            ITableItemShapeLineViewModel line = (ITableItemShapeLineViewModel)reference;
            return bothPasses ? ProcessLine(line) : ProcessLineSize(line);
        }

        /// <summary>
        /// Moves a mark as a whole by an offset in cm; with its attachments, the mark's dependent
        /// positions are corrected after it (both passes).
        /// </summary>
        private void J(ITableItemShapeMarkViewModel mark, double deltaX, double deltaY, bool moveAttachments)
        {
            MoveBy(HFE.J(mark), deltaX, deltaY);
            if (moveAttachments)
            {
                ProcessMark(mark);
            }
        }

        /// <summary>
        /// Moves a line's point as a whole by an offset in cm; with its attachments, the line's
        /// dependent positions are corrected after it (both passes).
        /// </summary>
        private void HH(ITableItemShapeLineViewModel line, double deltaX, double deltaY, bool moveAttachments)
        {
            MoveBy(HFE.J(line), deltaX, deltaY);
            if (moveAttachments)
            {
                ProcessLine(line);
            }
        }

        private static void MoveBy(ITableItemRefPositionInfoBase item, double deltaX, double deltaY)
        {
            Position<double> target = NCF.J(item);
            target.X += deltaX;
            target.Y += deltaY;
            MLE.J(item, target, false, true);
        }

        /// <summary>
        /// The mirrored key of a line of the shape (SingleShapeBusiness.ShapeUpdate's geometry update looks the mirror
        /// partner up by it); the empty key where the shape holds no line of that key.
        /// </summary>
        private Key16 acvn(ISingleShapeViewModel shape, Key16 lineKey)
        {
            ITableItemShapeLineViewModel line = JFE.J(YFE.J(shape)).FirstOrDefault(l => l.Key.Key == lineKey.Key);
            return line != null ? line.ShapeLineMirroredKey : RPT.J();
        }
    }
}
