using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Other names of a row's writeable needle data, which the shape rasterizer's action
	/// shape piece (RasterizeShapeElement's Unfold) calls. Each hands on to the member of the same meaning: a
	/// row's needle data made writeable (<c>GetWriteable</c>) as its kind's writeable interface, a
	/// needle's value read and set by position, a row's data set back, and the row's position its
	/// index.
	/// </summary>
	internal static class NeedleDataRwExtensions
	{
		public static INeedleDataNeedleActionFrontRw AsINeedleActionFrontRw(this INeedleDataBase data) { return (INeedleDataNeedleActionFrontRw)data.GetWriteable(); }

		public static INeedleDataNeedleActionRearRw AsINeedleActionRearRw(this INeedleDataBase data) { return (INeedleDataNeedleActionRearRw)data.GetWriteable(); }

		public static INeedleDataColorIndexFrontRw AsNeedleColorIndexFront(this INeedleDataBase data) { return (INeedleDataColorIndexFrontRw)data.GetWriteable(); }

		public static INeedleDataColorIndexRearRw AsNeedleColorIndexRear(this INeedleDataBase data) { return (INeedleDataColorIndexRearRw)data.GetWriteable(); }

		public static INeedleDataShapeFlagsRw AsNeedleShapeFlags(this INeedleDataBase data) { return (INeedleDataShapeFlagsRw)data.GetWriteable(); }

		public static INeedleDataFormModuleKeyRw AsINeedleModuleKeyRw(this INeedleDataBase data) { return (INeedleDataFormModuleKeyRw)data.GetWriteable(); }

		public static T Get<T>(this INeedleDataBaseRw<T> data, int needle) where T : struct { return data.GetAt(needle); }

		public static void Set<T>(this INeedleDataBaseRw<T> data, int needle, T value) where T : struct { data.SetAt(needle, value); }

		/// <summary>Sets the needle's value to the new one (the old one is the caller's reading of it).</summary>
		public static void Assign<T>(this INeedleDataBaseRw<T> data, int needle, T oldValue, T newValue) where T : struct { data.SetAt(needle, newValue); }

		public static void SetOrAdd(this IRowData row, NeedleDataKind kind, INeedleDataBaseRw data) { row.Set(kind, data); }

		public static int PositionYOrMinusOne(this IRowData row) { return row != null ? row.RowIndex : -1; }
	}
}
