/*
 * Supplies Explorer info tips for shape files through IPersistFile and IQueryInfo. The shell calls
 * Load with a path, which stores it and subscribes LocalHelper's assembly resolver. GetInfoTip
 * then builds the tooltip text from the stored path. GetTooltip unpacks the file's binary meta
 * entry into a temp file, loads it into a ShapeMetaBlock and formats its fields with translated
 * labels. Apart from Load and GetInfoTip, the interface members throw NotSupportedException, and
 * registration runs through the COM register/unregister hooks.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using Lanvemex.TranslationMemory;
using Lanvemex.Components.Data.PatternData.Data;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    [ComVisible(true)]
    [Guid("7EB4D105-DC30-4A58-B911-F4E61CBF4A6C")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ShapeInfoTipProvider : System.Runtime.InteropServices.ComTypes.IPersistFile, IQueryInfo
    {
        private readonly LocalHelper _helper = new LocalHelper();
        private readonly AppDomain _ad = AppDomain.CurrentDomain;

        public ShapeInfoTipProvider()
        {
            AppDomain.CurrentDomain.ResolveAssembly();
        }

        /// <summary>
        /// Runs during COM registration; failures are logged and rethrown, so the registration
        /// itself fails.
        /// </summary>
        [ComRegisterFunction]
        public static void Register(Type type)
        {
            var log = new EventLog(Program.ServiceName) {Source = Program.ServiceName};
            var eLog = log;
            eLog.WriteEntry($"Registering ShapeInfoTipProvider", EventLogEntryType.Information);

            try
            {
                type.RegisterCom();
            }
            catch (Exception ex)
            {
                eLog.WriteEntry($"ComRegisterFunction exception: {ex}", EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Failures are logged under the service source and rethrown, so unregistration does not
        /// report success.
        /// </summary>
        [ComUnregisterFunction]
        public static void Unregister(Type type)
        {
            try
            {
                type.UnregisterCom();
                var log = new EventLog(Program.ServiceName) {Source = $"Successfully unregistered {type}!"};
                log.WriteEntry("ShapeInfoTipProvider unregistered", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                var threadLog = new EventLog(Program.ServiceName) {Source = Program.ServiceName};
                threadLog.WriteEntry($"ComRegisterFunction exception: {e}", EventLogEntryType.Error);
                throw;
            }
        }

        public void GetClassID(out Guid pClassID)
        {
            throw new NotSupportedException();
        }

        public void GetCurFile(out string ppszFileName)
        {
            throw new NotSupportedException();
        }

        public int IsDirty()
        {
            throw new NotSupportedException();
        }

        private string _path;

        /// <summary>
        /// Each call adds one more subscription of the resolver to AssemblyResolve; the path stored
        /// here is the one GetInfoTip later reads.
        /// </summary>
        public void Load(string pszFileName, int dwMode)
        {
            _ad.AssemblyResolve += _helper.OnResolveAssemblyEvent;
            _path = pszFileName;
        }

        public void Save(string pszFileName, bool fRemember)
        {
            throw new NotSupportedException();
        }

        public void SaveCompleted(string pszFileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Depends on Load having run first; with no stored path, GetTooltip fails and returns an
        /// empty string after logging.
        /// </summary>
        public string GetInfoTip(uint dwFlags)
        {
            return GetTooltip(_path);
        }

        public int GetInfoFlags()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns an empty string for gzip-signed files, for failed meta loads and on any
        /// exception; a zip without the meta entry gets a translated "unknown header" message
        /// instead.
        /// </summary>
        public string GetTooltip(string file)
        {
            try
            {
                var f = file.FileToBuffer();
                var meta = new ShapeMetaBlock();
                var result = false;
                if (f[0] != 0x1F || f[1] != 0x8B)
                {
                    using var zipArchive = f.BufferToZipFile()!;
                    var shapeNode = zipArchive.FirstOrDefault(e => e.FileName.Equals(BinaryMetaBlock.BinaryMetaName));
                    if (shapeNode != null)
                    {
                        // Load takes a file path here, so the entry is extracted to the temp
                        // folder, overwriting any earlier copy, and deleted once it has been read.
                        var temp = System.IO.Path.GetTempPath();
                        shapeNode.Extract(temp, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);

                        result = meta.Load(temp + BinaryMetaBlock.BinaryMetaName);
                        System.IO.File.Delete(temp + BinaryMetaBlock.BinaryMetaName);
                    }
                    else
                        return Translator.Translate("UnknownPatternFileHeader");
                }
                else return string.Empty;

                if (!result) return string.Empty;

                var sb = new StringBuilder();
                // An IsSymmetric value of zero selects the "CmName" label; any other value selects
                // "InName".
                sb.Append(meta.IsSymmetric == 0x00 ? Translator.Translate("CmName") : Translator.Translate("InName"));
                sb.AppendLine();
                if (!string.IsNullOrWhiteSpace(meta.Description))
                {
                    sb.Append(meta.Description);
                    sb.AppendLine();
                }

                // Shapes are listed under a heading with their ShapeSize value, and a blank line
                // separates each size group.
                var groups = meta.SingleShapes.GroupBy(e => e.ShapeSize);
                foreach (var group in groups)
                {
                    sb.Append(group.Key);
                    foreach (var achr in group)
                    {
                        sb.Append(achr.Name);
                        // The size suffix appears only when both dimensions are non-zero; for
                        // example, Width 3 and Height 0 print the name alone.
                        if (achr.Width != 0 && achr.Height != 0)
                            sb.Append($"+({achr.Width},{achr.Height})");
                        sb.AppendLine();
                    }

                    sb.AppendLine();
                }

                // The author, creation time and last editor are added only when LastProcessor is
                // not blank, even though the line also shows Author.
                if (!string.IsNullOrWhiteSpace(meta.LastProcessor))
                {
                    sb.Append($"{Translator.Translate("Created")}{meta.Author}");
                    var patternFiles = meta.CreationTime;
                    sb.Append(patternFiles.ToString());
                    sb.Append($"{Translator.Translate("LastEdited")}{meta.LastProcessor}");
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                var threadLog = new EventLog(Program.ServiceName) {Source = Program.ServiceName};
                threadLog.WriteEntry($"We have got an exception: {e}", EventLogEntryType.Error);
            }

            return string.Empty;
        }
    }
}
