using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Start {
	/// <summary>
	/// Reference of fabric start attributes.
	/// </summary>
	[System.Runtime.InteropServices.Guid("AAF386C5-43B4-4173-9D3F-4B99C39A304E")]
	public interface IStartDataRef : IDataContractRef, ILanvemexCloneable<IStartDataRef> {
		/// <summary>Copy the values to target.</summary>
		/// <param name="target">target object.</param>
		void CopyTo(IStartDataRef target);

		/// <summary>
		/// Global key or Id of element which should be used for start.
		/// </summary>
		UnionKeyOrId StartElementKeyOrId { get; set; }

		/// <summary>
		/// Key of range marks which defines the knitting area between K1 and K2 rows.
		/// </summary>
		Key16[] StartRowRangeMarkKeys { get; set; }

		/// <summary>
		/// The width of start in needles.
		/// </summary>
		ushort Rs1 { get; set; }

		/// <summary>
		/// Global key of color which should be used for tube.
		/// </summary>
		Key16 ColorKey { get; set; }

		/// <summary>
		/// Indicates whether yarn F doubling is to be used explicitly.
		/// </summary>
		bool UseDoubling { get; set; }

		/// <summary>
		/// Indicates whether yarn R doubling is to be used explicitly.
		/// </summary>
		bool UseInverseDoubling { get; set; }

		/// <summary>
		/// Global key used for F doubling.
		/// </summary>
		UnionKeyOrId DoublingElementKeyOrId { get; set; }

		/// <summary>
		/// Global key used for R doubling.
		/// </summary>
		UnionKeyOrId InverseDoublingElementKeyOrId { get; set; }

		/// <summary>
		/// The number of additional needles to be processed at the left end of the pattern when doubling is performed.
		/// </summary>
		ushort DoublingExcessWidthLeft { get; set; }

		/// <summary>
		/// The number of additional needles to be processed at the right end of the pattern when doubling is performed.
		/// </summary>
		ushort DoublingExcessWidthRight { get; set; }

		/// <summary>
		/// List which contains all multi step narrowing items which are used for starting structure.
		/// </summary>
		IEnumerable<IMultiStepNarrowingItemRef> MultiStepNarrowingItems { get; }

		/// <summary>Gets the collection of all defined multi step widenings items which are used for starting structure</summary>
		IEnumerable<IMultiStepWideningItemRef> MultiStepWideningItems { get; }
		
		/// <summary>
		/// Create unattached new <see cref="IMultiStepNarrowingItemRef"/>
		/// </summary>
		/// <returns>Created <see cref="IMultiStepNarrowingItemRef"/></returns>
		IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem();

		/// <summary>
		/// Create unattached new <see cref="IMultiStepWideningItemRef"/>
		/// </summary>
		/// <returns>Created <see cref="IMultiStepWideningItemRef"/></returns>
		IMultiStepWideningItemRef CreateMultiStepWideningItem();

		/// <summary>
		/// Add a new multi step narrowing item that should be used at fabric start.
		/// </summary>
		/// <param name="item"></param>
		void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);

		/// <summary>
		/// Add a new multi step widening item that should be used at fabric start.
		/// </summary>
		/// <param name="item"></param>
		void AddMultiStepWideningItem(IMultiStepWideningItemRef item);

		/// <summary>
		/// Delete a multi step narrowing item that should be used at fabric start.
		/// </summary>
		/// <param name="item"></param>
		void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);

		/// <summary>
		/// Delete a multi step widening item that should be used at fabric start.
		/// </summary>
		/// <param name="item"></param>
		void DeleteMultiStepWideningItem(IMultiStepWideningItemRef item);
		event EventHandler<EventArgs<StartDataRefProperties>> Changed;
		event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>> MultiStepNarrowingItemsCollectionChanged;
		event EventHandler<EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>> MultiStepWideningItemsCollectionChanged;

		/// <summary>
		/// Whether the start's YD and YG data are invalid; a form placed in its region then keeps
		/// room for the pattern rapport and the repeat (<see cref="YPatternRapport"/>, <see cref="YRepeat"/>).
		/// </summary>
		bool IsYdAndYgInvalid();

		int YPatternRapport { get; }

		int YRepeat { get; }
	} //interface IStartDataRef
} //namespace Lanvemex.Components.Data.PatternData.Start
