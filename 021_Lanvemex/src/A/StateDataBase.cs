using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        /// <summary>
        /// The numeric values identify sub-node kinds. Reordering or renumbering them changes any
        /// value that depends on these numbers.
        /// </summary>
        internal enum SubNodeKind
        {
            Regions = 0,
            AssociatedEndRow = 1,
            AssociatedStartRow = 2,
            Rows = 3,
            Columns = 4,
            Range = 5,
            Order = 6,
            AddRow = 7,
            DropNeedle = 8,
            RemoveRange = 9,
            RemoveRows = 10,
        }

        /// <summary>
        /// The child elements of a saved state, by their names: the meta data, a comment, the
        /// default control data, the default needle data, a row, a column and a region (Load
        /// matches the names, Save writes them).
        /// </summary>
        private enum XKD
        {
            n0 = 0,
            n1 = 1,
            n2 = 2,
            n3 = 3,
            n4 = 4,
            n5 = 5,
            n6 = 6,
        }
        /// <summary>
        /// The file, in a working folder, that SaveTemporary writes the calculated state to and
        /// LoadTemporary reads back.
        /// </summary>
        private const string CalculatedDataFilename = "CalculatedState.xml";
        /// <summary>
        /// Whether the rows' visual numbers are kept up to date after each change (Enable- and
        /// DisableUpdateRowNumbers switch it; on from the start).
        /// </summary>
        private bool CH = true;
        private enum Dimension
        {
            w = 0,
            h = 1,
            v = 2,
        }

        /// <summary>
        /// The first parameter of a region's undo record: whether the region was created at the
        /// end of the list or inserted at an index (which the record holds next).
        /// </summary>
        private enum AddRegionTaskArgs
        {
            Create = 0,
            Insert = 1,
        }

        private enum NodeLevel
        {
            Level0 = 0,
            Level1 = 1,
            Level2 = 2,
            Level3 = 3,
            Level4 = 4,
            Level5 = 5,
            Level6 = 6,
        }

        /// <summary>
        /// The region filters of the state's undo and redo (StateDataBase.ThumbnailsAndUndo, StateDataBase.RedoAndClosures): each matches the region
        /// whose id is the one the record names (the region, the new id it took, the old id).
        /// </summary>
        internal sealed class AGD
        {
            public Guid regionId;

            internal bool J(IRegionDataBase region)
            {
                return region.Id == regionId;
            }
        }

        internal sealed class VGD
        {
            public Guid newRegionId;

            internal bool J(IRegionDataBase region)
            {
                return region.Id == newRegionId;
            }
        }

        private sealed class DGD
        {
            public Guid regionId;

            internal bool J(IRegionDataBase region)
            {
                return region.Id == regionId;
            }
        }

        private sealed class JGD
        {
            public Guid oldregionId;

            internal bool J(IRegionDataBase region)
            {
                return region.Id == oldregionId;
            }
        }
        /// <summary>
        /// Whether the state copies the values set on its rows (the rows then hand out its
        /// defaults as they are): while its changes are recorded for undo, so that a recorded
        /// value is never changed through the row.
        /// </summary>
        public bool CopyOnSet => this.IsUndoAbility;

        /// <summary>
        /// The way the pattern is worked; a row removal is recorded for undo only in Hand or
        /// Search mode (StateDataBase.Removal's RemoveRows). Nothing sets it yet, so it keeps Hand.
        /// </summary>
        public PatternMode PatternMode { get; set; }

        /// <summary>
        /// The state in its own file in the working directory, as the design region saves and loads its
        /// technic and expanded states: the file is named by <see cref="StateFileName"/>.
        /// </summary>
        public void Save(IStorageSchema schema, string workingDirectory)
        {
            XElement node = Save(schema, new XElement(StateKind.ToString()));
            node?.Save(StateFileName(workingDirectory));
        }

        /// <summary>
        /// Loads the state from its own file in the working directory (see Save).
        /// </summary>
        public bool Load(string workingDirectory)
        {
            return Load(XElement.Load(StateFileName(workingDirectory)));
        }

        /// <summary>
        /// The name of the state's own file in the working directory: a region's technic and expanded
        /// states give it, by the region's id between their prefix and the state file suffix.
        /// </summary>
        protected virtual string StateFileName(string workingDirectory)
        {
            return null;
        }

        /// <summary>
        /// The version of the file the state was last loaded from (FileSchema.UnknownVersion when
        /// none was, or its load failed).
        /// </summary>
        protected int mFileVersion = FileSchema.UnknownVersion;

        /// <summary>
        /// Called before a region is removed; the removal goes on only when it gives true. The
        /// state base refuses none.
        /// </summary>
        protected virtual bool OnRemovingRegion(Guid regionId)
        {
            return true;
        }

        /// <summary>
        /// Saves the regions into the given node, each as the state's region element (XKD.n6, as
        /// Save writes them), and gives the node back.
        /// </summary>
        protected XElement SaveRegions(IStorageSchema schema, XElement targetNode)
        {
            foreach (IRegionDataBase region in this.lstRegionData)
            {
                targetNode.Add(region.Save(schema, new XElement(XKD.n6.ToString())));
            }

            return targetNode;
        }

        /// <summary>
        /// Loads the regions of the given node in place of the state's: each child element gives a
        /// region made by CreateRegion; false when one fails to load.
        /// </summary>
        protected bool LoadRegions(XElement node)
        {
            this.lstRegionData.Clear();
            foreach (XElement element in node.Elements())
            {
                RegionDataBase region = this.CreateRegion();
                if (!region.Load(element))
                {
                    return false;
                }

                this.lstRegionData.Add(region);
            }

            this.UpdateRegionRowIndexesAndRowRegionIndexes();
            return true;
        }
    }

    /// <summary>The modes the state data's PatternMode takes (named by its one caller).</summary>
    internal enum PatternMode
    {
        Hand,
        Search,
    }
}
