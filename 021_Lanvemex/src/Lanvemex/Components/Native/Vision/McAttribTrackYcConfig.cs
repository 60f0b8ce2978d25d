/*
 * Loads one track-based YC configuration from a machine database through a chain of queries: the
 * configuration row, its list of config IDs, one system row per list entry, and the track
 * assignments for every referenced system ID. All loaded values are read-only afterwards.
 * UsedConfigId is the only mutable value: its setter reports each change to the transaction
 * manager and raises DataChanged, and Process replays those changes for redo or undo. Save writes
 * the used config ID to XML only after the client-data flag is on, which the UsedConfigId setter
 * switches on, and Load restores the ID through that same setter.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace Lanvemex.Components.Native.Vision
{
  /// <summary>
  /// Represents track-based YC-configuration for the MC attribution.
  /// </summary>
  sealed partial class McAttribTrackYcConfig : IMcAttribTrackYcConfig, IDataContract, IDataContractRef
  {
    #region Data types

    /// <summary>
    /// Holds the used config ID, which is the only configuration value written after construction;
    /// everything in data is set once by the loading constructor.
    /// </summary>
    private sealed class ConfiguredDataChanger
    {
      public int usedConfigId { get; set; } = 0;
    }

    /// <summary>
    /// Represents a whole track-YC-configuration.
    /// </summary>
    private sealed class TrackYcConfigData
    {
      // Track based
      public int trackCount = 0;
      public int ycCountPerTrack = 0;
      public int ycCountPerTrackKaW = 0;
      public int ycCountPerTrackClamp = 0;

      // YC based
      public int ycCountPerSystem = 0;
      public bool highResolution = false;

      // Config list
      public int configListId = 0;
      /// <summary>
      /// Filled by the loading constructor with one item per row returned by the systems query.
      /// </summary>
      public List<McAttribTrackYcConfigItem> configList = new List<McAttribTrackYcConfigItem>();
    }

    /// <summary>
    /// Names of the XML attributes.
    /// </summary>
    private enum CnstTrackYcConfig
    {
      /// <summary>
      /// The member names are used directly as XML attribute names by Save and parsed back by
      /// Enum.TryParse in Load, so renaming a member changes the stored format; a0 carries the used
      /// config ID and v the storage version.
      /// </summary>
      a0 = 0,
      v = 1,
    }

    #endregion


    #region Fields

    private readonly TrackYcConfigData data = new TrackYcConfigData();
    private readonly ConfiguredDataChanger pData = new ConfiguredDataChanger();

    private readonly WeakEvent pEvDataChanged = new WeakEvent();
    /// <summary>
    /// Stays false until UsedConfigId is first set or a HasClientData change is processed; it
    /// controls whether Save writes anything and whether the setter skips equal values.
    /// </summary>
    bool pEnableInvoker = false;

    #endregion


    /// <summary>
    /// Constructor.
    /// </summary>
    public McAttribTrackYcConfig()
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public McAttribTrackYcConfig(MachineDataBase aDatabase, int aTrackYcId)
    {
      // Exactly one configuration row must match the ID: no row or more than one row throws
      // ArgumentException.
      string query = GetTrackYcConfigQuery + RestrictToIdExpression + aTrackYcId;
      IEnumerable<DatabaseRecord> loadedTrackYcConfig = aDatabase.Execute(query);
      if (!loadedTrackYcConfig.Any())
        throw new ArgumentException("TrackYcConfig data for ID >" + aTrackYcId + "< could not be found.");
      if (loadedTrackYcConfig.Count() > 1)
        throw new ArgumentException("To many TrackYcConfigs for ID >" + aTrackYcId + "< found.");

      DatabaseRecord tryCfg = loadedTrackYcConfig.First();
      // read track based config
      data.trackCount = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachCountTracks);
      data.ycCountPerSystem = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachCountYcSystem);
      data.ycCountPerTrack = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachCountYcTracks);
      data.ycCountPerTrackKaW = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachCountYcTrackInMps);
      data.ycCountPerTrackClamp = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachCountYcTrackInClampDirection);
      // read YC system based config
      data.configListId = tryCfg.GetInt(CnstDbColumnName.cTrackYcConfig_MachTrackYcConfigListId);

      // Loads the list entries belonging to the configuration; an empty list throws, so configIds
      // below always has at least one element.
      string cfgListQuery = GetTrackYcConfigItemsQuery + " WHERE MachTrackYcConfigListTableId=" + data.configListId;
      IEnumerable<DatabaseRecord> cfgList = aDatabase.Execute(cfgListQuery);
      if (!cfgList.Any())
        throw new ArgumentException("TrackYcConfig list items for ID >" + data.configListId + "< could not be found.");
      int[] configIds = cfgList.Select(d => d.GetInt(CnstDbColumnName.cTrackYcConfigLists_TrackYcConfigId)).ToArray();
      // The first list entry becomes the initial used ID. It is written directly, without
      // reporting a change or enabling the invoker flag, so a freshly loaded object saves nothing.
      pData.usedConfigId = configIds[0];

      // Builds an IN filter over every listed ID, e.g. IDs 3 and 7 give "IN (3,7)"; this list is
      // never empty because of the check above.
      StringBuilder query2 = new StringBuilder();
      query2.Append(GetMachTrackYcConfigSystemsQuery);
      query2.Append(" WHERE mtycs.MachTrackYcConfigTableId IN (");
      query2.Append(string.Join(",", configIds));
      query2.Append(")");

      IEnumerable<DatabaseRecord> cfgList2 = aDatabase.Execute(query2.ToString());
      if (!cfgList2.Any())
        throw new ArgumentException("TrackYcConfig data for ID >" + aTrackYcId + "< could not be found.");

      // Collects the distinct system IDs named by the four side columns of all items, so each
      // system's track assignment is queried only once.
      HashSet<int> assignedSystemConfigId = new HashSet<int>();
      foreach (DatabaseRecord rec in cfgList2)
      {
        var configItem = new McAttribTrackYcConfigItem
        {
          YcSupportedTypesLL = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_YcTypesLeftLeftCount),
          YcSupportedTypesL = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_YcTypesLeftCount),
          YcSupportedTypesR = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_YcTypesRightCount),
          YcSupportedTypesRR = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_YcTypesRightRightCount),
          Track = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_Track),
          YcCount = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_YcCount),
          ConfigId = rec.GetInt(CnstDbColumnName.cTrackYcConfigs_MachTrackYcConfigTableId)
        };
        assignedSystemConfigId.Add(configItem.YcSupportedTypesLL);
        assignedSystemConfigId.Add(configItem.YcSupportedTypesL);
        assignedSystemConfigId.Add(configItem.YcSupportedTypesR);
        assignedSystemConfigId.Add(configItem.YcSupportedTypesRR);
        data.configList.Add(configItem);
      }

      Dictionary<int, List<int>> systemIdtoTracks = new Dictionary<int, List<int>>();

      HashSet<int> assignedTracks = new HashSet<int>();
      foreach (int configId in assignedSystemConfigId)
      {
        string systemConfigTrackQuery = GetMachTrackYcConfigSystemTrackAssignmentQuery + " WHERE MachTrackYcSystemTableId=" + configId;
        IEnumerable<DatabaseRecord> systemConfigTrackAssignments = aDatabase.Execute(systemConfigTrackQuery);
        // Add cannot hit a duplicate key because the IDs come from a HashSet; a system with no
        // assignment rows maps to an empty list.
        systemIdtoTracks.Add(configId, new List<int>(systemConfigTrackAssignments.Select(d => d.GetInt(CnstDbColumnName.cSystemAvailability_Track))));
        foreach (int track in systemIdtoTracks[configId])
          assignedTracks.Add(track);
      }

      // Every key looked up here exists because each item's four system IDs were added to the set
      // and queried above. ToArray gives each item its own array.
      foreach (McAttribTrackYcConfigItem item in data.configList)
      {
        item.YcTypesLL = systemIdtoTracks[item.YcSupportedTypesLL].ToArray();
        item.YcTypesL = systemIdtoTracks[item.YcSupportedTypesL].ToArray();
        item.YcTypesR = systemIdtoTracks[item.YcSupportedTypesR].ToArray();
        item.YcTypesRR = systemIdtoTracks[item.YcSupportedTypesRR].ToArray();
      }
    }

    public event EventHandler<EventArgs<TrackYcConfigProperties>> DataChanged
    {
      add { pEvDataChanged.Add(value); }
      remove { pEvDataChanged.Remove(value); }
    }

    #region IMcAttribTrackYcConfig Members

    public int TrackCount
    {
      get { return data.trackCount; }
    }
    public int YcCountPerTrack
    {
      get { return data.ycCountPerTrack; }
    }
    public int YcCountPerTrackKaW
    {
      get { return data.ycCountPerTrackKaW; }
    }
    public int YcCountPerTrackClamp
    {
      get { return data.ycCountPerTrackClamp; }
    }

    public int YcCountPerSystem
    {
      get { return data.ycCountPerSystem; }
    }
    public bool HighResolution
    {
      get { return data.highResolution; }
    }

    public int UsedConfigId
    {
      get { return pData.usedConfigId; }
      set
      {
        // Equal values are skipped only after the flag is on. The first assignment therefore
        // always reports and fires, even for an unchanged value: with loaded ID 5, setting 5
        // reports 5→5, then the flag change false→true; a second set of 5 returns early.
        if (pEnableInvoker)
          if (pData.usedConfigId == value)
            return;

        // Report track config change
        ReportChange(pData.usedConfigId, value, TrackYcConfigProperties.UsedConfigId);
        // The event is raised before the new value is stored in pData.
        pEvDataChanged.FireEvent(this, new EventArgs<TrackYcConfigProperties>(TrackYcConfigProperties.UsedConfigId));
        pData.usedConfigId = value;
        EnableInvoker = true;
      }
    }

    /// <summary>
    /// Switching the flag is itself reported as a HasClientData change, so undoing it can turn
    /// saving off again.
    /// </summary>
    private bool EnableInvoker
    {
      get { return pEnableInvoker; }
      set
      {
        if (pEnableInvoker == value)
          return;

        ReportChange(pEnableInvoker, value, TrackYcConfigProperties.HasClientData);
        pEvDataChanged.FireEvent(this, new EventArgs<TrackYcConfigProperties>(TrackYcConfigProperties.HasClientData));
        pEnableInvoker = value;
      }
    }

    public int[] ConfigIds
    {
      // Returns one entry per item, so an ID repeats when several items share it.
      get { return data.configList.Select(cfg => cfg.ConfigId).ToArray(); }
    }
    public IEnumerable<IMcAttribTrackYcConfigItem> GetTrackYcConfig(int configId)
    {
      // The filter is deferred and runs against the live list; an unknown ID yields an empty
      // sequence.
      return data.configList.Where(cfg => cfg.ConfigId == configId).AsEnumerable();
    }

    /// <summary>
    /// Used during reading of process-data.
    /// It transforms the actual process data back to a component of this data class. So, the whole component data and so also storage is independent from the transactions delivered by the processes. 
    /// </summary>
    public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
    {
      // A property that is not a TrackYcConfigProperties value yields null and is ignored; any
      // other enum value throws. Redo applies NewValue and undo applies OldValue, both through the
      // normal setters.
      switch ((dataTaskRef.Property as TrackYcConfigProperties?))
      {
        case null:
          break;
        case TrackYcConfigProperties.HasClientData:
          EnableInvoker = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
          break;
        case TrackYcConfigProperties.UsedConfigId:
          UsedConfigId = (processType == ProcessType.Redo) ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
          break;
        default:
          throw new InvalidOperationException();
      }
    }

    protected void ReportChange<T>(T oldValue, T newValue, System.Enum propertyId)
    {
      // Without a transaction manager, the change is not recorded, but callers still store the
      // value and raise the event.
      if (TransactionManager.Instance == null)
        // no transaction manager available, if the component is not in a DCU -> do nothing. 
        return;
      TransactionManager.Instance.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, propertyId);
    }

    #endregion



    #region IDataContract Members

    public XElement Save(IStorageSchema schema, XElement targetNode)
    {
      // The schema version selects the format. a0_2 writes nothing and returns null; v1_0 writes
      // the version and the used ID only while the flag is on; any other version throws.
      int version = schema.GetVersion(StorageVersionKey.TrackYcConfig);
      switch (version)
      {
        case (int)StorageVersion.a0_2: return null;

        case (int)StorageVersion.v1_0:
          if (pEnableInvoker)
          {
            targetNode.SetAttributeValue(CnstTrackYcConfig.v, version);
            targetNode.SetAttributeValue(CnstTrackYcConfig.a0, pData.usedConfigId);
          }
          break;
        default:
          throw new InvalidOperationException(GetType().Name + " received unsupported schema version '" + version + "'.");
      }

      // Returns null when the node ends up empty, for example with v1_0, the flag off and no
      // content added by the caller.
      if (targetNode.HasElements || targetNode.HasAttributes)
        return targetNode;
      else
        return null;
    }

    public bool Load(XElement node)
    {
      StorageVersion? version;
      // Without a v attribute nothing is read, yet the method still returns true.
      version = (StorageVersion?)node.GetEnumAttributeValue(CnstTrackYcConfig.v);
      if (version != null)
      {
        switch (version)
        {
          case StorageVersion.v1_0:
            foreach (var attr in node.Attributes())
            {
              int tmpValue;
              CnstTrackYcConfig attrName;
              // Attribute names that match no enum member are reported as warnings and skipped.
              bool b = Enum.TryParse(attr.NameAsString(), out attrName);
              if (!b)
              {
                FileReport.AddWarning(node.Name.LocalName, attr.NameAsString(), WarningType.ElementWarning);
                continue;
              }
              switch (attrName)
              {
                // The value is applied through the UsedConfigId setter, so loading records a
                // change, raises DataChanged and turns the flag on; a later save then writes it
                // back. An unparsable value is reported and leaves the ID unchanged.
                case CnstTrackYcConfig.a0:
                  //read attr
                  if (int.TryParse(attr.Value, out tmpValue))
                    UsedConfigId = tmpValue;
                  else
                    FileReport.AddError(node.Name.LocalName, attrName.ToString(), ErrorType.ReadError, true);
                  break;
                case CnstTrackYcConfig.v:
                  break;
                default:
                  FileReport.AddWarning(node.Name.LocalName, attr.NameAsString(), WarningType.ElementWarning);
                  break;
              }
            }
            break;
          default:
            // An unsupported version is reported as a read error on the v attribute, and no other
            // attribute is read.
            FileReport.AddError(node.Name.LocalName, "v", ErrorType.ReadError, true);
            break;
        }
      }
      // Problems are reported only through FileReport; the return value is true on every path.
      return true;
    }
    #endregion IDataContract Members
  }
}
