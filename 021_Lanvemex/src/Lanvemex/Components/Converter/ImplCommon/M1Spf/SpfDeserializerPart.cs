using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     Base Class of M1SPF デシリアライズ クラスの基底クラス.
  /// </summary>
  internal abstract class SpfDeserializerPart
  {
    /// <summary>
    ///     Serialize.(Template Method)
    ///     パターンデータにデータを挿入する.(テンプレートメソッド)
    /// </summary>
    /// <param name="pattern">Pattern data パターンデータ.</param>
    /// <param name="designRegions">Design region data of array  デザインリージョンデータ配列.</param>
    /// <returns>Processing results. 処理結果.</returns>
    public abstract bool Serialize(IPatternData pattern, IDesignRegionData[] designRegions);
  }
}
