using Lanvemex.Components.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Localize KnittingElement and PatternElement
    /// </summary>
    
    [Guid("451AF22C-744A-4445-81A6-E3640632D335")]
    public interface ILocalizer
    {
        #region Functions

        /// <summary>
        /// Whether a knitting element of the function (its sub type) is placed in the presenter
        /// without parameters, which the floating form updater then looks up among the placed ones.
        /// </summary>
        bool IsNoParameterFKnittingElement(
            Data.PatternData.KnittingElement.KnittingElementSubTypes function,
            Data.PatternData.KnittingElement.IKnittingElementsDataPresenter presenter);

        /// <summary>
        /// Tries to localize the knitting element to the given presenter's design.
        /// </summary>
        /// <param name="knittingElementToLocalize">The knitting pattern to localize.</param>
        /// <param name="presenter">The target presenter.</param>
        /// <returns>True if localization succeeds.</returns>
        bool LocalizeKnittingElement(
            Data.PatternData.KnittingElement.IKnittingElementData knittingElementToLocalize,
            Data.PatternData.KnittingElement.IKnittingElementsDataPresenter presenter);

        /// <summary>
        ///  Localizes KnittingElement with his state regions.
        /// </summary>
        /// <param name="knittingElement">The knitting element.</param>
        /// <param name="stateData">The state data.</param>
        /// <param name="regionGuid">The region guid.</param>
        /// <returns></returns>
        Data.PatternData.KnittingElement.IRegionizedKnittingElementData LocalizeKnittingElementWithRegion(
            Data.PatternData.KnittingElement.IKnittingElementData knittingElement,
            Data.PatternData.State.IStateDataBase stateData,
            Guid regionGuid);


        /// <summary>
        /// Tries to localize the pattern element to the given presenter's design.
        /// </summary>
        /// <param name="patternElement">The pattern element to localize.</param>
        /// <param name="presenter">The target presenter.</param>
        /// <param name="addToPresenter">if set to <c>true</c>[add to presenter].</param>
        /// <returns>True if localization succeeds.</returns>
        bool LocalizePatternElement(
            Data.PatternData.PatternElement.IPatternElementData patternElement,
            Data.PatternData.PatternElement.IPatternElementsDataPresenter presenter,
            bool addToPresenter = true);

        /// <summary>
        /// Tries to localize the table item.
        /// </summary>
        /// <param name="item">The table to localize. It must not be null!</param>
        /// <param name="table">The target table.</param> 
        /// <param name="setUsed">if set to <c>true</c> [set used].</param>
        void LocalizeTableItem(
            Data.PatternData.Tables.ITableItemBase item,
            Data.PatternData.Tables.ITable table,
            bool setUsed = false);

        /// <summary>
        /// Localizes the shape. It assumes that all referenced items are already correctly localized.
        /// </summary>
        /// <param name="shapesToLocalize">The shapes to localize.</param>
        /// <param name="targetShapes">The target shapes data.</param>
        /// <param name="shapeSizeId">For single shape localization, this indicates the shape size to use.</param>
        /// <param name="singleShapeKeys">For single shape localization, this indicates the single shapes that were copied.</param>
        /// <returns>Map of <code>from(old key) -> to (new key)</code>.</returns>
        IDictionary<Key16, Key16> LocalizeShape(
            Data.PatternData.Shape.IShapeData shapesToLocalize,
            Data.PatternData.Shape.IShapeData targetShapes,
            Guid shapeSizeId = new Guid(),
            IList<Key16> singleShapeKeys = null);

        #endregion
    }
}
