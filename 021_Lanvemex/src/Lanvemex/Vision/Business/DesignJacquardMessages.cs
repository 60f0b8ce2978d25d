using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Business
{
	/// <summary>
	/// The messages that the jacquard editor (<see cref="DesignJacquard"/>) publishes to the output
	/// window, under the module area of the jacquard creation (CJA).
	/// </summary>
	internal enum DesignJacquardMessageId
	{
		JacquardTileNotFound = 1,
		ResourceMissing,
		KnittingElementNotFound,
		KETileById,
		KETileForOneToOneTechnologyById
	}

	/// <summary>A message of the jacquard editor, named by its id.</summary>
	internal abstract class DesignJacquardMessage : EvidenceMessage
	{
		protected DesignJacquardMessage(DesignJacquardMessageId id, params object[] parameters)
			: base(nameof(EvidenceMessageKind.CJA), id)
		{
			DevelopmentMessage = id.ToString();
			Params = parameters;
		}
	}

	/// <summary>The knitting element has no tile of the colour count and picture side.</summary>
	internal sealed class EvidenceMessageJacquardTileNotFound : DesignJacquardMessage
	{
		internal EvidenceMessageJacquardTileNotFound() : base(DesignJacquardMessageId.JacquardTileNotFound) { }
	}

	/// <summary>The library holds the knitting element of the id without its data.</summary>
	internal sealed class EvidenceMessageResourceMissing : DesignJacquardMessage
	{
		internal EvidenceMessageResourceMissing(Guid id) : base(DesignJacquardMessageId.ResourceMissing, id) { }
	}

	/// <summary>No knitting element of the id was found.</summary>
	internal sealed class EvidenceMessageKnittingElementNotFound : DesignJacquardMessage
	{
		internal EvidenceMessageKnittingElementNotFound(Guid id) : base(DesignJacquardMessageId.KnittingElementNotFound, id) { }
	}

	/// <summary>The knitting element has no standard region.</summary>
	internal sealed class EvidenceMessageKETileById : DesignJacquardMessage
	{
		internal EvidenceMessageKETileById() : base(DesignJacquardMessageId.KETileById) { }
	}

	/// <summary>The knitting element has no 1x1 region.</summary>
	internal sealed class EvidenceMessageKETileForOneToOneTechnologyById : DesignJacquardMessage
	{
		internal EvidenceMessageKETileForOneToOneTechnologyById() : base(DesignJacquardMessageId.KETileForOneToOneTechnologyById) { }
	}
}
