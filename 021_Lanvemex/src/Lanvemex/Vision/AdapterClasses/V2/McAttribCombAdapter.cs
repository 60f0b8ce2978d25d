/*
 * Holds whether a machine's comb is enabled. The database constructor copies one CombConfig row's
 * availability, type and check flag, and the user may toggle IsEnabled only when the comb is
 * available. Each toggle is recorded with the transaction manager, announced on the weak
 * DataChanged event and sets the Changed flag, which is recorded and announced the same way;
 * Process replays recorded values for undo and redo. Save writes the enabled flag once Changed is
 * set, and Load reads it back through the same setter.
 */
#nullable enable
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.AdapterClasses.V2
{
	internal sealed class McAttribCombAdapter : IMcAttribComb, IDataContract, IDataContractRef
	{
		/// <summary>
		/// Machine-side values are set only in the database constructor; with the parameterless
		/// constructor they keep their defaults, so the comb counts as unavailable.
		/// </summary>
		internal sealed class MachineConfig
		{
			private bool available;

			private CombType type;

			private bool checkValue;

			public bool isAvailable
			{
				get
				{
					return available;
				}
				set
				{
					available = value;
				}
			}

			public CombType typeId
			{
				get
				{
					return type;
				}
				set
				{
					type = value;
				}
			}

			public bool check
			{
				get
				{
					return checkValue;
				}
				set
				{
					checkValue = value;
				}
			}
		}

		internal sealed class UserConfig
		{
			public bool isEnabled;
		}

		private enum StorageKey
		{
			a0,
			v
		}

		private bool isChanged;

		private readonly MachineConfig machineConfig = new MachineConfig();

		private readonly UserConfig userConfig = new UserConfig();

		private readonly WeakEvent dataChanged = new WeakEvent();

		public McAttribCombAdapter()
		{
		}

		/// <summary>
		/// Throws ArgumentException unless exactly one CombConfig row has the given Number.
		/// </summary>
		public McAttribCombAdapter(MachineDataBase machineDataBase, int number)
		{
			string queryString = "select * from CombConfig where Number=" + number;
			System.Collections.Generic.IEnumerable<DatabaseRecord> records = machineDataBase.Execute(queryString);
			if (!records.Any())
			{
				throw new ArgumentException("Error creating clamp config from machine definition, number:" + number);
			}
			if (records.Count() > 1)
			{
				throw new ArgumentException("Error creating clamp config from machine definition, number: " + number + " more than one element with same number");
			}
			machineConfig.isAvailable = records.First().GetBool("IsAvailable");
			machineConfig.typeId = (CombType)records.First().GetInt("TypeId");
			machineConfig.check = records.First().GetBool("Check");
			// A comb starts enabled exactly when the machine offers it.
			userConfig.isEnabled = machineConfig.isAvailable;
		}

		public event EventHandler<EventArgs<CombProperties>>? DataChanged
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

		public bool IsAvailable => machineConfig.isAvailable;

		public bool IsEnabled
		{
			get
			{
				return userConfig.isEnabled;
			}
			set
			{
				// On an unavailable comb every assignment, including undo, redo and Load, is
				// ignored and Changed stays false.
				if (!machineConfig.isAvailable)
				{
					return;
				}
				// While Changed is false even assigning the current value records a task, fires
				// the event and sets Changed, so the value is saved afterwards.
				bool flag = isChanged;
				if (flag)
				{
					if (userConfig.isEnabled == value)
					{
						return;
					}
				}
				AddDataTask(userConfig.isEnabled, value, CombProperties.IsEnabled);
				WeakEvent handler = dataChanged;
				object[] args = new object[2] { this, new EventArgs<CombProperties>(CombProperties.IsEnabled) };
				handler.FireEvent(args);
				// The event has already fired, so a handler reading IsEnabled during it gets the
				// previous value.
				userConfig.isEnabled = value;
				Changed = true;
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
				if (isChanged != value)
				{
					AddDataTask(isChanged, value, CombProperties.HasClientData);
					WeakEvent handler = dataChanged;
					object[] args = new object[2] { this, new EventArgs<CombProperties>(CombProperties.HasClientData) };
					handler.FireEvent(args);
					isChanged = value;
				}
			}
		}

		public CombType TypeId => machineConfig.typeId;

		public bool Check => machineConfig.check;

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			CombProperties? propertyId = dataTaskRef.Property as CombProperties?;
			// Properties that are not CombProperties are ignored; Redo applies the new value, any
			// other process type the old one.
			if (propertyId.HasValue)
			{
				switch (propertyId.GetValueOrDefault())
				{
				case CombProperties.HasClientData:
					Changed = ((processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue);
					break;
				case CombProperties.IsEnabled:
					IsEnabled = ((processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue);
					break;
				default:
					throw new ArgumentOutOfRangeException();
				}
			}
		}

		protected void AddDataTask<T>(T oldValue, T newValue, Enum propertyId)
		{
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
				if (Changed)
				{
					targetNode.SetAttributeValue(StorageKey.v.ToString(), version);
					// XElement writes the bool as true or false, and bool.TryParse in Load accepts
					// either case, so the value round-trips.
					targetNode.SetAttributeValue(StorageKey.a0.ToString(), userConfig.isEnabled);
				}
				// The node is returned if it has any attributes or elements, including ones it had
				// before the call; otherwise null.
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
			XAttribute xAttribute = node.Attribute(StorageKey.v.ToString());
			if (xAttribute == null)
			{
				return true;
			}
			// A version other than 2 is reported as an error, but Load still returns true and
			// keeps the defaults.
			switch ((int)xAttribute)
			{
			default:
				FileReport.AddError(node.Name.ToString(), "Version", ErrorType.UnsupportedVersion, true);
				break;
			case 2:
				foreach (XAttribute item in node.Attributes())
				{
					// Attribute names match case-sensitively; names outside StorageKey are warned
					// about as unknown attributes.
					if (!Enum.TryParse<StorageKey>(item.Name.ToString(), out var result))
					{
						FileReport.AddWarning(node.Name.ToString(), item.Name.ToString(), WarningType.UnknownAttribute);
					}
					else
					{
						switch (result)
						{
						default:
							FileReport.AddWarning(node.Name.ToString(), item.Name.ToString(), WarningType.UnknownNode);
							break;
						case StorageKey.v:
							break;
						case StorageKey.a0:
							// An unparsable flag is reported and skipped while the loop goes on;
							// this Load returns true in every case.
							if (!bool.TryParse(item.Value, out var value))
							{
								FileReport.AddError(node.Name.ToString(), result.ToString(), ErrorType.InvalidValue, true);
							}
							else
							{
								// Going through the setter means a file value is dropped when the
								// comb is unavailable; child elements of the node are not read.
								IsEnabled = value;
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
