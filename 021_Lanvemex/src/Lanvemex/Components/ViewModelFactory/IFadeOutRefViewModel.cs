using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Fade-out settings where nullable values fall back to the defaults exposed next to them.
    /// </summary>
    public interface IFadeOutRefViewModel : IRepositoryBindingBase
    {
        IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }

        IFadeOutRef FadeOutRef { get; }

        short KnittingElementOffsetX { get; set; }

        bool UseKnittingElementColor { get; set; }

        /// <summary>
        ///     FadeOut in Jacquards/Picot ignorieren
        ///     DoNotFadeOutStitches + IsIgnoreFadeOutOnJacquardRows (-> not jacquard colored stitches)
        /// </summary>
        bool IsNoFadeOutInJacquards { get; set; }

        /// <summary>
        ///     CA-Color überschreiben
        ///     FadeOutWithAssignedColor  ( Farbe wird schon im art. Randstiche überschrieben;
        ///     im feinen Rand wird dann die gleiche Farbe im Fadeout verwendet.  )
        /// </summary>
        bool IsNoOverwriteOfCaColor { get; set; }

        /// <summary>
        /// Read-only defaults; they apply while the matching nullable override is null.
        /// </summary>
        UnionKeyOrId DefaultFillingUnionKeyOrId { get; }

        ushort DefaultWidth { get; }

        /// <summary>
        /// May be null, for example when no filling override is set.
        /// </summary>
        [CanBeNull]
        IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }

        /// <summary>
        /// Null means the default filling is used.
        /// </summary>
        UnionKeyOrId? FillingUnionKeyOrId { get; set; }

        /// <summary>
        /// Null means DefaultWidth applies.
        /// </summary>
        ushort? Width { get; set; }

        event EventHandler<EventArgs<FadeOutRefProperties>> ItemChanged;
    }
}
