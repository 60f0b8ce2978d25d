/*
 * Supplies Explorer info tips for pattern files through COM, in the same way as KeInfoTipProvider
 * but with a PatternMetaBlock. Load stores the path that GetInfoTip passes on. GetTooltip reads
 * the file, extracts the metadata entry from a zip archive unless two header bytes match table
 * constants, and formats the title, author, production times, description, regions and last-save
 * details. Register and Unregister handle COM registration, with event log entries.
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
	[Guid("FD1C745E-B3E0-4FD2-876F-EDC83631895E")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class PatternInfoTipProvider : IPersistFile, IQueryInfo
	{
		/// <summary>
		/// Assigned only in Load, so it is null until the shell has called Load.
		/// </summary>
		private string fileName;
		private readonly LocalHelper assemblyResolver = new LocalHelper();
		private readonly AppDomain domain = A.ZI.J();

		/// <summary>
		/// Initializes a new instance of the <see cref="PatternInfoTipProvider"/> class.
		/// </summary>
		public PatternInfoTipProvider()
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
			logger.WriteEntry(StringTable.Get(3341));
			var event2 = logger;
			event2.WriteEntry(StringTable.Get(3408), (EventLogEntryType)ConstantTable.GetInt32(300));
			try
			{
				// Logged and rethrown on failure, so the registration call reports the error.
				RegistrationHelper.Register(type.GUID, StringTable.Get(3477));
			}

			catch (Exception ex)
			{
				event2.WriteEntry(string.Format(StringTable.Get(3486), ex), (EventLogEntryType)ConstantTable.GetInt32(304));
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
				// The registry key is removed before the log entries are written. A failure is
				// logged and rethrown.
				RegistrationHelper.Unregister(StringTable.Get(3477));
				EventLog eventLog = EventLogProvider.Source(StringTable.Get(1));
				eventLog.WriteEntry(string.Format(StringTable.Get(3575), type));
				eventLog.WriteEntry(StringTable.Get(3644), (EventLogEntryType)ConstantTable.GetInt32(308));
			}
			catch (Exception ae)
			{
				var eventLog = EventLogProvider.Source(StringTable.Get(1));
				eventLog.WriteEntry(StringTable.Get(3341));
				eventLog.WriteEntry(string.Format(StringTable.Get(3486), ae), (EventLogEntryType)ConstantTable.GetInt32(312));
				throw;
			}
		}
		#region IPersistFile

		/// <summary>
		/// Only Load does work among the IPersistFile members; the rest throw what A.QI.J returns.
		/// </summary>
		public void GetClassID(out Guid pClassID)
		{
			throw A.QI.J();
		}

		public void GetCurFile(out string ppszFileName) => throw A.QI.J();

		public int IsDirty() => throw A.QI.J();

		public void Load(string pszFileName, int dwMode)
		{
			// Hands the domain and the resolver's handler to A.MI.J, then keeps the path for
			// GetInfoTip.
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
			return A.DG.J(this, fileName);
		}

		public int GetInfoFlags() => throw A.QI.J();

		public string GetTooltip(string file)
		{
			try
			{
				var binary = File.ReadAllBytes(file);
				PatternMetaBlock metaBlock = new PatternMetaBlock();
				// If both header bytes match, metaBlock is never loaded and this table value
				// decides whether text is produced.
				bool success = (byte)ConstantTable.GetInt32(316) != 0;

				// A mismatch in either byte treats the file as a zip archive; non-zip data throws
				// and is caught below.
				if (binary[ConstantTable.GetInt32(320)] != ConstantTable.GetInt32(324) ||
					binary[ConstantTable.GetInt32(328)] != ConstantTable.GetInt32(332))
				{
					using (var zip = ZipFile.Read(new MemoryStream(binary)))
					{
						var metaEntry = zip.FirstOrDefault(entry => entry.FileName.EndsWith(StringTable.Get(492)));

						if (metaEntry != null)
						{
							string tempFolder = Path.GetTempPath();
							// The block loads from a path, so the entry goes to a fixed-name temp
							// file that is deleted after Load.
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
							// A missing metadata entry returns a fixed message rather than an
							// empty tip.
							return A.WQ.J(StringTable.Get(519));
						}
					}
				}

				if (!success)
				{
					return string.Empty;
				}

				var sb = new StringBuilder();

				if (!string.IsNullOrEmpty(metaBlock.Title))
				{
					sb.AppendLine(metaBlock.Title);
					sb.AppendLine();
				}

				if (!string.IsNullOrEmpty(metaBlock.AuthorIp))
				{
					sb.AppendLine(string.Format(StringTable.Get(3717), A.WQ.J(StringTable.Get(3732)), metaBlock.AuthorIp));
					sb.AppendLine();
				}

				bool commentAdded = (byte)ConstantTable.GetInt32(340) != 0;

				// Production times are printed only when both are nonzero; a single zero
				// suppresses the whole line.
				if (metaBlock.ProductionTimeForward != 0 && metaBlock.ProductionTimeBackward != 0)
				{
					sb.AppendLine(string.Format(StringTable.Get(540), metaBlock.ProductionTimeForward, metaBlock.ProductionTimeBackward));
					commentAdded = (byte)ConstantTable.GetInt32(344) != 0;
				}

				if (!string.IsNullOrEmpty(metaBlock.Description))
				{
					sb.AppendLine(metaBlock.Description);
					commentAdded = (byte)ConstantTable.GetInt32(348) != 0;
				}

				if (commentAdded)
				{
					sb.AppendLine();
				}

				// Regions is copied into an array so it can be indexed. The start index, step and
				// the number added for display all come from the table, so the printed region
				// number is i plus the value at 356, not the array index.
				var metaBlockRegionNodes = metaBlock.Regions.ToArray();

				for (int i = ConstantTable.GetInt32(352); i < metaBlockRegionNodes.Length; i += ConstantTable.GetInt32(360))
				{
					sb.AppendFormat(StringTable.Get(3803), A.WQ.J(StringTable.Get(3828)), i + ConstantTable.GetInt32(356), metaBlockRegionNodes[i].Name);
					// Start and end platform names share one format and are added only when
					// non-empty; each region then ends its own line.
					if (!string.IsNullOrEmpty(metaBlockRegionNodes[i].StartPlatformName))
					{
						sb.AppendFormat(StringTable.Get(3857), metaBlockRegionNodes[i].StartPlatformName);
					}

					if (!string.IsNullOrEmpty(metaBlockRegionNodes[i].EndPlatformName))
					{
						sb.AppendFormat(StringTable.Get(3857), metaBlockRegionNodes[i].EndPlatformName);
					}

					sb.AppendLine();
				}

				// This blank line is always written, even when there are no regions.
				sb.AppendLine();

				// The saved-by block is keyed on LastVersion alone.
				if (!string.IsNullOrEmpty(metaBlock.LastVersion))
				{
					sb.AppendLine(string.Format(StringTable.Get(567), A.WQ.J(StringTable.Get(584)), metaBlock.LastProcessor));
					sb.AppendLine(metaBlock.LastTimestamp.ToString());
					sb.AppendLine(string.Format(StringTable.Get(567), A.WQ.J(StringTable.Get(619)), metaBlock.LastVersion));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				// Any exception is logged and an empty tip is returned.
				var logger = EventLogProvider.Source(StringTable.Get(1));
				logger.WriteEntry(StringTable.Get(3341));
				logger.WriteEntry(string.Format(StringTable.Get(3868), e), (EventLogEntryType)ConstantTable.GetInt32(364));
			}
			return string.Empty;
		}

		#endregion IQueryInfo
	}
}
