/*
 * Shows one contour line of a shape as a multi-line text summary and keeps that text and a
 * selection flag in step with the line's own view models. The constructor takes the line view
 * model and its declaration string, strips a leading V-neck symbol into IsVNeck, hooks the
 * fade-out, bind-off, narrowing, widening and marker change events plus the global shape-line
 * selection, and builds SteppingDescription once. Each hooked change event on the line's view
 * models ends in RebuildSteppingDescription, which regenerates the whole text rather than patching
 * it. Cleanup must be called before the item is dropped, since it removes the handlers
 * AttachEvents added, including the one on the shared selection service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.SelectionService;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.DependencyInjectionFactory;
using System.Collections.Specialized;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
    public class SteppingInfoContourItemViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// The order of hooking and parsing does not matter here: the description built at the end
        /// reads only the line view model, never the declaration.
        /// </summary>
        public SteppingInfoContourItemViewModel(ITableItemShapeLineViewModel tableItemShapeLineViewModel, string declaration)
        {
            this.tableItemShapeLineViewModel = tableItemShapeLineViewModel;

            AttachEvents();

            // The empty check guards First(), which throws on an empty string; only a symbol in
            // the first position sets IsVNeck, yet RemoveVNeckCharacter then strips that symbol
            // from every position.
            if (declaration != string.Empty && declaration.First() == SteppingInfoDefinitions.VNeckSymbol)
            {
                steppingDeclaration = RemoveVNeckCharacter(declaration);
                IsVNeck = true;
            }
            else
            {
                steppingDeclaration = declaration;
            }

            RebuildSteppingDescription();
        }

        /// <summary>
        /// Filters the characters and builds a new string, so every occurrence of the V-neck symbol
        /// is dropped, not just the first; input without the symbol comes back unchanged.
        /// </summary>
        public static string RemoveVNeckCharacter(string input) => 
            new (input.ToCharArray().Where(c => c != SteppingInfoDefinitions.VNeckSymbol).ToArray());
        #endregion

        #region Public properties
        /// <summary>
        /// Setting a new instance through the property only raises change notification; the
        /// handlers hooked in AttachEvents stay on the instance given to the constructor.
        /// </summary>
        private ITableItemShapeLineViewModel tableItemShapeLineViewModel;
        public ITableItemShapeLineViewModel TableItemShapeLineViewModel
        {
            get => tableItemShapeLineViewModel;

            set
            {
                if (Equals(value, tableItemShapeLineViewModel))
                {
                    return;
                }

                tableItemShapeLineViewModel = value;

                OnAutoPropertyChanged();
            }
        }

        private string steppingDeclaration;
        public string SteppingDeclaration
        {
            get => steppingDeclaration;

            set
            {
                if (value == steppingDeclaration)
                {
                    return;
                }

                steppingDeclaration = value;

                OnAutoPropertyChanged();
            }
        }

        private bool isSelected;
        /// <summary>
        /// Two-way link to the global selection: setting it locally pushes this line into or out of
        /// the service's selection, and SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged
        /// sets it from the service. The equality guard ends the exchange once both sides agree.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;

            set
            {
                if (value == isSelected)
                {
                    return;
                }

                isSelected = value;

                OnAutoPropertyChanged();

                var selectionService = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels;
                // Works on a copy of the current selection and assigns the whole list back, so the
                // service gets one replacement instead of in-place edits.
                var selectedShapeLineViewModels = selectionService.SelectedItems.ToList();
                
                if (isSelected)
                {
                    // Already in the selection, so nothing is assigned back; this avoids a
                    // duplicate entry and a needless change to the service.
                    if (selectedShapeLineViewModels.Contains(TableItemShapeLineViewModel))
                    {
                        return;
                    }

                    selectedShapeLineViewModels.Add(TableItemShapeLineViewModel);
                }
                else
                {
                    selectedShapeLineViewModels.Remove(TableItemShapeLineViewModel);
                }

                selectionService.SelectedItems = selectedShapeLineViewModels;
            }
        }
        
        private string steppingDescription;
        public string SteppingDescription
        {
            get => steppingDescription;

            set
            {
                if (steppingDescription == value)
                {
                    return;
                }

                steppingDescription = value;

                OnAutoPropertyChanged();
            }
        }

        public bool IsVNeck { get; private set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Each unsubscription mirrors one in AttachEvents; a missed one would keep this item
        /// reachable from the line's view models or the global selection service and let it go on
        /// rebuilding text after removal.
        /// </summary>
        public override void Cleanup()
        {
            tableItemShapeLineViewModel.FadeOutViewModel.ItemChanged -= FadeOutViewModelOnItemChanged;
            tableItemShapeLineViewModel.BindOffViewModel.ItemChanged -= BindOffViewModelOnItemChanged;
            tableItemShapeLineViewModel.NarrowingViewModel.ItemChanged -= NarrowingViewModelOnItemChanged;
            tableItemShapeLineViewModel.WideningViewModel.ItemChanged -= WideningViewModelOnItemChanged;

            tableItemShapeLineViewModel.TableItemShapeMarkCollection.RemoveCollectionChanged(TableItemShapeMarkCollection_OnCollectionChanged);

            // Unhooks the markers now in the collection; removed markers were already unhooked
            // by the collection handler.
            foreach (var tableItemShapeMarkViewModel in tableItemShapeLineViewModel.TableItemShapeMarkCollection)
            {
                tableItemShapeMarkViewModel.ItemChanged -= TableItemShapeMarkViewModelOnItemChanged;
            }

            DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -=
                SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
            
            base.Cleanup();
        }

        /// <summary>
        /// The base handling runs first, then the text is regenerated so it is rebuilt after a
        /// language switch.
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            RebuildSteppingDescription();
        }
        #endregion

        #region Private Methods

        private void AttachEvents()
        {
            tableItemShapeLineViewModel.FadeOutViewModel.ItemChanged += FadeOutViewModelOnItemChanged;
            tableItemShapeLineViewModel.BindOffViewModel.ItemChanged += BindOffViewModelOnItemChanged;
            tableItemShapeLineViewModel.NarrowingViewModel.ItemChanged += NarrowingViewModelOnItemChanged;
            tableItemShapeLineViewModel.WideningViewModel.ItemChanged += WideningViewModelOnItemChanged;

            // The collection handler keeps marker subscriptions current as marks are added or
            // removed; the loop below covers marks already present, which the handler never sees.
            tableItemShapeLineViewModel.TableItemShapeMarkCollection.AddCollectionChanged(TableItemShapeMarkCollection_OnCollectionChanged);

            foreach (var tableItemShapeMarkViewModel in tableItemShapeLineViewModel.TableItemShapeMarkCollection)
            {
                tableItemShapeMarkViewModel.ItemChanged += TableItemShapeMarkViewModelOnItemChanged;
            }

            DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged +=
                SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
        }

        /// <summary>
        /// Unhooks removed marks before hooking added ones, so a mark that appears in both lists,
        /// as in a move, ends with a single subscription; the text is then rebuilt because the set
        /// or order of marks may have changed.
        /// </summary>
        private void TableItemShapeMarkCollection_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var oldMark in MarksIn(tableItemShapeLineViewModel.TableItemShapeMarkCollection, e.OldItems))
            {
                oldMark.ItemChanged -= TableItemShapeMarkViewModelOnItemChanged;
            }

            foreach (var newMark in MarksIn(tableItemShapeLineViewModel.TableItemShapeMarkCollection, e.NewItems))
            {
                newMark.ItemChanged += TableItemShapeMarkViewModelOnItemChanged;
            }

            RebuildSteppingDescription();
        }

        /// <summary>
        /// Yields the entries of items that are of type T, and an empty sequence when items is
        /// null, as it is for the old list of an add or the new list of a remove.
        /// </summary>
        private static IEnumerable<T> MarksIn<T>(IEnumerable<T> collection, System.Collections.IList items) =>
            items?.OfType<T>() ?? Enumerable.Empty<T>();

        private void RebuildSteppingDescription()
        {
            SteppingDescription = BuildSteppingDescription();
        }

        private void TableItemShapeMarkViewModelOnItemChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> eventArgs)
        {
            RebuildSteppingDescription();
        }

        private void FadeOutViewModelOnItemChanged(object sender, EventArgs<FadeOutRefProperties> eventArgs)
        {
            // Notifications whose sender is not a fade-out view model are ignored; the widening,
            // narrowing and bind-off handlers below follow the same pattern.
            if (!(sender is IFadeOutRefViewModel))
            {
                return;
            }

            RebuildSteppingDescription();
        }

        private void WideningViewModelOnItemChanged(object sender, EventArgs<WideningRefProperties> eventArgs)
        {
            if (!(sender is IWideningRefViewModel))
            {
                return;
            }

            RebuildSteppingDescription();
        }

        private void NarrowingViewModelOnItemChanged(object sender, EventArgs<NarrowingRefProperties> eventArgs)
        {
            if (!(sender is INarrowingRefViewModel))
            {
                return;
            }

            RebuildSteppingDescription();
        }

        private void BindOffViewModelOnItemChanged(object sender, EventArgs<BindOffRefProperties> eventArgs)
        {
            if (!(sender is IBindOffRefViewModel))
            {
                return;
            }

            RebuildSteppingDescription();
        }

        /// <summary>
        /// Argument holds the full new selection; the flag becomes true only if this item's line is
        /// in it, compared with Equals.
        /// </summary>
        private void SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
        {
            IsSelected = eventArgs.Argument.Any(c => c.Equals(TableItemShapeLineViewModel));
        }

        /// <summary>
        /// Builds the text in a fixed order: fade-out, widening, narrowing, bind-off, then one
        /// block per marker. Each setting uses the explicit value when set and the default
        /// otherwise. The fade-out part has no leading newline, so when it is left out the text
        /// starts with the newline of the next part that applies.
        /// </summary>
        private string BuildSteppingDescription()
        {
            var fillingUnion = new StringBuilder();
            
            // FadeOut
            var fadeOutViewModel = tableItemShapeLineViewModel.FadeOutViewModel;
            var fadeOutWidth = fadeOutViewModel.Width ?? fadeOutViewModel.DefaultWidth;

            // A zero width, explicit or default, leaves the fade-out part out; for width 3 and a
            // module named M the appended text is a backslash, then "3  M".
            if (fadeOutWidth != 0)
            {
                fillingUnion.Append(@"\");
                fillingUnion.Append(fadeOutWidth);
                fillingUnion.Append("  ");
                fillingUnion.Append(GetModuleName(fadeOutViewModel.FillingUnionKeyOrId ?? fadeOutViewModel.DefaultFillingUnionKeyOrId));
            }

            // Widening
            if (tableItemShapeLineViewModel.ShapeMainLineType.Equals(ShapeMainLineType.Widening) &&
                tableItemShapeLineViewModel.LineSizeXInStitches > 0 &&
                tableItemShapeLineViewModel.LineSizeYInStitches != 0)
            {
                // Only a widening line with positive X size and nonzero Y size gets this part; one
                // whose X size is zero or negative, or whose Y size is zero, gets none.
                fillingUnion.Append("\n");
                var wideningViewModel = tableItemShapeLineViewModel.WideningViewModel;
                var wideningWidth = wideningViewModel.Width ?? wideningViewModel.DefaultWidth;
                fillingUnion.Append(@"\/" + wideningWidth);
                fillingUnion.Append("  ");
                fillingUnion.Append(GetModuleName(wideningViewModel.FillingUnionKeyOrId ?? wideningViewModel.DefaultFillingUnionKeyOrId));
            }

            // Narrowing
            if (tableItemShapeLineViewModel.ShapeMainLineType.Equals(ShapeMainLineType.Narrowing) &&
                tableItemShapeLineViewModel.LineSizeXInStitches < 0 &&
                tableItemShapeLineViewModel.LineSizeYInStitches != 0)
            {
                fillingUnion.Append("\n");
                var narrowingViewModel = tableItemShapeLineViewModel.NarrowingViewModel;
                var narrowingWidth = narrowingViewModel.Width ?? narrowingViewModel.DefaultWidth;

                // The prefix before the width depends on the narrowing look: the V form when the
                // explicit or default look is V, the other form for any other look.
                if ((narrowingViewModel.ShapeNarrowingLook ?? narrowingViewModel.DefaultShapeNarrowingLook).Equals(ShapeNarrowingLook.V))
                {
                    fillingUnion.Append("<¯>" + narrowingWidth);
                }
                else
                {
                    fillingUnion.Append("<_>" + narrowingWidth);
                }

                fillingUnion.Append("  ");
                fillingUnion.Append(GetModuleName(narrowingViewModel.FillingUnionKeyOrId ?? narrowingViewModel.DefaultFillingUnionKeyOrId));
            }

            // Bindoff
            if (tableItemShapeLineViewModel.ShapeMainLineType.Equals(ShapeMainLineType.BindOff))
            {
                // Bind-off has no size condition and no width; any bind-off line gets this part
                // with only its module name.
                var bindoffViewModel = tableItemShapeLineViewModel.BindOffViewModel;
                fillingUnion.Append("\n");
                fillingUnion.Append("==  ");
                fillingUnion.Append(GetModuleName(bindoffViewModel.FillingUnionKeyOrId ?? bindoffViewModel.DefaultFillingUnionKeyOrId));
            }

            // Markers
            foreach (var shapeMarkViewModel in tableItemShapeLineViewModel.TableItemShapeMarkCollection)
            {
                // Each marker adds two lines: direction symbol and element name, then its stitch
                // offsets indented by two spaces. A start-position marker with offset (2, 5) and
                // element M appends a newline, "●→  M", a newline and "  X: 2  Y:5"; any other
                // position uses the other arrow.
                fillingUnion.Append("\n");
                fillingUnion.Append(shapeMarkViewModel.PositionAtShapeLine.Equals(ShapeMarkLinePos.AtStartPosition) ? "●→  " : "→●  ");
                fillingUnion.Append(GetModuleName(shapeMarkViewModel.KnittingElement));
                fillingUnion.Append("\n  ");
                fillingUnion.AppendFormat("X: {0}  Y:{1}", shapeMarkViewModel.OffsetInStitchesAtShapeLine.X, shapeMarkViewModel.OffsetInStitchesAtShapeLine.Y);
            }

            return fillingUnion.ToString();
        }

        /// <summary>
        /// Only the key's Id is consulted. A null key, an empty Guid or an Id the allocation table
        /// does not resolve yields no text, the last as a null that StringBuilder.Append adds as
        /// nothing.
        /// </summary>
        private string GetModuleName(UnionKeyOrId? fillingUnionKeyOrId)
        {
            if (fillingUnionKeyOrId != null)
            {
                var unionGuid = ((UnionKeyOrId)fillingUnionKeyOrId).Id;

                if (unionGuid != Guid.Empty)
                {
                    return DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>()
                        .GetFatElement(unionGuid)?.Name;
                }
            }

            return string.Empty;
        }

        #endregion
    }
}
