/*
 * Declares a knitting element selector controller. Callers narrow the choices through the allowed
 * type and sub-type lists and the empty-entry and automatic flags. They position it by folder id,
 * root id, path and last database folder. They read the result through SelectedKnittingElement or
 * KeyOrId. LoadFolder is the explicit folder load call.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("E532B9C1-9E92-4851-9A4B-86FDFCD3B14F")]
    public interface IKnittingElementSelectorController : ICleanup
    {
        IList<KnittingElementTypes> AllowedKnittingElementTypes { get; set; }

        IList<KnittingElementSubTypes> AllowedKnittingElementSubTypes { get; set; }

        bool CanAddM1Folder { get; set; }

        bool IsKnittingElementFromDataBase { get; }

        /// <summary>
        /// Nullable struct, so the absence of a selection is represented as null.
        /// </summary>
        UnionKeyOrId? KeyOrId { get; set; }

        Guid LastDataBaseFolder { get; set; }

        bool ShowEmptyEntry { get; set; }

        FrameworkElement View { get; }

        Guid VisibleRootId { get; set; }

        Guid FolderId { get; set; }

        IKnittingElementSelectionItemViewModel SelectedKnittingElement { get; }

        bool IsAutomaticAllowed { get; set; }

        bool DoFilterLocalKnittingElementsByUsed { get; set; }

        string CurrentFolderPath { get; set; }

        bool IsBreadcrumbVisible { get; set; }

        /// <summary>
        /// The payload is a nullable UnionKeyOrId as well, so handlers have to accept null.
        /// </summary>
        event EventHandler<UnionKeyOrId?> SelectionChanged;

        void LoadFolder();
    }
}
