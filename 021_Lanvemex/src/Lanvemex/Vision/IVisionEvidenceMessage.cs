using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionYarnCarrierPassesThroughOutsideForm : EvidenceMessage
   {
      /// <summary>
      /// {0} is the carrier name and {1} the row. The wording differs from
      /// VisionYarnCarrierOutsideYarnCarriersRange only by "during Knit out", so the DefectType
      /// passed to base is what tells the two apart.
      /// </summary>
      private const string MessageFormat = "Yarn Carrier {0} passes an outside form Area during Knit out in Row {1}";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierPassesThroughOutsideForm"/> class.
      /// </summary >
      /// <param name="yarnCarrierName"> Affected yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing all of yarn index steps. </param>
      /// <param name="details"> Details of the evidence. </param>
      public VisionYarnCarrierPassesThroughOutsideForm( [NotNull] string yarnCarrierName, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.YarnCarrierPassesThroughOutsideForm, null )
      {
         // LogEvidence receives this instance before any property below is assigned, so anything
         // it reads from the instance sees default values: Row is 0 and YarnCarrierName,
         // Description, Element and Details are null. Only the formatted text carries the carrier
         // and row. Moving this call below the assignments would change what the log sees.
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrierName, row ), Success, this );
         YarnCarrierName = yarnCarrierName;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         // The element is held only weakly, so it can be collected while this message is still
         // alive. Readers must use TryGetTarget and handle a false result. When element is null,
         // TryGetTarget also returns false.
         Element = new WeakReference<object>( element );
         // The details string is stored as given; it is not copied or split.
         Details = details;
      }

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierPassesThroughOutsideForm"/> class.
      /// </summary >
      /// <param name="yarnCarrierName"> Affected yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing all of yarn index steps. </param>
      /// <param name="details"> Details of the evidence. </param>
      public VisionYarnCarrierPassesThroughOutsideForm( [NotNull] string yarnCarrierName, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.YarnCarrierPassesThroughOutsideForm, null )
      {
         // As in the other constructor, this logs before any property is set, so only the message
         // text holds the carrier name and row.
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrierName, row ), Success, this );
         YarnCarrierName = yarnCarrierName;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // ToArray enumerates the sequence exactly once, here, and keeps a snapshot. Later changes
         // to the source do not appear, a lazy query runs at this point, an empty sequence yields
         // an empty array, and a null sequence throws ArgumentNullException.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YarnCarrierName { get; private set; }

      /// <summary>
      /// Gets or sets the index of the effected row.
      /// </summary>
      public int Row { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionTechnicalColorAssignedToTooManyColors : EvidenceMessage
   {
      /// <summary>
      /// {1} is inserted verbatim inside the parentheses, so the caller must pass the colour list
      /// already joined. For example, "3, 7, 12" gives "(3, 7, 12)".
      /// </summary>
      private const string MessageFormat = "The Technical Color {0} is assigned to too many colors: ({1})";


      /// <summary >
      /// Initializes a new instance of the <see cref="VisionTechnicalColorAssignedToTooManyColors"/> class.
      /// </summary >
      /// <param name="color"> The color. </param>
      /// <param name="colorsThaHaveThisTechnicColorAssgined"> The colors that have this technical color assigned. </param>
      public VisionTechnicalColorAssignedToTooManyColors( int color, [NotNull] string colorsThaHaveThisTechnicColorAssgined )
         : base( ComponentId, DefectType.TooManyColorsAreAssgined, null )
      {
         // The int colour is formatted with the current culture's default integer format. Logging
         // happens before Color and the list are assigned.
         LOG.LogEvidence( string.Format( MessageFormat, color, colorsThaHaveThisTechnicColorAssgined ), Success, this );
         Color = color;
         ColorsThaHaveThisTechnicColorAssgined = colorsThaHaveThisTechnicColorAssgined;
         Description = EvidenceMessageDescription;
         // IsOriginal is always true for every message created through these constructors.
         IsOriginal = true;
      }

      /// <summary>
      /// Gets or sets the technical color that is assigned to too many colors.
      /// </summary>
      public int Color { get; private set; }

      /// <summary>
      /// Gets or sets the list of the colors that have this technical color assigned.
      /// </summary>
      public string ColorsThaHaveThisTechnicColorAssgined { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionTechnicalColorAssignedToYarnColor : EvidenceMessage
   {
      private const string MessageFormat = "The Technical Color {0} is assigned to the Yarn Color {1}";


      /// <summary >
      /// Initializes a new instance of the <see cref="VisionTechnicalColorAssignedToYarnColor"/> class.
      /// </summary >
      /// <param name="color"> The technical color. </param>
      /// <param name="yarnColor"> The yarn color. </param>
      public VisionTechnicalColorAssignedToYarnColor( int color, int yarnColor )
         : base( ComponentId, DefectType.ColorAssgined, null )
      {
         // Both colours are ints in the text: colour 5 and yarn colour 2 give "The Technical Color
         // 5 is assigned to the Yarn Color 2". The properties are still unset when this runs.
         LOG.LogEvidence( string.Format( MessageFormat, color, yarnColor ), Success, this );
         Color = color;
         YarnColor = yarnColor;
         Description = EvidenceMessageDescription;
         // Description comes from the inherited EvidenceMessageDescription and is assigned after
         // logging.
         IsOriginal = true;
      }

      /// <summary>
      /// Gets or sets the technical color.
      /// </summary>
      public int Color { get; private set; }

      /// <summary>
      /// Gets or sets the yarn color.
      /// </summary>
      public int YarnColor { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionTechnicalColorAssignedToMagazinColor : EvidenceMessage
   {
      private const string MessageFormat = "The Technical Color {0} is assigned to the Magazin Color {1}";


      /// <summary >
      /// Initializes a new instance of the <see cref="VisionTechnicalColorAssignedToMagazinColor"/> class.
      /// </summary >
      /// <param name="color"> The technical color. </param>
      /// <param name="magazinColor"> The magazin color. </param>
      public VisionTechnicalColorAssignedToMagazinColor( int color, int magazinColor )
         : base( ComponentId, DefectType.MagazinColorAssigned, null )
      {
         // This logs before Color and MagazinColor are assigned, so only the formatted text holds
         // the two values.
         LOG.LogEvidence( string.Format( MessageFormat, color, magazinColor ), Success, this );
         Color = color;
         MagazinColor = magazinColor;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets or sets the technical color.
      /// </summary>
      public int Color { get; private set; }

      /// <summary>
      /// Gets or sets the magazin color.
      /// </summary>
      public int MagazinColor { get; private set; }
   }


   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionYarnCarriersCollide : EvidenceMessage
   {
      /// <summary>
      /// {0} and {1} are the two carrier names in the order passed, and {2} is the row. Swapping
      /// yc1 and yc2 changes the text and the YC1/YC2 properties, but the DefectType stays the
      /// same.
      /// </summary>
      private const string MessageFormat = "The Yarn Carriers {0} and {1} colide in Row {2}";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarriersCollide"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarriersCollide( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.YarnCarrierCollision, null )
      {
         // LogEvidence runs before YC1, YC2, Row, Element and Details are set.
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         // Weak reference: the knitting element may be gone when the message is inspected, so use
         // TryGetTarget.
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarriersCollide"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarriersCollide( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.YarnCarrierCollision, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // This snapshots the details once. Null throws, and empty gives an empty array.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC1
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC2
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the index of the effected row.
      /// </summary>
      public int Row
      {
         get;
         private set;
      }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionYarnCarrierssWouldCollideInSlave : EvidenceMessage
   {
      /// <summary>
      /// The Slave variant's text says "Knit in", while the Master variant says "Knit out". Only
      /// the DefectType and this wording separate them.
      /// </summary>
      private const string MessageFormat = "The Yarn Carrier {0} colides with {1} during the Knit in in Row {2}";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierssWouldCollideInSlave"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarrierssWouldCollideInSlave( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.YarnCarrierColliesInSlave, null )
      {
         // This logs before any property is assigned, so the log sees defaults on this instance.
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierssWouldCollideInSlave"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarrierssWouldCollideInSlave( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.YarnCarrierColliesInSlave, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // Details are materialised here with a single enumeration.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC1
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC2
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the index of the effected row.
      /// </summary>
      public int Row
      {
         get;
         private set;
      }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionYarnCarrierssWouldCollideInMaster : EvidenceMessage
   {
      /// <summary>
      /// The double space before "during" is part of the constant and appears in every logged line.
      /// Anything matching on this text must include it.
      /// </summary>
      private const string MessageFormat = "The Yarn Carrier {0} colides with {1}  during Knit out in Row {2}";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierssWouldCollideInMaster"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarrierssWouldCollideInMaster( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.YarnCarrierColliesInMaster, null )
      {
         // The properties are still at their defaults while LogEvidence runs.
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierssWouldCollideInMaster"/> class.
      /// </summary >
      /// <param name="yc1"> The first yarn carrier. </param>
      /// <param name="yc2"> The second yarn carrier. </param>
      /// <param name="row"> The row. </param>
      /// <param name="element"> The knitting element. </param>
      /// <param name="details"> The details. </param>
      public VisionYarnCarrierssWouldCollideInMaster( [NotNull] string yc1, [NotNull] string yc2, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.YarnCarrierColliesInMaster, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yc1, yc2, row ), Success, this );
         YC1 = yc1;
         YC2 = yc2;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // Details are copied into an array once. Null throws, and empty gives an empty array.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC1
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YC2
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the index of the effected row.
      /// </summary>
      public int Row
      {
         get;
         private set;
      }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionYarnCarrierOutsideYarnCarriersRange : EvidenceMessage
   {
      /// <summary>
      /// {0} is the carrier name and {1} the row. This text nearly matches
      /// VisionYarnCarrierPassesThroughOutsideForm, so filter on the DefectType, not the text.
      /// </summary>
      private const string MessageFormat = "Yarn Carrier {0} passes an outside form Area in Row {1}";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierOutsideYarnCarriersRange"/> class.
      /// </summary >
      /// <param name="yarnCarrierName"> Affected yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing all of yarn index steps. </param>
      /// <param name="details"> Details of the evidence. </param>
      public VisionYarnCarrierOutsideYarnCarriersRange( [NotNull] string yarnCarrierName, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.YarnCarrierOutsideYarnCarriersRange, null )
      {
         // Logs before the properties are assigned, so a reader of this instance inside
         // LogEvidence sees Row 0 and null references.
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrierName, row ), Success, this );
         YarnCarrierName = yarnCarrierName;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionYarnCarrierOutsideYarnCarriersRange"/> class.
      /// </summary >
      /// <param name="yarnCarrierName"> Affected yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing all of yarn index steps. </param>
      /// <param name="details"> Details of the evidence. </param>
      public VisionYarnCarrierOutsideYarnCarriersRange( [NotNull] string yarnCarrierName, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.YarnCarrierOutsideYarnCarriersRange, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrierName, row ), Success, this );
         YarnCarrierName = yarnCarrierName;
         Row = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // The sequence is materialised once here. An empty sequence gives an empty array, and a
         // null sequence throws.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets or sets the affected yarn carrier.
      /// </summary>
      public string YarnCarrierName { get; private set; }

      /// <summary>
      /// Gets or sets the index of the effected row.
      /// </summary>
      public int Row { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionPlatingColorIsEmpty : EvidenceMessage
   {
      /// <summary>
      /// {0} is the plating colour name as a string. It is not a number, unlike the technical
      /// colour messages.
      /// </summary>
      private const string MessageFormat = "The Plating Color {0} is empty";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionPlatingColorIsEmpty"/> class.
      /// </summary >
      /// <param name="platingColor"> The plating color. </param>
      public VisionPlatingColorIsEmpty( [NotNull] string platingColor ) : base( ComponentId, DefectType.PlatingColorIsEmpty, null )
      {
         // This logs before PlatingColor and Description are set.
         LOG.LogEvidence( string.Format( MessageFormat, platingColor ), Success, this );
         PlatingColor = platingColor;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the plating color.
      /// </summary>
      public string PlatingColor { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionMultisystemColorIsEmpty : EvidenceMessage
   {
      /// <summary>
      /// {0} is the multisystem colour name. The DefectType passed to base identifies the check,
      /// not this text.
      /// </summary>
      private const string MessageFormat = "The Multisystem Color {0} is empty";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionMultisystemColorIsEmpty"/> class.
      /// </summary >
      /// <param name="multisystemColor"> The multisystem color. </param>
      public VisionMultisystemColorIsEmpty( [NotNull] string multisystemColor ) : base( ComponentId, DefectType.MutlicoloarColourIsEmpty, null )
      {
         // This logs before MultisystemColor is assigned.
         LOG.LogEvidence( string.Format( MessageFormat, multisystemColor ), Success, this );
         MultisystemColor = multisystemColor;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the multisystem color.
      /// </summary>
      public string MultisystemColor { get; private set; }
   }

   /// <summary >
   /// Evidence message of the Vision component.
   /// </summary >
   public sealed class VisionPlatingColorUndefinedYarnCarrierReference : EvidenceMessage
   {
      /// <summary>
      /// {0} is the plating colour and {1} the yarn carrier colour that has no table entry. Both
      /// are strings, taken as given.
      /// </summary>
      private const string MessageFormat = "The Plating Color {0} references YC color {1} which has no entry in the YC Table";

      /// <summary >
      /// Initializes a new instance of the <see cref="VisionPlatingColorUndefinedYarnCarrierReference"/> class.
      /// </summary >
      /// <param name="platingColor"> The plating color. </param>
      /// <param name="undefinedColor"> The undefined color. </param>
      public VisionPlatingColorUndefinedYarnCarrierReference( [NotNull] string platingColor, [NotNull] string undefinedColor ) : base( ComponentId, DefectType.ReferenceToUndefinedYarnCarrierInPlateBrasarel, null )
      {
         // The undefined colour is stored as YCColor. Both values are set only after logging.
         LOG.LogEvidence( string.Format( MessageFormat, platingColor, undefinedColor ), Success, this );
         PlatingColor = platingColor;
         YCColor = undefinedColor;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the plating color.
      /// </summary>
      public string PlatingColor { get; private set; }

      /// <summary>
      /// Gets the undefined color.
      /// </summary>
      public string YCColor { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionMultisystemColorUndefinedYarnCarrierReference : EvidenceMessage
   {
      /// <summary>
      /// This has the same layout as the plating variant, with the multisystem colour as {0}.
      /// </summary>
      private const string MessageFormat = "The Multisystem Color {0} references YC color {1} which has no entry in the YC Table";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionMultisystemColorUndefinedYarnCarrierReference"/> class.
      /// </summary>
      /// <param name="multisystemColor">The multisystem color.</param>
      /// <param name="undefinedColor">The undefined color.</param>
      public VisionMultisystemColorUndefinedYarnCarrierReference( [NotNull] string multisystemColor, [NotNull] string undefinedColor ) : base( ComponentId, DefectType.ReferenceToUndefinedYarnCarrierInMultColorBrasarel, null )
      {
         // This logs before MultisystemColor and YCColor are assigned.
         LOG.LogEvidence( string.Format( MessageFormat, multisystemColor, undefinedColor ), Success, this );
         MultisystemColor = multisystemColor;
         YCColor = undefinedColor;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the multisystem color.
      /// </summary>
      public string MultisystemColor { get; private set; }

      /// <summary>
      /// Gets the undefined color.
      /// </summary>
      public string YCColor { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionCollisionCouldNotBeSolved : EvidenceMessage
   {
      /// <summary>
      /// {2} is the technical row. The value is kept in RowNumber, not Row as in the collision
      /// messages.
      /// </summary>
      private const string MessageFormat = "Unsolvable collision between yarn carriers {0} and {1} in technical row {2}";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionCollisionCouldNotBeSolved"/> class.
      /// </summary>
      /// <param name="yarnCarrier1"> Affected first yarn carrier. </param>
      /// <param name="yarnCarrier2"> Affected second yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing potential collision of yarn carriers. </param>
      /// <param name="details"> Details of the evidence.</param>
      public VisionCollisionCouldNotBeSolved( [NotNull] string yarnCarrier1, [NotNull] string yarnCarrier2, int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.UndoableYarnCarrierCollision, null )
      {
         // This logs before YarnCarrier1, YarnCarrier2 and RowNumber are set.
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrier1, yarnCarrier2, row ), Success, this );
         YarnCarrier1 = yarnCarrier1;
         YarnCarrier2 = yarnCarrier2;
         RowNumber = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         // Weak reference: the element can be collected independently of this message.
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionCollisionCouldNotBeSolved"/> class.
      /// </summary>
      /// <param name="yarnCarrier1"> Affected first yarn carrier. </param>
      /// <param name="yarnCarrier2"> Affected second yarn carrier. </param>
      /// <param name="row"> Id of the row in which the error occurs. </param>
      /// <param name="element"> Element containing potential collision of yarn carriers. </param>
      /// <param name="details"> Details of the evidence.</param>
      public VisionCollisionCouldNotBeSolved( [NotNull] string yarnCarrier1, [NotNull] string yarnCarrier2, int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.UndoableYarnCarrierCollision, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrier1, yarnCarrier2, row ), Success, this );
         YarnCarrier1 = yarnCarrier1;
         YarnCarrier2 = yarnCarrier2;
         RowNumber = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // The details sequence is enumerated once here. A null sequence throws.
         Details = details.ToArray();
      }


      /// <summary>
      /// Gets the name of the first yarn carrier.
      /// </summary>
      public string YarnCarrier1 { get; private set; }

      /// <summary>
      /// Gets the name of the second yarn carrier.
      /// </summary>
      public string YarnCarrier2 { get; private set; }

      /// <summary>
      /// Gets the row number.
      /// </summary>
      public int RowNumber { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionCouldNotFindElementForProtectionRows : EvidenceMessage
   {
      /// <summary>
      /// The Guid is formatted with its default "D" layout, for example
      /// "00000000-0000-0000-0000-000000000000" style, 36 characters.
      /// </summary>
      private const string MessageFormat = "Knitting element {0} for protection rows not found";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionCouldNotFindElementForProtectionRows"/> class.
      /// </summary>
      /// <param name="id">The id of the knitting element.</param>
      public VisionCouldNotFindElementForProtectionRows( Guid id ) : base( ComponentId, DefectType.CouldNotFindElement, null )
      {
         // The id is set only after logging, so the text is the only record inside LogEvidence.
         LOG.LogEvidence( string.Format( MessageFormat, id ), Success, this );
         Id = id;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the id of the knitting element.
      /// </summary>
      public Guid Id { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionNotSolvableYarnCarrierCollision : EvidenceMessage
   {
      /// <summary>
      /// This message has no row placeholder and the class has no row property. Only the two
      /// carrier names are reported.
      /// </summary>
      private const string MessageFormat = "Not solvable collision between yarn carriers {0} and {1}. Processing aborted!";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionNotSolvableYarnCarrierCollision"/> class.
      /// </summary>
      /// <param name="yarnCarrier1">The first affected yarn carrier.</param>
      /// <param name="yarnCarrier2">The second affected thread.</param>
      /// <param name="element">The element affected by the yarn carrier.</param>
      /// <param name="details">The details.</param>
      public VisionNotSolvableYarnCarrierCollision( [NotNull] string yarnCarrier1, [NotNull] string yarnCarrier2, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.NotSolvableYarnCarrierCollision, null )
      {
         // This logs before either carrier name or the element is assigned.
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrier1, yarnCarrier2 ), Success, this );
         YarnCarrier1 = yarnCarrier1;
         YarnCarrier2 = yarnCarrier2;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionNotSolvableYarnCarrierCollision"/> class.
      /// </summary>
      /// <param name="yarnCarrier1">The first affected yarn carrier.</param>
      /// <param name="yarnCarrier2">The second affected thread.</param>
      /// <param name="element">The element affected by the yarn carrier.</param>
      /// <param name="details">The details.</param>
      public VisionNotSolvableYarnCarrierCollision( [NotNull] string yarnCarrier1, [NotNull] string yarnCarrier2, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.NotSolvableYarnCarrierCollision, null )
      {
         LOG.LogEvidence( string.Format( MessageFormat, yarnCarrier1, yarnCarrier2 ), Success, this );
         YarnCarrier1 = yarnCarrier1;
         YarnCarrier2 = yarnCarrier2;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // This snapshots the details once. Null throws, and empty gives an empty array.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets the name of the first yarn carrier.
      /// </summary>
      public string YarnCarrier1 { get; private set; }

      /// <summary>
      /// Gets the name of the second yarn carrier.
      /// </summary>
      public string YarnCarrier2 { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionInternalNumberOfRunsExecedetXTimes : EvidenceMessage
   {
      /// <summary>
      /// {0} receives the row already converted to text. The message text is not localised through
      /// this class.
      /// </summary>
      private const string MessageFormat = "Interner Fehler: Bearbeitung in Reihe {0} wegen einer Endlosschleife abgebrochen";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionInternalNumberOfRunsExecedetXTimes"/> class.
      /// </summary>
      /// <param name="row">The row, where the endless loop has occured.</param>
      /// <param name="element">The element, where the endless loop has occured.</param>
      /// <param name="details">The details, where the endless loop has occured.</param>
      public VisionInternalNumberOfRunsExecedetXTimes( int row, [CanBeNull] object element, [NotNull] string details )
         : base( ComponentId, DefectType.NumberOfRunsExceedsXTimes, null )
      {
         // row.ToString() uses the current culture, which gives the same result as passing the int
         // directly. It runs before RowNumber is set.
         LOG.LogEvidence( string.Format( MessageFormat, row.ToString() ), Success, this );
         RowNumber = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         Details = details;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionInternalNumberOfRunsExecedetXTimes"/> class.
      /// </summary>
      /// <param name="row">The row, where the endless loop has occured.</param>
      /// <param name="element">The element, where the endless loop has occured.</param>
      /// <param name="details">The details, where the endless loop has occured.</param>
      public VisionInternalNumberOfRunsExecedetXTimes( int row, [CanBeNull] object element, [NotNull][ItemNotNull] IEnumerable<string> details )
         : base( ComponentId, DefectType.NumberOfRunsExceedsXTimes, null )
      {
         // As in the other constructor, only the formatted text holds the row during logging.
         LOG.LogEvidence( string.Format( MessageFormat, row.ToString() ), Success, this );
         RowNumber = row;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
         Element = new WeakReference<object>( element );
         // Details are materialised once here with a single enumeration.
         Details = details.ToArray();
      }

      /// <summary>
      /// Gets the row number.
      /// </summary>
      public int RowNumber { get; private set; }
   }

   /// <summary>
   /// Evidence message of the Vision component.
   /// </summary>
   public sealed class VisionNoElementsAreDefinedInPieceProperties : EvidenceMessage
   {
      /// <summary>
      /// This constant has no placeholder, so the id passed to the constructor never appears in the
      /// logged text.
      /// </summary>
      private const string MessageFormat = "There is no knitting element defined";

      /// <summary>
      /// Initializes a new instance of the <see cref="VisionNoElementsAreDefinedInPieceProperties"/> class.
      /// </summary>
      /// <param name="id">The id of the knitting element.</param>
      public VisionNoElementsAreDefinedInPieceProperties( Guid id ) : base( ComponentId, DefectType.MissingProperyArrayElements, null )
      {
         // With no arguments, string.Format returns the text unchanged. A literal brace added to
         // the constant would make it throw FormatException unless escaped as "{{" or "}}".
         LOG.LogEvidence( string.Format( MessageFormat ), Success, this );
         // Id is kept only on the instance and is set after logging.
         Id = id;
         Description = EvidenceMessageDescription;
         IsOriginal = true;
      }

      /// <summary>
      /// Gets the id of the knitting element.
      /// </summary>
      public Guid Id { get; private set; }
   }
}
