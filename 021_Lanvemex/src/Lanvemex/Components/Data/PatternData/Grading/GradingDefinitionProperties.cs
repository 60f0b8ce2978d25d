namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Grading properties.
  /// </summary>
  public enum GradingDefinitionProperties {
    /// <summary>
    ///   Deliver date.
    /// </summary>
    DeliverDate,

    /// <summary>
    ///   Used knitting technology.
    /// </summary>
    KnittingTechnology,

    /// <summary>
    ///   Id of the used gauge.
    /// </summary>
    GaugeId,

    /// <summary>
    ///   Season.
    /// </summary>
    Season,

    /// <summary>
    ///   Style number.
    /// </summary>
    StyleNumber,

    /// <summary>
    ///   Id of customer.
    /// </summary>
    CustomerNumber,

    /// <summary>
    ///   Customer.
    /// </summary>
    Customer,

    /// <summary>
    ///   Article description.
    /// </summary>
    ArticleDescription,

    /// <summary>
    ///   Retailer.
    /// </summary>
    Retailer,

    /// <summary>
    ///   Technician.
    /// </summary>
    Technician,

    /// <summary>
    ///   Linking gauge.
    /// </summary>
    LinkingGauge,

    /// <summary>
    ///   Linking material.
    /// </summary>
    LinkingMaterial,

    /// <summary>
    ///   Comment.
    /// </summary>
    Comment,

    /// <summary>
    ///   Image 1.
    /// </summary>
    Image1AsData,

    /// <summary>
    ///   Image 2.
    /// </summary>
    Image2AsData,
    Art
  }
}
