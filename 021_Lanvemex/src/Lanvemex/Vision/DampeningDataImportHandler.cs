/*
 * Parses a text stream of setup data into per-table edit objects, and then checks those objects.
 * Import groups the stream's lines into blocks and hands each block to one Analysis method, chosen
 * by marker tests. Each Analysis method builds rows for one TableKind and stores its edit in the
 * shared _tableEdits dictionary. Values that fail to parse are recorded in _evidenceMessages and
 * do not stop the import. Three of the methods also write into the BackerKind edit, which Import
 * creates before any block is parsed, so they only work inside Import. IsValidAll then validates
 * the collected edits against the pattern data and the regions.
 */
namespace Lanvemex.Vision
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using Lanvemex.Components.Business.Importers;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Pattern;
	using Lanvemex.Components.Data.PatternData.State;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;

	/// <summary>
	/// インポートした当て物の生成関係データの解析 (共通処理)
	/// </summary>
	internal abstract class SewingToolImportHandler
	{
		/// <summary>
		/// テーブルデータ
		/// </summary>
		protected readonly ITableData _tableData;

		/// <summary>
		/// パターンデータ
		/// </summary>
		protected IPatternData _patternData;

		/// <summary>
		/// 編集に使用するデータのセット
		/// </summary>
		protected readonly Dictionary<TableKind, TableEdit> _tableEdits = new Dictionary<TableKind, TableEdit>();

		/// <summary>
		/// 解析時のメッセージ
		/// </summary>
		protected readonly List<IEvidenceMessageBase> _evidenceMessages = new List<IEvidenceMessageBase>();

		/// <summary>
		/// インスタンスを初期化する。
		/// </summary>
		protected SewingToolImportHandler()
		{
			// Only the table source is set here; _patternData stays unset until the derived
			// constructor assigns it.
			_tableData = DependencyInjectionFactory.GetInstance<ITableData>();
		}

		/// <summary>
		/// データを取得できたかどうか
		/// </summary>
		public TableKind[] TableKindCan => BPL.J(_tableEdits).ToArray();

		/// <summary>
		/// 解析時のメッセージの取得
		/// </summary>
		public IEnumerable<IEvidenceMessageBase> EvidenceMessage => _evidenceMessages;

		/// <summary>
		/// 当て物の設定データのインポート
		/// </summary>
		/// <remarks>
		/// データ置き換えではない。
		/// </remarks>
		/// <param name="stream">入力ストリーム</param>
		/// <returns>インポートの結果</returns>
		public abstract ImportSetupResult Import(Stream stream);

		/// <summary>
		/// 必要な設定データがすべて揃っているかどうか
		/// </summary>
		/// <param name="needTableKinds">必要なデータの種別</param>
		/// <param name="regions">領域</param>
		/// <returns>すべて揃っていれば <c>TRUE</c></returns>
		public bool IsValidAll(IEnumerable<TableKind> needTableKinds, IDesignRegionData[] regions)
		{
			// needTableKinds is materialized once because it is both iterated in the loop and
			// passed whole to the BackerKind check.
			TableKind[] needKinds = needTableKinds.ToArray();

			// A one-element array holding default(TableKind) is appended, so the enum's zero value
			// is also checked whenever it has an edit. A kind listed twice is simply validated
			// twice.
			foreach (TableKind kind in Enumerable.Concat(needKinds, new TableKind[1]))
			{
				// Kinds with no collected edit are passed over, so only edits that Import actually
				// produced can make the result false.
				if (_tableEdits.ContainsKey(kind))
				{
					switch (kind)
					{
						case TableKind.BackerKind:
							// The BackerKind edit needs the full list of needed kinds for its own
							// check, so it is cast to its concrete type; Import always stores a
							// BackerKindTableEdit under this key.
							if (!((BackerKindTableEdit)_tableEdits[kind]).IsValid(_patternData, regions, needKinds))
							{
								return false;
							}
							continue;
						default:
							if (!_tableEdits[kind].IsValid(_patternData, regions))
							{
								return false;
							}
							continue;
					}
				}
			}
			// Reached when every collected edit among the checked kinds passed, including when
			// none was collected at all.
			return true;
		}
	}

	/// <summary>
	/// 当て物の設定データのインポート
	/// </summary>
	internal sealed class DampeningDataImportHandler : SewingToolImportHandler
	{
		/// <summary>
		/// インスタンスを初期化する。
		/// </summary>
		/// <param name="patternData">パターンデータ</param>
		public DampeningDataImportHandler(IPatternData patternData)
		{
			_patternData = patternData;
		}

		#region 設定ファイルの解析

		/// <summary>
		/// 押さえ
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisYoute(IEnumerable<string> lines)
		{
			// Matching lines are read in pairs. The first creates a row and fills the outer and
			// inner limit lengths; the second fills the waist length and width and commits the
			// row. item carries the half-built row between the two lines.
			YouteTableEdit youteTableEdit = new YouteTableEdit();
			ITableYci youteMainTable = _tableData.TableOf<ITableYci>(TableKind.Youte);
			ITableItemYciRw item = null;

			foreach (string line in lines)
			{
				// Lines whose vs[0] fails the section marker test are skipped, and the pairing
				// below counts only the lines that pass.
				string[] vs = JHY.J(line, AXR.J(HUJ.J(68576)));
				if (!BTR.WH(vs[0], HUJ.J(77193)))
				{
					continue;
				}
				bool num = item == null;
				if (num)
				{
					Key16 key = IQV.J(EAY.J(vs[1], 1, 4));
					// A zero key leaves item null, so the next matching line is treated again as
					// the first of a pair, not as its second half.
					if (key.Key != 0)
					{
						item = youteMainTable.CreateItem();
						MGT.J(item, TAL.J(ZJR.J(item), (ushort)CUJ.J(88644), key.Key));
						string[] vs2 = JHY.J(QVY.J(vs[2], 4), AXR.J(HUJ.J(19863)));
						// Values are stored as parsed with no scaling, unlike the other sections.
						// A value that fails to parse leaves the field as CreateItem set it.
						if (short.TryParse(vs2[0], out var result))
						{
							item.BackerLimitOutLength = result;
						}
						if (short.TryParse(vs2[1], out var result2))
						{
							item.BackerLimitInLength = result2;
						}
					}
				}
				else
				{
					string[] vs3 = JHY.J(QVY.J(vs[2], 4), AXR.J(HUJ.J(19863)));
					if (short.TryParse(vs3[0], out var result3))
					{
						item.BackerLimitInWaistLength = result3;
					}
					if (short.TryParse(vs3[1], out var result4))
					{
						item.KnockouterYoukiWidth = result4;
					}
					youteTableEdit.EditItem(item);
					item = null;
				}
			}
			// Registered even when no pair was completed, so a Youte block always produces an
			// entry; a first line left without its partner at the end is dropped.
			_tableEdits[TableKind.Youte] = youteTableEdit;
		}

		/// <summary>
		/// 折り返し
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisOrikaesiMawari(IEnumerable<string> lines)
		{
			OrikaesiMawariTableEdit orikaesiMawariTableEdit = new OrikaesiMawariTableEdit();
			ITableRefReclaiming reclaiMingTable = _tableData.TableOfRef<ITableRefReclaiming>(TableKind.OrikaesiMawari);

			foreach (string item in lines)
			{
				string text = item;
				// Only lines whose vs[0] passes the marker test are rows; for them vs[1] gives the
				// key and vs[2] the value.
				string[] vs = JHY.J(text, AXR.J(HUJ.J(69134)));
				if (!BTR.WH(vs[0], HUJ.J(77198)))
				{
					continue;
				}
				if (ZSS.J(QVY.J(vs[1], 1), out ushort result))
				{
					ITableItemRefReclaiming reclaimingTableItem = reclaiMingTable.CreateItem();
					reclaimingTableItem.Key1 = result;
					// A bad value records the whole line as evidence and skips the row, so the
					// created item is never added.
					if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.OrikaesiMawari.ToString(), text));
						continue;
					}
					// The value is kept in hundredths and truncated toward zero by the cast: 1.25
					// gives 125 and 1.239 gives 123.
					NAL.J(ZAL.J(reclaimingTableItem), (short)(result2 * 100.0));
					orikaesiMawariTableEdit.AddItem(reclaimingTableItem);
					// The edit is registered only once a row is added, so a block with no usable
					// row leaves no OrikaesiMawari entry in _tableEdits.
					_tableEdits[TableKind.OrikaesiMawari] = orikaesiMawariTableEdit;
				}
			}
		}

		/// <summary>
		/// 股下、裾
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisKendouShitaNosouKyo(IEnumerable<string> lines)
		{
			KendouShitaNosouKyoTableEdit kendouShitaNosouKyoTableEdit = new KendouShitaNosouKyoTableEdit();
			// Relies on Import having stored the BackerKind edit first; outside Import this
			// dictionary lookup throws KeyNotFoundException.
			BackerKindTableEdit backerKindTableEdit = (BackerKindTableEdit)_tableEdits[TableKind.BackerKind];
			ITableRefStitchLengthSecond stitchLengthSecondTable = _tableData.TableOfRef<ITableRefStitchLengthSecond>(TableKind.KendouShitaNosouKyo);

			foreach (string item in lines)
			{
				string text = item;
				string[] vs = JHY.J(text, AXR.J(HUJ.J(69134)));
				// The test is inverted here: lines that fail the marker test are table rows, and
				// the marker line instead carries the lower stitch length for the BackerKind edit.
				if (!BTR.WH(vs[0], HUJ.J(77205)))
				{
					// Rows whose key does not parse are skipped without any evidence message.
					if (!ZSS.J(QVY.J(vs[1], 1), out ushort result))
					{
						continue;
					}
					ITableItemRefStitchLengthSecond stitchLengthSecondTableItem = stitchLengthSecondTable.CreateItem();
					stitchLengthSecondTableItem.Key1 = result;
					if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.KendouShitaNosouKyo.ToString(), text));
						continue;
					}
					// Hundredths again, so 0.5 gives 50.
					short backerStitchLength = (short)(result2 * 100.0);
					SAL.J(LAL.J(stitchLengthSecondTableItem), backerStitchLength);
					kendouShitaNosouKyoTableEdit.AddItem(stitchLengthSecondTableItem);
					_tableEdits[TableKind.KendouShitaNosouKyo] = kendouShitaNosouKyoTableEdit;
					continue;
				}
				if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result3))
				{
					// A failure on the marker line is labelled with the marker string, not with
					// the TableKind name used for row failures.
					_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77205), text));
					continue;
				}
				// Each marker line overwrites this value, so the last valid one in the block wins.
				backerKindTableEdit.BackerStitchLengthLower = (short)(result3 * 100.0);
			}
		}

		/// <summary>
		/// 将棒
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisShoubou(IEnumerable<string> lines)
		{
			ShoubouTableEdit shoubouTableEdit = new ShoubouTableEdit();
			// Same layout as the previous section: lines failing the marker test are rows, and the
			// marker line feeds the BackerKind edit.
			BackerKindTableEdit backerKindTableEdit = (BackerKindTableEdit)_tableEdits[TableKind.BackerKind];

			foreach (string item in lines)
			{
				string text = item;
				string[] vs = JHY.J(text, AXR.J(HUJ.J(69134)));
				if (!BTR.WH(vs[0], HUJ.J(77214)))
				{
					if (!ZSS.J(QVY.J(vs[1], 1), out ushort result))
					{
						continue;
					}
					if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.Shoubou.ToString(), text));
						continue;
					}
					// Rows are kept in tenths as ushort, so 2.5 becomes 25. The marker value
					// passed to KAL.J below is scaled by 100 instead, so 2.5 there becomes 250.
					shoubouTableEdit.AddItem(result, (ushort)(result2 * 10.0), string.Empty);
					_tableEdits[TableKind.Shoubou] = shoubouTableEdit;
				}
				else if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result3))
				{
					_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77214), text));
				}
				else
				{
					KAL.J(backerKindTableEdit, (short)(result3 * 100.0));
				}
			}
		}

		/// <summary>
		/// 押さえ溝
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisYouteMizo(IEnumerable<string> lines)
		{
			YouteMizoTableEdit youteMizoTableEdit = new YouteMizoTableEdit();
			// There is no marker test here: every line whose vs[1] yields a key becomes a row.
			ITableYdi youteMizoMasterTable = _tableData.TableOf<ITableYdi>(TableKind.YouteMizo);

			foreach (string item in lines)
			{
				string text = item;
				string[] vs = JHY.J(text, AXR.J(HUJ.J(69134)));
				if (!ZSS.J(QVY.J(vs[1], 1), out ushort result))
				{
					continue;
				}
				ITableItemYdiRw youteMizoMasterTableItem = youteMizoMasterTable.CreateItem();
				MGT.J(youteMizoMasterTableItem, OAL.J(ZJR.J(youteMizoMasterTableItem), (ushort)CUJ.J(88852), result));
				string[] vs2 = JHY.J(vs[2], AXR.J(HUJ.J(19863)));
				// vs[2] must split into exactly two depths (outer, inner); anything else records
				// evidence and drops the row.
				if (vs2.Length != 2)
				{
					_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.YouteMizo.ToString(), text));
					continue;
				}
				// Each depth is kept in tenths, so 1.5 gives 15. A depth that fails to parse is
				// left as created, but the row is still added.
				if (RFF.J(vs2[0], System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
				{
					youteMizoMasterTableItem.DepthOut = (ushort)(result2 * 10.0);
				}
				if (RFF.J(vs2[1], System.Globalization.NumberStyles.Float, RCY.J(), out var result3))
				{
					youteMizoMasterTableItem.DepthIn = (ushort)(result3 * 10.0);
				}
				youteMizoTableEdit.AddItem(youteMizoMasterTableItem);
				_tableEdits[TableKind.YouteMizo] = youteMizoTableEdit;
			}
		}

		/// <summary>
		/// 送り速度
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisSpeed(IEnumerable<string> lines)
		{
			// Three marker lines set fields on the shared BackerKind edit, and every other line is
			// a speed row. This method needs the BackerKind entry that Import creates.
			BackerKindTableEdit backerKindTableEdit = (BackerKindTableEdit)_tableEdits[TableKind.BackerKind];
			ShinsokuTableEdit okuriSpeedTableEdit = new ShinsokuTableEdit();
			ITableRefCarriageSpeed carriageSpeedTable = _tableData.TableOfRef<ITableRefCarriageSpeed>(TableKind.OkuriSpeed);

			foreach (string item in lines)
			{
				string text = item;
				string[] vs = JHY.J(text, AXR.J(HUJ.J(69134)));
				if (BTR.WH(vs[0], HUJ.J(77221)))
				{
					if (!RFF.J(ZFF.J(vs[1]), System.Globalization.NumberStyles.Float, RCY.J(), out var result))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77221), text));
						continue;
					}
					// Speeds are kept in tenths, so 12.5 gives 125. A later line with the same
					// marker overwrites an earlier one.
					backerKindTableEdit.Low = (ushort)(result * 10.0);
				}
				else if (BTR.WH(vs[0], HUJ.J(77232)))
				{
					if (!RFF.J(ZFF.J(vs[1]), System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77221), text));
						continue;
					}
					backerKindTableEdit.High = (ushort)(result2 * 10.0);
				}
				else if (BTR.WH(vs[0], HUJ.J(77243)))
				{
					// This marker's vs[1] holds two values, and each half is parsed on its own. A
					// bad half records evidence while the other half is still stored.
					string[] array = JHY.J(vs[1], AXR.J(HUJ.J(12379)));
					if (array.Length != 2)
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77243), text));
						continue;
					}
					if (!RFF.J(ZFF.J(array[0]), System.Globalization.NumberStyles.Float, RCY.J(), out var result3))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77243), text));
					}
					else
					{
						backerKindTableEdit.InitialMgOf7D = (ushort)(result3 * 10.0);
					}
					if (!ZSS.J(ZFF.J(array[1]), out ushort result4))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(HUJ.J(77243), text));
					}
					else
					{
						backerKindTableEdit.FabricUpNeedleCount = result4;
					}
				}
				else
				{
					if (!ZSS.J(QVY.J(vs[1], 1), out ushort result5))
					{
						continue;
					}
					if (!RFF.J(ZFF.J(vs[2]), System.Globalization.NumberStyles.Float, RCY.J(), out var result6))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.OkuriSpeed.ToString(), text));
						continue;
					}
					ITableItemRefCarriageSpeed carriageSpeedItem = carriageSpeedTable.CreateItem();
					// Each speed row takes the next IK from the table before its key and speed are
					// set.
					carriageSpeedItem.IK = carriageSpeedTable.GetNextIk();
					carriageSpeedItem.Key1 = result5;
					WVL.J(HVL.J(carriageSpeedItem), (ushort)(result6 * 10.0));
					okuriSpeedTableEdit.AddItem(carriageSpeedItem);
					_tableEdits[TableKind.OkuriSpeed] = okuriSpeedTableEdit;
				}
			}
		}

		/// <summary>
		/// 捨返し上
		/// </summary>
		/// <remarks>単体</remarks>
		/// <param name="lines">データ</param>
		private void AnalysisSutegaeshiJou(IEnumerable<string> lines)
		{
			SutegaeshiJouTableEdit sutegaeshiJouTableEdit = new SutegaeshiJouTableEdit();
			ITableRefTakeDownMain sutegaeshiMainTable = _tableData.TableOfRef<ITableRefTakeDownMain>(TableKind.SutegaeshiJou);
			// item and item2 hold the main and auxiliary rows of the group being read. They
			// persist across lines until a closing line commits the main row.
			ITableItemRefTakeDownMain item = null;
			ITableRefTakeDownAuxiliary sutegaeshiAuxTable = _tableData.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.SutegaeshiJou);
			ITableItemRefTakeDownAuxiliary item2 = null;
			bool needAux = false;
			foreach (string item3 in lines)
			{
				// Here the marker test is applied to the whole line, not to a field.
				if (!BTR.WH(item3, HUJ.J(77254)))
				{
					continue;
				}
				string[] vs = WDL.J(item3, AXR.J(HUJ.J(178)), 3);
				// A three-part line carries one field: vs[0] is a running index, vs[1] the value,
				// and vs[2] text used only by field 12.
				if (vs.Length == 3)
				{
					if (!int.TryParse(vs[0], out var result))
					{
						_evidenceMessages.Add(new ImportEvidenceMessage(TableKind.SutegaeshiJou.ToString(), item3));
						continue;
					}
					if (item == null)
					{
						// The group key comes from the first index seen, as index / 2 + 1. Index 6
						// gives key 4, and index 0 or 1 gives key 1.
						ushort key = (ushort)(result / 2 + 1);
						item = sutegaeshiMainTable.CreateItem();
						item.IK = sutegaeshiMainTable.GetNextIk();
						item.Key1 = key;
						item2 = sutegaeshiAuxTable.CreateItem();
						item2.IK = sutegaeshiMainTable.GetNextIk();
					}
					// The field number is the index minus twice (key - 1), so with key 4 the
					// indexes 6 to 18 map to fields 0 to 12. If a group's first index is 7, the
					// key is still 4, so that line maps to field 1.
					int num = result - (item.Key1.GetValueOrDefault() - 1) * 2;
					// Fields 7, 10 and 11 go to the auxiliary row and set needAux; every other
					// field goes to the main row. Numbers outside 0 to 12 are ignored, and values
					// that fail to parse are skipped silently.
					switch (num)
					{
						case 0:
							// Fields 0 and 1 are decimals kept in tenths (3.2 gives 32). Fields 2,
							// 3 and 5 are whole ushort values, and fields 4 and 6 to 11 are bytes.
							if (RFF.J(vs[1], System.Globalization.NumberStyles.Float, RCY.J(), out var result2))
							{
								GVL.J(RVL.J(item), (ushort)(result2 * 10.0));
							}
							break;
						case 1:
							if (RFF.J(vs[1], System.Globalization.NumberStyles.Float, RCY.J(), out var result3))
							{
								KVL.J(RVL.J(item), (ushort)(result3 * 10.0));
							}
							break;
						case 2:
							if (ZSS.J(vs[1], out ushort result4))
							{
								MVL.J(RVL.J(item), result4);
							}
							break;
						case 3:
							if (ZSS.J(vs[1], out ushort result5))
							{
								QVL.J(RVL.J(item), result5);
							}
							break;
						case 4:
							if (ESS.J(vs[1], out byte result6))
							{
								IVL.J(RVL.J(item), result6);
							}
							break;
						case 5:
							if (ZSS.J(vs[1], out ushort result7))
							{
								LVL.J(RVL.J(item), result7);
							}
							break;
						case 6:
							if (ESS.J(vs[1], out byte result8))
							{
								SVL.J(RVL.J(item), result8);
							}
							break;
						case 7:
							if (ESS.J(vs[1], out byte result9))
							{
								FVL.J(XVL.J(item2), result9);
								needAux = true;
							}
							break;
						case 8:
							if (ESS.J(vs[1], out byte result10))
							{
								EVL.J(RVL.J(item), result10);
							}
							break;
						case 9:
							if (ESS.J(vs[1], out byte result11))
							{
								ZVL.J(RVL.J(item), result11);
							}
							break;
						case 10:
							if (ESS.J(vs[1], out byte result12))
							{
								NVL.J(XVL.J(item2), result12);
								needAux = true;
							}
							break;
						case 11:
							if (ESS.J(vs[1], out byte result13))
							{
								TVL.J(XVL.J(item2), result13);
								needAux = true;
							}
							break;
						case 12:
							YVL.J(RVL.J(item), vs[2]);
							break;
					}
					continue;
				}
				// A two-part line accepted by YVY.J commits the main row and clears both rows, so
				// the next field line starts a new group with a fresh key.
				if (vs.Length == 2 && YVY.J(vs[1], HUJ.J(77259)))
				{
					sutegaeshiJouTableEdit.AddItem(item);
					_tableEdits[TableKind.SutegaeshiJou] = sutegaeshiJouTableEdit;
					item = null;
					item2 = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// テーブル編集データの解析
		/// </summary>
		/// <param name="stream">入力するストリーム</param>
		/// <returns>インポートの結果</returns>
		public override ImportSetupResult Import(Stream stream)
		{
			long position = UZX.J(stream, 0L, SeekOrigin.Begin);
			TextReader textReader = RDL.J(stream);
			// A fresh BackerKind edit is stored before any block is parsed, because three of the
			// parsers cast this entry. Each call replaces it, while other kinds are replaced only
			// when their block yields an entry.
			_tableEdits[TableKind.BackerKind] = new BackerKindTableEdit();
			List<List<string>> list = YDL.J();
			List<string> list2 = ZOJ.J();
			while (true)
			{
				// Lines are gathered into list2 until YHY.J accepts a line; each such line, and
				// the null at end of input, closes the current block into list.
				string text = JDL.J(textReader);
				if (text == null)
				{
					VDL.J(list, DDL.J(list2));
					break;
				}
				if (YHY.J(text))
				{
					VDL.J(list, DDL.J(list2));
					ADL.J(list2);
				}
				else
				{
					KUJ.J(list2, text);
				}
			}
			List<List<string>>.Enumerator enumerator = PDL.J(list);
			try
			{
				while (HDL.J(ref enumerator))
				{
					List<string> current = CDL.J(ref enumerator);
					// Each block goes to the first parser whose marker appears on any of its
					// lines. The order of these tests therefore decides which parser wins when a
					// block holds several markers, and a block matching none is ignored.
					if (current.Any((string item) => BTR.WH(item, HUJ.J(77254))))
					{
						AnalysisSutegaeshiJou(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(274557))))
					{
						AnalysisSpeed(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(274566))))
					{
						AnalysisYouteMizo(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(274571))))
					{
						AnalysisKendouShitaNosouKyo(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(274578))))
					{
						AnalysisShoubou(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(77198))))
					{
						AnalysisOrikaesiMawari(current);
					}
					else if (current.Any((string item) => BTR.WH(item, HUJ.J(77193))))
					{
						AnalysisYoute(current);
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			// Success is returned even when lines were rejected; rejected lines are reported only
			// through EvidenceMessage.
			return ImportSetupResult.Success;
		}
	}
}
