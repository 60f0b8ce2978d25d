/*
 * Runs a fixed chain of deployment steps: earlier-version settings, templates, the knitting
 * element archive, the element database, the machine archive, print layouts, registry values and a
 * helper process. Start stops at the first step that reports failure and passes a flag to QNT.J
 * before returning; StartIndirect runs a shorter subset. Each archive step has a matching
 * IsCopy...Required check. That check reads a value kept under the target folder, takes another
 * from the shipped ZipFile, and lets HPY.J or VVY.J decide. After extracting, the copy step hands
 * WJT.J the same path expression and the same archive value. A static flag computed once per
 * process decides whether Done acts.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using A;
using Ionic.Zip;
using Microsoft.Win32;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace Lanvemex.Components.Business.Deployment
{
    /// <summary>
    /// Provides methods for copy deployment
    /// </summary>
    internal sealed class CopyDeployment : ICopyDeployment
    {
        /// <summary>
        /// Get flag whether this instance is first or not
        /// </summary>
        private static readonly bool isFirst;

        /// <summary>
        /// Initialize the instance of the <see cref="CopyDeployment"/> class
        /// </summary>
        static CopyDeployment()
        {
            // The marker path is built the same way in Done(), so both places must keep producing
            // the same path. Otherwise Done() would write a different file than the one that
            // decided IsFirst.
            string markerPath = POJ.J(AXT.J(), HUJ.J(64251));
            // The existence result becomes 0 or 1 and is compared with a number from CUJ.J, so
            // isFirst records whether that match held. It is computed once per process, before
            // first use of the type, and is shared by all instances and never changes afterwards.
            isFirst = (AWY.J(markerPath) ? 1 : 0) == CUJ.J(37064);
        }

        /// <summary>
        /// Indicates whether this instance is called with console mode or not
        /// </summary>
        private bool isConsoleMode;

        /// <summary>
        /// The argument is marshalled as a one-byte bool, while the return value uses the default
        /// four-byte Win32 BOOL marshalling. The exported name and the calling convention must
        /// match the native library exactly, or the call fails at run time.
        /// </summary>
        [DllImport("Lanvemex.Components.Native.Library.dll", EntryPoint = "CPC", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool PrepareConsole([MarshalAs(UnmanagedType.I1)] bool p0);

        /// <summary>
        /// Check if the machine data copy is necessary
        /// </summary>
        /// <returns><c>True</c> if machine data shall be copied, otherwise <c>false</c>.</returns>
        public bool IsCopyMachineDataBaseRequired()
        {
            // Each of the three early exits returns a constant from CUJ.J, so whether a missing
            // folder, a missing stored value or a missing archive means "copy needed" is decided
            // by those numbers.
            if (MOR.J(RXT.J()) == false)
                return CUJ.J(36508) != 0;

            // This path expression is the same one CopyMachineDataBaseCore passes to WJT.J after
            // extracting, so the check and the copy stay linked through it.
            string a = POJ.J(RXT.J(), HUJ.J(62602));
            if (AWY.J(a) == false)
                return CUJ.J(36512) != 0;

            // FirstOrDefault yields null when nothing matches, and b is tested by YHY.J before any
            // archive is opened. The copy method searches with a different HUJ.J argument and uses
            // First instead.
            string b = Enumerable.FirstOrDefault<string>(YXT.J(POJ.J(OAY.J(), HUJ.J(62627)), HUJ.J(62632)));
            if (YHY.J(b) == true)
                return CUJ.J(36516) != 0;

            string c;

            // The archive is opened only long enough to take its DXT.J value; disposal at the end
            // of the using block releases the file before the comparison.
            using (ZipFile d = JXT.J(b))
                c = DXT.J(d);

            // The answer comes from HPY.J, given the value read at path a through VXT.J and the
            // value taken from the archive.
            return HPY.J(VXT.J(a), c);
        }

        /// <summary>
        /// Copies the machines data base.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool CopyMachineDataBase()
        {
            return CopyMachineDataBaseCore();
        }

        /// <summary>
        /// Copies the machines data base.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        private static bool CopyMachineDataBaseCore()
        {
            // Every failure inside the try, including the exception thrown when the archive is
            // missing, is reported through PNY.J and turned into the failure constant instead of
            // reaching the caller.
            try
            {
                if (MOR.J(RXT.J()) == false)
                    WCY.J(RXT.J());

                // First throws InvalidOperationException when no entry matches, and the catch
                // below turns that into the failure result.
                string a = Enumerable.First<string>(YXT.J(POJ.J(OAY.J(), HUJ.J(62627)), HUJ.J(62657)));
                string b = ZXT.J();

                // The messages that follow report the target, the source and whether each exists
                // before extraction starts, so a failed run leaves those details behind.
                NXT.J();
                PNY.J(HUJ.J(62706));
                PNY.J(POJ.J(HUJ.J(62781), b));
                bool exists = AWY.J(b);
                PNY.J(POJ.J(HUJ.J(62798), PJT.J(ref exists)));
                PNY.J(POJ.J(HUJ.J(62815), a));
                exists = AWY.J(a);
                PNY.J(POJ.J(HUJ.J(62832), PJT.J(ref exists)));

                // Checked again after the messages so that the report is written even when the
                // source is missing; the thrown exception is handled by this method's own catch.
                if (AWY.J(a) == false)
                    throw XXT.J();

                using (ZipFile c = JXT.J(a))
                {
                    // The extraction target is RDT.J(b), not b itself. The cast picks the
                    // Ionic.Zip rule for files that already exist at the target.
                    TXT.J(c, RDT.J(b), (ExtractExistingFileAction)CUJ.J(36520));
                    // This is done only after extraction succeeded, so an extraction failure
                    // leaves the value read by the Required check unchanged and the next check
                    // still sees the old state.
                    WJT.J(POJ.J(RXT.J(), HUJ.J(62602)), DXT.J(c));
                }

                PNY.J(HUJ.J(62851));

                return CUJ.J(36524) != 0;
            }
            catch (Exception ex)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(ex));

                return CUJ.J(36528) != 0;
            }
        }

        /// <summary>
        /// Check if the knitting element data copy is necessary
        /// </summary>
        /// <returns><c>True</c> if knitting element data shall be copied, otherwise <c>false</c>.</returns>
        public bool IsCopyKnittingElementDataBaseRequired()
        {
            // Same pattern as the machine check, except that both sides are parsed into Guids and
            // compared by VVY.J instead of comparing raw values.
            if (MOR.J(RXT.J()) == false)
                return CUJ.J(36532) != 0;

            string a = POJ.J(RXT.J(), HUJ.J(62911));
            if (AWY.J(a) == false)
                return CUJ.J(36536) != 0;

            // Both Guids start as default and are filled by SQR.J through ref. A parse failure on
            // either side ends the method early with its own constant.
            Guid serverVersion = default, assemblyVersion = default;

            // This method has no catch, so an exception from opening the archive reaches the
            // caller, unlike in the copy method.
            using (ZipFile c = JXT.J(POJ.J(OAY.J(), HUJ.J(62954))))
            {
                if (SQR.J(DXT.J(c), ref assemblyVersion) == false)
                    return CUJ.J(36540) != 0;
            }

            if (SQR.J(VXT.J(a), ref serverVersion) == false)
                return CUJ.J(36544) != 0;

            return VVY.J(serverVersion, assemblyVersion);
        }

        /// <summary>
        /// Copies the knitting element data base.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool CopyKnittingElementDataBase()
        {
            return CopyKnittingElementDataBaseCore();
        }

        /// <summary>
        /// Copies the knitting element archive into the folder from RXT.J, stores the archive's
        /// DXT.J value for the Required check, and adjusts access rules on the new folder and on
        /// one extracted file.
        /// </summary>
        private static bool CopyKnittingElementDataBaseCore()
        {
            try
            {
                // Access rules are added only when the folder is created here; an existing folder
                // keeps whatever rules it already has.
                if (MOR.J(RXT.J()) == false)
                {
                    WCY.J(RXT.J());
                    DirectoryInfo directory = UXT.J(RXT.J());

                    DirectorySecurity security = GXT.J(directory);
                    // Each rule combines a well-known SID with rights, inheritance, propagation
                    // and access type taken from CUJ.J. The changed DirectorySecurity is then
                    // handed to MXT.J with the directory.
                    FXT.J(security,
                        KXT.J(LXT.J((WellKnownSidType)CUJ.J(36548), null), (FileSystemRights)CUJ.J(36552), (InheritanceFlags)CUJ.J(36556), (PropagationFlags)CUJ.J(36560), (AccessControlType)CUJ.J(36564)));

                    FXT.J(security,
                        KXT.J(LXT.J((WellKnownSidType)CUJ.J(36568), null), (FileSystemRights)CUJ.J(36572), (InheritanceFlags)CUJ.J(36576), (PropagationFlags)CUJ.J(36580), (AccessControlType)CUJ.J(36584)));

                    MXT.J(directory, security);
                }

                // This archive path is the same one IsCopyKnittingElementDataBaseRequired opens,
                // so the check and the copy read the same Guid source.
                string a = POJ.J(OAY.J(), HUJ.J(62954));

                string b = RXT.J();
                // c names one expected file inside the target folder. It is used both for the
                // report and for the file-level rules after extraction.
                string c = POJ.J(b, HUJ.J(63003));

                NXT.J();
                PNY.J(HUJ.J(63046));
                PNY.J(POJ.J(HUJ.J(62781), c));
                bool exists = AWY.J(c);
                PNY.J(POJ.J(HUJ.J(62798), PJT.J(ref exists)));
                PNY.J(POJ.J(HUJ.J(62815), a));
                exists = AWY.J(a);
                PNY.J(POJ.J(HUJ.J(62832), PJT.J(ref exists)));

                // Any exception, including this one, is caught below and becomes the failure
                // result after the messages are written.
                if (AWY.J(a) == false)
                    throw XXT.J();

                using (ZipFile d = JXT.J(a))
                {
                    // Unlike the machine step, the archive is extracted straight into b and not
                    // into RDT.J of a path.
                    TXT.J(d, b, (ExtractExistingFileAction)CUJ.J(36588));
                    WJT.J(POJ.J(RXT.J(), HUJ.J(62911)), DXT.J(d));
                }

                // File rules are added only if the extraction produced this file. If it did not,
                // the step still counts as successful.
                if (AWY.J(c) == true)
                {
                    FileInfo d = QXT.J(c);
                    FileSecurity e = IXT.J(d);
                    FXT.J(e,
                        SXT.J(LXT.J((WellKnownSidType)CUJ.J(36592), null), (FileSystemRights)CUJ.J(36596), (AccessControlType)CUJ.J(36600)));

                    FXT.J(e,
                        SXT.J(LXT.J((WellKnownSidType)CUJ.J(36604), null), (FileSystemRights)CUJ.J(36608), (AccessControlType)CUJ.J(36612)));

                    EXT.J(d, e);
                }

                PNY.J(HUJ.J(62851));

                return CUJ.J(36616) != 0;
            }
            catch (Exception e)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(e));

                return CUJ.J(36620) != 0;
            }
        }

        /// <summary>
        /// Creates the element data base.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        private static bool CreateElementDataBase()
        {
            // Ensures the ENT.J folder and a database file inside it exist with the wanted access
            // rules. The file is created and three commands run inside one transaction, and the
            // file is deleted again if that transaction fails.
            try
            {
                bool a;
                string b;

                // A freshly created folder gets two rules added. An existing folder first has
                // OXT.J applied for each SID before the same kind of rules are added.
                if (MOR.J(ENT.J()) == false)
                {
                    WCY.J(ENT.J());

                    // Re-checked after creation so that a folder that still cannot be found ends
                    // the step with a reported failure rather than a later exception.
                    if (MOR.J(ENT.J()) == false)
                    {
                        NXT.J();
                        PNY.J(HUJ.J(63139));
                        PNY.J(POJ.J(HUJ.J(63232), ENT.J()));
                        PNY.J(HUJ.J(62884));
                        return CUJ.J(36624) != 0;
                    }

                    DirectoryInfo d = UXT.J(ENT.J());

                    DirectorySecurity e = GXT.J(d);
                    FXT.J(e,
                        KXT.J(LXT.J((WellKnownSidType)CUJ.J(36628), null), (FileSystemRights)CUJ.J(36632), (InheritanceFlags)CUJ.J(36636), (PropagationFlags)CUJ.J(36640), (AccessControlType)CUJ.J(36644)));

                    FXT.J(e,
                        KXT.J(LXT.J((WellKnownSidType)CUJ.J(36648), null), (FileSystemRights)CUJ.J(36652), (InheritanceFlags)CUJ.J(36656), (PropagationFlags)CUJ.J(36660), (AccessControlType)CUJ.J(36664)));

                    MXT.J(d, e);
                }
                else
                {
                    DirectoryInfo c = UXT.J(ENT.J());

                    DirectorySecurity d = GXT.J(c);
                    SecurityIdentifier e = LXT.J((WellKnownSidType)CUJ.J(36668), null),
                        f = LXT.J((WellKnownSidType)CUJ.J(36672), null);

                    // OXT.J runs for both identifiers before the new rules are added, so on an
                    // existing folder the old entries for those SIDs are handled before the new
                    // ones are applied.
                    OXT.J(d, e);
                    OXT.J(d, f);

                    FXT.J(d,
                    KXT.J(e, (FileSystemRights)CUJ.J(36676), (InheritanceFlags)CUJ.J(36680), (PropagationFlags)CUJ.J(36684), (AccessControlType)CUJ.J(36688)));

                    FXT.J(d,
                    KXT.J(f, (FileSystemRights)CUJ.J(36692), (InheritanceFlags)CUJ.J(36696), (PropagationFlags)CUJ.J(36700), (AccessControlType)CUJ.J(36704)));

                    MXT.J(c, d);
                }

                // a carries the result from here on. Only the DbException handler below changes
                // it, and the method returns it at the end.
                a = CUJ.J(36708) != 0;

                // An existing database file skips creation entirely and only has its file rules
                // refreshed in the else branch.
                b = POJ.J(ENT.J(), HUJ.J(63283));
                if (AWY.J(b) == false)
                {
                    if (AWY.J(b))
                    {
                        return CUJ.J(36712) != 0;
                    }

                    NXT.J();
                    PNY.J(HUJ.J(63139));
                    PNY.J(POJ.J(HUJ.J(63328), b));
                    // The engine is built from a fixed prefix joined with the file path; NNT.J and
                    // XNT.J are then called on it in that order before the file is checked.
                    SqlCeEngine engine = ZNT.J(POJ.J(HUJ.J(63349), b));
                    NNT.J(engine);
                    XNT.J(engine);

                    // File rules are applied only if the engine step left a file at b.
                    if (AWY.J(b) == true)
                    {
                        FileInfo c = QXT.J(b);
                        FileSecurity d = IXT.J(c);
                        FXT.J(d,
                            SXT.J(LXT.J((WellKnownSidType)CUJ.J(36716), null), (FileSystemRights)CUJ.J(36720), (AccessControlType)CUJ.J(36724)));
                        FXT.J(d,
                            SXT.J(LXT.J((WellKnownSidType)CUJ.J(36728), null), (FileSystemRights)CUJ.J(36732), (AccessControlType)CUJ.J(36736)));
                        EXT.J(c, d);
                    }

                    // The connection string is three parts joined by UUJ.J, with the file path in
                    // the middle.
                    DbConnection connection = TNT.J(UUJ.J(HUJ.J(63349), b, HUJ.J(63374)));
                    try
                    {
                        // If this call fails, the step returns at once: no transaction exists yet
                        // and nothing else here is undone.
                        RNT.J(connection);
                    }
                    catch (Exception)
                    {
                        PNY.J(HUJ.J(63421));
                        PNY.J(HUJ.J(62884));
                        return CUJ.J(36740) != 0;
                    }

                    // All three commands run in this single transaction, so either all their
                    // changes are committed or the DbException path rolls them back together.
                    DbTransaction transaction = YNT.J(connection);

                    try
                    {
                        // Each command is built up in steps: after the first piece, every step
                        // passes the value read back through DNT.J, joined with a further piece,
                        // so the pieces accumulate in order. Every command ends with the same two
                        // HXR.J pairs before ANT.J runs it.
                        using (DbCommand e = JNT.J(connection))
                        {
                            VNT.J(e, HUJ.J(63486));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63533)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63574)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63629)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63678)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63715)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63720), HUJ.J(63749)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63760), HUJ.J(63787)));

                            ANT.J(e);
                        }

                        // Second command, built the same way as the first with its own pieces and
                        // the same two closing HXR.J pairs.
                        using (DbCommand e = JNT.J(connection))
                        {
                            VNT.J(e, HUJ.J(63798));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63533)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63843)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63888)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(181)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63720), HUJ.J(63749)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63760), HUJ.J(63787)));

                            ANT.J(e);
                        }

                        using (DbCommand e = JNT.J(connection))
                        {
                            VNT.J(e, HUJ.J(63929));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(63982)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(64025)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(64072)));
                            VNT.J(e, POJ.J(DNT.J(e), HUJ.J(64113)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63720), HUJ.J(63749)));
                            VNT.J(e, HXR.J(DNT.J(e), HUJ.J(63760), HUJ.J(63787)));

                            ANT.J(e);
                        }

                        // Reached only when all three commands ran without throwing; the existence
                        // report that follows confirms the file after the commit.
                        PNT.J(transaction);
                        bool exists = AWY.J(b);
                        PNY.J(POJ.J(HUJ.J(62832), PJT.J(ref exists)));
                        PNY.J(HUJ.J(62851));
                    }
                    catch (DbException)
                    {
                        // After a rollback the database file is removed below, so a later call
                        // creates it again. The failure is reported through the result value.
                        CNT.J(transaction);
                        PNY.J(HUJ.J(63421));
                        PNY.J(HUJ.J(62884));
                        a = CUJ.J(36744) != 0;
                    }

                    // These calls follow both the commit path and the DbException path. Exceptions
                    // of other types leave this try for the outer catch before reaching them.
                    HNT.J(transaction);
                    WNT.J(connection);
                    BXT.J(connection);

                    // Deleting the file when the transaction failed means the next run finds no
                    // file and takes the creation branch again.
                    if (a == false)
                        File.Delete(b);
                }
                else
                {
                    // For an existing file, OXT.J runs for each of the two identifiers before
                    // their file rules are added, mirroring the existing-folder branch above.
                    FileInfo e = QXT.J(b);
                    FileSecurity f = IXT.J(e);
                    SecurityIdentifier g = LXT.J((WellKnownSidType)CUJ.J(36748), null),
                        h = LXT.J((WellKnownSidType)CUJ.J(36752), null);
                    OXT.J(f, g);
                    OXT.J(f, h);
                    FXT.J(f,
                    SXT.J(g, (FileSystemRights)CUJ.J(36756), (AccessControlType)CUJ.J(36760)));

                    FXT.J(f,
                    SXT.J(h, (FileSystemRights)CUJ.J(36764), (AccessControlType)CUJ.J(36768)));

                    EXT.J(e, f);
                }

                // Creation and the existing-file refresh both end here. a changes from its initial
                // constant only when a DbException occurred.
                return a;
            }
            catch (Exception e)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(e));

                return CUJ.J(36772) != 0;
            }
        }

        /// <summary>
        /// Check if the templates copy is necessary
        /// </summary>
        /// <returns><c>True</c> if templates shall be copied, otherwise <c>false</c>.</returns>
        public bool IsCopyTemplatesRequired()
        {
            // Same structure as the knitting element check, but with the FNT.J folder and a
            // different archive; the same early-exit and Guid comparison rules apply.
            if (MOR.J(FNT.J()) == false)
                return CUJ.J(36776) != 0;

            string a = POJ.J(FNT.J(), HUJ.J(64118));
            if (AWY.J(a) == false)
                return CUJ.J(36780) != 0;

            Guid serverVersion = default, assemblyVersion = default;
            // No catch surrounds this, so a missing or unreadable archive raises an exception to
            // the caller.
            using (ZipFile c = JXT.J(POJ.J(OAY.J(), HUJ.J(64141))))
            {
                if (SQR.J(DXT.J(c), ref assemblyVersion) == false)
                    return CUJ.J(36784) != 0;
            }

            if (SQR.J(VXT.J(a), ref serverVersion) == false)
                return CUJ.J(36788) != 0;

            return VVY.J(serverVersion, assemblyVersion);
        }

        /// <summary>
        /// Copies the templates.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool CopyTemplates()
        {
            return CopyTemplatesCore();
        }

        /// <summary>
        /// Extracts the templates archive into the FNT.J folder and then passes that folder's
        /// stored-value path and the archive's DXT.J value to WJT.J, which is what
        /// IsCopyTemplatesRequired later reads.
        /// </summary>
        private static bool CopyTemplatesCore()
        {
            try
            {
                if (MOR.J(FNT.J()) == false)
                    WCY.J(FNT.J());

                string a = POJ.J(OAY.J(), HUJ.J(64141));

                NXT.J();
                PNY.J(HUJ.J(64208));
                PNY.J(POJ.J(HUJ.J(62781), FNT.J()));
                PNY.J(POJ.J(HUJ.J(62815), a));
                bool exists = AWY.J(a);
                PNY.J(POJ.J(HUJ.J(62832), PJT.J(ref exists)));

                if (AWY.J(a) == false)
                    throw XXT.J();

                // The cast picks how Ionic.Zip treats templates that already exist in the folder.
                // A failure here skips WJT.J, so the Required check continues to report the old
                // state.
                using (ZipFile c = JXT.J(a))
                {
                    TXT.J(c, FNT.J(), (ExtractExistingFileAction)CUJ.J(36792));
                    WJT.J(POJ.J(FNT.J(), HUJ.J(64118)), DXT.J(c));
                }

                PNY.J(HUJ.J(62851));

                return CUJ.J(36796) != 0;
            }
            catch (Exception e)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(e));

                return CUJ.J(36800) != 0;
            }
        }

        #region ICopyDeployment

        /// <summary>
        /// Gets a value indicating whether this instance is first.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is first; otherwise, <c>false</c>.
        /// </value>
        public bool IsFirst => isFirst;

        /// <summary>
        /// Executes the pre import process.
        /// </summary>
        public bool PreRequirements()
        {
            // The native call's result is returned unchanged, so a false from the library is the
            // caller's signal that preparation failed.
            return PrepareConsole(CUJ.J(36804) != 0);
        }

        /// <summary>
        /// Called when done all work.
        /// Can be used to release resources, close the application or what ever.
        /// </summary>
        public void Done()
        {
            // The marker is written only when this process started as the first run. Any failure
            // to write it is ignored, so Done() never throws.
            if (isFirst == true)
            {
                string a = POJ.J(AXT.J(), HUJ.J(64251));
                try
                {
                    BHY.J(a);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the console.
        /// </summary>
        public void ShowConsole()
        {
            // ShowConsole and HideConsole both act only when SNT.J(this) allows it; otherwise they
            // do nothing.
            if (SNT.J(this))
            {
                BGA.J();
                PNY.J(HUJ.J(64276));
                PNY.J(HUJ.J(64327));
                NXT.J();
            }
        }

        /// <summary>
        /// Hides the console.
        /// </summary>
        /// <param name="wait">if set to <c>true</c> [wait].</param>
        public void HideConsole(bool wait)
        {
            if (SNT.J(this))
            {
                // With wait set, INT.J runs before the console is hidden. Without it, hiding
                // follows at once.
                if (wait)
                    INT.J();

                LNT.J(CUJ.J(36808));
                BGA.WH();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is console mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is console mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsConsoleMode
        {
            get { return isConsoleMode; }
            set { isConsoleMode = value; }
        }
        #endregion

        /// <summary>
        /// Starts the import of the deployment files.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool Start()
        {
            // Start runs the steps strictly in this order and returns at the first failure. Steps
            // that already ran are not undone, and QNT.J gets a step-specific flag before each
            // return.
            MNT.J(this);

            // Start is the only path that copies the earlier version's settings; StartIndirect
            // begins with the templates.
            if (CopyPreviousVersionSettings() == false)
            {
                QNT.J(this, CUJ.J(36812) != 0);
                return CUJ.J(36816) != 0;
            }

            if (CopyTemplatesCore() == false)
            {
                QNT.J(this, CUJ.J(36820) != 0);
                return CUJ.J(36824) != 0;
            }

            // The first CreateElementDataBase call runs before the knitting archive is extracted,
            // and its result does not stop the sequence. The second call, after extraction, is the
            // one that decides whether Start continues.
            var a = CreateElementDataBase();

            if (CopyKnittingElementDataBaseCore() == false)
            {
                QNT.J(this, CUJ.J(36828) != 0);
                return CUJ.J(36832) != 0;
            }

            if (CreateElementDataBase() == false)
            {
                QNT.J(this, CUJ.J(36836) != 0);
                return CUJ.J(36840) != 0;
            }

            if (CopyMachineDataBaseCore() == false)
            {
                QNT.J(this, CUJ.J(36844) != 0);
                return CUJ.J(36848) != 0;
            }

            if (CopyPrintLayoutsCore() == false)
            {
                QNT.J(this, CUJ.J(36852) != 0);
                return CUJ.J(36856) != 0;
            }

            // Registry values and the helper process are only part of Start; StartIndirect ends
            // after the print layouts.
            if (SetRegistryValues() == false)
            {
                QNT.J(this, CUJ.J(36860) != 0);
                return CUJ.J(36864) != 0;
            }

            if (StartPrintingService() == false)
            {
                QNT.J(this, CUJ.J(36868) != 0);
                return CUJ.J(36872) != 0;
            }

            // Reached only after every step reported success. The flag passed here differs from
            // the ones used on the failure paths.
            QNT.J(this, CUJ.J(36876) != 0);
            return CUJ.J(36880) != 0;
        }

        /// <summary>
        /// Starts the import of the deployment files.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool StartIndirect()
        {
            // Same order as Start from the templates through the print layouts, without MNT.J, the
            // settings copy, the registry step or the helper process. QNT.J is called only on
            // failure.
            if (CopyTemplatesCore() == false)
            {
                QNT.J(this, CUJ.J(36884) != 0);
                return CUJ.J(36888) != 0;
            }

            var a = CreateElementDataBase();

            if (CopyKnittingElementDataBaseCore() == false)
            {
                QNT.J(this, CUJ.J(36892) != 0);
                return CUJ.J(36896) != 0;
            }

            if (CreateElementDataBase() == false)
            {
                QNT.J(this, CUJ.J(36900) != 0);
                return CUJ.J(36904) != 0;
            }

            if (CopyMachineDataBaseCore() == false)
            {
                QNT.J(this, CUJ.J(36908) != 0);
                return CUJ.J(36912) != 0;
            }

            if (CopyPrintLayoutsCore() == false)
            {
                QNT.J(this, CUJ.J(36916) != 0);
                return CUJ.J(36920) != 0;
            }

            return CUJ.J(36924) != 0;
        }

        /// <summary>
        /// Copies the print layouts.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        public bool CopyPrintLayouts()
        {
            return CopyPrintLayoutsCore();
        }

        /// <summary>
        /// Copies the print layouts.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        private static bool CopyPrintLayoutsCore()
        {
            try
            {
                // Copies every matching file from the source folder into BNT.J, keeping each
                // file's name as given by ONT.J. A target that already exists is kept only when
                // UNT.J and then GNT.J both accept it.
                if (MOR.J(BNT.J()) == false)
                    WCY.J(BNT.J());

                string[] a = YXT.J(POJ.J(OAY.J(), HUJ.J(64396)), HUJ.J(64411));

                NXT.J();
                PNY.J(HUJ.J(64428));

                // Start and step of the loop come from CUJ.J. An exception on any file ends the
                // whole loop, and files copied before it stay in place.
                for (int index = CUJ.J(36928); index < a.Length; index += CUJ.J(36936))
                {
                    string b = a[index];
                    PNY.J(POJ.J(HUJ.J(62815), b));
                    string c = POJ.J(BNT.J(), ONT.J(b));

                    PNY.J(POJ.J(HUJ.J(62781), c));

                    if (AWY.J(c) == true)
                    {
                        // A fresh ICustomerLayout is resolved for each existing target, so no
                        // state carries over from one file to the next.
                        ICustomerLayout d = DependencyInjectionFactory.GetInstance<ICustomerLayout>();
                        if (UNT.J(d, c))
                        {
                            // Only a target that UNT.J loads and GNT.J accepts is skipped. A
                            // target that fails to load or is not accepted is overwritten by the
                            // copy below.
                            if (GNT.J(d))
                            {
                                PNY.J(HUJ.J(64497));
                                continue;
                            }

                            PNY.J(HUJ.J(64534));
                        }
                        else PNY.J(HUJ.J(64567));
                    }

                    // The third argument comes from CUJ.J and is passed as a bool, so whether an
                    // existing file may be replaced depends on that constant.
                    KNT.J(b, c, CUJ.J(36932) != 0);

                    PNY.J(HUJ.J(64598));
                }

                // Success here only means no exception occurred, even when the source folder had
                // no matching files.
                return CUJ.J(36940) != 0;
            }
            catch (Exception e)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(e));

                return CUJ.J(36944) != 0;
            }
        }

        /// <summary>
        /// Starts the printing service.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        private static bool StartPrintingService()
        {
            try
            {
                // Both early exits return constants from CUJ.J rather than throwing, so a missing
                // folder or executable is decided by those numbers and not by an exception.
                string a = RDT.J(PZT.J());

                if (YHY.J(a))
                {
                    return CUJ.J(36948) != 0;
                }
                a = POJ.J(a, HUJ.J(64633));
                if (AWY.J(a) == false)
                {
                    return CUJ.J(36952) != 0;
                }

                NXT.J();
                PNY.J(HUJ.J(64658));

                // CZT.J may return null. In that case the step reports nothing more and still
                // returns the same constant as when the process was started.
                Process b = CZT.J(a, HUJ.J(64707));

                // For a started process, HZT.J is called first, and only then is WZT.J(b)
                // formatted into the message.
                if (b != null)
                {
                    HZT.J(b);
                    PNY.J(DOJ.J(HUJ.J(64728), WZT.J(b)));
                }

                return CUJ.J(36956) != 0;
            }
            catch (Exception e)
            {
                PNY.J(HUJ.J(62884));
                PNY.J(XAY.J(e));

                return CUJ.J(36960) != 0;
            }
        }

        /// <summary>
        /// Looks for sibling folders of the AXT.J folder whose names end in a version lower than
        /// the current one and picks the last one in sorted order. It then copies one file from
        /// that folder into the AXT.J folder.
        /// </summary>
        private static bool CopyPreviousVersionSettings()
        {
            SZT.J(HUJ.J(64745));

            string a = AXT.J();
            // a is narrowed to part of itself; the end position comes from FZT.J, which searches a
            // for one character, starting from a position derived from FAY.WH(a).
            a = EAY.J(a, CUJ.J(36964), FZT.J(a, (char)CUJ.J(36968), FAY.WH(a) - CUJ.J(36972)));
            string b = FormatVersion(HUJ.J(205));

            SortedDictionary<string, string> c = EZT.J();

            // Every folder found under the narrowed path is examined, and the current install's
            // own folder can be among them.
            string[] directories = ZZT.J(a);
            int number = default;

            for (int index = CUJ.J(36976); index < directories.Length; index += CUJ.J(37000))
            {
                string directory = directories[index];
                // The version text is the part of the folder name after the character found by
                // NZT.J, shifted by a CUJ.J offset.
                string versionText = QVY.J(directory, NZT.J(directory, (char)CUJ.J(36980)) + CUJ.J(36984));

                StringBuilder version = SOJ.J();
                // The split uses the same separators as FormatVersion, so the folder versions and
                // the reference version are cut the same way.
                string[] parts = JHY.J(versionText, AXR.J(HUJ.J(10501)));

                for (int part = CUJ.J(36988); part < parts.Length; part += CUJ.J(36992))
                {
                    // Parts that ZCY.J can't parse are dropped silently, so a folder name with
                    // non-numeric pieces gives a shorter version string.
                    if (ZCY.J(parts[part], ref number) == true)
                        XZT.J(version, HUJ.J(64822), number);
                }

                // Both strings come from the same XZT.J format, so TZT.J compares them in the same
                // shape; only folders on one side of the reference, as chosen by the CUJ.J bound,
                // are kept.
                if (TZT.J(ZUJ.J(version), b) < CUJ.J(36996))
                    RZT.J(c, ZUJ.J(version), directory);
            }

            // With no qualifying folders the method falls through to the final report and the
            // constant below, without copying anything.
            if (YZT.J(c) > CUJ.J(37004))
            {
                SortedDictionary<string, string>.Enumerator enumerator = JZT.J(c);

                string lastDirectory = null;

                // Enumeration follows the dictionary's key order, and each pass overwrites
                // lastDirectory, so the folder kept is the one with the last key.
                while (AZT.J(ref enumerator))
                {
                    KeyValuePair<string, string> pair = DZT.J(ref enumerator);

                    lastDirectory = VZT.J(ref pair);
                }

                string sourcePath = POJ.J(lastDirectory, HUJ.J(64843));

                // If the chosen folder lacks the file, nothing is copied and the method ends the
                // same way as when no folder qualified.
                if (AWY.J(sourcePath))
                {
                    try
                    {
                        KNT.J(sourcePath, POJ.J(AXT.J(), HUJ.J(64884)), CUJ.J(37008) != 0);
                        PNY.J(HUJ.J(64923));
                        return CUJ.J(37012) != 0;
                    }
                    catch (Exception ex)
                    {
                        PNY.J(HUJ.J(64928));
                        PNY.J(XAY.J(ex));
                        return CUJ.J(37016) != 0;
                    }
                }
            }

            PNY.J(HUJ.J(64941));
            return CUJ.J(37020) != 0;
        }

        /// <summary>
        /// Turns a version string into the same shape the directory loop builds. Every part goes
        /// through LZT.J with no parse check, while the loop drops parts that ZCY.J rejects.
        /// </summary>
        private static string FormatVersion(string version)
        {
            StringBuilder builder = SOJ.J();

            string[] parts = JHY.J(version, AXR.J(HUJ.J(10501)));

            for (int index = CUJ.J(37024); index < parts.Length; index += CUJ.J(37028))
            {
                string part = parts[index];

                XZT.J(builder, HUJ.J(64822), LZT.J(part));
            }

            return ZUJ.J(builder);
        }

        /// <summary>
        /// Changes the registry value.
        /// </summary>
        /// <returns><c>True</c> on success, otherwise <c>false</c>.</returns>
        private static bool SetRegistryValues()
        {
            // Seven keys under HKEY_CURRENT_USER are handled in turn. If PRT.J gives null for any
            // key, the step reports it and stops, and the keys already written stay as they are.
            PNY.J(HUJ.J(64958));

            RegistryKey a = PRT.J(Registry.CurrentUser, HUJ.J(65009));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37032) != 0;
            }
            // Each write passes string.Empty as the name, and HRT.J is called on the key before
            // the variable is reused for the next one.
            CRT.J(a, string.Empty, HUJ.J(65085));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65134));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37036) != 0;
            }
            CRT.J(a, string.Empty, HUJ.J(65085));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65179));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37040) != 0;
            }
            CRT.J(a, string.Empty, HUJ.J(65262));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65303));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37044) != 0;
            }
            // This value and the last one are the only ones built at run time, both from IZT.J
            // joined with fixed parts.
            CRT.J(a, string.Empty, POJ.J(IZT.J(), HUJ.J(65410)));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65415));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37048) != 0;
            }
            CRT.J(a, string.Empty, HUJ.J(65510));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65519));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37052) != 0;
            }
            CRT.J(a, string.Empty, HUJ.J(65624));
            HRT.J(a);

            a = PRT.J(Registry.CurrentUser, HUJ.J(65635));

            if (a == null)
            {
                PNY.J(HUJ.J(65052));
                return CUJ.J(37056) != 0;
            }
            CRT.J(a, string.Empty, UUJ.J(HUJ.J(65756), IZT.J(), HUJ.J(65759)));
            HRT.J(a);

            // Reached only when all seven keys were opened and written. No try surrounds these
            // calls, so an exception from the registry reaches Start directly.
            return CUJ.J(37060) != 0;
        }
    }
}
