// File:    PlatingColorCreatedEvidence.cs

using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Plating
{
    /// <summary>
    /// text: Plattierfarbe angelegt
    /// </summary>
    public sealed class PlatingColorCreatedEvidence : EvidenceMessage
    {
        /// <summary>
        /// Message text
        /// </summary>
        private const string EvidenceMessageText = "Plattierfarbe {0} angelegt";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="platingColor">The created plating color.</param>
        /// <param name="target">Object the evidence refers to.</param>
        /// <param name="targetId">Identifier within the target.</param>
        public PlatingColorCreatedEvidence(string platingColor, object target, string targetId)
            : base(KnitPatternModules.Plating, PatternErrorCodes.Plating, null)
        {
            // platingColor fills {0}, so it must remain the first and only context value.
            this.AddContext(platingColor);

            this.PlatingColor = platingColor;

            this.ExceptionMessageText = PlatingColorCreatedEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
            // A WeakReference lets the target be garbage-collected while this message is still
            // held, so readers must expect the target to be gone.
            this.Context = new WeakReference<object>(target);
            // This overload sets only TechnicalModuleId; TechnicalModuleIds is left untouched.
            this.TechnicalModuleId = targetId;
        }

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="platingColor">The created plating color.</param>
        /// <param name="target">Object the evidence refers to.</param>
        /// <param name="targetIds">Identifiers within the target.</param>
        public PlatingColorCreatedEvidence(string platingColor, object target, IEnumerable<string> targetIds)
            : base(KnitPatternModules.Plating, PatternErrorCodes.Plating, null)
        {
            // Same context as the single-id overload: platingColor fills {0}.
            this.AddContext(platingColor);

            this.PlatingColor = platingColor;

            this.ExceptionMessageText = PlatingColorCreatedEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
            this.Context = new WeakReference<object>(target);
            // ToArray enumerates targetIds once and keeps a snapshot, so later changes to the
            // source sequence are not seen; a null sequence throws ArgumentNullException here.
            // This overload sets TechnicalModuleIds and never TechnicalModuleId.
            this.TechnicalModuleIds = targetIds.ToArray();
        }

        /// <summary>
        /// The created plating color
        /// </summary>
        public string PlatingColor { get; private set; }
    }
}
