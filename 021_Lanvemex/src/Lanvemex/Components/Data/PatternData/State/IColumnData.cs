using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// Data record with control data attributes.
	/// </summary>
	[System.Runtime.InteropServices.Guid("34AA364F-47E2-40FE-A8E3-9DB19DF6C78A")]
	public interface IColumnData : IDataContract, ILanvemexCloneable<IColumnData> {
		/// <summary>For <paramref name="kind"/> with a IControlDataBase impelmentation returns a readonly wrapper.</summary>
		/// <returns>Returns readonly wrapper. Or null if<paramref name="kind"/> is not in <see cref="UsedControlData"/>.</returns>
		IControlDataBase Get(ControlDataKind kind);

		/// <summary>Templated version of <see cref="Get(ControlDataKind)"/>.</summary>
		/// <typeparam name="T">IControlDataBase interface type.</typeparam>
		T Get<T>(ControlDataKind kind) where T : IControlDataBase;

		/// <summary>Sets the specific control data. If <paramref name="kind"/> does not match <see cref="IControlDataBaseRw.Kind"/>, it deletes the control data.</summary>
		void Set(ControlDataKind kind, IControlDataBaseRw value);

		/// <summary>Enumerates all other existing control data ("other" meanung apart from <see cref="IColumnData.ColumnNumber"/>.
		/// No duplicates inside the internal TLC-enumeration. All Values are none default.</summary>
		/// <seealso cref="IColumnData.IsDefault"/>
		/// <returns>if this <see cref="IColumnData"/> has no control attribute except <see cref="IColumnData.ColumnNumber"/>, an empty array will be returned, this Method makes only sence in TLC-Usage.</returns>
		ControlDataKind[] UsedControlData { get; }

		/// <summary>
		/// Column number of this column data.
		/// </summary>
		/// <seealso cref="UsedControlData"/>
		int ColumnNumber { get; }

		/// <summary>Delete a specific data kind</summary>
		/// <param name="kind">specific kind, represents data. As if calling kind.IsPresentInTlc == false</param>
		void Remove(ControlDataKind kind);

		/// <summary>returns true if this IColumnData behaves like having default for the specific control kind</summary>
		bool IsDefault(ControlDataKind kind);

		/// <summary>Is the full column that contains this data selected for transfer operaions.</summary>
		bool IsSelected { get; set; }

		/// <summary>
		/// In this column needle bed center is seton this row
		/// </summary>
		bool IsNeedleBedCenter { get; set; }
	} //interface IColumnData
} //namespace Lanvemex.Components.Data.PatternData.State
