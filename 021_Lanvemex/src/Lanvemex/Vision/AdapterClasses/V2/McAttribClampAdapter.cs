/*
 * Holds a machine's clamp setup. The database constructor loads one ClampConfig row and every row
 * of its clamp type, and the user can then pick one of those through UsedConfigId. Each user
 * change is recorded with the transaction manager, announced on the weak DataChanged event and
 * sets the Changed flag, which is recorded and announced the same way. Process replays recorded
 * values for undo and redo. Save writes the chosen id and item only once Changed is set, and Load
 * reads them back.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.AdapterClasses.V2
{
	internal sealed class McAttribClampAdapter : IMcAttribClamp, IDataContractRef, IDataContract
	{
		internal sealed class UserConfig
		{
			/// <summary>
			/// Starts at 0; the database constructor sets it to the row's Number, and afterwards
			/// only the UsedConfigId setter writes it.
			/// </summary>
			public int usedConfigId = 0;
		}

		internal sealed class MachineConfig
		{
			public int configId;
			public bool isClampDelay;
			public List<IMcAttribClampItem> possibleConfigurations = new List<IMcAttribClampItem>();
		}

		private enum StorageKey
		{
			a0,
			n0,
			v
		}

		private bool isChanged;

		private readonly MachineConfig machineConfig = new MachineConfig();

		private readonly UserConfig userConfig = new UserConfig();

		private readonly WeakEvent dataChanged = new WeakEvent();

		public McAttribClampAdapter()
		{
		}

		/// <summary>
		/// Throws ArgumentException unless exactly one ClampConfig row has the given Number, or
		/// when no row lists its ClampTypeId in PossibleConfigs.
		/// </summary>
		public McAttribClampAdapter(MachineDataBase machineDataBase, int number)
		{
			string queryString = "SELECT * FROM ClampConfig WHERE Number=" + number;
			IEnumerable<DatabaseRecord> records = machineDataBase.Execute(queryString);
			if (!records.Any())
			{
				throw new ArgumentException("Error creating clamp config from machine definition, number:" + number);
			}
			if (records.Count() > 1)
			{
				throw new ArgumentException("Error creating clamp config from machine definition, number: " + number + " more than one element with same number");
			}
			int clampTypeId = records.First().GetInt("ClampTypeId");
			int configId = records.First().GetInt("Number");
			// The alternatives are rows whose PossibleConfigs equals the clamp type id; for
			// example a row with ClampTypeId 3 pulls in every row with PossibleConfigs=3.
			string typeQueryString = "SELECT * FROM ClampConfig WHERE PossibleConfigs=" + clampTypeId;
			IEnumerable<DatabaseRecord> typeRecords = machineDataBase.Execute(typeQueryString);
			if (!typeRecords.Any())
			{
				throw new ArgumentException("Error creating clamp config possible configurations from machine definition, ClampTypeId:" + clampTypeId);
			}
			foreach (int possibleNumber in typeRecords.Select((DatabaseRecord x) => x.GetInt("Number")).ToList())
			{
				string numberQueryString = "SELECT * FROM ClampConfig WHERE Number=" + possibleNumber;
				IEnumerable<DatabaseRecord> configRecords = machineDataBase.Execute(numberQueryString);
				// Each candidate is looked up again by its Number, and any whose Number matches
				// zero or several rows is skipped rather than failing, so the list can be shorter
				// than typeRecords.
				if (configRecords.Count() != 1)
				{
					continue;
				}
				DatabaseRecord databaseRecord = configRecords.First();
				McAttribClampItem clampItem = new McAttribClampItem();
				clampItem.Number = databaseRecord.GetInt("Number");
				clampItem.ClampLengthSide = databaseRecord.GetDouble("ClampLengthSide");
				clampItem.ClampLengthLower = databaseRecord.GetDouble("ClampLengthLower");
				clampItem.ClampLengthUpper = databaseRecord.GetDouble("ClampLengthUpper");
				clampItem.ClampFlagLength = databaseRecord.GetDouble("ClampFlagLength");
				clampItem.ClampYposMin = databaseRecord.GetDouble("ClampYposMin");
				clampItem.ClampYposMax = databaseRecord.GetDouble("ClampYposMax");
				clampItem.StrokeClampType = (StrokeClampType)databaseRecord.GetInt("StrokeClampType");
				clampItem.WithFlag = databaseRecord.GetBool("WithFlag");
				clampItem.ClampY0 = databaseRecord.GetDouble("ClampY0");
				clampItem.XPos1Landscape = databaseRecord.GetDouble("XPos1Landscape");
				clampItem.XPos2Landscape = databaseRecord.GetDouble("XPos2Landscape");
				clampItem.XPos3Landscape = databaseRecord.GetDouble("XPos3Landscape");
				clampItem.ClampTypeId = databaseRecord.GetInt("ClampTypeId");
				clampItem.OriginalNumber = databaseRecord.GetInt("OriginalNumber");
				IMcAttribClampItem value = clampItem;
				machineConfig.possibleConfigurations.Add(value);
			}
			// UsedConfigId starts equal to the machine configId, so before any user change both
			// ids pick the same item.
			machineConfig.configId = configId;
			machineConfig.isClampDelay = records.First().GetBool("IsClampDelay");
			userConfig.usedConfigId = configId;
		}

		public event EventHandler<EventArgs<ClampProperties>>? DataChanged
		{
			add
			{
				dataChanged.Add(value);
			}
			remove
			{
				dataChanged.Remove(value);
			}
		}

		public int UsedConfigId
		{
			get
			{
				return userConfig.usedConfigId;
			}
			set
			{
				// Ids not found among the possible configurations are dropped silently, with no
				// task, event or change.
				if (machineConfig.possibleConfigurations == null || !machineConfig.possibleConfigurations.Any((IMcAttribClampItem x) => x.ConfigID == value))
				{
					return;
				}
				// The equality shortcut applies only after a change; while Changed is false,
				// assigning the current id still records a task, fires the event and sets Changed.
				bool flag = isChanged;
				if (flag)
				{
					if (userConfig.usedConfigId == value)
					{
						return;
					}
				}
				AddDataTask(userConfig.usedConfigId, value, ClampProperties.UsedConfigId);
				// The event fires before the field is assigned, so a handler reading UsedConfigId
				// during it gets the previous id.
				WeakEvent handler = dataChanged;
				object[] args = new object[2] { this, new EventArgs<ClampProperties>(ClampProperties.UsedConfigId) };
				handler.FireEvent(args);
				userConfig.usedConfigId = value;
				Changed = true;
			}
		}

		public IMcAttribClampItem UsedConfig
		{
			get
			{
				bool flag = isChanged;
				// Until Changed is set the machine configId is used; First throws
				// InvalidOperationException when no item matches, as with the parameterless
				// constructor, whose list is empty.
				int clampConfigId = ((!flag) ? machineConfig.configId : userConfig.usedConfigId);
				return machineConfig.possibleConfigurations.First((IMcAttribClampItem x) => x.ConfigID == clampConfigId);
			}
		}

		private bool Changed
		{
			get
			{
				return isChanged;
			}
			set
			{
				// Only an actual transition is recorded and announced, with the old flag as the
				// undo value.
				if (isChanged != value)
				{
					AddDataTask(isChanged, value, ClampProperties.HasClientData);
					WeakEvent handler = dataChanged;
					object[] args = new object[2] { this, new EventArgs<ClampProperties>(ClampProperties.HasClientData) };
					handler.FireEvent(args);
					isChanged = value;
				}
			}
		}

		public bool IsClampDelay => machineConfig.isClampDelay;

		public IEnumerable<IMcAttribClampItem> PossibleConfigurations => machineConfig.possibleConfigurations.AsEnumerable();

		/// <summary>
		/// Every item is cast to McAttribClampItem; an empty list gives false.
		/// </summary>
		public bool IsClampPossible => PossibleConfigurations.Any((IMcAttribClampItem a) => ((McAttribClampItem)a).ClampTypeId != 0);

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Tasks whose Property is not a ClampProperties value are ignored; an unlisted
			// ClampProperties value throws.
			ClampProperties? propertyId = dataTaskRef.Property as ClampProperties?;
			if (!propertyId.HasValue)
			{
				return;
			}
			switch (propertyId.GetValueOrDefault())
			{
			case ClampProperties.HasClientData:
				// Redo applies the recorded new value and any other process type the old one,
				// through the setters so the events fire again.
				Changed = ((processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue);
				break;
			case ClampProperties.UsedConfigId:
				UsedConfigId = ((processType == ProcessType.Redo) ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue);
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		protected void AddDataTask<T>(T oldValue, T newValue, Enum propertyId)
		{
			// With no transaction manager instance the change is applied without being recorded.
			ITransactionManager instance = TransactionManager.Instance;
			if (instance != null)
			{
				instance.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, propertyId);
			}
		}

		public XElement? Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(A.UOV.Machine);
			switch (version)
			{
			default:
				throw new NotSupportedException($"Unsupported schema version '{this.GetType().Name}':'{version}'!");
			case 2:
				// With nothing changed nothing is added, so a target node that arrived empty
				// yields null.
				if (Changed)
				{
					targetNode.SetAttributeValue(StorageKey.v.ToString(), version);
					targetNode.SetAttributeValue(StorageKey.a0.ToString(), UsedConfigId);
					targetNode.Add(((McAttribClampItem)UsedConfig).Save(schema, StorageKey.n0.ToString()));
				}
				if (targetNode.HasAttributes || targetNode.HasElements)
				{
					return targetNode;
				}
				break;
			case 0:
				break;
			}
			return null;
		}

		public bool Load(XElement node)
		{
			// A node without the version attribute loads successfully and leaves the machine
			// defaults.
			XAttribute xAttribute = node.Attribute(StorageKey.v.ToString());
			if (xAttribute == null)
			{
				return true;
			}
			switch ((int)xAttribute)
			{
			default:
				// An unsupported version is reported, but Load still returns true.
				FileReport.AddError(node.Name.ToString(), "Version", ErrorType.UnsupportedVersion, true);
				break;
			case 2:
				foreach (XAttribute item in node.Attributes())
				{
					// Attribute names match ignoring case; names outside StorageKey are skipped
					// without a warning.
					if (Enum.TryParse<StorageKey>(item.Name.ToString(), ignoreCase: true, out var result))
					{
						switch (result)
						{
						default:
							FileReport.AddWarning(node.Name.ToString(), item.Name.ToString(), WarningType.UnknownNode);
							break;
						case StorageKey.v:
							break;
						case StorageKey.a0:
							if (!int.TryParse(item.Value, out var value))
							{
								FileReport.AddError(node.Name.ToString(), item.Name.ToString(), ErrorType.InvalidValue, true);
								return false;
							}
							// The setter may drop an id that is not among the possible
							// configurations, yet isChanged is still forced to true, so UsedConfig
							// then resolves the unchanged usedConfigId.
							UsedConfigId = value;
							isChanged = true;
							break;
						}
					}
				}
				// Elements are read after all attributes so that UsedConfig already reflects the
				// loaded id; element names match case-sensitively.
				foreach (XElement item2 in node.Elements())
				{
					if (!Enum.TryParse<StorageKey>(item2.Name.ToString(), out var result2))
					{
						FileReport.AddWarning(node.Name.ToString(), item2.Name.ToString(), WarningType.UnknownNode);
					}
					else
					{
						switch (result2)
						{
						default:
							FileReport.AddWarning(node.Name.ToString(), result2.ToString(), WarningType.UnknownNode);
							break;
						case StorageKey.n0:
							// The child element is loaded into the chosen item object held in the
							// possible configurations list, and a failure there aborts the whole
							// load.
							if (!((McAttribClampItem)UsedConfig).Load(item2))
							{
								return false;
							}
							break;
						}
					}
				}
				break;
			}
			return true;
		}
	}
}
