/*
 * Edits the shape-line table of the current shape. It can read copied lines back from the
 * clipboard as XML, find out whether exactly one row is selected, insert main or sub lines next to
 * that row, and set the fixed stepping factor for the rows of selected grid cells. Each insertion
 * and factor change runs inside its own TransactionUnit. A calculation is then started on a row
 * wrapper, except when a main line is inserted with no single row selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Clipboard = System.Windows.Clipboard;

namespace Lanvemex.Components.UI.Tables
{
	public partial class TableShapeLineControlViewModel : ViewModelBase
	{
		/// <summary>
		/// Subscriptions are not kept in a delegate field here; they are passed on to
		/// selectedShapeLineChangedWeakEvent.
		/// </summary>
		public event EventHandler<EventArgs<ITableItemShapeLineViewModel>> SelectedShapeLineChanged
		{
			add {
				this.selectedShapeLineChangedWeakEvent.Add(value);
			}
			remove
			{
				this.selectedShapeLineChangedWeakEvent.Remove(value);
			}
		}
		/// <summary>
		/// Returns an empty list when the clipboard has no data in CopyPasteFormatString or the XML
		/// has no root. Otherwise it returns one item per child element of the root, each made by
		/// the shape's ShapeLine ref table and filled by Load.
		/// </summary>
		private IList<ITableItemRefShapeLine> GetItemsFromClipboard()
		{
			List<ITableItemRefShapeLine> list = new List<ITableItemRefShapeLine>();
			if (Clipboard.ContainsData(this.CopyPasteFormatString))
			{
				using (MemoryStream input = new MemoryStream((byte[])Clipboard.GetData(this.CopyPasteFormatString)))
				{
					// DTD processing is ignored and no XmlResolver is set, so the reader fetches
					// no external DTDs or entities.
					XElement root = XDocument.Load(new XmlTextReader(input) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }).Root;
					if (root != null)
					{
						foreach (XElement item2 in root.Elements())
						{
							ITableItemRefShapeLine item = this.SingleShapeViewModel.SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine).CreateItem();
							item.Load(item2);
							list.Add(item);
						}
						return list;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// True only for exactly one selected wrapper; zero or several selected rows give false.
		/// </summary>
		private bool IsOnlyOneLineSelected
		{
			get
			{
				return this.ShapeLineItems.Count((TableItemShapeLineWrapperViewModel itm) => itm.IsSelected) == 1;
			}
		}

		/// <summary>
		/// Null unless exactly one row is selected; each access counts the selected rows again.
		/// </summary>
		private TableItemShapeLineWrapperViewModel OnlyOneLineSelected
		{
			get
			{
				if (this.IsOnlyOneLineSelected)
				{
					return this.ShapeLineItems.First((TableItemShapeLineWrapperViewModel itm) => itm.IsSelected);
				}
				return null;
			}
		}

		/// <summary>
		/// Throws in TELROZO mode. Insert and recalculation share one undoable transaction.
		/// </summary>
		private void InsertMainShapeLine(bool? after)
		{
			if (this.IsTelrozo)
			{
				throw new Exception("Dont use this in TELROZO");
			}
			// Inserts next to the one selected line only when a direction is given. With no single
			// selection, or a null direction, control falls through and appends with an empty key.
			if (this.OnlyOneLineSelected != null && after.HasValue)
			{
				Key16 key = this.OnlyOneLineSelected.ItemViewModel.Key;
				// The selected line counts as mirrored when its mirrored key differs from the
				// empty key.
				bool flag = this.OnlyOneLineSelected.ItemViewModel.ShapeLineMirroredKey.Key != Key16.Empty.Key;
				ISingleShape singleShape = this.OnlyOneLineSelected.ItemViewModel.SingleShapeViewModel.SingleShape;
				IShapeElement shapeElement = this.OnlyOneLineSelected.ItemViewModel.ShapeElementViewModel.ShapeElement;
				ITableRefShapeLine itemRef = singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
				// Any filter that includes the RightSide flag, including one with both sides set,
				// gives RightHalf; all others give LeftHalf.
				LineLocation location = this.SideFilter.HasFlag(LineSideFilter.RightSide) ? LineLocation.RightHalf : LineLocation.LeftHalf;
				using (new TransactionUnit(TransactionId.Table_ShapeLine_AddMainLine, true))
				{
					this.ShapeLinesBusiness.InsertMainLine(shapeElement, itemRef, key, after.Value, location, flag);
					this.OnlyOneLineSelected.StartBusinessCalculation(TableItemShapeLineViewModelProperties.None);
					return;
				}
			}
			// Without a usable selection, the key is empty, after is always true, and the mirror
			// flag and shape element come from this view model, not from a row.
			Key16 key2 = Key16.Empty;
			bool isMirrored = this.IsMirrored;
			ISingleShape singleShape2 = this.SingleShapeViewModel.SingleShape;
			IShapeElement shapeElement2 = this.ShapeElementViewModel.ShapeElement;
			ITableRefShapeLine tableRefShapeLine = singleShape2.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
			LineLocation lineLocation = this.SideFilter.HasFlag(LineSideFilter.RightSide) ? LineLocation.RightHalf : LineLocation.LeftHalf;
			using (new TransactionUnit(TransactionId.Table_ShapeLine_AddMainLine, true))
			{
				this.ShapeLinesBusiness.InsertMainLine(shapeElement2, tableRefShapeLine, key2, true, lineLocation, isMirrored);
			}
		}

		/// <summary>
		/// Does nothing unless exactly one line is selected. The business object here comes from
		/// the dependency injection factory, not from ShapeLinesBusiness.
		/// </summary>
		private void InsertSubShapeLine(bool after)
		{
			if (this.OnlyOneLineSelected != null)
			{
				Key16 key = this.OnlyOneLineSelected.ItemViewModel.Key;
				bool flag = this.OnlyOneLineSelected.ItemViewModel.ShapeLineMirroredKey.Key != Key16.Empty.Key;
				ISingleShape singleShape = this.OnlyOneLineSelected.ItemViewModel.SingleShapeViewModel.SingleShape;
				IShapeElement shapeElement = this.OnlyOneLineSelected.ItemViewModel.ShapeElementViewModel.ShapeElement;
				ITableRefShapeLine itemRef = singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
				IShapeLines instance = DependencyInjectionFactory.GetInstance<IShapeLines>();
				using (new TransactionUnit(TransactionId.Table_ShapeLine_AddSubLine, true))
				{
					instance.InsertSubLine(singleShape, shapeElement, itemRef, key, after, flag);
					this.OnlyOneLineSelected.StartBusinessCalculation(TableItemShapeLineViewModelProperties.None);
				}
			}
		}

		/// <summary>
		/// A null column, or one whose property wrapper is not a FactorColumnColumnPropertyWrapper,
		/// gives false.
		/// </summary>
		private bool IsFactorColumn(DataGridColumn dataGridColumn)
		{
			return (dataGridColumn != null ? DataGridHelper.GetColumnPropertyWrapper(dataGridColumn, null) : null) is FactorColumnColumnPropertyWrapper;
		}

		/// <summary>
		/// Only cells in factor columns count. A row with several selected factor cells gets the
		/// same value set more than once.
		/// </summary>
		private void SetFactorFixedInSelectedCells(bool isFixed)
		{
			using (new TransactionUnit(TransactionId.SetFactorFixedForSubLines, true))
			{
				(from cell in ((System.Windows.Controls.DataGrid)this.DataGrid).SelectedCells.Where((DataGridCellInfo cell) => this.IsFactorColumn(cell.Column))
				select cell.Item).OfType<TableItemShapeLineWrapperViewModel>().ForEach(delegate(TableItemShapeLineWrapperViewModel item)
				{
					item.ItemViewModel.IsSteppingFactorFixedForSubLine = isFixed;
				});
				// One calculation is started from the first row after all flags are set. This
				// needs at least one row, as First throws on an empty ShapeLineItems.
				this.ShapeLineItems.First().StartBusinessCalculation(TableItemShapeLineViewModelProperties.None);
				return;
			}
		}
	}
}
