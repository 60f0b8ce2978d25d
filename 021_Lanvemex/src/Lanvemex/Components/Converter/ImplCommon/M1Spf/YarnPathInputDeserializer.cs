using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  /// M1SPF deserialize class part of "YPI table".
  /// M1SPFデシリアライズ クラスパート "YPI割当テーブル".
  /// </summary>
  internal sealed class YarnPathInputDeserializer : SpfDeserializerPart
  {
    /// <summary>
    /// Yarn path input item list.
    /// ウヤ入力点アイテムリスト.
    /// </summary>
    private readonly List<ITableItemRefYpi> _itemList;

    /// <summary>
    /// Constructor.
    /// コンストラクタ.
    /// </summary>
    public YarnPathInputDeserializer()
    {
      // Starts empty; Serialize with no added items leaves the table unchanged.
      _itemList = new List<ITableItemRefYpi>();
    }

    /// <summary>
    /// Add item of YDI assignment table.
    /// YDI割当テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">Yarn path input table item ウヤ入力点テーブルのアイテム.</param>
    public void AddItem(ITableItemRefYpi item)
    {
      // No duplicate check; repeated items are processed again.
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
      var yarnPathInputTableRef = pattern.TableYpi;

      // Fill table data in file M1SPF(ファイルM1SPFのテーブルのデータを埋める)
      foreach (var item in _itemList)
      {
        // Items are matched by design region key; ones with no table entry are skipped.
        var targetItem = yarnPathInputTableRef.FirstOrDefault(i => i.DesignRegionDataKey == item.DesignRegionDataKey);
        if (targetItem == null)
        {
          continue;
        }

        // Entries with an invalid or unknown shift key get no per-region nodes.
        if (targetItem.NodeYarnPathInputShiftKey == SpfTableKeys.InvalidShift ||
            targetItem.NodeYarnPathInputShiftKey == SpfTableKeys.Unknown)
        {
          continue;
        }

        foreach (var region in designRegions)
        {
          // Shift of design region for to compare with design region data referenced by "Yarn path input table"(ウヤ入力点テーブルが参照しているデザインリージョンデータとを比較するデザインリージョンのシフト)
          var nodeItem = targetItem.Nodes.FirstOrDefault(i => i.RegionKey.Key == region.Key.Key);
          if (nodeItem != null)
          {
            item.AddNode(nodeItem);

            continue;
          }

          // A missing region gets a new node, added to the table after its value is copied into
          // the item.
          nodeItem = targetItem.CreateNode(region.Key);
          item.AddNode(nodeItem);

          targetItem.AddNode(nodeItem);
        } // var region
      } // var item

      // Always true; skipped items are not errors.
      return true;
    }
  }
}
