/*
 * Checks that the running assembly's public key token matches a built-in base64 value and that its
 * strong-name signature verifies. VerifyAssembly chooses the route. On runtime major version 4 or
 * later outside Mono, ClrHostVerifier reaches ICLRStrongName through CLRCreateInstance,
 * ICLRMetaHost and ICLRRuntimeInfo. Otherwise the flat mscoree export is called. Both routes
 * compare the token bytes first and treat an empty Location as passing. They build one failure
 * message, then report the exception and their locals to ExceptionHunter at each level and rethrow
 * it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using Lanvemex;

namespace A
{
	/// <summary>
	/// Startup strong-name self-check: makes sure the executing assembly carries the expected
	/// public key token and a valid signature. Every failure is reported through ExceptionHunter and then
	/// rethrown to the caller.
	/// </summary>
	internal  sealed class WC
	{
    	// StrongNameSignatureVerificationEx... Link via MSDN: http://msdn.microsoft.com/en-us/library/xc31ft41.aspx.
	    [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
	    internal static extern bool  StrongNameSignatureVerificationEx(string wszFilePath, [MarshalAs(UnmanagedType.U1)] bool fForceVerification, [MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);

	    /// <summary>
	    /// Detects Mono by whether the Mono.Runtime type resolves. Any exception from the lookup is
	    /// reported and rethrown, not taken to mean "not Mono".
	    /// </summary>
	    private static bool IsRunningOnMono()
	    {
	    	try
	    	{
    			return Type.GetType("Mono.Runtime") != null;
	    	}
	    	catch(Exception ex)
	    	{
	    		ExceptionHunter.HandleException(ex);
	    		throw;
	    	}
	    }
	    
	    /// <summary>
	    /// Returns normally only when the chosen check passes. A failure propagates after being
	    /// reported here again, along with the key.
	    /// </summary>
	    internal static void VerifyAssembly()
	    {
	    	string key = default(string);
	    	try
	    	{
	    		key = "fJ/3UWgu57s=";
	    		// Version 4 and above outside Mono takes the hosting-interface route. Earlier
	    		// runtimes and Mono fall through to VerifyWithStrongNameApi.
	    		if (Environment.Version.Major >= 4)
	    		{
	    			if (IsRunningOnMono() == false)
	    			{
	    				WC.ClrHostVerifier.Verify(key);
	    				// The return means only one route runs per call.
	    				return;
	    			}
	    		}
	    		VerifyWithStrongNameApi(key);
	    	}
	    	catch(Exception ex)
	    	{
	    		ExceptionHunter.HandleException(ex, key);
	    		throw;
	    	}
	    }
	    
	    /// <summary>
	    /// Verifies the signature through the exported StrongNameSignatureVerificationEx with
	    /// forced verification. All locals are declared before the try so that the outer catch can
	    /// pass their last values to ExceptionHunter.
	    /// </summary>
	    internal static void VerifyWithStrongNameApi(string key)
	    {
			Exception tempException = default(Exception);
			bool sncVerified = default;
			byte[] pubKeyData = default;
			byte[] tokenData = default;
			int j = default;
			bool verified = default;
			string location = default;
			bool serviceReturn = default;
			Exception e = default;
			string errorMessage = default;
			string tempErrorMessage = default;
			string[] tempResult = default;
	    	try
	    	{
        		// First strongly verify our assembly signature.
		        tempException = null;
		        // Starts false, so an exception thrown before a result is set leaves the check
		        // failed.
		        sncVerified = false;
		        try
		        {
		            // Pass in a public key to check for matching (if any).
			        if (key != null && key.Length > 0)
			        {
						// A null or empty key skips the token comparison entirely and goes
						// straight to the signature check.
						pubKeyData = Convert.FromBase64String(key);
						if (pubKeyData != null)
						{
							// Retrieve the public key from the assembly and compare the tokens.			
							tokenData = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
							// The loop is bounded by the decoded key's length, so each key byte
							// must equal the token byte at the same index. The first difference
							// throws.
							for (j = 0; j < pubKeyData.Length; j++)
							{
								if (pubKeyData[j] != tokenData[j])
								{
									throw new Exception("Public key mistmatch");
								}
							}
						}
			        }
		            verified = false;
        			// An empty Location, as reflection reports for an assembly loaded from bytes,
        			// counts as passed because there is no file to verify.
        			location = Assembly.GetExecutingAssembly().Location;
		            if (location == null || location.Length == 0)
		            {
		                // Check-Exists: If the reflection fails, usually the property is null.
		                sncVerified = true;
		            }
		            else 
		            {
		                // Forcing verification asks for a real check even where verification
		                // skipping is registered.
		                serviceReturn = StrongNameSignatureVerificationEx(location, true, ref verified);
		                // Both the return value and the out flag must be true. For example, a true
		                // return with verified false still fails.
		                sncVerified = verified && serviceReturn;
		                if (sncVerified == false) 
		                {
		                    throw new Exception(String.Format("Verification via API failed. Verified = {0}, Return={1}, Location={2}", verified, serviceReturn, location));
		                }
		            }
		        }
				catch(DllNotFoundException)
				{
					// If mscoree.dll cannot be loaded, this route treats the check as passed.
					sncVerified = true;
				}
		        catch(Exception ex)
		        {
		            // Every other exception, including the mismatch and API failures thrown above,
		            // is kept so its message can be added to the final error.
		            e = ex;
		            tempException = e;
		        }

		        // Check for verification.
		        if (sncVerified == false)
		        {
		            // A caught exception and a plain false result both end here with one combined
		            // message.
		            errorMessage = "Strong name validation for the assembly '" + Assembly.GetExecutingAssembly().GetName().Name + "'  failed. Assembly not strong-named or is tampered. ";
		            if (tempException != null)
		            {
		                tempErrorMessage = errorMessage;
		                // The message is the base text, then the inner message, then the inner
		                // exception's TargetSite in parentheses.
		                tempResult = new string[] { tempErrorMessage, tempException.Message, " (", tempException.TargetSite.ToString(), ")" };
		                errorMessage = String.Concat(tempResult);
		            }
		            throw new Exception(errorMessage);	
		        }
	    	}
	    	catch(Exception ex)
	    	{
	    		// All locals go to ExceptionHunter as a single object array before the rethrow.
	    		ExceptionHunter.HandleException(ex, new object[] { key, tempException, sncVerified, pubKeyData, tokenData, j, verified, location, serviceReturn, e, errorMessage, tempErrorMessage, tempResult });
	    		throw;
	    	}
	    }

	    /// <summary>
	    /// Holds the CLR 4 hosting route: the COM class and interface GUIDs, the CLRCreateInstance
	    /// import and minimal interface declarations.
	    /// </summary>
	    private sealed class ClrHostVerifier
	    {    	
			/// <summary>
			/// The GUID fields cannot be readonly, since C# does not allow a static readonly field
			/// to be passed by ref outside the static constructor.
			/// </summary>
			private static Guid ClrStrongNameClsid = new Guid("{B79B0ACD-F5CD-409B-B5A5-A16244610B92}");
	
			private static Guid ClrStrongNameIid = new Guid("{9FD93CCF-3280-4391-B3A9-96E1CDE77C8D}"); 	
			
			private static Guid ClrMetaHostClsid = new Guid("{9280188D-0E8E-4867-B30C-7FA83884E8DE}"); 
			
			private static Guid ClrMetaHostIid = new Guid("{D332DB9E-B9B3-4125-8207-A14884F53216}"); 			
			
			private static Guid ClrRuntimeInfoIid = new Guid("{BD39D1D2-BA2F-486a-89B0-B4B0CB466891}");
			
			// CLRCreateInstance(...), link via MSDN: http://msdn.microsoft.com/en-us/library/dd981106(v=VS.120).aspx
			[DllImport("mscoree.dll")]
			private static extern int CLRCreateInstance(ref Guid clrGuid, ref Guid iGuid, ref IntPtr instanceUnk);
		
			/// <summary>
			/// Uses the same token comparison and message as VerifyWithStrongNameApi but checks the
			/// signature through VerifySignature. There is no DllNotFoundException exemption here,
			/// so a failure to load mscoree fails the check.
			/// </summary>
			internal static void Verify(string key)
			{
				bool sncVerified = default;
				Exception tempException = default;
				byte[] pubKeyData = default;
				byte[] tokenData = default;
				int j = default;
				string location = default;
				Exception e = default;
				string errorMessage = default;
				try
				{
        			// First strongly verify our assembly signature.
			        sncVerified = false;
			        tempException = null;
			        try
			        {
			            // Pass in a public key to check for matching (if any).
				        if (key != null && key.Length > 0)
				        {
							pubKeyData = Convert.FromBase64String(key);
							if (pubKeyData != null)
							{
								// Retrieve the public key from the assembly and compare the tokens.			
								tokenData = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
								// The loop is bounded by the key length, so each decoded byte must
								// match the token byte at the same index.
								for (j = 0; j < pubKeyData.Length; j++)
								{
									if (pubKeyData[j] != tokenData[j])
									{
										throw new Exception("Public Key mistmatch");
									}
								}
							}
				        }				
			            // In CLR v4.0 and above we need to use the 'StrongNameSignatureVerificationEx' service differently.
			            location = Assembly.GetExecutingAssembly().Location;
			            if (location == null || location.Length == 0)
			            {
			                // Check-Exists: If the reflection fails, usually the property is null.
			                sncVerified = true;
			            }
			            else
			            {
			                // VerifySignature returns false both for a bad signature and for any
			                // failed step in the COM chain, so either one fails here.
			                sncVerified = ClrHostVerifier.VerifySignature(location);
			                if (sncVerified == false) 
			                {
			                    throw new Exception("Verification via API failed.");
			                }
			            }
			        }
			        catch(Exception ex)
			        {
			            e = ex;
			            tempException = e;
			        }

			        // Check for verification.
			        if (sncVerified == false)
			        {
			            errorMessage = "Strong name validation for the assembly '" + Assembly.GetExecutingAssembly().GetName().Name + "'  failed. Assembly not strong-named or is tampered. ";
			            if (tempException != null)
			            {
			                // On this route the inner message is appended directly, with no
			                // TargetSite.
			                errorMessage += tempException.Message;
			            }
			            throw new Exception(errorMessage);	
			        }
				}
				catch(Exception ex)
	    		{
	    			// Reports the key, the result flag and the intermediate values before the
	    			// rethrow.
	    			ExceptionHunter.HandleException(ex, key, sncVerified, tempException, pubKeyData, tokenData, j, location, e, errorMessage);
					throw;
	    		}
			}
			
			/// <summary>
			/// Invoke the STrongNameSignatureVerificationEx from the mscoree.dll for CLR v4.0 and up.
			/// </summary>
		    private static bool VerifySignature(string location)
		    {
		        // The interface references start null so that the finally block releases only
		        // those actually obtained.
		        IClrMetaHost metaHost = default;
		        IClrRuntimeInfo runtimeInfo = default;
		        IClrStrongName strongName = default;
				IntPtr result = default;
				int index = default;
				string version = default;
				byte activeFlag = default;
				bool returnFlag = default;
				try
				{
			        metaHost = null;
			        runtimeInfo = null;
			        strongName = null;
			        try
			        {
			            result = System.IntPtr.Zero;
			            // Asks for ICLRMetaHost. The code goes on only when the HRESULT is 0
			            // (S_OK) and the pointer is non-null.
			            index = CLRCreateInstance(ref ClrMetaHostClsid, ref ClrMetaHostIid, ref result);
			            if (index == 0)
			            {
			                if (result != System.IntPtr.Zero)
			                {
			                    // Wraps the raw pointer in a runtime callable wrapper, then
			                    // releases the reference the native call handed out, so the
			                    // wrapper alone keeps the object.
			                    metaHost = Marshal.GetObjectForIUnknown(result) as IClrMetaHost;
			                    Marshal.Release(result);
			                    version = Environment.Version.ToString();
			                    // Keeps only the major part of the version. For example,
			                    // 4.0.30319.42000 becomes "v4".
			                    version = "v" + version.Substring(0, version.IndexOf('.'));
			                    result = System.IntPtr.Zero;
			                    // result is cleared before each call so that a stale pointer is
			                    // never read as a new one.
			                    index = metaHost.GetRuntime(version, ref ClrRuntimeInfoIid, out result);
			                    if (index == 0)
			                    {
			                        if (result != System.IntPtr.Zero)
			                        {
			                            runtimeInfo = Marshal.GetObjectForIUnknown(result) as IClrRuntimeInfo;
			                            Marshal.Release(result);
			                            result = System.IntPtr.Zero;
			                            // Uses the strong-name CLSID and IID to obtain
			                            // ICLRStrongName from the runtime info.
			                            index = runtimeInfo.GetInterface(ref ClrStrongNameClsid, ref ClrStrongNameIid, ref result);
			                            if (index == 0)
			                            {
			                                if (result != System.IntPtr.Zero)
			                                {
			                                    strongName = Marshal.GetObjectForIUnknown(result) as IClrStrongName;
			                                    Marshal.Release(result);
			                                    activeFlag = 0;
			                                    // A forceVerification of 1 forces the check, and
			                                    // activeFlag receives the was-verified byte.
			                                    index = strongName.StrongNameSignatureVerificationEx(location, 1, ref activeFlag);
			                                    // Passing needs S_OK and a non-zero flag. For
			                                    // example, S_OK with activeFlag 0 returns false.
			                                    returnFlag = index == 0 && activeFlag != 0;
			                                    return returnFlag;
			                                }
			                            }
			                        }
			                    }
			                }
			            }
			        }
			        finally
			        {
			            // Dispose of memory.
			            if (strongName != null) { var serviceResult = Marshal.ReleaseComObject(strongName); strongName = null; }
			            // The finally block also runs on the early return above and releases the
			            // wrappers in reverse order of acquisition.
			            if (runtimeInfo != null) { var serviceResult = Marshal.ReleaseComObject(runtimeInfo); runtimeInfo = null; }
			            if (metaHost != null) { var serviceResult = Marshal.ReleaseComObject(metaHost); metaHost = null; }
			        }

			        // Reached whenever an HRESULT is non-zero or a returned pointer is null.
			        return false;
				}
				catch(Exception ex)
	    		{
	    			// Reports the COM references, HRESULT and version string before the rethrow.
	    			ExceptionHunter.HandleException(ex, location, metaHost, runtimeInfo, strongName, result, index, version, activeFlag, returnFlag);
					throw;
	    		}
		    }

	    	// ICLRRuntimeInfo
			[Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891"), ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface IClrRuntimeInfo
			{
				/// <summary>
				/// With an IUnknown-based interface, declaration order fixes the vtable slot. These
				/// parameterless entries only hold places so that GetInterface lands on the right
				/// native method.
				/// </summary>
				[PreserveSig] int GetVersionString();
				[PreserveSig] int GetRuntimeDirectory();
				[PreserveSig] int IsLoaded();
				[PreserveSig] int LoadErrorString();
				[PreserveSig] int LoadLibrary();
				[PreserveSig] int GetProcAddress();
				[PreserveSig] int GetInterface(ref Guid classGuid, ref Guid interfaceGuid, ref IntPtr pointer);
				[PreserveSig] int IsLoadable();
				[PreserveSig] int SetDefaultStartupFlags();
				[PreserveSig] int GetDefaultStartupFlags();
				[PreserveSig] int BindAsLegacyV2Runtime();
				[PreserveSig] int IsStarted();
			}
			
	    	// ICLRStrongName
			[Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D"), ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface IClrStrongName
			{
				/// <summary>
				/// StrongNameSignatureVerificationEx is the 21st method here. The 20 entries before
				/// it must stay in this order for the call to reach the right slot.
				/// </summary>
				[PreserveSig] int GetHashFromAssemblyFile();
				[PreserveSig] int GetHashFromAssemblyFileW();
				[PreserveSig] int GetHashFromBlob();
				[PreserveSig] int GetHashFromFile();
				[PreserveSig] int GetHashFromFileW();
				[PreserveSig] int GetHashFromHandle();
				[PreserveSig] int StrongNameCompareAssemblies();
				[PreserveSig] int StrongNameFreeBuffer();
				[PreserveSig] int StrongNameGetBlob();
				[PreserveSig] int StrongNameGetBlobFromImage();
				[PreserveSig] int StrongNameGetPublicKey();
				[PreserveSig] int StrongNameHashSize();
				[PreserveSig] int StrongNameKeyDelete();
				[PreserveSig] int StrongNameKeyGen();
				[PreserveSig] int StrongNameKeyGenEx();
				[PreserveSig] int StrongNameKeyInstall();
				[PreserveSig] int StrongNameSignatureGeneration();
				[PreserveSig] int StrongNameSignatureGenerationEx();
				[PreserveSig] int StrongNameSignatureSize();
				[PreserveSig] int StrongNameSignatureVerification();
				[PreserveSig] int StrongNameSignatureVerificationEx(string fileName, byte forceVerification, ref byte wasVerified);
				[PreserveSig] int StrongNameSignatureVerificationFromImage();
				[PreserveSig] int StrongNameTokenFromAssembly();
				[PreserveSig] int StrongNameTokenFromAssemblyEx();
				[PreserveSig] int StrongNameTokenFromPublicKey();
			}
			
			// ICLRMetaHost
			[Guid("D332DB9E-B9B3-4125-8207-A14884F53216"), ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			private interface IClrMetaHost
			{
				/// <summary>
				/// GetRuntime is the first slot after IUnknown. The members below keep the slot
				/// order.
				/// </summary>
				[PreserveSig] int GetRuntime(string version, ref Guid interfaceGuid, out IntPtr pointer);

				[PreserveSig]
				int GetVersionFromFile(string filePath, StringBuilder buffer, ref uint bufferSize);

				[PreserveSig] int EnumerateInstalledRuntimes();

				[PreserveSig] int EnumerateLoadedRuntimes();

				[PreserveSig] int RequestRuntimeLoadedNotification();

				[PreserveSig] int QueryLegacyV2RuntimeBinding();

				[PreserveSig] int ExitProcess();
			}
	    }
	}
}
