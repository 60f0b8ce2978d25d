using System;
using System.Collections.Generic;
using System.Xml.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    ///     A <see cref="IDesignRegionData" /> contains the describes a range of knitting-rows of a knitting-element.
    /// </summary>
    public interface IDesignRegionData : IRegionDataBase, IDataContractRef, IConfigurationDataPresenter, IModifyEnqueue
    {
        /// <summary>
        /// </summary>
        /// <returns></returns>
        IDesignRegionData LanvemexClone();

        /// <summary>
        /// </summary>
        IDesignStateData SourceState { get; }

        /// <summary>
        ///     <see cref="ITechnicStateData" /> of the <see cref="IDesignRegionData" />.
        /// </summary>
        ITechnicStateData TechnicState { get; }

        /// <summary>
        /// Creates a technic state made of columnCount columns.
        /// </summary>
        /// <param name="columnCount">column count (Default = all columns, <= 0 no columns)</param>
        /// <returns></returns>
        ITechnicStateData CreateTechnicState(int columnCount = int.MaxValue);

        /// <summary>
        ///     Creates a new <see cref="ITechnicStateData" /> by cloning the existing one.
        /// </summary>
        /// <returns></returns>
        ITechnicStateData CreateCopyOfTechnicState();

        /// <summary>
        ///     Terminates the state.
        /// </summary>
        void UnloadTechnicState();

        /// <summary>
        ///     <see cref="IExpandedStateData" /> of the <see cref="IDesignRegionData" />.
        /// </summary>
        IExpandedStateData ExpandedState { get; }

        /// <summary>
        ///     Initializes the state with <c>RowCount = rowCount</c>.
        ///     Or returns the loaded State (rowCount ignored).
        /// </summary>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        IExpandedStateData CreateExpandedState(int rowCount);

        /// <summary>
        /// Creates a new IExpandedStateData by cloning the existing one. This mirrors
        /// CreateCopyOfTechnicState.
        /// </summary>
        IExpandedStateData CreateCopyOfExpandedState();


        /// <summary>
        ///     Terminates the state.
        /// </summary>
        void UnloadExpandedState();


        /// <summary>
        ///     Refers the State Data from which this state originates
        /// </summary>
        [NotNull]
        IStartDataRef StartDataRef { get; }

        /// <summary>
        ///     The region's name.
        /// </summary>
        [NotNull]
        string Name { get; set; }

        /// <summary>
        ///     The region's key.
        /// </summary>
        Key16 Key { get; }

        /// <summary>
        ///     True, on multiple Region prerenderings: Shows if the actual region is displayed within the window.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        ///     The region's description.
        /// </summary>
        [NotNull]
        string Description { get; set; }

        /// <summary>
        ///     The estimated runtime of this region.
        /// </summary>
        TimeSpan? Runtime { get; set; }

        /// <summary>
        ///     The size of the part knitted in this region.
        /// </summary>
        int PartSize { get; set; }

        /// <summary>
        ///     The id of the shape size defined for the part knitted in this region.
        /// </summary>
        Guid ShapeSizeId { get; set; }

        /// <summary>
        ///     The yarn consumption of all yarns used in this region.
        /// </summary>
        [NotNull]
        IYarnConsumption[] YarnConsumption { get; set; }

        /// <summary>
        ///     The technology of the region's knitting process.
        /// </summary>
        KnittingTechnology KnittingTechnology { get; set; }

        /// <summary>
        ///     The region's mode (kept as set): in design mode the jacquard transition design takes the elements' 1x1 regions.
        /// </summary>
        RegionMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the value of the count of the pieces to knit.
        /// </summary>
        int CountOfPiecesToKnit { get; set; }

        /// <summary>
        ///     A copy of the technical part of the linking workflow used for this design region.
        /// </summary>
        [CanBeNull]
        XElement TechnicalProcessingWorkflow { get; set; }

        /// <summary>
        ///     Gets or sets the value of the property current PU name.
        /// </summary>
        /// <value>
        ///     The name of the property current PU.
        /// </value>
        [CanBeNull]
        String TechnicalProcessingWorkflowCurrentPUName { get; set; }

        /// <summary>
        ///     Adds a floating form to this region
        /// </summary>
        /// <param name="singleShapeKey"></param>
        /// <param name="shapePatternElement"></param>
        /// <returns></returns>
        IFloatingFormItem AddFloatingShape(Key16 singleShapeKey, IPatternElementData shapePatternElement);

        /// <summary>
        ///     Adds a floating form to this region
        /// </summary>
        /// <param name="singleShapeKey"></param>
        /// <param name="shapePatternElement"></param>
        /// <param name="needle"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        IFloatingFormItem AddFloatingShape(Key16 singleShapeKey, IPatternElementData shapePatternElement, int needle, int row);

        /// <summary>
        ///     Removes a floating form from this region
        /// </summary>
        /// <param name="floatingFormItem"></param>
        void RemoveFloatingShape(IFloatingFormItem floatingFormItem);

        /// <summary>
        ///     Gets all floating form items of this region.
        /// </summary>
        IEnumerable<IFloatingFormItem> FloatingShapeItems { get; }

        /// <summary>
        ///     Reads the sintral code of the scope.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        String ReadSintral(String workingDirectory, SintralScope scope);

        /// <summary>
        ///     Reads the jacquard code of the scope.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        String ReadJacquard(String workingDirectory, SintralScope scope);

        /// <summary>
        ///     Copies a sintral file to a target file.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        /// <param name="targetPath"></param>
        void CopySintralFile(String workingDirectory, SintralScope scope, String targetPath);

        /// <summary>
        ///     Copies a jacquard file to a target file.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        /// <param name="targetPath"></param>
        void CopyJacquardFile(String workingDirectory, SintralScope scope, String targetPath);


        /// <summary>
        /// Copies the setup file of the scope to targetPath. It takes the same arguments as
        /// CopySintralFile and CopyJacquardFile.
        /// </summary>
        void CopySetupFile(String workingDirectory, SintralScope scope, String targetPath);

        /// <summary>
        ///     Gets the sintral file name of the scope.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        String GetSintralFileName(String workingDirectory, SintralScope scope);

        /// <summary>
        ///     Gets the jacquard file name of the scope.
        /// </summary>
        /// <param name="workingDirectory"></param>
        /// <param name="scope"></param>
        String GetJacquardFileName(String workingDirectory, SintralScope scope);
        /// <summary>
        ///     Indicates if the actual  sintral of the given scope is up to date.
        ///     Must be moved from state to config data.
        /// </summary>
        bool IsSintralOutOfDate(SintralScope scope);

        /// <summary>
        ///     Indicates that the actual state is out of date.
        /// </summary>
        void SetSintralOutOfDate(SintralScope scope, bool isOutOfDate);

        /// <summary>
        ///     If this region is a copy of an other. This acts as reference to the current shape element (not jacquard, not
        ///     composite)
        /// </summary>
        IPatternElementData RecolorPatternElement { get; }

        /// <summary>
        ///     Creates the recolor pattern element. Does not exist: create. Exists: do nothing.
        /// </summary>
        /// <exception cref="JacquardLogicalException">If the state is in use, and needs to be fully materialized.</exception>
        bool CreateRecolorPatternElement();

        /// <summary>
        ///     Removes an existing recolor state, nullifies the recolor element.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        void RemoveRecolorPatternElement();

        /// <summary>
        /// Gets the state of the region's pattern: plain, or delivered with the machine's templates.
        /// </summary>
        PatternState State { get; }

        /// <summary>
        /// The state the region's Sintral is generated from: its technic state where it has one,
        /// else its design state.
        /// </summary>
        IStateDataBase GetSintralRegion();

        /// <summary>
        /// The region's row-by-row meta data (its yarn feed warning), null when it has none.
        /// </summary>
        RowByRowMetaData RowByRowMetaData { get; }

        /// <summary>
        /// Updates the region's yarn feed warnings in the given scope.
        /// </summary>
        void UpdateYarnFeedWarnings(SintralScope scope);

        /// <summary>
        /// The design state of another design that the region links to (multi design patterns); null
        /// where it links to none.
        /// </summary>
        [CanBeNull]
        IDesignStateData LinkedDesignState { get; }

        /// <summary>
        /// The id of the region this one is the alternative (the duplicate) of; a duplicated region is
        /// found by it.
        /// </summary>
        Guid AlternativRegionId { get; }
        event EventHandler<EventArgs<DesignRegionDataProperties>> Changed;
    }

    /// <summary>
    /// The mode of a design region (its Mode): none chosen, design or programming.
    /// </summary>
    public enum RegionMode
    {
        Undefined,
        Design,
        Programming
    }
}
