using Lanvemex.Components.Data;
using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>   
    /// Interface description:
    /// Interface for new shape size creation.
    /// </summary>
    public interface IShapeSizeBusiness
    {

        /// <summary>
        /// Creates a new shape size.
        /// </summary>      
        /// <param name="shapeDataViewModel">Shape data</param>      
        /// <param name="newShapeSizeParameter">Options for a new shape size</param>
        /// <returns>new shape size</returns>
        IShapeSizeItemViewModel CreateNewShapeSize(IShapeDataViewModel shapeDataViewModel, NewShapeSizeParameter newShapeSizeParameter);

        /// <summary>
        /// Checks, if a name is already exists in a shape or not.
        /// </summary>      
        /// <param name="shapeDataViewModel">Shape data</param>
        /// <param name="name">Name for verification</param>
        /// <returns>true, if it exists</returns>
        bool ExistsShapeSizeName(IShapeDataViewModel shapeDataViewModel, string name);

        /// <summary>
        /// Returns all names before the first existing size name.
        /// If the first name is an existing name, returns an empty list.
        /// </summary>
        /// <returns>list of shape size names</returns>
        IEnumerable<string> GetSizeNamesBeforeFirstExisting(IShapeDataViewModel shapeDataViewModel);


        /// <summary>
        /// Returns all names after the last existing size name.
        /// If the last name is an existing name, returns an empty list.
        /// </summary>
        /// <returns>list of shape size names</returns>
        IEnumerable<string> GetSizeNamesAfterLastExisting(IShapeDataViewModel shapeDataViewModel);


        /// <summary>   
        /// Maethod description:
        /// Removes shape size with all pattern elements which are depends them.
        /// </summary>
        bool RemoveShapeSize(IShapeSizeItemViewModel shapeSizeViewModel);


        /// <summary>   
        /// Maethod description:
        /// Calculates the current shape size according to the other.
        /// Be careful, changes may only be applied to the current size on calling this function.
        /// </summary>
        void CalculateShapeSize(IShapeSizeItemViewModel shapeSizeToCalculate, IShapeSizeItemViewModel referenceShapeSize, bool withGrading, bool increaseGrading, bool useFactor, double factor);


        /// <summary>   
        /// Maethod description:
        /// Checks the pattern elements with the specified key if they are used by other shape sizes 
        /// or shape pieces, and if not, deletes them.
        /// </summary>
        void CheckAndDeletePatternElements(IShapeDataViewModel shapeDataViewModel, HashSet<Key16> patternElementKeysToDelete);


        /// <summary>   
        /// Maethod description:
        /// Moves shape size with all pattern elements behind the target shape size.
        /// </summary>
        /// <param name="source">Source shape size </param>
        /// <param name="target">Target shape size </param>
        void MoveShapeSizeAfter(IShapeSizeItemViewModel source, IShapeSizeItemViewModel target);

        /// <summary>
        /// Recalculates the yarn consumption for every size in the shape data, not only the current
        /// one.
        /// </summary>
        void UpdateYarnConsumptionForAllSizes(IShapeDataViewModel shapeDataViewModel);
    }
}
