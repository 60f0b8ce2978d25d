/*
 * Holds the knitting-element state kept for one design region. It saves and loads that state
 * through a versioned XML node, names its state file after the parent region's Id, and answers
 * lookups for pattern, machine, configuration and table data. Every lookup starts from the same
 * OHB.WH(this) call and passes its result through further calls. ParentRegion must be set before
 * StateFileName runs, because the file name reads ParentRegion.Id, and setting it also recomputes
 * UP.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Xml.Linq;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace A
{
    internal sealed class ExpandedStateData : StateDataBase, IExpandedStateData, IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        /// <summary>
        /// Set only through ParentRegion, whose setter also recomputes UP from the new value.
        /// </summary>
        private IDesignRegionData parentRegion;
        /// <summary>
        /// These three flags are only stored and returned through their properties; no code in this
        /// class reads them.
        /// </summary>
        private bool isUpdateInProgress;
        private bool isCompleteAndValid;
        private bool isError;

        public ExpandedStateData()
          : base(false)
        {
        }

        public override IPatternData FindPatternData()
        {
            return DYT.J(LYT.J(OHB.WH(this)));
        }

        public override IMachineData FindMachineData()
        {
            // Extends the FindPatternData chain by one further call, VYT.J.
            return VYT.J(DYT.J(LYT.J(OHB.WH(this))));
        }

        public override IConfigurationData FindConfigurationData()
        {
            return PKT.J(OHB.WH(this));
        }

        public override ITableData FindTableData()
        {
            return CZR.J(DYT.J(LYT.J(OHB.WH(this))));
        }

        public override ITableData FindTableData(TableKind kind)
        {
            return CZR.J(DYT.J(LYT.J(OHB.WH(this))));
        }

        public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
        {
            // Uses the same call chain as FindPatternData.
            return DYT.J(LYT.J(OHB.WH(this)));
        }

        protected override string StateFileName(string workingDirectory)
        {
            // Plain concatenation of the working directory, a fixed prefix, the region Id and a
            // fixed suffix; no separator is inserted here, so any separator has to come from
            // workingDirectory or the fixed parts.
            return string.Concat(
                    workingDirectory,
                    global::Lanvemex.Components.AR.Pattern.State.MagicValues.Magic216988,
                    ParentRegion.Id,
                    global::Lanvemex.Components.AR.Pattern.State.MagicValues.Magic177612);
        }

        public IDesignRegionData ParentRegion
        {
            get => this.parentRegion;
            set
            {
                this.parentRegion = value;
                // The cast throws InvalidCastException when LYT.J returns something other than a
                // RegionsMainData.
                this.UP = GBO.J((RegionsMainData)LYT.J(this.parentRegion));
            }
        }

        public bool IsUpdateInProgress
        {
            get => this.isUpdateInProgress;
            set => this.isUpdateInProgress = value;
        }

        public override StateKind StateKind => StateKind.KnittingElement;

        public bool IsCompleteAndValid
        {
            get => this.isCompleteAndValid;
            set => this.isCompleteAndValid = value;
        }

        public bool IsError
        {
            get => this.isError;
            set => this.isError = value;
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A schema version of 0 means this state is not stored: null is returned and
            // targetNode is left untouched.
            int version = ZZQ.J(schema, UOV.KnittingElementState);
            if (version != 0)
            {
                EIA.J(targetNode, StorageName.Version, version);
                // Only version 1 nests the base state under a KnittingElementStateData child; any
                // other non-zero version gets just its Version value written.
                if (version == 1)
                    targetNode.Add(base.Save(schema, new XElement(StorageName.KnittingElementStateData.ToString())));
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // The load flag stays true for the whole load and is reset on every exit path,
            // including the failing ones.
            this.MachineSignalForwarded = true;
            int? version = EIA.J(node, StorageName.Version);
            // A node without a Version value fails the load outright, unlike an unsupported
            // version, which is only reported and still returns true.
            if (!version.HasValue)
            {
                this.MachineSignalForwarded = false;
                return false;
            }
            if (version.Value == 1)
            {
                foreach (XElement element in node.Elements())
                {
                    StorageName result;
                    // Element names are matched case-sensitively against StorageName member names;
                    // unknown names are warned about and skipped.
                    if (!Enum.TryParse<StorageName>(element.Name.LocalName, out result))
                    {
                        EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                    }
                    else if (result == StorageName.KnittingElementStateData)
                    {
                        // A failing base load aborts the whole load at once, so later child
                        // elements are not visited.
                        if (!base.Load(element))
                        {
                            this.MachineSignalForwarded = false;
                            return false;
                        }
                    }
                    else
                    {
                        // A recognised name other than KnittingElementStateData, such as a Version
                        // element, is reported as unexpected and the load continues.
                        TCY.J(node.Name.LocalName, element.Name.LocalName, ErrorType.UnexpectedElement, false);
                    }
                }
            }
            else
                TCY.J(node.Name.LocalName, "SchemaVersion", ErrorType.UnsupportedSchemaVersion, false);
            this.MachineSignalForwarded = false;
            return true;
        }

        protected override string SanityCheckDesign
        {
            // Concatenating with empty strings turns a null result from KHT.J into an empty string
            // instead of null.
            get => "" + KHT.J(OHB.WH(this)) + "";
        }

        private enum StorageName
        {
            /// <summary>
            /// This member's name is the child element name written by Save and matched by Load, so
            /// renaming it breaks reading existing files.
            /// </summary>
            KnittingElementStateData = 0,
            Version = 1,
        }
    }
}
