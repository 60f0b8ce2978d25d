/*
 * Carries a source and a target Guid through the event aggregator and converts the pair to and
 * from one XML element. Element builds that element with one attribute per id, and ToString
 * serializes it. Parse and FromElement read it back, returning null when the name is wrong, an id
 * is missing, or an id fails to parse. KeDbDataMultiChangedMessage uses FromElement for each of
 * its children, so both messages share this element layout.
 */
using System;
using System.Xml.Linq;

using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Data.IO.KnittingElements
{

    /// <summary>
    /// Immutable after construction: both setters are private, and only the constructor assigns
    /// them.
    /// </summary>
    public sealed class KeDbDataChangedMessage : Lanvemex.Components.Infrastructure.IEventAggregatorMessage
    {
        private System.Guid idSource;
        private System.Guid idTarget;
        public KeDbDataChangedMessage(System.Guid gidSource, System.Guid gidTarget)
        {
            this.IdSource = gidSource;
            this.IdTarget = gidTarget;
        }
        public System.Guid IdSource
        {
            get
            {
                return this.idSource;
            }
            private set
            {
                this.idSource = value;
            }
        }
        public System.Guid IdTarget
        {
            get
            {
                return this.idTarget;
            }
            private set
            {
                this.idTarget = value;
            }
        }
        public static KeDbDataChangedMessage Parse(string stream)
        {
            // XElement.Parse throws XmlException for text that is not well-formed XML, and that
            // exception reaches the caller of Parse.
            XElement xml = XElement.Parse(stream, (LoadOptions)A.CUJ.J(327404));
            if (xml == null)
            {
                return null;
            }
            return KeDbDataChangedMessage.FromElement(xml);
        }
        public override string ToString()
        {
            // This is the round-trip form: Parse(message.ToString()) rebuilds the same source and
            // target ids.
            return this.Element.ToString((SaveOptions)A.CUJ.J(327408));
        }
        internal static KeDbDataChangedMessage FromElement(System.Xml.Linq.XElement element)
        {
            Guid gid = default(Guid);
            // Compares the full XName, namespace included, against the name that Element writes.
            if (element.Name != XName.Get(A.HUJ.J(177707)))
            {
                return null;
            }
            Guid? target = null, source = null;
            // Attributes are scanned in document order, and any attribute other than the two ids
            // is skipped. A single unparsable id rejects the whole element, even if the other id
            // is valid.
            foreach (XAttribute xml in element.Attributes())
            {
                string text = xml.Name.LocalName;
                if (text.Equals(A.HUJ.J(177752)))
                {
                    if (!Guid.TryParse(xml.Value, out gid))
                    {
                        return null;
                    }
                    source = new Guid?(gid);
                    continue;
                }
                else
                {
                    if (!text.Equals(A.HUJ.J(177769)))
                    {
                        continue;
                    }
                    if (!Guid.TryParse(xml.Value, out gid))
                    {
                        return null;
                    }
                    target = new Guid?(gid);
                    continue;
                }
            }
            // Both ids are required; an element carrying only one of them yields null.
            if ((source != null) && (target != null))
            {
                return new KeDbDataChangedMessage(source.Value, target.Value);
            }
            return null;
        }
        internal System.Xml.Linq.XElement Element
        {
            get
            {
                // Builds a new element on each get. XAttribute writes each Guid in its text form,
                // which Guid.TryParse in FromElement reads back.
                System.Xml.Linq.XElement xelement = new XElement(XName.Get(A.HUJ.J(177707)));
                xelement.Add(new XAttribute(XName.Get(A.HUJ.J(177752)), this.IdSource));
                xelement.Add(new XAttribute(XName.Get(A.HUJ.J(177769)), this.IdTarget));
                return xelement;
            }
        }
    }
}
