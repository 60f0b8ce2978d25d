/*
 * Builds the error message for two row ranges that overlap. Both constructors pass ErrorId and
 * ErrorType.E to the EvidenceMessage base, give SetArguments the four row numbers in the order of
 * the placeholders {0} to {3} in kText, and copy them into read-only properties. The constructors
 * differ only in how the extension text arrives: as one string or as a sequence.
 */
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Technic.EvidenceMessages
{
    public sealed class CycleOverlapHeaderErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        private const string kText = "There is an overlapping of cycles: Cycle1 starts at row {0} and ends at row {1}, Cycle2 starts at row {2} and ends at row {3}";

        /// <summary>
        /// Overload for extension text given as a single string, which is stored as passed.
        /// </summary>
        public CycleOverlapHeaderErrorMessage(int actualCycle1, int actualCycle1End, int previousCycle2, int previousCycle2End, object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            // The order here must match kText: start and end of the first range, then start and
            // end of the second.
            this.SetArguments(actualCycle1, actualCycle1End, previousCycle2, previousCycle2End);

            Cycle1FromRow = actualCycle1;
            Cycle1ToRow = actualCycle1End;
            Cycle2FromRow = previousCycle2;
            Cycle2ToRow = previousCycle2End;
            this.Body = kText;

            this.SelectableMessage = true;

            // A WeakReference does not keep the subject alive, so whoever reads Subject must
            // expect the target to be gone.
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        /// <summary>
        /// Overload for a sequence of extension lines. ToArray copies the sequence at construction
        /// time and throws ArgumentNullException if the sequence is null.
        /// </summary>
        public CycleOverlapHeaderErrorMessage(int actualCycle1, int actualCycle1End, int previousCycle2, int previousCycle2End, object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(actualCycle1, actualCycle1End, previousCycle2, previousCycle2End);

            Cycle1FromRow = actualCycle1;
            Cycle1ToRow = actualCycle1End;
            Cycle2FromRow = previousCycle2;
            Cycle2ToRow = previousCycle2End;
            this.Body = kText;

            this.SelectableMessage = true;

            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }

        /// <summary>
        /// Get/privates Set von Cycle1FromRow.
        /// Zeilennummer - Zyklus1 fängt an. 
        /// </summary>
        public int Cycle1FromRow { get; private set; }

        /// <summary>
        /// Get/privates Set von Cycle1ToRow.
        /// Zeilennummer - Zyklus1 hört auf. 
        /// </summary>
        public int Cycle1ToRow { get; private set; }

        /// <summary>
        /// Get/privates Set von Cycle2FromRow.
        /// Zeilennnummer - Zyklus2 fängt an. 
        /// </summary>
        public int Cycle2FromRow { get; private set; }

        /// <summary>
        /// Get/privates Set von Cycle2ToRow.
        /// Zeilennummer - Zyklus2 hört auf. 
        /// </summary>
        public int Cycle2ToRow { get; private set; }
    }
}
