/*
 * Imports a line-based shape file into a shape data view model: it reads every line, splits the
 * lines into element headers, left and right shape-line ranges and mark ranges, and turns those
 * ranges into shape elements, shape lines and marks on a temporary single shape. ImportM1ShpShape
 * drives the whole path. ReadElementRows must run first, because it fills the instance fields
 * (elementRows, the mark range lists, inputType, inputUnit) that CreateShapeElements and
 * CreateMarks read later. CreateShapeLine passes the tail of each line range to ApplyLineSettings,
 * and that method may hand part of it on to CreateLineMark. Every knitting element id found in the
 * file goes through ResolveShapeId and its three static maps. GetStitchDensityValues is a
 * separate, lighter pass that reads only the lines before the first section keyword.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// 形状ファイルのインポートクラス
	/// </summary>
	internal sealed class ImportSHP : IImportSHP
	{
		/// <summary>FH*形状の行の対応</summary>
		private static readonly Dictionary<string, LineSettingKind> lineSettingKinds = new Dictionary<string, LineSettingKind>() { { "F"  , LineSettingKind.FadeOut }, { "BG1", LineSettingKind.Narrowing }, { "BG2", LineSettingKind.Widening }, { "BG3", LineSettingKind.BindOff } };

		/// <summary>区切り行の対応表</summary>
		private static readonly Dictionary<string, SectionKind> sectionKinds = new Dictionary<string, SectionKind>() { { "path", SectionKind.Element }, { "line", SectionKind.LeftLines }, { "polygon", SectionKind.LeftMarks }, { "polyline", SectionKind.RightLines }, { "circle", SectionKind.RightMarks } };

		/// <summary>
		/// FH*Module形状の主線タイプの対応表
		/// </summary>
		private static readonly Dictionary<int, ShapeMainLineType> mainLineTypes = new Dictionary<int, ShapeMainLineType> { { 1,  ShapeMainLineType.Normal }, { 2 , ShapeMainLineType.TripleFabric }, { 20, ShapeMainLineType.FatFabric }, { 21, ShapeMainLineType.TwoWayFabric }, { 22, ShapeMainLineType.TwoPointInlay }, { 23, ShapeMainLineType.TwoPointInlay }, { 24, ShapeMainLineType.TwoWayFabric } };

		/// <summary>
		/// FH*Module形状の種類の対応表
		/// </summary>
		private static readonly Dictionary<int, ShapeElementType> elementTypes = new Dictionary<int, ShapeElementType> { { 1, ShapeElementType.Base }, { 2, ShapeElementType.Older }, { 3, ShapeElementType.Younger }, { 4, ShapeElementType.Alloy }, { 5, ShapeElementType.Silk }, { 6, ShapeElementType.TwoWayFabric }, { 7, ShapeElementType.Floating } };

		/// <summary>数値変換時の書式</summary>
		private const NumberStyles ParseNumberStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;

		/// <summary>
		/// ファイルのIDをそのまま置き換えるマップ
		/// </summary>
		private static readonly Dictionary<Guid, Guid> directIds = new Dictionary<Guid, Guid>()
		{
			{ HUJ.J(80011).AsGuid(), HUJ.J(80088).AsGuid() },
			{ HUJ.J(80165).AsGuid(), HUJ.J(80242).AsGuid() },
			{ HUJ.J(80319).AsGuid(), HUJ.J(80396).AsGuid() },
			{ HUJ.J(80473).AsGuid(), HUJ.J(80550).AsGuid() },
			{ HUJ.J(80627).AsGuid(), HUJ.J(80704).AsGuid() },
			{ HUJ.J(80781).AsGuid(), HUJ.J(80858).AsGuid() },
			{ HUJ.J(80935).AsGuid(), HUJ.J(81012).AsGuid() },
		};

		/// <summary>
		/// ファイルのIDを類似IDに変換するマップ
		/// </summary>
		private static readonly Dictionary<Guid, Guid> similarIds = new Dictionary<Guid, Guid>()
		{
			{ HUJ.J(81089).AsGuid(), HUJ.J(81166).AsGuid() },
			{ HUJ.J(81243).AsGuid(), HUJ.J(81320).AsGuid() },
			{ HUJ.J(81397).AsGuid(), HUJ.J(81474).AsGuid() },
			{ HUJ.J(81551).AsGuid(), HUJ.J(81474).AsGuid() },
			{ HUJ.J(81628).AsGuid(), HUJ.J(81705).AsGuid() },
			{ HUJ.J(81782).AsGuid(), HUJ.J(81705).AsGuid() },
			{ HUJ.J(81859).AsGuid(), HUJ.J(81936).AsGuid() },
			{ HUJ.J(82013).AsGuid(), HUJ.J(81936).AsGuid() },
			{ HUJ.J(82090).AsGuid(), HUJ.J(82167).AsGuid() },
			{ HUJ.J(82244).AsGuid(), HUJ.J(82167).AsGuid() },
			{ HUJ.J(82321).AsGuid(), HUJ.J(82398).AsGuid() },
			{ HUJ.J(82475).AsGuid(), HUJ.J(82552).AsGuid() },
			{ HUJ.J(82629).AsGuid(), HUJ.J(82706).AsGuid() },
			{ HUJ.J(82783).AsGuid(), HUJ.J(82860).AsGuid() },
			{ HUJ.J(82937).AsGuid(), HUJ.J(83014).AsGuid() },
			{ HUJ.J(83091).AsGuid(), HUJ.J(83014).AsGuid() },
			{ HUJ.J(83168).AsGuid(), HUJ.J(83245).AsGuid() },
			{ HUJ.J(83322).AsGuid(), HUJ.J(83399).AsGuid() },
			{ HUJ.J(83476).AsGuid(), HUJ.J(83553).AsGuid() },
			{ HUJ.J(83630).AsGuid(), HUJ.J(83707).AsGuid() },
			{ HUJ.J(83784).AsGuid(), HUJ.J(83861).AsGuid() },
			{ HUJ.J(83938).AsGuid(), HUJ.J(84015).AsGuid() },
			{ HUJ.J(84092).AsGuid(), HUJ.J(84015).AsGuid() },
			{ HUJ.J(84169).AsGuid(), HUJ.J(84246).AsGuid() },
			{ HUJ.J(84323).AsGuid(), HUJ.J(84400).AsGuid() },
			{ HUJ.J(84477).AsGuid(), HUJ.J(84554).AsGuid() },
			{ HUJ.J(84631).AsGuid(), HUJ.J(84708).AsGuid() },
			{ HUJ.J(84785).AsGuid(), HUJ.J(84708).AsGuid() },
			{ HUJ.J(84862).AsGuid(), HUJ.J(84939).AsGuid() },
			{ HUJ.J(85016).AsGuid(), HUJ.J(84939).AsGuid() },
			{ HUJ.J(85093).AsGuid(), HUJ.J(85170).AsGuid() },
			{ HUJ.J(85247).AsGuid(), HUJ.J(85324).AsGuid() },
			{ HUJ.J(85401).AsGuid(), HUJ.J(85478).AsGuid() },
			{ HUJ.J(85555).AsGuid(), HUJ.J(85632).AsGuid() },
			{ HUJ.J(85709).AsGuid(), HUJ.J(85786).AsGuid() },
			{ HUJ.J(85863).AsGuid(), HUJ.J(85940).AsGuid() },
			{ HUJ.J(86017).AsGuid(), HUJ.J(86094).AsGuid() },
			{ HUJ.J(86171).AsGuid(), HUJ.J(86248).AsGuid() },
			{ HUJ.J(86325).AsGuid(), HUJ.J(86402).AsGuid() },
			{ HUJ.J(86479).AsGuid(), HUJ.J(86402).AsGuid() },
			{ HUJ.J(86556).AsGuid(), HUJ.J(86633).AsGuid() },
			{ HUJ.J(86710).AsGuid(), HUJ.J(86633).AsGuid() },
			{ HUJ.J(86787).AsGuid(), HUJ.J(86864).AsGuid() },
			{ HUJ.J(86941).AsGuid(), HUJ.J(86864).AsGuid() },
			{ HUJ.J(87018).AsGuid(), HUJ.J(87095).AsGuid() },
			{ HUJ.J(87172).AsGuid(), HUJ.J(87095).AsGuid() },
			{ HUJ.J(87249).AsGuid(), HUJ.J(87326).AsGuid() },
			{ HUJ.J(87403).AsGuid(), HUJ.J(87326).AsGuid() },
			{ HUJ.J(87480).AsGuid(), HUJ.J(87557).AsGuid() },
			{ HUJ.J(87634).AsGuid(), HUJ.J(87557).AsGuid() },
			{ HUJ.J(87711).AsGuid(), HUJ.J(87788).AsGuid() },
			{ HUJ.J(87865).AsGuid(), HUJ.J(87788).AsGuid() },
			{ HUJ.J(87942).AsGuid(), HUJ.J(88019).AsGuid() },
			{ HUJ.J(88096).AsGuid(), HUJ.J(88019).AsGuid() },
			{ HUJ.J(88173).AsGuid(), HUJ.J(88250).AsGuid() },
			{ HUJ.J(88327).AsGuid(), HUJ.J(88250).AsGuid() },
			{ HUJ.J(88404).AsGuid(), HUJ.J(88481).AsGuid() },
			{ HUJ.J(88558).AsGuid(), HUJ.J(88635).AsGuid() },
			{ HUJ.J(88712).AsGuid(), HUJ.J(88789).AsGuid() },
			{ HUJ.J(88866).AsGuid(), HUJ.J(88789).AsGuid() },
			{ HUJ.J(88943).AsGuid(), HUJ.J(89020).AsGuid() },
			{ HUJ.J(89097).AsGuid(), HUJ.J(89020).AsGuid() },
			{ HUJ.J(89174).AsGuid(), HUJ.J(89251).AsGuid() },
			{ HUJ.J(89328).AsGuid(), HUJ.J(89405).AsGuid() },
			{ HUJ.J(89482).AsGuid(), HUJ.J(89559).AsGuid() },
			{ HUJ.J(89636).AsGuid(), HUJ.J(89713).AsGuid() },
			{ HUJ.J(89790).AsGuid(), HUJ.J(89867).AsGuid() },
			{ HUJ.J(89944).AsGuid(), HUJ.J(90021).AsGuid() },
			{ HUJ.J(90098).AsGuid(), HUJ.J(90021).AsGuid() },
			{ HUJ.J(90175).AsGuid(), HUJ.J(90252).AsGuid() },
			{ HUJ.J(90329).AsGuid(), HUJ.J(90252).AsGuid() },
			{ HUJ.J(90406).AsGuid(), HUJ.J(90483).AsGuid() },
			{ HUJ.J(90560).AsGuid(), HUJ.J(90483).AsGuid() },
			{ HUJ.J(90637).AsGuid(), HUJ.J(90714).AsGuid() },
		};

		/// <summary>
		/// 左右反転で扱うIDに変換するマップ
		/// </summary>
		private static readonly Dictionary<Guid, Guid> mirroredIds = new Dictionary<Guid, Guid>()
		{
			{ HUJ.J(90791).AsGuid(), HUJ.J(90868).AsGuid() },
			{ HUJ.J(90945).AsGuid(), HUJ.J(91022).AsGuid() },
			{ HUJ.J(91099).AsGuid(), HUJ.J(91176).AsGuid() },
			{ HUJ.J(91253).AsGuid(), HUJ.J(91330).AsGuid() },
			{ HUJ.J(91407).AsGuid(), HUJ.J(91484).AsGuid() },
			{ HUJ.J(91561).AsGuid(), HUJ.J(91638).AsGuid() },
			{ HUJ.J(91715).AsGuid(), HUJ.J(91792).AsGuid() },
			{ HUJ.J(91869).AsGuid(), HUJ.J(91946).AsGuid() },
			{ HUJ.J(92023).AsGuid(), HUJ.J(92100).AsGuid() },
			{ HUJ.J(92177).AsGuid(), HUJ.J(92254).AsGuid() },
			{ HUJ.J(92331).AsGuid(), HUJ.J(92408).AsGuid() },
			{ HUJ.J(92485).AsGuid(), HUJ.J(92562).AsGuid() },
			{ HUJ.J(92639).AsGuid(), HUJ.J(92716).AsGuid() },
			{ HUJ.J(92793).AsGuid(), HUJ.J(92870).AsGuid() },
			{ HUJ.J(92947).AsGuid(), HUJ.J(93024).AsGuid() },
			{ HUJ.J(93101).AsGuid(), HUJ.J(93178).AsGuid() },
			{ HUJ.J(93255).AsGuid(), HUJ.J(93332).AsGuid() },
			{ HUJ.J(93409).AsGuid(), HUJ.J(93486).AsGuid() },
			{ HUJ.J(93563).AsGuid(), HUJ.J(93640).AsGuid() },
			{ HUJ.J(93717).AsGuid(), HUJ.J(93794).AsGuid() },
			{ HUJ.J(93871).AsGuid(), HUJ.J(93948).AsGuid() },
			{ HUJ.J(94025).AsGuid(), HUJ.J(94102).AsGuid() },
			{ HUJ.J(94179).AsGuid(), HUJ.J(94256).AsGuid() },
			{ HUJ.J(94333).AsGuid(), HUJ.J(94410).AsGuid() },
			{ HUJ.J(94487).AsGuid(), HUJ.J(94564).AsGuid() },
			{ HUJ.J(94641).AsGuid(), HUJ.J(94718).AsGuid() },
			{ HUJ.J(94795).AsGuid(), HUJ.J(94872).AsGuid() },
			{ HUJ.J(94949).AsGuid(), HUJ.J(95026).AsGuid() },
			{ HUJ.J(95103).AsGuid(), HUJ.J(95180).AsGuid() },
			{ HUJ.J(95257).AsGuid(), HUJ.J(95334).AsGuid() },
			{ HUJ.J(95411).AsGuid(), HUJ.J(95488).AsGuid() },
			{ HUJ.J(95565).AsGuid(), HUJ.J(81166).AsGuid() },
		};

		/// <summary>改行区切り</summary>
		private string[] lines;

		/// <summary>形状データ</summary>
		private readonly IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();

		/// <summary>粗さ</summary>
		private double coarseness = 5d;

		/// <summary>図間のスペース。今は未使用</summary>
		private double spacing = 0.6d;

		/// <summary>1番の中心垂直位置</summary>
		private double centerPosition = 0.1d;

		/// <summary>要素ごとの行範囲リスト</summary>
		private readonly List<ElementRows> elementRows = new List<ElementRows>();

		/// <summary>
		/// ファイルのエンコーディング
		/// </summary>
		private readonly Encoding encoding = Encoding.GetEncoding(HUJ.J(79794), new EncoderExceptionFallback(), new DecoderExceptionFallback());

		/// <summary>数値変換時に使うカルチャ情報</summary>
		private readonly CultureInfo culture = CultureInfo.GetCultureInfo(HUJ.J(77182));

		/// <summary>W属性付きの左行範囲リスト</summary>
		private readonly List<Range<long>> leftMarkRanges = new List<Range<long>>();

		/// <summary>W属性付きの右行範囲リスト</summary>
		private readonly List<Range<long>> rightMarkRanges = new List<Range<long>>();

		/// <summary>形状データビューモデル</summary>
		protected IShapeDataViewModel shapeDataViewModel;

		/// <summary>対象形状の規定の種類</summary>
		private ShapeInputType inputType;

		/// <summary>コースの規定単位</summary>
		private ShapeInputUnit inputUnit;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ImportSHP()
		{
		}

		/// <summary>
		/// 形状ファイルから形状データをインポートする
		/// </summary>
		/// <param name="shapeData">[in,out]取込対象の形状データビューモデルクラス。nullのときは新規形状を扱う</param>
		/// <param name="fileName">形状ファイルのパス</param>
		/// <param name="stitchDensityTableItem">打込み密度</param>
		/// <returns>shapeDataが置換されたときはtrue</returns>
		public bool ImportM1ShpShape(ref IShapeDataViewModel shapeData, string fileName, ITableItemRefStitchDensity stitchDensityTableItem)
		{
			// The same template manager serves twice: once for a brand-new shape's templates and
			// once for the temporary shape data that receives the parsed elements.
			ITemplateManager templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();

			// 形状ファイルを読み込む
			this.lines = fileName.FileReadAllLines();
			// Must run before the branch below, because that branch reads this.inputUnit and
			// this.inputType as set from the file. It also rewrites this.lines in place,
			// re-encoding each line and blanking any line that cannot be encoded.
			this.ReadElementRows();

			// Holds the file name without extension. It becomes the new shape's name, and it is
			// the base of the fabric piece description, to which a "_n" suffix may be appended
			// further down.
			var stringBuilder = new StringBuilder(string.Empty);
			_ = stringBuilder.Append(Path.GetFileNameWithoutExtension(fileName));

			// 新規作成の場合は形状のベースとしてテンプレートから糸などを取得してくる。
			// 新規作成でない場合は元々設定済みの値を引き継ぐ。
			if (shapeData == null)
			{
				// No view model was passed in, so a fresh shape data object is built up from
				// scratch before it is wrapped.
				IShapeData workShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
				workShapeData.CreateGradientShape();
				// Exactly one size is created here, so First() on the next line is that size, and
				// it is marked as the base size.
				_ = workShapeData.CreateShapeSize(EnumResource.CommonlyUsedString_tmp_0097);
				workShapeData.ShapeSizes.First().IsBase = true;
				// The unit comes from the file's properties as parsed by ReadElementRows; it stays
				// at the enum default when the file names no known unit.
				workShapeData.Grading.GradingProperties.UserInputUnit = this.inputUnit;
				workShapeData.Grading.GradingProperties.SteppingWidth = 1d;
				// The fill element starts as the default needle action id from IoConstants.
				workShapeData.Grading.GradingConfiguration.FillElement = new UnionKeyOrId(IoConstants.DefaultNeedleActionId);

				// For hand knitting the grading does not count stitches; every other input type
				// keeps the value the new shape data starts with.
				if (this.inputType == ShapeInputType.HandKnitting)
				{
					workShapeData.Grading.GradingProperties.CountStitches = false;
				}

				// The boolean result is discarded, so the import goes on even when no template is
				// loaded.
				_ = templateManager.LoadTemplates(workShapeData);

				// From here on every helper reads this.shapeDataViewModel, not the local shape
				// data.
				this.shapeDataViewModel = new ShapeDataViewModel(workShapeData);

				// 糸情報を取得
				Guid destinationKey = new Guid(EnumResource.CommonlyUsedString_L_0729);
				// A second, separate shape data object serves only as a source of measurements and
				// formulas loaded from a template for plain fabric. It is cleaned up once its
				// values have been copied.
				IShapeData strandData = DependencyInjectionFactory.GetInstance<IShapeData>();
				bool applied = templateManager.LoadTelrozoTemplate(strandData, FabricType.Plain, destinationKey, new Dictionary<Guid, Guid>(), new Guid[0]);
				// The non-short-circuit & evaluates both operands. Since applied has already been
				// computed, the outcome matches &&. When loading fails, the name and the copied
				// tables stay unset.
				if (strandData != null & applied)
				{
					// 寸法を設定する
					ITableMeasurementViewModel centerMeasurementTable = this.shapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel;
					// Copies every measurement of the template into the new shape's measurement
					// table as fresh items made by CreateItem. Key, ConnectedByString and
					// Calculated are copied one by one.
					using (IEnumerator<ITableItemRefMeasurement> enumerator = strandData.Grading.TableMeasurement.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ITableItemRefMeasurement tableItemRefMeasurement = enumerator.Current;
							ITableItemRefMeasurement needleTableItem = centerMeasurementTable.CreateItem();
							needleTableItem.ConnectedByString = tableItemRefMeasurement.ConnectedByString;
							needleTableItem.Key = tableItemRefMeasurement.Key;
							needleTableItem.Calculated = tableItemRefMeasurement.Calculated;
							_ = centerMeasurementTable.AddItem(needleTableItem);
							// First() takes the template item's first per-size entry and throws if
							// that collection is empty. Its GUILineCount is then written to every
							// size entry of the new item, so all sizes get the same count.
							ISizeSpecificMeasurementOrFormulaData specificData = tableItemRefMeasurement.SizeSpecificMeasurementOrFormulaDataCollection.First();
							using (IEnumerator<ISizeSpecificMeasurementOrFormulaData> enumerator2 = needleTableItem.SizeSpecificMeasurementOrFormulaDataCollection.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									enumerator2.Current.GUILineCount = specificData.GUILineCount;
								}
							}
						}
					}

					// Same copy as for the measurements, for formula items; FormulaExpression is
					// copied as well.
					ITableFormulaViewModel centerFormulaTable = this.shapeDataViewModel.GradingDataViewModel.TableFormulaViewModel;
					using (IEnumerator<ITableItemRefFormula> enumerator3 = strandData.Grading.TableFormula.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							ITableItemRefFormula tableItemRefFormula = enumerator3.Current;
							ITableItemRefFormula refObj = centerFormulaTable.CreateItem();
							refObj.ConnectedByString = tableItemRefFormula.ConnectedByString;
							refObj.Key = tableItemRefFormula.Key;
							refObj.FormulaExpression = tableItemRefFormula.FormulaExpression;
							refObj.Calculated = tableItemRefFormula.Calculated;
							_ = centerFormulaTable.AddItem(refObj);
							ISizeSpecificMeasurementOrFormulaData specificData2 = tableItemRefFormula.SizeSpecificMeasurementOrFormulaDataCollection.First();
							using (IEnumerator<ISizeSpecificMeasurementOrFormulaData> enumerator4 = refObj.SizeSpecificMeasurementOrFormulaDataCollection.GetEnumerator())
							{
                                while (enumerator4.MoveNext())
                                {
	                                enumerator4.Current.GUILineCount = specificData2.GUILineCount;
                                }
							}
						}
					}

					// The template object is discarded after copying; only the values copied above
					// stay in the new shape.
					strandData.Cleanup();
					// The name is set only when the template load succeeded; otherwise the new
					// shape keeps whatever name its construction gave it.
					this.shapeDataViewModel.ShapeMetaDataViewModel.Name = stringBuilder.ToString();
				}
			}
			else
			{
				// An existing view model is reused as is; the fabric piece, stitch density and
				// stitch length entries created below are added to its tables.
				this.shapeDataViewModel = shapeData;
			}

			// The parsed shape is built in this separate temporary shape data, and ShapeImporter
			// later imports it into the fabric piece of the target view model.
			IShapeData shapeData2 = DependencyInjectionFactory.GetInstance<IShapeData>();
			_ = templateManager.LoadTemplates(shapeData2);

			IShapeSize size = shapeData2.CreateShapeSize("tmp_0098");
			ISingleShape shape = shapeData2.CreateSingleShape(size);
			shape.ShapeInputType = this.inputType;
			// Builds all elements and shape lines from this.elementRows; along the way it also
			// creates line-dependent marks and may add stitch length items to the target view
			// model.
			this.CreateShapeElements(shape);

			// When the temporary shape has no name, the method returns false before any marks or
			// fabric piece are created, and the caller's ref argument is left unchanged. A new
			// view model may already be held in this.shapeDataViewModel at this point.
			if (shape.MetaData.Name == null)
			{
				return false;
			}

			// Free marks come last, from the W-delimited ranges collected by ReadElementRows.
			this.CreateMarks(shape);

			// 生地位置
			ITableRefFabricPiece tableFabricPiece = this.shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.DataTable;
			// The new fabric piece is built from the table's base item and takes the next free
			// main key.
			ITableItemRefFabricPiece newFabricPiece = (ITableItemRefFabricPiece)tableFabricPiece.CreateItemFromBase();
			newFabricPiece.Key = tableFabricPiece.GetNextFreeMainKey();

			// ファイル名の形状名が重複しないよう接尾辞を付ける
			string suffix = string.Empty;
			// Tries at most five descriptions: the plain name, then "_0" to "_3". For example, if
			// "sleeve" and "sleeve_0" are taken, the loop sets "_0", finds it taken, sets "_1",
			// finds "sleeve_1" free and appends "_1". When all five are taken the loop ends
			// without appending, and the description stays the plain name.
			for (var suffixNumber = (ushort)0; suffixNumber < 5; ++suffixNumber)
			{
				if (tableFabricPiece.Any(itemViewmodel => itemViewmodel.Description == stringBuilder.ToString() + suffix))
				{
					suffix = "_" + suffixNumber;
				}
				else
				{
					_ = stringBuilder.Append(suffix);
					break;
				}
			}

			// The description is the base name plus the chosen suffix. The edit entry is the last
			// modification history entry, or null when the history is empty.
			newFabricPiece.Description = stringBuilder.ToString();
			newFabricPiece.ShapeKind = SingleShapeKind.Normal;
			newFabricPiece.EditEntry = this.shapeDataViewModel.ShapeMetaDataViewModel.ModificationHistory.LastOrDefault();
			newFabricPiece.ItemColor = DataColor.Empty;

			// 生地位置の打込み密度
			ITableRefStitchDensity stitchDensityTable = this.shapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.DataTable;
			// When the passed density key is not in this shape's table, the density is copied into
			// a new item under the next free key. The parameter is then redirected to that copy,
			// so the keys assigned below always point into this table.
			if (!stitchDensityTable.ContainsKey(stitchDensityTableItem.Key))
			{
				ITableItemRefStitchDensity needleTableItem = (ITableItemRefStitchDensity)stitchDensityTable.CreateItemFromBase();
				needleTableItem.Key = stitchDensityTable.GetNextFreeMainKey();
				stitchDensityTableItem.CopyTo(needleTableItem, false);
				_ = stitchDensityTable.Add(needleTableItem);
				stitchDensityTableItem = needleTableItem;
			}

			// Both density keys of the fabric piece point to the same table item.
			newFabricPiece.StitchDensityPatternKey = stitchDensityTableItem.Key;
			newFabricPiece.DisplayedStitchDensityKey = stitchDensityTableItem.Key;

			// The fabric piece is added before its view model is looked up, so it stays in the
			// table even when the lookup below fails.
			_ = tableFabricPiece.Add(newFabricPiece);

			// Looks up the view model that matches the new key; if none appears, the method
			// returns false without importing the shapes.
			ITableItemFabricPieceViewModel fabricPieceViewModel = this.shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(item => item.Key.Key == newFabricPiece.Key.Key);
			if (fabricPieceViewModel == null)
			{
				return false;
			}

			// Only on this path does the caller's ref argument receive the (possibly new) view
			// model and the method return true.
			this.shaping.ShapeImporter.ImportShapes(shapeData2, fabricPieceViewModel);
			shapeData = this.shapeDataViewModel;
			return true;
		}

		/// <summary>
		/// 形状ファイルから密度の値を取得する
		/// </summary>
		/// <param name="fileName">形状ファイルのパス</param>
		/// <param name="targetStitchDensityTo">1公の密度</param>
		/// <param name="needles">出力用の針数/1公</param>
		/// <param name="rows">出力用の列数/1公</param>
		public void GetStitchDensityValues(string fileName, double targetStitchDensityTo, out double needles, out double rows)
		{
			// 形状ファイルを読み込む
			this.lines = fileName.FileReadAllLines();

			// 単位と密度をコードから読み込む
			var inputUnit = ShapeInputUnit.Stitch;
			// Defaults when the file gives no value: density 5; the needle and row densities start
			// at 0 and are replaced with 2.5 and 0.6 after the loop.
			double density = 5d;
			double needleDensity = 0d;
			double rowDensity = 0d;
			// Reads only the header part: the loop stops at the first line whose type token is a
			// section keyword, so properties after it are never seen here.
			for (long i = 0; i < this.lines.Length; i += 1)
			{
				try
				{
					// Round-trips the line through an encoding built with exception fallbacks, so
					// a character that cannot be encoded throws EncoderFallbackException, and the
					// catch below blanks the line. Carriage returns are stripped. The normalized
					// text is stored back into this.lines.
					this.lines[i] = this.encoding.GetString(this.encoding
						.GetBytes(this.lines[i]))
						.Replace("\r", string.Empty);
					if (this.lines[i].Length == 0)
					{
						continue;
					}

					// A line is split on single spaces only, so repeated spaces produce empty
					// tokens that count toward the six-token check.
					var attr = this.lines[i].Split(' ');

					// When the second token is longer than six characters, the type is that token
					// with four leading characters and one trailing character dropped; for
					// example, a 10-character token yields its characters at indices 4 to 8.
					// Otherwise the first token is used as a whole.
					string type = attr.Length > 1 && attr[1].Length > 6 ? attr[1].Substring(4, attr[1].Length - 5) : attr[0];
					if (sectionKinds.ContainsKey(type))
					{
						break;
					}

					// Property lines need at least six tokens; shorter lines are skipped without
					// error.
					if (attr.Length < 6)
					{
						continue;
					}

					// The value is the third token with six leading characters and one trailing
					// character removed when it is longer than six; otherwise the token is taken
					// unchanged.
					string value = attr[2].Length > 6 ? attr[2].Substring(6, attr[2].Length - 7) : attr[2];
					// The unit stays Stitch unless the value matches one of the two keys compared
					// here; a later matching line overwrites an earlier one.
					if (type == HUJ.J(78215))
					{
						if (value == HUJ.J(78347))
						{
							inputUnit = ShapeInputUnit.Row;
						}
						else if (value == HUJ.J(73984))
						{
							inputUnit = ShapeInputUnit.cm;
						}
					}
					else if (type == HUJ.J(78256))
					{
						// A value that fails to parse falls back to 5, like the default. The
						// number styles allow signs, thousands separators and currency symbols of
						// the fixed culture.
						density = double.TryParse(value, ParseNumberStyles, this.culture, out var num) ? num : 5d;
					}
					else if (type == HUJ.J(78289))
					{
						// The parse fallback 2.5 matches the replacement value used after the
						// loop.
						needleDensity = double.TryParse(value, ParseNumberStyles, this.culture, out var num2) ? num2 : 2.5d;
					}
					else if (type == HUJ.J(78318))
					{
						// The parse fallback 0.6 matches the replacement value used after the
						// loop.
						rowDensity = double.TryParse(value, ParseNumberStyles, this.culture, out var num3) ? num3 : 0.6d;
					}
				}
				catch (EncoderFallbackException)
				{
					// The blanked line is skipped by the length check in later passes.
					this.lines[i] = string.Empty;
				}
			}

			// Turns the file density into a divisor: stitch units divide by 2.54, row and cm units
			// multiply by 10. For example, density 5 in stitches gives about 1.97, and density 30
			// in cm gives 300.
			double num4 = (inputUnit == ShapeInputUnit.Stitch) ? (density / 2.54) : (density * 10.0);
			// When the EqualsAssignZeroInstead check on the needle density holds for 1.0, the
			// fixed value 2.5 is used instead.
			if (needleDensity.EqualsAssignZeroInstead(1.0))
			{
				needleDensity = 2.5d;
			}

			// Same replacement for the row density, with 0.6.
			if (rowDensity.EqualsAssignZeroInstead(1.0))
			{
				rowDensity = 0.6d;
			}

			// The divisor never falls below 250, so both results of the default density 5 (about
			// 1.97 and 50) become 250, while 300 is kept.
			if (num4 < 250)
			{
				num4 = 250;
			}

			// Scales the per-file densities to the target. For example, needle density 2.5,
			// divisor 250 and target 1000 give 10; row density 0.6 gives 2.4, which rounds to 2.
			// Math.Round rounds midpoints to even, so 2.5 becomes 2.
			needles = Math.Round(needleDensity / num4 * targetStitchDensityTo);
			rows = Math.Round(rowDensity / num4 * targetStitchDensityTo);
		}

		/// <summary>
		/// 形状ファイルから形状の行データを取得
		/// </summary>
		private void ReadElementRows()
		{
			// Zero serves as the "not set" marker for all of these indices, so a real row 0 can
			// never start a header, a line range or a mark range.
			long headerFrom = 0L;
			long headerTo = 0L;
			long lineFrom = 0L;
			long markFrom = 0L;
			List<Range<long>> leftLines = new List<Range<long>>();
			List<Range<long>> rightLines = new List<Range<long>>();
			bool inElement = false;
			SectionKind section = SectionKind.None;
			// Single pass over all lines. It normalizes them, records row ranges into elementRows
			// and the mark lists, and parses property lines into the import fields.
			for (long i = 0; i < this.lines.Length; i += 1)
			{
				try
				{
					// Same encoding round-trip as in GetStitchDensityValues; the normalized text
					// replaces the original line for all later readers.
					this.lines[i] = this.encoding.GetString(this.encoding.GetBytes(this.lines[i])).Replace("\r", string.Empty);
					if (this.lines[i].Length == 0)
					{
						continue;
					}

					string[] array = this.lines[i].Split(' ');
					// Same type-token rule as in GetStitchDensityValues: the trimmed second token
					// when it is longer than six characters, otherwise the first token.
					string text2 = array.Length > 1 && array[1].Length > 6
						? array[1].Substring(4, array[1].Length - 5)
						: array[0];
					string value;
					if (sectionKinds.ContainsKey(text2))
					{
						SectionKind kind = sectionKinds[text2];
						// The first Element keyword only marks where the first header starts;
						// processing then moves to the next line.
						if (kind == SectionKind.Element && headerFrom == 0L)
						{
							headerFrom = i;
							continue;
						}

						// A header ends on the row just before the next section keyword that
						// follows its start.
						if (headerFrom != 0L && headerTo == 0L)
						{
							headerTo = i - 1;
						}

						// inElement turns true at every section keyword except the one that opens
						// the first header. So the property parsing below applies only to lines
						// after the second section keyword, not to the first header's own lines.
						inElement = true;
						if (headerFrom != 0L)
						{
							// An Element or a marks keyword closes the current element. A pending
							// line range is flushed into the list of the current section, and the
							// element with its header and both lists is recorded.
							if (kind == SectionKind.Element || kind == SectionKind.LeftMarks || kind == SectionKind.RightMarks)
							{
								if (lineFrom != 0L)
								{
									if (section == SectionKind.LeftLines)
									{
										leftLines.Add(new Range<long>(lineFrom, i - 1));
									}
									else if (section == SectionKind.RightLines)
									{
										rightLines.Add(new Range<long>(lineFrom, i - 1));
									}
								}

								this.elementRows.Add(new ElementRows()
								{
									ElementHeader = new Range<long>(headerFrom, headerTo),
									LeftLines = leftLines,
									RightLines = rightLines
								});
								// A new header starts only on an Element keyword. After a marks
								// keyword headerFrom is 0, so later line sections do not form an
								// element until another Element keyword appears.
								headerFrom = ((kind == SectionKind.Element) ? i : 0);
								headerTo = 0L;
								leftLines = new List<Range<long>>();
								rightLines = new List<Range<long>>();
								lineFrom = 0L;
							}
						}

						// Entering the left lines section drops any pending start row without
						// flushing it.
						if (kind == SectionKind.LeftLines)
						{
							lineFrom = 0L;
						}

						// Entering the right lines section closes the left block: a pending range
						// is added to leftLines, not rightLines.
						if (kind == SectionKind.RightLines)
						{
							if (lineFrom != 0L)
							{
								leftLines.Add(new Range<long>(lineFrom, i - 1));
							}

							lineFrom = 0L;
						}

						if (kind == SectionKind.LeftMarks || kind == SectionKind.RightMarks)
						{
							// Moving straight from left marks to right marks closes a pending left
							// mark range on the row before the keyword.
							if (kind == SectionKind.RightMarks && section == SectionKind.LeftMarks)
							{
								if (markFrom != 0L)
								{
									this.leftMarkRanges.Add(new Range<long>(markFrom, i - 1));
									markFrom = 0L;
								}
							}
						}

						// The current section decides below which list a flushed range goes into.
						section = kind;
						continue;
					}

					// Any line containing "g" (case-sensitive, anywhere in the text) ends the
					// pending range on the row before it and starts a new one on the next row. For
					// example, with "g" on rows 10 and 20 in the left lines section, the range 11
					// to 19 goes into leftLines. Outside the left lines section, flushed ranges go
					// into rightLines.
					if (this.lines[i].Contains("g"))
					{
						if (lineFrom != 0L)
						{
							if (section == SectionKind.LeftLines)
							{
								leftLines.Add(new Range<long>(lineFrom, i - 1));
							}
							else
							{
								rightLines.Add(new Range<long>(lineFrom, i - 1));
							}
						}

						lineFrom = i + 1;
					}

					// Lines containing "W" delimit mark ranges the same way. A line containing
					// both "g" and "W" takes part in both kinds of range.
					if (this.lines[i].Contains("W"))
					{
						if (markFrom != 0L)
						{
							if (section == SectionKind.LeftMarks)
							{
								this.leftMarkRanges.Add(new Range<long>(markFrom, i - 1));
							}
							else if (section == SectionKind.RightMarks)
							{
								this.rightMarkRanges.Add(new Range<long>(markFrom, i - 1));
							}
						}

						markFrom = i + 1;
					}

					// Property parsing is skipped until inElement is set.
					if (!inElement)
					{
						continue;
					}

					if (array.Length < 6)
					{
						continue;
					}

					// Here the value is cut from the third token only when it is longer than six
					// characters, the same rule GetStitchDensityValues uses.
					value = ((array[2].Length <= 6) ? array[2] : array[2].Substring(6, array[2].Length - 7));
					// Each property key overwrites its field, so the last matching line in the
					// file wins.
					if (text2 == HUJ.J(78401))
					{
						if (value == HUJ.J(78463))
						{
							this.inputType = ShapeInputType.Steps;
						}
						else if (value == HUJ.J(78478))
						{
							this.inputType = ShapeInputType.Stitches;
						}
					}
					else if (text2 == HUJ.J(78215))
					{
						if (value == HUJ.J(78347))
						{
							this.inputUnit = ShapeInputUnit.Row;
						}
						else if (value == HUJ.J(73984))
						{
							this.inputUnit = ShapeInputUnit.cm;
						}
					}
					else if (text2 == HUJ.J(78428))
					{
						if (value == HUJ.J(66254))
						{
							// Only the value compared here switches to hand knitting; any other
							// value leaves inputType as it was.
							this.inputType = ShapeInputType.HandKnitting;
						}
					}
					else if (text2 == HUJ.J(78256))
					{
						// The file gives this as a percentage: a value of 25 becomes 0.25. A parse
						// failure gives 0.1.
						this.centerPosition = double.TryParse(value, ParseNumberStyles, this.culture, out var position) ? position / 100.0 : 0.1d;
					}
					else if (text2 == HUJ.J(78289))
					{
						this.coarseness = double.TryParse(value, ParseNumberStyles, this.culture, out var coarse) ? coarse : 5d;
					}
					else if (text2 == HUJ.J(78318))
					{
						this.spacing = double.TryParse(value, ParseNumberStyles, this.culture, out var space) ? space : 0.6d;
					}
				}
				catch (EncoderFallbackException)
				{
					// An unencodable line is blanked so every later reader skips it.
					this.lines[i] = string.Empty;
				}
			}

			// Closes the last element at the end of the file, but only when a line range is still
			// pending. The range ends at Length - 2, for example row 98 for a 100-line file. An
			// element with no pending range at this point is not added.
			if (headerFrom != 0L && lineFrom != 0L)
			{
				if (section == SectionKind.LeftLines)
				{
					leftLines.Add(new Range<long>(lineFrom, this.lines.Length - 2));
				}
				else
				{
					rightLines.Add(new Range<long>(lineFrom, this.lines.Length - 2));
				}

				this.elementRows.Add(new ElementRows()
				{
					ElementHeader = new Range<long>(headerFrom, headerTo),
					LeftLines = leftLines,
					RightLines = rightLines
				});
			}

			// A pending mark range likewise ends at Length - 2 and goes into the list of the
			// current section; in any other section it is dropped.
			if (markFrom == 0L)
			{
				return;
			}

			if (section == SectionKind.LeftMarks)
			{
				this.leftMarkRanges.Add(new Range<long>(markFrom, this.lines.Length - 2));
			}
			else if (section == SectionKind.RightMarks)
			{
				this.rightMarkRanges.Add(new Range<long>(markFrom, this.lines.Length - 2));
			}
		}

		/// <summary>
		/// 形状ファイルから読み込んだ行データで単一形状を構成する
		/// </summary>
		/// <param name="s">新規作成した単一形状</param>
		private void CreateShapeElements(ISingleShape s)
		{
			// Elements are built in file order. Each element's header rows set its type,
			// mirroring, offsets and repeat count before its shape lines are created.
			foreach (var elementRow in this.elementRows)
			{
				var shapeElementType = ShapeElementType.Base;
				// Without a mirror property an element counts as mirrored, which for a single
				// element means AlternatelyConnected below.
				var mirrorKind = MirrorKind.Mirrored;
				var supressElement = false;
				var rotation = 0;
				var translationX = 0;
				var translationY = 0;
				var repeats = 1;

				// Header rows use a different token layout from ReadElementRows: the kind comes
				// from the first token with four leading characters and one trailing character
				// dropped, and the value from the second token with six leading characters and one
				// trailing character dropped.
				for (var row = elementRow.ElementHeader.From; row <= elementRow.ElementHeader.To; ++row)
				{
					var rowElements = this.lines[row].Split(' ');
					if (rowElements.Length < 6 || rowElements[0].Length < 6 || rowElements[1].Length < 7)
					{
						continue;
					}

					var rowKind = rowElements[0].Substring(4, rowElements[0].Length - 5);
					var rowValue = rowElements[1].Substring(6, rowElements[1].Length - 7);
					if (rowKind == "path" || rowKind == HUJ.J(16999) || rowKind == HUJ.J(78510))
					{
						// The element is suppressed only when the value parses to exactly 1.
						supressElement = (int.TryParse(rowValue, out var suppress) ? suppress : 0) == 1;
					}
					else if (rowKind == "ShapeElementType")
					{
						// Maps the number through elementTypes; for example, 4 gives Alloy, while
						// 9 or text that fails to parse falls back to Base.
						var hashCode = int.TryParse(rowValue, out var shapeElemntKind) ? shapeElemntKind : 0;
						if (elementTypes.ContainsKey(hashCode))
						{
							shapeElementType = elementTypes[hashCode];
						}
						else
						{
							shapeElementType = ShapeElementType.Base;
						}
					}
					else if (rowKind == "MirrorKindLR")
					{
						// Mirrored only when the value equals the key returned by HUJ.J(66254);
						// any other value gives NotMirrored.
						mirrorKind = (rowValue == HUJ.J(66254)) ? MirrorKind.Mirrored : MirrorKind.NotMirrored;
					}
					else if (rowKind == "Rotation")
					{
						var value = double.TryParse(rowValue, ParseNumberStyles, this.culture, out var rot) ? rot : 0d;
						// Rotation is rounded to an integer by CustomLogicUtil.IntegerCorrection
						// and is later used as a horizontal offset in stitches, not as an angle.
						rotation = CustomLogicUtil.IntegerCorrection(value);
					}
					else if (rowKind == "TranslationX")
					{
						var value2 = double.TryParse(rowValue, ParseNumberStyles, this.culture, out var transX) ? transX : 0d;
						translationX = CustomLogicUtil.IntegerCorrection(value2);
					}
					else if (rowKind == "TranslationY")
					{
						var value3 = double.TryParse(rowValue, ParseNumberStyles, this.culture, out var transY) ? transY : 0d;
						translationY = CustomLogicUtil.IntegerCorrection(value3);
					}
					else if (rowKind == "Repeats")
					{
						// A repeat count that fails to parse falls back to 1.
						repeats = int.TryParse(rowValue, out var count) ? count : 1;
					}
				}

				// A suppressed element is skipped; the elements after it are still added.
				if (supressElement)
				{
					continue;
				}

				IShapeElement shapeElement;
				if (shapeElementType == ShapeElementType.Base)
				{
					// A base element takes its repeat setting from the file: 0 sets RepeatsOffset
					// to -1, while any other value is cast to ushort and becomes RepeatsCount.
					shapeElement = s.CreateBaseShapeElement();
					shapeElement.SetBaseUniform(3);
					if (repeats == 0)
					{
						s.RepeatsOffset = -1;
					}
					else
					{
						s.RepeatsCount = (ushort)repeats;
					}
				}
				else
				{
					shapeElement = s.CreateAdditionalShapeElement(shapeElementType);
					// Additional elements take the default U tension ratio for their type from the
					// element defaults.
					shapeElement.UTensionRatio = this.shaping.ElementDefaults.GetUTensionRatio(s, shapeElementType);
				}

				shapeElement.MirrorType = ShapeMirrorType.NotMirrored;
				int maxStepping = 0;
				int stepping = 0;

				// Each left range becomes a shape line that is added to the table, and its key is
				// appended to the element. stepping keeps a running total of the line heights and
				// maxStepping its peak. For example, heights 10, -4 and 6 give running totals 10,
				// 6 and 12, so maxStepping is 12.
				foreach (var leftLineElements in elementRow.LeftLines)
				{
					ITableItemRefShapeLine refShapeLine = this.CreateShapeLine(leftLineElements, LineLocation.LeftHalf, s.ShapeInputType, false, s, out var lineKey);
					stepping += refShapeLine.LineSizeYInStitches;
					maxStepping = Math.Max(maxStepping, stepping);
					_ = s.TableShapeLine.Add(refShapeLine);
					shapeElement.ShapeLineKeys = (shapeElement.ShapeLineKeys ?? new Key16[0]).Concat(new[] { lineKey }).ToArray();
				}

				// 左右で別の要素にする設定の処理
				IShapeElement mirroredElement = null;
				// A separate, reversed element for the right half is created only for a non-base
				// element with a nonzero rotation and at least one right range. stepping restarts
				// at 0 for the right half, while maxStepping keeps the peak over both halves.
				if (shapeElementType != ShapeElementType.Base && rotation != 0 && elementRow.RightLines.Any())
				{
					mirroredElement = s.CreateAdditionalShapeElement(shapeElementType);
					mirroredElement.UTensionRatio = this.shaping.ElementDefaults.GetUTensionRatio(s, shapeElementType);
					mirroredElement.MirrorType = ShapeMirrorType.Reverse;
					stepping = 0;
					foreach (var rightLineElements in elementRow.RightLines)
					{
						ITableItemRefShapeLine refShapeLine2 = this.CreateShapeLine(rightLineElements, LineLocation.RightHalf, s.ShapeInputType, false, s, out var lineKey2);
						stepping += refShapeLine2.LineSizeYInStitches;
						maxStepping = Math.Max(maxStepping, stepping);
						_ = s.TableShapeLine.Add(refShapeLine2);
						mirroredElement.ShapeLineKeys = (mirroredElement.ShapeLineKeys ?? new Key16[0]).Concat(new[] { lineKey2 }).ToArray();
					}
				}
				else
				{
					// Otherwise the right ranges are appended to the same element, and a mirrored
					// element is marked AlternatelyConnected.
					if (mirrorKind == MirrorKind.Mirrored)
					{
						shapeElement.MirrorType = ShapeMirrorType.AlternatelyConnected;
					}

					stepping = 0;
					foreach (var rightLineElements2 in elementRow.RightLines)
					{
						ITableItemRefShapeLine refShapeLine3 = this.CreateShapeLine(rightLineElements2, LineLocation.RightHalf, s.ShapeInputType, false, s, out var lineKey3);
						stepping += refShapeLine3.LineSizeYInStitches;
						maxStepping = Math.Max(maxStepping, stepping);
						_ = s.TableShapeLine.Add(refShapeLine3);
						shapeElement.ShapeLineKeys = (shapeElement.ShapeLineKeys ?? new Key16[0]).Concat(new[] { lineKey3 }).ToArray();
					}
				}

				// 要素の配置
				if (shapeElementType != ShapeElementType.Base)
				{
					// Only non-base elements are positioned: the left element sits at translationX
					// - rotation, and the element is raised by the peak height. For example,
					// translationX 20, rotation 5, translationY 0 and maxStepping 12 give (15,
					// -12), and the mirrored element below gets (25, -12).
					shapeElement.Positions.Add(new Position<int>(translationX - rotation, translationY - maxStepping));
				}

				if (mirroredElement == null)
				{
					continue;
				}

				mirroredElement.Positions.Add(new Position<int>(translationX + rotation, translationY - maxStepping));
			}
		}

		/// <summary>
		/// ファイル中のIDから形状で使うIDを取得
		/// </summary>
		private UnionKeyOrId ResolveShapeId(Guid guid, IKnittingElementsDataPresenter baseShapeData)
		{
			var mirrored = false;
			// A direct mapping returns at once, as a plain id with no mirror flag and without
			// checking the allocation table.
			if (directIds.ContainsKey(guid))
			{
				return new UnionKeyOrId(directIds[guid]);
			}

			// The similar mapping replaces the id before the mirror lookup, so one id can pass
			// through both maps in turn.
			if (similarIds.ContainsKey(guid))
			{
				guid = similarIds[guid];
			}

			if (mirroredIds.ContainsKey(guid))
			{
				guid = mirroredIds[guid];
				mirrored = true;
			}

			// The final id is returned only when the allocation table has a fat element for it,
			// with the mirror kind chosen by the lookup above; otherwise the default value is
			// returned, and callers check its Id against Guid.Empty.
			if (DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(guid) is IFatKnittingElement)
			{
				return new UnionKeyOrId(guid, KnittingTechnology.FatElement, mirrored ? MirrorKind.Mirrored : MirrorKind.NotMirrored);
			}

			return default(UnionKeyOrId);
		}

		/// <summary>
		/// 行範囲から主線を生成する
		/// </summary>
		private ITableItemRefShapeLine CreateShapeLine(Range<long> range, LineLocation lineLocation, ShapeInputType inputType, bool reverse, ISingleShape baseShape, out Key16 key)
		{
			var stitchesWidth = 0;
			var stitchesHeight = 0;
			var mainLineType = ShapeMainLineType.Normal;
			var stepWidth = 0;
			var stepHeight = 0;
			var stepsCount = (ushort)1;
			var stitchLengthCourses = 0;
			var secondStitchLengthCourses = 0;
			ushort? stitchLengthValue = null;
			ushort? secondStitchLengthValue = null;
			var totalHeight = 0;
			var flatCoursesBefore = 0;
			var flatCoursesAfter = 0;
			var shiftAmount = 0;
			var segments = new List<SteppingSegment>();
			var groupFactor = (ushort)1;
			var groupFactorId = (ushort)0;
			var segmentWidth = 0;
			var segmentHeight = 0;
			var factor = (ushort)1;
			var suppressFirstY = false;
			var narrowingWidth = (ushort)0;
			var wideningWidth = (ushort)0;
			var mainLineTypeLocked = false;
			// When the range holds no F or BG line, settingsFrom stays at the range start, and
			// ApplyLineSettings scans the whole range.
			var settingsFrom = range.From;
			// Reads main line properties until the first row that exactly equals an F, BG1, BG2 or
			// BG3 keyword; from that row on the rows belong to ApplyLineSettings.
			for (long row = range.From; row <= range.To; row += 1)
			{
				string line = this.lines[row];
				if (line.Length == 0)
				{
					continue;
				}

				// Once the row compared here has been seen, later main line type entries in this
				// range are ignored.
				if (line == HUJ.J(78862))
				{
					mainLineTypeLocked = true;
				}

				if (lineSettingKinds.ContainsKey(line))
				{
					settingsFrom = row;
					break;
				}

				var array = line.Split(' ');
				if (array.Length < 6 || array[0].Length < 6 || array[1].Length < 7)
				{
					continue;
				}

				// Same token layout as the element header rows: kind from the first token, value
				// from the second.
				var text = array[0].Substring(4, array[0].Length - 5);
				var text2 = array[1].Substring(6, array[1].Length - 7);
				if (text == HUJ.J(78877))
				{
					stitchesWidth = int.TryParse(text2, out var width) ? width : 0;
				}
				else if (text == HUJ.J(78896))
				{
					stitchesHeight = int.TryParse(text2, out var height) ? height : 0;
				}
				else if (text == HUJ.J(78909))
				{
					if (!mainLineTypeLocked)
					{
						// Maps the number through mainLineTypes; for example, 22 and 23 both give
						// TwoPointInlay, 21 and 24 both give TwoWayFabric, and an unknown number
						// gives Normal.
						int lineTypeNumber = int.TryParse(text2, out var typeNumber) ? typeNumber : 0;
						if (mainLineTypes.ContainsKey(lineTypeNumber))
						{
							mainLineType = mainLineTypes[lineTypeNumber];
						}
						else
						{
							mainLineType = ShapeMainLineType.Normal;
						}
					}
				}
				else if (text == HUJ.J(78926))
				{
					stepWidth = int.TryParse(text2, out var stepW) ? stepW : 0;
				}
				else if (text == HUJ.J(78943))
				{
					stepHeight = int.TryParse(text2, out var stepH) ? stepH : 0;
				}
				else if (text == HUJ.J(78960))
				{
					// The parsed count is cast to ushort; a parse failure gives 1.
					stepsCount = (ushort)(int.TryParse(text2, out var steps) ? steps : 1);
				}
				else if (text == HUJ.J(79018))
				{
					flatCoursesBefore = int.TryParse(text2, out var before) ? before : 0;
				}
				else if (text == HUJ.J(79035))
				{
					flatCoursesAfter = int.TryParse(text2, out var after) ? after : 0;
				}
				else if (text == HUJ.J(79060))
				{
					shiftAmount = int.TryParse(text2, out var shift) ? shift : 0;
				}
				else if (text == HUJ.J(79083))
				{
					stitchLengthCourses = int.TryParse(text2, out var courses) ? courses : 0;
				}
				else if (text == HUJ.J(79106))
				{
					secondStitchLengthCourses = int.TryParse(text2, out var courses2) ? courses2 : 0;
				}
				else if (text == HUJ.J(79131))
				{
					int lengthValue = int.TryParse(text2, out var length) ? length : 0;
					// A value of 0, or one that fails to parse, becomes null, and
					// GetStitchLengthKey then looks for a center item whose NpIndex is also null.
					stitchLengthValue = lengthValue != 0 ? new ushort?((ushort)lengthValue) : default(ushort?);
				}
				else if (text == HUJ.J(79166))
				{
					int lengthValue2 = int.TryParse(text2, out var length2) ? length2 : 0;
					secondStitchLengthValue = lengthValue2 != 0 ? new ushort?((ushort)lengthValue2) : default(ushort?);
				}
				else if (text == HUJ.J(79203))
				{
					totalHeight = int.TryParse(text2, out var total) ? total : 0;
				}
				else if (text == HUJ.J(79222))
				{
					groupFactor = (ushort)(int.TryParse(text2, out var group) ? group : 1);
				}
				else if (text == HUJ.J(79249))
				{
					groupFactorId = (ushort)(int.TryParse(text2, out var groupId) ? groupId : 0);
				}
				else if (text == HUJ.J(79274))
				{
					segmentWidth = int.TryParse(text2, out var segW) ? segW : 0;
				}
				else if (text == HUJ.J(79301))
				{
					segmentHeight = int.TryParse(text2, out var segH) ? segH : 0;
				}
				else if (text == HUJ.J(79326))
				{
					factor = (ushort)(int.TryParse(text2, out var fact) ? fact : 1);
				}
				else if (text == HUJ.J(79339))
				{
					if (text2 == HUJ.J(66254))
					{
						suppressFirstY = true;
					}
				}
				else if (text == HUJ.J(79396))
				{
					narrowingWidth = (ushort)(int.TryParse(text2, out var narrowing) ? narrowing : 0);
				}
				else if (text == HUJ.J(79423))
				{
					wideningWidth = (ushort)(int.TryParse(text2, out var widening) ? widening : 0);
				}
				else if (text == HUJ.J(79452))
				{
					// This row closes a segment: it takes a snapshot of the values collected since
					// the previous segment, adds its own fade-out width, and then resets every
					// per-segment value so the next segment starts from the defaults.
					segments.Add(new SteppingSegment()
					{
						Factor = factor,
						FadeOutWidth = (ushort)(int.TryParse(text2, out var fadeOut) ? fadeOut : 0),
						GroupFactor = groupFactor,
						GroupFactorId = groupFactorId,
						IsHandKnittingSuppressFirstY = suppressFirstY,
						NarrowingWidth = narrowingWidth,
						SteppingHeight = segmentHeight,
						SteppingWidth = segmentWidth,
						WideningWidth = wideningWidth
					});
					groupFactor = 1;
					groupFactorId = 0;
					segmentWidth = 0;
					segmentHeight = 0;
					factor = 1;
					suppressFirstY = false;
					narrowingWidth = 0;
					wideningWidth = 0;
				}
			}

			ITableRefShapeLine lineTable = baseShape.TableShapeLine;
			// The item is created with a free main key, and the key is handed back through the out
			// parameter; the caller adds the item to the table and records the key on its element.
			ITableItemRefShapeLine tableItemRefShapeLine = (ITableItemRefShapeLine)lineTable.CreateItemFromBase();
			tableItemRefShapeLine.Key = lineTable.GetFreeMainKey();
			key = tableItemRefShapeLine.Key;
			tableItemRefShapeLine.LineLocationForMainLine = lineLocation;
			// Applies the settings part of the range, which may also create a line-dependent mark
			// tied to this item; the returned binding-off width is discarded here.
			_ = this.ApplyLineSettings(new Range<long>(settingsFrom, range.To), tableItemRefShapeLine, baseShape);
			// The shift amount is written as both the start and the end shift, and the total
			// height as both the minimum and the maximum.
			tableItemRefShapeLine.ConsecutiveShift.FlatCoursesBeforeShift = flatCoursesBefore;
			tableItemRefShapeLine.ConsecutiveShift.FlatCoursesAfterShift = flatCoursesAfter;
			tableItemRefShapeLine.ConsecutiveShift.ShiftAmountStart = shiftAmount;
			tableItemRefShapeLine.ConsecutiveShift.ShiftAmountEnd = shiftAmount;
			tableItemRefShapeLine.MinTotalHeight = (ushort)totalHeight;
			tableItemRefShapeLine.MaxTotalHeight = (ushort)totalHeight;
			// A stitch length key is looked up or created only when a course count was given.
			if (stitchLengthCourses != 0)
			{
				tableItemRefShapeLine.StitchLengthKey = this.GetStitchLengthKey(stitchLengthCourses, stitchLengthValue);
			}

			if (secondStitchLengthCourses != 0)
			{
				tableItemRefShapeLine.SecondStitchLengthKey = this.GetStitchLengthKey(secondStitchLengthCourses, secondStitchLengthValue);
			}

			// The XOR gives -1 for the left half and +1 for the right half when reverse is false,
			// as in every call in this class; reverse swaps the signs.
			int direction = (lineLocation == LineLocation.LeftHalf) ^ reverse ? -1 : 1;
			// With segments, the size is summed per segment, using the GroupFactor of the first
			// segment seen for each GroupFactorId. For example, on the left half, two segments
			// sharing id 2 with group factors 3 then 5, widths 4 and 2 and factor 1 give X =
			// -(4·3) - (2·3) = -18.
			if (segments.Any())
			{
				int num24 = 0;
				int num25 = 0;
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				foreach (var item in segments)
				{
					if (!dictionary.ContainsKey(item.GroupFactorId))
					{
						dictionary.Add(item.GroupFactorId, item.GroupFactor);
					}

					num24 += item.SteppingWidth * direction * item.Factor * dictionary[item.GroupFactorId];
					num25 += item.SteppingHeight * item.Factor * dictionary[item.GroupFactorId];
				}

				tableItemRefShapeLine.LineSizeXInStitches = num24;
				tableItemRefShapeLine.LineSizeYInStitches = num25;
			}
			else
			{
				// Without segments, the size depends on the input type; any other type leaves the
				// size fields as created.
				switch (inputType)
				{
					case ShapeInputType.Steps:
						// Steps: the size is the step times the count. For example, step 2 × 4
						// with 3 steps on the right half gives X 6 and Y 12.
						tableItemRefShapeLine.LineSteppingXInStitches = stepWidth * direction;
						tableItemRefShapeLine.LineSteppingYInStitches = stepHeight;
						tableItemRefShapeLine.StepsCount = stepsCount;
						tableItemRefShapeLine.LineSizeXInStitches = stepWidth * stepsCount * direction;
						tableItemRefShapeLine.LineSizeYInStitches = stepHeight * stepsCount;
						break;
					case ShapeInputType.Stitches:
						tableItemRefShapeLine.LineSizeXInStitches = stitchesWidth * direction;
						tableItemRefShapeLine.LineSizeYInStitches = stitchesHeight;
						break;
					case ShapeInputType.HandKnitting:
						tableItemRefShapeLine.LineHandKnittingXInStitches = stepWidth * direction;
						// Hand knitting stores the step height in courses by dividing by 5.04; for
						// example, 10 gives about 1.98.
						tableItemRefShapeLine.LineHandKnittingYInCourses = stepHeight / 5.04;
						tableItemRefShapeLine.HandKnittingStepsCount = stepsCount;
						tableItemRefShapeLine.LineSizeXInStitches = stepWidth * stepsCount * direction;
						tableItemRefShapeLine.LineSizeYInStitches = stepHeight * stepsCount;
						break;
				}
			}

			// In this method the parsed main line type only affects the curve type, which is set
			// to Normal for TwoPointInlay.
			if (mainLineType == ShapeMainLineType.TwoPointInlay)
			{
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Normal;
			}

			return tableItemRefShapeLine;
		}

		/// <summary>
		/// FH*行の設定を読み込んで主線にセットします
		/// </summary>
		private ushort ApplyLineSettings(Range<long> range, ITableItemRefShapeLine tableItemRefShapeLine, ISingleShape parent)
		{
			var useModuleColor = false;
			var sizeIndex = 1;
			var doNotFadeOutJacquard = 0;
			var countStitches = 0;
			var waleWidthCenter = 0;
			var id = Guid.Empty;
			var width = 0;
			var isFairIsle = false;
			var kind = LineSettingKind.None;

			IDefaultShapeLineValues defaultShapeLineValues = this.shapeDataViewModel.ShapeData.Grading.GradingProperties.DefaultShapeLineValues;
			IKnittingElementsDataPresenter knittingElementsDataPresenter = this.shapeDataViewModel.ShapeData;
			// The grading's default binding-off width serves as the starting value and as the
			// parse fallback below.
			ushort num = this.shapeDataViewModel.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.BindingOffFromStepWidth;
			ushort bindingOffFromStepWidth = num;
			var settings = new Dictionary<LineSettingKind, LineSetting>();
			// Each F or BG keyword row opens a settings block whose values collect until the next
			// keyword row or a row containing "W".
			for (long j = range.From; j <= range.To; j += 1)
			{
				var line = this.lines[j];
				if (string.IsNullOrEmpty(line))
				{
					continue;
				}

				// At each boundary the finished block is stored under its kind. A second block of
				// the same kind makes Dictionary.Add throw ArgumentException.
				if (lineSettingKinds.ContainsKey(line) || line.Contains("W"))
				{
					if (kind != LineSettingKind.None)
					{
						settings.Add(kind, new LineSetting() { UseModuleColor = useModuleColor, CountStitches = countStitches, Width = width, ID = id, DoNotFadeOutJacquard = doNotFadeOutJacquard == 1, IsFairIsle = isFairIsle, BindingOffFromStepWidth = bindingOffFromStepWidth });

						// 指定後は初期値に戻す。
						useModuleColor = false;
						// bindingOffFromStepWidth is not among the reset values, so a later block
						// inherits the last parsed width.
						sizeIndex = 1;
						doNotFadeOutJacquard = 0;
						countStitches = 0;
						waleWidthCenter = 0;
						id = Guid.Empty;
						width = 0;
						isFairIsle = false;
					}

					// A row containing "W" hands the rest of the range, from that row on, to
					// CreateLineMark and ends the scan. kind is set to None so the block is not
					// stored twice after the loop.
					if (line.Contains("W"))
					{
						this.CreateLineMark(new Range<long>(j, range.To), tableItemRefShapeLine, parent);
						kind = LineSettingKind.None;
						break;
					}

					kind = lineSettingKinds[line];
					continue;
				}

				string[] array = line.Split(' ');
				if (array.Length < 6 || array[0].Length < 6 || array[1].Length < 7)
				{
					continue;
				}

				string text = array[0].Substring(4, array[0].Length - 5);
				string value = array[1].Substring(6, array[1].Length - 7);
				// Once a nonzero wale width center differs from the current size index, later
				// WaleWidthCenter rows are skipped. For example, center 2 with size index 1
				// ignores the next one.
				if (waleWidthCenter != 0 && waleWidthCenter != sizeIndex)
				{
					if (text == "WaleWidthCenter")
					{
						continue;
					}
				}

				if (text == HUJ.J(79508))
				{
					useModuleColor = value == HUJ.J(79727);
				}
				else if (text == HUJ.J(79547))
				{
					// A size index of 0, or one that fails to parse, becomes 1.
					sizeIndex = int.TryParse(value, out var index) ? index : 0;
					if (sizeIndex == 0)
					{
						sizeIndex = 1;
					}
				}
				else if (text == HUJ.J(79586))
				{
					doNotFadeOutJacquard = int.TryParse(value, out var fadeOut) ? fadeOut : 0;
				}
				else if (text == HUJ.J(79629))
				{
					countStitches = int.TryParse(value, out var count) ? count : 0;
				}
				else if (text == "WaleWidthCenter")
				{
					waleWidthCenter = int.TryParse(value, out var center) ? center : 0;
				}
				else if (text == HUJ.J(76593))
				{
					id = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
				}
				else if (text == HUJ.J(79656))
				{
					width = int.TryParse(value, out var parsedWidth) ? parsedWidth : 0;
				}
				else if (text == HUJ.J(79669))
				{
					isFairIsle = (int.TryParse(value, out var fairIsle) ? fairIsle : 0) == 1;
				}
				else if (text == HUJ.J(79698))
				{
					// A value that does not parse as ushort falls back to the grading default.
					bindingOffFromStepWidth = ushort.TryParse(value, out var stepWidth) ? stepWidth : num;
				}
			}

			// Stores the last block when no "W" row ended the scan.
			if (kind != LineSettingKind.None)
			{
				settings.Add(kind, new LineSetting() { UseModuleColor = useModuleColor, CountStitches = countStitches, Width = width, ID = id, DoNotFadeOutJacquard = doNotFadeOutJacquard == 1, IsFairIsle = isFairIsle, BindingOffFromStepWidth = bindingOffFromStepWidth });
			}

			LineSetting shapeSpecificData;
			// Fade-out: a resolved id that differs from the default fill is written; no id or an
			// unresolved one resets the fill to the default value. The width is written only when
			// it differs from the default; for example, a default of 4 and a file value of 4 leave
			// it untouched.
			if (settings.ContainsKey(LineSettingKind.FadeOut))
			{
				shapeSpecificData = settings[LineSettingKind.FadeOut];
				if (shapeSpecificData.ID != Guid.Empty)
				{
					var unionKeyOrId = this.ResolveShapeId(shapeSpecificData.ID, knittingElementsDataPresenter);
					if (unionKeyOrId.Id != Guid.Empty)
					{
						if (!defaultShapeLineValues.FadeOutFillingUnionKeyOrId.Equals(unionKeyOrId))
						{
							tableItemRefShapeLine.FadeOut.FillingUnionKeyOrId = unionKeyOrId;
						}
					}
					else
					{
						tableItemRefShapeLine.FadeOut.FillingUnionKeyOrId = default(UnionKeyOrId);
					}
				}
				else
				{
					tableItemRefShapeLine.FadeOut.FillingUnionKeyOrId = default(UnionKeyOrId);
				}

				if ((ushort)shapeSpecificData.Width != defaultShapeLineValues.FadeOutWidth)
				{
					tableItemRefShapeLine.FadeOut.Width = (ushort)shapeSpecificData.Width;
				}

				tableItemRefShapeLine.FadeOut.IsNoFadeOutInJacquards = shapeSpecificData.DoNotFadeOutJacquard;
			}

			if (settings.ContainsKey(LineSettingKind.Narrowing))
			{
				shapeSpecificData = settings[LineSettingKind.Narrowing];
				// The fair isle flag of the narrowing block switches the line to TwoPointInlay
				// with a Normal curve.
				if (shapeSpecificData.IsFairIsle)
				{
					tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.TwoPointInlay;
					tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Normal;
				}

				if (shapeSpecificData.ID != Guid.Empty)
				{
					var unionKeyOrId2 = this.ResolveShapeId(shapeSpecificData.ID, knittingElementsDataPresenter);
					if (unionKeyOrId2.Id != Guid.Empty)
					{
						if (!defaultShapeLineValues.NarrowingFillingUnionKeyOrId.Equals(unionKeyOrId2))
						{
							tableItemRefShapeLine.Narrowing.FillingUnionKeyOrId = unionKeyOrId2;
						}
					}
					else
					{
						tableItemRefShapeLine.Narrowing.FillingUnionKeyOrId = default(UnionKeyOrId);
					}
				}
				else
				{
					tableItemRefShapeLine.Narrowing.FillingUnionKeyOrId = default(UnionKeyOrId);
				}

				if ((ushort)shapeSpecificData.Width != defaultShapeLineValues.NarrowingWidth)
				{
					tableItemRefShapeLine.Narrowing.Width = (ushort)shapeSpecificData.Width;
				}

				// With a narrowing block, the returned width is that block's value; otherwise it
				// is the last parsed width or the grading default.
				bindingOffFromStepWidth = shapeSpecificData.BindingOffFromStepWidth;
			}

			// Widening follows the same id and width rules as fade-out.
			if (settings.ContainsKey(LineSettingKind.Widening))
			{
				shapeSpecificData = settings[LineSettingKind.Widening];
				if (shapeSpecificData.ID != Guid.Empty)
				{
					UnionKeyOrId unionKeyOrId3 = this.ResolveShapeId(shapeSpecificData.ID, knittingElementsDataPresenter);
					if (unionKeyOrId3.Id != Guid.Empty)
					{
						if (!defaultShapeLineValues.WideningFillingUnionKeyOrId.Equals(unionKeyOrId3))
						{
							tableItemRefShapeLine.Widening.FillingUnionKeyOrId = unionKeyOrId3;
						}
					}
					else
					{
						tableItemRefShapeLine.Widening.FillingUnionKeyOrId = default(UnionKeyOrId);
					}
				}
				else
				{
					tableItemRefShapeLine.Widening.FillingUnionKeyOrId = default(UnionKeyOrId);
				}

				if ((ushort)shapeSpecificData.Width != defaultShapeLineValues.WideningWidth)
				{
					tableItemRefShapeLine.Widening.Width = (ushort)shapeSpecificData.Width;
				}
			}

			if (settings.ContainsKey(LineSettingKind.BindOff))
			{
				// Bind-off resolves only the knitting element; no width is applied for this kind.
				shapeSpecificData = settings[LineSettingKind.BindOff];
				if (shapeSpecificData.ID != Guid.Empty)
				{
					var unionKeyOrId4 = this.ResolveShapeId(shapeSpecificData.ID, knittingElementsDataPresenter);
					if (unionKeyOrId4.Id != Guid.Empty)
					{
						if (!defaultShapeLineValues.BindOffKnittingElement.Equals(unionKeyOrId4))
						{
							tableItemRefShapeLine.BindOffKnittingElement = unionKeyOrId4;
						}
					}
					else
					{
						tableItemRefShapeLine.BindOffKnittingElement = default(UnionKeyOrId);
					}
				}
				else
				{
					tableItemRefShapeLine.BindOffKnittingElement = default(UnionKeyOrId);
				}
			}

			return bindingOffFromStepWidth;
		}

		/// <summary>
		/// 値に該当する度目テーブルのキーを取得。なければ追加する
		/// </summary>
		private Key16 GetStitchLengthKey(int courseHeight, ushort? key)
		{
			ITableStitchLengthViewModel specifiedTable = this.shapeDataViewModel.TableStitchLengthViewModel;
			Key16 result = Key16.Empty;
			// Searches center items for an NpIndex equal to the requested value. Comparing int?
			// values means a null key matches an item whose NpIndex is null.
			foreach (ITableItemStitchLengthViewModel centerStitchLength in specifiedTable.Items.Where(item => item.ItemType == TableItemStitchLengthType.CenterTableItem))
			{
				int? initialValue = centerStitchLength.NpIndex;
				int? expectedValue = key;
				if (initialValue == expectedValue)
				{
					if (centerStitchLength.ItemType != TableItemStitchLengthType.Undefined)
					{
						result = centerStitchLength.Key;
						break;
					}
				}
			}

			// Returns the key of the first match when one was found.
			if (result.Key != Key16.Empty.Key)
			{
				return result;
			}

			// Otherwise it creates a center item with the next free key and the requested NpIndex,
			// writes the course height as a ushort to every gauge value, and adds the item to the
			// table.
			ITableItemRefStitchLength tableItemRefStitchLength = specifiedTable.CreateItem();
			tableItemRefStitchLength.Key = specifiedTable.DataTable.GetNextFreeKey();
			tableItemRefStitchLength.ItemType = TableItemStitchLengthType.CenterTableItem;
			tableItemRefStitchLength.NpIndex = key;
			tableItemRefStitchLength.MainNode.Description = EnumResource.EnumResource_ModifierType_07;
			foreach (IStitchLengthGaugeNpMmValue gaugeNpMmValue in tableItemRefStitchLength.MainNode.GaugeNpMmValues)
			{
				gaugeNpMmValue.GUILineCount = (ushort)courseHeight;
			}

			_ = specifiedTable.DataTable.Add(tableItemRefStitchLength);
			return tableItemRefStitchLength.Key;
		}

		/// <summary>左右の行範囲リストを使って対象印を設定する</summary>
		private void CreateMarks(ISingleShape ss)
		{
			// Left marks are created first, then right marks, all in the single shape's mark
			// table; the side of the range does not change the mark itself.
			foreach (Range<long> range in this.leftMarkRanges)
			{
				this.CreateMark(range, ss.TableShapeMark);
			}

			foreach (Range<long> range2 in this.rightMarkRanges)
			{
				this.CreateMark(range2, ss.TableShapeMark);
			}
		}

		/// <summary>
		/// 対象印を生成する
		/// </summary>
		/// <param name="markElements">生成に使う行範囲</param>
		/// <param name="marks">対象印のテーブル</param>
		private void CreateMark(Range<long> markElements, ITableRefShapeMark marks)
		{
			var knittingElementsDataPresenter = this.shapeDataViewModel.ShapeData as IKnittingElementsDataPresenter;
			var shapeItem = Guid.Empty;
			var markX = 0;
			var markY = 0;
			// Reads rows until the one holding the id key. X and Y count only when they come
			// before it, and rows after it are never read.
			for (long row = markElements.From; row <= markElements.To; ++row)
			{
				var found = false;
				string s = this.lines[row];
				if (s.Length == 0)
				{
					continue;
				}

				var rowElements = s.Split(' ');
				if (rowElements.Length < 6)
				{
					continue;
				}

				if (rowElements[0].Length < 6)
				{
					continue;
				}

				if (rowElements[1].Length < 7)
				{
					continue;
				}

				var rowKind = rowElements[0].Substring(4, rowElements[0].Length - 5);
				var rowValue = rowElements[1].Substring(6, rowElements[1].Length - 7);
				if (rowKind == HUJ.J(78877))
				{
					markX = int.TryParse(rowValue, out var x) ? x : 0;
				}
				else if (rowKind == HUJ.J(78896))
				{
					markY = int.TryParse(rowValue, out var y) ? y : 0;
				}
				else if (rowKind == HUJ.J(76593))
				{
					shapeItem = Guid.TryParse(rowValue, out var guid) ? guid : Guid.Empty;
					found = true;
				}

				if (found)
				{
					break;
				}
			}

			// The mark is added to the table before its kind and position are set, as a free mark
			// at an absolute position in stitches.
			ITableItemRefShapeMark tableItemRefShapeMark = (ITableItemRefShapeMark)marks.CreateItemFromBase();
			tableItemRefShapeMark.Key = marks.GetNextFreeKey();
			_ = marks.Add(tableItemRefShapeMark);
			tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Free;
			tableItemRefShapeMark.AbsolutePositionInStitches = new Position<int>(markX, markY);
			// The knitting element is set only when the id resolves; otherwise it is left as the
			// table's base item supplied it.
			if (shapeItem != Guid.Empty)
			{
				UnionKeyOrId id = this.ResolveShapeId(shapeItem, knittingElementsDataPresenter);
				if (id.Id != Guid.Empty)
				{
					tableItemRefShapeMark.KnittingElement = id;
				}
			}
		}

		/// <summary>
		/// 主線に付く対象印を生成する
		/// </summary>
		private void CreateLineMark(Range<long> a, ITableItemRefShapeLine b, ISingleShape c)
		{
			var knittingElementsDataPresenter = this.shapeDataViewModel.ShapeData as IKnittingElementsDataPresenter;
			var guid = Guid.Empty;
			var num = 0;
			var num2 = 0;
			var linePos = ShapeMarkLinePos.Valid;
			var created = false;
			// Collects the side, offset and id rows from the "W" row onward; the first "circle"
			// row creates the mark and ends the scan, so values after it are not read.
			for (long num3 = a.From; num3 <= a.To; num3 += 1)
			{
				string line = this.lines[num3];
				if (line.Length == 0)
				{
					continue;
				}

				var array = line.Split(' ');
				if (array.Length < 6)
				{
					continue;
				}

				if (array[0].Length < 6)
				{
					continue;
				}

				if (array[1].Length < 7)
				{
					continue;
				}

				var text = array[0].Substring(4, array[0].Length - 5);
				var text2 = array[1].Substring(6, array[1].Length - 7);
				if (text == "W")
				{
					// A side value of 0, or one that fails to parse, puts the mark on the left;
					// any other number puts it on the right.
					linePos = (int.TryParse(text2, out var pos) ? pos : 0) == 0 ? ShapeMarkLinePos.Left : ShapeMarkLinePos.Right;
				}
				else if (text == "index")
				{
					num = int.TryParse(text2, out var num4) ? num4 : 0;
				}
				else if (text == "rows")
				{
					num2 = int.TryParse(text2, out var num5) ? num5 : 0;
				}
				else if (text == HUJ.J(76593))
				{
					guid = Guid.TryParse(text2, out var parsedGuid) ? parsedGuid : Guid.Empty;
				}
				else if (text == "circle")
				{
					// A line-dependent mark offset by (index, rows) from the shape line, aligned
					// to the line's half. Its key is registered on the line through
					// AddShapeMarkKey.
					ITableItemRefShapeMark tableItemRefShapeMark = (ITableItemRefShapeMark)c.TableShapeMark.CreateItemFromBase();
					tableItemRefShapeMark.Key = c.TableShapeMark.GetNextFreeKey();
					tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.LineDependend;
					tableItemRefShapeMark.MarkContentKind = MarkContentKind.All;
					tableItemRefShapeMark.OffsetInStitchesAtShapeLine = new Position<int>(num, num2);
					tableItemRefShapeMark.KnittingElementAlignment = b.LineLocationForMainLine == LineLocation.LeftHalf ? Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left : Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right;
					tableItemRefShapeMark.PositionAtShapeLine = linePos;
					_ = c.TableShapeMark.Add(tableItemRefShapeMark);
					// Unlike the fade-out settings, an unresolved id explicitly resets the mark's
					// element to the default value; without an id the element is left unchanged.
					if (guid != Guid.Empty)
					{
						UnionKeyOrId id = this.ResolveShapeId(guid, knittingElementsDataPresenter);
						if (id.Id != Guid.Empty)
						{
							tableItemRefShapeMark.KnittingElement = id;
						}
						else
						{
							tableItemRefShapeMark.KnittingElement = default(UnionKeyOrId);
						}
					}

					b.AddShapeMarkKey(tableItemRefShapeMark.Key);
					created = true;
				}

				if (created)
				{
					break;
				}
			}
		}

		/// <summary>FH*行の設定値</summary>
		private struct LineSetting
		{
			/// <summary>
			/// Holds one F or BG block; Width is cast to ushort when it is compared and applied.
			/// </summary>
			public bool UseModuleColor;
			public bool DoNotFadeOutJacquard;
			public int CountStitches;
			public Guid ID;
			public int Width;
			public bool IsFairIsle;
			public ushort BindingOffFromStepWidth;
		}

		/// <summary>要素の行範囲</summary>
		private struct ElementRows
		{
			/// <summary>
			/// Inclusive row range of the element's header, from its Element keyword to the row
			/// before the next section keyword.
			/// </summary>
			public Range<long> ElementHeader;
			/// <summary>
			/// Inclusive row ranges, one per shape line, between "g" delimiters.
			/// </summary>
			public List<Range<long>> LeftLines;
			public List<Range<long>> RightLines;
		}

		/// <summary>区切り行の種類</summary>
		private enum SectionKind : int
		{
			/// <summary>
			/// None is the state before any section keyword has been read.
			/// </summary>
			None = 0,
			Element = 1,
			LeftLines = 2,
			RightLines = 3,
			LeftMarks = 4,
			RightMarks = 5,
		}

		/// <summary>FH*行の種類</summary>
		private enum LineSettingKind : int
		{
			/// <summary>
			/// None means no block is open; rows before the first keyword are parsed, but not
			/// stored.
			/// </summary>
			None = 0,
			FadeOut = 1,
			Narrowing = 2,
			Widening = 3,
			BindOff = 4,
		}

		/// <summary>段の区間</summary>
		private struct SteppingSegment
		{
			/// <summary>
			/// Only SteppingWidth, SteppingHeight, Factor and the first GroupFactor seen for each
			/// GroupFactorId enter the size sums in CreateShapeLine.
			/// </summary>
			public ushort GroupFactor;
			public ushort GroupFactorId;
			public int SteppingWidth;
			public int SteppingHeight;
			public ushort Factor;
			public bool IsHandKnittingSuppressFirstY;
			public ushort NarrowingWidth;
			public ushort WideningWidth;
			public ushort FadeOutWidth;
		}
	}
}
