using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The chain of linked shape data view models, the central one first. One instance serves all.
    /// </summary>
    internal sealed class ShapeDataViewModelLinkedListBusiness
    {
        private readonly LinkedList<IShapeDataViewModel> shapeDataViewModels = new LinkedList<IShapeDataViewModel>();

        /// <summary>
        /// The one instance.
        /// </summary>
        internal static ShapeDataViewModelLinkedListBusiness Current { get; } = new ShapeDataViewModelLinkedListBusiness();

        /// <summary>
        /// Makes the shape data the central one of the chain (its first). Returns whether the
        /// chain changed.
        /// </summary>
        internal bool CentralizeShapeData(IShapeDataViewModel shapeDataViewModel)
        {
            if (shapeDataViewModels.First != null && shapeDataViewModels.First.Value == shapeDataViewModel)
            {
                return false;
            }
            shapeDataViewModels.Remove(shapeDataViewModel);
            shapeDataViewModels.AddFirst(shapeDataViewModel);
            return true;
        }
    }
}
