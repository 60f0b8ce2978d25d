/*
 * Keeps one design region's data and ties it to the RegionsMainData it was created with: scalar
 * properties, floating shapes, yarn consumptions, a recolor pattern element, a technic state and a
 * weakly held expanded state. Property setters record each change for undo, mark the design state
 * modified and raise Changed, and Process replays recorded changes through those same setters or
 * the floating-shape helpers. Save and Load map the region to one XML node. The technic state, the
 * expanded state and the Sintral and Jacquard files sit as separate files in the presenter's
 * working directory, found by region Id. Region keys come from a process-wide set of used keys
 * guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Vision.Tables;
using ExpandedStateData = A.ExpandedStateData;
using ConfigurationDataAdapter = Lanvemex.Vision.Infrastructure.Data.ConfigurationDataAdapter;
using StateDataBase = A.StateDataBase;
using TableBaseKto = Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal.TableBaseKto;
using TableData = Lanvemex.Vision.TableData;
using PatternElement = Lanvemex.Vision.Data.PatternData.PatternElement;

namespace Lanvemex.Components.AR.Pattern.State
{
    /// <summary>
    /// Repräsentiert die Basis aller WMD-Strukturen.
    /// </summary>
    [DebuggerDisplay("Name = {Name} ({Key})")]
    internal sealed partial class WMD : global::A.RegionDataBase, IDesignRegionData, IConfigurationDataPresenter
    {
        /// <summary>
        /// Die bereits vergebenen Schlüssel.
        /// </summary>
        private static readonly HashSet<ushort> UsedKeys =
                new HashSet<ushort>();

        /// <summary>
        /// Der beim Laden eingelesene expandierte Zustand.
        /// </summary>
        private ExpandedStateData loadedExpandedState;

        /// <summary>
        /// Der Schlüssel des Bereiches.
        /// </summary>
        private Key16 key;

        /// <summary>
        /// Der Name des Bereiches.
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Gibt an, ob der Bereich angezeigt wird.
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Ein kleiner Text zur Beschreibung des Bereiches.
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// Die errechnete Laufzeit für die Bereichsausprägung.
        /// </summary>
        private TimeSpan? runtime;

        /// <summary>
        /// Anzahl der Passagen die für ein Futter angelegt werden sollen zum
        /// Herstellen der Maschenware. (Wirkerei)
        /// </summary>
        private int partSize;

        /// <summary>
        /// Die Id der verwendeten Formgröße.
        /// </summary>
        private Guid shapeSizeId;

        /// <summary>
        /// Die Strickstrategie zu diesem Bereich.
        /// </summary>
        private Data.PatternData.KnittingTechnology knittingTechnology;

        /// <summary>
        /// Der Garnverbrauch für diesen Bereich.
        /// </summary>
        private IYarnConsumption[] yarnConsumption =
                new IYarnConsumption[0];

        /// <summary>
        /// Anzahl der zu strickenden Stücke in diesem Gesamtmuster.
        /// </summary>
        private int countOfPiecesToKnit;

        /// <summary>
        /// Referenz des Darstellungselementes für das Umfärben. Null wenn kein
        /// Umfärben vorhanden ist.
        /// </summary>
        private PatternElement recolorPatternElement;

        /// <summary>
        /// Referenz auf den technischen Zustand. Null wenn noch nicht 
        /// vorhanden.
        /// </summary>
        private TechnicStateData technicState;

        /// <summary>
        /// Referenz auf den Expandierten Zustand. Null wenn noch nicht
        /// vorhanden.
        /// </summary>
        private WeakReference<ExpandedStateData> expandedState;

        /// <summary>
        /// Erlaubt das Registrieren an Ereignissen des
        /// <see cref="IFloatingFormItem" />-Collection.
        /// </summary>
        private readonly WeakEvent floatingShapeItemsChanged =
                new WeakEvent();

        /// <summary>
        /// Stellt eine Sammlung der <see cref="IFloatingFormItem" />-Objekte
        /// bereit.
        /// </summary>
        private readonly List<FloatingFormItem> floatingShapeItems =
                new List<FloatingFormItem>();

        /// <summary>
        /// Stellt eine Sammlung der Werte für den StateOfDate des Sintrals im
        /// Technicstatus und Designstatus bzw. TechnicOrDesign dar.
        /// </summary>
        /// <remarks>
        /// Schlüssel ist der Scope des Sintrals, Wert ist ob out of date
        /// vorliegt.
        /// </remarks>
        private Dictionary<SintralScope, bool> sintralOutOfDate
                = new Dictionary<SintralScope, bool>();

        /// <summary>
        /// Erlaubt das Registrieren an Ereignissen der Änderungen der
        /// Eigenschaften.
        /// </summary>
        private readonly WeakEvent changed =
                new WeakEvent();

        /// <summary>
        /// Die Konfigurationsdaten des Bereiches.
        /// </summary>
        private readonly ConfigurationDataAdapter configuration;

        /// <summary>
        /// Die Start-Daten des Bereiches.
        /// </summary>
        private readonly Lanvemex.Cms.Cofa.StartData startDataRef;

        /// <summary>
        /// Der TechnicalProcessingWorkflow des Bereiches.
        /// </summary>
        private XElement technicalProcessingWorkflow;

        /// <summary>
        /// Der Name der aktuellen Production Unit, welche im Input-Formular als
        /// aktiv gewählt wurde.
        /// </summary>
        private string currentProductionUnitName;

        /// <summary>
        /// The design state the region belongs to (the state it was created with).
        /// </summary>
        internal RegionsMainData DesignState => (RegionsMainData)linkedState;

        /// <summary>
        /// Interface view of DesignState: it makes the same cast of linkedState to RegionsMainData,
        /// so it throws InvalidCastException when the linked state is a non-null object of another
        /// type.
        /// </summary>
        public IDesignStateData LinkedDesignState => DesignState;

        /// <summary>
        /// Erstellt ein neues <see cref="WMD" />-Objekt.
        /// </summary>
        /// <param name="pattern">Referenz auf den Designstatus.</param>
        public WMD(
            RegionsMainData pattern)
            : base(pattern)
        {
            // The key is drawn first, so each new instance, clones from LanvemexClone included,
            // gets the lowest key not yet taken and never the key of the region it was copied
            // from.
            key = CreateKey();
            // The start data is built with this region as its owner and is readonly, so it stays
            // the same object for the region's lifetime; Load and LanvemexClone fill it in place
            // instead of replacing it.
            startDataRef = new Lanvemex.Cms.Cofa.StartData(this);

            // Without a presenter there is no configuration to copy, so the configuration field
            // stays null; Save tests for null before writing it.
            if (pattern.Presenter != null)
            {
                // The presenter's configuration is cloned rather than shared, so edits to this
                // region's configuration do not reach the design state's configuration, and the
                // clone's Presenter is then pointed at this region.
                configuration = (ConfigurationDataAdapter)((ConfigurationDataAdapter)pattern.Presenter.Configuration).Clone();
                configuration.Presenter = this;
            }
            else
            {
                // A missing presenter is only traced and does not make construction fail.
                Trace.TraceError(MagicValues.Magic217318);
            }
        }

        /// <summary>
        /// Erstellt einen Schlüssel für den Bereich.
        /// </summary>
        /// <returns>Der ermittelte Schlüssel.</returns>
        private static Key16 CreateKey()
        {
            // UsedKeys is static and shared by all instances, so the lock keeps regions built on
            // different threads from taking the same candidate between the Contains check and the
            // Add.
            lock (UsedKeys)
            {
                // The search starts at 1, so this method never hands out 0; Save treats a key
                // value of 0 as absent and writes no key attribute for it.
                ushort candidate = 1;
                // Linear probe for the lowest free value: with keys 1, 2 and 4 taken, candidates 1
                // and 2 are skipped and 3 is returned and marked used.
                for (; UsedKeys.Contains(candidate);
                        candidate += 1)
                {
                }

                // The key is marked used before it is returned. Nothing in this class removes
                // entries from UsedKeys, so a key stays taken for the whole process even after its
                // region is dropped.
                UsedKeys.Add(candidate);
                return new Key16(candidate);
            }
        }

        /// <summary>
        /// Verarbeitet ein Daten-Objekt.
        /// </summary>
        /// <param name="dataTaskRef">
        /// Das zu verarbeitende Daten-Objekt
        /// </param>
        /// <param name="processType">Art der Verarbeitung</param>
        public override void Process(
            IDataTaskRef dataTaskRef,
            ProcessType processType)
        {
            // The base handles its own properties first; the two casts below then pick out the
            // properties this class records itself.
            base.Process(dataTaskRef, processType);

            // The as-cast to a nullable enum yields null when Property holds some other type, so a
            // floating-shape record skips this block and reaches the second one.
            var property = dataTaskRef.Property as DesignRegionDataProperties?;
            if (property.HasValue)
            {
                // Undo puts back OldValue and redo puts back NewValue. Going through the setters
                // records the change again through RecordChange and raises Changed.
                var undo = processType == ProcessType.Undo;
                // Each case casts dataTaskRef to the typed form that matches the property's value
                // type; a task recorded with a different generic type would throw
                // InvalidCastException at that cast.
                switch (property.Value)
                {
                    // PatternId and Key records are accepted but leave the region unchanged on
                    // both undo and redo.
                    case DesignRegionDataProperties.PatternId:
                    case DesignRegionDataProperties.Key:
                        return;
                    // Going through the Name setter means the restored value is trimmed again
                    // before it is stored.
                    case DesignRegionDataProperties.Name:
                        Name = undo
                                ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.IsVisible:
                        IsVisible = undo
                                ? ((IDataTaskRef<bool>)dataTaskRef).OldValue
                                : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.Description:
                        Description = undo
                                ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.Runtime:
                        // Runtime has only a getter in this class, so the restored value is passed
                        // to SetRuntime instead of a property setter.
                        SetRuntime(
                            undo
                                ? ((IDataTaskRef<TimeSpan?>)dataTaskRef).OldValue
                                : ((IDataTaskRef<TimeSpan?>)dataTaskRef).NewValue);
                        return;
                    case DesignRegionDataProperties.PartSize:
                        PartSize = undo
                                ? ((IDataTaskRef<int>)dataTaskRef).OldValue
                                : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.ShapeSizeId:
                        ShapeSizeId = undo
                                ? ((IDataTaskRef<Guid>)dataTaskRef).OldValue
                                : ((IDataTaskRef<Guid>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.YarnConsumption:
                        YarnConsumption = undo
                                ? ((IDataTaskRef<IYarnConsumption[]>)dataTaskRef).OldValue
                                : ((IDataTaskRef<IYarnConsumption[]>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.KnittingTechnology:
                        KnittingTechnology = undo
                                ? ((IDataTaskRef<Data.PatternData.KnittingTechnology>)dataTaskRef).OldValue
                                : ((IDataTaskRef<Data.PatternData.KnittingTechnology>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.CountOfPiecesToKnit:
                        CountOfPiecesToKnit = undo
                                ? ((IDataTaskRef<int>)dataTaskRef).OldValue
                                : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.TechnicalProcessingWorkflow:
                        TechnicalProcessingWorkflow = undo
                                ? ((IDataTaskRef<XElement>)dataTaskRef).OldValue
                                : ((IDataTaskRef<XElement>)dataTaskRef).NewValue;
                        return;
                    case DesignRegionDataProperties.
                            TechnicalProcessingWorkflowCurrentPUName:
                        TechnicalProcessingWorkflowCurrentPUName = undo
                                ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        return;
                    default:
                        // Any other member of this enum throws, so a newly recorded property needs
                        // its own case here before undo can handle it.
                        throw new NotSupportedException();
                }
            }

            // Floating-shape list changes carry a FloatingShapeItemsChangeType as Property; when
            // Property matches neither enum, the method ends without doing anything.
            var changeType = dataTaskRef.Property as FloatingShapeItemsChangeType?;
            if (changeType.HasValue)
            {
                switch (changeType.Value)
                {
                    // An Added record carries the item in NewValue and null in OldValue, as
                    // AddFloatingShape writes it.
                    case FloatingShapeItemsChangeType.Added:
                        var newValue =
                                ((IDataTaskRef<IFloatingFormItem>)dataTaskRef).NewValue;
                        // A record without an item is skipped.
                        if (newValue == null)
                        {
                            return;
                        }

                        // Undo of an add removes the item through RemoveFloatingShape, which
                        // writes a new Removed record and resets ShapeSizeId. Redo re-adds it
                        // through AddFloatingShapeItem, which writes no list record of its own.
                        if (processType == ProcessType.Undo)
                        {
                            RemoveFloatingShape(newValue);
                        }
                        else
                        {
                            AddFloatingShapeItem((FloatingFormItem)newValue);
                        }

                        return;
                    // A Removed record carries the item in OldValue and null in NewValue, as
                    // RemoveFloatingShape writes it.
                    case FloatingShapeItemsChangeType.Removed:
                        var oldValue =
                                ((IDataTaskRef<IFloatingFormItem>)dataTaskRef).OldValue;
                        if (oldValue == null)
                        {
                            return;
                        }

                        // Undo of a removal puts the item back through AddFloatingShapeItem; redo
                        // removes it again.
                        if (processType == ProcessType.Undo)
                        {
                            AddFloatingShapeItem((FloatingFormItem)oldValue);
                        }
                        else
                        {
                            RemoveFloatingShape(oldValue);
                        }

                        return;
                    default:
                        // Any other change type is not supported and throws.
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Schreibt die aktuellen Informationen in den XML-Node.
        /// </summary>
        /// <param name="schema">Der Storageschema-type.</param>
        /// <param name="targetNode">Der umgebende XML-Knoten.</param>
        /// <returns>Der beschriebene XML-Knoten oder Null.</returns>
        public override XElement Save(
            IStorageSchema schema,
            XElement targetNode)
        {
            // The storage schema decides the format. Version 0 means the region is not stored at
            // all, and the caller gets null.
            var version = schema.GetVersion(global::A.UOV.DesignRegion);
            switch (version)
            {
                case 0:
                    return null;
                // Version 3 writes each scalar field as an attribute only when it differs from its
                // default. A hidden region with an empty name, no runtime and zero counts
                // therefore adds none of them, and Load then leaves those fields as they already
                // are.
                case 3:
                    if (!string.IsNullOrEmpty(name))
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187147, name);
                    }

                    if (isVisible)
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187152, isVisible);
                    }

                    if (!string.IsNullOrEmpty(description))
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187157, description);
                    }

                    if (runtime.HasValue)
                    {
                        // Runtime is written with TimeSpan.ToString, a form TimeSpan.TryParse in
                        // Load reads back; for example, 1 hour 30 minutes is written as 01:30:00.
                        targetNode.SetAttributeValue(MagicValues.Magic187162, runtime.Value.ToString());
                    }

                    if (partSize != 0)
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187167, partSize);
                    }

                    if (shapeSizeId != Guid.Empty)
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187172, shapeSizeId);
                    }

                    if (knittingTechnology != default(Data.PatternData.KnittingTechnology))
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187177, knittingTechnology);
                    }

                    if (countOfPiecesToKnit != 0)
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic187182, countOfPiecesToKnit);
                    }

                    if (key.Key != 0)
                    {
                        // The key is written from its Key16 object, and Load reads it back with
                        // Key16.TryParse.
                        targetNode.SetAttributeValue(MagicValues.Magic187187, key);
                    }

                    if (!string.IsNullOrEmpty(currentProductionUnitName))
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic186992, currentProductionUnitName);
                    }

                    // The configuration, start data, recolor element, each floating shape and each
                    // yarn consumption become child elements under their own element names, each
                    // written by its own Save.
                    if (configuration != null)
                    {
                        targetNode.Add(
                                configuration.Save(
                                        schema,
                                        new XElement(MagicValues.Magic187042)));
                    }

                    if (startDataRef != null)
                    {
                        targetNode.Add(
                                startDataRef.Save(
                                        schema,
                                        new XElement(MagicValues.Magic187052)));
                    }

                    if (recolorPatternElement != null)
                    {
                        targetNode.Add(
                                recolorPatternElement.Save(
                                        schema,
                                        new XElement(MagicValues.Magic187062)));
                    }

                    // One child is written per floating shape in list order; Load adds them back
                    // in document order, so the order survives a round trip.
                    foreach (var floatingFormItem in floatingShapeItems)
                    {
                        targetNode.Add(
                                floatingFormItem.Save(
                                        schema,
                                        new XElement(MagicValues.Magic187067)));
                    }

                    foreach (var consumption in yarnConsumption)
                    {
                        targetNode.Add(
                                consumption.Save(
                                        schema,
                                        new XElement(MagicValues.Magic187077)));
                    }

                    // The stored workflow is wrapped in a container element rather than added
                    // directly; Load takes the first child of that container back.
                    if (technicalProcessingWorkflow != null)
                    {
                        var workflowElement =
                                new XElement(MagicValues.Magic187087);
                        workflowElement.Add(technicalProcessingWorkflow);
                        targetNode.Add(workflowElement);
                    }

                    // The Sintral state element is added even when the dictionary is empty. Each
                    // entry becomes an attribute named after the scope's enum member with a
                    // boolean value, for example Technic="true".
                    var stateOfDataElement =
                            new XElement(MagicValues.Magic187072);
                    foreach (var item in sintralOutOfDate)
                    {
                        stateOfDataElement.SetAttributeValue(
                                item.Key.ToString(),
                                item.Value);
                    }

                    targetNode.Add(stateOfDataElement);

                    // The technic state is written to its own file in the working directory, not
                    // into this node; Load finds that file again by region Id.
                    technicState?.Save(
                            schema,
                            DesignState.Presenter.WorkingDirectory);
                    // The expanded state is saved only for users holding the developer right, and
                    // only while it is still alive behind the weak reference.
                    if (AccessSecurity.IsRightGranted(SecurityRights.Developer))
                    {
                        GetExpandedState()?.Save(
                                schema,
                                DesignState.Presenter.WorkingDirectory);
                    }

                    // SaveAttributes writes further content, defined elsewhere in the class, before the
                    // version attribute is set.
                    SaveAttributes(targetNode, version);
                    // The Sintral state element is always added in this branch, so HasElements
                    // holds and the version attribute is always written here.
                    if (targetNode.HasAttributes || targetNode.HasElements)
                    {
                        targetNode.SetAttributeValue(MagicValues.Magic302, version);
                    }

                    break;
                default:
                    // Any version other than 0 or 3 throws ArgumentException whose message joins
                    // the type name and the version.
                    throw new ArgumentException(
                            string.Concat(
                                    GetType().Name,
                                    MagicValues.Magic70800,
                                    version));
            }

            // The node is returned only when it has attributes. In the version 3 branch, the
            // version attribute set just before ensures that.
            return targetNode.HasAttributes
                           ? targetNode
                           : null;
        }

        /// <summary>
        /// Liest den Inhalt aus dem XML-Unterbaum.
        /// </summary>
        /// <param name="node">Der XML-Node, gleich der ausgehenden Node.</param>
        /// <returns>Liefert einen Wert, ob das Laden erfolgreich war.</returns>
        public override bool Load(
            XElement node)
        {
            // A node without a version counts as holding nothing, so loading succeeds and the
            // region keeps its current values.
            var version = Lanvemex.Vision.ControlDataVersionExtensions.ReadVersion(node, (Enum)null);
            if (!version.HasValue)
            {
                return true;
            }

            switch (version.Value)
            {
                // Versions 1 and 2 share an older layout: name, description, knitting technology,
                // key and an id sit as attributes on a separate child element instead of on the
                // region node.
                case 1:
                case 2:
                {
                    // Top-level attributes that LoadAttribute rejects only produce a warning and
                    // do not stop loading.
                    foreach (var attribute in node.Attributes())
                    {
                        // This attribute name is left out of the unknown-name warning; LoadAttribute reads
                        // further attributes defined elsewhere in the class.
                        if (attribute.Name.LocalName != MagicValues.Magic187142
                            && !LoadAttribute(attribute, version.Value))
                        {
                            node.Name.LocalName.ReportWarning(
                                    attribute.Name.LocalName,
                                    WarningType.AttributeNameUnknown);
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        var localName = element.Name.LocalName;
                        if (localName == MagicValues.Magic187042)
                        {
                            // A failed configuration load ends the whole load with false; fields
                            // already read by that point keep their new values.
                            if (!configuration.Load(element))
                            {
                                return false;
                            }
                        }
                        else if (localName == MagicValues.Magic187047)
                        {
                            // Only a few attribute names are read from this child; any other
                            // attribute on it is ignored without a warning.
                            foreach (var attribute in element.Attributes())
                            {
                                var attributeName = attribute.Name.LocalName;
                                if (attributeName == MagicValues.Magic187142)
                                {
                                    description = attribute.Value;
                                }
                                else if (attributeName == MagicValues.Magic187152)
                                {
                                    name = attribute.Value;
                                }
                                else if (attributeName == MagicValues.Magic187172)
                                {
                                    // On failure Enum.TryParse sets knittingTechnology to the
                                    // enum's default value, so the previous value is lost; the
                                    // error is reported without failing the load.
                                    if (!Enum.TryParse(attribute.Value, out knittingTechnology))
                                    {
                                        node.Name.LocalName.ReportError(
                                                MagicValues.Magic187172,
                                                ErrorType.NotParsable,
                                                false);
                                    }
                                }
                                else if (attributeName == MagicValues.Magic187187)
                                {
                                    // A key that cannot be parsed is reported, but loading goes
                                    // on.
                                    if (!Key16.TryParse(attribute.Value, out key))
                                    {
                                        node.Name.LocalName.ReportError(
                                                MagicValues.Magic187187,
                                                ErrorType.NotParsable,
                                                false);
                                    }
                                }
                                else if (attributeName == MagicValues.Magic216948)
                                {
                                    // On failure Guid.TryParse leaves id as Guid.Empty, and that
                                    // id is then used in the technic-state file path built further
                                    // down.
                                    if (!Guid.TryParse(attribute.Value, out id))
                                    {
                                        node.Name.LocalName.ReportError(
                                                MagicValues.Magic216948,
                                                ErrorType.NotParsable,
                                                false);
                                    }
                                }
                            }
                        }
                        else if (localName == MagicValues.Magic187052)
                        {
                            // A failed start data load ends the whole load with false.
                            if (!startDataRef.Load(element))
                            {
                                return false;
                            }
                        }
                        else if (localName == MagicValues.Magic187062)
                        {
                            // In this older format the recolor data is the element's first child,
                            // and First throws InvalidOperationException when the element has no
                            // children. A recolor that fails to load is dropped without error,
                            // unlike the children around it.
                            var recolor = new PatternElement();
                            if (recolor.Load(element.Elements().First()))
                            {
                                recolorPatternElement = recolor;
                            }
                        }
                        else if (localName == MagicValues.Magic187067)
                        {
                            // Each floating shape is created with this region as owner, and a
                            // failed load ends with false. On success its pattern element is given
                            // the design state's presenter before the shape joins the list.
                            var floatingFormItem = new FloatingFormItem(this);
                            if (!floatingFormItem.Load(element))
                            {
                                return false;
                            }

                            floatingFormItem.ShapePatternElement.Presenter =
                                    DesignState.Presenter;
                            floatingShapeItems.Add(floatingFormItem);
                        }
                        else if (localName == MagicValues.Magic187072)
                        {
                            // The dictionary is replaced, not merged, so only this element's
                            // entries remain. A malformed attribute is reported and skipped while
                            // the others are kept: Technic="true" Design="maybe" keeps Technic and
                            // reports Design.
                            sintralOutOfDate = new Dictionary<SintralScope, bool>();
                            foreach (var attribute in element.Attributes())
                            {
                                if (!Enum.TryParse(attribute.Name.LocalName, out SintralScope scope))
                                {
                                    node.Name.LocalName.ReportError(
                                            attribute.Name.LocalName,
                                            ErrorType.TypeInvalid,
                                            false);
                                }
                                else if (!bool.TryParse(attribute.Value, out bool outOfDate))
                                {
                                    node.Name.LocalName.ReportError(
                                            attribute.Name.LocalName,
                                            ErrorType.NotParsable,
                                            false);
                                }
                                else
                                {
                                    sintralOutOfDate[scope] = outOfDate;
                                }
                            }
                        }
                        else if (localName != MagicValues.Magic187077)
                        {
                            // Yarn-consumption elements are neither read nor warned about in
                            // versions 1 and 2; any other unmatched element gets a warning.
                            node.Name.LocalName.ReportWarning(
                                    localName,
                                    WarningType.ElementNameUnknown);
                        }
                    }

                    // The technic state is loaded only if a file named from the region Id exists.
                    // Here the presenter is used without a null check, unlike the version 3
                    // branch.
                    var workingDirectory =
                            DesignState.Presenter.WorkingDirectory;
                    if (File.Exists(
                            string.Concat(
                                    workingDirectory,
                                    MagicValues.Magic216953,
                                    Id,
                                    MagicValues.Magic177612)))
                    {
                        // The technic state is given this region as its parent and the presenter
                        // before its Load call.
                        technicState = new TechnicStateData
                        {
                            ParentRegion = this,
                            UP = DesignState.Presenter
                        };
                        technicState.Load(workingDirectory);
                    }

                    return true;
                }

                // Version 3 keeps every scalar field as an attribute on the region node, which is
                // the layout Save writes.
                case 3:
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.Name.LocalName;
                        if (attributeName == MagicValues.Magic187147)
                        {
                            name = attribute.Value;
                        }
                        else if (attributeName == MagicValues.Magic187152)
                        {
                            // On failure bool.TryParse sets isVisible to false, and the error is
                            // reported without failing the load. The int fields below behave the
                            // same way and fall to 0 on a bad value.
                            if (!bool.TryParse(attribute.Value, out isVisible))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187157)
                        {
                            description = attribute.Value;
                        }
                        else if (attributeName == MagicValues.Magic187162)
                        {
                            // runtime is assigned only on success, so a bad value leaves the
                            // current runtime in place instead of clearing it.
                            if (TimeSpan.TryParse(attribute.Value, out TimeSpan parsedRuntime))
                            {
                                runtime = parsedRuntime;
                            }
                            else
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187167)
                        {
                            if (!int.TryParse(attribute.Value, out partSize))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187172)
                        {
                            // A shape size id that cannot be parsed becomes Guid.Empty.
                            if (!Guid.TryParse(attribute.Value, out shapeSizeId))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187177)
                        {
                            if (!Enum.TryParse(attribute.Value, out knittingTechnology))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187182)
                        {
                            if (!int.TryParse(attribute.Value, out countOfPiecesToKnit))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic187187)
                        {
                            if (!Key16.TryParse(attribute.Value, out key))
                            {
                                node.Name.LocalName.ReportError(
                                        attributeName,
                                        ErrorType.NotParsable,
                                        false);
                            }
                        }
                        else if (attributeName == MagicValues.Magic186992)
                        {
                            currentProductionUnitName = attribute.Value;
                        }
                        else if (attributeName != MagicValues.Magic302
                                 && !LoadAttribute(attribute, version.Value))
                        {
                            // The version attribute is passed over. Any other unmatched attribute
                            // goes to LoadAttribute and only warns when LoadAttribute rejects it.
                            node.Name.LocalName.ReportWarning(
                                    attributeName,
                                    WarningType.AttributeNameUnknown);
                        }
                    }

                    // Consumptions are collected in a local list and assigned only after the loop,
                    // so a load that aborts part way leaves the previous array untouched.
                    var consumptions = new List<IYarnConsumption>();
                    foreach (var element in node.Elements())
                    {
                        var localName = element.Name.LocalName;
                        if (localName == MagicValues.Magic187042)
                        {
                            if (!configuration.Load(element))
                            {
                                return false;
                            }
                        }
                        else if (localName == MagicValues.Magic187052)
                        {
                            if (!startDataRef.Load(element))
                            {
                                return false;
                            }
                        }
                        else if (localName == MagicValues.Magic187062)
                        {
                            // Version 3 loads the recolor from the element itself, not from its
                            // first child as the older branch does.
                            var recolor = new PatternElement();
                            if (recolor.Load(element))
                            {
                                recolorPatternElement = recolor;
                            }
                        }
                        else if (localName == MagicValues.Magic187067)
                        {
                            var floatingFormItem = new FloatingFormItem(this);
                            if (!floatingFormItem.Load(element))
                            {
                                return false;
                            }

                            floatingFormItem.ShapePatternElement.Presenter =
                                    DesignState.Presenter;
                            floatingShapeItems.Add(floatingFormItem);
                        }
                        else if (localName == MagicValues.Magic187072)
                        {
                            sintralOutOfDate = new Dictionary<SintralScope, bool>();
                            foreach (var attribute in element.Attributes())
                            {
                                if (!Enum.TryParse(attribute.Name.LocalName, out SintralScope scope))
                                {
                                    node.Name.LocalName.ReportError(
                                            attribute.Name.LocalName,
                                            ErrorType.TypeInvalid,
                                            false);
                                }
                                else if (!bool.TryParse(attribute.Value, out bool outOfDate))
                                {
                                    node.Name.LocalName.ReportError(
                                            attribute.Name.LocalName,
                                            ErrorType.NotParsable,
                                            false);
                                }
                                else
                                {
                                    sintralOutOfDate[scope] = outOfDate;
                                }
                            }
                        }
                        else if (localName == MagicValues.Magic187077)
                        {
                            // Each yarn consumption is built with the region's state, the field
                            // the region base declares first.
                            var consumption = new Lanvemex.Vision.Atom.YarnConsumption(linkedState);
                            // A consumption that fails to load ends the whole load with false, and
                            // the consumptions read so far are discarded.
                            if (!consumption.Load(element))
                            {
                                return false;
                            }

                            consumptions.Add(consumption);
                        }
                        else if (localName == MagicValues.Magic187087)
                        {
                            // The workflow is the first child of its container, matching what Save
                            // writes; an empty container sets it to null.
                            technicalProcessingWorkflow = element.Elements().FirstOrDefault();
                        }
                        else
                        {
                            node.Name.LocalName.ReportWarning(
                                    localName,
                                    WarningType.ElementNameUnknown);
                        }
                    }

                    // The array is assigned to the field directly, not through the YarnConsumption
                    // setter, so loading records no undo step and raises no Changed. With no
                    // consumption elements the array becomes empty.
                    yarnConsumption = consumptions.ToArray();

                    // A missing presenter or an empty working directory ends the load here with
                    // success and skips both the technic-state and expanded-state files.
                    var patternData = DesignState.Presenter;
                    var workingDirectory = patternData?.WorkingDirectory;
                    if (string.IsNullOrEmpty(workingDirectory))
                    {
                        return true;
                    }

                    // The technic-state path joins the working directory, a fixed part, the region
                    // Id and a suffix; DeleteSintralAndJacquardFiles builds the same path.
                    if (File.Exists(
                            string.Concat(
                                    workingDirectory,
                                    MagicValues.Magic216953,
                                    Id,
                                    MagicValues.Magic177612)))
                    {
                        technicState = new TechnicStateData
                        {
                            ParentRegion = this,
                            UP = DesignState.Presenter
                        };
                        technicState.Load(workingDirectory);
                    }

                    // Without an expanded-state file the load ends here.
                    if (!File.Exists(
                            string.Concat(
                                    workingDirectory,
                                    MagicValues.Magic216988,
                                    Id,
                                    MagicValues.Magic177612)))
                    {
                        return true;
                    }

                    // The loaded expanded state is held both in loadedExpandedState and behind the
                    // weak reference. The strong field keeps it from being collected, so
                    // GetExpandedState keeps returning it.
                    loadedExpandedState = new ExpandedStateData
                    {
                        ParentRegion = this,
                        UP = DesignState.Presenter
                    };
                    expandedState = new WeakReference<ExpandedStateData>(loadedExpandedState);
                    loadedExpandedState.Load(workingDirectory);
                    return true;
                }

                default:
                    // An unknown version is reported, yet the load returns true and the region
                    // keeps its current values.
                    node.Name.LocalName.ReportError(
                            MagicValues.Magic305,
                            ErrorType.VersionUnknown,
                            false);
                    return true;
            }
        }

        /// <summary>
        /// Liefert oder legt den Namen des Bereiches fest.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // Trim is called on value before any check, so a null value throws
                // NullReferenceException and Name never becomes null through this setter. A value
                // such as " Front " is stored as "Front".
                string trimmedValue = value.Trim();
                if (name != value)
                {
                    // RecordChange gets the old and new values before the field changes, so the
                    // undo entry holds both, and Process later takes OldValue or NewValue from it.
                    RecordChange(
                            name,
                            trimmedValue,
                            DesignRegionDataProperties.Name);
                    name = trimmedValue;
                    // SetModified is skipped when there is no design state, and Changed is raised
                    // last so that handlers read the new value.
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.Name);
                }
            }
        }

        /// <summary>
        /// Liefert den aktuellen Schlüssel des Bereiches.
        /// </summary>
        public Key16 Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// Legt den Schlüssel des Bereiches fest.
        /// </summary>
        /// <param name="value">Der neue Schlüssel.</param>
        public void SetKey(Key16 value)
        {
            // The key is assigned directly: no undo record, no modified flag, no Changed event,
            // and UsedKeys is not updated with the new value.
            key = value;
        }

        /// <summary>
        /// Liefert oder legt fest, ob der Bereich angezeigt wird.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }

            set
            {
                // Setting the current value does nothing. Otherwise the change is recorded for
                // undo, the design state is marked modified and Changed is raised.
                if (isVisible != value)
                {
                    RecordChange(
                            isVisible,
                            value,
                            DesignRegionDataProperties.IsVisible);
                    isVisible = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.IsVisible);
                }
            }
        }

        /// <summary>
        /// Liefert oder legt einen zusätzlichen Beschreibungstext fest.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                // Strings compare by value, so setting the same text again records nothing.
                if (description != value)
                {
                    RecordChange(
                            description,
                            value,
                            DesignRegionDataProperties.Description);
                    description = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.Description);
                }
            }
        }

        /// <summary>
        /// Liefert die Laufzeit der benötigten Zeit für den Bereich.
        /// </summary>
        public TimeSpan? Runtime
        {
            get
            {
                return runtime;
            }
        }

        /// <summary>
        /// Liefert oder legt die Anzahl der Passagen fest.
        /// </summary>
        public int PartSize
        {
            get
            {
                return partSize;
            }

            set
            {
                // Any int is accepted, since there is no range check.
                if (partSize != value)
                {
                    RecordChange(
                            partSize,
                            value,
                            DesignRegionDataProperties.PartSize);
                    partSize = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.PartSize);
                }
            }
        }

        /// <summary>
        /// Liefert oder legt die Id der verwendeten Formgröße fest.
        /// </summary>
        public Guid ShapeSizeId
        {
            get
            {
                return shapeSizeId;
            }

            set
            {
                // Guids compare by value. AddFloatingShape, AddFloatingShapeItem and
                // RemoveFloatingShape also go through this setter, so those shape operations
                // record a ShapeSizeId change as well.
                if (shapeSizeId != value)
                {
                    RecordChange(
                            shapeSizeId,
                            value,
                            DesignRegionDataProperties.ShapeSizeId);
                    shapeSizeId = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.ShapeSizeId);
                }
            }
        }

        /// <summary>
        /// Liefert die Beschreibung zum verwendeten Garnen.
        /// </summary>
        public IYarnConsumption[] YarnConsumption
        {
            get
            {
                return yarnConsumption;
            }

            set
            {
                // Arrays compare by reference. Assigning a new array with equal content still
                // records a change, while replacing an element inside the current array records
                // nothing.
                if (yarnConsumption != value)
                {
                    RecordChange(
                            yarnConsumption,
                            value,
                            DesignRegionDataProperties.YarnConsumption);
                    yarnConsumption = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.YarnConsumption);
                }
            }
        }

        /// <summary>
        /// The region's mode, kept as set.
        /// </summary>
        public RegionMode Mode { get; set; }

        /// <summary>
        /// Liefert die Strickstrategie des Bereiches.
        /// </summary>
        public Data.PatternData.KnittingTechnology KnittingTechnology
        {
            get
            {
                return knittingTechnology;
            }

            set
            {
                // Enum values compare by value, so re-setting the same technology records nothing.
                if (knittingTechnology != value)
                {
                    RecordChange(
                            knittingTechnology,
                            value,
                            DesignRegionDataProperties.KnittingTechnology);
                    knittingTechnology = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.KnittingTechnology);
                }
            }
        }

        /// <summary>
        /// Liefert die Anzahl der innerhalb dieses Musters zu fertigenden
        /// Stücke.
        /// </summary>
        public int CountOfPiecesToKnit
        {
            get
            {
                return countOfPiecesToKnit;
            }

            set
            {
                // Any int is accepted, since there is no range check.
                if (countOfPiecesToKnit != value)
                {
                    RecordChange(
                            countOfPiecesToKnit,
                            value,
                            DesignRegionDataProperties.CountOfPiecesToKnit);
                    countOfPiecesToKnit = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.CountOfPiecesToKnit);
                }
            }
        }

        /// <summary>
        /// Liefert eine Referenz auf die Umfärbung.
        /// </summary>
        IPatternElementData IDesignRegionData.RecolorPatternElement
        {
            get
            {
                // Returns the field itself; it is null while no recolor exists.
                return recolorPatternElement;
            }
        }

        /// <summary>
        /// Liefert den Umfärbeinhalt.
        /// </summary>
        internal PatternElement GetRecolorPatternElement()
        {
            return recolorPatternElement;
        }

        /// <summary>
        /// Erstellt für den Bereich das Umfärben.
        /// </summary>
        /// <returns>True, wenn das Umfärben erstellt wurde.</returns>
        public bool CreateRecolorPatternElement()
        {
            // The recolor is built from the expanded state. If that state was never created, was
            // unloaded or was collected, nothing changes and false is returned.
            var sourceState = GetExpandedState();
            if (sourceState == null)
            {
                return false;
            }

            // Any existing recolor element is replaced without an undo record or a Changed event.
            recolorPatternElement = new PatternElement();
            // The new element gets the expanded state's needle and row counts before the content
            // is copied in, so source and target sizes match.
            recolorPatternElement.CreatePatternElement(
                    sourceState.NrOfNeedles,
                    sourceState.NrOfRows);
            // The content is copied into the new element's state data, and afterwards that state
            // data's parent is pointed at the new element.
            sourceState.CopyContent(
                    recolorPatternElement.StateData,
                    true);
            ((StateDataBase)recolorPatternElement.StateData).UP = recolorPatternElement;

            var sourceTables = sourceState.FindTableData();
            var targetTables = (TableData)recolorPatternElement.Tables;
            // Each table kind that exists on the source is cloned into the new element, and each
            // clone's presenter is set to that element, so no table is shared with the expanded
            // state.
            foreach (TableKind tableKind in Enum.GetValues(typeof(TableKind)))
            {
                if (sourceTables.IsExisting(tableKind))
                {
                    targetTables[tableKind] =
                            sourceTables.TableOf<ITable>(tableKind).LanvemexClone();
                    ((TableBaseKto)targetTables[tableKind]).Presenter =
                            recolorPatternElement;
                }
            }

            // The presenter is taken from the expanded state's parent region, which is this region
            // when the state came from CreateExpandedState or Load.
            recolorPatternElement.Presenter =
                    ((WMD)sourceState.ParentRegion).DesignState.Presenter;
            // The metadata marks the element as automatically recolored and records the id of the
            // region it came from.
            recolorPatternElement.MetaData.Source =
                    PatternElementSource.AutomaticRecolored;
            recolorPatternElement.MetaData.SourceRegionId =
                    sourceState.ParentRegion.Id;

            return true;
        }

        /// <summary>
        /// Löst die Referenz auf die aktuelle Umfärbung auf wenn bisher
        /// vorhanden.
        /// </summary>
        public void RemoveRecolorPatternElement()
        {
            // Only the reference is dropped, with no undo record and no Changed event.
            recolorPatternElement = null;
        }

        /// <summary>
        /// Liefert eine Ref. auf den extrahierten Technicstatus oder Null, wenn
        /// ausgeblendet.
        /// </summary>
        ITechnicStateData IDesignRegionData.TechnicState
        {
            get
            {
                return technicState;
            }
        }

        /// <summary>
        /// Liefert die extrahierten Daten.
        /// </summary>
        internal TechnicStateData GetTechnicState()
        {
            return technicState;
        }

        /// <summary>
        /// Erstellt die extrahierten Daten.
        /// </summary>
        /// <param name="columnCount">Anzahl der Spalten.</param>
        /// <returns>Liefert eine Referenz auf die extrahierten Daten.</returns>
        public ITechnicStateData CreateTechnicState(
            int columnCount = int.MaxValue)
        {
            // Any existing technic state is replaced without the removal message that
            // UnloadTechnicState publishes.
            technicState = new TechnicStateData
            {
                ParentRegion = this,
                UP = DesignState.Presenter
            };
            // int.MaxValue marks "use machine width": the column count then comes from the
            // machine's needle bed, so a 200-needle bed gives 200 columns. Any other value is used
            // as given.
            if (columnCount == int.MaxValue)
            {
                columnCount =
                        technicState.FindMachineData().Attrib
                                .NeedleBed.Count;
            }

            // The row count comes from the expanded state, so a live one must exist; when
            // GetExpandedState returns null this call throws NullReferenceException.
            technicState.CreateStateData(
                    columnCount,
                    GetExpandedState().NrOfRows);
            RaiseChanged(DesignRegionDataProperties.TechnicState);
            return technicState;
        }

        /// <summary>
        /// Kopiert die TechnicStateData oder Null, wenn nicht vorhanden.
        /// </summary>
        /// <returns>Die erstellte Kopie.</returns>
        public ITechnicStateData CreateCopyOfTechnicState()
        {
            if (technicState == null)
            {
                return null;
            }

            // The copy is parented to this region but not stored in it: technicState stays as it
            // is, and the caller owns the copy, which is sized like the original before the
            // content is copied.
            var copy = new TechnicStateData
            {
                ParentRegion = this
            };
            copy.CreateStateData(
                    technicState.NrOfNeedles,
                    technicState.NrOfRows);
            technicState.CopyContent(copy, false);
            return copy;
        }

        /// <summary>
        /// Löst den Status auf.
        /// </summary>
        public void UnloadTechnicState()
        {
            if (technicState != null)
            {
                // The removal message is published before the field is cleared, so receivers still
                // get the state object.
                EventAggregator.Publish(
                        new TechnicStateRemovedMessage(technicState),
                        true,
                        MagicValues.Magic217025);
                technicState = null;
                RaiseChanged(DesignRegionDataProperties.TechnicState);
            }
        }

        /// <summary>
        /// Liefert den expandierten Daten.
        /// </summary>
        IExpandedStateData IDesignRegionData.ExpandedState
        {
            get
            {
                return GetExpandedState();
            }
        }

        /// <summary>
        /// Erstellt die expandierten Daten.
        /// </summary>
        /// <param name="rowCount">Anzahl der Reihen.</param>
        /// <returns>Liefert eine Referenz auf die expandierten Daten.</returns>
        public IExpandedStateData CreateExpandedState(int rowCount)
        {
            // Only a weak reference is kept, and loadedExpandedState is not set here. The returned
            // object therefore stays reachable through this region only while the caller or some
            // other owner still holds it.
            var expandedStateData = new ExpandedStateData
            {
                ParentRegion = this,
                UP = DesignState.Presenter
            };
            expandedState = new WeakReference<ExpandedStateData>(expandedStateData);
            // Settings are first copied from the design state, and then the needle actions are
            // cleared and the colors reset to defaults. The overrides must follow CopyFrom, or the
            // copy would overwrite them.
            expandedStateData.Settings.CopyFrom(
                    DesignState.Settings,
                    false);
            expandedStateData.Settings.FrontNeedleAction = NeedleActionId.None;
            expandedStateData.Settings.RearNeedleAction = NeedleActionId.None;
            expandedStateData.Settings.Colors = ColorTable.CreateDefault();
            // The width comes from the design state's needle count and the height from rowCount.
            expandedStateData.CreateStateData(
                    DesignState.NrOfNeedles,
                    rowCount);
            RaiseChanged(DesignRegionDataProperties.ExpandedState);
            return expandedStateData;
        }

        /// <summary>
        /// Kopiert die ExpandedStateData oder Null, wenn nicht vorhanden.
        /// </summary>
        /// <returns>Die erstellte Kopie.</returns>
        [Obsolete(
                "Refactor: Methode sollte sihc im ExpandedState als z.B. Copy() befinden")]
        public IExpandedStateData CreateCopyOfExpandedState()
        {
            // Returns null while no live expanded state exists. Otherwise it returns a copy of
            // equal size, parented to this region, that the region itself does not keep.
            if (GetExpandedState() == null)
            {
                return null;
            }

            var expandedStateData = new ExpandedStateData
            {
                ParentRegion = this
            };
            expandedStateData.CreateStateData(
                    GetExpandedState().NrOfNeedles,
                    GetExpandedState().NrOfRows);
            GetExpandedState().CopyContent(expandedStateData, false);
            return expandedStateData;
        }

        /// <summary>
        /// Löst den Status auf.
        /// </summary>
        public void UnloadExpandedState()
        {
            // Only the weak reference is dropped, and Changed is raised only when a live state
            // existed.
            if (GetExpandedState() != null)
            {
                expandedState = null;
                RaiseChanged(DesignRegionDataProperties.ExpandedState);
            }
        }

        /// <summary>
        /// Liefert die Referenz auf den Expanded State.
        /// </summary>
        /// <returns>Die Ref. oder Null.</returns>
        internal ExpandedStateData GetExpandedState()
        {
            ExpandedStateData target;
            // Null comes back when the state was never created, was unloaded, or has been
            // collected by the garbage collector.
            if (expandedState != null)
            {
                if (expandedState.TryGetTarget(out target))
                {
                    return target;
                }
            }

            return null;
        }

        /// <summary>
        /// Meldet sich auf Ereignisse der Floating-Form-Items-Collection an.
        /// </summary>
        public event EventHandler<EventArgs<FloatingShapeItemsChangeType,
                IFloatingFormItem>> FloatingShapeItemsCollectionChanged
        {
            add
            {
                // Handlers are kept in the floatingShapeItemsChanged field, which
                // RaiseFloatingShapeItemsChanged fires.
                floatingShapeItemsChanged.Add(value);
            }

            remove
            {
                floatingShapeItemsChanged.Remove(value);
            }
        }

        /// <summary>
        /// Stellt eine neue oder bestehende singulaere Shape in das Floating
        /// Shape ein.
        /// </summary>
        /// <param name="singleShapeKey">
        /// Schluessel der zu verwendenden singleShape (Wert kann auf 0 gestellt
        /// werden).
        /// </param>
        /// <param name="shapePatternElement">
        /// Patternelement das die Shape liefert.
        /// </param>
        /// <returns>Liefert die floatende Form.</returns>
        public IFloatingFormItem AddFloatingShape(
            Key16 singleShapeKey,
            IPatternElementData shapePatternElement)
        {
            // The item is built from this region, the given key and the pattern element; the cast
            // throws InvalidCastException for any other IPatternElementData type.
            var floatingFormItem =
                    new FloatingFormItem(
                            this,
                            singleShapeKey,
                            (PatternElement)shapePatternElement);
            // Finds the first shape size that owns a single shape with the same numeric key. If
            // key 5 lies in size A, ShapeSizeId becomes A's Id through the setter, which records
            // that change too; with no match ShapeSizeId stays as it is.
            var shapeSize =
                    DesignState.Presenter.Shapes.ShapeSizes
                            .FirstOrDefault(
                                    s => s.SingleShapes
                                                 .FirstOrDefault(
                                                         f => f.MetaData.Key.Key
                                                              == singleShapeKey.Key)
                                         != null);
            if (shapeSize != null)
            {
                ShapeSizeId = shapeSize.Id;
            }

            // The item is added first, and then an Added record with a null old value lets Process
            // undo it by removal.
            floatingShapeItems.Add(floatingFormItem);
            RecordChange<IFloatingFormItem>(
                    null,
                    floatingFormItem,
                    FloatingShapeItemsChangeType.Added);

            // The message is built only when the aggregator has handlers. Its transaction id is
            // the default value when no transaction is current or the current one is not open.
            if (EventAggregator.HasHandlers)
            {
                var transactionTask = TransactionManager.Instance.Current;
                var transactionId =
                        transactionTask == null || !transactionTask.IsOpened
                                ? default(TransactionId)
                                : transactionTask.TransactionId;
                EventAggregator.Publish(
                        new FloatingShapeChangedMessage(
                                floatingFormItem,
                                FloatingShapeChangedMessage.ChangeKind.FloatingShapeAdded,
                                transactionId,
                                null),
                        false,
                        MagicValues.Magic217062);
            }

            return floatingFormItem;
        }

        /// <summary>
        /// Stellt eine neue oder bestehende singulaere Shape in das Floating
        /// Shape ein.
        /// </summary>
        /// <remarks>
        /// Technisch weitgehend identisch mit der AddFloatingShape (Wrapper),
        /// allerdings wird bei dieser Methode der Koordinatenwert angegeben,
        /// auf welche Position die Shape gelegt werden soll.
        /// </remarks>
        /// <param name="singleShapeKey">
        /// Schluessel der zu verwendenden singleShape (Wert kann auf 0 gestellt
        /// werden).
        /// </param>
        /// <param name="shapePatternElement">
        /// Patternelement das die Shape liefert.
        /// </param>
        /// <param name="needle">Die Nadel links der Shape.</param>
        /// <param name="row">Die Reihe unter der Shape.</param>
        /// <returns>Liefert die floatende Form.</returns>
        public IFloatingFormItem AddFloatingShape(
            Key16 singleShapeKey,
            IPatternElementData shapePatternElement,
            int needle,
            int row)
        {
            // This overload also hands the item the needle left of the shape and the row below it,
            // and it raises FloatingShapeItemsCollectionChanged before publishing the message.
            var floatingFormItem =
                    new FloatingFormItem(
                            this,
                            singleShapeKey,
                            (PatternElement)shapePatternElement,
                            needle,
                            row);
            var shapeSize =
                    DesignState.Presenter.Shapes.ShapeSizes
                            .FirstOrDefault(
                                    s => s.SingleShapes
                                                 .FirstOrDefault(
                                                         f => f.MetaData.Key.Key
                                                              == singleShapeKey.Key)
                                         != null);
            if (shapeSize != null)
            {
                ShapeSizeId = shapeSize.Id;
            }

            floatingShapeItems.Add(floatingFormItem);
            RecordChange<IFloatingFormItem>(
                    null,
                    floatingFormItem,
                    FloatingShapeItemsChangeType.Added);
            RaiseFloatingShapeItemsChanged(
                    FloatingShapeItemsChangeType.Added,
                    floatingFormItem);

            if (EventAggregator.HasHandlers)
            {
                var transactionTask = TransactionManager.Instance.Current;
                var transactionId =
                        transactionTask == null || !transactionTask.IsOpened
                                ? default(TransactionId)
                                : transactionTask.TransactionId;
                EventAggregator.Publish(
                        new FloatingShapeChangedMessage(
                                floatingFormItem,
                                FloatingShapeChangedMessage.ChangeKind.FloatingShapeAdded,
                                transactionId,
                                null),
                        false,
                        MagicValues.Magic217062);
            }

            return floatingFormItem;
        }

        /// <summary>
        /// Entfernt die floatende Form aus der Liste.
        /// </summary>
        /// <param name="floatingFormItem">
        /// Die zu entfernende floatende Form.
        /// </param>
        public void RemoveFloatingShape(
            IFloatingFormItem floatingFormItem)
        {
            // Only shapes in the list are removed; any other shape is ignored, with no undo step
            // and no events. The cast throws for items that are not FloatingFormItem.
            if (floatingShapeItems.Contains((FloatingFormItem)floatingFormItem))
            {
                // The Removed record is written before the item leaves the list, with the item as
                // old value and null as new value.
                RecordChange<IFloatingFormItem>(
                        floatingFormItem,
                        null,
                        FloatingShapeItemsChangeType.Removed);
                floatingShapeItems.Remove((FloatingFormItem)floatingFormItem);
                // ShapeSizeId is reset to empty on each removal, as a separate recorded change,
                // whether or not other floating shapes remain.
                ShapeSizeId = Guid.Empty;
                RaiseFloatingShapeItemsChanged(
                        FloatingShapeItemsChangeType.Removed,
                        floatingFormItem);

                if (EventAggregator.HasHandlers)
                {
                    var transactionTask = TransactionManager.Instance.Current;
                    var transactionId =
                            transactionTask == null || !transactionTask.IsOpened
                                    ? default(TransactionId)
                                    : transactionTask.TransactionId;
                    EventAggregator.Publish(
                            new FloatingShapeChangedMessage(
                                    floatingFormItem,
                                    FloatingShapeChangedMessage.ChangeKind.FloatingShapeRemoved,
                                    transactionId,
                                    null),
                            false,
                            MagicValues.Magic217095);
                }
            }
        }

        /// <summary>
        /// Liefert eine Aufzählung der Shape-Objekte im floatenden Shape.
        /// </summary>
        public IEnumerable<IFloatingFormItem> FloatingShapeItems
        {
            get
            {
                // AsEnumerable hands out the list itself typed as an enumerable, so callers see
                // later changes, and adding or removing shapes during an enumeration makes that
                // enumeration throw.
                return floatingShapeItems.AsEnumerable();
            }
        }

        /// <summary>
        /// Stellt die floatende Form ein.
        /// </summary>
        /// <param name="floatingFormItem">Referenz auf die Form.</param>
        private void AddFloatingShapeItem(FloatingFormItem floatingFormItem)
        {
            // Process uses this for undo and redo. The shape size lookup and events match the
            // public overloads, but no list record is written, so replaying does not create a new
            // Added record.
            var shapeSize =
                    DesignState.Presenter.Shapes.ShapeSizes
                            .FirstOrDefault(
                                    s => s.SingleShapes
                                                 .FirstOrDefault(
                                                         f => f.MetaData.Key.Key
                                                              == floatingFormItem.SingleShapeKey.Key)
                                         != null);
            if (shapeSize != null)
            {
                ShapeSizeId = shapeSize.Id;
            }

            floatingShapeItems.Add(floatingFormItem);
            RaiseFloatingShapeItemsChanged(
                    FloatingShapeItemsChangeType.Added,
                    floatingFormItem);

            if (EventAggregator.HasHandlers)
            {
                var transactionTask = TransactionManager.Instance.Current;
                var transactionId =
                        transactionTask == null || !transactionTask.IsOpened
                                ? default(TransactionId)
                                : transactionTask.TransactionId;
                EventAggregator.Publish(
                        new FloatingShapeChangedMessage(
                                floatingFormItem,
                                FloatingShapeChangedMessage.ChangeKind.FloatingShapeAdded,
                                transactionId,
                                null),
                        false,
                        MagicValues.Magic217062);
            }
        }

        /// <summary>
        /// Löst das Ereignis der Floating-Form-Items-Collection aus.
        /// </summary>
        /// <param name="changeType">Art der Änderung.</param>
        /// <param name="floatingFormItem">Die betroffene Form.</param>
        private void RaiseFloatingShapeItemsChanged(
            FloatingShapeItemsChangeType changeType,
            IFloatingFormItem floatingFormItem)
        {
            // Listeners receive this region as sender, along with the change type and the affected
            // item.
            floatingShapeItemsChanged.FireEvent(
                    this,
                    new EventArgs<FloatingShapeItemsChangeType, IFloatingFormItem>(
                            changeType,
                            floatingFormItem));
        }

        /// <summary>
        /// Liefert den fileName für die Sintral-Daten.
        /// </summary>
        /// <param name="workingDirectory">Das Arbeitsverzeichnis.</param>
        /// <param name="scope">Der Bereich der Sintraldaten
        /// Technic, Design oder TechnicOrDesign.</param>
        /// <returns>Der Dateiname oder string.Empty.</returns>
        public string GetSintralFileName(
            string workingDirectory,
            SintralScope scope)
        {
            // The result stays empty unless a matching file exists; callers test for the empty
            // string.
            var sintralFileName = string.Empty;
            // The machine type name and the region Id both go into the file name, so files for
            // other machines or regions do not match.
            var machineTypeKey =
                    DesignState.Presenter.MachineData.Attrib.BaseData.TypeName;
            switch (scope)
            {
                // Technic and Design each use their own format string, and the name is made a
                // valid file name before its existence is checked in the working directory.
                case SintralScope.Technic:
                    var technicFileName =
                            string.Format(
                                    MagicValues.Magic217134,
                                    machineTypeKey,
                                    Id);
                    technicFileName =
                            PathHelper.MakeValidFileName(technicFileName);
                    if (File.Exists(Path.Combine(workingDirectory, technicFileName)))
                    {
                        sintralFileName = technicFileName;
                    }

                    break;
                case SintralScope.Design:
                    var designFileName =
                            string.Format(
                                    MagicValues.Magic217173,
                                    machineTypeKey,
                                    Id);
                    designFileName =
                            PathHelper.MakeValidFileName(designFileName);
                    if (File.Exists(Path.Combine(workingDirectory, designFileName)))
                    {
                        sintralFileName = designFileName;
                    }

                    break;
                // TechnicOrDesign tries the technic name first and falls back to the design name
                // only when no technic file exists; with only the design file present, the design
                // name is returned.
                case SintralScope.TechnicOrDesign:
                    var technicOrDesignFileName =
                            string.Format(
                                    MagicValues.Magic217134,
                                    machineTypeKey,
                                    Id);
                    technicOrDesignFileName =
                            PathHelper.MakeValidFileName(technicOrDesignFileName);
                    if (File.Exists(Path.Combine(workingDirectory, technicOrDesignFileName)))
                    {
                        sintralFileName = technicOrDesignFileName;
                    }
                    else
                    {
                        technicOrDesignFileName =
                                string.Format(
                                        MagicValues.Magic217173,
                                        machineTypeKey,
                                        Id);
                        if (File.Exists(Path.Combine(workingDirectory, technicOrDesignFileName)))
                        {
                            sintralFileName = technicOrDesignFileName;
                        }
                    }

                    break;
            }

            // The result is a file name relative to the working directory, not a full path.
            return sintralFileName;
        }

        /// <summary>
        /// Liefert den fileName für die Jacquard-Daten.
        /// </summary>
        /// <param name="workingDirectory">Die Referenz auf das
        /// Arbeitsverzeichnis.</param>
        /// <param name="scope">Der Bereich der Jacquard-Daten
        /// Technic, Design oder TechnicOrDesign.</param>
        /// <returns>Den Dateinamen oder string.Empty.</returns>
        public string GetJacquardFileName(
            string workingDirectory,
            SintralScope scope)
        {
            // Same scheme as GetSintralFileName, but these names contain only the region Id, not
            // the machine type.
            var jacquardFileName = string.Empty;
            switch (scope)
            {
                case SintralScope.Technic:
                    var technicFileName =
                            string.Format(
                                    MagicValues.Magic217210,
                                    Id);
                    technicFileName =
                            PathHelper.MakeValidFileName(technicFileName);
                    if (File.Exists(Path.Combine(workingDirectory, technicFileName)))
                    {
                        jacquardFileName = technicFileName;
                    }

                    break;
                case SintralScope.Design:
                    var designFileName =
                            string.Format(
                                    MagicValues.Magic217241,
                                    Id);
                    designFileName =
                            PathHelper.MakeValidFileName(designFileName);
                    if (File.Exists(Path.Combine(workingDirectory, designFileName)))
                    {
                        jacquardFileName = designFileName;
                    }

                    break;
                case SintralScope.TechnicOrDesign:
                    var technicOrDesignFileName =
                            string.Format(
                                    MagicValues.Magic217210,
                                    Id);
                    technicOrDesignFileName =
                            PathHelper.MakeValidFileName(technicOrDesignFileName);
                    if (File.Exists(Path.Combine(workingDirectory, technicOrDesignFileName)))
                    {
                        jacquardFileName = technicOrDesignFileName;
                    }
                    else
                    {
                        technicOrDesignFileName =
                                string.Format(
                                        MagicValues.Magic217241,
                                        Id);
                        if (File.Exists(Path.Combine(workingDirectory, technicOrDesignFileName)))
                        {
                            jacquardFileName = technicOrDesignFileName;
                        }
                    }

                    break;
            }

            // The result goes through MakeValidFileName once more before it is returned.
            return PathHelper.MakeValidFileName(jacquardFileName);
        }

        /// <summary>
        /// Liefert die Daten zum Sintral.
        /// </summary>
        public string ReadSintral(
            string workingDirectory,
            SintralScope scope)
        {
            var patternfileName =
                    GetSintralFileName(
                            workingDirectory,
                            scope);
            // Returns an empty string when no file is found; otherwise the whole file is read as
            // text.
            return !string.IsNullOrEmpty(patternfileName)
                           ? File.ReadAllText(
                                   Path.Combine(
                                           workingDirectory,
                                           patternfileName))
                           : string.Empty;
        }

        /// <summary>
        /// Liefert die Daten vom Jacquard.
        /// </summary>
        public string ReadJacquard(
            string workingDirectory,
            SintralScope scope)
        {
            var patternfileName =
                    GetJacquardFileName(
                            workingDirectory,
                            scope);
            // Returns an empty string when no Jacquard file is found; otherwise the whole file is
            // read as text.
            return !string.IsNullOrEmpty(patternfileName)
                           ? File.ReadAllText(
                                   Path.Combine(
                                           workingDirectory,
                                           patternfileName))
                           : string.Empty;
        }

        /// <summary>
        /// Kopiert einen Sintral in einen anderen Dateinamen bzw. Verzeichnis.
        /// </summary>
        /// <param name="workingDirectory">Arbeitsverzeichnis.</param>
        /// <param name="scope">Scope.</param>
        /// <param name="targetPath">Zielpfad.</param>
        public void CopySintralFile(
            string workingDirectory,
            SintralScope scope,
            string targetPath)
        {
            var patternfileName =
                    GetSintralFileName(
                            workingDirectory,
                            scope);
            if (!string.IsNullOrEmpty(patternfileName))
            {
                // File.Copy without overwrite throws IOException when targetPath already exists;
                // with no source file, nothing is copied.
                File.Copy(
                        Path.Combine(
                                workingDirectory,
                                patternfileName),
                        targetPath);
            }
        }

        /// <summary>
        /// Kopiert einen Jacquard in einen anderen Dateinamen bzw. Verzeichnis.
        /// </summary>
        /// <param name="workingDirectory">Arbeitsverzeichnis.</param>
        /// <param name="scope">Scope.</param>
        /// <param name="targetPath">Zielpfad.</param>
        public void CopyJacquardFile(
            string workingDirectory,
            SintralScope scope,
            string targetPath)
        {
            var patternfileName =
                    GetJacquardFileName(
                            workingDirectory,
                            scope);
            if (!string.IsNullOrEmpty(patternfileName))
            {
                // File.Copy without overwrite throws IOException when targetPath already exists;
                // with no Jacquard file, nothing is copied.
                File.Copy(
                        Path.Combine(
                                workingDirectory,
                                patternfileName),
                        targetPath);
            }
        }

        /// <summary>
        /// Kopiert eine Sintral Setup Datei in einen anderen Dateinamen bzw.
        /// Verzeichnis.
        /// </summary>
        /// <param name="workingDirectory">Arbeitsverzeichnis.</param>
        /// <param name="scope">Scope.</param>
        /// <param name="targetPath">Zielpfad.</param>
        public void CopySetupFile(
            string workingDirectory,
            SintralScope scope,
            string targetPath)
        {
            // The setup file name is derived from the Sintral file name by replacing one part of
            // it, so nothing is copied when no Sintral file exists for the scope.
            var patternfileName =
                    GetSintralFileName(
                            workingDirectory,
                            scope);
            if (!string.IsNullOrEmpty(patternfileName))
            {
                // Legacy machines use a different replacement from all other families, and this
                // branch returns right after its copy.
                if (DesignState.Presenter.MachineData.Model.Family
                    == MachineFamily.Legacy)
                {
                    File.Copy(
                            Path.Combine(
                                    workingDirectory,
                                    patternfileName.Replace(
                                            MagicValues.Magic62159,
                                            MagicValues.Magic62179)),
                            targetPath);
                    return;
                }

                File.Copy(
                        Path.Combine(
                                workingDirectory,
                                patternfileName.Replace(
                                        MagicValues.Magic62159,
                                        MagicValues.Magic62168)),
                        targetPath);
            }
        }

        /// <summary>
        /// Gibt zurueck, ob die jeweiligen Sintraldaten out of date sind.
        /// </summary>
        public bool IsSintralOutOfDate(
            SintralScope scope)
        {
            // TechnicOrDesign is true when any stored scope is out of date, and false when the
            // dictionary is empty.
            if (scope == SintralScope.TechnicOrDesign)
            {
                return sintralOutOfDate.Any(
                        outOfDate => outOfDate.Value);
            }

            // A specific scope with no stored entry counts as out of date. With only Technic=false
            // stored, Technic gives false, Design gives true and TechnicOrDesign gives false.
            if (sintralOutOfDate.ContainsKey(scope))
            {
                return sintralOutOfDate[scope];
            }

            return true;
        }

        /// <summary>
        /// Legt fest, ob die jeweiligen Sintraldaten out of date
        /// oder aktualisiert sind.
        /// </summary>
        /// <param name="scope">Scope.</param>
        /// <param name="isOutOfDate">IsOutOfDate.</param>
        public void SetSintralOutOfDate(
            SintralScope scope,
            bool isOutOfDate)
        {
            // The flag is written directly, with no undo record, no SetModified and no Changed
            // event. Save writes this dictionary, so the value persists with the next save.
            sintralOutOfDate[scope] = isOutOfDate;

            if (EventAggregator.HasHandlers)
            {
                EventAggregator.Publish(
                        new SintralDataChangedMessage(
                                Id,
                                ChangeKind.Modified),
                        false,
                        MagicValues.Magic217270);
            }
        }

        /// <summary>
        /// Löscht die Sintral- und Jacquarddaten auf der Festplatte.
        /// </summary>
        /// <param name="workingDirectory">Das Arbeitsverzeichnis.</param>
        public void DeleteSintralAndJacquardFiles(
            string workingDirectory)
        {
            // Technic-scope files are deleted first: the Jacquard file, then the Sintral file
            // together with its companion files.
            var fileName =
                    GetJacquardFileName(
                            workingDirectory,
                            SintralScope.Technic);
            if (!string.IsNullOrEmpty(fileName))
            {
                File.Delete(Path.Combine(workingDirectory, fileName));
            }

            fileName =
                    GetSintralFileName(
                            workingDirectory,
                            SintralScope.Technic);
            if (!string.IsNullOrEmpty(fileName))
            {
                File.Delete(Path.Combine(workingDirectory, fileName));
                // Companion names are derived step by step, each Replace working on the previous
                // result, and each companion is deleted only if it exists.
                fileName = fileName.Replace(MagicValues.Magic62159, MagicValues.Magic62179);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }

                fileName = fileName.Replace(MagicValues.Magic62179, MagicValues.Magic62168);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }

                fileName = fileName.Replace(MagicValues.Magic62168, MagicValues.Magic217309);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }
            }

            // The same deletion sequence then runs for the Design scope.
            fileName =
                    GetJacquardFileName(
                            workingDirectory,
                            SintralScope.Design);
            if (!string.IsNullOrEmpty(fileName))
            {
                File.Delete(Path.Combine(workingDirectory, fileName));
            }

            fileName =
                    GetSintralFileName(
                            workingDirectory,
                            SintralScope.Design);
            if (!string.IsNullOrEmpty(fileName))
            {
                File.Delete(Path.Combine(workingDirectory, fileName));
                fileName = fileName.Replace(MagicValues.Magic62159, MagicValues.Magic62179);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }

                fileName = fileName.Replace(MagicValues.Magic62179, MagicValues.Magic62168);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }

                fileName = fileName.Replace(MagicValues.Magic62168, MagicValues.Magic217309);
                if (File.Exists(Path.Combine(workingDirectory, fileName)))
                {
                    File.Delete(Path.Combine(workingDirectory, fileName));
                }
            }

            // Finally the technic-state file is deleted, found through the same path that Load
            // builds.
            var filePath =
                    string.Concat(
                            workingDirectory,
                            MagicValues.Magic216953,
                            Id,
                            MagicValues.Magic177612);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Meldet sich am Änderungsereignis an.
        /// </summary>
        public event EventHandler<EventArgs<DesignRegionDataProperties>>
                Changed
        {
            add
            {
                changed.Add(value);
            }

            remove
            {
                changed.Remove(value);
            }
        }

        /// <summary>
        /// Klont die Region in den vorhandenen Status.
        /// </summary>
        /// <returns>Eine neue Ausprägung.</returns>
        public override IRegionDataBase LanvemexClone()
        {
            // The constructor gives the clone a new key and its own configuration, cloned from the
            // presenter's configuration rather than from this region's.
            var klon = new WMD(DesignState);
            // Base and scalar fields are copied by value, while the workflow XElement becomes the
            // same instance in both regions.
            klon.startRowId = startRowId;
            klon.endRowId = endRowId;
            klon.id = id;
            klon.index = index;
            klon.name = name;
            klon.isVisible = isVisible;
            klon.description = description;
            klon.runtime = runtime;
            klon.partSize = partSize;
            klon.shapeSizeId = shapeSizeId;
            klon.knittingTechnology = knittingTechnology;
            klon.countOfPiecesToKnit = countOfPiecesToKnit;
            klon.technicalProcessingWorkflow = technicalProcessingWorkflow;

            // Floating shapes, yarn consumptions, the recolor element, the technic and expanded
            // states, the Sintral flags and the production unit name are not copied. The start
            // data is copied into the clone's own instance.
            startDataRef.CopyTo(klon.startDataRef);
            return klon;
        }

        /// <summary>
        /// Liefert eine Ref. auf die Konfigurationsdaten.
        /// </summary>
        public IConfigurationData Configuration
        {
            get
            {
                return configuration;
            }
        }

        /// <summary>
        /// Klont die Region.
        /// </summary>
        IDesignRegionData IDesignRegionData.LanvemexClone()
        {
            // Explicit interface form that casts the result of the public LanvemexClone.
            return (IDesignRegionData)LanvemexClone();
        }

        /// <summary>
        /// Liefert die Regionsstatusinformationen.
        /// </summary>
        public IDesignStateData SourceState
        {
            get
            {
                // The same object as DesignState, typed as the interface.
                return (IDesignStateData)linkedState;
            }
        }

        /// <summary>
        /// Liefert oder legt den TechnicalProcessingWorkflow fest.
        /// </summary>
        public XElement TechnicalProcessingWorkflow
        {
            get
            {
                return technicalProcessingWorkflow;
            }

            set
            {
                // XElements compare by reference, so a different element with identical content
                // still counts as a change.
                if (technicalProcessingWorkflow != value)
                {
                    RecordChange(
                            technicalProcessingWorkflow,
                            value,
                            DesignRegionDataProperties.TechnicalProcessingWorkflow);
                    technicalProcessingWorkflow = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.TechnicalProcessingWorkflow);
                }
            }
        }

        /// <summary>
        /// Liefert oder legt den Namen der aktuellen Produktionseinheit im TechnicalProcessingWorkflow fest.
        /// </summary>
        public string TechnicalProcessingWorkflowCurrentPUName
        {
            get
            {
                return currentProductionUnitName;
            }

            set
            {
                // Strings compare by value; null is accepted and is not saved, since Save writes
                // the attribute only for a non-empty name.
                if (currentProductionUnitName != value)
                {
                    RecordChange(
                            currentProductionUnitName,
                            value,
                            DesignRegionDataProperties.TechnicalProcessingWorkflowCurrentPUName);
                    currentProductionUnitName = value;
                    DesignState?.SetModified();
                    RaiseChanged(DesignRegionDataProperties.TechnicalProcessingWorkflowCurrentPUName);
                }
            }
        }

        /// <summary>
        /// Stellt die Start-Data Ref bereit.
        /// </summary>
        public IStartDataRef StartDataRef
        {
            get
            {
                return startDataRef;
            }
        }

        /// <summary>
        /// Löst das Änderungsinformationsereignis aus.
        /// </summary>
        protected override void OnPropertyChanged(
            RegionDataBaseProperties prop)
        {
            // Maps the base property to this class's enum by member name. A base property whose
            // name also exists here is raised under that member, and Enum.Parse throws
            // ArgumentException when the name is missing.
            RaiseChanged(
                    (DesignRegionDataProperties)
                    Enum.Parse(
                            typeof(DesignRegionDataProperties),
                            prop.ToString()));
        }

        /// <summary>
        /// Löst das Ereignis aus.
        /// </summary>
        private void RaiseChanged(
            DesignRegionDataProperties prop)
        {
            // Changed handlers receive this region and the changed property.
            changed.FireEvent(
                    this,
                    new EventArgs<DesignRegionDataProperties>(prop));
        }
    }
}
