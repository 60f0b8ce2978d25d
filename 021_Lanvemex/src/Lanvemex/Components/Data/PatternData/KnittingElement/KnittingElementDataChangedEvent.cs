/*
 * Event data for a change to a knitting element: the element concerned, the kind of change, and an
 * optional value, all fixed by the constructor. Every property setter is private, so no handler
 * can alter what another handler sees. Value is null when the raiser passes none.
 */
namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    using System;

    public class KnittingElementDataChangedEvent : EventArgs
    {
        public enum ChangeKind
        {
            PropertyChanged
        }

        public enum KnittingElementPropertyKind
        {
            KnittingElementType,
            KnittingElementSubType
        }

        private ChangeKind kind;
        private IKnittingElementData knittingElementData;
        private object changedValue;

        /// <summary>
        /// No argument is checked, so a null knittingElementData is stored as is.
        /// </summary>
        public KnittingElementDataChangedEvent(IKnittingElementData knittingElementData, ChangeKind kind, object value = null)
        {
            this.Kind = kind;
            this.KnittingElementData = knittingElementData;
            this.Value = value;
        }

        public ChangeKind Kind
        {
            get { return this.kind; }
            private set { this.kind = value; }
        }

        public IKnittingElementData KnittingElementData
        {
            get { return this.knittingElementData; }
            private set { this.knittingElementData = value; }
        }

        public object Value
        {
            get { return this.changedValue; }
            private set { this.changedValue = value; }
        }
    }
}
