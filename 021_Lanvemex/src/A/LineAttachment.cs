namespace A
{
	/// <summary>
	/// Something attached to a line of a shape element (ShapeGroup passes an attachment line's
	/// attachments on to the first or last line of the same main line, by its definition's anchor,
	/// and sets that line as its line).
	/// </summary>
	internal sealed class LineAttachment
	{
		public LineAttachment(LineAttachmentDefinition definition)
		{
			Definition = definition;
		}

		public LineAttachmentDefinition Definition { get; }

		/// <summary>The line the attachment is placed at; kept as set.</summary>
		public FVV Line { get; set; }
	}

	/// <summary>What an attachment is: where on its main line it is anchored.</summary>
	internal sealed class LineAttachmentDefinition
	{
		public AttachmentAnchor Anchor { get; set; }
	}

	/// <summary>Where an attachment is anchored on its main line: none until set, its start or its end.</summary>
	internal enum AttachmentAnchor
	{
		None,
		Start,
		End,
	}
}
