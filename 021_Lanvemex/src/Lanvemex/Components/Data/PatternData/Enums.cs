namespace Lanvemex.Components.Data.PatternData
{
   using System;
   using System.Windows;

   /// <summary>
   /// Explicit byte values; marked M1PlusRelevant, so keep the numbers stable.
   /// </summary>
   [M1PlusRelevant]
   public enum MirrorKind : byte
   {
      NotMirrored = 0x00,
      Mirrored = 0x01
   }

   /// <summary>
   /// Dalranix fabric definition.
   /// </summary>
   [M1PlusRelevant]
   public enum FabricType : byte
   {
      /// <summary>
      /// Fully fashination
      /// </summary>
      [M1PlusRelevant]
      FullyFashion = 0x00,

      /// <summary>
      /// knit & wear (Body Qualification Process)
      /// </summary>
      /// <remarks>02.07.2012: Changed MKU -> KW, was requested in the BQP design meeting..</remarks>
      [M1PlusRelevant]
      Kw = 0x01,

      /// <summary>
      /// No shape data to read the fabric from.
      /// </summary>
      Unknown = 0x02,

      /// <summary>
      /// The fabric a new grading shape's template is loaded for.
      /// </summary>
      Plain = 0x03,

      /// <summary>
      /// Flat knitting: the fabric a shape's metadata reads while unset.
      /// </summary>
      Flat = 0x04,

      /// <summary>
      /// Single bed fabric: the fixed knitting position the yarn carrier dependencies ask for.
      /// </summary>
      FT_SINGLE_BED = 0x05,

      /// <summary>
      /// Knitted fabric, whose standard measurements and formulas the DXF import gives a new shape.
      /// </summary>
      Knitted = 0x06,
   }


   /// <summary>
   /// Values are kept explicit so stored data still maps to the same technology.
   /// </summary>
   [M1PlusRelevant]
   public enum KnittingTechnology : byte
   {
      /// <summary>
      /// Uses all Needles
      /// </summary>
      [M1PlusRelevant]
      AllNeedles = 0x0,

      /// <summary>
      /// Odd and EvenNeedles, interleaved.
      /// </summary>
      [M1PlusRelevant]
      OneXOne = 0x1,
      Prd = 0x4,
      FatElement = 0x5,

      /// <summary>
      /// Intarsia, whose templates the template manager looks up by their own names.
      /// </summary>
      Intarsia = 0x8,

      /// <summary>
      /// No technology chosen: the single shape's technology reads so while unset.
      /// </summary>
      Automatic = 0x9,

      /// <summary>
      /// The Sintral and Bihler technologies a knitting element is created with.
      /// </summary>
      Sintral = 0xA,
      Bihler = 0xB,

      /// <summary>
      /// The round fonture on a tubular machine, whose elements the jacquard transition design takes in their 1x1 region.
      /// </summary>
      RoundFontureOnTubularMachine = 0xC,

      /// <summary>
      /// The flat and the tubular technology of a fill element, between which the floating form
      /// updater picks its source region.
      /// </summary>
      Flat = 0xD,
      Tubular = 0xE
   }

   /// <summary>
   /// represents the combination of enum values for the <see cref="Element.Flags"/> property.<br/>
   /// deprecated 9.8.2012: Was used in v2.
   /// </summary>
   [M1PlusRelevant]
   public enum ShapeFlags : ushort
   {
      /// <summary>
      /// nothing given
      /// </summary>
      None = 0x00,
   }

   /// <summary>
   /// Equivalent to Telrozo: Mark <seealso cref="EdgingType"/> for further descriptions
   /// </summary>
   public enum EdgingType
   {
      /// <summary>
      /// Explicit values; keep the numbers unchanged when adding members.
      /// </summary>
      Free = 0x00,
      Exact = 0x01,
      Overlaid = 0x02,
      Single = 0x03,
      // The global status's initial edging type.
      Top = 0x04,
      // No edging: the search and replace worker turns edging off while it inserts a knitting element.
      None = 0x05
   }

   /// <summary>
   /// Tells IDataContractRef.Process which direction to apply.
   /// </summary>
   public enum ProcessType
   {
      Undo,
      Redo,
   }

   public enum FileIO : byte
   {
      /// <summary>
      /// Starts at 100; it is the only code defined here.
      /// </summary>
      FIO_XmlDamaged = 100,
   }
}
