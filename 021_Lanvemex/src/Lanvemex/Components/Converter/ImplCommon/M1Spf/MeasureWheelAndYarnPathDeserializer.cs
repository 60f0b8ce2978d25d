using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     M1SPF deserialize class part of "Measurewheel and yarn path".
  ///     M1SPFデシリアライズ クラスパート "計測輪アンド糸道".
  /// </summary>
  internal sealed class MeasureWheelAndYarnPathDeserializer : SpfDeserializerPart
  {
    /// <summary>
    ///     Measure wheel and yarn path table list.
    ///     計測輪・ウヤ糸道テーブルリスト.
    /// </summary>
    private readonly List<ITableItemRefYarnMeasureWheel> _refYarnMeasureWheelItemList = new List<ITableItemRefYarnMeasureWheel>();

    /// <summary>
    ///     Yarn path table list.
    ///     ウヤ糸道テーブルリスト.
    /// </summary>
    private readonly List<ITableItemRefYarn> _refYarnItemList = new List<ITableItemRefYarn>();

    /// <summary>
    ///     Add item of Measure wheel and yarn path table.
    ///     計測輪・ウヤ糸道テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">item of Measure wheel and yarn path table 計測輪・ウヤ糸道テーブルのアイテム.</param>
    public void AddItem(ITableItemRefYarnMeasureWheel item)
    {
      if (!_refYarnMeasureWheelItemList.Contains(item))
      {
        _refYarnMeasureWheelItemList.Add(item);
      }
    }

    /// <summary>
    ///     Add item of Yarn path table.
    ///     ウヤ糸道テーブルのアイテムを追加.
    /// </summary>
    /// <param name="item">item of Yarn path table ウヤ糸道テーブルのアイテム.</param>
    public void AddItem(ITableItemRefYarn item)
    {
      if (!_refYarnItemList.Contains(item))
      {
        _refYarnItemList.Add(item);
      }
    }

    /// <summary>
    ///     List of measure wheel and yarn path table.
    ///     計測輪・ウヤ糸道テーブルリスト.
    /// </summary>
    public IEnumerable<ITableItemRefYarnMeasureWheel> RefYarnMeasureWheelItems => _refYarnMeasureWheelItemList;

    /// <summary>
    ///     List of yarn path table.
    ///     ウヤ糸道テーブルリスト.
    /// </summary>
    public IEnumerable<ITableItemRefYarn> RefYarnItems => _refYarnItemList;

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
      return true;
    }
  }
}
