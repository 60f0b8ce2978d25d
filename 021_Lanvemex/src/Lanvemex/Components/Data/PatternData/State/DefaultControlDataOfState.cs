using System;
using System.Collections.Generic;
using System.Xml.Linq;
using A;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The control data that represents the state of a new row (a state's DefaultControlData, a
    /// region's default control data loaded from its template by VisionLogic): one control data a
    /// kind. A kind never set gives a fresh default of its kind (ControlDataTypeFactory), which a
    /// row or column clones before it loads its own value. Saved as one element a kind, named by
    /// the kind, as a column saves its control data.
    /// </summary>
    internal sealed class DefaultControlDataOfState : IDefaultControlDataOfState
    {
        private readonly Dictionary<ControlDataKind, IControlDataBase> controlData = new Dictionary<ControlDataKind, IControlDataBase>();

        /// <summary>True once a value was set, loaded or taken over from another.</summary>
        public bool IsInitialized { get; private set; }

        public bool ContainsKind(ControlDataKind cdKind)
        {
            return this.controlData.ContainsKey(cdKind);
        }

        public IControlDataBase Get(ControlDataKind cdKind)
        {
            if (!this.controlData.TryGetValue(cdKind, out var value))
            {
                value = ControlDataTypeFactory.Create(cdKind);
                this.controlData[cdKind] = value;
            }
            return value;
        }

        public T Get<T>(ControlDataKind cdKind) where T : IControlDataBase
        {
            return (T)this.Get(cdKind);
        }

        public void Set(IControlDataBaseRw value)
        {
            this.controlData[value.Kind] = value;
            this.IsInitialized = true;
        }

        public void InitFrom(IDefaultControlDataOfState source)
        {
            foreach (ControlDataKind kind in Enum.GetValues(typeof(ControlDataKind)))
            {
                if (source.ContainsKind(kind))
                {
                    this.controlData[kind] = source.Get(kind).LanvemexClone();
                }
            }
            this.IsInitialized = true;
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            foreach (var entry in this.controlData)
            {
                targetNode.Add(entry.Value.Save(schema, new XElement(entry.Key.ToString())));
            }
            return targetNode;
        }

        /// <summary>
        /// Reads one control data a child element, its kind the element's name; a name that is no
        /// kind is reported as a warning and skipped, a control data that fails to load fails the load.
        /// </summary>
        public bool Load(XElement node)
        {
            foreach (XElement element in node.Elements())
            {
                if (!Enum.TryParse(element.Name.LocalName, out ControlDataKind kind))
                {
                    node.ReportWarning(element.Name.LocalName, FileReport.WarningType.ElementNameUnknown);
                    continue;
                }
                ControlDataBase item = ControlDataTypeFactory.Create(kind);
                if (!item.Load(element))
                {
                    return false;
                }
                this.controlData[kind] = item;
            }
            this.IsInitialized = true;
            return true;
        }
    }
}
