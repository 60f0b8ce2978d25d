/*
 * Holds yarn carrier stagger settings: one integer (ydf) plus a list of LID entries, one per track
 * 0 to 4, each with normal, clamp and Kaw left/right values. It can be filled from a machine
 * database row or from XML. Every public change goes through RecordChange, so the transaction
 * manager can log it, then raises DataChanged and sets HasClientData. Process replays those logged
 * changes for undo and redo by calling the same setters. Save writes anything only after
 * HasClientData has become true, so values taken only from the database are not stored in the
 * pattern file.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.DataContracts.Machine.Advanced;

namespace Lanvemex.Vision.Machine
{
    /// <summary>
    /// Yarn carrier stagger
    /// </summary>
    internal sealed class YcStagger : Lanvemex.Components.Data.PatternData.Machine.IMcAttribYcStagger, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.Components.Data.PatternData.IDataContractRef
    {

        /// <summary>
        /// Filled only by the database constructor, side by side with data.
        /// </summary>
        private sealed class DatabaseData
        {
            public List<LID> ycStaggerList = new List<LID>();
        }
        private readonly YcStagger.DatabaseData databaseData = new YcStagger.DatabaseData();

        /// <summary>
        /// The working values that the getters, setters, Save and Load read and change.
        /// </summary>
        internal sealed class Data
        {
            public int ydf;

            public List<LID> ycStaggerList = new List<LID>();
        }

        private readonly YcStagger.Data data = new YcStagger.Data();

        /// <summary>
        /// Member names double as XML names: a0 is the ydf attribute, v the schema version
        /// attribute, and n0 the child element name used for each LID entry.
        /// </summary>
        private enum XmlKey
        {
            a0,
            n0,
            v
        }

        private readonly Lanvemex.Components.Infrastructure.WeakEvent dataChanged = new Lanvemex.Components.Infrastructure.WeakEvent();

        /// <summary>
        /// Becomes true once any value is set through a setter or loaded from XML. Save writes
        /// nothing while it is false.
        /// </summary>
        private bool hasClientData;

        public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>> DataChanged
        {
            add
            {
                this.dataChanged.Add(value);
            }
            remove
            {
                this.dataChanged.Remove(value);
            }
        }

        public int YDF
        {
            get
            {
                return this.data.ydf;
            }
            set
            {
                // An equal value is ignored only once client data exists. The first assignment is
                // always recorded and marks client data, even if the value is unchanged.
                if (this.HasClientData &&
                    this.data.ydf == value)
                {
                    return;
                }
                // The change is recorded and the event raised before the field is assigned, then
                // HasClientData is set, which may record and raise a second, separate change.
                this.RecordChange(this.data.ydf, value, 
                    Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YDF);
                this.dataChanged.FireEvent(this, new System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>(Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YDF));
                this.data.ydf = value;
                this.HasClientData = true;
            }
        }

        private bool HasClientData
        {
            get
            {
                return this.hasClientData;
            }
            set
            {
                // A no-op when the flag already has this value, so repeated setter calls do not
                // log or raise duplicate HasClientData changes.
                if (this.hasClientData == value)
                {
                    return;
                }
                this.RecordChange(this.hasClientData, value, 
                    Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.HasClientData);
                this.dataChanged.FireEvent(this, new System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>(Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.HasClientData));
                this.hasClientData = value;
            }
        }

        /// <summary>
        /// Starts with an empty stagger list, so the Get and Set methods throw from First until
        /// Load has added an entry for the requested track.
        /// </summary>
        public YcStagger()
        {
        }

        /// <summary>
        /// Reads the YcStagger row for the given group setting and builds five track entries from
        /// its columns. It assigns fields directly, so nothing is recorded and HasClientData stays
        /// false.
        /// </summary>
        public YcStagger(Lanvemex.Components.Data.PatternData.Machine.MachineDataBase db, int setting)
        {
            string cmd = "select * from YcStagger where YarnCarrierGroupSetting=" + setting;
            IEnumerable<Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord> enumerable = db.Execute(cmd);
            // Exactly one matching row is required: both zero rows and several rows raise the same
            // ArgumentException.
            if (enumerable.Count<Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord>() != 1)
            {
                throw new System.ArgumentException("No YarnCarrierGroupSetting with ID " + setting + ".");
            }
            Lanvemex.Components.Data.PatternData.Machine.DatabaseRecord databaseRecord = enumerable.First();
            this.data.ydf = databaseRecord.GetInt("FeederNo");
            // Tracks 0 to 4 inclusive give five entries. For example, with i = 3 the entry reads
            // CarrierLeft3, CarrierRight3, ClampLeft3, ClampRight3, KnockOverLeft3 and
            // KnockOverRight3.
            for (int i = 0; i <= 4; i++)
            {
                LID newItem = new LID();
                newItem.TrackNumber = i;
                newItem.NormalLeft = databaseRecord.GetInt("CarrierLeft" + i);
                newItem.NormalRight = databaseRecord.GetInt("CarrierRight" + i);
                newItem.ClampLeft = databaseRecord.GetInt("ClampLeft" + i);
                newItem.ClampRight = databaseRecord.GetInt("ClampRight" + i);
                newItem.KawLeft = databaseRecord.GetInt("KnockOverLeft" + i);
                newItem.KawRight = databaseRecord.GetInt("KnockOverRight" + i);
                LID item = newItem;
                this.databaseData.ycStaggerList.Add(item);
                this.data.ycStaggerList.Add(item);
            }
        }

        /// <summary>
        /// Returns the normal left/right values for a track. The entry is found by TrackNumber, not
        /// by its position in the list, because Load can reorder the list.
        /// </summary>
        public void GetStagger(int track, out int left, out int right)
        {
            // Only tracks 0 to 4 are accepted, matching the five entries built from the database.
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            left = item.NormalLeft;
            right = item.NormalRight;
        }

        /// <summary>
        /// Records the change, raises DataChanged, updates the track's normal values and marks
        /// client data. Undo and redo reach this same method through Process.
        /// </summary>
        public void SetStagger(int track, int left, int right)
        {
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            // A (track, left, right) tuple is logged, so Process can later pass it straight back
            // into SetStagger.
            this.RecordChange(new System.Tuple<int, int, int>(track, left, right), new System.Tuple<int, int, int>(track, item.NormalLeft, item.NormalRight), 
                Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStagger);
            this.dataChanged.FireEvent(this, new System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>(Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStagger));
            item.NormalLeft = left;
            item.NormalRight = right;
            this.HasClientData = true;
        }

        /// <summary>
        /// Same lookup as GetStagger, but returns the clamp values.
        /// </summary>
        public void GetStaggerClamp(int track, out int left, out int right)
        {
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            left = item.ClampLeft;
            right = item.ClampRight;
        }

        /// <summary>
        /// Same sequence as SetStagger, applied to the clamp values and logged under
        /// YcStaggerClamp.
        /// </summary>
        public void SetStaggerClamp(int track, int left, int right)
        {
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            this.RecordChange(new System.Tuple<int, int, int>(track, left, right), new System.Tuple<int, int, int>(track, item.ClampLeft, item.ClampRight), 
                Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerClamp);
            this.dataChanged.FireEvent(this, new System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>(Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerClamp));
            item.ClampLeft = left;
            item.ClampRight = right;
            this.HasClientData = true;
        }

        /// <summary>
        /// Same lookup as GetStagger, but returns the Kaw values.
        /// </summary>
        public void GetStaggerKaw(int track, out int left, out int right)
        {
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            left = item.KawLeft;
            right = item.KawRight;
        }

        /// <summary>
        /// Same sequence as SetStagger, applied to the Kaw values and logged under YcStaggerKaw.
        /// </summary>
        public void SetStaggerKaw(int track, int left, int right)
        {
            if (track < 0 || track > 4)
            {
                throw new System.ArgumentOutOfRangeException("Track " + track + " is not supported.");
            }
            LID item = this.data.ycStaggerList.First((LID k) => k.TrackNumber == track);
            this.RecordChange(new System.Tuple<int, int, int>(track, left, right), new System.Tuple<int, int, int>(track, item.KawLeft, item.KawRight), 
                Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerKaw);
            this.dataChanged.FireEvent(this, new System.EventArgs<Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties>(Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerKaw));
            item.KawLeft = left;
            item.KawRight = right;
            this.HasClientData = true;
        }

        /// <summary>
        /// Replays a logged change. Redo applies NewValue and Undo applies OldValue, and any other
        /// ProcessType does nothing.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef,
            Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            // Tasks whose Property is not a YcStaggerProperties value belong to another object and
            // are ignored.
            Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties? property = dataTaskRef.Property as Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties?;
            if (property == null)
            {
                return;
            }
            if (processType == Lanvemex.Components.Data.PatternData.ProcessType.Redo)
            {
                switch (property.Value)
                {
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.HasClientData:
                    // Values are applied through the public setters, so the usual recording, event
                    // and HasClientData steps run again.
                    this.HasClientData = ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).NewValue;
                    return;
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YDF:
                    this.YDF = ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).NewValue;
                    return;
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStagger:
                {
                    System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).NewValue;
                    this.SetStagger(values.Item1, values.Item2, values.Item3);
                    return;
                }
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerClamp:
                {
                    System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).NewValue;
                    this.SetStaggerClamp(values.Item1, values.Item2, values.Item3);
                    return;
                }
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerKaw:
                {
                	System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).NewValue;
                    this.SetStaggerKaw(values.Item1, values.Item2, values.Item3);
                    return;
                }
                default:
					// A property with no case here raises ArgumentOutOfRangeException, not being
					// dropped silently.
					throw new System.ArgumentOutOfRangeException();
                }
            }
            if (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo)
            {
                switch (property.Value)
                {
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.HasClientData:
                    this.HasClientData = ((Lanvemex.Components.Data.IDataTaskRef<bool>)dataTaskRef).OldValue;
                    return;
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YDF:
                    this.YDF = ((Lanvemex.Components.Data.IDataTaskRef<int>)dataTaskRef).OldValue;
                    return;
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStagger:
                {
                    System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).OldValue;
                    this.SetStagger(values.Item1, values.Item2, values.Item3);
                    return;
                }
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerClamp:
                {
                    System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).OldValue;
                    this.SetStaggerClamp(values.Item1, values.Item2, values.Item3);
                    return;
                }
                case Lanvemex.Components.Data.PatternData.Machine.YcStaggerProperties.YcStaggerKaw:
                {
                	System.Tuple<int, int, int> values = ((Lanvemex.Components.Data.IDataTaskRef<System.Tuple<int, int, int>>)dataTaskRef).OldValue;
                    this.SetStaggerKaw(values.Item1, values.Item2, values.Item3);
                    return;
                }
                default:
					throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Hands the change to the shared transaction manager. With no manager instance nothing is
        /// recorded, though the caller still applies the change.
        /// </summary>
        protected void RecordChange<T>(T oldValue, T newValue, System.Enum target)
        {
            Lanvemex.Components.Data.ITransactionManager instance = TransactionManager.Instance;
            if (instance == null)
            {
                return;
            }
            instance.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, target);
        }

        /// <summary>
        /// Under Version2 it writes the version and ydf as attributes plus one n0 child per list
        /// entry, but only once HasClientData is true. Otherwise it returns null unless targetNode
        /// already carries content.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
		{
			int version = schema.GetVersion(A.UOV.Machine);
			if (version == Lanvemex.Components.Data.StorageSchemaVersion.Version1)
			{
				return null;
			}
			if (version != Lanvemex.Components.Data.StorageSchemaVersion.Version2)
			{
				throw new System.NotSupportedException(string.Concat(new object[]
				{
                    this.GetType().Name,
					"class only supports storage schema version ",
					Lanvemex.Components.Data.StorageSchemaVersion.Version2,
					", not version ",
					version
				}));
			}
            // The backing field is read directly, so Save never records a change.
            if (this.hasClientData)
            {
                targetNode.SetAttributeValue(YcStagger.XmlKey.v.ToString(), version);
                targetNode.SetAttributeValue(YcStagger.XmlKey.a0.ToString(), this.data.ydf);
                using (List<LID>.Enumerator enumerator = this.data.ycStaggerList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        LID current = enumerator.Current;
                        // Entries are written in their current list order. Each LID serialises
                        // itself into a fresh n0 element.
                        targetNode.Add(current.Save(schema, new System.Xml.Linq.XElement(YcStagger.XmlKey.n0.ToString())));
                    }
                }
            }
			if (!targetNode.HasAttributes && !targetNode.HasElements)
			{
				return null;
			}
            return targetNode;
		}

		/// <summary>
		/// Applies the a0 attribute, then replaces list entries from n0 children. Returns false
		/// only when a child LID fails to load. Missing or unsupported versions return true with
		/// nothing applied.
		/// </summary>
		public bool Load(System.Xml.Linq.XElement node)
		{
			System.Nullable<int> num = node.ReadVersion(
                YcStagger.XmlKey.v);
			if (num == null)
			{
				return true;
			}
			int value = num.Value;
			if (value == Lanvemex.Components.Data.StorageSchemaVersion.Version2)
			{
				foreach (System.Xml.Linq.XAttribute attribute in node.Attributes())
				{
					YcStagger.XmlKey a;
					if (!System.Enum.TryParse<YcStagger.XmlKey>(attribute.Name.LocalName, out a))
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
						continue;
					}
					// ydf goes through the YDF property, so a loaded value is recorded, raises
					// DataChanged and sets HasClientData.
					if (a == YcStagger.XmlKey.a0)
					{
						int ydf;
						if (!int.TryParse(attribute.Value, out ydf))
						{
							FileReport.AddError(node.Name.LocalName, a.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll);
						}
						else
						{
							this.YDF = ydf;
						}
					}
					else
					{
						// v was already read, and any other recognised name such as n0 is not
						// valid as an attribute and is reported as skipped.
						if (a != YcStagger.XmlKey.v)
						{
							FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
							continue;
						}
					}
				}
				// Child elements are read after all attributes, so a0 is applied even if a later
				// child fails.
				using (System.Collections.Generic.IEnumerator<System.Xml.Linq.XElement> enumerator2 = node.Elements().GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						System.Xml.Linq.XElement current = enumerator2.Current;
						YcStagger.XmlKey b;
						if (!System.Enum.TryParse<YcStagger.XmlKey>(current.Name.LocalName, out b))
						{
							FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
						}
						else
						{
							if (b != YcStagger.XmlKey.n0)
							{
								FileReport.AddWarning(node.Name.LocalName, b.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
							}
							else
							{
								LID item = new LID();
								if (!item.Load(current))
								{
									// Loading stops at the first LID that fails. Attributes and
									// entries applied earlier stay in place.
									return false;
								}
								// An entry replaces any existing one with the same TrackNumber and
								// moves to the end. For example, tracks 0,1,2,3,4 plus a loaded
								// track 2 become 0,1,3,4,2.
								this.data.ycStaggerList.RemoveAll(k => k.TrackNumber == item.TrackNumber);
								this.data.ycStaggerList.Add(item);
								// The field is set directly, so loading entries marks client data
								// without recording a change or raising an event.
								this.hasClientData = true;
							}
						}
					}
					return true;
				}
			}
			// Reached only when the version is not Version2. It reports an error and still returns
			// true, leaving all values unchanged.
			FileReport.AddError(node.Name.LocalName, 
                "Version", 
                Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Yes | Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll, true);
			return true;
		}
	}
}
