using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Class to contain extension methods for state row data.
  /// </summary>
  public static class RowDataExtensions
  {
    /// <inheritdoc cref="ISimpleRowData" />
    /// <returns>An <see cref="int" /> representing the required system</returns>
    public static int GetSystemNumber(this ISimpleRowData row)
    {
      // GetOrDefault is used so that a row without a knitting-system entry still yields a value to
      // map.
      var cdKnitSystem = row.GetOrDefault<IControlDataKnittingSystem>(ControlDataKind.KnittingSystem);

      // Unknown maps to 0 and StandardPatternChange maps to 1. Every other value is returned as
      // its underlying enum number.
      switch (cdKnitSystem.Value)
      {
        case IControlDataEnums.KnittingSystem.Unknown:
          return 0;
        case IControlDataEnums.KnittingSystem.StandardPatternChange:
          return 1;
      }

      return (int) cdKnitSystem.Value;
    }

    /// <summary>
    /// Copies the requested data from the source row to this row
    /// </summary>
    /// <param name="destRow">The row to which the data is to be copied</param>
    /// <param name="srcRow">The source row from which the data is taken from</param>
    /// <param name="controlData">The array of control data kinds to be copied</param>
    /// <param name="needleData">The array of needle data kinds to be copied</param>
    /// <param name="setNotCopiedControlDataToEmpty">
    /// If <c>true</c> then those control data that are not in the list of <paramref name="controlData" /> will be
    /// cleared out in the destination row; otherwise, they will be ignored.
    /// </param>
    /// <param name="doCopyDefaultControlData">
    /// If <c>false</c> then do NOT copy source control data that is equal to the predefined (default) values into the
    /// new row (leave empty there); if <c>true</c> then copy all (given) source control data to the target row.
    /// </param>
    public static void CopyRowData(
      this IRowData destRow, ISimpleRowData srcRow, ControlDataKind[] controlData, NeedleDataKind[] needleData,
      bool setNotCopiedControlDataToEmpty, bool doCopyDefaultControlData = false)
    {
      // Start with the control data
      if (setNotCopiedControlDataToEmpty)
      {
        // This branch visits every kind in the enum, so any new enum member is cleared unless it
        // is listed in the exclusions or requested in controlData.
        var allKinds = (ControlDataKind[]) Enum.GetValues(typeof(ControlDataKind));
        for (var index = 0; index < allKinds.Length; index++)
        {
          var kind = allKinds[index];
          // Exclude special CDs that should never be copied
          //  without actual knitting
          if (kind == ControlDataKind.Max ||
              kind == ControlDataKind.SpeedKnit ||
              kind == ControlDataKind.KnittingPhases ||
              kind == ControlDataKind.FormModuleIdentifier) continue;

          bool doContinue = false;

          // A null controlData means nothing is protected, so every kind except the excluded ones
          // is reset.
          if (controlData != null)
          {
            // This one is a candidate for copy so don't set it to empty.
            if (Array.Exists(controlData, a => a == kind))
              doContinue = true;
          }

          if (doContinue) continue;

          // Set it to empty (the default row value).
          var cd = destRow.GetOrDefault<IControlDataBase>(kind);
          // The entry is marked dirty so the reset is picked up even when the default equals the
          // previous value.
          cd.SetDirty(true);

          // The entry is assigned back because GetOrDefault may return a default that is not yet
          // stored in the row.
          destRow[kind] = cd;
        }
      }

      // Clearing runs first so that the requested kinds copied below are never overwritten by the
      // reset.
      if (controlData != null)
      {
        // Kinds that are missing from the source are skipped, so the destination keeps whatever it
        // already had or was cleared to above.
        foreach (var kind in controlData)
        {
          // If the source doesn't have the required CD, forget it.
          if (!srcRow.ContainsKey(kind))
            continue;

          // When this flag is true, the source value itself is not copied here. A default control
          // data entry is added only if the destination does not already hold this kind, and an
          // existing value in the destination is left unchanged.
          if (doCopyDefaultControlData)
          {
            if (!destRow.ContainsKey(kind))
              destRow.AddNewDefaultControlData(kind);
          }
          else // Copy the data to the destination row.
          {
            // The value is cloned so that later edits to either row do not reach the other.
            destRow[kind] = (IControlDataBase) srcRow[kind].Clone();
          }
        }
      }

      // A null needleData copies no needle data. Each kind that is given is cloned whole, and a
      // default is used when the source lacks it.
      if (needleData != null)
      {
        foreach (var kind in needleData)
        {
          destRow[kind] = (INeedleDataBase) srcRow.GetOrDefault<INeedleDataBase>(kind).Clone();
        }
      }
    }

    /// <summary>
    /// Set the special case of N_OUTSIDE empty segments to the needle action heads.
    /// </summary>
    /// <param name="row">The row to be modified.</param>
    /// <param name="outsideRanges">The ranges for the needle action.</param>
    public static void SetOutsideShapeToRow(this IRowData row, IEnumerable<Span<int>> outsideRanges)
    {
      // Both beds are fetched as read-write views so their ranges can be filled in place.
      var needleActionFront =
        (INeedleDataNeedleActionRw)row.GetOrDefault<INeedleDataNeedleActionFront>(
          NeedleDataKind.NeedleActionFront);
      var needleActionRear =
        (INeedleDataNeedleActionRw)row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionRear);
      // Each range blanks Count positions from Start on both beds. An empty sequence leaves the
      // actions unchanged, but the buffers are still stored below.
      foreach (var range in outsideRanges)
      {
        needleActionFront.Fill(range.Start, range.Count, NeedleActionId.NoNeedleAction);
        needleActionRear.Fill(range.Start, range.Count, NeedleActionId.NoNeedleAction);
      }

      // The buffers are stored back so that defaults created by GetOrDefault become part of the
      // row.
      row[NeedleDataKind.NeedleActionFront] = needleActionFront;
      row[NeedleDataKind.NeedleActionRear] = needleActionRear;
    }

    /// <summary>
    /// Copy part of the source row into the destination with loops. 
    /// </summary>
    /// <param name="destRow">The destination row.</param>
    /// <param name="srcRow">The source row.</param>
    /// <param name="fromPosition">The from position.</param>
    /// <param name="toPosition">The to position.</param>
    /// <param name="count">The count.</param>
    /// <param name="needleData">The needle data.</param>
    /// <param name="considerRacking">If set as true, the end position will be calculated considering the shift</param>
    public static void CopyNeedleData(
      this IRowData destRow, ISimpleRowData srcRow, int fromPosition, int toPosition, int count,
      NeedleDataKind[] needleData, bool considerRacking)
    {
      // Without racking, end equals toPosition, so front and rear kinds are written to the same
      // positions.
      var end = toPosition;
      if (considerRacking)
      {
        // The rear racking is read from the destination row, not the source, and is evaluated at
        // toPosition only, so one shift applies to the whole copied block.
        var rackingRear = (IControlDataRackingRearValue)destRow[ControlDataKind.RackingRear];
        // Rear-bed kinds are written at this shifted start, while front-bed and bed-neutral kinds
        // keep toPosition. For example, toPosition 10 and a rear racking of 2 give end 8, so rear
        // data lands two needles further left than the front data.
        end = toPosition - rackingRear.GetValue(toPosition);
      }

      // Each listed kind follows the same steps: get or create the destination buffer, copy count
      // entries from fromPosition of the source's contiguous buffer, call Modify, and then store
      // the buffer back in the row. Kinds with no case here are skipped silently.
      foreach (var needleType in needleData)
      {
        switch (needleType)
        {
          case NeedleDataKind.NeedleAllocationFront:
            {
              var needleAllocationFront =
                (INeedleDataNeedleAllocationFrontRw)destRow.GetOrDefault<INeedleDataNeedleAllocationFront>(needleType);
              // The source is read with the indexer rather than GetOrDefault, so every kind passed
              // in must already exist in srcRow.
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow[needleType],
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationFront.GetDangerousReadWriteBuffer(), toPosition, count);
              // Modify is called after writing straight into the read-write buffer, because that
              // direct write does not flag the change by itself.
              needleAllocationFront.Modify();
              // Storing the buffer back makes sure the row holds it even when GetOrDefault has
              // just created it.
              destRow[needleType] = needleAllocationFront;
            }

            break;
          case NeedleDataKind.NeedleAllocationRear:
            {
              var needleAllocationRear =
                (INeedleDataNeedleAllocationRearRw)destRow.GetOrDefault<INeedleDataNeedleAllocationRear>(needleType);
              // This is a rear kind, so it is written at the racking-shifted end rather than
              // toPosition.
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow[needleType],
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationRear.GetDangerousReadWriteBuffer(), end, count);
              needleAllocationRear.Modify();
              destRow[needleType] = needleAllocationRear;
            }

            break;
          case NeedleDataKind.NeedleActionFront:
            {
              var needleActionFront =
                (INeedleDataNeedleActionRw)destRow.GetOrDefault<INeedleDataNeedleActionFront>(needleType);
              RowData.Contiguous<NeedleActionId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)srcRow[needleType], out NeedleActionId[]
                  actionDataSrc)
                .CopyTo(
                  fromPosition, needleActionFront.GetDangerousReadWriteBuffer(), toPosition, count);
              needleActionFront.Modify();
              destRow[needleType] = needleActionFront;
            }

            break;
          case NeedleDataKind.NeedleActionRear:
            {
              var needleActionRear =
                (INeedleDataNeedleActionRw)destRow.GetOrDefault<INeedleDataNeedleActionRear>(needleType);
              RowData.Contiguous<NeedleActionId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)srcRow[needleType], out NeedleActionId[]
                  actionDataSrc)
                .CopyTo(
                  fromPosition, needleActionRear.GetDangerousReadWriteBuffer(), end, count);
              needleActionRear.Modify();
              destRow[needleType] = needleActionRear;
            }

            break;
          case NeedleDataKind.ColorIndexFront:
            {
              var colorIndexFront = (INeedleDataColorIndexRw)destRow.GetOrDefault<INeedleDataColorIndexFront>(
                needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] colorIndexDataSrc)
                .CopyTo(
                  fromPosition, colorIndexFront.GetDangerousReadWriteBuffer(), toPosition, count);
              colorIndexFront.Modify();
              destRow[needleType] = colorIndexFront;
            }

            break;
          case NeedleDataKind.ColorIndexRear:
            {
              var colorIndexRear =
                (INeedleDataColorIndexRw)destRow.GetOrDefault<INeedleDataColorIndexRear>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] colorIndexDataSrc)
                .CopyTo(
                  fromPosition, colorIndexRear.GetDangerousReadWriteBuffer(), end, count);
              colorIndexRear.Modify();
              destRow[needleType] = colorIndexRear;
            }

            break;
          case NeedleDataKind.KeKeyFront:
            {
              // KeKeyFront is copied to toPosition. Only the front variant is handled in this
              // method.
              var keKeyFront = (INeedleDataKeKeyRw)destRow.GetOrDefault<INeedleDataKeKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow[needleType], out FKey16[] KeyDataSrc)
                .CopyTo(
                  fromPosition, keKeyFront.GetDangerousReadWriteBuffer(), toPosition, count);
              keKeyFront.Modify();
              destRow[needleType] = keKeyFront;
            }

            break;
          case NeedleDataKind.StitchLengthIndexFront:
            {
              var stitchLengthIndexFront =
                (INeedleDataStitchLengthIndexRw)destRow.GetOrDefault<INeedleDataStitchLengthIndexFront>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthIndexFront.GetDangerousReadWriteBuffer(), toPosition, count);
              stitchLengthIndexFront.Modify();
              destRow[needleType] = stitchLengthIndexFront;
            }

            break;
          case NeedleDataKind.StitchLengthIndexRear:
            {
              var stitchLengthIndexRear =
                (INeedleDataStitchLengthIndexRw)destRow.GetOrDefault<INeedleDataStitchLengthIndexRear>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthIndexRear.GetDangerousReadWriteBuffer(), end, count);
              stitchLengthIndexRear.Modify();
              destRow[needleType] = stitchLengthIndexRear;
            }

            break;
          case NeedleDataKind.StitchLengthSecondFront:
            {
              var stitchLengthSecondFront =
                (INeedleDataStitchLengthSecondRw)destRow.GetOrDefault<INeedleDataStitchLengthSecondFront>(needleType);
              RowData.Contiguous<StitchLengthSecondKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>)srcRow[needleType],
                  out StitchLengthSecondKind[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthSecondFront.GetDangerousReadWriteBuffer(), toPosition, count);
              stitchLengthSecondFront.Modify();
              destRow[needleType] = stitchLengthSecondFront;
            }

            break;
          case NeedleDataKind.StitchLengthSecondRear:
            {
              var stitchLengthSecondRear =
                (INeedleDataStitchLengthSecondRw)destRow.GetOrDefault<INeedleDataStitchLengthSecondRear>(needleType);
              RowData.Contiguous<StitchLengthSecondKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>)srcRow[needleType],
                  out StitchLengthSecondKind[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthSecondRear.GetDangerousReadWriteBuffer(), end, count);
              stitchLengthSecondRear.Modify();
              destRow[needleType] = stitchLengthSecondRear;
            }

            break;
          case NeedleDataKind.KeOffsetX:
            {
              var keOffsetX = (INeedleDataKeOffsetXRw)destRow.GetOrDefault<INeedleDataKeOffsetX>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow[needleType], out ushort[] keOffsetXDataSrc)
                .CopyTo(
                  fromPosition, keOffsetX.GetDangerousReadWriteBuffer(), toPosition, count);
              keOffsetX.Modify();
              destRow[needleType] = keOffsetX;
            }

            break;
          case NeedleDataKind.KeOffsetY:
            {
              var keOffsetY = (INeedleDataKeOffsetYRw)destRow.GetOrDefault<INeedleDataKeOffsetY>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow[needleType], out ushort[] keOffsetYDataSrc)
                .CopyTo(
                  fromPosition, keOffsetY.GetDangerousReadWriteBuffer(), toPosition, count);
              keOffsetY.Modify();
              destRow[needleType] = keOffsetY;
            }

            break;
          case NeedleDataKind.FormModuleKey:
            {
              var formModuleKey =
                (INeedleDataFormModuleKeyRw)destRow.GetOrDefault<INeedleDataFormModuleKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow[needleType],
                  out FKey16[] formModuleKeyDataSrc)
                .CopyTo(
                  fromPosition, formModuleKey.GetDangerousReadWriteBuffer(), toPosition, count);
              formModuleKey.Modify();
              destRow[needleType] = formModuleKey;
            }

            break;
          case NeedleDataKind.FormModuleKeyL1:
            {
              var formModuleKeyL1 =
                (INeedleDataFormModuleKeyL1Rw)destRow.GetOrDefault<INeedleDataFormModuleKeyL1>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow[needleType],
                  out FKey16[] formModuleKeyL1DataSrc)
                .CopyTo(
                  fromPosition, formModuleKeyL1.GetDangerousReadWriteBuffer(), toPosition, count);
              formModuleKeyL1.Modify();
              destRow[needleType] = formModuleKeyL1;
            }

            break;
          case NeedleDataKind.ShapeFlags:
            {
              var shapeFlags = (INeedleDataShapeFlagsRw)destRow.GetOrDefault<INeedleDataShapeFlags>(needleType);
              RowData.Contiguous<ShapeFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags>)srcRow[needleType],
                  out ShapeFlags[] shapeFlagsDataSrc)
                .CopyTo(
                  fromPosition, shapeFlags.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeFlags.Modify();
              destRow[needleType] = shapeFlags;
            }

            break;
          case NeedleDataKind.ShapeFlagsL1:
            {
              var shapeFlagsL1 = (INeedleDataShapeFlagsL1Rw)destRow.GetOrDefault<INeedleDataShapeFlagsL1>(needleType);
              RowData.Contiguous<ShapeFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags>)srcRow[needleType],
                  out ShapeFlags[] shapeFlagsL1DataSrc)
                .CopyTo(
                  fromPosition, shapeFlagsL1.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeFlagsL1.Modify();
              destRow[needleType] = shapeFlagsL1;
            }

            break;
          case NeedleDataKind.ShapeLineKeyLeft:
            {
              var shapeLineKeyLeft =
                (INeedleDataShapeLineKeyLeftRw)destRow.GetOrDefault<INeedleDataShapeLineKeyLeft>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] shapeLineKeyLeftSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyLeft.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeLineKeyLeft.Modify();
              destRow[needleType] = shapeLineKeyLeft;
            }

            break;
          case NeedleDataKind.ShapeLineKeyRight:
            {
              var shapeLineKeyRight =
                (INeedleDataShapeLineKeyRightRw)destRow.GetOrDefault<INeedleDataShapeLineKeyRight>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] shapeLineKeyRightSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyRight.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeLineKeyRight.Modify();
              destRow[needleType] = shapeLineKeyRight;
            }

            break;
          case NeedleDataKind.ShapeLineKeyTop:
            {
              var shapeLineKeyTop =
                (INeedleDataShapeLineKeyTopRw)destRow.GetOrDefault<INeedleDataShapeLineKeyTop>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] shapeLineKeyTopSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyTop.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeLineKeyTop.Modify();
              destRow[needleType] = shapeLineKeyTop;
            }

            break;
          case NeedleDataKind.ShapeLineKeyBottom:
            {
              var shapeLineKeyBottom =
                (INeedleDataShapeLineKeyBottomRw)destRow.GetOrDefault<INeedleDataShapeLineKeyBottom>(
                  needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType],
                  out Key16[] shapeLineKeyBottomSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyBottom.GetDangerousReadWriteBuffer(), toPosition, count);
              shapeLineKeyBottom.Modify();
              destRow[needleType] = shapeLineKeyBottom;
            }

            break;
          case NeedleDataKind.YarnArea:
            {
              var yarnArea = (INeedleDataYarnAreaRw)destRow.GetOrDefault<INeedleDataYarnArea>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow[needleType], out ushort[] yarnAreaDataSrc)
                .CopyTo(
                  fromPosition, yarnArea.GetDangerousReadWriteBuffer(), toPosition, count);
              yarnArea.Modify();
              destRow[needleType] = yarnArea;
            }

            break;
          case NeedleDataKind.YarnCarrierColor:
            {
              var yarnCarrierColor =
                (INeedleDataYarnCarrierColorRw)destRow.GetOrDefault<INeedleDataYarnCarrierColor>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType], out Key16[] yarnColorDataSrc)
                .CopyTo(
                  fromPosition, yarnCarrierColor.GetDangerousReadWriteBuffer(), toPosition, count);
              yarnCarrierColor.Modify();
              destRow[needleType] = yarnCarrierColor;
            }

            break;
          case NeedleDataKind.Transparency:
            {
              var transparency = (INeedleDataTransparencyRw)destRow.GetOrDefault<INeedleDataTransparency>(needleType);
              RowData.Contiguous<NeedleTransparency>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleTransparency>)srcRow[needleType],
                  out NeedleTransparency[] transparencyDataSrc)
                .CopyTo(
                  fromPosition, transparency.GetDangerousReadWriteBuffer(), toPosition, count);
              transparency.Modify();
              destRow[needleType] = transparency;
            }

            break;
          case NeedleDataKind.TransferBlocking:
            {
              var transferBlocking =
                (INeedleDataTransferBlockingRw)destRow.GetOrDefault<INeedleDataTransferBlocking>(needleType);
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow[needleType],
                  out byte[] transferBlockingDataSrc)
                .CopyTo(
                  fromPosition, transferBlocking.GetDangerousReadWriteBuffer(), toPosition, count);
              transferBlocking.Modify();
              destRow[needleType] = transferBlocking;
            }

            break;
          case NeedleDataKind.TechnicInsertion:
            {
              var technicInsertion =
                (INeedleDataTechnicInsertionRw)destRow.GetOrDefault<INeedleDataTechnicInsertion>(needleType);
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow[needleType],
                  out byte[] technicInsertionDataSrc)
                .CopyTo(
                  fromPosition, technicInsertion.GetDangerousReadWriteBuffer(), toPosition, count);
              technicInsertion.Modify();
              destRow[needleType] = technicInsertion;
            }

            break;
          case NeedleDataKind.SymbolId:
            {
              var symbolId = (INeedleDataSymbolIdRw)destRow.GetOrDefault<INeedleDataSymbolId>(needleType);
              RowData.Contiguous<SymbolId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<SymbolId>)srcRow[needleType],
                  out SymbolId[] symbolIdDataSrc)
                .CopyTo(
                  fromPosition, symbolId.GetDangerousReadWriteBuffer(), toPosition, count);
              symbolId.Modify();
              destRow[needleType] = symbolId;
            }

            break;
          case NeedleDataKind.SourceRow:
            {
              var sourceRow = (INeedleDataSourceRowRw)destRow.GetOrDefault<INeedleDataSourceRow>(needleType);
              RowData.Contiguous<Key32>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key32>)srcRow[needleType],
                  out Key32[] sourceRowDataSrc)
                .CopyTo(
                  fromPosition, sourceRow.GetDangerousReadWriteBuffer(), toPosition, count);
              sourceRow.Modify();
              destRow[needleType] = sourceRow;
            }

            break;
          case NeedleDataKind.SourceNeedle:
            {
              var sourceNeedleRow =
                (INeedleDataSourceNeedleRw)destRow.GetOrDefault<INeedleDataSourceNeedle>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow[needleType],
                  out ushort[] sourceNeedleDataSrc)
                .CopyTo(
                  fromPosition, sourceNeedleRow.GetDangerousReadWriteBuffer(), toPosition, count);
              sourceNeedleRow.Modify();
              destRow[needleType] = sourceNeedleRow;
            }

            break;
          case NeedleDataKind.Selection:
            {
              var selectionData = (INeedleDataSelectionRw)destRow.GetOrDefault<INeedleDataSelection>(needleType);
              RowData.Contiguous<SelectionKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<SelectionKind>)srcRow[needleType],
                  out SelectionKind[] selectionDataSrc)
                .CopyTo(
                  fromPosition, selectionData.GetDangerousReadWriteBuffer(), toPosition, count);
              selectionData.Modify();
              destRow[needleType] = selectionData;
            }

            break;
          case NeedleDataKind.NeedleAllocationAuxFront:
            {
              var needleAllocationAuxFront =
                (INeedleDataNeedleAllocationAuxFrontRw)destRow.GetOrDefault<INeedleDataNeedleAllocationAuxFront>(
                  needleType);
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow[needleType],
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationAuxFront.GetDangerousReadWriteBuffer(), toPosition, count);
              needleAllocationAuxFront.Modify();
              destRow[needleType] = needleAllocationAuxFront;
            }

            break;
          case NeedleDataKind.NeedleAllocationAuxRear:
            {
              var needleAllocationAuxRear =
                (INeedleDataNeedleAllocationAuxRearRw)
                destRow.GetOrDefault<INeedleDataNeedleAllocationAuxRear>(needleType);
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow[needleType],
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationAuxRear.GetDangerousReadWriteBuffer(), end, count);
              // This is a rear auxiliary allocation, so like the other rear kinds it is written at
              // end.
              needleAllocationAuxRear.Modify();
              destRow[needleType] = needleAllocationAuxRear;
            }

            break;
          case NeedleDataKind.ModificationFlag:
            {
              var modificationFlag =
                (INeedleDataModificationFlagRw)destRow.GetOrDefault<INeedleDataModificationFlag>(needleType);
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow[needleType],
                  out byte[] modificationFlagDataSrc)
                .CopyTo(
                  fromPosition, modificationFlag.GetDangerousReadWriteBuffer(), toPosition, count);
              modificationFlag.Modify();
              destRow[needleType] = modificationFlag;
            }

            break;
          case NeedleDataKind.ExpandFlag:
            {
              var expandFlags = (INeedleDataExpandFlagRw)destRow.GetOrDefault<INeedleDataExpandFlag>(needleType);
              RowData.Contiguous<ExpandFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ExpandFlags>)srcRow[needleType],
                  out ExpandFlags[] expandFlagsDataSrc)
                .CopyTo(
                  fromPosition, expandFlags.GetDangerousReadWriteBuffer(), toPosition, count);
              expandFlags.Modify();
              destRow[needleType] = expandFlags;
            }

            break;
          case NeedleDataKind.RangeMarks:
            {
              var rangeMarks = (INeedleDataRangeMarksRw)destRow.GetOrDefault<INeedleDataRangeMarks>(needleType);
              RowData.Contiguous<NeedleRangeMark>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleRangeMark>)srcRow[needleType],
                  out NeedleRangeMark[] rangeMarksDataSrc)
                .CopyTo(
                  fromPosition, rangeMarks.GetDangerousReadWriteBuffer(), toPosition, count);
              rangeMarks.Modify();
              destRow[needleType] = rangeMarks;
            }

            break;
          case NeedleDataKind.ColorAssignmentKey:
            {
              var assignmentKey =
                (INeedleDataColorAssignmentKeyRw)destRow.GetOrDefault<INeedleDataColorAssignmentKey>(
                  needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow[needleType],
                  out Key16[] assignmentKeyDataSrc)
                .CopyTo(
                  fromPosition, assignmentKey.GetDangerousReadWriteBuffer(), toPosition, count);
              assignmentKey.Modify();
              destRow[needleType] = assignmentKey;
            }

            break;
          case NeedleDataKind.JacquardKey:
            {
              var jacquardKey = (INeedleDataJacquardKeyRw)destRow.GetOrDefault<INeedleDataJacquardKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow[needleType],
                  out FKey16[] jacquardKeyDataSrc)
                .CopyTo(
                  fromPosition, jacquardKey.GetDangerousReadWriteBuffer(), toPosition, count);
              jacquardKey.Modify();
              destRow[needleType] = jacquardKey;
            }

            break;
        }
      }
    }

    /// <summary>
    /// Clear content in.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="fromPosition">The from position.</param>
    /// <param name="count">The count.</param>
    /// <param name="needleData">The needle data.</param>
    public static void ClearContent(this IRowData row, int fromPosition, int count, NeedleDataKind[] needleData)
    {
      foreach (var needleType in needleData)
      {
        // GetOrDefault means a kind missing from the row is created and then stored back below.
        var needleCombination = (INeedleDataBaseRw)row.GetOrDefault<INeedleDataBase>(needleType);
        // Every position from fromPosition to fromPosition + count - 1 is reset with no bounds
        // clamp, so the caller must keep that span inside the buffer.
        for (var i = 0; i < count; ++i)
        {
          // MaterializeNoChecks resets the content at this position without range checks.
          needleCombination.MaterializeNoChecks(fromPosition + i);
        }

        // The buffer is reassigned so the row holds it even if it was just created.
        row[needleType] = needleCombination;
      }
    }

    /// <summary>
    /// Clear content in.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="fromPosition">The from position.</param>
    /// <param name="positions">The positions to be materialized.</param>
    /// <param name="needleData">The needle data.</param>
    public static void ClearContent(this IRowData row, int fromPosition, BitArray positions, NeedleDataKind[] needleData)
    {
      // Each kind in needleData is handled independently, so a repeated kind is simply reset
      // twice.
      foreach (var needleType in needleData)
      {
        var needleCombination = (INeedleDataBaseRw)row.GetOrDefault<INeedleDataBase>(needleType);
        // The loop is clipped to both the bit mask and the buffer end. For example, 10 bits with a
        // buffer count of 100 and fromPosition 95 visit only 5 positions.
        var length = Math.Min(positions.Count, needleCombination.Count - fromPosition);
        for (var i = 0; i < length; ++i)
        {
          // Bit i refers to needle fromPosition + i, and only set bits are reset.
          if (positions[i]) needleCombination.MaterializeNoChecks(fromPosition + i);
        }

        // The buffer is stored back for the same reason as in the count-based overload.
        row[needleType] = needleCombination;
      }
    }
  }
}
