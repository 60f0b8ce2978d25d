/*
 * Builds a fixed list of needle-action choices, one item per toolbar command. Each item pairs a
 * translation command ID, an icon resource name and a NeedleActionIds value holding one action ID
 * for the Front slot and one for the Rear slot. The constructor creates the collection and adds
 * each item in turn, so the list order is the order of the Add calls. CreateNewItem produces no
 * item. SetBaseInformation gives the repository as a whole its translated display name and icon.
 */
using System.ComponentModel;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of INeedleActionItemViewModel entries whose values are NeedleActionIds pairs,
    /// also exposed as INeedleActionViewModel.
    /// </summary>
    public class NeedleActionViewModel : StaticRepository<INeedleActionItemViewModel, NeedleActionIds>, INeedleActionViewModel
    {
        /// <summary>
        /// Every new instance builds its own collection and its own item objects, so two
        /// NeedleActionViewModel instances share no items.
        /// </summary>
        public NeedleActionViewModel()
        {
            // The collection is assigned before the first Add because every Add below goes through
            // InternalItems.
            InternalItems =
                new UI.AsyncObservableCollection<INeedleActionItemViewModel>();
            // Each item takes three arguments in this order: the command ID used for its text, the
            // icon resource name, and the action pair. This entry puts FrontTransfer on the Front
            // slot and RearTransfer on the Rear slot.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontStitchTransferToolwinButton,
                "FrontStitchTransferToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTransfer,
                    Rear = NeedleActionId.RearTransfer
                }));
            // This entry mirrors the one above, with the two IDs swapping slots. The slot, not the
            // prefix of the ID name, marks which side an action is on.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearStitchTransferToolwinButton,
                "RearStitchTransferToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontTransfer
                }));

            // In this tuck-transfer pair, FrontTransferredTuck sits in the Front slot here and
            // moves to the Rear slot in the next entry. Both entries have RearTransfer on the
            // opposite slot.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontTuckTransferToolwinButton,
                "FrontTuckTransferToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTransferredTuck,
                    Rear = NeedleActionId.RearTransfer
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearTuckTransferToolwinButton,
                "RearTuckTransferToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontTransferredTuck
                }));

            // The two float-transfer entries are not swaps of each other. To-front has
            // RearTransfer on Front and FrontFloat on Rear. To-rear has RearFloat on Front and
            // RearTransfer on Rear.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FloatTransferToFront,
                "FloatTransferToFrontToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontFloat
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FloatTransferToRear,
                "FloatTransferToRearToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearFloat,
                    Rear = NeedleActionId.RearTransfer
                }));

            // The plain float entry uses RearTransfer on both slots. This is the same value that
            // the one-sided stitch, tuck and transfer entries put on their idle side.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FloatToolwinButton,
                "FloatToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.RearTransfer
                }));

            // For single-side stitch, FrontStitch goes on the Front slot. The rear variant in the
            // next entry carries the same FrontStitch ID on the Rear slot, with RearTransfer
            // opposite.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontStitchToolwinButton,
                "FrontStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontStitch,
                    Rear = NeedleActionId.RearTransfer
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearStitchToolwinButton,
                "RearStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontStitch
                }));

            // The tuck pair follows the same pattern: FrontTuck is on the Front slot here and on
            // the Rear slot in the next entry, with RearTransfer opposite in both.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontTuckToolwinButton,
                "FrontTuckToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTuck,
                    Rear = NeedleActionId.RearTransfer
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearTuckToolwinButton,
                "RearTuckToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontTuck
                }));

            // Both slots hold FrontStitch, so one ID serves both sides. The following both-sided
            // entries likewise name their action by slot, not by ID prefix.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontRearStitchToolwinButton,
                "FrontRearStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontStitch,
                    Rear = NeedleActionId.FrontStitch
                }));

            // This is a mixed two-sided entry, with Front = FrontStitch and Rear = FrontTuck. The
            // next entry swaps them to Front = FrontTuck and Rear = FrontStitch.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontStitchRearTuckToolwinButton,
                "FrontStitchRearTuckToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontStitch,
                    Rear = NeedleActionId.FrontTuck
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontTuckRearStitchToolwinButton,
                "FrontTuckRearStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTuck,
                    Rear = NeedleActionId.FrontStitch
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontRearTuckToolwinButton,
                "FrontRearTuckToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTuck,
                    Rear = NeedleActionId.FrontTuck
                }));

            // Cast-off, sink, split and hold entries fill their idle slot with RearMiss rather
            // than RearTransfer. The idle value therefore depends on the group an entry belongs
            // to.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontCastoffToolwinButton,
                "FrontCastoffToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontCastOff,
                    Rear = NeedleActionId.RearMiss
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearCastoffToolwinButton,
                "RearCastoffToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontCastOff
                }));

            // Both slots hold FrontCastOff, in the same way that the two-sided stitch and tuck
            // entries reuse one ID.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontRearCastoffToolwinButton,
                "FrontRearCastoffToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontCastOff,
                    Rear = NeedleActionId.FrontCastOff
                }));

            // In this mixed cast-off/sink pair, FrontCastOff is on Front and FrontSink on Rear,
            // and the next entry swaps them.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontCastoffRearSinkToolwinButton,
                "FrontCastoffRearSinkToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontCastOff,
                    Rear = NeedleActionId.FrontSink
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontSinkRearCastoffToolwinButton,
                "FrontSinkRearCastoffToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontSink,
                    Rear = NeedleActionId.FrontCastOff
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontSinkToolwinButton,
                "FrontSinkToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontSink,
                    Rear = NeedleActionId.RearMiss
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearSinkToolwinButton,
                "RearSinkToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontSink
                }));

            // Both slots hold FrontSink, closing the sink group.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontRearSinkToolwinButton,
                "FrontRearSinkToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontSink,
                    Rear = NeedleActionId.FrontSink
                }));

            // Each of these two entries puts FrontFcfbStitch on one slot and RearMiss on the
            // other, rather than a stitch ID and a tuck ID. The next entry moves FrontFcfbStitch
            // to the Rear slot.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontStitchRearTuckTransToolwinButton,
                "FrontStitchRearTuckTransToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontFcfbStitch,
                    Rear = NeedleActionId.RearMiss
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontTuckRearStitchTransToolwinButton,
                "FrontTuckRearStitchTransToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontFcfbStitch
                }));

            // The split-stitch entries use the RearStitch ID: front-split puts it on the Front
            // slot and rear-split on the Rear slot, each with RearMiss on the other.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.FrontSplitStitchToolwinButton,
                "FrontSplitStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearStitch,
                    Rear = NeedleActionId.RearMiss
                }));

            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.RearSplitStitchToolwinButton,
                "RearSplitStitchToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.RearStitch
                }));
            // Hold entries come in plain and Option variants, FrontHold and FrontHoldOption. Each
            // has a to-front partner that moves the same ID to the Rear slot, always with RearMiss
            // opposite.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToRearToolwinButton,
                "TransferToRearToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontHold,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToRearOption,
                "TransferToRearOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontHoldOption,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToFrontToolwinButton,
                "TransferToFrontToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontHold
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToFrontOption,
                "TransferToFrontOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontHoldOption
                }));
            // OutShaping is applied to both slots.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.OutShapeToolwinButton,
                "OutShapeToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.OutShaping,
                    Rear = NeedleActionId.OutShaping
                }));
            // ClearMaterialType is placed on both slots.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransparentToolwinButton,
                "TransparentToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.ClearMaterialType,
                    Rear = NeedleActionId.ClearMaterialType
                }));
            // Delete puts RearMiss on both slots. This is the same value that the one-sided
            // cast-off, sink and hold entries use for their idle side.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.DeleteNeedleAction,
                "DeleteNeedleAction16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.RearMiss
                }));
            // The stitch-with-transfer entries pair FrontFcfbFloatStitch with RearTransfer, and
            // the next entry swaps the slots.
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.StitchWithTransferToRearToolwinButton,
                "StitchWithTransferToRearToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontFcfbFloatStitch,
                    Rear = NeedleActionId.RearTransfer
                }));
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.StitchWithTransferToFrontToolwinButton,
                "StitchWithTransferToFrontToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.FrontFcfbFloatStitch
                }));
            // The stitch-stitch and stitch-tuck to-rear variants keep FrontFcfbFloatStitch on
            // Front and put FrontStitch or FrontTuck on Rear. Their to-front partners use
            // FrontTransfer or FrontTransferredTuck on Front instead, so they are not slot swaps.
            InternalItems.Add(
                new NeedleActionItemViewModel(TranslationCommandIds.StitchStitchWithTransferToRearToolwinButton,
                    "StitchStichWithTransferToRearToolwinButton16 ", new NeedleActionIds()
                    {
                        Front = NeedleActionId.FrontFcfbFloatStitch,
                        Rear = NeedleActionId.FrontStitch
                    }));
            InternalItems.Add(
                new NeedleActionItemViewModel(TranslationCommandIds.StitchStitchWithTransferToFrontToolwinButton,
                    "StitchStichWithTransferToFrontToolwinButton16", new NeedleActionIds()
                    {
                        Front = NeedleActionId.FrontTransfer,
                        Rear = NeedleActionId.FrontStitch
                    }));
            // Front = FrontFcfbFloatStitch and Rear = FrontTuck. Its partner below has Front =
            // FrontTransferredTuck and Rear = FrontStitch.
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.StitchTuckWithTransferToRearToolwinButton,
                "StitchTuckWithTransferToRearToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontFcfbFloatStitch,
                    Rear = NeedleActionId.FrontTuck
                }));
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.TuckStitchWithTransferToFrontToolwinButton,
                "TuckStitchWithTransferToFrontToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontTransferredTuck,
                    Rear = NeedleActionId.FrontStitch
                }));
            // Inlay entries put RearInlayTransfer or RearInlayCastoff on one slot and RearTransfer
            // on the other. Each to-rear/to-front or front/rear pair swaps the two slots.
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.InlayTransferToRearWithFloatToolwinButton,
                "InlayTransferToRearWithFloatToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearInlayTransfer,
                    Rear = NeedleActionId.RearTransfer
                }));
            InternalItems.Add(new NeedleActionItemViewModel(
                TranslationCommandIds.InlayTransferToFrontWithFloatToolwinButton,
                "InlayTransferToFrontWithFloatToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearTransfer,
                    Rear = NeedleActionId.RearInlayTransfer
                }));
            // The inlay cast-off pair follows the same layout, with RearInlayCastoff in place of
            // RearInlayTransfer.
            InternalItems.Add(
                new NeedleActionItemViewModel(TranslationCommandIds.InlayCastoffFrontWithFloatToolwinButton,
                    "InlayCastoffFrontWithFloatToolwinButton16", new NeedleActionIds()
                    {
                        Front = NeedleActionId.RearInlayCastoff,
                        Rear = NeedleActionId.RearTransfer
                    }));
            InternalItems.Add(
                new NeedleActionItemViewModel(TranslationCommandIds.InlayCastoffRearWithFloatToolwinButton,
                    "InlayCastoffRearWithFloatToolwinButton16", new NeedleActionIds()
                    {
                        Front = NeedleActionId.RearTransfer,
                        Rear = NeedleActionId.RearInlayCastoff
                    }));
            // From-rear add entries put FrontHoldAdd or FrontHoldAddOption on Front. To-rear add
            // entries put RearHoldAdd or RearHoldAddOption there. Each from-front or to-front
            // partner moves the same ID to Rear, and all eight have RearMiss opposite.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferFromRearAdd,
                "TransferFromRearAddToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontHoldAdd,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferFromRearAddOption,
                "TransferFromRearAddOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.FrontHoldAddOption,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferFromFrontAdd,
                "TransferFromFrontAddToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontHoldAdd
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferFromFrontAddOption,
                "TransferFromFrontAddOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.FrontHoldAddOption
                }));
            // The to-rear and to-front add entries use the RearHoldAdd IDs, where the from-rear
            // and from-front ones above use the FrontHoldAdd IDs.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToRearAdd,
                "TransferToRearAddToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearHoldAdd,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToRearAddOption,
                "TransferToRearAddOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearHoldAddOption,
                    Rear = NeedleActionId.RearMiss
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToFrontAdd,
                "TransferToFrontAddToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.RearHoldAdd
                }));
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.TransferToFrontAddOption,
                "TransferToFrontAddOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.RearMiss,
                    Rear = NeedleActionId.RearHoldAddOption
                }));

            // The last entry is one-sided: CollectLayerOption on the Front slot and RearMiss on
            // Rear, with no Rear-slot counterpart in the list.
            InternalItems.Add(new NeedleActionItemViewModel(TranslationCommandIds.CollectLayerOptionToolwinButton,
                "CollectLayerOptionToolwinButton16", new NeedleActionIds()
                {
                    Front = NeedleActionId.CollectLayerOption,
                    Rear = NeedleActionId.RearMiss
                }));
        }

        /// <summary>
        /// Returns null for any value, so no item comes from this path. This class fills its list
        /// directly in the constructor instead.
        /// </summary>
        internal override INeedleActionItemViewModel CreateNewItem(NeedleActionIds value)
        {
            return null;
        }

        /// <summary>
        /// Sets the repository's own text and icon. DisplayName is looked up in the translation
        /// table under the NeedleAction_NeedleDataFindReplaceDialog key and converted with
        /// ToString. The icon reuses the front-stitch entry's resource name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName =
                Lanvemex.Translation.TranslationManager.Translation[TranslationStringKeys.NeedleAction_NeedleDataFindReplaceDialog].ToString();
            IconResource = "FrontStitchToolwinButton16";
        }
    }
}
