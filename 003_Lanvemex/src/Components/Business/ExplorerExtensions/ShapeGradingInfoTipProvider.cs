/*
 * Explorer info tip handler for .telrozo and .gksx files, exposed to COM and registered for both
 * extensions by its ComRegisterFunction. The shell calls Load, which stores the path and attaches
 * the assembly resolver, and then GetInfoTip, which passes that path to GetTooltip. IPersistFile
 * and IQueryInfo members not needed for the tip throw COMException carrying E_NOTIMPL. The nested
 * FileHeader struct groups the fixed fields of a file header.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Lanvemex.Components.Data.PatternData.Data;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	[Guid("41961D8B-6F46-4CDC-905A-7DC6B417B4E7")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public partial class ShapeGradingInfoTipProvider : IPersistFile, IQueryInfo
	{
		private const int E_NOTIMPL = unchecked((int)0x80004001);

		/// <summary>
		/// Set by Load and read by GetInfoTip, so Load has to come first; null until then.
		/// </summary>
		private string m_fileName;
		private readonly LocalHelper m_assemblyResolver = new LocalHelper();
		private readonly AppDomain m_appDomain = AppDomain.CurrentDomain;

		public ShapeGradingInfoTipProvider()
		{
			// Changes the working directory of the whole host process to this assembly's folder.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
		}

		#region P/Invoke

		/// <summary>
		/// Registers the same handler for both .telrozo and .gksx; Unregister removes both
		/// associations.
		/// </summary>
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
				InfoTipRegistration.RegisterCOMClassAsInfoTip(type.GUID, ".telrozo");
				InfoTipRegistration.RegisterCOMClassAsInfoTip(type.GUID, ".gksx");
			}
			catch (Exception e)
			{
				// Logged and rethrown, so a failure on .gksx still fails registration even though
				// .telrozo has already been registered.
				eventLog1.WriteEntry("Exception " + e, EventLogEntryType.Error);
				throw;
			}
		}

		[ComUnregisterFunction]
		public static void Unregister(Type type)
		{
			try
			{
				// If the first removal throws, the second is not attempted and the error is logged
				// and rethrown.
				InfoTipRegistration.UnregisterCOMClassAsInfoTip(".telrozo");
				InfoTipRegistration.UnregisterCOMClassAsInfoTip(".gksx");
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
			// Attached before any tip is built, so failed assembly loads while the file is read
			// reach the helper.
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

		#endregion P/Invoke

		public string GetInfoTip(uint dwFlags)
		{
			return GetTooltip(m_fileName);
		}

		public int GetInfoFlags()
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		/// <summary>
		/// Holds two magic values, the header version as major and minor parts, the header length
		/// and the length of additional data; the constructor copies each argument into the field
		/// in the same position.
		/// </summary>
		internal struct FileHeader
		{
			public uint lMagic1;
			public ushort usMagic2;
			public ushort HeaderVersionMajor;
			public ushort HeaderVersionMinor;
			public ushort usHeaderLen;
			public uint lAdditionalDataLen;

			public FileHeader(uint magic1, ushort magic2, ushort headerVersionMajor, ushort headerVersionMinor, ushort headerLen, uint additionalDataLen)
			{
				lMagic1 = magic1;
				usMagic2 = magic2;
				HeaderVersionMajor = headerVersionMajor;
				HeaderVersionMinor = headerVersionMinor;
				usHeaderLen = headerLen;
				lAdditionalDataLen = additionalDataLen;
			}
		}
	}
}
