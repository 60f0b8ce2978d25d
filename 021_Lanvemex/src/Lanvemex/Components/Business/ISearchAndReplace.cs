using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Searches for constraints in a state and replaces the hits.
    /// </summary>
    [Guid("74168E15-269F-419B-BC7E-C6F06A99C090")]
    public interface ISearchAndReplace
    {
        #region Replace constraints

        /// <summary>
        /// Adds a control data replace constraint with a single value.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        /// <param name="cdValue">The control data value.</param>
        void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, int cdValue);

        /// <summary>
        /// Adds a control data replace constraint.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        /// <param name="controlData">The control data.</param>
        void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, IControlDataBase controlData);

        /// <summary>
        /// Adds a control data replace constraint with several values.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        /// <param name="controlDataValues">The control data values.</param>
        void AddReplaceConstraintControlDataItem(ControlDataKind controlDataKind, IList<int> controlDataValues);

        /// <summary>
        /// Adds a knitting element replace constraint.
        /// </summary>
        /// <param name="regionizedKnittingElement">The regionized knitting element.</param>
        /// <param name="replaceMultiple">if set to <c>true</c> the knitting element is replaced multiple times.</param>
        /// <param name="offsetY">The offset y.</param>
        /// <param name="offsetX">The offset x.</param>
        void AddReplaceConstraintKnittingElementItem(IRegionizedKnittingElementData regionizedKnittingElement, bool replaceMultiple, int offsetY, int offsetX);

        /// <summary>
        /// Adds a needle data replace constraint with a single value.
        /// </summary>
        /// <param name="drawingAttribute">The drawing attribute.</param>
        /// <param name="needleDataValue">The needle data value.</param>
        void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValue);

        /// <summary>
        /// Adds a needle data replace constraint for front and rear.
        /// </summary>
        /// <param name="drawingAttribute">The drawing attribute.</param>
        /// <param name="needleDataValueFront">The front value.</param>
        /// <param name="needleDataValueRear">The rear value.</param>
        void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, ShapeFlags needleDataValueFront, IRegionizedKnittingElementData needleDataValueRear);

        /// <summary>
        /// Adds a needle data replace constraint for front and rear.
        /// </summary>
        /// <param name="drawingAttribute">The drawing attribute.</param>
        /// <param name="needleDataValueFront">The front value.</param>
        /// <param name="needleDataValueRear">The rear value.</param>
        void AddReplaceConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValueFront, int needleDataValueRear);

        /// <summary>
        /// Updates the replace pattern element.
        /// </summary>
        /// <param name="patternElement">The pattern element.</param>
        /// <param name="options">The options.</param>
        void UpdateReplacePatternElement(IPatternElementData patternElement, PatternElementOptions options);

        /// <summary>
        /// Removes the control data replace constraint.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        void RemoveReplaceConstraintControlDataItem(ControlDataKind controlDataKind);

        /// <summary>
        /// Removes the knitting element replace constraint.
        /// </summary>
        void RemoveReplaceConstraintKnittingElementItem();

        /// <summary>
        /// Removes the needle data replace constraint.
        /// </summary>
        /// <param name="needleDataKind">Kind of the needle data.</param>
        void RemoveReplaceConstraintNeedleDataItem(NeedleDataKind needleDataKind);

        /// <summary>
        /// Gets the combined search result counts.
        /// </summary>
        /// <returns>The result counts.</returns>
        Tuple<int, int> GetCombineSearchResultCounts();

        #endregion

        #region Search constraints

        /// <summary>
        /// Adds a control data search constraint.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        /// <param name="controlData">The control data.</param>
        /// <param name="inverse">if set to <c>true</c> the constraint is inverted.</param>
        void AddSearchConstraintControlDataItem(ControlDataKind controlDataKind, IControlDataBase controlData, bool inverse);

        /// <summary>
        /// Adds a knitting element search constraint.
        /// </summary>
        /// <param name="regionizedKnittingElement">The regionized knitting element.</param>
        /// <param name="inverse">if set to <c>true</c> the constraint is inverted.</param>
        void AddSearchConstraintKnittingElementItem(IRegionizedKnittingElementData regionizedKnittingElement, bool inverse);

        /// <summary>
        /// Adds a needle data search constraint with a single value.
        /// </summary>
        /// <param name="drawingAttribute">The drawing attribute.</param>
        /// <param name="needleDataValue">The needle data value.</param>
        /// <param name="inverse">if set to <c>true</c> the constraint is inverted.</param>
        void AddSearchConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValue, bool inverse);

        /// <summary>
        /// Adds a needle data search constraint for front and rear.
        /// </summary>
        /// <param name="drawingAttribute">The drawing attribute.</param>
        /// <param name="needleDataValueFront">The front value.</param>
        /// <param name="needleDataValueRear">The rear value.</param>
        /// <param name="inverse">if set to <c>true</c> the constraint is inverted.</param>
        void AddSearchConstraintNeedleDataItem(DrawingAttributeKind drawingAttribute, int needleDataValueFront, int needleDataValueRear, bool inverse);

        /// <summary>
        /// Updates the search pattern element.
        /// </summary>
        /// <param name="patternElement">The pattern element.</param>
        /// <param name="patternElementOptions">The pattern element options.</param>
        void UpdateSearchPatternElement(IPatternElementData patternElement, PatternElementOptions patternElementOptions);

        /// <summary>
        /// Removes the control data search constraint.
        /// </summary>
        /// <param name="controlDataKind">Kind of the control data.</param>
        void RemoveSearchConstraintControlDataItem(ControlDataKind controlDataKind);

        /// <summary>
        /// Removes the needle data search constraint.
        /// </summary>
        /// <param name="needleDataKind">Kind of the needle data.</param>
        void RemoveSearchConstraintNeedleDataItem(NeedleDataKind needleDataKind);

        /// <summary>
        /// Gets the search result count.
        /// </summary>
        /// <param name="searchResultMode">The search result mode.</param>
        /// <returns>The number of hits.</returns>
        int GetSearchResultCount(SearchResultMode searchResultMode);

        #endregion

        #region Navigation and replacement

        /// <summary>
        /// Moves to the first hit.
        /// </summary>
        /// <returns><c>true</c> if a hit was found.</returns>
        bool MoveToFirstHit();

        /// <summary>
        /// Moves to the next hit.
        /// </summary>
        /// <param name="withUpdate">if set to <c>true</c> the view is updated.</param>
        /// <returns><c>true</c> if a hit was found.</returns>
        bool MoveToNextHit(bool withUpdate = true);

        /// <summary>
        /// Replaces all hits.
        /// </summary>
        void ReplaceAll();

        /// <summary>
        /// Replaces the current hit.
        /// </summary>
        void ReplaceOnce();

        /// <summary>
        /// Gets the current search hit.
        /// </summary>
        /// <returns>The position of the current hit, if any.</returns>
        Position<int>? GetCurrentSearchHit();

        /// <summary>
        /// Gets or sets a value indicating whether selection ranges are added.
        /// </summary>
        bool DoAddSelectionRange { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current selection is valid.
        /// </summary>
        bool IsCurrentSelectionValid { get; }

        /// <summary>
        /// Gets the debug status.
        /// </summary>
        /// <returns>The status text.</returns>
        string GetDebugStatus();

        #endregion

        #region Settings

        /// <summary>
        /// Initializes the search.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        /// <param name="workingArea">The working area.</param>
        /// <param name="workingMode">The working mode.</param>
        /// <param name="searchDirection">The search direction.</param>
        /// <param name="currentEdgingType">The current edging type.</param>
        void Init(IStateDataBase stateData, WorkingArea workingArea, WorkingMode workingMode, SearchDirection searchDirection, EdgingType currentEdgingType);

        /// <summary>
        /// Interrupts the search.
        /// </summary>
        void Interrupt();

        /// <summary>
        /// Proceeds the search.
        /// </summary>
        void Proceed();

        /// <summary>
        /// Updates the edging type.
        /// </summary>
        /// <param name="edgingType">The edging type.</param>
        void UpdateEdgingType(EdgingType edgingType);

        /// <summary>
        /// Updates the search direction.
        /// </summary>
        /// <param name="searchDirection">The search direction.</param>
        void UpdateSearchDirection(SearchDirection searchDirection);

        /// <summary>
        /// Updates the state data.
        /// </summary>
        /// <param name="stateData">The state data changed message.</param>
        void UpdateStateData(StateDataChangedMessage stateData);

        /// <summary>
        /// Updates the working area.
        /// </summary>
        /// <param name="workingArea">The working area.</param>
        /// <param name="region">The region.</param>
        void UpdateWorkingArea(WorkingArea workingArea, IRegionDataBase region = null);

        /// <summary>
        /// Updates the working mode.
        /// </summary>
        /// <param name="workingMode">The working mode.</param>
        void UpdateWorkingMode(WorkingMode workingMode);

        /// <summary>
        /// Updates the pattern element mode.
        /// </summary>
        /// <param name="isPatternElementMode">if set to <c>true</c> the pattern element mode is active.</param>
        void UpdatePatternElementMode(bool isPatternElementMode);

        #endregion
    }
}
