using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex
{
    /// <summary>
    /// The messages that the plating border design (<see cref="PlatingBorderDesign"/>) publishes
    /// to the output window, under its module area's short sign (PBD).
    /// </summary>
    internal enum PlatingBorderDesignMessageId
    {
        Error = 1,
        NoColumnSelected,
        NoRangeFound,
        PlatingCreateColor,
        NoMatchingColorParentFound
    }

    /// <summary>The constants the plating border design's output names.</summary>
    internal static class LanvemexDataConstants
    {
        /// <summary>The name its messages' heading gives (the name it publishes them under).</summary>
        internal const string FileNameFC = "PlatingBorderDesign";
    }

    /// <summary>The heading of a run's messages.</summary>
    internal sealed class ErrorMessage : EvidenceMessage
    {
        internal ErrorMessage(string text)
            : base(nameof(EvidenceMessageKind.PBD), PlatingBorderDesignMessageId.Error)
        {
            DevelopmentMessage = text;
        }
    }

    /// <summary>Selection asked for, but no column is selected.</summary>
    internal sealed class WarningNoColumnSelected : EvidenceMessage
    {
        internal WarningNoColumnSelected()
            : base(nameof(EvidenceMessageKind.PBD), PlatingBorderDesignMessageId.NoColumnSelected)
        {
            DevelopmentMessage = nameof(WarningNoColumnSelected);
        }
    }

    /// <summary>No row range holds a plating colour to work on.</summary>
    internal sealed class WarningNoRangeFound : EvidenceMessage
    {
        internal WarningNoRangeFound()
            : base(nameof(EvidenceMessageKind.PBD), PlatingBorderDesignMessageId.NoRangeFound)
        {
            DevelopmentMessage = nameof(WarningNoRangeFound);
        }
    }

    /// <summary>
    /// A free plating colour was given the border's colours; its query selects where the colour
    /// stands in the state.
    /// </summary>
    internal sealed class InformationPlatingCreateColor : EvidenceMessage
    {
        internal InformationPlatingCreateColor(Key16 platingColorKey, IStateDataBase state, string query)
            : base(nameof(EvidenceMessageKind.PBD), PlatingBorderDesignMessageId.PlatingCreateColor)
        {
            DevelopmentMessage = nameof(InformationPlatingCreateColor) + " {0}";
            Params = new object[] { platingColorKey };
            SelectionQuery = query;
            Context = new WeakReference<object>(state);
        }
    }

    /// <summary>No plating colour holds the border's colours and none is free to take them.</summary>
    internal sealed class WarningNoMatchingColorParentFound : EvidenceMessage
    {
        internal WarningNoMatchingColorParentFound()
            : base(nameof(EvidenceMessageKind.PBD), PlatingBorderDesignMessageId.NoMatchingColorParentFound)
        {
            DevelopmentMessage = nameof(WarningNoMatchingColorParentFound);
        }
    }
}
