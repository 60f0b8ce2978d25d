using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.KnittingElement {
  /// <summary>
  ///   Can host a knitting element and its regions.
  /// </summary>
  [Guid("A484FEB4-A031-493B-A731-4249F5427579")]
  // ReSharper disable once InconsistentNaming
  public interface IKnittingElementHost: ICleanup {
    /// <summary>
    ///   Gets the knitting element.
    /// </summary>
    IKnittingElementData KnittingElement { get; set; }
    /// <summary>
    /// Gets the id of the designkittingelement.
    /// </summary>
    Guid Id { get; }

    /// <summary>
    /// Gets the id, with its version, of the referenced knitting element; null without one.
    /// </summary>
    UnionKeyOrId? KnittingElementId { get; }

    /// <summary>
    ///   Updates all source regions (like colour) to reflect the state of the knitting element state data.
    /// </summary>
    void Update();

    /// <summary>
    ///   Gets the design regionized knitting element for the active design region.
    /// </summary>
    /// <returns>Active region's design regionized knitting element.</returns>
    IRegionizedKnittingElementData GetActiveRegionizedDesignKnittingElement();

    /// <summary>
    ///   Gets the design regionized knitting element for the referenced source region.
    /// </summary>
    /// <param name="id">Id of the region's design reference id.</param>
    /// <returns>Design regionized knitting element referenced by the given id.</returns>
    IRegionizedKnittingElementData GetRegionizedDesignKnittingElement(Guid id);

    /// <summary>
    ///   Gets the design regionized knitting element for the referenced source region.
    /// </summary>
    /// <param name="id">Id of the region's design reference id.</param>
    /// <param name="updateThumbnail">If true thumbnail of <see paramref="IconPresenter" /> will be updated.</param>
    /// <returns>Design regionized knitting element referenced by the given id.</returns>
    IRegionizedKnittingElementData GetRegionizedDesignKnittingElement(Guid id, bool updateThumbnail);

    /// <summary>
    ///   Gets the regionized knitting element for the active source region.
    /// </summary>
    /// <returns>Active region's design regionized knitting element.</returns>
    IRegionizedKnittingElementData GetActiveRegionizedKnittingElement();

    /// <summary>
    ///   Gets the regionized knitting element for the referenced source region.
    /// </summary>
    /// <param name="id">Id of the region's design reference id.</param>
    /// <returns>Design regionized knitting element referenced by the given id.</returns>
    IRegionizedKnittingElementData GetRegionizedKnittingElement(Guid id);

    /// <summary>
    ///   Gets the regionized knitting element for the referenced source region.
    /// </summary>
    /// <param name="id">Id of the region's design reference id.</param>
    /// <param name="updateThumbnail">If true thumbnail of <see paramref="IconPresenter" /> will be updated.</param>
    /// <returns>Design regionized knitting element referenced by the given id.</returns>
    IRegionizedKnittingElementData GetRegionizedKnittingElement(Guid id, bool updateThumbnail);

    /// <summary>
    ///   Tells the host that a drawing attribute changed its knitting element of the given region
    ///   (the shape needle data's flags).
    /// </summary>
    void RegionizedKnittingElementChanged(Guid? regionId, Lanvemex.Components.Business.IDrawingAttributeKnittingElement drawingAttribute);

    /// <summary>
    ///   Checks if region for given id is existing.
    /// </summary>
    /// <param name="id">Region id to check.</param>
    /// <returns>true if region is existing; false otherwise.</returns>
    bool IsRegionAvailable(Guid id);

    /// <summary>
    ///   Checks if region for given id is existing.
    /// </summary>
    /// <param name="region">Region to check.</param>
    /// <returns>true if passed region is used by this knitting element; false otherwise.</returns>
    bool IsRegionAvailable(SourceRegion region);

    /// <summary>
    /// Checks if a active region id is set and sets the first region as active it it has no.
    /// </summary>
    void CheckAndSetActiveRegionId();
  }
}
