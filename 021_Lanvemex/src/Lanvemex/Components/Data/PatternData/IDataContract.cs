namespace Lanvemex.Components.Data.PatternData
{
   using JetBrains.Annotations;
   using Lanvemex.Components.Infrastructure;
   using System;
   using System.Collections.Generic;
   using System.Runtime.InteropServices;
   using System.Windows;
   using System.Xml.Linq;

   /// <summary>
   /// Lets any part of the data mark its owner as changed.
   /// </summary>
   public interface IModifyEnqueue
   {
      void SetModified();
   }

   /// <summary>
   /// XML save and load contract. Save writes into targetNode using the versions from schema, and
   /// Load reports success through its result.
   /// </summary>
   public interface IDataContract
   {
      XElement Save([NotNull] IStorageSchema schema, XElement targetNode);
      bool Load([NotNull] XElement node);
   }

   /// <summary>
   /// Main windows to knit
   /// Attention!
   /// The corresponding View<TopLevelDataPresenter> (SketchFileView) must be implemented in any client (Test, Pps and Fap)
   /// </summary>
   public interface ITopLevelDataPresenter : ICleanup, IModifyEnqueue
   {
      /// <summary>
      /// Both return false on failure instead of throwing.
      /// </summary>
      bool SaveFile(string fileName);

      bool LoadFile(string filename);

      /// <summary>
      /// emergency save to build a recovery stream.<br/>
      /// May not work due to the following reasons:<br/>
      /// If the machine should work with limited operational capablitiy, not the full data stream could be recovered.<br/>
      /// This method calls TopLevelDataPresenter.FacadeHide() which could throw exceptions due to several kind of errors.<br/>
      /// Therefor we must ensure that the caller does not die in the problem..
      /// </summary>
      string SaveTopLevelDataOnFailure();

      /// <summary>
      /// Set through SetModified and cleared by ResetModify, for example after saving.
      /// </summary>
      bool IsModified { get; }

      void ResetModify();

      string WorkingDirectory { get; }
   }

   /// <summary>
   /// Contains all schema version numbers <br/>
   /// One schema version fore each property, that is not only derived from the container, but really exists on its own.
   /// </summary>
   [Guid("E84CD744-1F2F-42D4-85D1-B29CC5C074BC")]
   public interface IStorageSchema
   {
      /// <summary>
      /// a combined value of all individual version numbers
      /// </summary>
      string SchemaVersion { get; }

      /// <summary>
      /// obtain the current used storage definitio columns for a specific property
      /// </summary>
      int GetVersion(Enum id);

      /// <summary>
      /// Gets whether the schema writes for an archive rather than for an exchange of the data.
      /// </summary>
      bool IsArchiveContext { get; }

      /// <summary>
      /// Gets the kind of storage the schema writes (the given kind where it names none).
      /// </summary>
      StorageSchemaKind GetStorageSchemaKind(StorageSchemaKind defaultKind);

      /// <summary>
      /// the storage version of a specific property, as GetVersion
      /// </summary>
      int this[Enum id] { get; }

      /// <summary>
      /// load a specific storage version.
      /// </summary>
      /// <param name="version"></param>
      /// <returns></returns>
      bool LoadSchema(string version);

      /// <summary>
      /// Changes the schema to LatestSchemaVersion.
      /// </summary>
      bool LoadLatestSchema();

      string LatestSchemaVersion { get; }

      /// <summary>
      /// Lowest software version that can read data written with this schema.
      /// </summary>
      string MinimalSupportedSoftwareVersion { get; }
      /// <summary>
      /// Storage flags that affect how Save writes names and the target format.
      /// </summary>
      bool IsShortName { get; set; }
      bool IsTargetNative { get; set; }
   }

   /// <summary>
   /// Names the object and, if needed, the property an undo or redo step acts on.
   /// </summary>
   public interface IDataTaskRef
   {
      // the processed object
      IDataContractRef Object { get; }

      // if needed, the processed property (this property is normally not needed in case of metadata)
      Enum Property { get; }

      /// <summary>
      /// Type of the processed value, so the receiver knows how to interpret it.
      /// </summary>
      Type GetTypeOf();
   }

   public interface IDataContractRef : IDataContract
   {
      /// <summary>
      /// Applies or reverses the step in dataTaskRef, as chosen by processType.
      /// </summary>
      void Process(IDataTaskRef dataTaskRef, ProcessType processType);
   }

   /// <summary>
   /// Use this interface when metadata should also be undable and redable
   /// </summary>
   public interface IMetaDataRef : IDataContractRef
   {
      /// <summary>
      /// Custom entries are keyed by string; built-in metadata is keyed by an enum, as in
      /// RemoveMetaData.
      /// </summary>
      void SetCustomMetaData(string key, CustomMetaData value);
      CustomMetaData GetCustomMetaData(string key);
      IEnumerable<KeyValuePair<string, CustomMetaData>> CustomMetaData { get; }

      /// <summary>
      /// Built-in metadata keys are enums here, but strings in IMetaData.
      /// </summary>
      bool RemoveMetaData(Enum key);
      bool RemoveCustomMetaData(string key);
   }

   /// <summary>
   /// Gives access to undoable metadata and can mark it as changed.
   /// </summary>
   public interface IMetaDataRefPresenter : IModifyEnqueue
   {
      IMetaDataRef MetaData { get; }
   }

   /// <summary>
   /// Use this interface when metadata should NOT be undable and redable
   /// </summary>
   /// <remarks>
   /// It seems that the specification change exists only in the modifier Flags.<br/>
   /// Inheritance from the IMetaDataRef would lead to tidies implementations of the case class.<br/>
   /// COnversions can be done by simple casting.
   /// </remarks>
   public interface IMetaData : IDataContract
   {
      /// <summary>
      /// Same members as IMetaDataRef, but without undo processing; built-in keys are strings here.
      /// </summary>
      void SetCustomMetaData(string key, CustomMetaData value);
      CustomMetaData GetCustomMetaData(string key);
      IEnumerable<KeyValuePair<string, CustomMetaData>> CustomMetaData { get; }

      /// <summary>
      /// Built-in keys are strings here, unlike IMetaDataRef, which takes Enum.
      /// </summary>
      bool RemoveMetaData(string key);
      bool RemoveCustomMetaData(string key);
   }

   /// <summary>
   /// Gives access to metadata that cannot be undone and can mark it as changed.
   /// </summary>
   public interface IMetaDataPresenter : IModifyEnqueue
   {
      IMetaData MetaData { get; }
   }

   [M1PlusRelevant] // values must be unique to be used as a valid enum type on the gui
   public enum HistoryClassification
   {
      /// <summary>
      /// Values are not separate bits: Created (3) equals Imported | Changed, so test with == and
      /// not HasFlag.
      /// </summary>
      None =             0,
      Imported =         1,
      Changed =          1 << 1,
      Created =          1 << 1 | 1,
      /// <summary>
      /// CreatedByDuplicate = 4, the next free value.
      /// </summary>
      CreatedByDuplicate = 1 << 2,
      /// <summary>
      /// Saved by the user (the knitting element's save).
      /// </summary>
      SavedManually = 1 << 3,
   }

   /// <summary>
   /// Contains all information about one history entry
   /// </summary>
   public interface IModificationHistoryItem : IMetaData, IDataContract
   {
      string Processor { get; }
      DateTime Timestamp { get; }
      string TimestampAsText { get; }
      string Version { get; }
      /// <summary>
      /// Stored as a signed enum rather than uint to stay usable across the interfaces.
      /// </summary>
      HistoryClassification Modification { get; } // uint wird in Schnittstellen nie benutzt
   }

   /// <summary>
   /// Kinds of clipboard content: one item or a collection, for knitting element data or for
   /// pattern data.
   /// </summary>
   public enum ClipboardFormatKind
   {
      KnittingElementData,
      KnittingElementDataCollection,
      PatternElementData,
      PatternElementDataCollection,
   }
}
