using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.DSS
{
    /// <summary>
    /// The messages that the jacquard transition design (<see cref="JacquardTransitionDesign"/>)
    /// publishes to the output window, under its module area's short sign (JTD).
    /// </summary>
    internal enum JacquardTransitionDesignMessageId
    {
        MissingTransitionNetEnd = 1,
        Selection,
        NoNeedlesInSelection,
        RangeWithGap,
        KnittingElementNotResolved,
        MissingKnittingElement,
        NoElementRegion,
        NoRegionFor1X1
    }

    /// <summary>An output window entry of the run shown as a danger (its heading or one of its messages).</summary>
    internal sealed class DangerOutputMessage : OutputWindowMessage
    {
        internal DangerOutputMessage(string text)
            : base(global::Lanvemex.Components.Infrastructure.EvidenceMessage.CreateSeparationMessage(text))
        {
        }

        internal DangerOutputMessage(IEvidenceMessageBase message)
            : base(message)
        {
        }
    }

    /// <summary>A message of the jacquard transition design, named by its id.</summary>
    internal abstract class JacquardTransitionDesignMessage : EvidenceMessage
    {
        protected JacquardTransitionDesignMessage(JacquardTransitionDesignMessageId id, params object[] parameters)
            : base(nameof(EvidenceMessageKind.JTD), id)
        {
            DevelopmentMessage = id.ToString();
            Params = parameters;
        }
    }

    /// <summary>No transition net end element is set.</summary>
    internal sealed class MissingTransitionNetEndNope : JacquardTransitionDesignMessage
    {
        internal MissingTransitionNetEndNope() : base(JacquardTransitionDesignMessageId.MissingTransitionNetEnd) { }
    }

    /// <summary>Selection asked for, but no needle is selected.</summary>
    internal sealed class SelectionNope : JacquardTransitionDesignMessage
    {
        internal SelectionNope() : base(JacquardTransitionDesignMessageId.Selection) { }
    }

    /// <summary>No row range to work on (no needle in the selection).</summary>
    internal sealed class NoNeedlesInSelectionNope : JacquardTransitionDesignMessage
    {
        internal NoNeedlesInSelectionNope() : base(JacquardTransitionDesignMessageId.NoNeedlesInSelection) { }
    }

    /// <summary>No jacquard range with a gap was found, or none was worked.</summary>
    internal sealed class RangeWithGapNope : JacquardTransitionDesignMessage
    {
        internal RangeWithGapNope() : base(JacquardTransitionDesignMessageId.RangeWithGap) { }
    }

    /// <summary>The knitting element of a key could not be resolved.</summary>
    internal sealed class KnittingElementNotResolvedNope : JacquardTransitionDesignMessage
    {
        internal KnittingElementNotResolvedNope(FKey16 key) : base(JacquardTransitionDesignMessageId.KnittingElementNotResolved, key) { }
    }

    /// <summary>The pattern holds no knitting element of a key.</summary>
    internal sealed class MissingKnittingElementNope : JacquardTransitionDesignMessage
    {
        internal MissingKnittingElementNope(FKey16 key) : base(JacquardTransitionDesignMessageId.MissingKnittingElement, key) { }
    }

    /// <summary>The knitting element has no standard region.</summary>
    internal sealed class NoElementRegionError : JacquardTransitionDesignMessage
    {
        internal NoElementRegionError() : base(JacquardTransitionDesignMessageId.NoElementRegion) { }
    }

    /// <summary>The knitting element has no 1x1 region.</summary>
    internal sealed class NoRegionErrorFor1X1 : JacquardTransitionDesignMessage
    {
        internal NoRegionErrorFor1X1() : base(JacquardTransitionDesignMessageId.NoRegionFor1X1) { }
    }
}
