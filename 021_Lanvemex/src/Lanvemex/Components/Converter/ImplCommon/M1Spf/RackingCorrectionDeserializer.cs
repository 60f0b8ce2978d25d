using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     M1SPF deserialize class of "Racking correction table".
  ///     M1SPFデシリアライズ クラスパート "ラッキング補正テーブル".
  /// </summary>
  internal sealed class RackingCorrectionDeserializer : SpfDeserializerPart
  {
    /// <summary>
    ///     Racking correction table item list.
    ///     ラッキング補正テーブルアイテムリスト.
    /// </summary>
    private readonly System.Collections.Generic.List<ITableItemRefRackingCorrection> _itemList = new System.Collections.Generic.List<ITableItemRefRackingCorrection>();

    /// <summary>
    ///     Add item of Racking correction table.
    ///     ラッキング補正テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">Racking correction table item ラッキング補正テーブルのアイテム.</param>
    public void AddItem(ITableItemRefRackingCorrection item)
    {
      _itemList.Add(item);
    }

    /// <summary>
    ///     Insert data to Pattern data.(Implementation of Template Method)
    ///     パターンデータにデータを挿入する.(テンプレートメソッドの実装)
    /// </summary>
    /// <param name="pattern">Pattern data パターンデータ.</param>
    /// <param name="designRegions">Design region data of array  デザインリージョンデータ配列.</param>
    /// <returns>Processing results. 処理結果.</returns>
    public override bool Serialize(IPatternData pattern, IDesignRegionData[] designRegions)
    {
      Debug.Assert(pattern != null, "Pattern is null");
      // Reference table looked up once and matched against each collected item by design region
      // key.
      var rackingCorrectionTableRef = pattern.TableRackingCorrection;

      // Fill data of table in file M1SPF(ファイルM1SPFのテーブルのデータを埋める)
      foreach (var item in _itemList)
      {
        var targetItem = rackingCorrectionTableRef.FirstOrDefault(i => i.DesignRegionDataKey == item.DesignRegionDataKey);
        // Items with no matching table entry are skipped, not added.
        if (targetItem == null)
        {
          continue;
        }

        // Entries whose shift key is invalid or unknown get no per-region values.
        if (targetItem.RackingCorrectionShiftKey == SpfTableKeys.InvalidShift ||
            targetItem.RackingCorrectionShiftKey == SpfTableKeys.Unknown)
        {
          continue;
        }

        // Shift of design region for to compare with design region data referenced by "Racking correction table"(ラッキング補正テーブルが参照しているデザインリージョンデータとを比較するデザインリージョンのシフト)
        foreach (var region in designRegions)
        {
          // Reuse the existing node for this region so its value is shared, not recreated.
          var nodeItem = targetItem.Nodes.FirstOrDefault(i => i.RegionKey.Key == region.Key.Key);
          if (nodeItem != null)
          {
            item.AddNode(nodeItem);

            continue;
          }

          // A missing region gets a new node, and its value goes into both the item and the table
          // entry, so the next pass finds it.
          nodeItem = targetItem.CreateNode(region.Key);
          item.AddNode(nodeItem);

          targetItem.AddNode(nodeItem);
        } // var region
      } // var item

      // Always true; skipped items do not count as failures.
      return true;
    }
  }
}
