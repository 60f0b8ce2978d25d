/*
 * Checks the strong-name signature of the assembly returned by YLA.J and throws when the check
 * fails. HC chooses the route. When ZLA.J(ELA.J()) reaches SJC.J(8420) and IsMonoRuntimeMissing is
 * false, StrongNameVerifier.Verify runs. Otherwise HC calls the mscoree export through J. Verify
 * first compares the expected key bytes with the assembly's own bytes. It then obtains
 * ICLRMetaHost, ICLRRuntimeInfo and ICLRStrongName in that order through CLRCreateInstance, asks
 * the last one to verify the file, and releases every interface it obtained in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace A
{
    internal sealed partial class GJC
    {
        /// <summary>
        /// Both flags are marshaled as single bytes (U1), matching the one-byte BOOLEAN of the
        /// native StrongNameSignatureVerificationEx.
        /// </summary>
        [DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet = CharSet.Unicode)]
        internal static extern bool J(string assemblyPath, [MarshalAs(UnmanagedType.U1)] bool forceVerification, [MarshalAs(UnmanagedType.U1)] ref bool wasVerificationForced);

        static bool IsMonoRuntimeMissing()
        {
            // Yields 1 when NLA.J("Mono.Runtime") returns null and 0 otherwise, then compares that
            // with SJC.J(8416).
            return (NLA.J("Mono.Runtime") == null ? 1 : 0) == SJC.J(8416);
        }

        internal static void HC()
        {
            string expectedKey = "fJ/3UWgu57s=";
            // Both branches receive the same expectedKey string.
            if (ZLA.J(ELA.J()) >= SJC.J(8420))
            {
                if (!IsMonoRuntimeMissing())
                {
                    // The return keeps the direct J call below from also running after Verify.
                    GJC.StrongNameVerifier.Verify(expectedKey);
                    return;
                }
            }
            J(expectedKey);
        }

        private sealed class StrongNameVerifier
        {
            [DllImport("mscoree.dll", EntryPoint = "CLRCreateInstance")]
            private static extern int CreateClrInstance(ref Guid classId, ref Guid interfaceId, ref IntPtr instance);

            /// <summary>
            /// Each Guid is built at type initialization from eleven SJC.J values, in the order of
            /// Guid's (uint, ushort, ushort, eight bytes) constructor. The fields are passed by ref
            /// to the native and COM calls below.
            /// </summary>
            static Guid StrongNameClassId = new Guid((uint)SJC.J(8536), (ushort)SJC.J(8540), (ushort)SJC.J(8544), (byte)SJC.J(8548), (byte)SJC.J(8552), (byte)SJC.J(8556), (byte)SJC.J(8560), (byte)SJC.J(8564), (byte)SJC.J(8568), (byte)SJC.J(8572), (byte)SJC.J(8576));

            static Guid StrongNameInterfaceId = new Guid((uint)SJC.J(8580), (ushort)SJC.J(8584), (ushort)SJC.J(8588), (byte)SJC.J(8592), (byte)SJC.J(8596), (byte)SJC.J(8600), (byte)SJC.J(8604), (byte)SJC.J(8608), (byte)SJC.J(8612), (byte)SJC.J(8616), (byte)SJC.J(8620));

            static Guid MetaHostClassId = new Guid((uint)SJC.J(8624), (ushort)SJC.J(8628), (ushort)SJC.J(8632), (byte)SJC.J(8636), (byte)SJC.J(8640), (byte)SJC.J(8644), (byte)SJC.J(8648), (byte)SJC.J(8652), (byte)SJC.J(8656), (byte)SJC.J(8660), (byte)SJC.J(8664));
            static Guid MetaHostInterfaceId = new Guid((uint)SJC.J(8668), (ushort)SJC.J(8672), (ushort)SJC.J(8676), (byte)SJC.J(8680), (byte)SJC.J(8684), (byte)SJC.J(8688), (byte)SJC.J(8692), (byte)SJC.J(8696), (byte)SJC.J(8700), (byte)SJC.J(8704), (byte)SJC.J(8708));

            static Guid RuntimeInfoInterfaceId = new Guid((uint)SJC.J(8712), (ushort)SJC.J(8716), (ushort)SJC.J(8720), (byte)SJC.J(8724), (byte)SJC.J(8728), (byte)SJC.J(8732), (byte)SJC.J(8736), (byte)SJC.J(8740), (byte)SJC.J(8744), (byte)SJC.J(8748), (byte)SJC.J(8752));

            internal static void Verify(string expectedKey)
            {
                // The final throw depends only on this flag, not on whether an exception occurred.
                bool verified = (byte)SJC.J(8484) != 0;
                Exception failure = null;
                try
                {
                    if (expectedKey != null)
                    {
                        // The byte comparison runs only when the key is non-null,
                        // XVP.J(expectedKey) exceeds SJC.J(8488), and ULA.J returns an array.
                        if (XVP.J(expectedKey) > SJC.J(8488))
                        {
                            byte[] expectedBytes = ULA.J(expectedKey);
                            if (expectedBytes != null)
                            {
                                byte[] actualBytes = GLA.J(MLA.J(YLA.J()));
                                // The loop is bounded by expectedBytes.Length alone. An exception
                                // thrown while indexing actualBytes is caught below and kept as
                                // failure, like the mismatch exception.
                                for (int index = SJC.J(8492); index < expectedBytes.Length; index += SJC.J(8496))
                                {
                                    if (expectedBytes[index] != actualBytes[index])
                                    {
                                        throw JSA.J("Public Key mistmatch");
                                    }
                                }
                            }
                        }
                    }
                    string assemblyPath = KLA.J(YLA.J());
                    // A null or empty path sets verified from SJC.J(8500) and never calls the CLR
                    // API.
                    if (assemblyPath == null || XVP.J(assemblyPath) == 0)
                    {
                        verified = (byte)SJC.J(8500) != 0;
                    }
                    else
                    {
                        // A false result is turned into an exception so it is recorded as failure
                        // and its text reaches the final message.
                        verified = VerifyViaClrApi(assemblyPath);
                        if (!verified)
                        {
                            throw JSA.J("Verification via API failed.");
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Every exception, including the ones thrown on purpose above, ends up here;
                    // throwing is decided afterwards from verified.
                    failure = exception;
                }
                if (!verified)
                {
                    string message = FMP.J("Strong name validation for the assembly '", QLA.J(MLA.J(YLA.J())), "'  failed. Assembly not strong-named or is tampered. ");
                    if (failure != null)
                    {
                        // The caught exception's ILA.J text is appended, so the message shows
                        // which step failed.
                        message = PMC.J(message, ILA.J(failure));
                    }
                    throw JSA.J(message);
                }
            }

            private static bool VerifyViaClrApi(string assemblyPath)
            {
                // All three references are declared outside the try block so the finally block can
                // release whichever ones were obtained.
                ICLRMetaHost metaHost = null;
                ICLRRuntimeInfo runtimeInfo = null;
                ICLRStrongName strongName = null;
                try
                {
                    IntPtr instance = IntPtr.Zero;
                    int result = CreateClrInstance(ref MetaHostClassId, ref MetaHostInterfaceId, ref instance);
                    // Each step continues only when the HRESULT is 0 and the returned pointer is
                    // non-zero. Any other outcome falls through to the return after the finally
                    // block.
                    if (result == 0)
                    {
                        if (NFA.J(instance, IntPtr.Zero))
                        {
                            metaHost = WIA.J(instance) as ICLRMetaHost;
                            BLA.J(instance);
                            string version = FHA.J(ELA.J());
                            // The runtime version passed to GetRuntime is "v" followed by the
                            // SCA.J result, which takes the SJC.J(8504) value and the HIA.J
                            // position of a character within version.
                            version = PMC.J("v", SCA.J(version, SJC.J(8504), HIA.J(version, (char)SJC.J(8508))));
                            // instance is reset before each out or ref call so that every step
                            // starts from IntPtr.Zero.
                            instance = IntPtr.Zero;
                            result = metaHost.GetRuntime(version, ref RuntimeInfoInterfaceId, out instance);
                            if (result == 0)
                            {
                                if (NFA.J(instance, IntPtr.Zero))
                                {
                                    runtimeInfo = WIA.J(instance) as ICLRRuntimeInfo;
                                    BLA.J(instance);
                                    instance = IntPtr.Zero;
                                    result = runtimeInfo.GetInterface(ref StrongNameClassId, ref StrongNameInterfaceId, ref instance);
                                    if (result == 0)
                                    {
                                        if (NFA.J(instance, IntPtr.Zero))
                                        {
                                            strongName = WIA.J(instance) as ICLRStrongName;
                                            BLA.J(instance);
                                            byte wasVerified = (byte)SJC.J(8512);
                                            result = strongName.StrongNameSignatureVerificationEx(assemblyPath, (byte)SJC.J(8516), ref wasVerified);
                                            // A failed HRESULT returns SJC.J(8528) != 0 without
                                            // looking at wasVerified.
                                            if (result != 0)
                                            {
                                                return SJC.J(8528) != 0;
                                            }
                                            return (wasVerified == SJC.J(8520) ? 1 : 0) == SJC.J(8524);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Interfaces are released in reverse order of acquisition, and each field is
                    // set to null afterwards.
                    if (strongName != null)
                    {
                        OLA.J(strongName);
                        strongName = null;
                    }
                    if (runtimeInfo != null)
                    {
                        OLA.J(runtimeInfo);
                        runtimeInfo = null;
                    }
                    if (metaHost != null)
                    {
                        OLA.J(metaHost);
                        metaHost = null;
                    }
                }
                // Reached whenever any step in the chain fails.
                return SJC.J(8532) != 0;
            }

            /// <summary>
            /// With InterfaceIsIUnknown, methods map to vtable slots in declaration order. The
            /// unused methods are placeholders that keep GetInterface in the seventh slot, so
            /// removing or reordering them would make calls land on the wrong native method.
            /// PreserveSig returns each HRESULT as an int instead of turning it into an exception.
            /// </summary>
            [ComImport]
            [Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            private interface ICLRRuntimeInfo
            {
                [PreserveSig]
                int GetVersionString();

                [PreserveSig]
                int GetRuntimeDirectory();

                [PreserveSig]
                int IsLoaded();

                [PreserveSig]
                int LoadErrorString();

                [PreserveSig]
                int LoadLibrary();

                [PreserveSig]
                int GetProcAddress();

                [PreserveSig]
                int GetInterface(ref Guid classId, ref Guid interfaceId, ref IntPtr instance);

                [PreserveSig]
                int IsLoadable();

                [PreserveSig]
                int SetDefaultStartupFlags();

                [PreserveSig]
                int GetDefaultStartupFlags();

                [PreserveSig]
                int BindAsLegacyV2Runtime();

                [PreserveSig]
                int IsStarted();
            }

            [ComImport]
            [Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            private interface ICLRStrongName
            {
                [PreserveSig]
                int GetHashFromAssemblyFile();

                [PreserveSig]
                int GetHashFromAssemblyFileW();

                [PreserveSig]
                int GetHashFromBlob();

                [PreserveSig]
                int GetHashFromFile();

                [PreserveSig]
                int GetHashFromFileW();

                [PreserveSig]
                int GetHashFromHandle();

                [PreserveSig]
                int StrongNameCompareAssemblies();

                [PreserveSig]
                int StrongNameFreeBuffer();

                [PreserveSig]
                int StrongNameGetBlob();

                [PreserveSig]
                int StrongNameGetBlobFromImage();

                [PreserveSig]
                int StrongNameGetPublicKey();

                [PreserveSig]
                int StrongNameHashSize();

                [PreserveSig]
                int StrongNameKeyDelete();

                [PreserveSig]
                int StrongNameKeyGen();

                [PreserveSig]
                int StrongNameKeyGenEx();

                [PreserveSig]
                int StrongNameKeyInstall();

                [PreserveSig]
                int StrongNameSignatureGeneration();

                [PreserveSig]
                int StrongNameSignatureGenerationEx();

                [PreserveSig]
                int StrongNameSignatureSize();

                [PreserveSig]
                int StrongNameSignatureVerification();

                /// <summary>
                /// Byte parameters stand in for the native one-byte BOOLEAN flags.
                /// </summary>
                [PreserveSig]
                int StrongNameSignatureVerificationEx(string assemblyPath, byte forceVerification, ref byte wasVerified);

                [PreserveSig]
                int StrongNameSignatureVerificationFromImage();

                [PreserveSig]
                int StrongNameTokenFromAssembly();

                [PreserveSig]
                int StrongNameTokenFromAssemblyEx();

                [PreserveSig]
                int StrongNameTokenFromPublicKey();
            }

            [ComImport]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
            private interface ICLRMetaHost
            {
                [PreserveSig]
                int GetRuntime(string version, ref Guid interfaceId, out IntPtr runtime);

                [PreserveSig]
                int GetVersionFromFile(string filePath, StringBuilder buffer, ref uint bufferLength);

                [PreserveSig]
                int EnumerateInstalledRuntimes();

                [PreserveSig]
                int EnumerateLoadedRuntimes();

                [PreserveSig]
                int RequestRuntimeLoadedNotification();

                [PreserveSig]
                int QueryLegacyV2RuntimeBinding();

                [PreserveSig]
                int ExitProcess();
            }
        }
    }
}
