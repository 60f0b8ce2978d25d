/*
 * Extension methods that read and move the per-row pattern data: control data looked up by
 * ControlDataKind, and needle-indexed arrays looked up by NeedleDataKind. Each method that writes
 * to a row works the same way. It fetches an entry with GetOrDefault, obtains or casts to a
 * writable form, changes it, and stores it back with Set. CopyRowData resets and copies whole
 * entries between two rows. CopyNeedleData and the ClearContent overloads act on a needle range
 * inside entries, and SetOutsideShapeToRow blanks ranges of needle actions on both beds. The
 * remaining methods only read, either the selection data or the row's IsEmptyRow flag.
 */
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
      // The knitting system entry is used without a null check, so this relies on GetOrDefault
      // returning an entry even when the row holds none for that kind.
      var cdKnitSystem = row.GetOrDefault<IControlDataKnittingSystem>(ControlDataKind.KnittingSystem);

      // Two instructions are mapped to fixed numbers before the general rule below applies; every
      // other instruction falls through the switch.
      switch (cdKnitSystem.KnittingSystemInstruction)
      {
        case IControlDataEnums.KnittingSystem.None:
          return 0;
        case IControlDataEnums.KnittingSystem.StandardPatternChange:
          return 1;
      }

      // For all remaining instructions the system number is the enum member's underlying integer
      // value, so reordering or renumbering that enum changes the result.
      return (int) cdKnitSystem.KnittingSystemInstruction;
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
        // Enum.GetValues lists every declared ControlDataKind, so a kind added to the enum later
        // is also reset by this loop unless it is added to the exclusions below.
        var allKinds = (ControlDataKind[]) Enum.GetValues(typeof(ControlDataKind));
        for (var index = 0; index < allKinds.Length; index++)
        {
          // Excluded kinds are skipped before controlData is consulted, so this phase never resets
          // them; if they are listed in controlData, the copy phase below still copies them.
          var kind = allKinds[index];
          // Exclude special CDs that should never be copied
          //  without actual knitting
          if (kind == ControlDataKind.Max ||
              kind == ControlDataKind.SpeedKnit ||
              kind == ControlDataKind.KnittingPhases ||
              kind == ControlDataKind.FormModuleIdentifier) continue;

          // doContinue becomes true for kinds listed in controlData; those kinds are left alone
          // here because the copy phase decides their value.
          bool doContinue = false;

          // When controlData is null nothing is spared, so every kind except the four excluded
          // ones is reset to empty; the Array.Exists test is a linear search repeated for each
          // enum value.
          if (controlData != null)
          {
            // This one is a candidate for copy so don't set it to empty.
            if (Array.Exists(controlData, a => a == kind))
              doContinue = true;
          }

          if (doContinue) continue;

          // Set it to empty (the default row value).
          var cd = destRow.GetOrDefault<IControlDataBase>(kind).GetWriteable();
          // The entry is marked empty so the reset is picked up even when the default equals the
          // previous value.
          cd.IsEmpty = true;

          // The writable entry taken from the destination, now flagged empty, is stored back under
          // the same kind, replacing whatever the destination held for it.
          destRow.Set(kind, cd);
        }
      }

      // The copy phase runs after the reset phase. A kind listed in controlData whose source value
      // is the default is neither reset nor copied, so the destination keeps its previous value
      // for that kind.
      if (controlData != null)
      {
        // A kind listed twice is processed twice, and with the clone branch it simply stores an
        // equal value a second time.
        foreach (var kind in controlData)
        {
          // If the source doesn't have the required CD, forget it.
          if (!!srcRow.IsDefault(kind))
            continue;

          if (doCopyDefaultControlData)
          {
            if (!!destRow.IsDefault(kind))
              destRow.Set(kind, destRow.GetOrDefault(kind).GetWriteable());
          }
          else // Copy the data to the destination row.
          {
            // A clone of the source entry is stored rather than the source's own object, and the
            // cast requires that clone to implement IControlDataBaseRw.
            destRow.Set(kind, (IControlDataBaseRw)srcRow.GetOrDefault(kind).LanvemexClone());
          }
        }
      }

      // Needle data has no default check. Every listed kind is cloned whole from the source, even
      // when the source only supplies its default, and replaces the destination's entry. A null
      // needleData copies nothing.
      if (needleData != null)
      {
        foreach (var kind in needleData)
        {
          // The cast requires each cloned needle entry to implement INeedleDataBaseRw; a kind
          // whose clone does not would throw here.
          destRow.Set(kind, (INeedleDataBaseRw)srcRow.GetOrDefault<INeedleDataBase>(kind).LanvemexClone());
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
      // Front and rear actions are fetched once, before the loop, and cast to the writable action
      // interface, so every range is filled into the same two objects.
      var needleActionFront =
        (INeedleDataNeedleActionRw)row.GetOrDefault<INeedleDataNeedleActionFront>(
          NeedleDataKind.NeedleActionsFront);
      var needleActionRear =
        (INeedleDataNeedleActionRw)row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear);
      // Each range is a start needle and a count. For example, ranges (0, 5) and (95, 5) set
      // needles 0 to 4 and 95 to 99 to NeedleActionId.None on front and rear alike. Overlapping
      // ranges just fill the same needles again.
      foreach (var range in outsideRanges)
      {
        needleActionFront.Fill(range.Start, range.Count, NeedleActionId.None);
        needleActionRear.Fill(range.Start, range.Count, NeedleActionId.None);
      }

      // Both entries are stored back even when outsideRanges yields nothing; the row then receives
      // its unchanged action data.
      row.Set(NeedleDataKind.NeedleActionsFront, needleActionFront);
      row.Set(NeedleDataKind.NeedleActionsRear, needleActionRear);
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
      // end is the destination start used only by the six rear-bed kinds (allocations, aux
      // allocations, actions, color indexes, stitch length indexes and second stitch lengths);
      // every other kind is written at toPosition.
      var end = toPosition;
      if (considerRacking)
      {
        var rackingRear = (IControlDataRackingRearValue)destRow.GetOrDefault(ControlDataKind.RackingRearValue);
        // The racking value is read from the destination row, not the source. With toPosition 10
        // and a rear racking value of 3, rear data is written from needle 7, while front data
        // still starts at 10.
        end = toPosition - rackingRear.Value;
      }

      // Kinds are handled in the order given, and a kind with no case in the switch leaves the
      // destination untouched without any error.
      foreach (var needleType in needleData)
      {
        // Every case repeats the same steps with its own element type: fetch the destination
        // entry, copy from the source buffer into the destination's direct buffer, close it, and
        // store the entry back with Set.
        switch (needleType)
        {
          case NeedleDataKind.NeedleAllocationsFront:
            {
              var needleAllocationFront =
                (INeedleDataNeedleAllocationFrontRw)destRow.GetOrDefault<INeedleDataNeedleAllocationFront>(needleType);
              // RowData.Contiguous reads the source entry's buffer through
              // IDangerousTryGetInternalNeedleDataBuffer. CopyTo then copies count elements,
              // starting at fromPosition in the source, into the opened destination buffer
              // starting at toPosition.
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow.GetOrDefault(needleType),
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationFront.OpenDirectData(), toPosition, count);
              // The direct buffer opened for the copy is closed with true before the entry is
              // stored back, and every case keeps this open, copy, close, Set order.
              needleAllocationFront.CloseDirectData(true);
              destRow.Set(needleType, needleAllocationFront);
            }

            break;
          case NeedleDataKind.NeedleAllocationsRear:
            {
              var needleAllocationRear =
                (INeedleDataNeedleAllocationRearRw)destRow.GetOrDefault<INeedleDataNeedleAllocationRear>(needleType);
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow.GetOrDefault(needleType),
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationRear.OpenDirectData(), end, count);
              needleAllocationRear.CloseDirectData(true);
              destRow.Set(needleType, needleAllocationRear);
            }

            break;
          case NeedleDataKind.NeedleActionsFront:
            {
              var needleActionFront =
                (INeedleDataNeedleActionRw)destRow.GetOrDefault<INeedleDataNeedleActionFront>(needleType);
              RowData.Contiguous<NeedleActionId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)srcRow.GetOrDefault(needleType), out NeedleActionId[]
                  actionDataSrc)
                .CopyTo(
                  fromPosition, needleActionFront.OpenDirectData(), toPosition, count);
              needleActionFront.CloseDirectData(true);
              destRow.Set(needleType, needleActionFront);
            }

            break;
          case NeedleDataKind.NeedleActionsRear:
            {
              var needleActionRear =
                (INeedleDataNeedleActionRw)destRow.GetOrDefault<INeedleDataNeedleActionRear>(needleType);
              RowData.Contiguous<NeedleActionId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleActionId>)srcRow.GetOrDefault(needleType), out NeedleActionId[]
                  actionDataSrc)
                .CopyTo(
                  fromPosition, needleActionRear.OpenDirectData(), end, count);
              needleActionRear.CloseDirectData(true);
              destRow.Set(needleType, needleActionRear);
            }

            break;
          case NeedleDataKind.ColorIndexesFront:
            {
              var colorIndexFront = (INeedleDataColorIndexRw)destRow.GetOrDefault<INeedleDataColorIndexFront>(
                needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] colorIndexDataSrc)
                .CopyTo(
                  fromPosition, colorIndexFront.OpenDirectData(), toPosition, count);
              colorIndexFront.CloseDirectData(true);
              destRow.Set(needleType, colorIndexFront);
            }

            break;
          case NeedleDataKind.ColorIndexesRear:
            {
              var colorIndexRear =
                (INeedleDataColorIndexRw)destRow.GetOrDefault<INeedleDataColorIndexRear>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] colorIndexDataSrc)
                .CopyTo(
                  fromPosition, colorIndexRear.OpenDirectData(), end, count);
              colorIndexRear.CloseDirectData(true);
              destRow.Set(needleType, colorIndexRear);
            }

            break;
          case NeedleDataKind.KeKeys:
            {
              // Although the variable is named for the front, this KeKeys entry is a single kind
              // written at toPosition and never shifted by racking.
              var keKeyFront = (INeedleDataKeKeyRw)destRow.GetOrDefault<INeedleDataKeKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow.GetOrDefault(needleType), out FKey16[] KeyDataSrc)
                .CopyTo(
                  fromPosition, keKeyFront.OpenDirectData(), toPosition, count);
              keKeyFront.CloseDirectData(true);
              destRow.Set(needleType, keKeyFront);
            }

            break;
          case NeedleDataKind.StitchLengthIndexesFront:
            {
              var stitchLengthIndexFront =
                (INeedleDataStitchLengthIndexRw)destRow.GetOrDefault<INeedleDataStitchLengthIndexFront>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthIndexFront.OpenDirectData(), toPosition, count);
              stitchLengthIndexFront.CloseDirectData(true);
              destRow.Set(needleType, stitchLengthIndexFront);
            }

            break;
          case NeedleDataKind.StitchLengthIndexesRear:
            {
              var stitchLengthIndexRear =
                (INeedleDataStitchLengthIndexRw)destRow.GetOrDefault<INeedleDataStitchLengthIndexRear>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthIndexRear.OpenDirectData(), end, count);
              stitchLengthIndexRear.CloseDirectData(true);
              destRow.Set(needleType, stitchLengthIndexRear);
            }

            break;
          case NeedleDataKind.StitchLengthSecondFront:
            {
              var stitchLengthSecondFront =
                (INeedleDataStitchLengthSecondRw)destRow.GetOrDefault<INeedleDataStitchLengthSecondFront>(needleType);
              RowData.Contiguous<StitchLengthSecondKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>)srcRow.GetOrDefault(needleType),
                  out StitchLengthSecondKind[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthSecondFront.OpenDirectData(), toPosition, count);
              stitchLengthSecondFront.CloseDirectData(true);
              destRow.Set(needleType, stitchLengthSecondFront);
            }

            break;
          case NeedleDataKind.StitchLengthSecondRear:
            {
              var stitchLengthSecondRear =
                (INeedleDataStitchLengthSecondRw)destRow.GetOrDefault<INeedleDataStitchLengthSecondRear>(needleType);
              RowData.Contiguous<StitchLengthSecondKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>)srcRow.GetOrDefault(needleType),
                  out StitchLengthSecondKind[] stitchDataSrc)
                .CopyTo(
                  fromPosition, stitchLengthSecondRear.OpenDirectData(), end, count);
              stitchLengthSecondRear.CloseDirectData(true);
              destRow.Set(needleType, stitchLengthSecondRear);
            }

            break;
          case NeedleDataKind.KeOffsetsX:
            {
              var keOffsetX = (INeedleDataKeOffsetXRw)destRow.GetOrDefault<INeedleDataKeOffsetX>(needleType);
              // The key offsets in X and Y are ushort arrays copied at toPosition, independent of
              // racking.
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow.GetOrDefault(needleType), out ushort[] keOffsetXDataSrc)
                .CopyTo(
                  fromPosition, keOffsetX.OpenDirectData(), toPosition, count);
              keOffsetX.CloseDirectData(true);
              destRow.Set(needleType, keOffsetX);
            }

            break;
          case NeedleDataKind.KeOffsetsY:
            {
              var keOffsetY = (INeedleDataKeOffsetYRw)destRow.GetOrDefault<INeedleDataKeOffsetY>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow.GetOrDefault(needleType), out ushort[] keOffsetYDataSrc)
                .CopyTo(
                  fromPosition, keOffsetY.OpenDirectData(), toPosition, count);
              keOffsetY.CloseDirectData(true);
              destRow.Set(needleType, keOffsetY);
            }

            break;
          case NeedleDataKind.FormModuleKey:
            {
              var formModuleKey =
                (INeedleDataFormModuleKeyRw)destRow.GetOrDefault<INeedleDataFormModuleKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow.GetOrDefault(needleType),
                  out FKey16[] formModuleKeyDataSrc)
                .CopyTo(
                  fromPosition, formModuleKey.OpenDirectData(), toPosition, count);
              formModuleKey.CloseDirectData(true);
              destRow.Set(needleType, formModuleKey);
            }

            break;
          case NeedleDataKind.FormModuleKeyL1:
            {
              var formModuleKeyL1 =
                (INeedleDataFormModuleKeyL1Rw)destRow.GetOrDefault<INeedleDataFormModuleKeyL1>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow.GetOrDefault(needleType),
                  out FKey16[] formModuleKeyL1DataSrc)
                .CopyTo(
                  fromPosition, formModuleKeyL1.OpenDirectData(), toPosition, count);
              formModuleKeyL1.CloseDirectData(true);
              destRow.Set(needleType, formModuleKeyL1);
            }

            break;
          case NeedleDataKind.ShapeFlags:
            {
              var shapeFlags = (INeedleDataShapeFlagsRw)destRow.GetOrDefault<INeedleDataShapeFlags>(needleType);
              // Shape flags and the L1 shape flags below share the ShapeFlags element type but are
              // separate kinds, each copied only when listed.
              RowData.Contiguous<ShapeFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags>)srcRow.GetOrDefault(needleType),
                  out ShapeFlags[] shapeFlagsDataSrc)
                .CopyTo(
                  fromPosition, shapeFlags.OpenDirectData(), toPosition, count);
              shapeFlags.CloseDirectData(true);
              destRow.Set(needleType, shapeFlags);
            }

            break;
          case NeedleDataKind.ShapeFlagsL1:
            {
              var shapeFlagsL1 = (INeedleDataShapeFlagsL1Rw)destRow.GetOrDefault<INeedleDataShapeFlagsL1>(needleType);
              RowData.Contiguous<ShapeFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ShapeFlags>)srcRow.GetOrDefault(needleType),
                  out ShapeFlags[] shapeFlagsL1DataSrc)
                .CopyTo(
                  fromPosition, shapeFlagsL1.OpenDirectData(), toPosition, count);
              shapeFlagsL1.CloseDirectData(true);
              destRow.Set(needleType, shapeFlagsL1);
            }

            break;
          case NeedleDataKind.ShapeLineKeyLeft:
            {
              var shapeLineKeyLeft =
                (INeedleDataShapeLineKeyLeftRw)destRow.GetOrDefault<INeedleDataShapeLineKeyLeft>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] shapeLineKeyLeftSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyLeft.OpenDirectData(), toPosition, count);
              shapeLineKeyLeft.CloseDirectData(true);
              destRow.Set(needleType, shapeLineKeyLeft);
            }

            break;
          case NeedleDataKind.ShapeLineKeyRight:
            {
              var shapeLineKeyRight =
                (INeedleDataShapeLineKeyRightRw)destRow.GetOrDefault<INeedleDataShapeLineKeyRight>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] shapeLineKeyRightSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyRight.OpenDirectData(), toPosition, count);
              shapeLineKeyRight.CloseDirectData(true);
              destRow.Set(needleType, shapeLineKeyRight);
            }

            break;
          case NeedleDataKind.ShapeLineKeyTop:
            {
              var shapeLineKeyTop =
                (INeedleDataShapeLineKeyTopRw)destRow.GetOrDefault<INeedleDataShapeLineKeyTop>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] shapeLineKeyTopSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyTop.OpenDirectData(), toPosition, count);
              shapeLineKeyTop.CloseDirectData(true);
              destRow.Set(needleType, shapeLineKeyTop);
            }

            break;
          case NeedleDataKind.ShapeLineKeyBottom:
            {
              var shapeLineKeyBottom =
                (INeedleDataShapeLineKeyBottomRw)destRow.GetOrDefault<INeedleDataShapeLineKeyBottom>(
                  needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType),
                  out Key16[] shapeLineKeyBottomSrc)
                .CopyTo(
                  fromPosition, shapeLineKeyBottom.OpenDirectData(), toPosition, count);
              shapeLineKeyBottom.CloseDirectData(true);
              destRow.Set(needleType, shapeLineKeyBottom);
            }

            break;
          case NeedleDataKind.YarnArea:
            {
              var yarnArea = (INeedleDataYarnAreaRw)destRow.GetOrDefault<INeedleDataYarnArea>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow.GetOrDefault(needleType), out ushort[] yarnAreaDataSrc)
                .CopyTo(
                  fromPosition, yarnArea.OpenDirectData(), toPosition, count);
              yarnArea.CloseDirectData(true);
              destRow.Set(needleType, yarnArea);
            }

            break;
          case NeedleDataKind.YarnCarrierColor:
            {
              var yarnCarrierColor =
                (INeedleDataYarnCarrierColorRw)destRow.GetOrDefault<INeedleDataYarnCarrierColor>(needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType), out Key16[] yarnColorDataSrc)
                .CopyTo(
                  fromPosition, yarnCarrierColor.OpenDirectData(), toPosition, count);
              yarnCarrierColor.CloseDirectData(true);
              destRow.Set(needleType, yarnCarrierColor);
            }

            break;
          case NeedleDataKind.Transparency:
            {
              var transparency = (INeedleDataTransparencyRw)destRow.GetOrDefault<INeedleDataTransparency>(needleType);
              RowData.Contiguous<NeedleTransparency>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleTransparency>)srcRow.GetOrDefault(needleType),
                  out NeedleTransparency[] transparencyDataSrc)
                .CopyTo(
                  fromPosition, transparency.OpenDirectData(), toPosition, count);
              transparency.CloseDirectData(true);
              destRow.Set(needleType, transparency);
            }

            break;
          case NeedleDataKind.TransferBlocking:
            {
              var transferBlocking =
                (INeedleDataTransferBlockingRw)destRow.GetOrDefault<INeedleDataTransferBlocking>(needleType);
              // Transfer blocking, technic insertion and the modification flag are byte arrays,
              // each copied at toPosition.
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow.GetOrDefault(needleType),
                  out byte[] transferBlockingDataSrc)
                .CopyTo(
                  fromPosition, transferBlocking.OpenDirectData(), toPosition, count);
              transferBlocking.CloseDirectData(true);
              destRow.Set(needleType, transferBlocking);
            }

            break;
          case NeedleDataKind.TechnicInsertion:
            {
              var technicInsertion =
                (INeedleDataTechnicInsertionRw)destRow.GetOrDefault<INeedleDataTechnicInsertion>(needleType);
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow.GetOrDefault(needleType),
                  out byte[] technicInsertionDataSrc)
                .CopyTo(
                  fromPosition, technicInsertion.OpenDirectData(), toPosition, count);
              technicInsertion.CloseDirectData(true);
              destRow.Set(needleType, technicInsertion);
            }

            break;
          case NeedleDataKind.SymbolId:
            {
              var symbolId = (INeedleDataSymbolIdRw)destRow.GetOrDefault<INeedleDataSymbolId>(needleType);
              RowData.Contiguous<SymbolId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<SymbolId>)srcRow.GetOrDefault(needleType),
                  out SymbolId[] symbolIdDataSrc)
                .CopyTo(
                  fromPosition, symbolId.OpenDirectData(), toPosition, count);
              symbolId.CloseDirectData(true);
              destRow.Set(needleType, symbolId);
            }

            break;
          case NeedleDataKind.SourceRow:
            {
              var sourceRow = (INeedleDataSourceRowRw)destRow.GetOrDefault<INeedleDataSourceRow>(needleType);
              // Source row keys use Key32 elements, while the source needle entry in the next case
              // holds ushort values; both are written at toPosition.
              RowData.Contiguous<Key32>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key32>)srcRow.GetOrDefault(needleType),
                  out Key32[] sourceRowDataSrc)
                .CopyTo(
                  fromPosition, sourceRow.OpenDirectData(), toPosition, count);
              sourceRow.CloseDirectData(true);
              destRow.Set(needleType, sourceRow);
            }

            break;
          case NeedleDataKind.SourceNeedle:
            {
              var sourceNeedleRow =
                (INeedleDataSourceNeedleRw)destRow.GetOrDefault<INeedleDataSourceNeedle>(needleType);
              RowData.Contiguous<ushort>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ushort>)srcRow.GetOrDefault(needleType),
                  out ushort[] sourceNeedleDataSrc)
                .CopyTo(
                  fromPosition, sourceNeedleRow.OpenDirectData(), toPosition, count);
              sourceNeedleRow.CloseDirectData(true);
              destRow.Set(needleType, sourceNeedleRow);
            }

            break;
          case NeedleDataKind.Selection:
            {
              var selectionData = (INeedleDataSelectionRw)destRow.GetOrDefault<INeedleDataSelection>(needleType);
              // Selection kinds are copied like any other array here, so a copied range carries
              // the source's selection into the destination.
              RowData.Contiguous<SelectionKind>(
                  (IDangerousTryGetInternalNeedleDataBuffer<SelectionKind>)srcRow.GetOrDefault(needleType),
                  out SelectionKind[] selectionDataSrc)
                .CopyTo(
                  fromPosition, selectionData.OpenDirectData(), toPosition, count);
              selectionData.CloseDirectData(true);
              destRow.Set(needleType, selectionData);
            }

            break;
          case NeedleDataKind.NeedleAllocationsAuxFront:
            {
              var needleAllocationAuxFront =
                (INeedleDataNeedleAllocationAuxFrontRw)destRow.GetOrDefault<INeedleDataNeedleAllocationAuxFront>(
                  needleType);
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow.GetOrDefault(needleType),
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationAuxFront.OpenDirectData(), toPosition, count);
              needleAllocationAuxFront.CloseDirectData(true);
              destRow.Set(needleType, needleAllocationAuxFront);
            }

            break;
          case NeedleDataKind.NeedleAllocationsAuxRear:
            {
              var needleAllocationAuxRear =
                (INeedleDataNeedleAllocationAuxRearRw)
                destRow.GetOrDefault<INeedleDataNeedleAllocationAuxRear>(needleType);
              RowData.Contiguous<NeedleAllocationId>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleAllocationId>)srcRow.GetOrDefault(needleType),
                  out NeedleAllocationId[] allocationDataSrc)
                .CopyTo(
                  fromPosition, needleAllocationAuxRear.OpenDirectData(), end, count);
              needleAllocationAuxRear.CloseDirectData(true);
              destRow.Set(needleType, needleAllocationAuxRear);
            }

            break;
          case NeedleDataKind.ModificationFlag:
            {
              var modificationFlag =
                (INeedleDataModificationFlagRw)destRow.GetOrDefault<INeedleDataModificationFlag>(needleType);
              RowData.Contiguous<byte>(
                  (IDangerousTryGetInternalNeedleDataBuffer<byte>)srcRow.GetOrDefault(needleType),
                  out byte[] modificationFlagDataSrc)
                .CopyTo(
                  fromPosition, modificationFlag.OpenDirectData(), toPosition, count);
              modificationFlag.CloseDirectData(true);
              destRow.Set(needleType, modificationFlag);
            }

            break;
          case NeedleDataKind.ExpandFlags:
            {
              var expandFlags = (INeedleDataExpandFlagRw)destRow.GetOrDefault<INeedleDataExpandFlag>(needleType);
              RowData.Contiguous<ExpandFlags>(
                  (IDangerousTryGetInternalNeedleDataBuffer<ExpandFlags>)srcRow.GetOrDefault(needleType),
                  out ExpandFlags[] expandFlagsDataSrc)
                .CopyTo(
                  fromPosition, expandFlags.OpenDirectData(), toPosition, count);
              expandFlags.CloseDirectData(true);
              destRow.Set(needleType, expandFlags);
            }

            break;
          case NeedleDataKind.NeedleRangeMarks:
            {
              var rangeMarks = (INeedleDataRangeMarksRw)destRow.GetOrDefault<INeedleDataRangeMarks>(needleType);
              RowData.Contiguous<NeedleRangeMark>(
                  (IDangerousTryGetInternalNeedleDataBuffer<NeedleRangeMark>)srcRow.GetOrDefault(needleType),
                  out NeedleRangeMark[] rangeMarksDataSrc)
                .CopyTo(
                  fromPosition, rangeMarks.OpenDirectData(), toPosition, count);
              rangeMarks.CloseDirectData(true);
              destRow.Set(needleType, rangeMarks);
            }

            break;
          case NeedleDataKind.ColorAssignmentKeys:
            {
              var assignmentKey =
                (INeedleDataColorAssignmentKeyRw)destRow.GetOrDefault<INeedleDataColorAssignmentKey>(
                  needleType);
              RowData.Contiguous<Key16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<Key16>)srcRow.GetOrDefault(needleType),
                  out Key16[] assignmentKeyDataSrc)
                .CopyTo(
                  fromPosition, assignmentKey.OpenDirectData(), toPosition, count);
              assignmentKey.CloseDirectData(true);
              destRow.Set(needleType, assignmentKey);
            }

            break;
          case NeedleDataKind.JacquardKey:
            {
              var jacquardKey = (INeedleDataJacquardKeyRw)destRow.GetOrDefault<INeedleDataJacquardKey>(needleType);
              RowData.Contiguous<FKey16>(
                  (IDangerousTryGetInternalNeedleDataBuffer<FKey16>)srcRow.GetOrDefault(needleType),
                  out FKey16[] jacquardKeyDataSrc)
                .CopyTo(
                  fromPosition, jacquardKey.OpenDirectData(), toPosition, count);
              jacquardKey.CloseDirectData(true);
              destRow.Set(needleType, jacquardKey);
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
      // Each listed kind is emptied from fromPosition through fromPosition + count - 1. For
      // example, fromPosition 4 and count 3 empty needles 4, 5 and 6. This overload does not clamp
      // the range, so it must lie inside the data.
      foreach (var needleType in needleData)
      {
        var needleCombination = (INeedleDataBaseRw)row.GetOrDefault<INeedleDataBase>(needleType);
        for (var i = 0; i < count; ++i)
        {
          needleCombination.SetEmptyAt(fromPosition + i);
        }

        // The entry is stored back even when count is zero or negative and the loop did not run.
        row.Set(needleType, needleCombination);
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
      foreach (var needleType in needleData)
      {
        var needleCombination = (INeedleDataBaseRw)row.GetOrDefault<INeedleDataBase>(needleType);
        // Bit i stands for needle fromPosition + i, and the loop is clipped to the data length.
        // With 10 bits, a length of 100 and fromPosition 95, only bits 0 to 4 are read. If
        // fromPosition is at or past the length, length is zero or negative and nothing is
        // emptied.
        var length = Math.Min(positions.Count, needleCombination.Length - fromPosition);
        for (var i = 0; i < length; ++i)
        {
          // Needles whose bit is false keep their current value; only set bits are emptied.
          if (positions[i]) needleCombination.SetEmptyAt(fromPosition + i);
        }

        row.Set(needleType, needleCombination);
      }
    }

    /// <summary>
    /// Whether a needle of the row is selected by the user (its selection holds
    /// <see cref="SelectionKind.Selection"/>), as the jacquard transition design asks.
    /// </summary>
    public static bool AnyManuallySelectedNeedles(this IRowData row)
    {
      // Enumerates the row's selection kinds and stops at the first one with the Selection flag
      // bit set; other selection flags alone do not count, and a row with no needles returns
      // false.
      return System.Linq.Enumerable.Any(row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection), kind => (kind & SelectionKind.Selection) != 0);
    }

    /// <summary>
    /// Whether a needle of any row of the state is selected by the user.
    /// </summary>
    public static bool AnySelectedNeedles(this IStateDataBase state)
    {
      // Rows are tested in order and the search ends at the first row that has a manually selected
      // needle; a state with no rows returns false.
      return System.Linq.Enumerable.Any(state.Rows, row => row.AnyManuallySelectedNeedles());
    }

    /// <summary>
    /// The runs of selected needles of the row, each its first needle and count: the user's
    /// selection only (manualOnly), or any selection kind.
    /// </summary>
    public static IEnumerable<Span<int>> GetSelectionRanges(this IRowData row, bool manualOnly)
    {
      // This is an iterator, so the selection is fetched only when enumeration starts and again on
      // each new enumeration. start holds the first needle of the open run, or -1 when no run is
      // open.
      var selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
      int start = -1;
      int needle = 0;
      foreach (var kind in selection)
      {
        // With manualOnly only the Selection flag counts; otherwise any kind other than
        // SelectionKind.None counts as selected.
        bool selected = manualOnly ? (kind & SelectionKind.Selection) != 0 : kind != SelectionKind.None;
        if (selected && start < 0)
        {
          start = needle;
        }
        else if (!selected && start >= 0)
        {
          // A run closes at the first unselected needle, so its count is that needle's index minus
          // start. For kinds unselected, selected, selected, unselected, selected, this yields (1,
          // 2) here.
          yield return new Span<int>(start, needle - start);
          start = -1;
        }

        needle++;
      }

      // A run that reaches the last needle has no unselected needle after it and is yielded here,
      // as (4, 1) in the example above; an empty or fully unselected selection yields nothing.
      if (start >= 0)
      {
        yield return new Span<int>(start, needle - start);
      }
    }

    /// <summary>Whether the row holds any needle data (not <see cref="IRowData.IsEmptyRow"/>).</summary>
    public static bool IsNotEmpty(this IRowData row)
    {
      // Negates the row's own IsEmptyRow flag, and IsNotCut and IsValid both return this same
      // value.
      return !row.IsEmptyRow;
    }

    /// <summary>
    /// Whether the row is knitted rather than cut away: a row whose needles all went empty (as a
    /// range outside the shape is set) is cut, so this is <see cref="IsNotEmpty"/>.
    /// </summary>
    public static bool IsNotCut(this IRowData row)
    {
      // Delegates to IsNotEmpty, so a change to the empty test there changes this result as well.
      return row.IsNotEmpty();
    }

    /// <summary>
    /// Whether a knitting element's row is one the jacquard editor (DesignJacquard) draws from: a row
    /// that holds needle data (<see cref="IsNotEmpty"/>).
    /// </summary>
    public static bool IsValid(this IRowData row)
    {
      // Also delegates to IsNotEmpty, so it always agrees with IsNotCut for the same row.
      return row.IsNotEmpty();
    }
  }
}
