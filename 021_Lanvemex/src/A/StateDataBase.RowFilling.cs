/*
 * Copies per-needle values from a source row into a row being built, appends rows with a fresh key
 * and row number, keeps a sorted list of merged runs of inserted row ids, and renumbers or
 * refreshes rows after a change. filRowDataInternal first works out a position that the row's
 * racking value may shift. Then, for each needle data kind used by either row, it takes the
 * writable data of refRow, fills count values into it through filNeedleData, and stores it back
 * with SetNeedleData or Set as isKumikomi picks. The spacing kinds and the two needle action kinds
 * get a second pass after the loop when the source row lacks them. filRowData records the new row
 * in an open transaction before adding it to rows and the key map, then marks the state modified
 * and flags a size change on the pending change message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision.Data.Types.Control;

namespace A
{
    using Lanvemex.Components.Data;
    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        /// <summary>
        /// 行データへ針データを書き込む
        /// </summary>
        /// <param name="rowId">対象の行Id</param>
        /// <param name="insertPos">挿入位置の行位置</param>
        /// <param name="count">挿入個数（2以上可）</param>
        /// <param name="isColumn">true の場合、ラッキング量に合わせて位置をずらす</param>
        /// <param name="targetRow">取得元の行データ</param>
        /// <param name="refRow">書き込み先の行データ</param>
        /// <param name="isKumikomi">
        /// true の場合は通常の設定方法で、false の場合は別の設定方法で書き込む。
        /// </param>
        internal void filRowDataInternal(int rowId, int insertPos, int count, bool isColumn, RowData targetRow, RowData refRow, bool isKumikomi = true)
        {
            // pos is the start for the racked kinds; it begins as insertPos, so when isColumn is
            // false every kind, in the loop and after it, is written from the same position.
            var pos = insertPos;

            if (isColumn)
            {
                // ラッキング量に合わせて位置をずらす場合
                var re = refRow.GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue);
                // Under PairLeft the racking value is added; otherwise it is subtracted only when
                // the result stays at zero or above, so pos never goes negative on that side.
                // Example: insertPos 5 with racking value 2 gives pos 7 under PairLeft and 3
                // otherwise; insertPos 1 with value 2 leaves pos at 1 when not PairLeft.
                if (rackingMode == RackingMode.PairLeft)
                {  // 右寄せ
                    pos = pos + re.Value;
                }
                else if (pos - re.Value >= 0)
                {  // 左寄せ
                    pos = pos - re.Value;
                }
            }

            // Union yields each kind once even when both rows use it, so no kind is filled twice
            // by the loop; a kind used only by refRow is still filled, with its source read
            // through targetRow.GetOrDefault.
            foreach (var dataKind in targetRow.UsedNeedleData.Union(refRow.UsedNeedleData))
            {
                // Most kinds are filled at insertPos. Only StitchLengthFw, Shape, ThreadColorFw,
                // NeedleActionFw, NeedleAllocationFw, NeedleSpacingUp, NeedleSpacingUpKeep and
                // NeedleActionFixed use the racked pos. A new kind must be placed in the right group.
                switch (dataKind)
                {
                    // Every case follows the same three steps: take the writable form of refRow's
                    // data for the kind, copy count values from targetRow into it through
                    // filNeedleData, then store it back. The seven press-foot kinds share one body
                    // because all hold byte values and start at insertPos. sourcePos receives
                    // rowId, so with rowId 3, insertPos 10 and count 2 the source values at 3 and
                    // 4 land at 10 and 11.
                    case NeedleDataKind.PressFoot1:
                    case NeedleDataKind.PressFootPairing1:
                    case NeedleDataKind.PressFootCutParameter1:
                    case NeedleDataKind.PressFootNoPress1:
                    case NeedleDataKind.PressFootChange12:
                    case NeedleDataKind.PressFootPairing12:
                    case NeedleDataKind.PressFootLimitDepth12:
                        {
                            // GetOrDefault's type argument must match how the kind's data is held;
                            // the compiler does not check the pairing of kind and type, so a new
                            // case has to pick the element type by hand.
                            var fvm = refRow.GetOrDefault<NeedleData<byte>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<byte>>(dataKind),
                                fvm,
                                rowId, insertPos, count);
                            // isKumikomi only picks how the filled data is stored back,
                            // SetNeedleData when true (the default) and Set when false; the values
                            // filled are the same either way.
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, fvm);
                            }
                            else
                            {
                                refRow.Set(dataKind, fvm);
                            }
                            break;
                        }
                    // StitchLength2 and StitchLengthFw share the StitchLengthSecondKind element
                    // type and differ only in where the fill starts: insertPos here, the racked
                    // pos for StitchLengthFw.
                    case NeedleDataKind.StitchLength2:
                        {
                            var stitchlenMade = refRow.GetOrDefault<NeedleData<StitchLengthSecondKind>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<StitchLengthSecondKind>>(dataKind),
                                stitchlenMade,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, stitchlenMade);
                            }
                            else
                            {
                                refRow.Set(dataKind, stitchlenMade);
                            }
                            break;
                        }
                    case NeedleDataKind.StitchLengthFw:
                        {
                            var stitchlenMade = refRow.GetOrDefault<NeedleData<StitchLengthSecondKind>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<StitchLengthSecondKind>>(dataKind),
                                stitchlenMade,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, stitchlenMade);
                            }
                            else
                            {
                                refRow.Set(dataKind, stitchlenMade);
                            }
                            break;
                        }
                    // Shape holds ShapeFlags and, unlike the other kinds without an Fw suffix,
                    // starts at the racked pos.
                    case NeedleDataKind.Shape:
                        {
                            var shapeMade = refRow.GetOrDefault<NeedleData<ShapeFlags>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<ShapeFlags>>(dataKind),
                                shapeMade,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, shapeMade);
                            }
                            else
                            {
                                refRow.Set(dataKind, shapeMade);
                            }
                            break;
                        }
                    // ThreadColor2 holds FKey16 values while ThreadColor1 and ThreadColorFw hold
                    // Key16, so the three cases cannot share one body even though two of them
                    // start at insertPos.
                    case NeedleDataKind.ThreadColor2:
                        {
                            var tc2 = refRow.GetOrDefault<NeedleData<FKey16>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<FKey16>>(dataKind),
                                tc2,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, tc2);
                            }
                            else
                            {
                                refRow.Set(dataKind, tc2);
                            }
                            break;
                        }
                    case NeedleDataKind.ThreadColor1:
                        {
                            var threadColorMade = refRow.GetOrDefault<NeedleData<Key16>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<Key16>>(dataKind),
                                threadColorMade,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, threadColorMade);
                            }
                            else
                            {
                                refRow.Set(dataKind, threadColorMade);
                            }
                            break;
                        }
                    case NeedleDataKind.ThreadColorFw:
                        {
                            var fwMade = refRow.GetOrDefault<NeedleData<Key16>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<Key16>>(dataKind),
                                fwMade,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, fwMade);
                            }
                            else
                            {
                                refRow.Set(dataKind, fwMade);
                            }
                            break;
                        }
                    // TimeId (ushort) and Machining (Key32) below both start at insertPos and
                    // differ only in element type.
                    case NeedleDataKind.TimeId:
                        {
                            var timeIds = refRow.GetOrDefault<NeedleData<ushort>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<ushort>>(dataKind),
                                timeIds,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, timeIds);
                            }
                            else
                            {
                                refRow.Set(dataKind, timeIds);
                            }
                            break;
                        }
                    case NeedleDataKind.Machining:
                        {
                            var machining = refRow.GetOrDefault<NeedleData<Key32>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<Key32>>(dataKind),
                                machining,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, machining);
                            }
                            else
                            {
                                refRow.Set(dataKind, machining);
                            }
                            break;
                        }
                    // NeedleAction, NeedleActionFw and NeedleActionFixed all hold NeedleActionId;
                    // only NeedleAction starts at insertPos, the other two at the racked pos.
                    case NeedleDataKind.NeedleAction:
                        {
                            var actions = refRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind),
                                actions,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, actions);
                            }
                            else
                            {
                                refRow.Set(dataKind, actions);
                            }
                            break;
                        }
                    case NeedleDataKind.NeedleActionFw:
                        {
                            var actionsFw = refRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind),
                                actionsFw,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, actionsFw);
                            }
                            else
                            {
                                refRow.Set(dataKind, actionsFw);
                            }
                            break;
                        }
                    // NeedleAllocation starts at insertPos while NeedleAllocationFw, with the same
                    // element type, starts at pos.
                    case NeedleDataKind.NeedleAllocation:
                        {
                            var allocations = refRow.GetOrDefault<NeedleData<NeedleAllocationId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleAllocationId>>(dataKind),
                                allocations,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, allocations);
                            }
                            else
                            {
                                refRow.Set(dataKind, allocations);
                            }
                            break;
                        }
                    case NeedleDataKind.NeedleAllocationFw:
                        {
                            var allocationsFw = refRow.GetOrDefault<NeedleData<NeedleAllocationId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleAllocationId>>(dataKind),
                                allocationsFw,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, allocationsFw);
                            }
                            else
                            {
                                refRow.Set(dataKind, allocationsFw);
                            }
                            break;
                        }
                    // NeedleShape, Selection, Transparency, NeedleRangeMarks and
                    // NeedleStitchLengthFlags each have their own element type and all start at
                    // insertPos.
                    case NeedleDataKind.NeedleShape:
                        {
                            var shapes = refRow.GetOrDefault<NeedleData<SymbolId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<SymbolId>>(dataKind),
                                shapes,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, shapes);
                            }
                            else
                            {
                                refRow.Set(dataKind, shapes);
                            }
                            break;
                        }
                    case NeedleDataKind.Selection:
                        {
                            var selections = refRow.GetOrDefault<NeedleData<SelectionKind>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<SelectionKind>>(dataKind),
                                selections,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, selections);
                            }
                            else
                            {
                                refRow.Set(dataKind, selections);
                            }
                            break;
                        }
                    case NeedleDataKind.Transparency:
                        {
                            var transparencies = refRow.GetOrDefault<NeedleData<NeedleTransparency>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleTransparency>>(dataKind),
                                transparencies,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, transparencies);
                            }
                            else
                            {
                                refRow.Set(dataKind, transparencies);
                            }
                            break;
                        }
                    case NeedleDataKind.NeedleRangeMarks:
                        {
                            var rangeMarks = refRow.GetOrDefault<NeedleData<NeedleRangeMark>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleRangeMark>>(dataKind),
                                rangeMarks,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, rangeMarks);
                            }
                            else
                            {
                                refRow.Set(dataKind, rangeMarks);
                            }
                            break;
                        }
                    case NeedleDataKind.NeedleStitchLengthFlags:
                        {
                            var expandFlags = refRow.GetOrDefault<NeedleData<ExpandFlags>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<ExpandFlags>>(dataKind),
                                expandFlags,
                                rowId, insertPos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, expandFlags);
                            }
                            else
                            {
                                refRow.Set(dataKind, expandFlags);
                            }
                            break;
                        }
                    // When the source row lacks the kind, the case ends without writing. The pass
                    // after the loop then writes it only if refRow holds a non-default value at
                    // insertPos. When the source has the kind, the fill starts at the racked pos.
                    case NeedleDataKind.NeedleSpacingUp:
                    case NeedleDataKind.NeedleSpacingUpKeep:
                        {
                            // 取得元に無い場合は下の処理で書き込む
                            if (!targetRow.UsedNeedleData.Contains(dataKind))
                            {
                                break;
                            }
                            var spacing = refRow.GetOrDefault<NeedleData<Key16>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<Key16>>(dataKind),
                                spacing,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, spacing);
                            }
                            else
                            {
                                refRow.Set(dataKind, spacing);
                            }
                            break;
                        }
                    // The same skip rule as for the spacing kinds; the matching pass after the
                    // loop compares the whole NeedleActionId with the default.
                    case NeedleDataKind.NeedleActionFixed:
                        {
                            // 取得元に無い場合は下の処理で書き込む
                            if (!targetRow.UsedNeedleData.Contains(dataKind))
                            {
                                break;
                            }
                            var fixedActions = refRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind).GetWritable();
                            filNeedleData(
                                targetRow.GetOrDefault<NeedleData<NeedleActionId>>(dataKind),
                                fixedActions,
                                rowId, pos, count);
                            if (isKumikomi)
                            {
                                refRow.SetNeedleData(dataKind, fixedActions);
                            }
                            else
                            {
                                refRow.Set(dataKind, fixedActions);
                            }
                            break;
                        }
                    // Any unlisted kind throws KeyNotFoundException carrying the kind's name;
                    // kinds handled earlier in the loop stay written to refRow, so the row can be
                    // left partly filled.
                    default: throw new KeyNotFoundException(dataKind.ToString());
                }
            }

            // 取得元にNeedleSpacingUpが無い場合にのみ、Spacingのデータを挿入（追加）する。
            if (!targetRow.UsedNeedleData.Contains(NeedleDataKind.NeedleSpacingUp))
            {
                // The value checked is refRow's at insertPos, not at the racked pos the fill below
                // starts from; the two differ only when isColumn has shifted pos.
                var fvm = refRow.GetOrDefault<NeedleData<Key16>>(NeedleDataKind.NeedleSpacingUp);
                var f16 = filNeedleDataGetValue(fvm, insertPos);
                // Only the Key parts are compared. When refRow's value at insertPos equals the
                // default Key, nothing is written for this kind.
                if (f16.Key != ((Key16)this.defaultNeedleData.GetDefaultValue(NeedleDataKind.NeedleSpacingUp)).Key)
                {
                    var spUp = fvm.GetWritable();
                    // The source is still read from targetRow, which lacks this kind, so its
                    // values come through GetOrDefault.
                    filNeedleData(
                        targetRow.GetOrDefault<NeedleData<Key16>>(NeedleDataKind.NeedleSpacingUp),
                        spUp,
                        rowId, pos, count);
                    if (isKumikomi)
                    {
                        refRow.SetNeedleData(NeedleDataKind.NeedleSpacingUp, spUp);
                    }
                    else
                    {
                        refRow.Set(NeedleDataKind.NeedleSpacingUp, spUp);
                    }
                }
            }

            // 取得元にNeedleSpacingUpKeepが無い場合
            if (!targetRow.UsedNeedleData.Contains(NeedleDataKind.NeedleSpacingUpKeep))
            {
                var fvm = refRow.GetOrDefault<NeedleData<Key16>>(NeedleDataKind.NeedleSpacingUpKeep);
                var f16 = filNeedleDataGetValue(fvm, insertPos);
                // The same check and fill as for NeedleSpacingUp, done separately for
                // NeedleSpacingUpKeep at the same positions, so one kind can be written while the
                // other is not.
                if (f16.Key != ((Key16)this.defaultNeedleData.GetDefaultValue(NeedleDataKind.NeedleSpacingUpKeep)).Key)
                {
                    var spUpKeep = fvm.GetWritable();
                    filNeedleData(
                        targetRow.GetOrDefault<NeedleData<Key16>>(NeedleDataKind.NeedleSpacingUpKeep),
                        spUpKeep,
                        rowId, pos, count);
                    if (isKumikomi)
                    {
                        refRow.SetNeedleData(NeedleDataKind.NeedleSpacingUpKeep, spUpKeep);
                    }
                    else
                    {
                        refRow.Set(NeedleDataKind.NeedleSpacingUpKeep, spUpKeep);
                    }
                }
            }

            // 取得元にNeedleActionFixedが存在しない時はNeedleActionFixedを作成
            if (!targetRow.UsedNeedleData.Contains(NeedleDataKind.NeedleActionFixed))
            {
                var fvm = refRow.GetOrDefault<NeedleData<NeedleActionId>>(NeedleDataKind.NeedleActionFixed);
                var actionid = fvm.GetAt(insertPos);
                // Here the whole NeedleActionId is compared with != rather than a Key field, and
                // the value is read with GetAt directly instead of through filNeedleDataGetValue.
                if (actionid != (NeedleActionId)this.defaultNeedleData.GetDefaultValue(NeedleDataKind.NeedleActionFixed))
                {
                    var actionId = fvm.GetWritable();
                    filNeedleData(
                        targetRow.GetOrDefault<NeedleData<NeedleActionId>>(NeedleDataKind.NeedleActionFixed),
                        actionId,
                        rowId, pos, count);
                    if (isKumikomi)
                    {
                        refRow.SetNeedleData(NeedleDataKind.NeedleActionFixed, actionId);
                    }
                    else
                    {
                        refRow.Set(NeedleDataKind.NeedleActionFixed, actionId);
                    }
                }
            }

            // 取得元にNeedleActionが存在しない時はNeedleActionを作成
            if (!targetRow.UsedNeedleData.Contains(NeedleDataKind.NeedleAction))
            {
                // NeedleAction has its own case in the switch, so when only refRow uses it the
                // loop has already filled it at insertPos; this pass can then fill it again, from
                // the racked pos, when refRow's value at insertPos is not the default.
                var fvm = refRow.GetOrDefault<NeedleData<NeedleActionId>>(NeedleDataKind.NeedleAction);
                var actionid = fvm.GetAt(insertPos);
                if (actionid != (NeedleActionId)this.defaultNeedleData.GetDefaultValue(NeedleDataKind.NeedleAction))
                {
                    var actionId = fvm.GetWritable();
                    filNeedleData(
                        targetRow.GetOrDefault<NeedleData<NeedleActionId>>(NeedleDataKind.NeedleAction),
                        actionId,
                        rowId, pos, count);
                    if (isKumikomi)
                    {
                        refRow.SetNeedleData(NeedleDataKind.NeedleAction, actionId);
                    }
                    else
                    {
                        refRow.Set(NeedleDataKind.NeedleAction, actionId);
                    }
                }
            }
        }

        /// <summary>
        /// データを追加する
        /// </summary>
        /// <param name="refRow">追加する行データ</param>
        /// <returns>追加した行データ</returns>
        internal IRowData filRowData(IRowData refRow)
        {
            // The cast throws InvalidCastException for any IRowData that is not a RowData. The same
            // object is modified and returned, not copied.
            RowData targetRow = (RowData)refRow;

            // 新しいKeyと行番号を設定する
            var cKey32 = GetNextKey32Value();
            // The same key value later indexes mapControlValue2Row, so the row can be looked up by
            // the uid written here.
            targetRow.Set(ControlDataKind.RowUid, new ControlDataRowUid(cKey32), false);
            // The number is set before the row is added, so rows.Count + 1 is the 1-based number
            // of the new last entry: with 4 rows it gets 5.
            targetRow.Set(ControlDataKind.RowNumber, new ControlDataRowNumber(rows.Count + 1), false);

            // The addition is recorded only when a current transaction exists and is open;
            // otherwise the row is still added, with nothing recorded.
            var th = TransactionManager.Instance.Current;
            if (th != null)
            {
                if(th.IsOpened)
                {
                    var ixm = th.CreateDataObjectElement(this);
                    // The element is created for this state object, marked Changed, and points
                    // back to it through Reference.
                    ixm.Type = TransactionModification.Changed;
                    ixm.Reference = this;
                    // The parameters go in as AddRow, Ly.UndoRedoId_SelectedRowData, then the row
                    // itself, in that order.
                    ixm.Parameters.Add(SubNodeKind.AddRow);
                    ixm.Parameters.Add(Ly.UndoRedoId_SelectedRowData);
                    ixm.Parameters.Add(targetRow);
                    th.Add(ixm);
                }
            }
            // The transaction record is added before rows and the key map change.
            rows.Add(targetRow);
            // The indexer replaces any existing row under the same key without error, while rows
            // still gains a new entry.
            mapControlValue2Row[cKey32] = targetRow;
            // SetModified runs before OnCollectionChanged, so the state is already marked modified
            // when the size-change flag is set.
            this.SetModified();
            OnCollectionChanged();
            return targetRow;
        }

        /// <summary>
        /// 状態データ変化発生可能性通知
        /// </summary>
        internal virtual void OnCollectionChanged()
        {
            // With no pending message, nothing is recorded and the size change goes unreported.
            if (stateDataChangedMessage != null)
            {
                StateDataChangedMessage message = stateDataChangedMessage;
                // |= keeps any kinds already set on the message and adds SizeChanged; repeated
                // calls leave the same flags.
                message.Kind |= StateDataChangedMessage.ChangeKind.SizeChanged;
            }
        }

        private static void SetRowValue(int position, int value, bool valueChk, RowData row, ref RowData saveRow)
        {
            // saveRow is passed by ref, so CopyNeedleRangeTo may replace the caller's variable and
            // not only change the row it refers to.
            row.CopyNeedleRangeTo(position, value, valueChk, ref saveRow);
        }

        #region 行挿入カウント管理

        /// <summary>
        /// 行挿入カウント管理リストに追加
        /// </summary>
        /// <param name="countList">行挿入カウント管理リスト</param>
        /// <param name="rowId">行Id</param>
        private static void AddInsertCount(List<Span<int>> countList, int rowId)
        {
            // Each entry covers ids Start through Start + Count - 1. The loop below relies on the
            // entries being in ascending Start order, so the list is sorted on every call.
            countList.Sort(CompareSpanStart);

            // An empty list simply gets a single run holding rowId.
            if (countList.Count == 0)
            {
                Span<int> item = new Span<int>(rowId, 1);
                countList.Add(item);
            }
            else
            {
                for (int i = 0; i < countList.Count; i++)
                {
                    Span<int> item1 = countList[i];
                    // An id already inside a run changes nothing, so adding the same id twice
                    // counts it once.
                    if (item1.Start <= rowId && item1.Start + item1.Count > rowId)
                    {
                        break;
                    }
                    else if (item1.Start - 1 == rowId)
                    {
                        // rowId is one below this run, so the run grows downward: Start 6 with
                        // Count 2 (ids 6 and 7) and rowId 5 become Start 5 with Count 3.
                        item1.Count += 1;
                        item1.Start -= 1;
                        countList[i] = item1;

                        if (i > 0)
                        {
                            var previous = countList[i - 1];
                            // If the grown run now touches the previous one, the two are merged
                            // into the previous entry and this entry is removed.
                            if (previous.Start + previous.Count == item1.Start)
                            {
                                previous.Count += item1.Count;
                                countList[i - 1] = previous;
                                countList.Remove(item1);
                                break;
                            }
                        }
                        break;
                    }
                    else if (item1.Start + item1.Count == rowId)
                    {
                        // rowId is one past this run's end, so the run grows upward. Example: runs
                        // (2, 3) covering 2 to 4 and (6, 1); rowId 5 makes the first (2, 4), whose
                        // end 6 meets the next Start, so they merge into (2, 5) covering 2 to 6
                        // and the second entry is removed.
                        item1.Count += 1;
                        countList[i] = item1;
                        if (i + 1 < countList.Count)
                        {
                            var next = countList[i + 1];
                            if (item1.Start + item1.Count == next.Start)
                            {
                                item1.Count += next.Count;
                                countList[i] = item1;
                                countList.Remove(next);
                                break;
                            }
                        }
                        break;
                    }
                    else if (item1.Start - 1 > rowId)
                    {
                        // rowId lies below this run with a gap, and above any earlier run since
                        // those were checked first, so a new single run goes in front and the
                        // order holds. Example: runs (2, 2) and (8, 2) with rowId 5 reach i = 1,
                        // where 7 > 5, and (5, 1) is inserted at index 1.
                        Span<int> item = new Span<int>(rowId, 1);
                        countList.Insert(i, item);
                        break;
                    }
                    else if (i + 1 == countList.Count && item1.Start + item1.Count < rowId)
                    {
                        // Past the last run with a gap, the id starts a new single run at the end
                        // of the list.
                        Span<int> item = new Span<int>(rowId, 1);
                        countList.Insert(i + 1, item);
                        break;
                    }
                }
            }
        }

        private static int CompareSpanStart(Span<int> a, Span<int> b)
        {
            // Only Start decides the order; Count plays no part.
            return a.Start.CompareTo(b.Start);
        }

        #endregion

        /// <summary>
        /// Copies count needle values of the source row's data, from position sourcePos on, into the
        /// writable data at insertPos on (filRowDataInternal's per-kind fill: the source row is its
        /// targetRow, the written one its refRow).
        /// </summary>
        private static void filNeedleData<T>(NeedleData<T> source, INeedleDataBaseRw<T> target, int sourcePos, int insertPos, int count) where T : struct
        {
            // A count of zero or less writes nothing.
            for (int i = 0; i < count; i++)
            {
                // Source and target advance together: source position sourcePos + i goes to target
                // position insertPos + i, so the copied values keep their order.
                target[insertPos + i] = source.GetAt(sourcePos + i);
            }
        }

        /// <summary>The needle value at the position (the check before a fill of the spacing kinds).</summary>
        private static T filNeedleDataGetValue<T>(NeedleData<T> data, int position) where T : struct
        {
            return data.GetAt(position);
        }

        #region 行数・Key管理

        /// <summary>
        /// 指定位置以降の行番号を振り直す
        /// </summary>
        private void RenumberRows(int rowNoPosition)
        {
            // Walks columns from rowNoPosition to its end, writing the 1-based number i + 1 into
            // each: starting at 3, entry 3 gets 4 and entry 4 gets 5. Entries before rowNoPosition
            // keep their numbers.
            int i = rowNoPosition;
            while (i < columns.Count)
            {
                var rowNoData = columns[i].Get<IControlDataRowNumber>(ControlDataKind.RowNumber).GetWriteable();
                rowNoData.Number = i + 1;
                // The changed number is stored back with Set so the entry takes it; changing
                // rowNoData alone is not relied on.
                columns[i].Set(ControlDataKind.RowNumber, rowNoData);

                i = i + 1;
            }
        }

        private void RefreshRows(int rowId)
        {
            // Nothing is refreshed unless CH is set. The visual row number step is also skipped for
            // the technic (TechnicStateData) and expanded (ExpandedStateData) states and for a library element's
            // state, whose presenter keeps no visual row numbers.
            if (CH)
            {
                // Row numbers are refreshed from rowId before visual row numbers are updated from
                // the same row.
                RefreshRowsFrom(rowId);
                if (!(this is TechnicStateData)&&!(this is ExpandedStateData))
                {
                    // For the other states, visual numbers are updated only when
                    // UP.NeedsVisualRowNumbers returns true.
                    if (this.UP.NeedsVisualRowNumbers())
                    {
                        this.UpdateVisualRowNumbers(rowId);
                    }
                }
            }
        }

        /// <summary>
        /// Parallel.For blocks until every iteration has finished, reads rows.Count once at the
        /// call, and gathers exceptions thrown by iterations into an AggregateException.
        /// </summary>
        private void RefreshRowsFrom(int rowId)
        {
            // This runs RefreshRowNumber for each index from rowId to Count-1 on several threads in no set
            // order. It must not depend on other rows being done or share mutable state without
            // locking. When rowId is at or past Count, nothing runs.
            Parallel.For(rowId, rows.Count, new Action<int>(RefreshRowNumber));
        }

        #endregion
    }
}
