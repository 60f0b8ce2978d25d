/*
 * Supplies two private helpers of ShapeLines and the small nested types that its other methods use
 * as predicates, deferred actions and lazy key filters. The predicate classes carry their captured
 * state in public fields (a table, a key, a group number or a reference item), and these must be
 * set before their methods are called. Each test reads values of a shape-line table item through
 * accessor calls such as KYZ.J, JYZ.J, TEZ.J and HYZ.J. IPV, OPV and BPV are single-use iterators
 * that split Key16 sequences by whether KJZ.J reports a zero or non-zero sub number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using A;

namespace Lanvemex.Vision.Business
{
    internal sealed partial class ShapeLines : ShapeLineBase, Lanvemex.Components.Business.IShapeLines, Lanvemex.Components.Business.IShapeLinesBase
    {
        /// <summary>
        /// Looks up the item for the key with CYZ.J and then rewrites three of its values in place,
        /// each from a value read off the same item. A key with no item leaves the table untouched.
        /// </summary>
        private void J(ITableRefShapeLine shapeLineTable, Key16 key)
        {
            ITableItemRefShapeLine mainGroupItem = CYZ.J(shapeLineTable, key);
            if (mainGroupItem == null)
            {
                return;
            }

            // Each of these three lines reads one value of the item and writes it back through a
            // different accessor. The reads all happen on the item as it stands at that moment, so
            // changing the order could make a later read see an earlier write.
            IWZ.J(mainGroupItem, JWZ.J(mainGroupItem));
            // The value from DWZ.J is scaled by dividing it by the CUJ.acqt result before it is
            // stored.
            SWZ.J(mainGroupItem, DWZ.J(mainGroupItem) / CUJ.acqt(58876));
            EWZ.J(mainGroupItem, VWZ.J(mainGroupItem));
        }

        /// <summary>
        /// Widens the caller's key list, collects further keys from it, and sorts the non-zero
        /// group numbers of every key into two lists by flag. Because keys is passed by ref, the
        /// caller ends up holding a new deduplicated list with the collected keys appended to it.
        /// The return value holds only the collected keys.
        /// </summary>
        private List<Key16> J(ITableRefShapeLine shapeLineTable, ref IList<Key16> keys, out List<ushort> flaggedGroups, out List<ushort> otherGroups)
        {
            // Keys produced by HH from the current list are added to that same list before it is
            // deduplicated.
            foreach (var i16 in HH(keys))
            {
                keys.Add(i16);
            }

            // Distinct keeps the first occurrence of each key, and ToList replaces the caller's
            // list object through the ref parameter.
            keys = keys.Distinct().ToList();
            // ToList materialises the collected keys, so the loop below can append them to keys
            // while nothing is still reading that list.
            var result = J(shapeLineTable, keys).ToList();

            // The collected keys are appended without a second Distinct, so keys may again hold
            // duplicates. Duplicates are harmless for the grouping pass below because it checks
            // Contains.
            foreach (var key in result)
            {
                keys.Add(key);
            }

            flaggedGroups = new List<ushort>();
            otherGroups = new List<ushort>();
            // Example: four keys whose items have group numbers 3 (flagged), 3 (flagged), 5 (not
            // flagged) and 0 give flaggedGroups [3] and otherGroups [5]. The zero group is
            // skipped. A number seen both with and without the flag lands in both lists, because
            // each list is checked only against itself.
            foreach (var i16 in keys)
            {
                var num = KYZ.J(CYZ.J(shapeLineTable, i16));
                if (num != 0)
                {
                    // The JYZ.J flag of the key's item decides which of the two lists receives the
                    // group number.
                    if (JYZ.J(CYZ.J(shapeLineTable, i16)))
                    {
                        if (!flaggedGroups.Contains(num))
                        {
                            flaggedGroups.Add(KYZ.J(CYZ.J(shapeLineTable, i16)));
                        }
                    }
                    else if (!otherGroups.Contains(num))
                    {
                        otherGroups.Add(KYZ.J(CYZ.J(shapeLineTable, i16)));
                    }
                }
            }

            // The caller receives only the keys found by the inner J call. The widened set is
            // returned through keys.
            return result;
        }

        /// <summary>
        /// Holds a single shared instance, dzb, and static delegate fields whose signatures match
        /// its instance methods. The methods are stateless tests, identity projections and key
        /// builders over shape-line items and keys.
        /// </summary>
        [Serializable]
        internal sealed class bf
        {
            public static readonly bf dzb = new bf();

            public static Action<Key16> dzc;

            public static Action<ushort> dzd;

            public static Func<ITableItemRefShapeLine, bool> dze;

            public static Func<ITableItemRefShapeLine, ITableItemRefShapeLine> dzf;

            public static Func<ITableItemRefShapeLine, bool> dzg;

            public static Func<ITableItemRefShapeLine, ITableItemRefShapeLine> dzh;
            public static Func<ITableItemRefShapeLine, bool> dzi;

            public static Func<ITableItemRefShapeLine, Key16> dzj;

            public static Func<ITableItemRefShapeLine, bool> dzk;

            public static Func<ITableItemRefShapeLine, Key16> dzl;

            public static Func<Key16, Key16> dzm;

            public static Func<Key16, Key16, AIA<Key16, Key16>> dzn;

            public static Func<AIA<Key16, Key16>, Key16> dzo;

            public static Func<Key16, Key16> dzp;

            public static Func<ITableItemRefShapeLine, Key16> dzq;

            internal void J(Key16 key)
            {
            }

            internal void J(ushort number)
            {
            }

            internal bool J(ITableItemRefShapeLine item)
            {
                // Compares the byte form of the item's HYZ.J value with a value from CUJ.J. Only
                // the low 8 bits of that value take part in the comparison.
                return (byte)HYZ.J(item) == CUJ.J(440716);
            }

            /// <summary>
            /// Returns the item unchanged and serves as an identity projection.
            /// </summary>
            internal ITableItemRefShapeLine acyx(ITableItemRefShapeLine item)
            {
                return item;
            }

            /// <summary>
            /// Works like the test above but compares against a different CUJ.J value.
            /// </summary>
            internal bool WH(ITableItemRefShapeLine item)
            {
                return (byte)HYZ.J(item) == CUJ.J(440720);
            }

            internal ITableItemRefShapeLine acyz(ITableItemRefShapeLine item)
            {
                return item;
            }

            internal bool HH(ITableItemRefShapeLine item)
            {
                // Maps the item's JYZ.J flag to 1 or 0 and compares that number with a value from
                // CUJ.J, so the test is true only for items whose flag matches that value.
                return (JYZ.J(item) ? 1 : 0) == CUJ.J(440724);
            }

            internal Key16 acyy(ITableItemRefShapeLine item)
            {
                // Projects an item to its Key16 through IAX.J. acza and aczb below do the same.
                return IAX.J(item);
            }

            internal bool CH(ITableItemRefShapeLine item)
            {
                return (JYZ.J(item) ? 1 : 0) == CUJ.J(440728);
            }

            internal Key16 acza(ITableItemRefShapeLine item)
            {
                return IAX.J(item);
            }

            internal Key16 HH(Key16 key)
            {
                // Builds a key through CTZ.J from the given key, its main number PTZ.J(key) and a
                // fixed ushort from CUJ.J. CH(Key16) below differs only in that constant.
                return CTZ.J(key, PTZ.J(key), (ushort)CUJ.J(440732));
            }

            internal AIA<Key16, Key16> J(Key16 first, Key16 second)
            {
                return new AIA<Key16, Key16>(first, second);
            }

            internal Key16 J(AIA<Key16, Key16> pair)
            {
                // Pulls one Key16 back out of a pair through LCHH.J. This is the counterpart of
                // the pair built just above.
                return LCHH.J(pair);
            }

            internal Key16 CH(Key16 key)
            {
                return CTZ.J(key, PTZ.J(key), (ushort)CUJ.J(440736));
            }

            internal Key16 aczb(ITableItemRefShapeLine item)
            {
                return IAX.J(item);
            }
        }

        /// <summary>
        /// Predicate holder that matches items whose KYZ.J group number equals subGroup. subGroup
        /// must be assigned before J is used.
        /// </summary>
        private sealed class TPV
        {
            public ushort subGroup;

            public TPV()
            {
            }

            internal bool J(ITableItemRefShapeLine item)
            {
                return KYZ.J(item) == subGroup;
            }
        }

        private sealed class XPV
        {
            public ITableItemRefShapeLine firstgroupItem;

            public XPV()
            {
            }

            /// <summary>
            /// True only when the item shares its TEZ.J value with firstgroupItem and also has its
            /// JYZ.J flag set.
            /// </summary>
            internal bool J(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(firstgroupItem))
                {
                    return JYZ.J(item);
                }

                return false;
            }
        }

        /// <summary>
        /// Same group test as TPV, with the number held in mainGroup.
        /// </summary>
        private sealed class NPV
        {
            public ushort mainGroup;

            public NPV()
            {
            }

            internal bool J(ITableItemRefShapeLine item)
            {
                return KYZ.J(item) == mainGroup;
            }
        }

        /// <summary>
        /// Captures an owner, a shape and a table so that the call on the owner can be run later
        /// without arguments.
        /// </summary>
        private sealed class ZPV
        {
            public ShapeLines dzr;

            public ISingleShape singleShape;

            public ITableRefShapeLine shapeLineTable;

            public ZPV()
            {
            }

            internal void J()
            {
                dzr.J(singleShape, shapeLineTable);
            }
        }

        private sealed class EPV
        {
            public ITableRefShapeLine shapeLineTable;

            public Key16 keyOfMaster;

            public EPV()
            {
            }

            /// <summary>
            /// Accepts only unflagged items whose TEZ.J value equals that of the item stored under
            /// keyOfMaster. The master item is looked up again on every call, so it reflects the
            /// table's current contents.
            /// </summary>
            internal bool J(ITableItemRefShapeLine item)
            {
                if (!JYZ.J(item))
                {
                    return TEZ.J(item) == TEZ.J(CYZ.J(shapeLineTable, keyOfMaster));
                }

                return false;
            }
        }

        private sealed class FPV
        {
            public IShapeElement shapeElement;

            public FPV()
            {
            }

            /// <summary>
            /// Compares only the Key member of the two keys. The identifier is taken from the
            /// element's YZZ.J value through LFT.J and is rebuilt on each call; WH does the same
            /// with VZZ.J.
            /// </summary>
            internal bool J(Key16 key)
            {
                UnionKeyOrId id = YZZ.J(DZZ.J(shapeElement));
                return key.Key == LFT.J(ref id).Key;
            }

            internal bool WH(Key16 key)
            {
                UnionKeyOrId id = VZZ.J(DZZ.J(shapeElement));
                return key.Key == LFT.J(ref id).Key;
            }
        }

        private sealed class SPV
        {
            public ITableRefShapeLine shapeLineTable;

            public SPV()
            {
            }

            internal bool J(Key16 key)
            {
                // True when the JYZ.J flag of the key's item, taken as 1 or 0, equals a value from
                // CUJ.J. LPV repeats this with another constant.
                return (JYZ.J(CYZ.J(shapeLineTable, key)) ? 1 : 0) == CUJ.J(440748);
            }
        }

        private sealed class LPV
        {
            public ITableRefShapeLine shapeLineTable;

            public LPV()
            {
            }

            internal bool J(Key16 key)
            {
                return (JYZ.J(CYZ.J(shapeLineTable, key)) ? 1 : 0) == CUJ.J(440752);
            }
        }

        /// <summary>
        /// Lazily yields the keys from the owner's J(list, key) whose sub number from KJZ.J is
        /// non-zero. It yields nothing when the item for the starting key carries the JYZ.J flag.
        /// The public fields dzv, dzx and dzz hold the arguments, and GetEnumerator copies them
        /// into the private fields so that each enumeration works on its own copy. The state field
        /// uses these values: -2 means not yet enumerated, 0 means ready to start, -3 means the
        /// inner enumerator is open, 1 means an item has just been yielded, and -1 means finished.
        /// </summary>
        private sealed class IPV : IEnumerable<Key16>, IEnumerable, IEnumerator<Key16>, IDisposable, IEnumerator
        {
            private int state;

            private Key16 current;

            private int initialThreadId;

            private ITableRefShapeLine shapeLineTable;

            public ITableRefShapeLine dzv;

            private Key16 key;

            public Key16 dzx;

            private IShapeElement shapeElement;

            public IShapeElement dzz;

            public ShapeLines eaa;

            private IEnumerator<Key16> enumerator;

            [DebuggerHidden]
            public IPV(int initialState)
            {
                state = initialState;
                initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                // Only states -3 and 1 have an open inner enumerator, so only in those states is
                // there anything to dispose.
                int num = state;
                if (num == -3 || num == 1)
                {
                    try
                    {
                    }
                    finally
                    {
                        DisposeEnumerator();
                    }
                }
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    ShapeLines owner = eaa;
                    switch (state)
                    {
                        case 0:
                            // The state is set to -1 before any work, so if a lookup throws, the
                            // iterator is left finished instead of restartable.
                            state = -1;
                            ITableItemRefShapeLine item = CYZ.J(shapeLineTable, key);
                            if (JYZ.J(item))
                            {
                                return false;
                            }

                            // The element's key list is copied with ToList before it is handed to
                            // the owner, so the owner works on a snapshot.
                            List<Key16> list = GJZ.J(shapeElement).ToList();
                            enumerator = owner.J(list, key).GetEnumerator();
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            break;
                        default:
                            return false;
                    }

                    // Example: candidates with sub numbers 0, 2, 0 and 1 yield only the second and
                    // fourth keys. Setting state 1 makes the next MoveNext resume this same loop.
                    while (enumerator.MoveNext())
                    {
                        Key16 candidate = enumerator.Current;
                        KJZ.J(candidate, out ushort _, out ushort subNumber);
                        if (subNumber != 0)
                        {
                            current = candidate;
                            state = 1;
                            return true;
                        }
                    }

                    // On exhaustion the inner enumerator is disposed and cleared, and the state is
                    // left at -1.
                    DisposeEnumerator();
                    enumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            private void DisposeEnumerator()
            {
                state = -1;
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            Key16 IEnumerator<Key16>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // Reset is not supported. Enumerating again requires a new call to GetEnumerator.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<Key16> IEnumerable<Key16>.GetEnumerator()
            {
                IPV obj;
                // The instance reuses itself only on its first enumeration and only when SGWH.J()
                // gives the same value it gave at construction. Any other call gets a fresh
                // instance in state 0, so concurrent or repeated enumerations do not share
                // progress.
                if (state == -2 && initialThreadId == SGWH.J())
                {
                    state = 0;
                    obj = this;
                }
                else
                {
                    obj = new IPV(0);
                    // The owner is copied only for a fresh instance, because the reused instance
                    // already holds it.
                    obj.eaa = eaa;
                }

                obj.shapeLineTable = dzv;
                obj.shapeElement = dzz;
                obj.key = dzx;
                return obj;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<Key16>)this).GetEnumerator();
            }
        }

        private sealed class QPV
        {
            public ITableItemRefShapeLine newLineLeft;

            public ITableItemRefShapeLine newLineRight;

            public QPV()
            {
            }

            /// <summary>
            /// The four tests pair a reference line with a flag condition. J and HH require the
            /// JYZ.J flag on items sharing newLineLeft's or newLineRight's TEZ.J value, while WH
            /// and CH compare that flag with a CUJ.J value instead.
            /// </summary>
            internal bool J(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLineLeft))
                {
                    return JYZ.J(item);
                }

                return false;
            }

            internal bool WH(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLineLeft))
                {
                    return (JYZ.J(item) ? 1 : 0) == CUJ.J(440820);
                }

                return false;
            }

            internal bool HH(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLineRight))
                {
                    return JYZ.J(item);
                }

                return false;
            }

            internal bool CH(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLineRight))
                {
                    return (JYZ.J(item) ? 1 : 0) == CUJ.J(440832);
                }

                return false;
            }
        }

        private sealed class MPV
        {
            public ITableItemRefShapeLine newLine;

            public MPV()
            {
            }

            /// <summary>
            /// Same pattern as QPV, with a single reference line in newLine.
            /// </summary>
            internal bool J(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLine))
                {
                    return JYZ.J(item);
                }

                return false;
            }

            internal bool WH(ITableItemRefShapeLine item)
            {
                if (TEZ.J(item) == TEZ.J(newLine))
                {
                    return (JYZ.J(item) ? 1 : 0) == CUJ.J(440844);
                }

                return false;
            }
        }

        private sealed class KPV
        {
            public ITableRefShapeLine shapeLineTable;

            public KPV()
            {
            }

            internal bool J(Key16 key)
            {
                // Keys that TUX.J rejects give false without being looked up. Keys it accepts are
                // judged by their item's JYZ.J flag.
                if (TUX.J(shapeLineTable, key))
                {
                    return JYZ.J(CYZ.J(shapeLineTable, key));
                }

                return false;
            }
        }

        private sealed class GPV
        {
            public ITableRefShapeLine shapeLineTable;

            public bool preserveLeft;

            public GPV()
            {
            }

            internal bool J(Key16 key)
            {
                // First checks whether the item's HYZ.J byte equals one CUJ.J value. It then tests
                // whether that answer agrees with preserveLeft, and finally compares the
                // agreement, taken as 1 or 0, with a second CUJ.J value.
                return ((((byte)HYZ.J(CYZ.J(shapeLineTable, key)) == CUJ.J(440856)) == preserveLeft) ? 1 : 0) == CUJ.J(440860);
            }
        }

        private sealed class UPV
        {
            public ShapeLines eac;

            public ITableRefShapeLine shapeLineTable;

            public IShapeElement shapeElement;

            public IList<Key16> lines;

            public UPV()
            {
            }

            internal IEnumerable<Key16> J(Key16 key)
            {
                // Forwards to the owner's GetSubLines with the captured table and element.
                return eac.GetSubLines(shapeLineTable, shapeElement, key);
            }

            internal bool J(AIA<Key16, Key16> pair)
            {
                // Extracts a key from the pair with LCHH.J and tests, through MOX.J, whether the
                // captured lines contain it. The boolean is compared as 1 or 0 with a CUJ.J value.
                return (MOX.J(lines, LCHH.J(pair)) ? 1 : 0) == CUJ.J(440864);
            }
        }

        /// <summary>
        /// Lazily yields the keys from eag whose KJZ.J sub number is zero. It is the complement of
        /// BPV, which yields the non-zero ones. It follows the same state rules and the same reuse
        /// rules in GetEnumerator as IPV.
        /// </summary>
        private sealed class OPV : IEnumerable<Key16>, IEnumerable, IEnumerator<Key16>, IDisposable, IEnumerator
        {
            private int state;

            private Key16 current;

            private int initialThreadId;

            private IEnumerable<Key16> source;

            public IEnumerable<Key16> eag;

            private IEnumerator<Key16> enumerator;

            [DebuggerHidden]
            public OPV(int initialState)
            {
                state = initialState;
                initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                int num = state;
                if (num == -3 || num == 1)
                {
                    try
                    {
                    }
                    finally
                    {
                        DisposeEnumerator();
                    }
                }
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    switch (state)
                    {
                        case 0:
                            state = -1;
                            enumerator = source.GetEnumerator();
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            break;
                        default:
                            return false;
                    }

                    while (enumerator.MoveNext())
                    {
                        Key16 candidate = enumerator.Current;
                        KJZ.J(candidate, out ushort _, out ushort subNumber);
                        // Only keys with a zero sub number pass this filter. An empty source
                        // yields nothing and ends in state -1.
                        if (subNumber == 0)
                        {
                            current = candidate;
                            state = 1;
                            return true;
                        }
                    }

                    DisposeEnumerator();
                    enumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            private void DisposeEnumerator()
            {
                state = -1;
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            Key16 IEnumerator<Key16>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<Key16> IEnumerable<Key16>.GetEnumerator()
            {
                OPV obj;
                if (state == -2 && initialThreadId == SGWH.J())
                {
                    state = 0;
                    obj = this;
                }
                else
                {
                    obj = new OPV(0);
                }

                obj.source = eag;
                return obj;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<Key16>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// Lazily yields the keys from eal whose KJZ.J sub number is non-zero. Its states and its
        /// disposal follow the same pattern as OPV.
        /// </summary>
        private sealed class BPV : IEnumerable<Key16>, IEnumerable, IEnumerator<Key16>, IDisposable, IEnumerator
        {
            private int state;

            private Key16 current;

            private int initialThreadId;

            private IEnumerable<Key16> source;

            public IEnumerable<Key16> eal;

            private IEnumerator<Key16> enumerator;

            [DebuggerHidden]
            public BPV(int initialState)
            {
                state = initialState;
                initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                int num = state;
                if (num == -3 || num == 1)
                {
                    try
                    {
                    }
                    finally
                    {
                        DisposeEnumerator();
                    }
                }
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    switch (state)
                    {
                        case 0:
                            state = -1;
                            enumerator = source.GetEnumerator();
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            break;
                        default:
                            return false;
                    }

                    while (enumerator.MoveNext())
                    {
                        Key16 candidate = enumerator.Current;
                        KJZ.J(candidate, out ushort _, out ushort subNumber);
                        if (subNumber != 0)
                        {
                            current = candidate;
                            state = 1;
                            return true;
                        }
                    }

                    DisposeEnumerator();
                    enumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            private void DisposeEnumerator()
            {
                state = -1;
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }

            Key16 IEnumerator<Key16>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<Key16> IEnumerable<Key16>.GetEnumerator()
            {
                BPV obj;
                if (state == -2 && initialThreadId == SGWH.J())
                {
                    state = 0;
                    obj = this;
                }
                else
                {
                    obj = new BPV(0);
                }

                obj.source = eal;
                return obj;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<Key16>)this).GetEnumerator();
            }
        }

        private sealed class WAV
        {
            public List<Key16> mainLines;

            public Func<Key16, bool> ean;

            public WAV()
            {
            }

            internal bool J(Key16 key)
            {
                // Tests membership in mainLines through ZTT.J, then compares that result, taken as
                // 1 or 0, with a CUJ.J value.
                return (ZTT.J(mainLines, key) ? 1 : 0) == CUJ.J(440980);
            }
        }

        private sealed class HAV
        {
            public ITableRefShapeLine shapeLineTable;

            public ICollection<Key16> lines;

            public HAV()
            {
            }

            /// <summary>
            /// Keys whose item has a parent key equal in Key to RPT.J() are rejected outright. For
            /// any other key, the parent's membership in lines is compared with a CUJ.J value. The
            /// item is looked up twice per call.
            /// </summary>
            internal bool J(Key16 key)
            {
                Key16 parentKey = TYZ.J(CYZ.J(shapeLineTable, key));
                if (parentKey.Key != RPT.J().Key)
                {
                    return (MOX.J(lines, TYZ.J(CYZ.J(shapeLineTable, key))) ? 1 : 0) == CUJ.J(440984);
                }

                return false;
            }

            internal Key16 aczc(Key16 key)
            {
                // Projects a line key to its parent key as read through TYZ.J.
                return TYZ.J(CYZ.J(shapeLineTable, key));
            }
        }

        private sealed class CAV
        {
            public ushort mainNumber;

            public CAV()
            {
            }

            internal bool J(Key16 key)
            {
                // Matches keys whose main number, taken from PTZ.J, equals mainNumber.
                return PTZ.J(key) == mainNumber;
            }
        }

        private sealed class PAV
        {
            public bool useSubLines;

            public ITableRefShapeLine shapeLineTable;

            public PAV()
            {
            }

            internal bool J(Key16 key)
            {
                // When useSubLines is set every key is rejected; otherwise the item's JYZ.J flag
                // is compared with a CUJ.J value.
                if (!useSubLines)
                {
                    return (JYZ.J(CYZ.J(shapeLineTable, key)) ? 1 : 0) == CUJ.J(440992);
                }

                return false;
            }
        }
    }
}
