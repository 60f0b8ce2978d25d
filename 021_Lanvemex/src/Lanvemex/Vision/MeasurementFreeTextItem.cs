/*
 * Holds a free-text label for a measurement, made of a string and a Position<double>, and keeps it
 * in step with undo, change tracking and XML storage. Each property setter skips equal values,
 * hands the old and new values to the transaction manager, stores the new value, flags the owning
 * IModifyEnqueue as modified and raises Changed. Process replays a recorded change through the
 * same setters, and Load also assigns through them, so undoing or loading also marks the owner
 * modified and notifies listeners. Save writes the two values as attributes s0 and s1 with a
 * version attribute v, and Load reads them back.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    internal sealed class MeasurementFreeTextItem : IMeasurementFreeTextItem
    {
        #region Events

        /// <summary>
        /// Handlers are kept in the WeakEvent instance rather than in a delegate field, and
        /// OnChanged is the only place that fires them.
        /// </summary>
        public event EventHandler<EventArgs<MeasurementFreeTextItemProperties>> Changed
        {
            add { this.changed.Add(value); }
            remove { this.changed.Remove(value); }
        }

        #endregion

        #region Fields

        [NotNull]
        private string text = string.Empty;

        /// <summary>
        /// The owner is notified through SetModified. It may be null, and then changes are not
        /// flagged on any owner. The constructor sets it and SetParent replaces it.
        /// </summary>
        [CanBeNull]
        private IModifyEnqueue pattern;

        private Position<double> position;

        private readonly WeakEvent changed = new WeakEvent();

        #endregion

        #region Constructors

        public MeasurementFreeTextItem(IModifyEnqueue pattern)
        {
            this.pattern = pattern;
        }

        #endregion

        #region Public members

        public string Text
        {
            get { return this.text; }
            set
            {
                if (this.text == value)
                {
                    return;
                }

                // The change is offered to the transaction manager before the field is
                // overwritten. Process later casts the record back to IDataTaskRef<string>, which
                // matches the string type inferred for T here.
                this.AddDataTaskElement(this.text, value, MeasurementFreeTextItemProperties.Text);
                this.text = value;
                this.pattern?.SetModified();
                this.OnChanged(MeasurementFreeTextItemProperties.Text);
            }
        }

        public Position<double> Position
        {
            get { return this.position; }
            set
            {
                if (this.position == value)
                {
                    return;
                }

                // This is recorded with T inferred as Position<double>, the type Process casts to
                // when it replays this property.
                this.AddDataTaskElement(this.position, value, MeasurementFreeTextItemProperties.Position);
                this.position = value;
                this.pattern?.SetModified();
                this.OnChanged(MeasurementFreeTextItemProperties.Position);
            }
        }

        #endregion

        #region IMeasurementFreeTextItem implementation
        /// <summary>
        /// Values are assigned through the target's public setters rather than its fields, so
        /// whatever those setters do on a change also happens on the target.
        /// </summary>
        public void CopyTo(IMeasurementFreeTextItem target)
        {
            target.Text = this.text;
            target.Position = this.position;
        }

        #endregion

        #region Internal members

        internal void SetParent(IModifyEnqueue parent)
        {
            this.pattern = parent;
        }

        #endregion

        #region Private members

        /// <summary>
        /// nameof turns these member names into the XML attribute names: s0 holds the text, s1 the
        /// position and v the schema version.
        /// </summary>
        private enum MeasurementFreeTextItemsElements
        {
            s0 = 0,
            s1 = 1,
            v = 2,
        }

        private void OnChanged(MeasurementFreeTextItemProperties property)
        {
            this.changed.FireEvent(this, new EventArgs<MeasurementFreeTextItemProperties>(property));
        }

        /// <summary>
        /// Undo applies the recorded OldValue, and any other ProcessType applies NewValue. A
        /// Property of another enum type is ignored without error. Because the value goes through
        /// the setter, the replay is itself recorded if a transaction is open at that moment.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            if (dataTaskRef.Property is MeasurementFreeTextItemProperties property)
            {
                switch (property)
                {
                    case MeasurementFreeTextItemProperties.Text:
                        this.Text = processType == ProcessType.Undo ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case MeasurementFreeTextItemProperties.Position:
                        this.Position = processType == ProcessType.Undo ? ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        private void AddDataTaskElement<T>(T previousValue, T nextValue, Enum property)
        {
            // Without a transaction manager the change is still applied but not recorded, so it
            // cannot be undone.
            ITransactionManager? transactionManager = TransactionManager.Instance;
            if (transactionManager is null)
            {
                return;
            }

            transactionManager.AddDataTaskElementIfTransactionIsOpen(this, previousValue, nextValue, property);
        }

        #endregion

        #region Save/Load

        public XElement? Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 38 writes nothing and returns null, version 97 writes all three attributes,
            // and any other version throws.
            int schemeVersion = schema.GetVersion(global::A.UOV.Project);
            if (schemeVersion == 38)
            {
                return null;
            }

            // This attribute is written before the version check below, so on an unsupported
            // version the node already carries v when the exception leaves this method.
            targetNode.SetAttributeValue(nameof(MeasurementFreeTextItemsElements.v), schemeVersion);

            if (schemeVersion == 97)
            {
                targetNode.SetAttributeValue(nameof(MeasurementFreeTextItemsElements.s0), this.text);
                // SetAttributeValue stores the position in its string form, which Load parses back
                // with Position<double>.TryParse.
                targetNode.SetAttributeValue(nameof(MeasurementFreeTextItemsElements.s1), this.position);
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unsupported scheme version {0}.", schemeVersion));
            }

            return targetNode.HasAttributes ? targetNode : null;
        }

        public bool Load(XElement node)
        {
            // When no version is read, the attributes are parsed exactly as they are for version
            // 97.
            int? version = node.ReadVersion(MeasurementFreeTextItemsElements.v);
            if (version is null)
            {
                foreach (XAttribute element in node.Attributes())
                {
                    // Matching is case-sensitive because ignoreCase is false. A name that is not a
                    // member of the enum is reported as an unknown detail warning and skipped.
                    if (Enum.TryParse(element.Name.LocalName, false, out MeasurementFreeTextItemsElements property))
                    {
                        switch (property)
                        {
                            case MeasurementFreeTextItemsElements.s0:
                                this.Text = element.Value;
                                break;
                            case MeasurementFreeTextItemsElements.s1:
                                // A position that fails to parse is reported as an error and the
                                // previous position is kept. Loading continues and still returns
                                // true.
                                if (Position<double>.TryParse(element.Value, out var pos))
                                {
                                    this.Position = pos;
                                }
                                else
                                {
                                    node.ReportIssue(element.Name.LocalName, ErrorType.Error, true);
                                }
                                break;
                            default:
                                node.ReportIssue(element.Name.LocalName, WarningType.ElementUnknownDetail);
                                break;
                        }
                    }
                    else
                    {
                        node.ReportIssue(element.Name.LocalName, WarningType.ElementUnknownDetail);
                    }
                }
            }
            else if (version == 97)
            {
                foreach (XAttribute element in node.Attributes())
                {
                    if (Enum.TryParse(element.Name.LocalName, false, out MeasurementFreeTextItemsElements property))
                    {
                        switch (property)
                        {
                            case MeasurementFreeTextItemsElements.s0:
                                this.Text = element.Value;
                                break;
                            case MeasurementFreeTextItemsElements.s1:
                                if (Position<double>.TryParse(element.Value, out var pos))
                                {
                                    this.Position = pos;
                                }
                                else
                                {
                                    node.ReportIssue(element.Name.LocalName, ErrorType.Error, true);
                                }
                                break;
                            default:
                                node.ReportIssue(element.Name.LocalName, WarningType.ElementUnknownDetail);
                                break;
                        }
                    }
                    else
                    {
                        node.ReportIssue(element.Name.LocalName, WarningType.ElementUnknownDetail);
                    }
                }
            }
            else
            {
                // Any other version is rejected before any attribute is read, which leaves both
                // properties unchanged.
                node.ReportIssue("Version", ErrorType.Error, true);
                return false;
            }

            return true;
        }

        #endregion

    }
}
