/*
 * Represents one entry of a knitting-element combo box. It wraps an element view model and lets
 * the user pick a knitting technology and a mirror kind for that element; null on either means the
 * automatic choice. The technology list is built from the element, and the mirror-kind list is
 * built from the selected technology; both are rebuilt on every read. While a key is set, changing
 * technology or mirror kind through its property rebuilds KeyOrId, whose setter notifies bindings
 * and raises KeyOrIdChanged. UpdateDefault and UpdateKeyOrId write the fields directly and only
 * refresh bindings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The debugger shows the entry's Type and the wrapped element's Name.
    /// </summary>
    [DebuggerDisplay("Element Type = {" + nameof(Type) + "} Name ={" + nameof(KnittingElementItemViewModel) + "." + nameof(KnittingElementItemViewModel.Name) + "}")]
    public class KnittingElementSelectionItemViewModel : BindingBase, IKnittingElementSelectionItemViewModel
    {
        // Fields...
        private readonly bool isAutomaticAllowed;
        /// <summary>
        /// Entries start visible; IsVisible notifies only on a real change.
        /// </summary>
        private bool isVisible = true;
        /// <summary>
        /// Supplies the configuration and the change-directory command; Cleanup sets it to null.
        /// </summary>
        private NewKnittingElementComboBoxHelper knittingElementComboBoxHelper;
        private IKnittingElementItemViewModel knittingElementItemViewModel;
        private Data.PatternData.KnittingTechnology? knittingTechnology; // null = automatic
        private MirrorKind? mirrorKind; // null = automatic
        /// <summary>
        /// Stays null until an element is assigned or UpdateKeyOrId sets it; it is rebuilt when
        /// technology or mirror kind change while it has a value.
        /// </summary>
        private UnionKeyOrId? keyOrId;

        /// <summary>
        /// Item of type KnittingElement bound to an existing knitting element; automatic choices are
        /// offered only when isAutomaticAllowed is true.
        /// </summary>
        public KnittingElementSelectionItemViewModel(NewKnittingElementComboBoxHelper knittingElementComboBoxHelper,
            IKnittingElementItemViewModel knittingElementItem, bool isAutomaticAllowed) : this(
            knittingElementComboBoxHelper)
        {
            // Type is set before KnittingElementItemViewModel so its setter sees KnittingElement and
            // copies the item's key into KeyOrId.
            Type = KnittingElementSelectionItemType.KnittingElement;
            KnittingElementItemViewModel = knittingElementItem;
            // Must be set before the two selections below, because the item lists read it to
            // decide whether an automatic entry is offered.
            this.isAutomaticAllowed = isAutomaticAllowed;
            // Picks the first offered technology. When an automatic entry leads the list, the
            // getter already returns it for a null technology, so the setter returns early and the
            // choice stays automatic; otherwise the first concrete technology is stored. With no
            // items, both sides are null and nothing changes.
            SelectedKnittingTechnologyItemViewModel = KnittingTechnologyItems.FirstOrDefault();
            // Runs after the technology choice because the mirror-kind list is built for the
            // selected technology.
            SelectedMirrorKindItemViewModel = MirrorKindItems.FirstOrDefault();
        }

        /// <summary>
        /// The artifical constructor for new element
        /// </summary>
        /// <param name="knittingElementComboBoxHelper"></param>
        public KnittingElementSelectionItemViewModel(NewKnittingElementComboBoxHelper knittingElementComboBoxHelper)
        {
            // Only the helper is kept; Type, element and KeyOrId stay at their defaults until the
            // caller sets them.
            this.knittingElementComboBoxHelper = knittingElementComboBoxHelper;
        }

        public IEnumerable<IKnittingElementSubTypesItemViewModel> AllowedKnittingElementSubTypes { get; set; }
        public IEnumerable<IKnittingElementTypesItemViewModel> AllowedKnittingElementTypes { get; set; }

        /// <summary>
        /// Finds the element's region that matches the current technology and mirror kind. Each
        /// region's Id is passed to the static KnittingElementRegions helpers, and the first region
        /// whose two values both equal the current ones wins. Otherwise the first region is
        /// returned, and null when there is no element or no region list. Example: for regions A
        /// and B where only B matches, B is returned; with no match, A is returned.
        /// </summary>
        public IKnittingElementRegionItemViewModel CurrentKnittingElementRegionItemViewModel
        {
            get
            {
                if (knittingElementItemViewModel != null)
                {
                    var knittingElementRegionViewModels = KnittingElementItemViewModel?.KnittingElementRegionViewModels;

                    if (knittingElementRegionViewModels != null)
                    {
                        // Materialised once so the fallback FirstOrDefault does not enumerate the
                        // source a second time.
                        var list = knittingElementRegionViewModels.ToList();
                        foreach (var knittingElementRegionItemViewModel in list)
                        {
                            var id =
                                knittingElementRegionItemViewModel
                                    .Id;

                            var knittingTechnologyItem =
                                Data.PatternData.KnittingElement.KnittingElementRegions.GetKnittingTechnologyInfo(id);
                            var mirroritem =
                                Data.PatternData.KnittingElement.KnittingElementRegions.GetMirrorKindInfo(id);

                            if (KnittingTechnology == knittingTechnologyItem && MirrorKind == mirroritem)
                            {
                                return knittingElementRegionItemViewModel;
                            }
                        }

                        return list.FirstOrDefault();
                    }
                }

                return null;
            }
        }

        public bool IsKnittingTechnologySelectionEnable
        {
            // A choice needs at least two entries; with zero or one the combo is disabled. Each
            // Count() builds the list afresh.
            get { return KnittingTechnologyItems.Count() > 1; }
        }

        public bool IsKnittingTechnologyVisible
        {
            // Hidden while the technology is automatic (null), even when selection is enabled; the
            // mirror-kind pair below follows the same rule.
            get { return IsKnittingTechnologySelectionEnable && KnittingTechnology != null; }
        }

        public bool IsMirrorKindSelectionEnable
        {
            get { return MirrorKindItems.Count() > 1; }
        }

        public bool IsMirrorKindVisible
        {
            get { return IsMirrorKindSelectionEnable && MirrorKind != null; }
        }

        public bool IsVisible
        {
            get { return isVisible; }

            set
            {
                if (IsVisible == value)
                {
                    return;
                }

                isVisible = value;
                OnAutoPropertyChanged();
            }
        }
        public UnionKeyOrId? KeyOrId
        {
            get { return keyOrId; }
            set
            {
                // Only a real change notifies; the mirror-kind bindings are refreshed with it, and
                // KeyOrIdChanged informs outside listeners.
                if (KeyOrId != value)
                {
                    keyOrId = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => MirrorKindItems);
                    OnPropertyChanged(() => IsMirrorKindSelectionEnable);
                    OnPropertyChanged(() => MirrorKind);
                    OnKeyOrIdChanged();
                }
            }
        }

        /// <summary>
        /// Exposes the helper through its configuration interface; this is null after Cleanup.
        /// </summary>
        public INewKnittingElementComboBoxHelperConfiguration KnittingElementComboBoxHelperConfiguration
        {
            get
            {
                return knittingElementComboBoxHelper;
            }
        }

        public IKnittingElementFolderViewModel KnittingElementFolderViewModel { get; set; } // only for Directory

        public IKnittingElementItemViewModel KnittingElementItemViewModel
        {
            get { return knittingElementItemViewModel; }
            set
            {
                if (knittingElementItemViewModel == value)
                {
                    return;
                }

                knittingElementItemViewModel = value;
                // Folder items keep their key apart from the element, so only other types take
                // the element's KeyOrId; the value must not be null here.
                if (Type != KnittingElementSelectionItemType.FolderInfo)
                {
                    KeyOrId = value.KeyOrId;
                }
                OnAutoPropertyChanged();
            }
        }

        public Data.PatternData.KnittingTechnology? KnittingTechnology
        {
            get { return knittingTechnology; }
            set
            {
                if (KnittingTechnology == value)
                {
                    return;
                }

                knittingTechnology = value;
                // When a key exists, a new UnionKeyOrId is built from it and the new technology
                // and assigned through KeyOrId, so that property's notifications and
                // KeyOrIdChanged follow. Without a key, only the technology field changes.
                if (KeyOrId.HasValue)
                {
                    KeyOrId = new UnionKeyOrId(KeyOrId.Value, value);
                }
                // The selected entry, the visibility and the matching region all derive from the
                // technology, so their bindings are refreshed.
                OnPropertyChanged(() => SelectedKnittingTechnologyItemViewModel);
                OnPropertyChanged(() => IsKnittingTechnologyVisible);
                OnPropertyChanged(() => CurrentKnittingElementRegionItemViewModel);
                OnAutoPropertyChanged();
            }
        }


        public IEnumerable<IKnittingTechnologyItemViewModel> KnittingTechnologyItems
        {
            get
            {
                // A fresh list on every read keeps the entries, including the translated automatic
                // entry, in step with the current element and language.
                var items = new List<IKnittingTechnologyItemViewModel>();

                // A missing element or a needle action gives an empty list.
                if (KnittingElementItemViewModel != null && !KnittingElementItemViewModel.IsNeedleAction)
                {
                    // The automatic entry comes first, and only when the element permits it and
                    // the constructor allowed automatic choices.
                    if (KnittingElementItemViewModel.IsAutoTechnologyPossible && isAutomaticAllowed)
                    {
                        items.Add(new DefaultKnittingTechnologyItemViewModel()
                        {
                            IndicatorIconResource = "AutomaticValue16",
                            DisplayText = Translation["KnittingElementVariant_Automatic"].ToString(),
                            IndicatorText = Translation["KnittingElementVariant_Automatic"].ToString()
                        });
                    }
                    var knittingTechnologies = KnittingElementItemViewModel.KnittingTechnologies;
                    // Concrete entries come from the factory's technology list, kept in the
                    // factory's order and filtered to those the element supports.
                    items.AddRange(
                    ViewModel.Factory.GetKnittingTechnologyViewModel().Items.Where(
                        itm => knittingTechnologies.Contains(itm.Value)));
                }

                return items;
            }
        }

        public MirrorKind? MirrorKind
        {
            get { return mirrorKind; }
            set
            {
                if (MirrorKind == value)
                {
                    return;
                }

                mirrorKind = value;
                // As with KnittingTechnology, an existing key is rebuilt with the new mirror kind
                // through the KeyOrId property.
                if (KeyOrId.HasValue)
                {
                    KeyOrId = new UnionKeyOrId(KeyOrId.Value, value);
                }
                OnPropertyChanged(() => SelectedMirrorKindItemViewModel);
                OnPropertyChanged(() => IsMirrorKindVisible);
                OnPropertyChanged(() => CurrentKnittingElementRegionItemViewModel);
                OnAutoPropertyChanged();
            }
        }

        public IEnumerable<IMirrorKindItemViewModel> MirrorKindItems
        {
            get
            {
                var items = new List<IMirrorKindItemViewModel>();

                // A selected technology is also required, since the mirror kinds offered depend on
                // it. An automatic technology with no automatic entry therefore yields an empty
                // list.
                if (KnittingElementItemViewModel != null && !KnittingElementItemViewModel.IsNeedleAction && SelectedKnittingTechnologyItemViewModel != null)
                {
                    var mirrorKinds = KnittingElementItemViewModel.GetMirrorKind(SelectedKnittingTechnologyItemViewModel.Value);
                    if (KnittingElementItemViewModel.IsAutoMirrorKindPossible(SelectedKnittingTechnologyItemViewModel.Value) && isAutomaticAllowed)
                    {
                        // The automatic entry carries a null Value, matching the null MirrorKind
                        // that means automatic.
                        items.Add(new DefaultMirrorKindItemViewModel
                        {
                            Value = null,
                            IndicatorIconResource = "AutomaticValue16",
                            DisplayText = Translation["KnittingElementVariant_Automatic"].ToString(),
                            IndicatorText = Translation["KnittingElementVariant_Automatic"].ToString()
                        });
                    }
                    items.AddRange(ViewModel.Factory.GetMirrorKindViewModel().Items.Where(
                        itm => mirrorKinds.Contains(itm.Value)));
                }

                return items;
            }
        }

        /// <summary>
        /// Each read creates a new command; running it asks the factory's knitting-element view
        /// model to remove the M1 substitute of the held element.
        /// </summary>
        public ActionCommand RemoveM1SubstituteCommand => new ActionCommand(this.OnRemoveM1SubsitiuteCommandExecute);

        public IKnittingTechnologyItemViewModel SelectedKnittingTechnologyItemViewModel
        {
            get
            {
                if (KnittingTechnology == null)
                {
                    // While automatic, the automatic entry stands for the selection; this is null
                    // when that entry is not offered.
                    return KnittingTechnologyItems.OfType<DefaultKnittingTechnologyItemViewModel>().FirstOrDefault();
                }

                // Null when the current technology is not among the offered items.
                return KnittingTechnologyItems.FirstOrDefault(itm => itm.Value == KnittingTechnology);
            }
            set
            {
                if (SelectedKnittingTechnologyItemViewModel == value)
                {
                    return;
                }

                // The automatic entry maps back to null and any other entry to its Value, so the
                // getter and setter round-trip.
                if (value is DefaultKnittingTechnologyItemViewModel)
                {
                    KnittingTechnology = null;
                }
                else
                {
                    KnittingTechnology = value.Value;
                }
                OnAutoPropertyChanged();
            }
        }

        public IMirrorKindItemViewModel SelectedMirrorKindItemViewModel
        {
            get
            {
                // Mirrors the technology lookup: the automatic entry for null, otherwise the entry
                // whose Value equals MirrorKind, or null if it is not offered.
                if (MirrorKind == null)
                {
                    return MirrorKindItems.OfType<DefaultMirrorKindItemViewModel>().FirstOrDefault();
                }

                return MirrorKindItems.FirstOrDefault(itm => itm.Value == MirrorKind);
            }
            set
            {
                if (SelectedMirrorKindItemViewModel == value)
                {
                    return;
                }

                // Same mapping as for technology: the automatic entry becomes null, any other
                // entry its Value.
                if (value is DefaultMirrorKindItemViewModel)
                {
                    MirrorKind = null;
                }
                else
                {
                    MirrorKind = value.Value;
                }
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Forwards the helper's command, so it depends on the helper that Cleanup removes.
        /// </summary>
        public ActionCommand ShowChangeDirectoryCommand => knittingElementComboBoxHelper.ShowChangeDirectoryCommand;

        public KnittingElementSelectionItemType Type { get; set; }

        /// <summary>
        /// Drops the references without raising notifications. Afterwards the item lists are empty
        /// and the configuration is null.
        /// </summary>
        public void Cleanup()
        {
            knittingElementComboBoxHelper = null;
            knittingElementItemViewModel = null;
        }

        public void OnLanguageChanged()
        {

            // The nested type lists relabel themselves. The lists here are rebuilt on read, so
            // raising their change is enough for the new texts to appear.
            AllowedKnittingElementTypes?.ForEach(itm => itm.OnLanguageChanged());
            AllowedKnittingElementSubTypes?.ForEach(itm => itm.OnLanguageChanged());
            OnPropertyChanged(() => KnittingTechnologyItems);
            OnPropertyChanged(() => MirrorKindItems);
            OnPropertyChanged(() => KnittingTechnology);
            OnPropertyChanged(() => MirrorKind);
            OnPropertyChanged(() => Translation);
        }

        /// <summary>
        /// Adopts the default's technology and mirror kind by writing the fields directly. KeyOrId
        /// is not rebuilt and KeyOrIdChanged is not raised; OnAllPropertiesChanged then refreshes
        /// every binding.
        /// </summary>
        public void UpdateDefault(UnionKeyOrId defaultKeyOrId)
        {
            knittingTechnology = defaultKeyOrId.KnittingTechnology;
            mirrorKind = defaultKeyOrId.MirrorKind;

            OnAllPropertiesChanged();
        }

        /// <summary>
        /// Replaces the key without raising KeyOrIdChanged. A non-null key also brings its
        /// technology and mirror kind; null clears only the key and keeps the current selections.
        /// </summary>
        public void UpdateKeyOrId(UnionKeyOrId? newKeyOrId)
        {
            keyOrId = newKeyOrId;
            if (keyOrId != null)
            {
                knittingTechnology = keyOrId.Value.KnittingTechnology;
                mirrorKind = keyOrId.Value.MirrorKind;
            }

            OnAllPropertiesChanged();
        }

        /// <summary>
        /// Raised only from the KeyOrId setter, including the key rebuilds triggered by the
        /// technology and mirror-kind setters.
        /// </summary>
        public event EventHandler KeyOrIdChanged;

        private void OnKeyOrIdChanged()
        {
            KeyOrIdChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnRemoveM1SubsitiuteCommandExecute()
        {
            ViewModel.Factory.GetKnittingElementViewModel().RemoveM1Substitute(knittingElementItemViewModel);
        }
    }
}
