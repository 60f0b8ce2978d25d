/*
 * Connects to a native monitor library through P/Invoke and uses it as a shared key-value store
 * for settings, window layouts and counters exchanged between program instances. The constructor
 * gets a window handle from a reflected CmdManager object, connects, installs a broadcast callback
 * and copies three machine values into ApplicationSettings, throwing if no connection is granted.
 * Getters funnel into the private Data overloads, which fetch a length-prefixed block and decode
 * it as text, Int32 or Double. Setters funnel into SendData, which encodes the value and adds a
 * key-kind byte. Change notifications arrive through PlugIn and reach listeners registered with
 * the indexer, and Cleanup disconnects last.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using System.Windows;
using Microsoft.Win32;
using System.Linq;
using Lanvemex.Vision.Infrastructure;

namespace Lanvemex.Vision.Infrastructure.Data

{
  /// <summary>
  /// One instance owns one native connection, identified by _clientId, from a successful
  /// constructor until Cleanup. All settings traffic, listener registration and change dispatch go
  /// through that connection.
  /// </summary>
  internal sealed class DataManager : IInterProcessData, ICleanup
  {
    #region External DLL

    /// <summary>
    /// The help key and window handle go in as arguments. Four values come back through out
    /// parameters: the first becomes the license exception's user code and the other three are
    /// copied into ApplicationSettings. The Boolean result decides whether the constructor throws.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      CharSet = CharSet.Ansi,
      EntryPoint = "ConnectMonitorEx")]
    private static extern Boolean ConnecMonitor(
      String lpszHelpKey,
      IntPtr hWnd,
      out Int32 lpiDBType,
      out Int32 lpiPage,
      out Int32 lpiRowLine,
      out Int32 lpiStitchesPerCm);
    /// <summary>
    /// Ends the connection for the given client id. Cleanup calls it before the callback handle is
    /// freed.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      EntryPoint = "DisconnectMonitor")]
    private static extern void DisConnectMonitor(
      Byte iClientId);

    /// <summary>
    /// Gives the native side the managed callback, which it invokes with a key name. The delegate
    /// is marshalled as a function pointer, so it must stay reachable; _managedCallbackHandle
    /// ensures this.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      EntryPoint = "SetBrodcastCallback",
      CharSet = CharSet.Ansi)]
    private static extern void SetBrodcastCallback(
      Byte iClientId,
      DataChangedCallback pOnDataCallback);

    /// <summary>
    /// Native write entry. The key goes as an ANSI string, iWriteMode carries a PipeMessageType
    /// byte, eType the payload tag, iMachineClass the key-kind byte chosen in the managed SendData,
    /// and iSize the payload length in bytes. Notifications send zero with a null array.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      EntryPoint = "SendDataEx",
      CharSet = CharSet.Ansi)]
    private static extern Boolean SendData(
      Byte iClientId,
      String lpszKey,
      Byte iWriteMode,
      DataType eType,
      Byte iMachineClass,
      UInt32 iSize,
      Byte[] pData);
    /// <summary>
    /// Native read entry. On success pData points to a block whose first four bytes hold the
    /// payload length, followed by the payload. A zero pointer means nothing is stored, and a
    /// non-zero pointer must be released with FreeRequestedData after copying.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      CharSet = CharSet.Ansi,
      EntryPoint = "RequestDataEx")]
    private static extern Boolean RequestData(
      Byte iClientId,
      String lpszKey,
      Byte iMachineClass,
      out IntPtr pData);
    /// <summary>
    /// Releases a block returned by RequestDataEx. Data calls it right after copying the bytes, so
    /// the pointer is not touched afterwards.
    /// </summary>
    [DllImport(
      "Lanvemex.Components.Native.Library.dll",
      EntryPoint = "FreeRequestedData")]
    private static extern void FreeRequestedData(
      IntPtr pData);

    #endregion

    #region Types

    /// <summary>
    /// Signature the native broadcast invokes with the changed key's name. It is bound to the
    /// string overload of PlugIn.
    /// </summary>
    private delegate void DataChangedCallback(String lpszKey);

    /// <summary>
    /// Message codes sent as a single byte: SendData passes them as the write mode and Data as the
    /// request kind. The constructor also reuses RegisterChangeNotify (5) as the client id.
    /// </summary>
    internal enum PipeMessageType : byte
    {
      Undefined = 0,
      CloseConnection = 1,
      TransferData = 2,             // Daten an andere Instanz senden
      DataRequest = 3,              // Daten von der anderen Instanz anfordern    
      ChangeNotify = 4,             // Änderungsmeldung
      RegisterChangeNotify = 5,     // registieren für den Nachrichtendienst
      UnregigsterChangeNotify = 6,  // De-Registieren für den Nachrichtendienst
      DataRequestIncreaseInt = 7,   // Nächste freie Knittingelementnummer                
      InitChangeNotyfy = 8,         // Init Changenotyfy-Data
    }

    /// <summary>
    /// Payload tags passed to SendDataEx. Undefined goes with empty notifications, String and
    /// XmlString with encoded text, Int32 with four-byte integers, and Binary with the eight bytes
    /// of a Double.
    /// </summary>
    internal enum DataType : byte
    {
      Undefined = 0,                // Datentyp nicht definiert
      Binary,                       // Datentyp Binary
      String,                       // Datentyp String
      XmlString,                    // Datentyp XmlString
      Int32,                        // Datentyp Int32
    }

    #endregion

    #region Constants

    private const String _pathNameLibrary = "Lanvemex.Components.Native.Library.dll"; // DLL mit internen Funktionen
    /// <summary>
    /// Joined to this assembly's directory with a forward slash in GetStoreData to locate the
    /// library whose types are scanned for CmdManager.
    /// </summary>
    private const String _fileNameLibrary = "Lanvemex.Components.Native.Library.dll"; // DLL mit internen Funktionen

    #endregion

    #region Fields

    /// <summary>
    /// CmdManager instance created lazily on the first GetStoreData call and reused after that.
    /// Cleanup disposes it if it implements IDisposable.
    /// </summary>
    private Object _dataManagerRef = null;
    /// <summary>
    /// Result of the most recent reflected String call. The constructor passes that result on as
    /// the window handle.
    /// </summary>
    private Object _storeData = null;
    /// <summary>
    /// Byte that identifies this connection in every native call. The constructor overwrites the
    /// initial zero with the RegisterChangeNotify value, 5.
    /// </summary>
    private readonly Byte _clientId = 0x00;       // Pipe-Id Iterprozesskommunikation
    /// <summary>
    /// Listener table keyed by boxed enum values. Boxed enums compare by type and value, so keys
    /// from different enum types never collide even when their numbers are equal. Every access
    /// locks the dictionary itself.
    /// </summary>
    private readonly Dictionary<Enum, Action<Enum>> _changedItems;
    /// <summary>
    /// Keeps the callback delegate reachable while native code holds a pointer to it. It is
    /// allocated in the constructor and freed in Cleanup.
    /// </summary>
    GCHandle _managedCallbackHandle;
    #endregion

    #region Constructor

    /// <summary>
    /// Builds the whole connection in a fixed order: window handle, listener table, callback
    /// handle, connect, callback registration, then publishing the machine values. Any failure,
    /// whether from reflection, the unboxing cast or a refused connection, propagates as an
    /// exception.
    /// </summary>
    public DataManager()
    {
      // The id is set before any native call, so the connect, every read and write, and the final
      // disconnect all use the same value, 5.
      _clientId = (Byte) PipeMessageType.RegisterChangeNotify;
      // Callback für die internen Datamanager-Methoden instanzieren    
      Object[] parameter = new Object[3];
      // Passes three null arguments to CmdManager's String method. The result must be a boxed
      // IntPtr, because the cast in the connect call unboxes it and throws InvalidCastException
      // for any other type.
      Object returnValue = GetStoreData(parameter);
      // The dictionary exists before SetBrodcastCallback runs, so a broadcast that arrives during
      // construction can already lock it in PlugIn.
      this._changedItems = new Dictionary<Enum, Action<Enum>>();
      // Schnittstelle für den Nachrichten-Dienst eröffnen     
      DataChangedCallback delegateCallback = PlugIn;

      // The GCHandle stops the garbage collector from reclaiming the delegate that the native side
      // will call back through.
      _managedCallbackHandle = GCHandle.Alloc(delegateCallback);
      Boolean connected;
      Int32 dBType;
      Int32 pageCount;
      Int32 rowLineCount;
      Int32 stitchesPerCM;
      // Both the 64-bit and the 32-bit branch call the same entry point with the same arguments
      // and then register the callback under _clientId.
      if (Environment.Is64BitProcess)
      {
        // All four out values are read after the call: dBType feeds the exception data on failure,
        // and the other three feed ApplicationSettings on success.
        connected = ConnecMonitor(
          "www.dratalio.com",
          (IntPtr) returnValue,
          out dBType,
          out pageCount,
          out rowLineCount,
          out stitchesPerCM);
        // Registration follows the connect call, so callbacks are bound to the id that was just
        // connected.
        SetBrodcastCallback(_clientId, delegateCallback);
      }
      else
      {
        connected = ConnecMonitor(
          "www.dratalio.com",
          (IntPtr) returnValue,
          out dBType,
          out pageCount,
          out rowLineCount,
          out stitchesPerCM);
        SetBrodcastCallback(_clientId, delegateCallback);
      }

      // A refused connection becomes a LicenseException tied to ApplicationSettings. The reported
      // database type is stored under the "UserCode" data key for the catcher to read.
      if (!connected)
      {
        LicenseException exception = new LicenseException(typeof(ApplicationSettings),
          "Licence not available.");
        exception.Data.Add("UserCode", dBType);
        throw exception;
      }
      // The failure path throws, so an instance that finishes construction always has
      // IsDataAccessAvailable set to true.
      IsDataAccessAvailable = connected;
      // The three machine values are written to static settings, so a second instance overwrites
      // whatever an earlier one published.
      ApplicationSettings.MachinePageCount = pageCount;
      ApplicationSettings.MachineLineCount = rowLineCount;
      ApplicationSettings.MachineStitchesPerCM = stitchesPerCM;
    }
    #endregion

    #region DataManager Reference

    /// <summary>
    /// Returns the result of calling the public instance method named String on a CmdManager object
    /// from the native library assembly, creating that object on first use.
    /// </summary>
    public Object GetStoreData(Object[] parameter)
    {
      // Instanzieren der internen Methodenbibliothek des VisionDatamanager
      if (this._dataManagerRef == null)
      {
        // The path is built from this assembly's location, so the library must sit in the same
        // directory.
        String stPathName = Path.GetDirectoryName(typeof(DataManager).Assembly.Location) + "/" + _fileNameLibrary;
        // Scans the types that NativeLibrary.GetTypesInDll reports. The first non-abstract type
        // named exactly CmdManager is created with its parameterless constructor, and the loop
        // stops there.
        Type[] typesInDlls = NativeLibrary.GetTypesInDll(stPathName);
        foreach (Type type in typesInDlls)
        {
          if (!type.IsAbstract)
          {
            if (type.Name.Equals("CmdManager"))
            {
              this._dataManagerRef = Activator.CreateInstance(type);
              break;
            }
          }
        }
        // With no match the reference stays null and the call ends with an exception that names
        // the searched path.
        if (this._dataManagerRef == null)
        {
          throw new Exception("Class 'CmdManager' not found in '" + stPathName);
        }
      }
      //  Referenz auf die String-Methode der Instanz des VisionDatamanager
      this._storeData = this._dataManagerRef.GetType().InvokeMember(
        "String",
        System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
        null,
        this._dataManagerRef,
        parameter);
      // The method is looked up by reflection on every call, and the argument count must match the
      // String method's parameters or InvokeMember fails. The result is also kept in _storeData.
      return this._storeData;
    }

    #endregion

    #region IInterProcessData

    /// <summary>
    /// The machine data a new state takes over: kept as set (no request of the monitor
    /// gives them here).
    /// </summary>
    public int CylinderNeedles { get; set; }
    /// <summary>
    /// Like the documented property above, this and the following machine values are plain
    /// in-memory auto-properties; nothing in this class reads or writes them through the native
    /// store.
    /// </summary>
    public int BackNeedles { get; set; }
    public int DoubleDialNeedles { get; set; }
    public int RibCylinderNeedles { get; set; }
    public int CylinderDiameter { get; set; }
    public int CylinderCam { get; set; }
    public int SystemId { get; set; }
    public int RibCylinderNeedlesMirrored { get; set; }
    public int BackNeedlesCm3 { get; set; }
    public int BackNeedlesMirrored { get; set; }
    /// <summary>
    /// The private setter is assigned only in the constructor.
    /// </summary>
    public Boolean IsDataAccessAvailable { get; private set; }

    /// <summary>
    /// Shuts the connection down in a fixed order and logs listeners that were never unregistered.
    /// </summary>
    public void Cleanup()
    {
      // Disconnecting comes first, so the native side has dropped the client before the delegate
      // it calls back through is released.
      if (Environment.Is64BitProcess)
      {
        DisConnectMonitor(_clientId);
      }
      else
      {
        DisConnectMonitor(_clientId);
      }
      // After Free the delegate may be collected. A second Free on the same field throws
      // InvalidOperationException, so Cleanup can only succeed once.
      _managedCallbackHandle.Free();
      (this._dataManagerRef as IDisposable)?.Dispose();
      // Iterates over a snapshot of the listener table. Every entry still present is written to
      // the exception protocol as a registration left open, with the key and the delegate's type
      // name; an empty table logs nothing.
      Dictionary<Enum, Action<Enum>> copyItems = _changedItems.ToDictionary(x => x.Key, y => y.Value);
      foreach (KeyValuePair<Enum, Action<Enum>> item in copyItems)
        ExceptionManager.WriteExceptionToProtocol(
          new Exception(
          $"*** DataManager -> Cleanup *** Messages: '{item.Key}' message registration missing, listener(s): '{item.Value.ToString()}"));
    }

    /// <summary>
    /// Registers or removes the listener for a key and reports the change to the native side. The
    /// getter returns null for a key without a listener.
    /// </summary>
    public Action<Enum> this[Enum m]
    {
      get
      {
        // The lookup uses the same lock as the setter and PlugIn, so it never sees a half-updated
        // table.
        lock (_changedItems)
        { return (_changedItems.ContainsKey(m) ? (_changedItems[m]) : (default(Action<Enum>))); }
      }
      set
      {
        lock (_changedItems)
        {
          // For an existing key, null removes the entry and sends UnregigsterChangeNotify. A
          // non-null delegate replaces the entry after a duplicate check and sends
          // RegisterChangeNotify again.
          if (_changedItems.ContainsKey(m))
          {
            if (value == null)
            {
              Boolean ret = _changedItems.Remove(m);
              SendDataChanged(m, PipeMessageType.UnregigsterChangeNotify);
            }
            else
            {
              // Walks the invocation list of a multicast value. Delegates with the same target and
              // method compare equal, so a value such as h + h throws here, before the table
              // changes, and the old entry stays in place.
              HashSet<Delegate> currentSet = new HashSet<Delegate>();
              foreach (Delegate handler in value.GetInvocationList())
              {
                if (currentSet.Contains(handler))
                {
                  throw new Exception("Unexpected try to double subscribe with: " + m.ToString() +
                    ", with method: " + handler.Method.ToString());
                }
                currentSet.Add(handler);
              }
              // The set is only temporary. The duplicate check runs only when the key already
              // exists, so a first registration is stored exactly as given.
              currentSet.Clear();
              _changedItems[m] = value;
              SendDataChanged(m, PipeMessageType.RegisterChangeNotify);
            }
          }
          else
          {
            // For a new key, a null value is ignored and nothing is sent; a non-null value is
            // added and registered natively.
            if (value != null)
            {
              _changedItems.Add(m, value);
              SendDataChanged(m, PipeMessageType.RegisterChangeNotify);
            }
          }
        }
      }
    }
    #endregion

    #region Privates

    /// <summary>
    ///  synchrone Wertabfrage
    /// </summary> 
    /// <param name="key">MonitorMessage</param>
    /// <param name="type">PipeMessageType</param> 
    /// <param name="rawData">abgelegter Wert</param>

    private void Data(
      Enum key,
      PipeMessageType type,
      out Byte[] rawData)
    {
      // The key's member name is the identifier sent to the native store, so renaming an enum
      // member changes which stored value it reaches. Names longer than 64 characters are rejected
      // before any call.
      String stKey = key.ToString();       
      if (stKey.Length > 64)
        throw new Exception("Maximum key length is 64 bytes.");
      Boolean successfull;
      IntPtr handle;
      // Both branches issue the same request. The PipeMessageType byte travels in the call's byte
      // argument: DataRequest for plain reads, DataRequestIncreaseInt for counters.
      if (Environment.Is64BitProcess)
      {
        successfull = RequestData(_clientId, stKey, (byte) type, out handle);
      }
      else
      {
        successfull = RequestData(_clientId, stKey, (byte) type, out handle);
      }
      // A false result throws, so callers never see partial data. A true result with a zero
      // pointer still counts as success.
      if (!successfull)
      {
        throw new Exception("Data request failed.");
      }

      if(handle!= IntPtr.Zero)
      {
        // Block layout is a four-byte length followed by the payload. For example, a block whose
        // length field reads 8 yields an eight-byte rawData copied from offset 4.
        Int32 length = Marshal.ReadInt32(handle);  // Länge des Datenblocks
        rawData = new Byte[length];                // Datenblock instanzieren
        Marshal.Copy(handle + 4, rawData, 0, length);  // Daten von der HGS nach rawData
        // The native block is released right after the copy; rawData is a managed copy that stays
        // valid afterwards.
        if (Environment.Is64BitProcess)
        {
          FreeRequestedData(handle);
        }
        else
        {
          FreeRequestedData(handle);
        }
      }
      else
      {
        // A zero pointer means no value is stored. The typed overloads turn this into a false
        // result and a default value.
        rawData = null;
      }
    }

    /// <summary>
    /// Wertübertragung
    /// </summary>
    /// <param name="key">MonitorNachricht</param>
    /// <param name="type">PipeMessageType</param>
    /// <param name="dataType">Datentyp</param>
    /// <param name="size">Datenbocklänge</param>
    /// <param name="data">Datenblock</param>
    private void SendData(
      Enum key,
      Byte type,
      DataType dataType,
      int size,
      byte[] data)
    {
      // Uses the same key naming and 64-character limit as Data.
      String stKey = key.ToString();
      if (stKey.Length > 64)
        throw new Exception("Maximum key length is 64 bytes.");
      // Key kind is 1 for IPKeyVersionDependentVolatile, 4 for IPKeyVersionIndependentVolatile, 3
      // for IPKeyVersionDependent, 2 for IPKeyVersionIndependent and 0 for keys of any other enum
      // type. A boxed enum matches at most one of these type tests.
      Byte keyKind = 0x00;
      if (key is IPKeyVersionDependentVolatile)
      {
        keyKind = 0x01;
      }
      if (key is IPKeyVersionIndependentVolatile)
      {
        keyKind = 0x04;
      }
      if (key is IPKeyVersionDependent)
      {
        keyKind = 0x03;
      }
      if (key is IPKeyVersionIndependent)
      {
        keyKind = 0x02;
      }
      Boolean successfull;
      // The message type goes as the write mode and the key kind in the machine-class slot. Size
      // is cast to UInt32, and notifications pass 0 with a null array.
      if (Environment.Is64BitProcess)
      {
        successfull = SendData(
          _clientId,
          stKey,
          type,
          dataType,
          keyKind,
          (UInt32) size,
          data);
      }
      else
      {
        successfull = SendData(
          _clientId,
          stKey,
          type,
          dataType,
          keyKind,
          (UInt32) size,
          data);
      }

      // A refused write throws with no retry, so the value is not stored and the caller sees the
      // exception.
      if (!successfull)
      {
        throw new Exception("Sending data failed.");
      }
    
    }

    /// <summary>
    /// Entry point the native broadcast calls with a key name. The name is tried against
    /// IPKeyVersionDependent, IPKeyVersionDependentVolatile, IPKeyVersionIndependent and
    /// IPKeyVersionIndependentVolatile in that order, and the first that parses wins. A name found
    /// in two enums resolves to the earlier one, numeric text always parses into the first, and a
    /// name matching none is dropped silently.
    /// </summary>
    private void PlugIn(String key) // Methoden auf Erfüllung der Parameterbedingung überprüfen
    {
      if (Enum.TryParse(key, out IPKeyVersionDependent keyVersionDependent))
      {
        PlugIn(keyVersionDependent);
      }
      else
      {
        if (Enum.TryParse(key, out IPKeyVersionDependentVolatile versionDependentVolatile))
        {
          PlugIn(versionDependentVolatile);
        }
        else
        {
          if (Enum.TryParse(key, out IPKeyVersionIndependent keyVersionIndependent))
          {
            PlugIn(keyVersionIndependent);
          }
          else
          {
            if (Enum.TryParse(key, out IPKeyVersionIndependentVolatile versionIndependentVolatile))
            {
              PlugIn(versionIndependentVolatile);
            }
          }
        }
      }    
    }

    /// <summary>
    /// Dispatches a change for one key to the listener registered under that exact typed key.
    /// </summary>
    private void PlugIn(Enum key)     // Methoden aufrufen
    {
      Action<Enum> outValue = null;
      lock (_changedItems)
      {
        // A key without a listener is answered with an Undefined message instead of being
        // dispatched.
        if (_changedItems.ContainsKey(key))
        {
          outValue = _changedItems[key];
        }
        else
        {
          SendDataChanged(key, PipeMessageType.Undefined);
        }
      }
      // Listeners run after the lock is released, each started separately with BeginInvoke, so the
      // native callback thread does not wait for them. The IAsyncResult is discarded, so nothing
      // waits for their completion.
      if (outValue != null)
      {
        foreach (Action<Enum> callback in outValue.GetInvocationList().Cast<Action<Enum>>())
        {
          IAsyncResult asyncHandle = callback?.BeginInvoke(key, null, null);
        }
      }
    }

    /// <summary>
    /// Payload-free form of SendData, with DataType.Undefined and size 0. It serves register,
    /// unregister and the Undefined reply.
    /// </summary>
    private void SendDataChanged(Enum key, PipeMessageType type)
    {
      SendData(key, (Byte) type, DataType.Undefined, 0, null); 
    }

    /// <summary>
    /// Encodes text with Encoding.Default, the same encoding the string Data overload decodes with.
    /// isXmlString only switches the tag to XmlString. A null value fails in GetBytes before
    /// anything is sent.
    /// </summary>
    private void SendData(Enum key, PipeMessageType type, String value, Boolean isXmlString)
    {
      Byte[] data = System.Text.Encoding.Default.GetBytes(value);
      SendData(key, (Byte) type, isXmlString ? DataType.XmlString : DataType.String, data.Length, data);
    }

    /// <summary>
    /// Sends the four BitConverter bytes of the integer in machine byte order, tagged Int32.
    /// Boolean setters use this overload with 0 or 1.
    /// </summary>
    private void SendData(Enum key, PipeMessageType type, Int32 value)
    {
      Byte[] data = BitConverter.GetBytes(value);
      SendData(key, (Byte) type, DataType.Int32, data.Length, data);
    }

    /// <summary>
    /// Sends the eight BitConverter bytes of a Double, tagged Binary; only the Double Data overload
    /// reads them back.
    /// </summary>
    private void SendData(Enum key, PipeMessageType type, Double value)
    {
      Byte[] data = BitConverter.GetBytes(value);
      SendData(key, (Byte) type, DataType.Binary, data.Length, data);
    }

    /// <summary>
    /// Returns true with the decoded text whenever a block exists, even an empty one. Otherwise it
    /// returns false with String.Empty, so string getters built on it never return null.
    /// </summary>
    private Boolean Data(Enum key, out String value)
    {
      Data(key, PipeMessageType.DataRequest, out Byte[] rawData);
      if (rawData != null)
      {
        value = System.Text.Encoding.Default.GetString(rawData);
        return true;
      }
      value = String.Empty;
      return false;
    }

    /// <summary>
    /// Reads the first four bytes as Int32. A missing value gives false and 0, which boolean
    /// getters read as false. A block shorter than four bytes makes BitConverter throw.
    /// </summary>
    private Boolean Data(Enum key, out Int32 value)
    {
      Data(key, PipeMessageType.DataRequest, out Byte[] rawData);
      if (rawData != null)
      {
        value = BitConverter.ToInt32(rawData, 0);
        return true;
      }
      value = 0;
      return false;
    }

    /// <summary>
    /// Reads the first eight bytes as Double. A missing value gives false and 0, so getters with
    /// defaults test the returned flag, not the value.
    /// </summary>
    private Boolean Data(Enum key, out Double value)
    {
      Data(key, PipeMessageType.DataRequest, out Byte[] rawData);
      if (rawData != null)
      {
        value = BitConverter.ToDouble(rawData, 0);
        return true;
      }
      value = 0;
      return false;
    }

    /// <summary>
    /// Sends DataRequestIncreaseInt instead of DataRequest and reads the reply as Int32. With no
    /// block the result is 0, which cannot be told apart from a returned 0.
    /// </summary>
    private void IncreasedData(Enum key, out Int32 value)
    {
      Data(key, PipeMessageType.DataRequestIncreaseInt, out Byte[] rawData);
      value = rawData == null
        ? 0
        : BitConverter.ToInt32(rawData, 0);
    }
    #endregion

    #region DataRequest and DataTransfer

    /// <summary>
    /// Counter request on a volatile version-independent key. The caller gets the integer in the
    /// reply, or 0.
    /// </summary>
    public Int32 GetIncreasedNextKnittingElementNumber()
    {
      IncreasedData(IPKeyVersionIndependentVolatile.IncreasedNextKnittingElementNumber, out Int32 value);
      return value;
    }

    /// <summary>
    /// Same counter request, on the pattern-number key.
    /// </summary>
    public Int32 GetIncreasedNextPatternNumber()
    {
      IncreasedData(IPKeyVersionIndependentVolatile.IncreasedNextPatternNumber, out Int32 value);
      return value;
    }

    /// <summary>
    /// Same counter request, on the shape-number key.
    /// </summary>
    public Int32 GetIncreasedNextShapeNumber()
    {
      IncreasedData(IPKeyVersionIndependentVolatile.IncreasedNextShapeNumber, out Int32 value);
      return value;
    }

    /// <summary>
    /// Version-independent string key. A missing list comes back as String.Empty, not null.
    /// </summary>
    public String GetRecentFileList()
    {
      Data(IPKeyVersionIndependent.RecentFileList, out String value);
      return value;
    }

    /// <summary>
    /// Sent with write mode TransferData, tag String and key kind 2. A null list throws during
    /// encoding.
    /// </summary>
    public void SetRecentFileList(String value)
    {
      SendData(
        IPKeyVersionIndependent.RecentFileList,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Reads the stored selection text, or String.Empty when nothing is stored.
    /// </summary>
    public String GetExplorerSelectedKe()
    {
      Data(IPKeyVersionIndependent.ExplorerSelectedKE, out String value);
      return value;
    }

    /// <summary>
    /// Key kind 2, like the other IPKeyVersionIndependent setters.
    /// </summary>
    public void SetExplorerSelectedKe(String value)
    {
      SendData(
        IPKeyVersionIndependent.ExplorerSelectedKE,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Plain string read; no default is substituted.
    /// </summary>
    public String GetRecentLocationList()
    {
      Data(IPKeyVersionIndependent.RecentLocationList, out String value);
      return value;
    }

    /// <summary>
    /// Overwrites the stored list with the given text in one transfer.
    /// </summary>
    public void SetRecentLocationList(String value)
    {
      SendData(
        IPKeyVersionIndependent.RecentLocationList,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Only a missing block falls back to the process's current directory; a stored empty string is
    /// returned as it is.
    /// </summary>
    public String GetLastDirectory()
    {
      if (!Data(IPKeyVersionDependent.LastDirectory, out String value))
      {
        return Directory.GetCurrentDirectory();
      }
      return value;
    }

    /// <summary>
    /// Stores the value in the shared store first, then mirrors it into the default value of a
    /// fixed subkey under HKEY_CURRENT_USER opened for writing. If the subkey does not exist,
    /// OpenSubKey returns null and the registry step is skipped.
    /// </summary>
    public void SetLastDirectory(String value)
    {
      SendData(IPKeyVersionDependent.LastDirectory, PipeMessageType.TransferData, value, false);
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Dratalio\\SWDDE\\Directories\\Pickup", true))
      {
        if (key != null)
        {
          key.SetValue("", value);
          key.Close();
        }
      }
    }

    /// <summary>
    /// Volatile key of kind 1. Any nonzero value counts as set, and a missing value reads as false.
    /// </summary>
    public Boolean GetStartupOpen()
    {
      Data(IPKeyVersionDependentVolatile.StartupOpen, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Maps false to 0 and true to 1 before sending the four-byte integer.
    /// </summary>
    public void SetStartupOpen(Boolean value) 
    {
      SendData(
        IPKeyVersionDependentVolatile.StartupOpen,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }
    /// <summary>
    /// Volatile string key; a missing value gives String.Empty.
    /// </summary>
    public String GetKeEditorFilterOptions()
    {
      Data(IPKeyVersionDependentVolatile.KeEditorFilterOptions, out String value);
      return value;
    }

    /// <summary>
    /// Sent with key kind 1 because the key is IPKeyVersionDependentVolatile.
    /// </summary>
    public void SetKeEditorFilterOptions(String value)
    {
      SendData(
        IPKeyVersionDependentVolatile.KeEditorFilterOptions,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Null or empty falls back to a fixed theme file name, so a stored empty string is treated
    /// like a missing one.
    /// </summary>
    public String GetCurrentTheme()
    {
      Data(IPKeyVersionDependent.CurrentTheme, out String value);
      if (String.IsNullOrEmpty(value))
      {
        value = "DarkTheme.apt";
      }
      return value;
    }

    /// <summary>
    /// Kind 3 string write. Writing an empty string makes the getter return its fallback name.
    /// </summary>
    public void SetCurrentTheme(String value)
    {
      SendData(
        IPKeyVersionDependent.CurrentTheme,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Any text that Guid.TryParse rejects, including the empty string from a missing value, is
    /// replaced by a fixed fallback GUID parsed the same way.
    /// </summary>
    public Guid GetCurrentThemeId()
    {
      Data(IPKeyVersionDependent.CurrentThemeId, out String value);
      if (!Guid.TryParse(value, out Guid result))
      {
        value = "C507B01A-0222-4774-822D-BF888F682C59";
        Guid.TryParse(value, out result);
      }
      return result;
    }

    /// <summary>
    /// Stored in Guid.ToString's default hyphenated form, which the getter's TryParse accepts.
    /// </summary>
    public void SetCurrentThemeId(Guid guid)
    {
      SendData(
        IPKeyVersionDependent.CurrentThemeId,
        PipeMessageType.TransferData,
        guid.ToString(),
        false);
    }

    /// <summary>
    /// Plain string read with no fallback.
    /// </summary>
    public String GetM1PlusDirectoryForImport()
    {
      Data(IPKeyVersionDependent.M1PlusDirectoryForImport, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetM1PlusDirectoryForImport(String value)
    {
      SendData(
        IPKeyVersionDependent.M1PlusDirectoryForImport,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Flag stored as Int32; nonzero is true and missing is false.
    /// </summary>
    public Boolean GetGlobalStatusOpen()
    {
      Data(IPKeyVersionDependent.GlobalStatusPageOpen, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0 as a four-byte integer.
    /// </summary>
    public void SetGlobalStatusOpen(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.GlobalStatusPageOpen,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// String.Empty when no database name is stored.
    /// </summary>
    public String GetCustomerMachineDatabase()
    {
      Data(IPKeyVersionDependent.CustomerMachineDatabase, out String value);
      return value;
    }

    /// <summary>
    /// Stores the name as given; nothing is validated here.
    /// </summary>
    public void SetCustomerMachineDatabase(String value)
    {
      SendData(
        IPKeyVersionDependent.CustomerMachineDatabase,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// The fixed default file name is used only when nothing is stored; an empty stored string is
    /// returned unchanged.
    /// </summary>
    public String GetCustomerKnittingElementDatabase()
    {
      if (!Data(IPKeyVersionDependent.CustomerKnittingElementDatabase, out String value))
      {
        value = "MachineTools.db3";
      }
      return value;
    }

    /// <summary>
    /// A stored empty string would bypass the getter's default.
    /// </summary>
    public void SetCustomerKnittingElementDatabase(String value)
    {
      SendData(
        IPKeyVersionDependent.CustomerKnittingElementDatabase,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Serialized data kept as opaque text; decoding is left to the caller.
    /// </summary>
    public String GetViewModelDataNewPatternSerialize()
    {
      Data(IPKeyVersionDependent.ViewModelDataNewPatternSerialize, out String value);
      return value;
    }

    /// <summary>
    /// Stored whole; a later write replaces the previous text.
    /// </summary>
    public void SetViewModelDataNewPatternSerialize(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataNewPatternSerialize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Separate key from the one above, holding its own serialized text.
    /// </summary>
    public String GetViewModelDataNewPatternSerializeMcData()
    {
      Data(IPKeyVersionDependent.ViewModelDataNewPatternSerializeMachineDatabase, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetViewModelDataNewPatternSerializeMcData(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataNewPatternSerializeMachineDatabase,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque serialized text, String.Empty when missing.
    /// </summary>
    public String GetViewModelDataNewShapeSerialize()
    {
      Data(IPKeyVersionDependent.ViewModelDataNewShapeSerialize, out String value);
      return value;
    }

    /// <summary>
    /// Stored as String, not XmlString, since isXmlString is false.
    /// </summary>
    public void SetViewModelDataNewShapeSerialize(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataNewShapeSerialize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Returns 120 only when nothing is stored; a stored 0 is returned as 0.
    /// </summary>
    public Int32 GetAutoScrollTick()
    {
      if (!Data(IPKeyVersionDependent.AutoScrollTick, out Int32 value))
      {
        value = 120;
      }
      return value;
    }

    /// <summary>
    /// Sent as a four-byte Int32 that the getter reads back.
    /// </summary>
    public void SetAutoScrollTick(int value)
    {
      SendData(
        IPKeyVersionDependent.AutoScrollTick,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Falls back to 0.9 when no Double block exists.
    /// </summary>
    public Double GetAutoScrollSpeedFactor()
    {
      if (!Data(IPKeyVersionDependent.AutoScrollSpeedFactor, out Double value))
      {
        value = 0.9;
      }
      return value;
    }

    /// <summary>
    /// Sent as eight Binary bytes, the form the Double getter reads.
    /// </summary>
    public void SetAutoScrollSpeedFactor(double value)
    {
      SendData(
        IPKeyVersionDependent.AutoScrollSpeedFactor,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Empty or missing text gives the fixed rectangle at 32,32 sized 800 by 760. Otherwise
    /// Int32Rect.Parse reads the text and throws on malformed input.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowStartup()
    {
      Data(IPKeyVersionDependent.WindowPositionMainWindowStartup, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Written with the invariant culture as comma-separated X, Y, Width and Height, for example
    /// "32,32,800,760", which Int32Rect.Parse reads back.
    /// </summary>
    public void SetWindowPositionMainWindowStartup(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionMainWindowStartup,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Missing or empty gives Normal. Otherwise the stored member name is parsed case-sensitively,
    /// and an unknown name throws ArgumentException.
    /// </summary>
    public WindowState GetWindowStateMainWindowStartup()
    {
      Data(IPKeyVersionDependent.WindowStateMainWindowStartup, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Stored as the member name, for example "Maximized", which Enum.Parse reads back.
    /// </summary>
    public void SetWindowStateMainWindowStartup(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.WindowStateMainWindowStartup,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same rectangle rules as the startup window, under its own key.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowPattern()
    {
      Data(IPKeyVersionDependent.WindowPositionMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Invariant-culture rectangle text under a kind 3 key.
    /// </summary>
    public void SetWindowPositionMainWindowPattern(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Separate key with the same 32,32,800,760 fallback.
    /// </summary>
    public Int32Rect GetDefaultWindowPositionMainWindowPattern()
    {
      Data(IPKeyVersionDependent.DefaultWindowPositionMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }
      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Writes only this key; the other position keys are unaffected.
    /// </summary>
    public void SetDefaultWindowPositionMainWindowPattern(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowPositionMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic as the other pattern positions.
    /// </summary>
    public Int32Rect GetUser1WindowPositionMainWindowPattern()
    {
      Data(IPKeyVersionDependent.User1WindowPositionMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser1WindowPositionMainWindowPattern(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowPositionMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser2WindowPositionMainWindowPattern()
    {
      Data(IPKeyVersionDependent.User2WindowPositionMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }
      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser2WindowPositionMainWindowPattern(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowPositionMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Normal when nothing is stored; otherwise a case-sensitive Enum.Parse of the stored name.
    /// </summary>
    public WindowState GetWindowStateMainWindowPattern()
    {
      Data(IPKeyVersionDependent.WindowStateMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState)Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Stores WindowState.ToString(), the name the getter parses.
    /// </summary>
    public void SetWindowStateMainWindowPattern(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.WindowStateMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetDefaultWindowStateMainWindowPattern()
    {
      Data(IPKeyVersionDependent.DefaultWindowStateMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetDefaultWindowStateMainWindowPattern(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowStateMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser1WindowStateMainWindowPattern()
    {
      Data(IPKeyVersionDependent.User1WindowStateMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser1WindowStateMainWindowPattern(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowStateMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser2WindowStateMainWindowPattern()
    {
      Data(IPKeyVersionDependent.User2WindowStateMainWindowPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser2WindowStateMainWindowPattern(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowStateMainWindowPattern,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Version-independent key, so the setter tags it with kind 2 instead of 3. Reading follows the
    /// same rectangle rules.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowRecolorPattern()
    {
      Data(IPKeyVersionIndependent.WindowPositionMainWindowRecolorPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write in invariant culture.
    /// </summary>
    public void SetWindowPositionMainWindowRecolorPattern(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.WindowPositionMainWindowRecolorPattern,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Version-independent state key; missing or empty reads as Normal.
    /// </summary>
    public WindowState GetWindowStateMainWindowRecolorPattern()
    {
      Data(IPKeyVersionIndependent.WindowStateMainWindowRecolorPattern, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetWindowStateMainWindowRecolorPattern(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.WindowStateMainWindowRecolorPattern,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same rectangle fallback of 32,32,800,760.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.WindowPositionMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetWindowPositionMainWindowKnittingElement(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Separate key with the same fallback rectangle.
    /// </summary>
    public Int32Rect GetDefaultWindowPositionMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.DefaultWindowPositionMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetDefaultWindowPositionMainWindowKnittingElement(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowPositionMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser1WindowPositionMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.User1WindowPositionMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser1WindowPositionMainWindowKnittingElement(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowPositionMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser2WindowPositionMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.User2WindowPositionMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }
      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser2WindowPositionMainWindowKnittingElement(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowPositionMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Normal when nothing is stored; an unknown name throws.
    /// </summary>
    public WindowState GetWindowStateMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.WindowStateMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetWindowStateMainWindowKnittingElement(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.WindowStateMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetDefaultWindowStateMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.DefaultWindowStateMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetDefaultWindowStateMainWindowKnittingElement(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowStateMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser1WindowStateMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.User1WindowStateMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser1WindowStateMainWindowKnittingElement(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowStateMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser2WindowStateMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.User2WindowStateMainWindowKnittingElement, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser2WindowStateMainWindowKnittingElement(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowStateMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same rectangle fallback; Int32Rect.Parse throws on malformed text.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowShape()
    {
      Data(IPKeyVersionDependent.WindowPositionMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }
      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetWindowPositionMainWindowShape(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Separate key with the same fallback rectangle.
    /// </summary>
    public Int32Rect GetDefaultWindowPositionMainWindowShape()
    {
      Data(IPKeyVersionDependent.DefaultWindowPositionMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetDefaultWindowPositionMainWindowShape(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowPositionMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser1WindowPositionMainWindowShape()
    {
      Data(IPKeyVersionDependent.User1WindowPositionMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser1WindowPositionMainWindowShape(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowPositionMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser2WindowPositionMainWindowShape()
    {
      Data(IPKeyVersionDependent.User2WindowPositionMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetUser2WindowPositionMainWindowShape(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowPositionMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Normal when nothing is stored; otherwise the stored name is parsed.
    /// </summary>
    public WindowState GetDefaultWindowStateMainWindowShape()
    {
      Data(IPKeyVersionDependent.DefaultWindowStateMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetDefaultWindowStateMainWindowShape(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.DefaultWindowStateMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser1WindowStateMainWindowShape()
    {
      Data(IPKeyVersionDependent.User1WindowStateMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser1WindowStateMainWindowShape(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User1WindowStateMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser2WindowStateMainWindowShape()
    {
      Data(IPKeyVersionDependent.User2WindowStateMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetUser2WindowStateMainWindowShape(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.User2WindowStateMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetWindowStateMainWindowShape()
    {
      Data(IPKeyVersionDependent.WindowStateMainWindowShape, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetWindowStateMainWindowShape(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.WindowStateMainWindowShape,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }
    /// <summary>
    /// Version-independent rectangle key read with the 32,32,800,760 fallback.
    /// </summary>
    public Int32Rect GetWindowPositionMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.WindowPositionMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write in invariant culture.
    /// </summary>
    public void SetWindowPositionMainWindowShapeGrading(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.WindowPositionMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

   /// <summary>
   /// Version-independent, with the same fallback rectangle.
   /// </summary>
   public Int32Rect GetDefaultWindowPositionMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.DefaultWindowPositionMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write.
    /// </summary>
    public void SetDefaultWindowPositionMainWindowShapeGrading(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.DefaultWindowPositionMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser1WindowPositionMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.User1WindowPositionMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write.
    /// </summary>
    public void SetUser1WindowPositionMainWindowShapeGrading(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.User1WindowPositionMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Same parse-or-fallback logic, under its own key.
    /// </summary>
    public Int32Rect GetUser2WindowPositionMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.User2WindowPositionMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write.
    /// </summary>
    public void SetUser2WindowPositionMainWindowShapeGrading(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.User2WindowPositionMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Version-independent state key; missing or empty reads as Normal.
    /// </summary>
    public WindowState GetDefaultWindowStateMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.DefaultWindowStateMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetDefaultWindowStateMainWindowShapeGrading(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.DefaultWindowStateMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser1WindowStateMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.User1WindowStateMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }
      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetUser1WindowStateMainWindowShapeGrading(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.User1WindowStateMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetUser2WindowStateMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.User2WindowStateMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetUser2WindowStateMainWindowShapeGrading(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.User2WindowStateMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Same state parsing, under its own key.
    /// </summary>
    public WindowState GetWindowStateMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.WindowStateMainWindowShapeGrading, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }
    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetWindowStateMainWindowShapeGrading(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.WindowStateMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// No default: a missing size reads as 0.
    /// </summary>
    public Int32 GetTableFontSize()
    {
      this.Data(IPKeyVersionDependent.TableFontSize, out Int32 fontSize);
      return fontSize;
    }
    /// <summary>
    /// Sent as a four-byte Int32 with key kind 3.
    /// </summary>
    public void SetTableFontSize(int value)
    {
      this.SendData(IPKeyVersionDependent.TableFontSize, PipeMessageType.TransferData, value);
    }

    /// <summary>
    /// A missing step reads as 0; no fallback is applied.
    /// </summary>
    public Int32 GetStepHelpingGrid()
    {
      Data(IPKeyVersionDependent.StepHelpingGrid, out Int32 value);
      return value;
    }

    /// <summary>
    /// Kind 3 integer write.
    /// </summary>
    public void SetStepHelpingGrid(int value)
    {
      SendData(
        IPKeyVersionDependent.StepHelpingGrid,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Nonzero is visible; missing reads as hidden.
    /// </summary>
    public Boolean GetHelpingGridVisible()
    {
      Data(IPKeyVersionDependent.HelpingGridVisible, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetHelpingGridVisible(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.HelpingGridVisible,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// When nothing is stored, a fixed color string is parsed instead; stored text goes through
    /// DataColor.Parse unchanged.
    /// </summary>
    public DataColor GetColorHelpingGrid()
    {
      if (!Data(IPKeyVersionDependent.ColorHelpingGrid, out String value))
      {
        return DataColor.Parse("#FFC0C0C0");    // System-Farbe Grau 192 (SilberDunkel)
      }
      return DataColor.Parse(value);
    }

    /// <summary>
    /// Stored as the text DataColor.ToHex produces, which the getter parses back.
    /// </summary>
    public void SetColorHelpingGrid(DataColor value)
    {
      SendData(
        IPKeyVersionDependent.ColorHelpingGrid,
        PipeMessageType.TransferData,
        value.ToHex(),
        false);
    }

    /// <summary>
    /// A missing step reads as 0.
    /// </summary>
    public Int32 GetStepIntermediateGrid()
    {
      Data(IPKeyVersionDependent.StepIntermediateGrid, out Int32 value);
      return value;
    }

    /// <summary>
    /// Kind 3 integer write.
    /// </summary>
    public void SetStepIntermediateGrid(int value)
    {
      SendData(
        IPKeyVersionDependent.StepIntermediateGrid,
        PipeMessageType.TransferData,
        value);
    }
    /// <summary>
    /// Nonzero is visible; missing reads as hidden.
    /// </summary>
    public Boolean GetIntermediateGridVisible()
    {
      Data(IPKeyVersionDependent.IntermediateGridVisible, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetIntermediateGridVisible(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.IntermediateGridVisible,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// A fixed color string is parsed when nothing is stored.
    /// </summary>
    public DataColor GetColorIntermediateGrid()
    {
      if (!Data(IPKeyVersionDependent.ColorIntermediateGrid, out String value))
      {
        return DataColor.Parse("#FFFF8080");    // 255, 128, 128
      }
      return DataColor.Parse(value);
    }

    /// <summary>
    /// Stores the ToHex text.
    /// </summary>
    public void SetColorIntermediateGrid(DataColor value)
    {
      SendData(
        IPKeyVersionDependent.ColorIntermediateGrid,
        PipeMessageType.TransferData,
        value.ToHex(),
        false);
    }

    /// <summary>
    /// A missing step reads as 0.
    /// </summary>
    public Int32 GetStepMainGrid()
    {
      Data(IPKeyVersionDependent.StepMainGrid, out Int32 value);
      return value;
    }

    /// <summary>
    /// Kind 3 integer write.
    /// </summary>
    public void SetStepMainGrid(int value)
    {
      SendData(
        IPKeyVersionDependent.StepMainGrid,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Nonzero is visible; missing reads as hidden.
    /// </summary>
    public Boolean GetMainGridVisible()
    {
      Data(IPKeyVersionDependent.MainGridVisible, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetMainGridVisible(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.MainGridVisible,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }
    /// <summary>
    /// Uses the same fallback color string as the intermediate grid.
    /// </summary>
    public DataColor GetColorMainGrid()
    {
      if (!Data(IPKeyVersionDependent.ColorMainGrid, out String value))
      {
        return DataColor.Parse("#FFFF8080");    // 255, 128, 128
      }
      return DataColor.Parse(value);
    }

    /// <summary>
    /// Stores the ToHex text.
    /// </summary>
    public void SetColorMainGrid(DataColor value)
    {
      SendData(
        IPKeyVersionDependent.ColorMainGrid,
        PipeMessageType.TransferData,
        value.ToHex(),
        false);
    }
    /// <summary>
    /// A fixed color string is parsed when nothing is stored; an empty stored string still goes to
    /// DataColor.Parse.
    /// </summary>
    public DataColor GetDefaultColorModuleFrontier()
    {
      if (!Data(IPKeyVersionDependent.DefaultColorModuleFrontier, out String value))
      {
        return DataColor.Parse("#FF800000");
      }
      return DataColor.Parse(value);
    }

    /// <summary>
    /// Stores the ToHex text.
    /// </summary>
    public void SetDefaultColorModuleFrontier(DataColor value)
    {
      SendData(
        IPKeyVersionDependent.DefaultColorModuleFrontier,
        PipeMessageType.TransferData,
        value.ToHex(),
        false);
    }

    /// <summary>
    /// Nonzero is visible; missing reads as hidden.
    /// </summary>
    public Boolean GetGridVisible()
    {
      Data(IPKeyVersionDependent.GridVisible, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetGridVisible(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.GridVisible,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Opaque text; String.Empty when missing.
    /// </summary>
    public String GetCollapsedGroupSymbolControls()
    {
      Data(IPKeyVersionDependent.CollapsedGroupSymbolControls, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetCollapsedGroupSymbolControls(String value)
    {
      SendData(
        IPKeyVersionDependent.CollapsedGroupSymbolControls,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Nonzero enables it; missing reads as false.
    /// </summary>
    public Boolean GetCrossHairCursor()
    {
      Data(IPKeyVersionDependent.CrossHairCursor, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetCrossHairCursor(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.CrossHairCursor,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Returns 0.5 only when no Double block is stored.
    /// </summary>
    public Double GetKnittingElementSymbolsScaling()
    {
      if (!Data(IPKeyVersionDependent.KnittingElementSymbolsScaling, out Double value))
      {
        value = 0.5;
      }
      return value;
    }

    /// <summary>
    /// Eight Binary bytes, read back by the Double getter.
    /// </summary>
    public void SetKnittingElementSymbolsScaling(double value)
    {
      SendData(
        IPKeyVersionDependent.KnittingElementSymbolsScaling,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Opaque serialized text; String.Empty when missing.
    /// </summary>
    public String GetViewModelDataNewKnittingElementSerialize()
    {
      Data(IPKeyVersionDependent.ViewModelDataNewKnittingElementSerialize, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetViewModelDataNewKnittingElementSerialize(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataNewKnittingElementSerialize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Layout text kept as an opaque string.
    /// </summary>
    public String GetLastLayoutSettingsMainWindowPattern()
    {
      Data(IPKeyVersionDependent.LastLayoutSettingsMainWindowPattern, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetLastLayoutSettingsMainWindowPattern(String value)
    {
      SendData(
        IPKeyVersionDependent.LastLayoutSettingsMainWindowPattern,
        PipeMessageType.TransferData,
        value,
        false);
    }
    /// <summary>
    /// Same as the pattern layout, under its own key.
    /// </summary>
    public String GetLastLayoutSettingsMainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.LastLayoutSettingsMainWindowKnittingElement, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetLastLayoutSettingsMainWindowKnittingElement(String value)
    {
      SendData(
        IPKeyVersionDependent.LastLayoutSettingsMainWindowKnittingElement,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque layout text.
    /// </summary>
    public String GetLastLayoutSettingsMainWindowShape()
    {
      Data(IPKeyVersionDependent.LastLayoutSettingsMainWindowShape, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetLastLayoutSettingsMainWindowShape(String value)
    {
      SendData(
        IPKeyVersionDependent.LastLayoutSettingsMainWindowShape,
        PipeMessageType.TransferData,
        value,
        false);
    }
    /// <summary>
    /// Version-independent layout key.
    /// </summary>
    public String GetLastLayoutSettingsMainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.LastLayoutSettingsMainWindowShapeGrading, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetLastLayoutSettingsMainWindowShapeGrading(String value)
    {
      SendData(
        IPKeyVersionIndependent.LastLayoutSettingsMainWindowShapeGrading,
        PipeMessageType.TransferData,
        value,
        false);
    }

 
    /// <summary>
    /// Opaque settings text; String.Empty when missing.
    /// </summary>
    public String GetUserDefinedSettings1MainWindowPattern()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings1MainWindowPattern, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings1MainWindowPattern(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings1MainWindowPattern,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Same, under its own key.
    /// </summary>
    public String GetUserDefinedSettings1MainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings1MainWindowKnittingElement, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings1MainWindowKnittingElement(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings1MainWindowKnittingElement,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Same, under its own key.
    /// </summary>
    public String GetUserDefinedSettings1MainWindowShape()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings1MainWindowShape, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings1MainWindowShape(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings1MainWindowShape,
        PipeMessageType.TransferData,
        value,
        false);
    }
    /// <summary>
    /// Version-independent settings key.
    /// </summary>
    public String GetUserDefinedSettings1MainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.UserDefinedSettings1MainWindowShapeGrading, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetUserDefinedSettings1MainWindowShapeGrading(String value)
    {
      SendData(
        IPKeyVersionIndependent.UserDefinedSettings1MainWindowShapeGrading,
        PipeMessageType.TransferData,
        value,
        false);
    }
    /// <summary>
    /// Opaque settings text.
    /// </summary>
    public String GetUserDefinedSettings2MainWindowPattern()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings2MainWindowPattern, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings2MainWindowPattern(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings2MainWindowPattern,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Same, under its own key.
    /// </summary>
    public String GetUserDefinedSettings2MainWindowKnittingElement()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings2MainWindowKnittingElement, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings2MainWindowKnittingElement(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings2MainWindowKnittingElement,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Same, under its own key.
    /// </summary>
    public String GetUserDefinedSettings2MainWindowShape()
    {
      Data(IPKeyVersionDependent.UserDefinedSettings2MainWindowShape, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUserDefinedSettings2MainWindowShape(String value)
    {
      SendData(
        IPKeyVersionDependent.UserDefinedSettings2MainWindowShape,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Version-independent settings key.
    /// </summary>
    public String GetUserDefinedSettings2MainWindowShapeGrading()
    {
      Data(IPKeyVersionIndependent.UserDefinedSettings2MainWindowShapeGrading, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetUserDefinedSettings2MainWindowShapeGrading(String value)
    {
      SendData(
        IPKeyVersionIndependent.UserDefinedSettings2MainWindowShapeGrading,
        PipeMessageType.TransferData,
        value,
        false);
    }
    /// <summary>
    /// Version-independent layout text.
    /// </summary>
    public String GetLastLayoutSettingsMainWindowRecolorPattern()
    {
      Data(IPKeyVersionIndependent.LastLayoutSettingsMainWindowRecolorPattern, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetLastLayoutSettingsMainWindowRecolorPattern(String value)
    {
      SendData(
        IPKeyVersionIndependent.LastLayoutSettingsMainWindowRecolorPattern,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetLastSymbolViewToolTipStatus()
    {
      Data(IPKeyVersionIndependent.LastSymbolViewToolTipStatus, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Kind 2 integer flag write.
    /// </summary>
    public void SetLastSymbolViewToolTipStatus(bool value)
    {
      SendData(
        IPKeyVersionIndependent.LastSymbolViewToolTipStatus,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetLastSymbolViewControlAreaToolTipStatus()
    {
      Data(IPKeyVersionIndependent.LastSymbolViewControlAreaToolTipStatus, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Kind 2 integer flag write.
    /// </summary>
    public void SetLastSymbolViewControlAreaToolTipStatus(bool value)
    {
      SendData(
        IPKeyVersionIndependent.LastSymbolViewControlAreaToolTipStatus,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Opaque settings text for a configuration page.
    /// </summary>
    public String GetUiSettingsConfigurationViewCombClampPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewCombClampPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewCombClampPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewCombClampPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Separate key from the page above.
    /// </summary>
    public String GetUiSettingsConfigurationViewCombClampPage2()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewCombClampPage2, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewCombClampPage2(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewCombClampPage2,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque page settings; String.Empty when missing.
    /// </summary>
    public String GetUiSettingsConfigurationViewFurtherPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewFurtherPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewFurtherPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewFurtherPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// The getter for this key comes before the next page's getter; its setter follows below.
    /// </summary>
    public String GetUiSettingsConfigurationViewIntarsiaPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewIntarsiaPage, out String value);
      return value;
    }

    /// <summary>
    /// Plain string read under its own key.
    /// </summary>
    public String GetUiSettingsConfigurationViewJacquardPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewJacquardPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write for the key read two methods above.
    /// </summary>
    public void SetUiSettingsConfigurationViewIntarsiaPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewIntarsiaPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewJacquardPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewJacquardPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque page settings.
    /// </summary>
    public String GetUiSettingsConfigurationViewKnittingAreaPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewKnittingAreaPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewKnittingAreaPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewKnittingAreaPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque page settings.
    /// </summary>
    public String GetUiSettingsConfigurationViewOptimizationPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewOptimizationPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewOptimizationPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewOptimizationPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque page settings.
    /// </summary>
    public String GetUiSettingsConfigurationViewSintralPage()
    {
      Data(IPKeyVersionDependent.UiSettingsConfigurationViewSintralPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsConfigurationViewSintralPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsConfigurationViewSintralPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Stored combinations as a single opaque string.
    /// </summary>
    public String GetSymbolViewUserDefinedViewModeCombinations()
    {
      Data(IPKeyVersionDependent.SymbolViewUserDefinedViewModeCombinations, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetSymbolViewUserDefinedViewModeCombinations(String value)
    {
      SendData(
        IPKeyVersionDependent.SymbolViewUserDefinedViewModeCombinations,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque page settings.
    /// </summary>
    public String GetUiSettingsMachineConfigurationPage()
    {
      Data(IPKeyVersionDependent.UiSettingsMachineConfigurationPage, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsMachineConfigurationPage(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsMachineConfigurationPage,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque dialog settings.
    /// </summary>
    public String GetUiSettingsMachineConfigurationMachineSelectionDialog()
    {
      Data(IPKeyVersionDependent.UiSettingsMachineConfigurationMachineSelectionDialog, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetUiSettingsMachineConfigurationMachineSelectionDialog(String value)
    {
      SendData(
        IPKeyVersionDependent.UiSettingsMachineConfigurationMachineSelectionDialog,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque table settings; String.Empty when missing.
    /// </summary>
    public String GetTableUiSettings()
    {
      Data(IPKeyVersionDependent.TableUiSettings, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetTableUiSettings(String value)
    {
      SendData(
        IPKeyVersionDependent.TableUiSettings,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Falls back to 0.9 when no Double is stored.
    /// </summary>
    public Double GetNewPatternDialogHeight()
    {
      if (!Data(IPKeyVersionDependent.NewPatternDialogHeight, out Double value))
      {
        value = 0.9;
      }
      return value;
    }

    /// <summary>
    /// Eight Binary bytes.
    /// </summary>
    public void SetNewPatternDialogHeight(double value)
    {
      SendData(
        IPKeyVersionDependent.NewPatternDialogHeight,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Same 0.9 fallback, under its own key.
    /// </summary>
    public Double GetReplaceStartDialogHeight()
    {
      if (!Data(IPKeyVersionDependent.ReplaceStartDialogHeight, out Double value))
      {
        value = 0.9;
      }
      return value;
    }

    /// <summary>
    /// Eight Binary bytes.
    /// </summary>
    public void SetReplaceStartDialogHeight(double value)
    {
      SendData(
        IPKeyVersionDependent.ReplaceStartDialogHeight,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Same 0.9 fallback, under its own key.
    /// </summary>
    public Double GetNewRegionDialogHeight()
    {
      if (!Data(IPKeyVersionDependent.NewRegionDialogHeight, out Double value))
      {
        value = 0.9;
      }
      return value;
    }

    /// <summary>
    /// Eight Binary bytes.
    /// </summary>
    public void SetNewRegionDialogHeight(double value)
    {
      SendData(
        IPKeyVersionDependent.NewRegionDialogHeight,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Opaque serialized text.
    /// </summary>
    public String GetViewModelDataReplaceStartSerialize()
    {
      Data(IPKeyVersionDependent.ViewModelDataReplaceStartSerialize, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetViewModelDataReplaceStartSerialize(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataReplaceStartSerialize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque serialized text.
    /// </summary>
    public String GetViewModelDataNewRegionSerialize()
    {
      Data(IPKeyVersionDependent.ViewModelDataNewRegionSerialize, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetViewModelDataNewRegionSerialize(String value)
    {
      SendData(
        IPKeyVersionDependent.ViewModelDataNewRegionSerialize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Stored as GUID text under a version-independent key, kind 2.
    /// </summary>
    public void SetTargetIdForDrop(Guid guid)
    {
      SendData(
        IPKeyVersionIndependent.TargetIdForDrop,
        PipeMessageType.TransferData,
        guid.ToString(),
        false);
    }

    /// <summary>
    /// A missing value gives Guid.Empty. Unparsable text also ends as Guid.Empty, because TryParse
    /// leaves its output at the default.
    /// </summary>
    public Guid GetTargetIdForDrop()
    {
      if (!Data(IPKeyVersionIndependent.TargetIdForDrop, out String value))
      {
        return Guid.Empty;
      }
      Guid.TryParse(value, out Guid guid);
      return guid;
    }

    /// <summary>
    /// Takes the id as a string, so it is stored as given, with no GUID formatting or check.
    /// </summary>
    public void SetSourceIdForDrop(String guid)
    {
      SendData(
        IPKeyVersionIndependent.SourceIdForDrop,
        PipeMessageType.TransferData,
        guid,
        false);
    }

    /// <summary>
    /// Returns String.Empty when nothing is stored.
    /// </summary>
    public String GetSourceIdForDrop()
    {
      if (!Data(IPKeyVersionIndependent.SourceIdForDrop, out String source))
      {
        return String.Empty;
      }

      return source;
    }

    /// <summary>
    /// GUID text, kind 2.
    /// </summary>
    public void SetUpdatedIdForKnittingElement(Guid guid)
    {
      SendData(
        IPKeyVersionIndependent.UpdatedIdForKnittingElement,
        PipeMessageType.TransferData,
        guid.ToString(),
        false);
    }

    /// <summary>
    /// Guid.Empty for missing or unparsable text, as with the drop target.
    /// </summary>
    public Guid GetUpdatedIdForKnittingElement()
    {
      if (!Data(IPKeyVersionIndependent.UpdatedIdForKnittingElement, out String value))
      {
        return Guid.Empty;
      }
      Guid.TryParse(value, out Guid guid);
      return guid;
    }

    /// <summary>
    /// Nonzero is set; missing is clear.
    /// </summary>
    public bool GetKnittingElementUpdateFlag()
    {
      Data(IPKeyVersionIndependent.KnittingElementUpdateFlag, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetKnittingElementUpdateFlag(bool flag)
    {
      SendData(
        IPKeyVersionIndependent.KnittingElementUpdateFlag,
        PipeMessageType.TransferData,
        (flag == false) ? 0 : 1);
    }

    /// <summary>
    /// A missing index reads as 0.
    /// </summary>
    public Int32 GetPatternFancySelectedIndex()
    {
      Data(IPKeyVersionDependent.PatternFancySelectedIndex, out Int32 value);
      return value;
    }

    /// <summary>
    /// Kind 3 integer write.
    /// </summary>
    public void SetPatternFancySelectedIndex(int index)
    {
      SendData(
        IPKeyVersionDependent.PatternFancySelectedIndex,
        PipeMessageType.TransferData,
        index);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPatternIsSecureKnitting()
    {
      Data(IPKeyVersionDependent.PatternIsSecureKnitting, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPatternIsSecureKnitting(Boolean flag)
    {
      SendData(
        IPKeyVersionDependent.PatternIsSecureKnitting,
        PipeMessageType.TransferData,
        (flag == false) ? 0 : 1);
    }

    /// <summary>
    /// Unlike the other rectangle getters, a missing value returns all four fields at int.MaxValue
    /// rather than a usable size.
    /// </summary>
    public Int32Rect GetWindowPositionYarnCarrierDialog()
    {
      Data(IPKeyVersionDependent.WindowPositionYarnCarrierDialog, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue);
      }

      return Int32Rect.Parse(value);
    }

    /// <summary>
    /// Invariant-culture rectangle text, kind 3.
    /// </summary>
    public void SetWindowPositionYarnCarrierDialog(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionYarnCarrierDialog,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Missing or empty gives 32,32,800,760.
    /// </summary>
    public Int32Rect GetWindowPositionTemplateEditor()
    {
      Data(IPKeyVersionDependent.WindowPositionTemplateEditor, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 3 rectangle write.
    /// </summary>
    public void SetWindowPositionTemplateEditor(Int32Rect value)
    {
      SendData(
        IPKeyVersionDependent.WindowPositionTemplateEditor,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }
    /// <summary>
    /// Normal when nothing is stored; an unknown name throws.
    /// </summary>
    public WindowState GetWindowStateTemplateEditor()
    {
      Data(IPKeyVersionDependent.WindowStateTemplateEditor, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 3 write of the state name.
    /// </summary>
    public void SetWindowStateTemplateEditor(WindowState value)
    {
      SendData(
        IPKeyVersionDependent.WindowStateTemplateEditor,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Option text under a version-independent key; String.Empty when missing.
    /// </summary>
    public string GetDrawingCircleOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingCircleOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingCircleOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingCircleOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingDeleteNeedleOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingDeleteNeedleOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingDeleteNeedleOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingDeleteNeedleOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingDeleteRowOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingDeleteRowOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingDeleteRowOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingDeleteRowOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingFillingOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingFillingOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingFillingOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingFillingOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingInsertNeedleOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingInsertNeedleOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingInsertNeedleOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingInsertNeedleOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingInsertRowOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingInsertRowOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingInsertRowOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingInsertRowOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingLineOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingLineOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingLineOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingLineOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingMultiCopyOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingMultiCopyOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingMultiCopyOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingMultiCopyOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingPencilOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingPencilOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingPencilOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingPencilOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingPolygonOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingPolygonOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingPolygonOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingPolygonOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingRectangleOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingRectangleOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingRectangleOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingRectangleOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Option text; String.Empty when missing.
    /// </summary>
    public string GetDrawingTextOption()
    {
      this.Data(IPKeyVersionIndependent.DrawingTextOption, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDrawingTextOption(string value)
    {
      this.SendData(IPKeyVersionIndependent.DrawingTextOption, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Maps each of the ten curve keys to its getter. Any other IPKeyVersionIndependent member
    /// returns String.Empty without a request.
    /// </summary>
    public string GetCurveParameter(IPKeyVersionIndependent curveType)
    {
      switch(curveType)
      {
        // The enum member spelled CurveParameterAngularInsideFrom is served by
        // GetCurveParameterAngularInsideForm.
        case IPKeyVersionIndependent.CurveParameterAngularInsideFrom:
          return GetCurveParameterAngularInsideForm();
        case IPKeyVersionIndependent.CurveParameterAngularOutsideForm:
          return GetCurveParameterAngularOutsideForm();
        case IPKeyVersionIndependent.CurveParameterConcave:
          return GetCurveParameterConcave();
        case IPKeyVersionIndependent.CurveParameterConvex:
          return GetCurveParameterConvex();
        case IPKeyVersionIndependent.CurveParameterFairIsle:
          return GetCurveParameterFairIsle();
        case IPKeyVersionIndependent.CurveParameterLine:
          return GetCurveParameterLine();
        case IPKeyVersionIndependent.CurveParameterPresetStepping:
          return GetCurveParameterPresetStepping();
        case IPKeyVersionIndependent.CurveParameterR:
          return GetCurveParameterR();
        case IPKeyVersionIndependent.CurveParameterJ:
          return GetCurveParameterJ();
        case IPKeyVersionIndependent.CurveParameterS:
          return GetCurveParameterS();
      }
      // Reached for every key outside the switch.
      return string.Empty;
    }

    /// <summary>
    /// Routes a curve key to its setter. Keys outside the ten cases are ignored and nothing is
    /// sent.
    /// </summary>
    public void SetCurveParameter(IPKeyVersionIndependent curveType, string value)
    {
      switch (curveType)
      {
        case IPKeyVersionIndependent.CurveParameterFairIsle:
          SetCurveParameterFairIsle(value);
          break;
        case IPKeyVersionIndependent.CurveParameterAngularInsideFrom:
          SetCurveParameterAngularInsideForm(value);
          break;
        case IPKeyVersionIndependent.CurveParameterAngularOutsideForm:
          SetCurveParameterAngularOutsideForm(value);
          break;
        case IPKeyVersionIndependent.CurveParameterConcave:
          SetCurveParameterConcave(value);
          break;
        case IPKeyVersionIndependent.CurveParameterConvex:
          SetCurveParameterConvex(value);
          break;
        case IPKeyVersionIndependent.CurveParameterJ:
          SetCurveParameterJ(value);
          break;
        case IPKeyVersionIndependent.CurveParameterLine:
          SetCurveParameterLine(value);
          break;
        case IPKeyVersionIndependent.CurveParameterPresetStepping:
          SetCurveParameterPresetStepping(value);
          break;
        case IPKeyVersionIndependent.CurveParameterR:
          SetCurveParameterR(value);
          break;
        case IPKeyVersionIndependent.CurveParameterS:
          SetCurveParameterS(value);
          break;
      }
    }

    /// <summary>
    /// Plain string read, String.Empty when missing.
    /// </summary>
    public string GetCurveParameterLine()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterLine, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterLine(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterLine, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterJ()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterJ, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterJ(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterJ, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterR()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterR, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterR(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterR, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterS()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterS, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterS(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterS, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterConcave()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterConcave, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterConcave(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterConcave, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterConvex()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterConvex, out string param);
      return param;
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterFairIsle()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterFairIsle, out string param);
      return param;
    }

    /// <summary>
    /// Reads the key CurveParameterAngularInsideFrom.
    /// </summary>
    public string GetCurveParameterAngularInsideForm()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterAngularInsideFrom, out string param);
      return param;
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterAngularOutsideForm()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterAngularOutsideForm, out string param);
      return param;
    }

    /// <summary>
    /// Plain string read.
    /// </summary>
    public string GetCurveParameterPresetStepping()
    {
      this.Data(IPKeyVersionIndependent.CurveParameterPresetStepping, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterConvex(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterConvex, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterFairIsle(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterFairIsle, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Writes the key CurveParameterAngularInsideFrom, the same one the matching getter reads.
    /// </summary>
    public void SetCurveParameterAngularInsideForm(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterAngularInsideFrom, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterAngularOutsideForm(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterAngularOutsideForm, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCurveParameterPresetStepping(string value)
    {
      this.SendData(IPKeyVersionIndependent.CurveParameterPresetStepping, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-dependent string; String.Empty when missing.
    /// </summary>
    public String GetTelrozoOptionsGradingPropertiesData()
    {
      Data(IPKeyVersionDependent.TelrozoOptionsGradingPropertiesData, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetTelrozoOptionsGradingPropertiesData(String value)
    {
      SendData(
        IPKeyVersionDependent.TelrozoOptionsGradingPropertiesData,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Version-independent key, unlike GradingViewSettings below.
    /// </summary>
    public String GetGradingViewOptions()
    {
      this.Data(IPKeyVersionIndependent.GradingViewOptions, out string param);
      return param;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetGradingViewOptions(string value)
    {
      this.SendData(IPKeyVersionIndependent.GradingViewOptions, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-dependent key, so its writes carry kind 3.
    /// </summary>
    public String GetGradingViewSettings()
    {
      this.Data(IPKeyVersionDependent.GradingViewSettings, out string param);
      return param;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetGradingViewSettings(string value)
    {
      this.SendData(IPKeyVersionDependent.GradingViewSettings, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque settings text.
    /// </summary>
    public string GetNewGradingShapeSettings()
    {
      this.Data(IPKeyVersionIndependent.NewGradingShapeSettings, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetNewGradingShapeSettings(string value)
    {
      this.SendData(IPKeyVersionIndependent.NewGradingShapeSettings, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// A missing position reads as 0.
    /// </summary>
    public int GetTableMasurementGridSplitterRelationPosition()
    {
      this.Data(IPKeyVersionIndependent.TableMasurementGridSplitterRelationPosition, out int value);
      return value;
    }

    /// <summary>
    /// Kind 2 integer write.
    /// </summary>
    public void SetTableMasurementGridSplitterRelationPosition(int value)
    {
      SendData(
        IPKeyVersionIndependent.TableMasurementGridSplitterRelationPosition,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetTableMasurementShowAllGroupValues()
    {
      this.Data(IPKeyVersionIndependent.TableMasurementShowAllGroupValues, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetTableMasurementShowAllGroupValues(bool value)
    {
      SendData(
        IPKeyVersionIndependent.TableMasurementShowAllGroupValues,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetTableMasurementShowCorrectionValues()
    {
      this.Data(IPKeyVersionIndependent.TableMasurementShowCorrectionValues, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetTableMasurementShowCorrectionValues(bool value)
    {
      SendData(
        IPKeyVersionIndependent.TableMasurementShowCorrectionValues,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetTableMeasurementShowDifferenceColumn()
    {
      this.Data(IPKeyVersionIndependent.TableMeasurementShowDifferenceColumn, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetTableMeasurementShowDifferenceColumn(bool value)
    {
      SendData(
        IPKeyVersionIndependent.TableMeasurementShowDifferenceColumn,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetTableMeasurementShowPrintOutColumn()
    {
      this.Data(IPKeyVersionIndependent.TableMeasurementShowPrintOutColumn, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetTableMeasurementShowPrintOutColumn(bool value)
    {
      SendData(
        IPKeyVersionIndependent.TableMeasurementShowPrintOutColumn,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Reads the text stored under KeDbDataChanged.
    /// </summary>
    public string GetKeDbDataChangedMessages()
    {
      this.Data(IPKeyVersionIndependent.KeDbDataChanged, out string messages);
      return messages;
    }

    /// <summary>
    /// An ordinary TransferData write with kind 2.
    /// </summary>
    public void SetKeDbDataChangedMessages(string value)
    {
      this.SendData(IPKeyVersionIndependent.KeDbDataChanged, PipeMessageType.TransferData, value, false);
    }

    #endregion

    /// <summary>
    /// Opaque string; String.Empty when missing.
    /// </summary>
    public String GetShapeToPatternLastMachine()
    {
      Data(IPKeyVersionDependent.ShapeToPatternLastMachine, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetShapeToPatternLastMachine(String value)
    {
      SendData(
        IPKeyVersionDependent.ShapeToPatternLastMachine,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Reads the flag; nonzero is true and missing is false.
    /// </summary>
    public Boolean ClosePageAfterProjectLoad()
    {
      Data(IPKeyVersionDependent.ClosePageAfterProjectLoad, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetClosePageAfterProjectLoad(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.ClosePageAfterProjectLoad,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// The fallback is 64,64 sized 800 by 600, unlike the 32,32,800,760 used by the other windows.
    /// </summary>
    public Int32Rect GetWindowPositionStartPageDialog()
    {
      this.Data(IPKeyVersionIndependent.WindowPositionStartPageDialog, out String value);
      if(String.IsNullOrEmpty(value))
      {
        return new Int32Rect(64, 64, 800, 600);
      }
      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write in invariant culture.
    /// </summary>
    public void SetWindowPositionStartPageDialog(Int32Rect value)
    {
      this.SendData(IPKeyVersionIndependent.WindowPositionStartPageDialog, PipeMessageType.TransferData, value.ToString(CultureInfo.InvariantCulture), false);
    }

    /// <summary>
    /// Missing or empty gives 32,32,800,760.
    /// </summary>
    public Int32Rect GetWindowPositionStartPageTelrozoDialog()
    {
      Data(IPKeyVersionIndependent.WindowPositionStartPageTelrozoDialog, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return new Int32Rect(32, 32, 800, 760);
      }

      Int32Rect rectangle = Int32Rect.Parse(value);
      return rectangle;
    }

    /// <summary>
    /// Kind 2 rectangle write.
    /// </summary>
    public void SetWindowPositionStartPageTelrozoDialog(Int32Rect value)
    {
      SendData(
        IPKeyVersionIndependent.WindowPositionStartPageTelrozoDialog,
        PipeMessageType.TransferData,
        value.ToString(CultureInfo.InvariantCulture),
        false);
    }

    /// <summary>
    /// Normal when nothing is stored.
    /// </summary>
    public WindowState GetWindowStateStartPageTelrozoDialog()
    {
      Data(IPKeyVersionIndependent.WindowStateStartPageTelrozoDialog, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return WindowState.Normal;
      }

      WindowState windowState = (WindowState) Enum.Parse(
        typeof(WindowState),
        value);
      return windowState;
    }

    /// <summary>
    /// Kind 2 write of the state name.
    /// </summary>
    public void SetWindowStateStartPageTelrozoDialog(WindowState value)
    {
      SendData(
        IPKeyVersionIndependent.WindowStateStartPageTelrozoDialog,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Folder text; String.Empty when missing.
    /// </summary>
    public String GetLastDbFolderPickupAfterPressOffKe()
    {
      Data(IPKeyVersionDependent.LastDbFolderPickupAfterPressOffKe, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetLastDbFolderPickupAfterPressOffKe(String value)
    {
      SendData(
        IPKeyVersionDependent.LastDbFolderPickupAfterPressOffKe,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Empty or missing gives Guid.Empty. Otherwise Guid.Parse throws FormatException on malformed
    /// text, unlike the TryParse used for the drop ids.
    /// </summary>
    public Guid GetLastDbFolderPickupAfterPressOffKeGuid()
    {
      Data(IPKeyVersionDependent.LastDbFolderPickupAfterPressOffKeGuid, out String value);
      if(String.IsNullOrEmpty(value))
      {
        return Guid.Empty;
      }
      return Guid.Parse(value);
    }

    /// <summary>
    /// Stored as hyphenated GUID text, which Guid.Parse accepts.
    /// </summary>
    public void SetLastDbFolderPickupAfterPressOffKeGuid(Guid value)
    {
      SendData(
        IPKeyVersionDependent.LastDbFolderPickupAfterPressOffKeGuid,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Folder text; String.Empty when missing.
    /// </summary>
    public String GetLastDbFolderStartKe()
    {
      Data(IPKeyVersionDependent.LastDbFolderStartKE, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetLastDbFolderStartKe(String value)
    {
      SendData(
        IPKeyVersionDependent.LastDbFolderStartKE,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Same strict Guid.Parse as the pickup folder id.
    /// </summary>
    public Guid GetLastDbFolderStartKeGuid()
    {
      Data(IPKeyVersionDependent.LastDbFolderStartKEGuid, out String value);
      if (String.IsNullOrEmpty(value))
      {
        return Guid.Empty;
      }
      return Guid.Parse(value);
    }

    /// <summary>
    /// Hyphenated GUID text, kind 3.
    /// </summary>
    public void SetLastDbFolderStartKeGuid(Guid value)
    {
      SendData(
        IPKeyVersionDependent.LastDbFolderStartKEGuid,
        PipeMessageType.TransferData,
        value.ToString(),
        false);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetUseLocalHelp()
    {
      Data(IPKeyVersionDependent.UseLocalHelp, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetUseLocalHelp(Boolean value)
    {
      SendData(
        IPKeyVersionDependent.UseLocalHelp,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Opaque text under a version-independent key.
    /// </summary>
    public String GetPrintingLastSelectedSize()
    {
      this.Data(IPKeyVersionIndependent.PrintingLastSelectedSize, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingLastSelectedSize(string value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingLastSelectedSize,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque text.
    /// </summary>
    public String GetPrintingLastSelectedTableKind()
    {
      this.Data(IPKeyVersionIndependent.PrintingLastSelectedTableKind, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingLastSelectedTableKind(string value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingLastSelectedTableKind,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Each sub-line flag below is an Int32 read where nonzero means shown and a missing value
    /// means hidden.
    /// </summary>
    public bool GetShowSubLinesCarriageSpeed()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesCarriageSpeed, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesColor()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesColor, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesCycles()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesCycles, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesKnittingRangeType()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesKnittingRangeType, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesMeasurement()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesMeasurement, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesMultiStepNarrowingDistance()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesMultiStepNarrowingDistance, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesRackingCorrection()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesRackingCorrection, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesRangeAttribute()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesRangeAttribute, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesReclaiming()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesReclaiming, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesRowRangeMark()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesRowRangeMark, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesShapeLine()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesShapeLine, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesShapeMark()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesShapeMark, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesShapeSize()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesShapeSize, out int value);
      return value != 0;
    }

    /// <summary>
    /// Returns true without asking the store. The matching setter still writes the key, so a stored
    /// value has no effect on this getter.
    /// </summary>
    public bool GetShowSubLinesSintralFunction()
    {
      return true;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesSintralFunctionCall()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesSintralFunctionCall, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesSintralPrint()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesSintralPrint, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesStitchDensity()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesStitchDensity, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesJacquard()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesJacquard, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesStitchLength()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesStitchLength, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesStitchLengthSecond()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesStitchLengthSecond, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesTakeDownAuxiliary()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesTakeDownAuxiliary, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesTakeDownMain()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesTakeDownMain, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesYarnCarrier()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesYarnCarrier, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesYarnDefinition()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesYarnDefinition, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesYci()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesYci, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesYdi()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesYdi, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesYarn()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesYarn, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesColorParameter()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesColorParameter, out int value);
      return value != 0;
    }

    /// <summary>
    /// Same flag rule.
    /// </summary>
    public bool GetShowSubLinesOrder()
    {
      this.Data(IPKeyVersionIndependent.ShowSubLinesOrder, out int value);
      return value != 0;
    }

    /// <summary>
    /// Defaults to true when nothing is stored, unlike the other flags, which read a missing value
    /// as false.
    /// </summary>
    public bool GetShapeLinePropertiesShowLinePreview()
    {
      if (this.Data(IPKeyVersionIndependent.ShapeLinePropertiesShowLinePreview, out int value))
      {
        return value != 0;
      }
      return true;
    }

    /// <summary>
    /// Each sub-line setter below sends 1 or 0 as a four-byte Int32 with key kind 2.
    /// </summary>
    public void SetShowSubLinesOrder(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesOrder,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesColorParameter(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesColorParameter,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesCarriageSpeed(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesCarriageSpeed,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesColor(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesColor,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesCycles(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesCycles,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesKnittingRangeType(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesKnittingRangeType,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesMeasurement(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesMeasurement,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesMultiStepNarrowingDistance(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesMultiStepNarrowingDistance,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesRackingCorrection(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesRackingCorrection,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesRangeAttribute(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesRangeAttribute,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesReclaiming(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesReclaiming,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesRowRangeMark(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesRowRangeMark,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesShapeLine(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesShapeLine,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesShapeMark(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesShapeMark,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesShapeSize(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesShapeSize,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Stores the flag, although its getter always returns true.
    /// </summary>
    public void SetShowSubLinesSintralFunction(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesSintralFunction,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesSintralFunctionCall(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesSintralFunctionCall,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesSintralPrint(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesSintralPrint,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesStitchDensity(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesStitchDensity,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesStitchLength(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesStitchLength,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesJacquard(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesJacquard,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesStitchLengthSecond(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesStitchLengthSecond,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesTakeDownAuxiliary(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesTakeDownAuxiliary,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesTakeDownMain(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesTakeDownMain,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesYarnCarrier(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesYarnCarrier,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesYarnDefinition(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesYarnDefinition,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesYci(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesYci,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesYdi(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesYdi,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Same 1 or 0 write.
    /// </summary>
    public void SetShowSubLinesYarn(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShowSubLinesYarn,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }
 
    /// <summary>
    /// Writing 0 overrides the getter's default of true.
    /// </summary>
    public void SetShapeLinePropertiesShowLinePreview(bool value)
    {
      SendData(
        IPKeyVersionIndependent.ShapeLinePropertiesShowLinePreview,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingMeasurementTableWithCorrection()
    {
      Data(IPKeyVersionIndependent.PrintingMeasurementTableWithCorrection, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingMeasurementTableWithCorrection(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingMeasurementTableWithCorrection,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingMeasurementTableWithSublines()
    {
      Data(IPKeyVersionIndependent.PrintingMeasurementTableWithSublines, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingMeasurementTableWithSublines(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingMeasurementTableWithSublines,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingMeasurementTable()
    {
      Data(IPKeyVersionIndependent.PrintingMeasurementTable, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingMeasurementTable(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingMeasurementTable,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingStitchDensityTable()
    {
      Data(IPKeyVersionIndependent.PrintingStitchDensityTable, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingStitchDensityTable(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingStitchDensityTable,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingKnittingRangeTable()
    {
      Data(IPKeyVersionIndependent.PrintingKnittingRangeTable, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingKnittingRangeTable(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingKnittingRangeTable,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public Boolean GetPrintingYarnTable()
    {
      Data(IPKeyVersionIndependent.PrintingYarnTable, out Int32 value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetPrintingYarnTable(Boolean value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingYarnTable,
        PipeMessageType.TransferData,
        (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Paper text; String.Empty when missing.
    /// </summary>
    public String GetPrintingSelectedPaper()
    {
      Data(IPKeyVersionIndependent.PrintingSelectedPaper, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingSelectedPaper(String value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingSelectedPaper,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// A missing orientation reads as 0.
    /// </summary>
    public Int32 GetPrintingSelectedPaperOrientation()
    {
      Data(IPKeyVersionIndependent.PrintingSelectedPaperOrientation, out Int32 value);
      return value;
    }

    /// <summary>
    /// Kind 2 integer write.
    /// </summary>
    public void SetPrintingSelectedPaperOrientation(int value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingSelectedPaperOrientation,
        PipeMessageType.TransferData,
        value);
    }

    /// <summary>
    /// Folder text; String.Empty when missing.
    /// </summary>
    public String GetLastSequenceOutputFolder()
    {
      Data(IPKeyVersionIndependent.LastSequenceOutputFolder, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetLastSequenceOutputFolder(String value)
    {
      SendData(
        IPKeyVersionIndependent.LastSequenceOutputFolder,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Version-dependent opaque settings.
    /// </summary>
    public String GetShapeToPatternCombClampSettings()
    {
      Data(IPKeyVersionDependent.ShapeToPatternCombClampSettings, out String value);
      return value;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetShapeToPatternCombClampSettings(String value)
    {
      SendData(
        IPKeyVersionDependent.ShapeToPatternCombClampSettings,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque text.
    /// </summary>
    public String GetPrintingLastSelectedShapeSizes()
    {
      Data(IPKeyVersionIndependent.PrintingLastSelectedShapeSizes, out String value);
      return value;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingLastSelectedShapeSizes(string value)
    {
      SendData(
        IPKeyVersionIndependent.PrintingLastSelectedShapeSizes,
        PipeMessageType.TransferData,
        value,
        false);
    }

    /// <summary>
    /// Opaque dialog text; String.Empty when missing.
    /// </summary>
    public String GetGradingOptionsDialog()
    {
      this.Data(IPKeyVersionIndependent.GradingOptionsDialog, out string position);
      return position;

    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetGradingOptionsDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.GradingOptionsDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingUserDefinedFabricPiecesDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingUserDefinedFabricPiecesDialog, out string position);
      return position;  
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingUserDefinedFabricPiecesDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingUserDefinedFabricPiecesDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingUserDeficydaNorDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingUserDeficydaNorDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingUserDeficydaNorDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingUserDeficydaNorDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingUserDefinedShapeSizesDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingUserDefinedShapeSizesDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingUserDefinedShapeSizesDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingUserDefinedShapeSizesDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingUserDefinedTablesDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingUserDefinedTablesDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingUserDefinedTablesDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingUserDefinedTablesDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingPreviewDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingPreviewDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingPreviewDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingPreviewDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingDefaultDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingDefaultDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingDefaultDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingDefaultDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPrintingCustomerDialog()
    {
      this.Data(IPKeyVersionIndependent.PrintingCustomerDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPrintingCustomerDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PrintingCustomerDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetRegionManagementDialog()
    {
      this.Data(IPKeyVersionIndependent.RegionManagementDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetRegionManagementDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.RegionManagementDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetMirroringDialog()
    {
      this.Data(IPKeyVersionIndependent.MirroringDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetMirroringDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.MirroringDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetJacquardDialog()
    {
      this.Data(IPKeyVersionIndependent.JacquardDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetJacquardDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.JacquardDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Separate key from the dialog text above.
    /// </summary>
    public String GetJacquardDialogConfig()
    {
      this.Data(IPKeyVersionIndependent.JacquardDialogConfig, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetJacquardDialogConfig(string value)
    {
      this.SendData(IPKeyVersionIndependent.JacquardDialogConfig, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetImageToPatternElementDialog()
    {
      this.Data(IPKeyVersionIndependent.ImageToPatternElementDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetImageToPatternElementDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.ImageToPatternElementDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetJacquardBorderDialog()
    {
      this.Data(IPKeyVersionIndependent.JacquardBorderDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetJacquardBorderDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.JacquardBorderDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Opaque dialog text.
    /// </summary>
    public String GetPlatingBorderDialog()
    {
      this.Data(IPKeyVersionIndependent.PlatingBorderDialog, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetPlatingBorderDialog(string value)
    {
      this.SendData(IPKeyVersionIndependent.PlatingBorderDialog, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Nonzero is true; missing is false.
    /// </summary>
    public bool GetIsWorkingWithYarn()
    {
      this.Data(IPKeyVersionIndependent.IsWorkingWithYarn, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetIsWorkingWithYarn(bool value)
    {
      this.SendData(IPKeyVersionIndependent.IsWorkingWithYarn, PipeMessageType.TransferData, (value == false)
        ? 0
        : 1);
    }
    /// <summary>
    /// Opaque settings text.
    /// </summary>
    public String GetControlDataSettings()
    {
      this.Data(IPKeyVersionIndependent.ControlDataSettings, out string option);
      return option;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetControlDataSettings(string value)
    {
      this.SendData(IPKeyVersionIndependent.ControlDataSettings, PipeMessageType.TransferData, value, false);
    }


    /// <summary>
    /// Nonzero selects the small variant; missing reads as false.
    /// </summary>
    public bool GetKnittingElementToolWindowIsSmallVariant()
    {
      this.Data(IPKeyVersionIndependent.KnittingElementToolWindowIsSmallVariant, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetKnittingElementToolWindowIsSmallVariant(bool value)
    {
      this.SendData(IPKeyVersionIndependent.KnittingElementToolWindowIsSmallVariant, PipeMessageType.TransferData, (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Separate flag from the one above.
    /// </summary>
    public bool GetKnittingElementToolWindowFavoritIsSmallVariant()
    {
      this.Data(IPKeyVersionIndependent.KnittingElementToolWindowFavoritIsSmallVariant, out int value);
      return value != 0;
    }

    /// <summary>
    /// Sends 1 or 0.
    /// </summary>
    public void SetKnittingElementToolWindowFavoritIsSmallVariant(bool value)
    {
      this.SendData(IPKeyVersionIndependent.KnittingElementToolWindowFavoritIsSmallVariant, PipeMessageType.TransferData, (value == false) ? 0 : 1);
    }

    /// <summary>
    /// Sort text; String.Empty when missing.
    /// </summary>
    public string GetKnittingElementToolWindowSortDescription()
    {
      this.Data(IPKeyVersionIndependent.KnittingElementToolWindowSortDescription, out string description);
      return description;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetKnittingElementToolWindowSortDescription(string value)
    {
      this.SendData(IPKeyVersionIndependent.KnittingElementToolWindowSortDescription, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Separate sort text from the one above.
    /// </summary>
    public string GetKnittingElementToolWindowFavoritSortDescription()
    {
      this.Data(IPKeyVersionIndependent.KnittingElementToolWindowFavoritSortDescription, out string description);
      return description;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetKnittingElementToolWindowFavoritSortDescription(string value)
    {
      this.SendData(IPKeyVersionIndependent.KnittingElementToolWindowFavoritSortDescription, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Configuration text; String.Empty when missing.
    /// </summary>
    public string GetDotToolTipConfiguration()
    {
      this.Data(IPKeyVersionIndependent.DotToolTipConfiguration, out string tooltipconfigtype);
      return tooltipconfigtype;
    }

    /// <summary>
    /// Configuration text; String.Empty when missing.
    /// </summary>
    public string GetMinusToolTipConfiguration()
    {
      this.Data(IPKeyVersionIndependent.MinusToolTipConfiguration, out string tooltipconfigtype);
      return tooltipconfigtype;
    }

    /// <summary>
    /// Configuration text; String.Empty when missing.
    /// </summary>
    public string GetCommaToolTipConfiguration()
    {
      this.Data(IPKeyVersionIndependent.CommaToolTipConfiguration, out string tooltipconfigtype);
      return tooltipconfigtype;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetDotToolTipConfiguration(string value)
    {
      this.SendData(IPKeyVersionIndependent.DotToolTipConfiguration, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetMinusToolTipConfiguration(string value)
    {
      this.SendData(IPKeyVersionIndependent.MinusToolTipConfiguration, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetCommaToolTipConfiguration(string value)
    {
      this.SendData(IPKeyVersionIndependent.CommaToolTipConfiguration, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Returns null rather than String.Empty when nothing is stored. Getter and setter share the
    /// key named GetCurrentToolTipConfiguratioType.
    /// </summary>
    public string GetCurrentToolTipConfiguratioType()
    {
      if (!this.Data(IPKeyVersionIndependent.GetCurrentToolTipConfiguratioType, out string type))
      {
        return null;
      }
      return type;
    }

    /// <summary>
    /// Writes the same key the getter reads.
    /// </summary>
    public void SetCurrentToolTipConfiguratioType(string value)
    {
      this.SendData(IPKeyVersionIndependent.GetCurrentToolTipConfiguratioType, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Position text; String.Empty when missing.
    /// </summary>
    public String GetImportSHPShapeDialogPosition()
    {
      this.Data(IPKeyVersionIndependent.ImportSHPShapeDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetImportSHPShapeDialogPosition(string value)
    {
      this.SendData(IPKeyVersionIndependent.ImportSHPShapeDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Position text; String.Empty when missing.
    /// </summary>
    public String GetNewDimensioningDialogPosition()
    {
      this.Data(IPKeyVersionIndependent.NewDimensioningDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetNewDimensioningDialogPosition(string value)
    {
      this.SendData(IPKeyVersionIndependent.NewDimensioningDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Position text; String.Empty when missing.
    /// </summary>
    public String GetRegradingSizeDialogPosition()
    {
      this.Data(IPKeyVersionIndependent.RegradingSizeDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetRegradingSizeDialogPosition(string value)
    {
      this.SendData(IPKeyVersionIndependent.RegradingSizeDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Position text; String.Empty when missing.
    /// </summary>
    public String GetShapeElementPropertiesDialogPosition()
    {
      this.Data(IPKeyVersionIndependent.ShapeElementPropertiesDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetShapeElementPropertiesDialogPosition(string value)
    {
      this.SendData(IPKeyVersionIndependent.ShapeElementPropertiesDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-dependent position key, unlike the neighbouring dialog keys.
    /// </summary>
    public String GetNewShapeSizeDialogPosition()
    {
      this.Data(IPKeyVersionDependent.NewShapeSizeDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetNewShapeSizeDialogPosition(string value)
    {
      this.SendData(IPKeyVersionDependent.NewShapeSizeDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-dependent position key.
    /// </summary>
    public String GetNewShapeSizesDialogPosition()
    {
      this.Data(IPKeyVersionDependent.NewShapeSizesDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetNewShapeSizesDialogPosition(string value)
    {
      this.SendData(IPKeyVersionDependent.NewShapeSizesDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-dependent position key.
    /// </summary>
    public String GetShapeSizesRemoveDialogPosition()
    {
      this.Data(IPKeyVersionDependent.ShapeSizesRemoveDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 3 string write.
    /// </summary>
    public void SetShapeSizesRemoveDialogPosition(string value)
    {
      this.SendData(IPKeyVersionDependent.ShapeSizesRemoveDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Version-independent position key.
    /// </summary>
    public String GetFabricPiecePropertiesDialogPosition()
    {
      this.Data(IPKeyVersionIndependent.FabricPiecePropertiesDialogPosition, out string position);
      return position;
    }

    /// <summary>
    /// Kind 2 string write.
    /// </summary>
    public void SetFabricPiecePropertiesDialogPosition(string value)
    {
      this.SendData(IPKeyVersionIndependent.FabricPiecePropertiesDialogPosition, PipeMessageType.TransferData, value, false);
    }

    /// <summary>
    /// Property form of a get/set pair. Every read sends a request and every write sends
    /// TransferData, so each access is a native round trip.
    /// </summary>
    public string FabricPieceSelectionDialogSettings
    {
      get
      {
        this.Data(IPKeyVersionIndependent.FabricPieceSelectionDialogSettings, out string settings);
        return settings;
      }
      set
      {
        this.SendData(IPKeyVersionIndependent.FabricPieceSelectionDialogSettings, PipeMessageType.TransferData, value, false);
      }
    }

    /// <summary>
    /// Same property pattern: the getter returns String.Empty when missing, and the setter writes
    /// with kind 2.
    /// </summary>
    public string GraphicPrintOptionsDialogSettings
    {
      get
      {
        this.Data(IPKeyVersionIndependent.GraphicPrintOptionsDialogSettings, out string settings);
        return settings;
      }
      set
      {
        this.SendData(IPKeyVersionIndependent.GraphicPrintOptionsDialogSettings, PipeMessageType.TransferData, value, false);
      }
    }

    /// <summary>
    /// Same property pattern, under its own key.
    /// </summary>
    public string ShapeSizeSelectionDialogSettings
    {
      get
      {
        this.Data(IPKeyVersionIndependent.ShapeSizeSelectionDialogSettings, out string settings);
        return settings;
      }
      set
      {
        this.SendData(IPKeyVersionIndependent.ShapeSizeSelectionDialogSettings, PipeMessageType.TransferData, value, false);
      }
    }

    /// <summary>
    /// Same property pattern, under its own key.
    /// </summary>
    public string TablePrintOptionsDialogSettings
    {
      get
      {
        this.Data(IPKeyVersionIndependent.TablePrintOptionsDialogSettings, out string settings);
        return settings;
      }
      set
      {
        this.SendData(IPKeyVersionIndependent.TablePrintOptionsDialogSettings, PipeMessageType.TransferData, value, false);
      }
    }
  }
}
