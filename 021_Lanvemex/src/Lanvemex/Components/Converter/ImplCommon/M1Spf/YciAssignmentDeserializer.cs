using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     M1SPF deserialize class part of "YCI assignment table".
  ///     M1SPFデシリアライズ クラスパート "YCI割当テーブル".
  /// </summary>
  internal sealed class YciAssignmentDeserializer : SpfDeserializerPart
  {
    /// <summary>
    /// YarnCarrierInitialData record item list.
    /// YarnCarrierInitialDataのレコードアイテムリスト.
    /// </summary>
    private readonly List<ITableItemYciRw> _itemList = new List<ITableItemYciRw>();

    /// <summary>
    /// Add item of YCI assignment table.
    /// YCI割当テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">YarnCarrierInitialData record item YarnCarrierInitialDataのレコードのアイテム.</param>
    public void AddItem(ITableItemYciRw item)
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
      var yarnCarrierInitialDataSettingTable = pattern.Tables.TableOf<ITableYci>(TableKind.Yci);
      var wasAdded = false;

      #region _YarnCarrierInitialData

      // Items whose carrier key has no enabled table entry are skipped.
      foreach (var item in _itemList)
      {
        var targetItem = yarnCarrierInitialDataSettingTable.FirstOrDefault(i => i.YarnCarrierKey.Key == item.YarnCarrierKey.Key);

        if (targetItem != null && targetItem.IsUsed)
        {
          // A fresh row is created from the table's own key, not the imported one, then filled
          // with the imported values.
          var newItem = yarnCarrierInitialDataSettingTable.CreateItem(targetItem.YarnCarrierKey);

          newItem.SpecialColorSequenceSize = item.SpecialColorSequenceSize;
          newItem.YarnReservoirSize = item.YarnReservoirSize;
          newItem.YarnReservoirCapacity = item.YarnReservoirCapacity;
          newItem.MaximumYarnReservoirRings = item.MaximumYarnReservoirRings;
          newItem.MaximumYarnReservoirDiameter = item.MaximumYarnReservoirDiameter;
          newItem.MaximumYarnReservoirDiameterAtMinimumLength = item.MaximumYarnReservoirDiameterAtMinimumLength;
          newItem.DefaultBoost = item.DefaultBoost;
          newItem.DefaultSpernrate = item.DefaultSpernrate;
          newItem.SpernInterval = item.SpernInterval;

          // Waste and plain carriers keep the yarn key from CreateItem; only other carriers take
          // the imported one.
          if (!(targetItem.YarnCarrierKey == SpfTableKeys.WasteYarnCarrierKey || targetItem.YarnCarrierKey == SpfTableKeys.PlainYarnCarrierKey))
          {
            newItem.YarnKey = item.YarnKey;
          }

          yarnCarrierInitialDataSettingTable.Set(newItem);
          wasAdded = true;
        }

        // wasAdded is never reset, so after the first insert the indexes are rebuilt after every
        // later item too.
        if (wasAdded)
        {
          // Update Index
          yarnCarrierInitialDataSettingTable.Sort();
        }
      } // var item

      #endregion

      // Always true, even if nothing was inserted.
      return true;
    }
  }
}
