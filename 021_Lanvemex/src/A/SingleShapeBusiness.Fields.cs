using System;
using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// The fields of the single shape business that its pieces share, in one piece of their own so
    /// that the pieces which come in before SingleShapeBusiness.cs find them.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The single shape that the running call works on: each entry (MoveGradingPoints, the
        /// dependency collection, the shape update) sets it from its single shape argument.
        /// </summary>
        private ISingleShapeViewModel aud;

        /// <summary>
        /// The owner of the business classes (IShaping's PatternBusiness): its ignore mode (TEE,
        /// DTE) and the other businesses the pieces hand work on to.
        /// </summary>
        private PatternBusiness aub;

        /// <summary>
        /// The grading points already moved per direction during a line or mark correction, as
        /// (point, horizontal) pairs (QXS, IXS): the readable piece's moved grading point list,
        /// which each of its Process* corrections starts anew and clears.
        /// </summary>
        private List<Tuple<ITableItemGradingPointViewModel, bool>> auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();

        /// <summary>
        /// The shape line business (IShapeLines) the pieces look lines up through: the first line of
        /// a location (TUE), a line's mirrored line or base point (SingleShapeBusiness.StepSublinesAndCopies.cs); resolved as the
        /// other businesses resolve it.
        /// </summary>
        private readonly IShapeLines aua = Lanvemex.DependencyInjectionFactory.GetInstance<IShapeLines>();
    }
}
