namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// Data record with comment to rows.
	/// </summary>
	public interface ICommentData : IDataContract {
		/// <summary>
		/// comment text;
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// comment color
		/// </summary>
		DataColor Color { get; set; }

		/// <summary>
		/// Column
		/// </summary>
		ushort Column { get; set; }

		/// <summary>
		/// Row
		/// </summary>
		ushort Row { get; set; }
	} //interface ICommentData
} //namespace Lanvemex.Components.Data.PatternData.State
