/*
 * Checks the strong-name signature of an assembly, and optionally an expected public key token,
 * and throws when the check fails. Validate picks the route: when YIY.J of RLHH.J() reaches a
 * table threshold and the runtime is not Mono, it calls ClrStrongNameVerifier.Verify; otherwise
 * the token goes to J. Verify compares token bytes and then hands the assembly path to
 * VerifyWithClrHost, which obtains three COM interfaces through mscoree one after another and
 * releases them in reverse. The thresholds, loop bounds and GUID parts are read from
 * ConstantTable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace A
{
    internal sealed partial class StrongNameValidator
    {
        /// <summary>
        /// Reaches the runtime's hosting API through COM: the static constructor builds the GUIDs,
        /// Verify runs the token and path checks, and VerifyWithClrHost asks the runtime to verify
        /// the file's signature.
        /// </summary>
        private sealed class ClrStrongNameVerifier
        {
            /// <summary>
            /// For ComImport interfaces, declaration order fixes vtable slot order, so methods that
            /// are never called must stay in place for the called ones to reach their slots;
            /// PreserveSig makes each call return the raw HRESULT instead of throwing.
            /// </summary>
            [ComImport]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
            private interface IClrMetaHost
            {
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetRuntime(string version, ref Guid interfaceId, out IntPtr runtime);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetVersionFromFile(string filePath, global::System.Text.StringBuilder buffer, ref uint bufferLength);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int EnumerateInstalledRuntimes();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int EnumerateLoadedRuntimes();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int RequestRuntimeLoadedNotification();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int QueryLegacyV2RuntimeBinding();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int ExitProcess();
            }

            /// <summary>
            /// Only GetInterface is called on this interface; it is the seventh declaration, so the
            /// six before it must keep their order.
            /// </summary>
            [ComImport]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891")]
            private interface IClrRuntimeInfo
            {
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetVersionString();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetRuntimeDirectory();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int IsLoaded();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int LoadErrorString();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int LoadLibrary();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetProcAddress();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetInterface(ref Guid classId, ref Guid interfaceId, ref IntPtr instance);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int IsLoadable();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int SetDefaultStartupFlags();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetDefaultStartupFlags();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int BindAsLegacyV2Runtime();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int IsStarted();
            }

            /// <summary>
            /// StrongNameSignatureVerificationEx is the twenty-first declaration, and the twenty
            /// entries above it hold the slots in front of it.
            /// </summary>
            [ComImport]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            [Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D")]
            private interface IClrStrongName
            {
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromAssemblyFile();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromAssemblyFileW();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromBlob();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromFile();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromFileW();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int GetHashFromHandle();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameCompressPublicKey();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameFreeBuffer();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameGetBlob();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameGetBlobFromImage();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameGetPublicKey();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameHashSize();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameKeyDelete();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameKeyGen();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameKeyGenEx();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameKeyInstall();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureGeneration();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureGenerationEx();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureSize();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureVerification();
                /// <summary>
                /// One byte flag forces verification; the other is passed by ref so the native side
                /// can report whether verification took place.
                /// </summary>
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureVerificationEx(string filePath, byte forceVerification, ref byte wasVerified);
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameSignatureVerificationFromImage();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameTokenFromAssembly();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameTokenFromAssemblyEx();
                [MethodImpl(MethodImplOptions.PreserveSig)]
                int StrongNameTokenFromPublicKey();
            }
            /// <summary>
            /// Returns an HRESULT; the caller below treats only zero as success and then reads the
            /// interface pointer from instance.
            /// </summary>
            [DllImport("mscoree.dll")]
            private static extern int CLRCreateInstance(ref Guid classId, ref Guid interfaceId, ref IntPtr instance);

            /// <summary>
            /// Filled once by the static constructor; the fields are passed by ref to the COM
            /// calls, which take their address.
            /// </summary>
            private static Guid strongNameClassId;

            /// <summary>
            /// Each Guid is built from eleven Int32 reads four bytes apart, cast down to the uint,
            /// two ushort and eight byte parts. The first spans 452040 to 452080, so the next
            /// starts at 452084, and the five together end at 452256.
            /// </summary>
            static ClrStrongNameVerifier()
            {
                strongNameClassId = new Guid((uint)ConstantTable.ReadInt32(452040), (ushort)ConstantTable.ReadInt32(452044), (ushort)ConstantTable.ReadInt32(452048), (byte)ConstantTable.ReadInt32(452052), (byte)ConstantTable.ReadInt32(452056), (byte)ConstantTable.ReadInt32(452060), (byte)ConstantTable.ReadInt32(452064), (byte)ConstantTable.ReadInt32(452068), (byte)ConstantTable.ReadInt32(452072), (byte)ConstantTable.ReadInt32(452076), (byte)ConstantTable.ReadInt32(452080));
                strongNameInterfaceId = new Guid((uint)ConstantTable.ReadInt32(452084), (ushort)ConstantTable.ReadInt32(452088), (ushort)ConstantTable.ReadInt32(452092), (byte)ConstantTable.ReadInt32(452096), (byte)ConstantTable.ReadInt32(452100), (byte)ConstantTable.ReadInt32(452104), (byte)ConstantTable.ReadInt32(452108), (byte)ConstantTable.ReadInt32(452112), (byte)ConstantTable.ReadInt32(452116), (byte)ConstantTable.ReadInt32(452120), (byte)ConstantTable.ReadInt32(452124));

                metaHostClassId = new Guid((uint)ConstantTable.ReadInt32(452128), (ushort)ConstantTable.ReadInt32(452132), (ushort)ConstantTable.ReadInt32(452136), (byte)ConstantTable.ReadInt32(452140), (byte)ConstantTable.ReadInt32(452144), (byte)ConstantTable.ReadInt32(452148), (byte)ConstantTable.ReadInt32(452152), (byte)ConstantTable.ReadInt32(452156), (byte)ConstantTable.ReadInt32(452160), (byte)ConstantTable.ReadInt32(452164), (byte)ConstantTable.ReadInt32(452168));
                metaHostInterfaceId = new Guid((uint)ConstantTable.ReadInt32(452172), (ushort)ConstantTable.ReadInt32(452176), (ushort)ConstantTable.ReadInt32(452180), (byte)ConstantTable.ReadInt32(452184), (byte)ConstantTable.ReadInt32(452188), (byte)ConstantTable.ReadInt32(452192), (byte)ConstantTable.ReadInt32(452196), (byte)ConstantTable.ReadInt32(452200), (byte)ConstantTable.ReadInt32(452204), (byte)ConstantTable.ReadInt32(452208), (byte)ConstantTable.ReadInt32(452212));
                runtimeInfoInterfaceId = new Guid((uint)ConstantTable.ReadInt32(452216), (ushort)ConstantTable.ReadInt32(452220), (ushort)ConstantTable.ReadInt32(452224), (byte)ConstantTable.ReadInt32(452228), (byte)ConstantTable.ReadInt32(452232), (byte)ConstantTable.ReadInt32(452236), (byte)ConstantTable.ReadInt32(452240), (byte)ConstantTable.ReadInt32(452244), (byte)ConstantTable.ReadInt32(452248), (byte)ConstantTable.ReadInt32(452252), (byte)ConstantTable.ReadInt32(452256));
            }

            private static Guid strongNameInterfaceId;

            private static Guid metaHostClassId;

            private static Guid metaHostInterfaceId;

            private static Guid runtimeInfoInterfaceId;

            /// <summary>
            /// Runs the token comparison and the signature check inside one try block. Any
            /// exception is kept rather than rethrown, and the outcome rests on flag alone, which
            /// starts from the table value at 451988.
            /// </summary>
            internal static void Verify(string expectedPublicKeyToken)
            {
                bool flag = (byte)ConstantTable.ReadInt32(451988) != 0;
                Exception exception = null;
                try
                {
                    byte[] expectedToken, actualToken;
                    int index;
                    if (expectedPublicKeyToken != null)
                    {
                        // A null token, or one whose length FAY.WH reports at or below the
                        // threshold, skips the byte comparison; so does a null result from OPI.J.
                        if (FAY.WH(expectedPublicKeyToken) > ConstantTable.ReadInt32(451992))
                        {
                            expectedToken = OPI.J(expectedPublicKeyToken);
                            if (expectedToken != null)
                            {
                                actualToken = NLHH.J(PPY.J(WPY.J()));
                                // Start and step both come from the table: a start of 0 with a
                                // step of 1 compares every byte, while a step of 2 would compare
                                // every other one. If actualToken is shorter than expectedToken,
                                // the indexing throws and the handler below keeps that exception.
                                for (index = ConstantTable.ReadInt32(451996); index < expectedToken.Length; index += ConstantTable.ReadInt32(452000))
                                {
                                    if (expectedToken[index] != actualToken[index])
                                    {
                                        // A mismatch throws before flag is reassigned, so whether
                                        // it fails validation depends on the starting value of
                                        // flag.
                                        throw OCY.J("Public Key mistmatch");
                                    }
                                }
                            }
                        }
                    }

                    string assemblyPath = (XLHH.J(WPY.J()));
                    // With no usable path, flag is taken from the table instead of asking the
                    // runtime.
                    if (assemblyPath == null || FAY.WH(assemblyPath) == 0)
                    {
                        flag = (byte)ConstantTable.ReadInt32(452004) != 0;
                    }
                    else
                    {
                        flag = VerifyWithClrHost(assemblyPath);
                        if (!flag)
                        {
                            // A false result becomes the caught exception, so it is passed to
                            // XAY.J when the final message is built.
                            throw OCY.J("Verification via API failed.");
                        }
                    }
                }

                catch (Exception ex)
                {
                    exception = ex;
                }

                // Only a false flag raises the final error; a caught exception with a true flag is
                // dropped.
                if (!flag)
                {
                    string message = (UUJ.J("Strong name validation for the assembly '",
                                       CPY.J(PPY.J(WPY.J())),
                                       "'  failed. Assembly not strong-named or is tampered. "));

                    if (exception != null)
                    {
                        message = POJ.J(message, XAY.J(exception));
                    }

                    throw OCY.J(message);
                }
            }

            /// <summary>
            /// Goes from the meta host to the runtime info to the strong-name interface, each step
            /// only when the HRESULT is zero and DIY.J accepts the returned pointer. Any other
            /// outcome falls out of the nested blocks to the table value at 452036.
            /// </summary>
            private static bool VerifyWithClrHost(string assemblyPath)
            {
                IClrMetaHost metaHost = null;
                IClrRuntimeInfo runtimeInfo = null;
                IClrStrongName strongName = null;
                try
                {
                    IntPtr pObject = IntPtr.Zero;
                    int hResult = CLRCreateInstance(ref metaHostClassId, ref metaHostInterfaceId, ref pObject);
                    if (hResult == 0)
                    {
                        if (DIY.J(pObject, IntPtr.Zero))
                        {
                            metaHost = FLHH.J(pObject) as IClrMetaHost;
                            int metaHostRefCount = (ELHH.J(pObject));
                            string text = (ZUJ.J(RLHH.J()));
                            // The text from ZUJ.J(RLHH.J()) is cut by EAY.J between a table start
                            // index and the position NZT.J finds for a table character, then
                            // prefixed with "v" before GetRuntime receives it.
                            text = (POJ.J("v", EAY.J(text, ConstantTable.ReadInt32(452008), NZT.J(text, (char)ConstantTable.ReadInt32(452012)))));
                            // pObject is cleared before each call so the DIY.J check sees only
                            // what that call wrote.
                            pObject = IntPtr.Zero;
                            hResult = metaHost.GetRuntime(text, ref runtimeInfoInterfaceId, out pObject);
                            if (hResult == 0)
                            {
                                if (DIY.J(pObject, IntPtr.Zero))
                                {
                                    runtimeInfo = FLHH.J(pObject) as IClrRuntimeInfo;
                                    int runtimeInfoRefCount = (ELHH.J(pObject));
                                    pObject = IntPtr.Zero;
                                    hResult = runtimeInfo.GetInterface(ref strongNameClassId, ref strongNameInterfaceId, ref pObject);
                                    if (hResult == 0)
                                    {
                                        if (DIY.J(pObject, IntPtr.Zero))
                                        {
                                            strongName = FLHH.J(pObject) as IClrStrongName;
                                            int strongNameRefCount = (ELHH.J(pObject));
                                            // verified starts from the table value at 452016 and
                                            // is passed by ref so the call can change it.
                                            byte verified = (byte)ConstantTable.ReadInt32(452016);
                                            hResult = strongName.StrongNameSignatureVerificationEx(assemblyPath, (byte)ConstantTable.ReadInt32(452020), ref verified);

                                            // A nonzero HRESULT yields the table value at 452032
                                            // tested against zero. Otherwise verified is first
                                            // reduced to 1 when it equals the value at 452024 and
                                            // to 0 when it does not, and the result is true only
                                            // when that bit equals the value at 452028; for
                                            // example, if both table values were 1, a verified of
                                            // 1 gives 1 == 1 and so true.
                                            return (hResult != 0
                                                        ? ConstantTable.ReadInt32(452032)
                                                        : (verified == ConstantTable.ReadInt32(452024) ? 1 : 0) == ConstantTable.ReadInt32(452028)
                                                            ? 1 : 0) != 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Each object that was obtained goes to ZLHH.J, the strong-name object first
                    // and the meta host last; the finally block also runs on the return above, so
                    // this happens before the result reaches Verify.
                    if (strongName != null)
                    {
                        int remainingReferenceCount = ZLHH.J(strongName);
                        strongName = null;
                    }

                    if (runtimeInfo != null)
                    {
                        int remainingReferenceCount = ZLHH.J(runtimeInfo);
                        runtimeInfo = null;
                    }

                    if (metaHost != null)
                    {
                        int remainingReferenceCount = ZLHH.J(metaHost);
                        metaHost = null;
                    }
                }

                // Reached whenever an HRESULT is nonzero or a pointer is rejected.
                return ConstantTable.ReadInt32(452036) != 0;
            }
        }
        /// <summary>
        /// Only when YIY.J(RLHH.J()) reaches the threshold at 451924 and IsMonoRuntime is false
        /// does the token go to ClrStrongNameVerifier.Verify; every other case, Mono included, ends
        /// in J with the same token.
        /// </summary>
        internal static void Validate()
        {
            string publicKeyToken = "fJ/3UWgu57s=";
            if (YIY.J(RLHH.J()) >= ConstantTable.ReadInt32(451924))
            {
                if (!IsMonoRuntime())
                {
                    ClrStrongNameVerifier.Verify(publicKeyToken);
                    return;
                }
            }

            J(publicKeyToken);
        }

        /// <summary>
        /// U1 marshaling passes both booleans as single bytes, and CharSet.Unicode sends filePath
        /// as UTF-16.
        /// </summary>
        [DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet = CharSet.Unicode)]
        internal static extern bool StrongNameSignatureVerificationEx(string filePath, [MarshalAs(UnmanagedType.U1)] bool forceVerification, [MarshalAs(UnmanagedType.U1)] ref bool wasVerified);

        /// <summary>
        /// YLHH.J is asked for "Mono.Runtime"; its null test becomes 1 or 0, and the method returns
        /// whether that number equals the table value at 451920.
        /// </summary>
        private static bool IsMonoRuntime()
        {
            return (YLHH.J("Mono.Runtime") == null ? 1 : 0) == ConstantTable.ReadInt32(451920);
        }
    }
}
