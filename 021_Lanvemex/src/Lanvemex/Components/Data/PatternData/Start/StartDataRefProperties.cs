using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Start {
	/// <summary>
	/// Defines properties of <see cref="IStartDataRef"/>.
	/// </summary>
	public enum StartDataRefProperties {
		/// <summary>Specifies the <see cref="IStartDataRef.StartElementKeyOrId"/> property</summary>
		StartElementKeyOrId,

		/// <summary>Specifies the <see cref="IStartDataRef.StartRowRangeMarkKeys"/> property</summary>
		StartRowRangeMarkKeys,

		/// <summary>Specifies the <see cref="IStartDataRef.Rs1"/> property</summary>
		Rs1,

		/// <summary>Specifies the <see cref="IStartDataRef.ColorKey"/> property</summary>
		ColorKey,

		/// <summary>Specifies the <see cref="IStartDataRef.UseDoubling"/> property</summary>
		UseDoubling,

		/// <summary>Specifies the <see cref="IStartDataRef.UseInverseDoubling"/> property</summary>
		UseInverseDoubling,

		/// <summary>Specifies the <see cref="IStartDataRef.DoublingElementKeyOrId"/> property</summary>
		DoublingElementKeyOrId,

		/// <summary>Specifies the <see cref="IStartDataRef.InverseDoublingElementKeyOrId"/> property</summary>
		InverseDoublingElementKeyOrId,

		/// <summary>Specifies the <see cref="IStartDataRef.DoublingExcessWidthLeft"/> property</summary>
		DoublingExcessWidthLeft,

		/// <summary>Specifies the <see cref="IStartDataRef.DoublingExcessWidthRight"/> property</summary>
		DoublingExcessWidthRight,
	} //enum StartDataRefProperties
} //namespace Lanvemex.Components.Data.PatternData.Start
