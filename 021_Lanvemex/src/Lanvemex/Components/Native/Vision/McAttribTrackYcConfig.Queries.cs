namespace Lanvemex.Components.Native.Vision
{
  /// <summary>
  /// The machine database's track yarn carrier configuration as the configuration reads it: its
  /// queries (the filters and values are appended by the reader), the columns it reads, and the
  /// schema versions it is stored in. The tables' layout: a configuration
  /// (MachTrackYcConfig, by Id) names a list (MachTrackYcConfigList) of configurations, each with
  /// its yarn carrier systems per track (MachTrackYcConfigSystem), whose supported types are
  /// systems available on tracks (MachTrackYcSystemAvailability).
  /// </summary>
  sealed partial class McAttribTrackYcConfig
  {
    private const string GetTrackYcConfigQuery = "SELECT * FROM MachTrackYcConfig";

    private const string RestrictToIdExpression = " WHERE Id=";

    private const string GetTrackYcConfigItemsQuery = "SELECT * FROM MachTrackYcConfigList";

    private const string GetMachTrackYcConfigSystemsQuery = "SELECT * FROM MachTrackYcConfigSystem mtycs";

    private const string GetMachTrackYcConfigSystemTrackAssignmentQuery = "SELECT * FROM MachTrackYcSystemAvailability";

    /// <summary>
    /// The columns read, each named by the part after its table prefix.
    /// </summary>
    private static class CnstDbColumnName
    {
      public const string cTrackYcConfig_MachCountTracks = "MachCountTracks";
      public const string cTrackYcConfig_MachCountYcSystem = "MachCountYcSystem";
      public const string cTrackYcConfig_MachCountYcTracks = "MachCountYcTracks";
      public const string cTrackYcConfig_MachCountYcTrackInMps = "MachCountYcTrackInMps";
      public const string cTrackYcConfig_MachCountYcTrackInClampDirection = "MachCountYcTrackInClampDirection";
      public const string cTrackYcConfig_MachTrackYcConfigListId = "MachTrackYcConfigListId";
      public const string cTrackYcConfigLists_TrackYcConfigId = "TrackYcConfigId";
      public const string cTrackYcConfigs_YcTypesLeftLeftCount = "YcTypesLeftLeftCount";
      public const string cTrackYcConfigs_YcTypesLeftCount = "YcTypesLeftCount";
      public const string cTrackYcConfigs_YcTypesRightCount = "YcTypesRightCount";
      public const string cTrackYcConfigs_YcTypesRightRightCount = "YcTypesRightRightCount";
      public const string cTrackYcConfigs_Track = "Track";
      public const string cTrackYcConfigs_YcCount = "YcCount";
      public const string cTrackYcConfigs_MachTrackYcConfigTableId = "MachTrackYcConfigTableId";
      public const string cSystemAvailability_Track = "Track";
    }

    /// <summary>
    /// The storage schema's entry for this configuration.
    /// </summary>
    private enum StorageVersionKey
    {
      TrackYcConfig
    }

    /// <summary>
    /// The versions it is stored in: a0.2 stores nothing, 1.0 the client's selection.
    /// </summary>
    private enum StorageVersion
    {
      a0_2 = 0,
      v1_0 = 1,
    }
  }
}
