using System.Linq;

using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  /// M1SPF deserialize class part of "YDI assignment table".
  /// M1SPFデシリアライズ クラスパート "YDI割当テーブル".
  /// </summary>
  internal sealed class YdiAssignmentDeserializer : SpfDeserializerPart
  {
    /// <summary>
    /// YarnCarrierDynamicData record of item list.
    /// YarnCarrierDynamicDataのレコードのアイテムリスト.
    /// </summary>
    private readonly System.Collections.Generic.List<ITableItemYdiRw> _itemList = new System.Collections.Generic.List<ITableItemYdiRw>();

    /// <summary>
    /// Add item of YDI assignment table.
    /// YDI割当テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">YarnCarrierDynamicData record of item YarnCarrierDynamicDataのレコードのアイテム.</param>
    public void AddItem(ITableItemYdiRw item)
    {
      _itemList.Add(item);
    }

    /// <summary>
    /// Insert data to Pattern data.(Implementation of Template Method)
    /// パターンデータにデータを挿入する.(テンプレートメソッドの実装)
    /// </summary>
    /// <param name="pattern">Pattern data パターンデータ.</param>
    /// <param name="designRegions">Design region data of array  デザインリージョンデータ配列.</param>
    /// <returns>Processing results. 処理結果.</returns>
    public override bool Serialize(IPatternData pattern, IDesignRegionData[] designRegions)
    {
      var dynamicDataSettingTable = pattern.Tables.TableOf<ITableYdi>(TableKind.Ydi);
      var wasAdded = false;

      #region _YarnCarrierDynamicData（static catalog）

      // Items are matched through YarnCarrierKey; ones without an enabled entry are skipped.
      foreach (var item in _itemList)
      {
        var targetItem = dynamicDataSettingTable.FirstOrDefault(i => i.YarnCarrierKey.Key == item.YarnCarrierKey.Key);

        if (targetItem != null && targetItem.IsUsed)
        {
          // The new row uses the table entry's key, and the imported package values are copied
          // onto it.
          var newItem = dynamicDataSettingTable.CreateItem(targetItem.YarnCarrierKey);

          newItem.CamLadingStitchPacage = item.CamLadingStitchPacage;
          newItem.CarStitchPackageOne = item.CarStitchPackageOne;
          newItem.CarStitchPackageTwo = item.CarStitchPackageTwo;
          newItem.FeedYarnPackage = item.FeedYarnPackage;
          newItem.WarmWaterTemperaturePackage = item.WarmWaterTemperaturePackage;

          // These keys come from ITableItemYc, not ITableItemYci; waste and plain carriers keep
          // the yarn key from CreateItem.
          if (!(targetItem.YarnCarrierKey == SpfTableKeys.WasteYarnCarrierKey || targetItem.YarnCarrierKey == SpfTableKeys.PlainYarnCarrierKey))
          {
            newItem.YarnKey = item.YarnKey;
          }

          dynamicDataSettingTable.Set(newItem);
          wasAdded = true;
        }

        // wasAdded stays true once set, so indexes are rebuilt after each remaining item.
        if (wasAdded)
        {
          // Update Index
          dynamicDataSettingTable.Sort();
        }
      } // var item

      #endregion

      // Always true, whatever was inserted.
      return true;
    }
  }
}
