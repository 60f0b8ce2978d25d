/*
 * Supplies Explorer info tips through COM. The shell calls Load with a path, which is kept in
 * fileName, and GetInfoTip later passes that path on. GetTooltip reads the file and, unless two
 * header bytes match table constants, loads a metadata block from an entry inside a zip archive.
 * It then formats the block's fields into lines of text. Register and Unregister run during COM
 * registration, write to the event log and hand the registry work to RegistrationHelper.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using System.Text;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using Ionic.Zip;

namespace Lanvemex.Components.Business.ExplorerExtensions
{

	/// <summary>
	/// Description of InfoTipProvider.
	/// </summary>
	[Guid("F91F3142-A639-400F-8B71-0B5F735C7D80")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class KeInfoTipProvider : IPersistFile, IQueryInfo
	{
		/// <summary>
		/// Set only by Load and null before it, so GetInfoTip relies on Load having been called
		/// first.
		/// </summary>
		private string fileName;
		private readonly LocalHelper assemblyResolver = new LocalHelper();
		private readonly AppDomain domain = A.ZI.J();

		/// <summary>
		/// Initializes a new instance of the <see cref="KeInfoTipProvider"/> class.
		/// </summary>
		public KeInfoTipProvider()
		{
			A.RI.J(A.TI.J(AppDomain.CurrentDomain.GetAssemblies()));
		}

		/// <summary>
		/// Registers the inproc server.
		/// </summary>
		/// <param name="type">The type.</param>
		[ComRegisterFunction]
		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
		public static void Register(Type type)
		{
			var logger = EventLogProvider.Source(StringTable.Get(1));
			logger.WriteEntry(StringTable.Get(2328));
			var event2 = logger;
			// The event log entry type is cast from a value stored in the constant table.
			event2.WriteEntry(StringTable.Get(2385), (EventLogEntryType)ConstantTable.GetInt32(196));
			try
			{
				// A failure is logged and rethrown, so the registration call itself fails instead
				// of reporting success.
				RegistrationHelper.Register(type.GUID, StringTable.Get(2444));
			}

			catch (Exception ex)
			{
				event2.WriteEntry(string.Format(StringTable.Get(2453), ex), (EventLogEntryType)ConstantTable.GetInt32(200));
				throw;
			}
		}

		/// <summary>
		/// Unregisters the inproc server.
		/// </summary>
		/// <param name="type">The type.</param>
		[ComUnregisterFunction()]
		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
		public static void Unregister(Type type)
		{
			try
			{
				// The registry entries are removed before anything is logged. Any failure is
				// logged with the exception and rethrown.
				RegistrationHelper.Unregister(StringTable.Get(2444));
				EventLog eventLog = EventLogProvider.Source(StringTable.Get(1));
				eventLog.WriteEntry(string.Format(StringTable.Get(2532), type));
				eventLog.WriteEntry(StringTable.Get(2591), (EventLogEntryType)ConstantTable.GetInt32(204));
			}
			catch (Exception ae)
			{
				var eventLog = EventLogProvider.Source(StringTable.Get(1));
				eventLog.WriteEntry(StringTable.Get(2328));
				eventLog.WriteEntry(string.Format(StringTable.Get(2453), ae), (EventLogEntryType)ConstantTable.GetInt32(208));
				throw;
			}
		}
		#region IPersistFile

		/// <summary>
		/// Of the IPersistFile members only Load does any work; every other one throws what A.QI.J
		/// returns.
		/// </summary>
		public void GetClassID(out Guid pClassID)
		{
			throw A.QI.J();
		}

		public void GetCurFile(out string ppszFileName) => throw A.QI.J();

		public int IsDirty() => throw A.QI.J();

		public void Load(string pszFileName, int dwMode)
		{
			// Passes the domain and the resolver's handler to A.MI.J first, then records the path.
			A.MI.J(domain, assemblyResolver.OnResolveAssemblyEvent);
			fileName = pszFileName;
		}

		public void Save(string pszFileName, bool fRemember) => throw A.QI.J();

		public void SaveCompleted(string pszFileName) => throw A.QI.J();

		#endregion IPersistFile

		#region IQueryInfo

		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
		public string GetInfoTip(uint dwFlags)
		{
			return A.LK.J(this, fileName);
		}

		public int GetInfoFlags() => throw A.QI.J();

		public string GetTooltip(string file)
		{
			try
			{
				var binary = File.ReadAllBytes(file);
				KnittingElementMetaBlock metaBlock = new KnittingElementMetaBlock();
				// When both header bytes match, no archive is opened, metaBlock stays as
				// constructed, and this table value alone decides whether any text is built.
				bool success = (byte)ConstantTable.GetInt32(212) != 0;

				// If either byte differs, the file goes down the archive path; ZipFile.Read throws
				// on data that is not a zip, and the catch below handles it.
				if (binary[ConstantTable.GetInt32(216)] != ConstantTable.GetInt32(220) ||
					binary[ConstantTable.GetInt32(224)] != ConstantTable.GetInt32(228))
				{
					using (var zip = ZipFile.Read(new MemoryStream(binary)))
					{
						// Only the first entry whose name ends with this table name is used; any
						// others are ignored.
						var metaEntry = zip.FirstOrDefault(entry => entry.FileName.EndsWith(StringTable.Get(492)));

						if (metaEntry != null)
						{
							string tempFolder = Path.GetTempPath();
							// Load here takes a path, so the entry is written to a fixed-name file
							// in the temp folder and deleted right after loading.
							string xmlPath = Path.Combine(tempFolder, StringTable.Get(492));
							using (var xml = new MemoryStream())
							{
								metaEntry.Extract(xml);
								File.WriteAllBytes(xmlPath, xml.ToArray());
							}
							success = metaBlock.Load(xmlPath);
							File.Delete(xmlPath);
						}
						else
						{
							// An archive with no metadata entry yields a fixed message rather than
							// an empty tip.
							return A.WQ.J(StringTable.Get(519));
						}
					}
				}

				if (!success)
				{
					return string.Empty;
				}

				var sb = new StringBuilder();
				sb.AppendLine(metaBlock.FabricType == 0 ? A.WQ.J(StringTable.Get(1698)) : A.WQ.J(StringTable.Get(1657)));
				sb.AppendLine(metaBlock.Technology == 0 ? A.WQ.J(StringTable.Get(2721)) : A.WQ.J(StringTable.Get(2654)));
				if (metaBlock.Type != 0)
				{
					var elementType = metaBlock.Type;
					// Subtracting a table base maps Type values base..base+3 to cases 0..3. For
					// example, Type equal to base+2 hits case 2 and prints the enum name. Values
					// outside that range are compared against two more table values and otherwise
					// print the enum name too.
					switch ((int)elementType - ConstantTable.GetInt32(236))
					{
						case 0:
							sb.AppendLine(A.WQ.J(StringTable.Get(2792)));
							break;

						case 1:
							sb.AppendLine(A.WQ.J(StringTable.Get(2976)));
							break;

						case 3:
							sb.AppendLine(A.WQ.J(StringTable.Get(2835)));
							break;

						case 2:
							sb.AppendLine(elementType.ToString());
							break;

						default:
							if ((int)elementType == ConstantTable.GetInt32(240))
							{
								sb.AppendLine(A.WQ.J(StringTable.Get(2884)));
							}
							else if ((int)elementType == ConstantTable.GetInt32(244))
							{
								sb.AppendLine(A.WQ.J(StringTable.Get(2935)));
							}
							else
							{
								sb.AppendLine(elementType.ToString());
							}
							break;
					}
				}

				sb.AppendLine();

				// commentAdded records whether an author or description line was written, so the
				// blank separator before the creator block appears only then.
				bool commentAdded = (byte)ConstantTable.GetInt32(248) != 0;

				// The author line needs both the address and the process identifier to be nonzero;
				// a nonzero addendum switches to the three-value format.
				if (metaBlock.AuthorIpAddress != 0 && metaBlock.AuthorProcessIdentifier != 0)
				{
					if (metaBlock.AuthorSequenceAddendum != 0)
					{
						sb.AppendLine(string.Format(StringTable.Get(3019), metaBlock.AuthorIpAddress, metaBlock.AuthorSequenceAddendum, metaBlock.AuthorProcessIdentifier));
						commentAdded = (byte)ConstantTable.GetInt32(252) != 0;
					}
					else
					{
						sb.AppendLine(string.Format(StringTable.Get(540), metaBlock.AuthorIpAddress, metaBlock.AuthorProcessIdentifier));
						commentAdded = (byte)ConstantTable.GetInt32(256) != 0;
					}
				}

				if (!string.IsNullOrEmpty(metaBlock.Description))
				{
					sb.AppendLine(metaBlock.Description);
					commentAdded = (byte)ConstantTable.GetInt32(260) != 0;
				}

				if (commentAdded)
				{
					sb.AppendLine();
				}

				// The creator block is keyed on LastVersion being set, even though it also
				// prints LastProcessor and the date.
				if (!string.IsNullOrEmpty(metaBlock.LastVersion))
				{
					sb.AppendLine(string.Format(StringTable.Get(567), A.WQ.J(StringTable.Get(584)), metaBlock.LastProcessor));
					sb.AppendLine(metaBlock.LastTimestamp.ToString());
					sb.AppendLine(string.Format(StringTable.Get(567), A.WQ.J(StringTable.Get(619)), metaBlock.LastVersion));
				}

				return sb.ToString();
			}
			catch (System.Exception e)
			{
				// Any failure, including an unreadable file or a bad archive, is logged, and an
				// empty tip is returned.
				var logger = EventLogProvider.Source(StringTable.Get(1));
				logger.WriteEntry(StringTable.Get(2328));
				logger.WriteEntry(string.Format(StringTable.Get(3054), e), (EventLogEntryType)ConstantTable.GetInt32(264));
			}

			return string.Empty;
		}

		#endregion IQueryInfo
	}
}
