/*
 * Holds the start configuration of a shape template, shared by the body and sleeve variants, and
 * round-trips it through XML attributes. The start controller is created lazily from the
 * dependency-injection factory, with default doubling, inverse doubling and start element ids.
 * Save writes UseStart and, only when it is true, also the start element id, up to four row-range
 * keys and the doubling id. The two subclasses wrap these attributes in a TelrozoControlType
 * element keyed by the template item Guid. Load reads the same attributes back from that element,
 * so both sides must keep the same attribute names.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Start;

using Lanvemex.Components.Infrastructure;
using Lanvemex.Resources;

using System.Globalization;
using System.Windows.Input;
using System.Windows.Controls;


namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Shared start setup for body and sleeve; Save writes attributes straight into the given
    /// element, so subclasses supply the wrapping TelrozoControlType element.
    /// </summary>
    public class TelrozoControlTypeStartBase : TelrozoControlTypeBase
    {
        private TelrozoStitchLength telrozoStitchLength;
        public TelrozoStitchLength TelrozoStitchLength
        {
            get
            {
                if (this.telrozoStitchLength == null)
                    this.telrozoStitchLength = new TelrozoStitchLength();
                return this.telrozoStitchLength;
            }
            set
            {
                if (this.telrozoStitchLength == null)
                    return;

                this.telrozoStitchLength = value;
                this.OnAutoPropertyChanged();
            }
        }

        private IStartConfigRefController startBodyControl;

        public IStartConfigRefController StartConfigControl
        {
            get
            {
                if (this.startBodyControl == null)
                {
                    // Both the controller and its start data come from the factory. The default
                    // doubling ids are set on the data before Init hands it to the controller.
                    this.startBodyControl = DependencyInjectionFactory.GetInstance<IStartConfigRefController>();

                    IStartDataRef startDataRef = DependencyInjectionFactory.GetInstance<IStartDataRef>();
                    startDataRef.DoublingElementKeyOrId = IoConstants.DefaultDoublingId;
                    startDataRef.InverseDoublingElementKeyOrId = IoConstants.DefaultInverseDoublingId;

                    this.startBodyControl.Init(startDataRef);

                    this.startBodyControl.Configuration.IsDoublingTelrozoMode = true;
                    this.startBodyControl.Configuration.CanDoublingExceedValues = false;
                    this.startBodyControl.Configuration.CanInverseDoublingExceedValues = false;

                    this.startBodyControl.Configuration.ShowEmptyEntries = false;
                    this.startBodyControl.Configuration.StartElementKeyOrIdDelayed = IoConstants.DefaultStartId;

                }
                return this.startBodyControl;
            }
            set
            {
                this.startBodyControl = value;
            }
        }

        public override void Cleanup()
        {
            // Checks the backing field rather than the property, so that Cleanup does not build a
            // controller only to clean it up.
            if (this.startBodyControl != null)
                this.StartConfigControl.Cleanup();
        }

        public override void Load(XElement fromElement)
        {
            if (!this.IsMyElement(fromElement))
                return;

            this.TelrozoStitchLength.Load(fromElement);

            // UseStart is read without a null check, so a matching element must carry it. When it
            // is false, Load stops here and DoublingKeId is not read, which matches Save, since
            // Save writes it only when UseStart is true.
            this.StartConfigControl.DirectValues.UseStart = Convert.ToBoolean(fromElement.Attribute("UseStart").Value);

            if (!this.StartConfigControl.DirectValues.UseStart)
                return;
            

            if (this.StartConfigControl.DirectValues.UseStart)
            {
                // StartKeId must be present whenever UseStart is true, and Save writes it in that
                // case.
                this.StartConfigControl.StartDataRef.StartElementKeyOrId = UnionKeyOrId.Parse(fromElement.Attribute("StartKeId").Value);

                if (this.StartConfigControl.StartDataRef.StartElementKeyOrId != new UnionKeyOrId(Guid.Empty))
                {
                    int index = 0;
                    foreach (IRowRangeMarkGroupItem item in this.StartConfigControl.DirectValues.RowRangeMarks)
                    {
                        // Row-range marks are matched by position: the item at index n reads
                        // attribute Keyn. With three marks, the items take Key0, Key1 and Key2,
                        // and an absent key leaves its item unchanged.
                        string key = "Key" + index.ToString(CultureInfo.InvariantCulture);

                        if (fromElement.Attribute(key) != null)
                            item.SelectedRowRangeMark = Key16.Parse(fromElement.Attribute(key).Value);
                        
                        index++;
                    }
                }
            }
            
            if (fromElement.Attribute("DoublingKeId") != null)
                this.StartConfigControl.StartDataRef.DoublingElementKeyOrId = UnionKeyOrId.Parse(fromElement.Attribute("DoublingKeId").Value);
            
        }
        public override void Save(XElement toElement)
        {
            this.TelrozoStitchLength.Save(toElement);

            toElement.SetAttributeValue("UseStart", this.StartConfigControl.DirectValues.UseStart);
            if (this.StartConfigControl.DirectValues.UseStart)
            {
                toElement.SetAttributeValue("StartKeId", this.StartConfigControl.StartDataRef.StartElementKeyOrId);

                // Only the first four marks are written, as Key0 to Key3. A fifth mark is not
                // saved, while Load reads any Keyn attribute that exists.
                var rowRangeList = this.StartConfigControl.DirectValues.RowRangeMarks.ToList();
                if (rowRangeList.Count>0)
                    toElement.SetAttributeValue("Key0", rowRangeList[0].SelectedRowRangeMark);
                if (rowRangeList.Count>1)
                    toElement.SetAttributeValue("Key1", rowRangeList[1].SelectedRowRangeMark);
                if (rowRangeList.Count>2)
                    toElement.SetAttributeValue("Key2", rowRangeList[2].SelectedRowRangeMark);
                if (rowRangeList.Count > 3)
                    toElement.SetAttributeValue("Key3", rowRangeList[3].SelectedRowRangeMark);

                toElement.SetAttributeValue("DoublingKeId", this.StartConfigControl.StartDataRef.DoublingElementKeyOrId);
            }
        }
    }

    public class TelrozoControlTypeStartBody : TelrozoControlTypeStartBase
    {
        public override void Save(XElement toElement)
        {
            // The base Save writes attributes directly into the element it receives. This override
            // therefore creates the TelrozoControlType element first and appends it once it is
            // filled.
            XElement element = this.GetXElement();
            base.Save(element);

            toElement.Add(element);
        }
    }

    public class TelrozoControlTypeStartSleeve : TelrozoControlTypeStartBase
    {
        public override void Save(XElement toElement)
        {
            // Uses the same wrapping as the body variant. Load is inherited unchanged and expects
            // the wrapped element.
            XElement element = this.GetXElement();
            base.Save(element);

            toElement.Add(element);
        }
    }
}
