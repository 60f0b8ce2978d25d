/*
 * Holds a machine's setup type and the setup variants the machine supports, and round-trips the
 * chosen type through XML. The database constructor sets the capabilities and an initial type. The
 * Type setter, undo/redo in Process and Load all change state through the properties, which log
 * each change via AddDataTask and raise DataChanged. Save writes only once IsSetupSet is true, so
 * a type that came only from the database is not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

namespace A
{
	internal sealed class McAttribSetup : IMcAttribSetup, IDataContract, IDataContractRef
	{
		public event EventHandler<EventArgs<SetupProperties>> DataChanged
		{
			add { dataChanged.Add(value); }
			remove { dataChanged.Remove(value); }
		}

		bool isSetupSet;

		bool IsSetupSet
		{
			get
			{
				return isSetupSet;
			}
			// Equal values are ignored. Otherwise the change is logged and announced before the
			// field is written, so handlers still read the old flag.
			set
			{
				if (isSetupSet == value)
					return;

				this.AddDataTask(oldValue: isSetupSet, newValue: value, tag: SetupProperties.HasClientData);

				dataChanged.FireEvent(this, new EventArgs<SetupProperties>(SetupProperties.HasClientData));
				isSetupSet = value;
			}
		}

		readonly SetupCapabilities capabilities = new SetupCapabilities();
		readonly SetupData setup = new SetupData();
		readonly WeakEvent dataChanged = new WeakEvent();

		public McAttribSetup()
		{}

		public McAttribSetup(MachineDataBase machineData, int id)
		{
			// Exactly one row must match the id; no rows or several rows raise ArgumentException.
			var predicate = Generator.J(70770) + HFA.Filter(id);

			var enumerable = machineData.QuerySingleTable(predicate);

			if (!(enumerable.Any()))
				throw new ArgumentException(message: HFA.ErrorNotFound(id));

			if (enumerable.Count() > 1)
				throw new ArgumentException(message: HFA.ErrorMultpleInstances(id));

			capabilities.isSetup1 = enumerable.First().GetBool(HFA.Identifier(217));
			capabilities.isSetup2 = enumerable.First().GetBool(HFA.Identifier(218));

			// Setup2 wins when both flags are true, and neither flag gives Undefined. Writing the
			// field directly leaves IsSetupSet false and logs nothing.
			setup.type = capabilities.isSetup2 ? SetupType.Setup2 : capabilities.isSetup1 ? SetupType.Setup1 : SetupType.Undefined;
		}

		public SetupType Type
		{
			get { return setup.type; }
			set
			{
				// The first assignment always passes, even with an unchanged value, so IsSetupSet
				// gets set and a second log entry follows.
				if (IsSetupSet && setup.type == value) return;

				this.AddDataTask(oldValue: setup.type, newValue: value, tag: SetupProperties.Type);
				dataChanged.FireEvent(this, new EventArgs<SetupProperties>(SetupProperties.Type));

				setup.type = value;

				IsSetupSet = true;
			}
		}

		public SetupType[] PossibleSetupTypes
		{
			get
			{
				var result = new List<SetupType>();

				if (capabilities.isSetup1)
					result.Add(SetupType.Setup1);

				if (capabilities.isSetup2)
					result.Add(SetupType.Setup2);

				return result.ToArray();
			}
		}

		/// <summary>
		/// Redo applies NewValue and any other process type applies OldValue, through the setters,
		/// which log and announce again. Entries that are not SetupProperties are ignored, and
		/// unknown SetupProperties values throw.
		/// </summary>
		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			var tag = dataTaskRef.Property as SetupProperties?;

			if (tag == null)
				return;

			switch(tag.Value)
			{
				case SetupProperties.HasClientData:
					IsSetupSet = (processType == ProcessType.Redo ?
						((IDataTaskRef<bool>)dataTaskRef).NewValue :
						((IDataTaskRef<bool>)dataTaskRef).OldValue);
					break;
				case SetupProperties.Type:
					Type = (processType == ProcessType.Redo
						? ((IDataTaskRef<SetupType>)dataTaskRef).NewValue
						: ((IDataTaskRef<SetupType>)dataTaskRef).OldValue);
					break;
				default:
					throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// With no TransactionManager instance the change is not logged at all.
		/// </summary>
		protected void AddDataTask<T>(T oldValue, T newValue, Enum tag)
		{
			var dataService = TransactionManager.Instance;

			if (dataService == null)
				return;

			dataService.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, tag);
		}

		internal sealed class SetupData
		{
			public SetupType type;
		}

		internal sealed class SetupCapabilities
		{
			public bool isSetup1;
			public bool isSetup2;
		}

		enum SetupAttribute
		{
			a0 = 0,
			v = 1
		}

		/// <summary>
		/// Version 0 returns null, version 1 writes v and a0 only after a type has been set, and
		/// any other version throws.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			var fileVersion = schema.GetVersion(StorageComponent.MachineDefinitionDataContract);

			switch(fileVersion)
			{
				case 0:
					return null;
				case 1:
				{
					if (isSetupSet)
					{
						targetNode.SetAttributeValue(SetupAttribute.v.ToString(), fileVersion);
						targetNode.SetAttributeValue(SetupAttribute.a0.ToString(), setup.type);
					}

					break;
				}
				default:
					throw new NotSupportedException(Generator.VAK(24164) + fileVersion);
			}

			// A node that still has no attributes or child elements yields null instead of the
			// node.
			if(!targetNode.HasAttributes &&
				!targetNode.HasElements)
			{
				return null;
			}

			return targetNode;
		}

		public bool Load(XElement node)
		{
			var fileVersion = node.ReadVersion(SetupAttribute.v);

			if (fileVersion != null)
			{
				switch(fileVersion.Value)
				{
					case 1:
					{
						foreach (var setupNode in node.Attributes())
						{
							SetupAttribute sd;

							if (!(Enum.TryParse(value: setupNode.Name.LocalName, result: out sd)))
							{
								FileReport.AddWarning(item: node.Name.LocalName, tag: setupNode.Name.LocalName,
									type: WarningType.InvalidAttributeName);
								continue;
							}

							switch(sd)
							{
								case SetupAttribute.v:
									break;

								case SetupAttribute.a0:
								{
									SetupType setupType;

									// A value that does not parse is a fatal error and leaves Type
									// unchanged. A parsed value goes through Type, which marks
									// IsSetupSet and logs the change.
									if(!Enum.TryParse(value: (string) setupNode, result: out setupType))
									{
										FileReport.AddError(item: node.Name.LocalName, tag: sd.ToString(), type: ErrorType.MandatoryAttribute, isFatal: true);
										break;
									}

									this.Type = setupType;
									break;
								}
								default:
									FileReport.AddWarning(item: node.Name.LocalName, tag: setupNode.Name.LocalName, type: WarningType.UnknownAttributeValue);
									break;
							}
						}
						break;
					}
					default:
						FileReport.AddError(item: node.Name.LocalName, tag: Generator.VAK(9079), type: ErrorType.UnsupportedFileVersion, isFatal: true);
						break;
				}
			}

			// Returns false in every case, even after a successful read.
			return false;
		}
	}
}
