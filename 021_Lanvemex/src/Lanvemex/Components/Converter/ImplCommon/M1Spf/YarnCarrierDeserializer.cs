using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     M1SPF deserialize class part of "Yarn carrier table".
  ///     M1SPFデシリアライズ クラスパート "ヤーンキャリアテーブル".
  /// </summary>
  internal sealed class YarnCarrierDeserializer : SpfDeserializerPart
  {
    /// <summary>
    /// Struct of SPF# yarn carrier list.
    /// SPF#ヤーンキャリアリスト構造体.
    /// </summary>
    private struct YarnCarrierItem
    {
      /// <summary>
      /// Yarn carrier.
      /// ヤーンキャリア.
      /// </summary>
      public string YarnCarrier;
    }

    /// <summary>
    /// Yarn carrier table list.
    /// ヤーンキャリアテーブルリスト.
    /// </summary>
    private readonly List<YarnCarrierItem> _itemList = new List<YarnCarrierItem>();

    /// <summary>
    /// Add tem of Yarn carrier table records.
    /// ヤーンキャリアテーブルレコードのアイテムを追加.
    /// </summary>
    /// <param name="yarnCarrier">Yarn carrier ヤーンキャリア.</param>
    public void AddItem(string yarnCarrier)
    {
      // Stored without checks; an entry shorter than five characters makes Serialize throw when
      // compared.
      _itemList.Add(new YarnCarrierItem
      {
        YarnCarrier = yarnCarrier
      });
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
      var yarnCarrierTable = pattern.Tables.TableOf<ITableYc>(TableKind.Yc);

      #region _YarnCarrier

      foreach (var item in _itemList)
      {
        // Substring(0, 5) throws ArgumentOutOfRangeException when an enum name is shorter than
        // five characters.
        foreach (var keyValuePair in YarnCarrierDictionary.Items)
        {
          // Enum type to String by performing Substring(0,5)(Substring(0,5)を行いEnum型からStringに変換する)
          if (keyValuePair.Value.ToString().Substring(0, 5) != item.YarnCarrier)
          {
            continue;
          }

          // Matched by the key's Key value, not by the key object itself.
          var targetItem = yarnCarrierTable.FirstOrDefault(e => e.VisionKey.Key == keyValuePair.Key.Key);

          // Both branches break, so the first name match ends the search for this item and the
          // table is left unchanged.
          if (targetItem == null || targetItem.VisionKey == Key16.Invalid || !targetItem.IsUsed)
          {
            break;
          }

          break;
        }
      }

      #endregion

      // Always true, whether or not any carrier was found.
      return true;
    }
  }
}
