/*
 * Declares delegate types for callbacks that cross into native code, with bool values marshalled
 * as one byte, and a NativeInterface class that owns a native proxy and keeps delegates and
 * managed objects alive while native code may use them. Each pin is tracked in a reference-counted
 * table keyed by a pointer value cast to int: one table per instance, plus one static table shared
 * by every instance. GetPinedFuncPtr and PinGCHandle add to the instance table, and
 * GlobalPinGCHandle and FreeGlobalGCHandle manage the shared one. Dispose runs
 * ReleaseNativeResources once per instance; when the static instance count drops to zero, that
 * call also closes shared native handles and frees the global pins.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.NativeInterface;
using Lanvemex.Components.Native;

namespace Lanvemex.Components.Data.NativeInterface
{
    /// <summary>
    /// The U1 return marshalling makes the bool travel as a single byte rather than the default
    /// four-byte form; the same attribute on bool parameters below does this for arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe delegate bool Deligate_Bool__Int_CharPtr_Int_uLongLong_uLongLong(int A_0, sbyte* A_1, int A_2, ulong A_3, ulong A_4);

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe delegate bool Deligate_Bool__eTableKind_CharPtr_int(EnumNamespaceTableKind.eTableKind A_0, sbyte* A_1, int A_2);

    public delegate int Deligate_Int();

    public delegate int Deligate_Int__Int(int A_0);

    public delegate Key16 Deligate_Key16__Int(int A_0);

    public delegate NeedleActionId Deligate_NeedleActionId();

    public delegate NeedleActionId Deligate_NeedleActionId__Int(int A_0);

    /// <summary>
    /// Unlike the other pointer-returning delegates, this one takes a
    /// TransferHelper_NeedleRowDataArray pointer as its first argument and returns a pointer of the
    /// same type.
    /// </summary>
    public unsafe delegate TransferHelper_NeedleRowDataArray* Deligate_TransferHelperNeedleRowDataArray__Int_Bool_LongLong(TransferHelper_NeedleRowDataArray* p0,int A_0, [MarshalAs(UnmanagedType.U1)] bool A_1, long A_2);

    public unsafe delegate byte* Deligate_UnsignedCharPtr__Int(int A_0);

    public unsafe delegate void* Deligate_VoidPtr__Int(int A_0);

    public unsafe delegate void* Deligate_VoidPtr__Int_Bool(int A_0, [MarshalAs(UnmanagedType.U1)] bool A_1);

    public unsafe delegate void* Deligate_VoidPtr__Int_Bool_LongLong(int A_0, [MarshalAs(UnmanagedType.U1)] bool A_1, long A_2);

    public delegate void Deligate_Void__Int(int A_0);

    public delegate void Deligate_Void__Int_uShort(int A_0, ushort A_1);

    public delegate void Deligate_Void__Int_uShort_bool_bool_bool(int A_0, ushort A_1, [MarshalAs(UnmanagedType.U1)] bool A_2, [MarshalAs(UnmanagedType.U1)] bool A_3, [MarshalAs(UnmanagedType.U1)] bool A_4);

    public unsafe delegate void Deligate_Void__VoidPtr(void* A_0);

    public delegate ushort Deligate_uShort();

    #region Native Interface

    public class NativeInterface : IEventAggregatorMessage, IDisposable
    {
        /// <summary>
        /// Shared by all instances and keyed by the int-cast pointer; it is emptied by
        /// ReleaseNativeResources only when the last instance is released.
        /// </summary>
        private static readonly Dictionary<int, GCLookData> m_globalGCHandles = new Dictionary<int, GCLookData>(); //collection of static GCHandles
        /// <summary>
        /// Read through GetInterfaceInstanceCount; ReleaseNativeResources decrements it and treats
        /// zero as the last instance being released.
        /// </summary>
        private static int m_Instances = 0;

        /// <summary>
        /// Holds this instance's pins, each with a use count; GCLookData is a class, so changing an
        /// entry fetched through the indexer changes the stored entry.
        /// </summary>
        private readonly Dictionary<int, GCLookData> m_GCHandles = new Dictionary<int, GCLookData>();
        private IStorageSchema m_schema;
        private IPatternData m_data;
        private IStateDataBase m_state;

        /// <summary>
        /// Native memory owned by this instance; ReleaseNativeResources deletes it, so the address
        /// is not valid after Dispose.
        /// </summary>
        private unsafe NativeProxy* m_proxy;
        private bool m_disposed;

        private unsafe void ReleaseNativeResources()
        {
            NativeProxy* proxy = m_proxy;
            if (proxy != null)
            {
                // The proxy's start is passed as a critical section, so that section is torn down
                // before the memory holding it is deleted.
                Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)proxy);
                Module1.delete(proxy);
            }
            m_Instances = m_Instances - 1;
            bool flag = m_Instances != 0;
            if (!flag)
            {
                // Waits at most 30000 ms (30 seconds); the handles below are closed whether the
                // wait ended on the handle or timed out.
                Module1.WaitForSingleObject(Module1.cu, 30000U);
                Module1.CloseHandle(Module1.ct);
                Module1.CloseHandle(Module1.cu);
                Module1.CloseHandle(Module1.cs);
                foreach (KeyValuePair<int, GCLookData> num in NativeInterface.m_globalGCHandles)
                {
                    GCLookData value = num.Value;
                    // A count of zero or less means the entry holds no live handle, so freeing it
                    // would be wrong.
                    bool flag1 = value.m_Count <= 0;
                    if (flag1)
                    {
                        continue;
                    }
                    num.Value.m_h.Free();
                    num.Value.m_Count = 0;
                }
            }
            // Instance pins are always freed, even when other instances stay alive; entries are
            // not removed, so Dispose lets this run only once per instance.
            using (Dictionary<int, GCLookData>.Enumerator enumerator = this.m_GCHandles.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, GCLookData> current = enumerator.Current;
                    if ((current.Value.m_Count <= 0 ? false : true))
                    {
                        current.Value.m_h.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Gives the raw proxy address without handing over ownership; callers must not use it
        /// after Dispose.
        /// </summary>
        public unsafe IntPtr GetNativeProxyPtr()
        {
            return (IntPtr)((void*)this.m_proxy);
        }

        public static int GetInterfaceInstanceCount()
        {
            return NativeInterface.m_Instances;
        }

        /// <summary>
        /// Allocating a GCHandle keeps the delegate from being collected while native code holds
        /// its function pointer. If the pointer key already has a live handle (count above zero),
        /// the new handle is freed at once and only the count rises; if its count is zero, the new
        /// handle takes its place. A new key is added with count 1 through GCLookData's implicit
        /// conversion.
        /// </summary>
        private unsafe void* GetPinedFuncPtr(Delegate d)
        {
            void* pointer;
            GCHandle gCHandle = GCHandle.Alloc(d);
            IntPtr functionPointerForDelegate = Marshal.GetFunctionPointerForDelegate(d);
            pointer = functionPointerForDelegate.ToPointer();
            bool item = this.m_GCHandles.ContainsKey((int)(pointer));
            if (item)
            {
                GCLookData m_GCHandle = this.m_GCHandles[(int)pointer];
                if (m_GCHandle.m_Count != 0)
                {
                    gCHandle.Free();
                }
                else
                {
                    m_GCHandle.m_h = gCHandle;
                }
                m_GCHandle.m_Count = m_GCHandle.m_Count + 1;
            }
            else
            {
                this.m_GCHandles.Add((int)pointer, gCHandle);
            }
            return pointer;
        }

        /// <summary>
        /// Same counting scheme as GetPinedFuncPtr, but for any object under a caller-chosen key.
        /// It returns the key modulo 12345001, written as x - x/n*n: for example, 24690005 /
        /// 12345001 is 2, and 24690005 - 24690002 gives 3.
        /// </summary>
        private unsafe int PinGCHandle(void* pKey, object data)
        {
            bool item = this.m_GCHandles.ContainsKey((int)pKey);
            if (item)
            {
                GCLookData m_GCHandle = this.m_GCHandles[(int)pKey];
                if (m_GCHandle.m_Count == 0)
                {
                    GCHandle gCHandle = GCHandle.Alloc(data);
                    m_GCHandle.m_h = gCHandle;
                }
                m_GCHandle.m_Count = m_GCHandle.m_Count + 1;
            }
            else
            {
                GCHandle gCHandle1 = GCHandle.Alloc(data);
                this.m_GCHandles.Add((int)pKey, gCHandle1);
            }
            return (int)((long)(IntPtr)pKey - (long)(IntPtr)pKey / 12345001 * 12345001);
        }

        /// <summary>
        /// Static twin of PinGCHandle that works on the table shared by all instances and returns
        /// the same modulo value.
        /// </summary>
        private static unsafe int GlobalPinGCHandle(void* pKey, object data)
        {
            bool item = NativeInterface.m_globalGCHandles.ContainsKey((int)pKey);
            if (item)
            {
                GCLookData m_globalGCHandle = NativeInterface.m_globalGCHandles[(int)pKey];
                if (m_globalGCHandle.m_Count == 0)
                {
                    GCHandle gCHandle = GCHandle.Alloc(data);
                    m_globalGCHandle.m_h = gCHandle;
                }
                m_globalGCHandle.m_Count = m_globalGCHandle.m_Count + 1;
            }
            else
            {
                GCHandle gCHandle1 = GCHandle.Alloc(data);
                NativeInterface.m_globalGCHandles.Add((int)pKey, gCHandle1);
            }
            return (int)((long)(IntPtr)pKey - (long)(IntPtr)pKey / 12345001 * 12345001);
        }

        /// <summary>
        /// Its signature matches Deligate_Void__Int_uShort_bool_bool_bool, and it forwards all
        /// arguments unchanged to the state database.
        /// </summary>
        private void InsertRows(int line, ushort count, [MarshalAs(UnmanagedType.U1)] bool insertAbove, [MarshalAs(UnmanagedType.U1)] bool copyNeedleData, [MarshalAs(UnmanagedType.U1)] bool copyControlData)
        {
            this.m_state.InsertRows(line, count, insertAbove, copyNeedleData, copyControlData);
        }

        /// <summary>
        /// Its signature matches Deligate_Void__Int_uShort, and it forwards to the state database.
        /// </summary>
        private void RemoveRows(int line, ushort count)
        {
            this.m_state.RemoveRows(line, count);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an unknown key. With a count of 2, the count
        /// drops to 1 and the handle stays; with 1 or less, the handle is freed and the entry is
        /// removed, so a later GlobalPinGCHandle adds a fresh entry.
        /// </summary>
        private static unsafe void FreeGlobalGCHandle(void* pKey)
        {
            GCLookData m_globalGCHandle = NativeInterface.m_globalGCHandles[(int)pKey];
            int num = m_globalGCHandle.m_Count;
            if (num > 1)
            {
                m_globalGCHandle.m_Count = num - 1;
            }
            else
            {
                m_globalGCHandle.m_h.Free();
                m_globalGCHandle.m_Count = 0;
                NativeInterface.m_globalGCHandles.Remove((int)pKey);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The flag is set before releasing, so a second Dispose call does nothing; with
            // disposing false, nothing is released.
            if (disposing && !this.m_disposed)
            {
                this.m_disposed = true;
                this.ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pairs a GCHandle with the number of pins sharing it; the count starts at 1 because
        /// creating an entry is itself the first pin.
        /// </summary>
        private class GCLookData
        {
            public GCHandle m_h;

            public int m_Count;

            public GCLookData(GCHandle h)
            {
                this.m_h = h;
                this.m_Count = 1;
            }

            public static implicit operator GCLookData(GCHandle h)
            {
                return new GCLookData(h);
            }
        }
    }

    #endregion Native Interface
}
