/*
 * Builds report text for a shape: a stepping description per shape line of an element, total width
 * and height strings, rows of free mark positions and names, rows of knitting range yarn and
 * module text, and a yarn string for a colour key.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace Lanvemex.Components.Business
{
    /// <summary>   
    /// Interface description:
    /// Interface for ready information about the steppings of the given shape line
    /// </summary>
    public interface ISteppingInfoBusiness
    {
        IEnumerable<KeyValuePair<ITableItemShapeLineViewModel, string>> GetSteppingInfoOfShapeElement(IShapeElementViewModel shapeElementViewModel);
        string GetTotalWidth(IShapeElementViewModel shapeElementViewModel);
        string GetTotalHeight(IShapeElementViewModel shapeElementViewModel);
        IEnumerable<string[]> GetFreeShapeMarkPositionsAndNames(ISingleShapeViewModel singleShapeViewModel);
        IEnumerable<string[]> GetKnittingRangeYarnAndModuleText(ISingleShapeViewModel singleShapeViewModel);
        /// <summary>
        /// rowInfoWithModuleInfo is optional and is null when the caller omits it.
        /// </summary>
        string GetYarnString(IShapeElementViewModel shapeElementViewModel, Key16 colorKey, string rowInfoWithModuleInfo = null);
    }
}
