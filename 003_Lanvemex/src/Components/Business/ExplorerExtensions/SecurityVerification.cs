/*
 * Checks that the running assembly carries the expected public key token and a valid strong-name
 * signature, throwing an Exception when either check fails. The entry method takes the CLR hosting
 * API path on .NET 4 or later outside Mono, and hands the same key to a fallback routine
 * otherwise. On the hosting path, HostSecurityManagerEx first compares the key token. It then
 * walks the hosting COM chain, from meta host to runtime info to the strong-name interface, to
 * have the runtime verify the file at the assembly's location. The private ComImport interfaces
 * describe those native interfaces, so their method order must match the native layout.
 */
using System;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Lanvemex.Components.Business.ExplorerExtensions
{
	/// <summary>
	/// Code to verify assembly is properly signed with the private key corresponding
	/// to the public key with which the calling assembly was delay-signed.
	/// </summary>
	internal sealed partial class SecurityVerification
	{
		#region P/Invoke

		[DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
		internal static extern bool StrongNameSignatureVerificationEx(string wszFilePath,
			[MarshalAs(UnmanagedType.U1)] bool fForceVerification,
			[MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);

		#endregion

		/// <summary>
		/// Mono defines a type named Mono.Runtime, so finding it by name identifies that runtime.
		/// </summary>
		private static bool IsMono()
		{
			return Type.GetType("Mono.Runtime") != null;
		}

		/// <summary>
		/// Check the assembly specified for strong-name verification.
		/// </summary>
		internal static void ValidateStrongNameAssemblyIntroducedTamperingUsesFallback()
		{
			// Base64 text of the expected token bytes; it is decoded and compared byte by byte
			// against this assembly's public key token.
			const string publicKey = "fJ/3UWgu57s=";

			// CLRCreateInstance and the meta host interface come from the .NET 4 hosting API, so
			// only that runtime, and not Mono, takes the COM path.
			if (Environment.Version.Major >= 4 && !IsMono())
			{
				HostSecurityManagerEx.ValidateStrongNameAssemblyIntroducedTampering(publicKey);
				return;
			}
			else
			{
				ValidateStrongNameAssemblyIntroducedTamperingFallback(publicKey);
			}
		}

		#region COM Interop Definitions

		/// <summary>
		/// This class calls the CLR hosting APIs to retrieve the strong name signature
		/// verification status of the calling assembly.
		/// </summary>
		private sealed class HostSecurityManagerEx
		{
			/// <summary>
			/// Class and interface IDs passed to CLRCreateInstance, GetRuntime and GetInterface;
			/// each interface ID equals the Guid attribute on the matching interface declared
			/// below.
			/// </summary>
			private static Guid CLSID_CLRStrongName = new Guid(0xB79B0ACD, 0xF5CD, 0x409b, 0xB5, 0xA5,
															   0xA1, 0x62, 0x44, 0x61, 0x0B, 0x92);

			private static Guid IID_ICLRStrongName = new Guid(0x9FD93CCF, 0x3280, 0x4391, 0xB3, 0xA9,
																 0x96, 0xE1, 0xCD, 0xE7, 0x7C, 0x8D);

			private static Guid CLSID_CLRMetaHost = new Guid(0x9280188d, 0xe8e, 0x4867, 0xb3, 0xc,
															 0x7f, 0xa8, 0x38, 0x84, 0xe8, 0xde);

			private static Guid IID_ICLRMetaHost = new Guid(0xD332DB9E, 0xB9B3, 0x4125, 0x82, 0x07,
															0xA1, 0x48, 0x84, 0xF5, 0x32, 0x16);

			private static Guid IID_ICLRRuntimeInfo = new Guid(0xBD39D1D2, 0xBA2F, 0x486a, 0x89, 0xB0,
															   0xB4, 0xB0, 0xCB, 0x46, 0x68, 0x91);

			[DllImport("mscoree.dll")]
			static extern int CLRCreateInstance(ref Guid clsid, ref Guid riid, ref IntPtr ptr);

			/// <summary>
			/// Both checks run inside one try block, so any failure, including a thrown mismatch,
			/// is captured and turned into a single exception whose message names the assembly and
			/// appends the captured error.
			/// </summary>
			internal static void ValidateStrongNameAssemblyIntroducedTampering(string publicKeyToValidateAgainst)
			{
				bool fSNVerified = false;
				Exception eParsingException = null;

				try
				{
					// A null or empty key skips the token comparison, leaving only the signature
					// check.
					if (publicKeyToValidateAgainst != null)
					{
						if (publicKeyToValidateAgainst.Length > 0)
						{
							var publicKeyExpected = Convert.FromBase64String(publicKeyToValidateAgainst);
							if (publicKeyExpected != null)
							{
								var publicKeyActual = typeof(PatternElementThumbnailProvider).
									Assembly.
									GetName().
									GetPublicKeyToken();

								// Only the expected length is compared; if the actual token is
								// null or shorter, the indexing throws and that exception is
								// captured just like a mismatch.
								for (var i = 0; i < publicKeyExpected.Length; i++)
								{
									if (publicKeyExpected[i] != publicKeyActual[i])
									{
										throw new Exception("Public Key mistmatch");
									}
								}
							}
						}
					}

					// An empty or null location leaves the result false, which fails the check
					// without calling the hosting API.
					var assemblyLocation = Assembly.GetExecutingAssembly().Location;

					if (assemblyLocation == null || assemblyLocation.Length == 0)
					{
						fSNVerified = false;
					}
					else
					{
						fSNVerified = VerifyStrongNameSignature(assemblyLocation);
						if (!fSNVerified)
						{
							throw new Exception("Verification via API failed.");
						}
					}
				}
				catch (Exception e)
				{
					eParsingException = e;
				}

				// Reached with false after a token mismatch, a failed signature, an empty location
				// or any other exception; the message then carries the captured exception text.
				if (!fSNVerified)
				{
					string sMsg = string.Format(CultureInfo.InvariantCulture,
												"Strong name validation for the assembly '{0}'" +
												"  failed. Assembly not strong-named or is tampered. ",
												Assembly.GetExecutingAssembly().GetName().FullName);

					//  If there was an error during the verification report it as part of the
					//  footprint.
					if (eParsingException != null)
					{
						sMsg += eParsingException.ToString();
					}

					throw new Exception(sMsg);
				}
			}

			/// <summary>
			/// Returns true only when every hosting call returns S_OK with a non-null pointer and
			/// the runtime reports the file as verified; every other path drops to the final false.
			/// </summary>
			static bool VerifyStrongNameSignature(string assemblyPath)
			{
				ICLRMetaHost imh = null;
				ICLRRuntimeInfo iri = null;
				ICLRStrongName iss = null;
				try
				{
					IntPtr pUnk = IntPtr.Zero;
					int nRetVal = CLRCreateInstance(ref CLSID_CLRMetaHost, ref IID_ICLRMetaHost, ref pUnk);

					if (nRetVal == 0)
					{
						if (IntPtr.Zero != pUnk)        //  Not sure anyting is needed..
						{
							// GetObjectForIUnknown wraps the pointer in a runtime callable wrapper
							// that holds its own reference, so the raw reference is released at
							// once; the same steps repeat for each interface below.
							imh = Marshal.GetObjectForIUnknown(pUnk) as ICLRMetaHost;
							Marshal.Release(pUnk);

							//  Use the version of the running runtime
							string sVersion = Environment.Version.ToString();
							// Builds the runtime name GetRuntime expects by cutting everything
							// from the last dot, e.g. 4.0.30319.42000 becomes v4.0.30319.
							sVersion = "v" + sVersion.Substring(0, sVersion.LastIndexOf('.'));   //  Remove build revision number

							pUnk = IntPtr.Zero;
							nRetVal = imh.GetRuntime(sVersion, ref IID_ICLRRuntimeInfo, out pUnk);
							if (nRetVal == 0)
							{
								if (IntPtr.Zero != pUnk)        //  Not sure anyting is needed..
								{
									iri = Marshal.GetObjectForIUnknown(pUnk) as ICLRRuntimeInfo;
									Marshal.Release(pUnk);

									pUnk = IntPtr.Zero;
									nRetVal = iri.GetInterface(ref CLSID_CLRStrongName, ref IID_ICLRStrongName, ref pUnk);
									if (nRetVal == 0)
									{
										if (IntPtr.Zero != pUnk)        //  Not sure anyting is needed..
										{
											iss = Marshal.GetObjectForIUnknown(pUnk) as ICLRStrongName;
											Marshal.Release(pUnk);

											// Now actually call the strong name verification
											byte wasVerified = 0;
											// A force flag of 1 asks the runtime to verify the
											// signature even where verification would otherwise be
											// skipped.
											nRetVal = iss.StrongNameSignatureVerificationEx(assemblyPath, 1, ref wasVerified);

											// wasVerified is written by the runtime; both it and a
											// zero HRESULT are needed for true.
											return (nRetVal == 0 && wasVerified == 1) ? true : false;
										}
									}
								}
							}
						}
					}
				}
				finally
				{
					// The wrappers are released in reverse order of creation, whether verification
					// succeeded, failed early or threw.
					if (iss != null) { int iRelCount = Marshal.FinalReleaseComObject(iss); iss = null; }
					if (iri != null) { int iRelCount = Marshal.FinalReleaseComObject(iri); iri = null; }
					if (imh != null) { int iRelCount = Marshal.FinalReleaseComObject(imh); imh = null; }

				}
				return false;
			}

			#region COM Interop Definitions

			/// <summary>
			/// Represents the ICLRMetaHost interface, which is used to
			/// retrieve an ICLRRuntimeInfo instance.
			/// </summary>
			[Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
			[ComImportAttribute()]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface ICLRMetaHost
			{
				/// <summary>
				/// Returns the runtime interface for the given runtime version.
				/// </summary>
				/// <param name="version">Runtime version</param>
				/// <param name="riid">IID of the interface</param>
				/// <param name="ptr">Out param</param>
				/// <returns>An int indicating whether the call succeeded or failed.</returns>
				[PreserveSig]
				int GetRuntime([In, MarshalAs(UnmanagedType.LPWStr)] string version,
					ref Guid riid, out IntPtr ptr);
				/// <summary>
				/// Only GetRuntime is called; the members after it hold their vtable positions so
				/// the layout matches the native interface, and their order must not change.
				/// </summary>
				[PreserveSig]
				int GetVersionFromFile([In,MarshalAs(UnmanagedType.LPWStr)] string filePath,
					[Out,MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer,
					ref uint bufferLength);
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

			/// <summary>
			/// Represents the ICLRRuntimeInfo interface.
			/// </summary>
			[Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891")]
			[ComImportAttribute()]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface ICLRRuntimeInfo
			{
				/// <summary>
				/// The slots before GetInterface are declared without parameters only to keep
				/// GetInterface at its native vtable position.
				/// </summary>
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
				int GetInterface(ref Guid rclsid, ref Guid riid, ref IntPtr ppUnk);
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

			/// <summary>
			/// Represents the ICLRStrongName interface.
			/// </summary>
			[Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D")]
			[ComImportAttribute()]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface ICLRStrongName
			{
				/// <summary>
				/// These parameterless slots keep StrongNameSignatureVerificationEx at its native
				/// vtable position; removing or reordering any of them would make the call land on
				/// a different native method.
				/// </summary>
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
				/// The flags travel as single bytes, 1 for true and 0 for false, and pfWasVerified
				/// is written by the callee.
				/// </summary>
				[PreserveSig]
				int StrongNameSignatureVerificationEx(
					[In,MarshalAs(UnmanagedType.LPWStr)] string strongNameSignedAssemblyFilePath,
					[MarshalAs(UnmanagedType.I1)] byte fForceVerification,
					[MarshalAs(UnmanagedType.I1)] ref byte pfWasVerified);
				[PreserveSig]
				int StrongNameSignatureVerificationFromImage();
				[PreserveSig]
				int StrongNameTokenFromAssembly();
				[PreserveSig]
				int StrongNameTokenFromAssemblyEx();
				[PreserveSig]
				int StrongNameTokenFromPublicKey();
			}

			#endregion
		}
		#endregion
	}
}
