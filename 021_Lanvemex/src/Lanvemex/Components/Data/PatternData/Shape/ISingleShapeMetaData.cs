using System;
using System.Windows.Media;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>
	/// Data record with informatives attributes of <see cref="ISingleShape"/>.
	/// </summary>
	[System.Runtime.InteropServices.Guid("039490C9-2AEE-4CD5-B517-3F2D834D624C")]
	public interface ISingleShapeMetaData : IMetaDataRef, ILanvemexCloneable<ISingleShapeMetaData> {
		/// <summary>
		/// The name of single shape.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// The description of single shape.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// The unique identifier of the single shape.
		/// </summary>
		Guid Id { get; set; }

		/// <summary>
		/// Unique Key in knitting program to identify a single shape 
		/// </summary>
		Key16 Key { get; set; }

		/// <summary>
		/// The <see cref="KnittingTechnology"/> of shape (Flat, Jacquard, Intarsia).
		/// </summary>
		KnittingTechnology KnittingTechnology { get; set; }

		/// <summary>
		/// True if this shape is checked.
		/// </summary>
		bool IsChecked { get; set; }

		/// <summary>
		/// True if shape is valid.
		/// </summary>
		bool IsValid { get; set; }

		/// <summary>
		/// Representative image of the shape.
		/// </summary>
		ImageSource ThumbnailImage { get; }

		/// <summary>
		/// Indicats wheter the <see cref="ThumbnailImage"/> was fixed by user.
		/// </summary>
		bool IsThumbnailFixed { get; }
		
		/// <summary>
		/// Save bitmap in <see cref="ISingleShapeMetaData"/> specified compression file format.
		/// </summary>
		/// <param name="newThumbnail">The picture which will be rendered.</param>
		/// <param name="isFixed">Then the thumbnail was fixed.</param>
		void SetThumbnail(byte[] newThumbnail,bool isFixed);
		
		/// <summary>
		/// Gets the position of shape in node view.
		/// </summary>
		/// <remarks>M1+ maps value as a length type. Will calculate the real M1+ value / 8.4</remarks>
		Position<double> GradingViewPosition { get; set; }

		/// <summary>
		/// Gets or sets the union key or id of the shape data the shape belongs to, which a copied
		/// shape takes from its target (kept as set).
		/// </summary>
		UnionKeyOrId UnionKeyOrId { get; set; }

		/// <summary>
		/// The keys of the shape's elements that an import listed (the SHP import's header); as listed.
		/// </summary>
		System.Collections.Generic.IList<Key16> ShapeElementKeys { get; }
		event EventHandler<EventArgs<SingleShapeMetaDataProperties>> Changed;
	} //interface ISingleShapeMetaData
} //namespace Lanvemex.Components.Data.PatternData.Shape
