using System;
using System.Windows.Media.Imaging;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Interface representing grading definition.
  /// </summary>
  public interface IGradingDefinition:IDataContractRef {
    /// <summary>
    ///   Gets or sets the deliver date.
    /// </summary>
    DateTime DeliverDate { get; set; }

    /// <summary>
    ///   Gets or sets the used knitting technology.
    /// </summary>
    KnittingTechnology KnittingTechnology {get; set;}

    /// <summary>
    ///   Gets or sets the used gauge id.
    /// </summary>
    int GaugeId {get; set;}

    /// <summary>
    ///   Gets or sets the season.
    /// </summary>
    [NotNull]
    string Season {get; set;}

    /// <summary>
    ///   Gets or sets style number.
    /// </summary>
    [NotNull]
    string StyleNumber { get; set; }

    /// <summary>
    ///   Gets or sets the customer number.
    /// </summary>
    [NotNull]
    string CustomerNumber { get; set; }

    /// <summary>
    ///   Gets or sets the customer.
    /// </summary>
    [NotNull]
    string Customer { get; set; }

    /// <summary>
    ///   Gets or sets the article description.
    /// </summary>
    [NotNull]
    string ArticleDescription { get; set; }

    /// <summary>
    ///   Gets or sets the retailer.
    /// </summary>
    [NotNull]
    string Retailer { get; set; }

    /// <summary>
    ///   Gets or sets the technician.
    /// </summary>
    [NotNull]
    string Technician { get; set; }

    /// <summary>
    ///   Gets or sets the linking gauge.
    /// </summary>
    [NotNull]
    string LinkingGauge { get; set; }

    /// <summary>
    ///   Gets or sets the linking material.
    /// </summary>
    [NotNull]
    string LinkingMaterial { get; set; }

    /// <summary>
    ///   Gets or sets the coment.
    /// </summary>
    [NotNull]
    string Comment { get; set; }

    /// <summary>
    ///   Gets or sets the image 1.
    /// </summary>
    [CanBeNull]
    System.Drawing.Bitmap Image1 { get; set; }

    /// <summary>
    ///   Gets or sets the image 1.
    /// </summary>
    [CanBeNull]
    byte[] Image1AsData { get; set; }

    /// <summary>
    ///   Gets the image source 1 - just available to support setters of image 1.
    /// </summary>
    [CanBeNull]
    BitmapSource ImageSource1 { get; }

    /// <summary>
    ///   Gets or sets the image 2.
    /// </summary>
    [CanBeNull]
    System.Drawing.Bitmap Image2 { get; set; }

    /// <summary>
    ///   Gets or sets the image 2.
    /// </summary>
    [CanBeNull]
    byte[] Image2AsData { get; set; }

    /// <summary>
    ///   Gets the image source 2 - just available to support setters of image 2.
    /// </summary>
    [CanBeNull]
    BitmapSource ImageSource2 { get; }
    event EventHandler<EventArgs<GradingDefinitionProperties>> Changed;
  }
}
