/*
 * Kinds of row range mark, each stored in one byte. Values run from CustomerDefined 0 to Def 18,
 * so None is 10 and not the default 0.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRowRangeMarkType : byte {
    CustomerDefined,
    SystemNumber,
    ElasticYarn,
    ProtectionYarn,
    Transfer,
    BeforeStartYarnCarrier,
    BeforeStartYarnCarrierLeft,
    FastBindOff,
    Doubling,
    GroupItem,
    None,
    Comment,
    Technique,
    StitchList,
    Ink,
    Empty,
    Zva3,
    Header,
    Def,
  }
}
