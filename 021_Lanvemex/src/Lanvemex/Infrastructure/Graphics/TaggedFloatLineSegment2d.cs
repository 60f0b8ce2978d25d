namespace Lanvemex.Infrastructure.Graphics
{
	/// <summary>
	/// Each segments gets a tag which is the position on the string, or some other known linear transformation.
	/// Offsets will change the tag and all tags should be positive values.
	///
	/// An example might be edges at the device boundary that need an invisible line at the borders to
	/// contain strokes. The union of two strokes would produce a window that they intersect, and you could
	/// apply color blending at the joint of two strokes and not at the border. 
	/// </summary>
	public class TaggedFloatLineSegment2d<T>:FloatLineSegment2d
	{
		public T Tag;
		public float StartTag;
		public float EndTag;

		/// <summary>
		/// Tags are stored as given, with no check that they are positive.
		/// </summary>
		public TaggedFloatLineSegment2d(FloatVector2d p, FloatVector2d q, T t, float startTag, float endTag, ref int id_counter) : base(p, q, ref id_counter)
		{
			Tag = t;
			StartTag = startTag;
			EndTag = endTag;
		}
		public TaggedFloatLineSegment2d(FloatVector2d p, FloatVector2d q, T t, float startTag, float endTag) : base(p, q)
		{
			Tag = t;
			StartTag = startTag;
			EndTag = endTag;
		}
		
	}
}
