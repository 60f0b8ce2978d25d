/*
 * Explorer info tip handler for .spef files, exposed to COM and registered through its
 * ComRegisterFunction hook. The shell first calls Load, which stores the path and attaches the
 * assembly resolver. It then calls GetInfoTip, which passes that path to GetTooltip. GetTooltip
 * opens the file as a zip archive, reads the metadata block from its "Data" entry through a
 * temporary file, and builds the tip from version, company, timestamp and user fields.
 * IPersistFile and IQueryInfo members not needed for the tip throw COMException carrying
 * E_NOTIMPL, and failures while building the tip go to the "Registration" event log.
 */
using Microsoft.WindowsAPICodePack.ShellExtensions;
using Lanvemex.Components.Data.PatternData.Data;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Ionic.Zip;
using Lanvemex.Components.Infrastructure;
using Lanvemex.TranslationMemory;
using A;
namespace Lanvemex.Components.Business.ExplorerExtensions
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("24C6FFF9-771A-47B3-BF80-6B85A1A494AF")]
	[ComVisible(true)]
	public class PatternElementInfoTipProvider
		: IPersistFile, IQueryInfo
	{
		/// <summary>
		/// HRESULT for a member that is not implemented; COMException hands it to the COM caller as
		/// the call's result.
		/// </summary>
		private const int E_NOTIMPL = unchecked((int)0x80004001);

		/// <summary>
		/// Path handed over by the shell in Load and read by GetInfoTip, so Load has to run first;
		/// it is null until then.
		/// </summary>
		private string m_fileName;
		private readonly LocalHelper m_assemblyResolver = new LocalHelper();
		private readonly AppDomain m_appDomain = AppDomain.CurrentDomain;

		public PatternElementInfoTipProvider()
		{
			// Changes the working directory of the whole host process to this assembly's folder,
			// so relative paths resolve there from now on.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
		}

		#region P/Invoke

		[ComRegisterFunction]
		public static void Register(Type type)
		{
			var log = new EventLog("Registration") { Source = "Registration" };
			log.WriteEntry("Register");
			var eventLog = log;
			EventLog eventLog1 = eventLog;
			eventLog1.WriteEntry("OnRegister", EventLogEntryType.Information);
			try
			{
				// Associates this class's GUID with .spef as its info tip handler; a failure is
				// logged and rethrown so registration fails.
				InfoTipRegistration.RegisterCOMClassAsInfoTip(type.GUID, ".spef");
			}
			catch (Exception e)
			{
				eventLog1.WriteEntry("Exception " + e, EventLogEntryType.Error);
				throw;
			}
		}

		[ComUnregisterFunction]
		public static void Unregister(Type type)
		{
			try
			{
				InfoTipRegistration.UnregisterCOMClassAsInfoTip(".spef");
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("Unregister: " + type);
				log.WriteEntry("OnUnregister", EventLogEntryType.Information);
			}
			catch (Exception e)
			{
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("Register");
				log.WriteEntry("Exception " + e, EventLogEntryType.Error);
				throw;
			}
		}

		public void GetClassID(out Guid pClassID)
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		public void GetCurFile(out string ppszFileName)
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		public int IsDirty()
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		public void Load(string pszFileName, int dwMode)
		{
			// The resolver is attached here, before GetInfoTip touches the pattern data types, so
			// failed assembly loads in the host process reach the helper.
			m_appDomain.AssemblyResolve += m_assemblyResolver.OnResolveAssemblyEvent;
			this.m_fileName = pszFileName;
		}

		public void Save(string pszFileName, bool fRemember)
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		public void SaveCompleted(string pszFileName)
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		#endregion

		public string GetInfoTip(uint dwFlags)
		{
			return GetTooltip(m_fileName);
		}

		public int GetInfoFlags()
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		public string GetTooltip(string file)
		{
			try
			{
				var buffer = file.FileToBuffer();
				var meta = new PatternElementMetaBlock();

				bool retVal = false;

				using (var patternElementArchive = buffer.BufferToZipFile())
				{
					// The name match is exact and case-sensitive, and only the first entry named
					// Data is used.
					var entry = patternElementArchive.Entries.FirstOrDefault(e => e.FileName == "Data");

					if (entry != null)
					{
						// GetTempPath ends with a separator, so the entry lands at %TEMP%\Data,
						// overwriting any earlier copy, and is then read and deleted from that
						// same path.
						var file_name = Path.GetTempPath();
						entry.Extract(file_name, ExtractExistingFileAction.OverwriteSilently);
						retVal = meta.Load(file_name + "Data");

						File.Delete(file_name + "Data");
					}
					else
					{
						return "MetaData not found!".Translate();
					}
				}

				if (!retVal) return string.Empty;

				var sb = new StringBuilder();
				bool hasVersion = false;

				// A version line is written only when both parts are nonzero: 3 and 2 give
				// "Version: 3.2" plus a line break, while 3 and 0 give nothing.
				if (meta.XmlFileVersion != 0)
				{
					if (meta.XmlFileSubVersion != 0)
					{
						sb.AppendFormat("Version: {0}.{1}", meta.XmlFileVersion, meta.XmlFileSubVersion);
						hasVersion = true;
					}
				}

				if (hasVersion)
					sb.AppendLine();

				// Company, timestamp and user are appended back to back with no separators, and
				// only when a last processor is recorded.
				if (!string.IsNullOrEmpty(meta.LastProcessor))
				{
					sb.AppendFormat("{0}: {1}", "Company".Translate(), meta.Company);

					sb.Append(meta.LastTimestamp.ToString());

					sb.AppendFormat("{0}: {1}", "User".Translate(), meta.LastProcessor);
				}

				return sb.ToString();
			}
			catch (Exception e)
			{
				// Any failure is logged here and the shell gets an empty tip instead of an
				// exception.
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("Register");
				log.WriteEntry("PatternElement.ConstructBitmap " + e, EventLogEntryType.Error);
			}

			return string.Empty;
		}
	}
}
