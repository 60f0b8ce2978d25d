using System.Diagnostics;
using System.Linq;

using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     M1SPF deserialize class part of "Take down assist table".
  ///     M1SPFデシリアライズ クラスパート "テークダウン補助テーブル".
  /// </summary>
  internal sealed class TakeDownAuxiliaryDeserializer : SpfDeserializerPart
  {
    /// <summary>
    ///     Take down assist table item list.
    ///     テークダウン補助テーブルアイテムリスト.
    /// </summary>
    private readonly System.Collections.Generic.List<ITableItemRefTakeDownAuxiliary> _itemList = new System.Collections.Generic.List<ITableItemRefTakeDownAuxiliary>();

    /// <summary>
    ///     Add item of Take down assist table.
    ///     テークダウン補助テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">Take down assist table item テークダウン補助テーブルのアイテム.</param>
    public void AddItem(ITableItemRefTakeDownAuxiliary item)
    {
      // No duplicate check; each copy is processed in Serialize.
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
      var takeDownAssistTableRef = pattern.TableTakeDownAuxiliary;

      // Fill data of table in file M1SPF(ファイルM1SPFのテーブルのデータを埋める)
      foreach (var item in _itemList)
      {
        // Items are matched by design region key; ones with no matching entry are skipped.
        var targetItem = takeDownAssistTableRef.FirstOrDefault(i => i.DesignRegionDataKey == item.DesignRegionDataKey);
        if (targetItem == null)
        {
          continue;
        }

        // The shift check reads RackingCorrectionShiftKey against this table's InvalidShift and
        // Unknown constants.
        if (targetItem.RackingCorrectionShiftKey == SpfTableKeys.InvalidShift ||
            targetItem.RackingCorrectionShiftKey == SpfTableKeys.Unknown)
        {
          continue;
        }

        // Shift of design region for to compare with design region data referenced by "Take down assist table"(テークダウン補助テーブルが参照しているデザインリージョンデータとを比較するデザインリージョンのシフト)
        foreach (var region in designRegions)
        {
          // Reuse the existing node for this region so no second node is made for it.
          var nodeItem = targetItem.Nodes.FirstOrDefault(i => i.RegionKey.Key == region.Key.Key);
          if (nodeItem != null)
          {
            item.AddNode(nodeItem);

            continue;
          }

          // A missing region gets a new node, and its value goes into both the item and the table
          // entry, so each region ends with one node.
          nodeItem = targetItem.CreateNode(region.Key);
          item.AddNode(nodeItem);

          targetItem.AddNode(nodeItem);
        } // var region
      } // var item

      // Always true; skipped entries are not reported.
      return true;
    }
  }
}
