/*
 * Bundles several KeDbDataChangedMessage entries under one source id, so that a batch of changes
 * travels as a single event aggregator message. ToString writes a root element with the source
 * attribute and appends each entry's Element as a child. Parse checks the root name and source,
 * then rebuilds the entries through KeDbDataChangedMessage.FromElement.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Data.IO.KnittingElements
{
    public class KeDbDataMultiChangedMessage : Lanvemex.Components.Infrastructure.IEventAggregatorMessage
    {
        private System.Guid idSource;
        private System.Collections.Generic.IEnumerable<KeDbDataChangedMessage> messages;
        public KeDbDataMultiChangedMessage(System.Guid gidSource, System.Collections.Generic.IEnumerable<KeDbDataChangedMessage> messages)
        {
            this.IdSource = gidSource;
            // The sequence is stored as given, not copied. ToString enumerates it again on every
            // call.
            this.Messages = messages;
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
        public System.Collections.Generic.IEnumerable<KeDbDataChangedMessage> Messages
        {
            get
            {
                return this.messages;
            }
            private set
            {
                this.messages = value;
            }
        }
        public static KeDbDataMultiChangedMessage Parse(string stream)
        {
            XElement xml = XElement.Parse(stream, (LoadOptions)A.CUJ.J(327412));
            // Unlike KeDbDataChangedMessage.Parse, this method checks the root name itself and
            // reads the source attribute directly. A missing or unparsable source yields null, and
            // malformed XML makes XElement.Parse throw.
            if (xml.Name != XName.Get(A.HUJ.J(177786)))
            {
                return null;
            }
            Guid gid = default(Guid);
            XAttribute xMLAttribute = xml.Attribute(XName.Get(A.HUJ.J(177752)));
            if ((xMLAttribute == null) || !Guid.TryParse(xMLAttribute.Value, out gid))
            {
                return null;
            }
            System.Collections.Generic.List<KeDbDataChangedMessage> achange = new System.Collections.Generic.List<KeDbDataChangedMessage>();
            // Children are matched by local name only, but FromElement then compares the full
            // name, so a child that differs only by namespace passes here and is dropped there.
            // Invalid children are skipped silently, so the result may hold fewer entries than the
            // XML, or none.
            foreach (System.Xml.Linq.XElement child in xml.Elements())
            {
                string localName = child.Name.LocalName;
                if (localName.Equals(A.HUJ.J(177707)))
                {
                    KeDbDataChangedMessage _change = KeDbDataChangedMessage.FromElement(child);
                    if (_change != null)
                    {
                        achange.Add(_change);
                    }
                }
            }
            return new KeDbDataMultiChangedMessage(gid, achange);
        }
        public override string ToString()
        {
            XElement xelement = new XElement(XName.Get(A.HUJ.J(177786)));
            xelement.Add(new XAttribute(XName.Get(A.HUJ.J(177752)), this.IdSource));
            foreach (KeDbDataChangedMessage message in this.Messages)
            {
                xelement.Add(message.Element);
            }
            return xelement.ToString((SaveOptions)A.CUJ.J(327416));
        }
    }
}
