/*
 * Shows knitting elements in two thumbnail panels and a navigation bar, and moves them by drag and
 * drop. A mouse down on a thumbnail prepares the payload and sets isDragging, later mouse moves
 * hand it to the DragAndDrop helper, and mouse up clears the flag. Drops resolve each dropped
 * entry through the allocation table and pass its data to the view model, except in the favorites
 * variant. A separate handler, registered with the inter-process data in the constructor and
 * removed in Cleanup, copies dropped elements into a target folder and asks what to do with one
 * already in that folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using ActiproSoftware.Windows.Controls.Ribbon;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.UI.CommonResources.Attached;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.UserControls.KeList;
using Lanvemex.Translation;
using Trace = System.Diagnostics.Trace;
using VisualHelperClass = Lanvemex.Components.UI.CommonResources.Helpers.VisualHelperClass;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Interaction logic for KeNavigationBarView.xaml
    /// </summary>
    public partial class KeNavigationBarView : UserControlBase, IKnittingElementListControl
    {
        /// <summary>
        /// Set once from the constructor. True makes this the favorites variant, which drags by
        /// database Id, ignores drops and passes the flag on to its view model.
        /// </summary>
        private readonly bool isFavorites;
        /// <summary>
        /// Cleared by Cleanup, after which the mouse handlers stop preparing drags because they
        /// check it for null.
        /// </summary>
        private DragAndDrop dragAndDrop;
        /// <summary>
        /// Set by a single-click mouse down on a thumbnail and cleared on mouse up or on a handled
        /// drop; mouse moves only start a drag while it is true.
        /// </summary>
        private bool isDragging;

        public KeNavigationBarView(bool isFavorites)
        {
            this.isFavorites = isFavorites;

            this.dragAndDrop = new DragAndDrop(this);

            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Combines this handler into any delegate already stored under the key, so other
            // subscribers keep theirs. Cleanup removes it again with an equal delegate, which
            // matches because the target and method are the same.
            interProcessData[IPKeyVersionIndependent.KnittingElementDropped] = (Action<Enum>)Delegate.Combine(interProcessData[IPKeyVersionIndependent.KnittingElementDropped], new Action<Enum>(this.InterProcessDataChanged));
            // The view model is assigned before InitializeComponent, so the bindings created there
            // find it at once.
            this.DataContext = new KeNavigationBarViewModel(isFavorites);
            this.InitializeComponent();
        }

        public KeNavigationBarViewModel ViewModel => (KeNavigationBarViewModel)DataContext;

        public override void Cleanup()
        {
            dragAndDrop = null;
            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Without this removal, the shared inter-process entry keeps a reference to this view
            // and keeps calling it after cleanup.
            interProcessData[IPKeyVersionIndependent.KnittingElementDropped] = (Action<Enum>)Delegate.Remove(interProcessData[IPKeyVersionIndependent.KnittingElementDropped], new Action<Enum>(this.InterProcessDataChanged));
            base.Cleanup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F2 starts renaming. Each panel is checked on its own: a visible panel with exactly
            // one selected, renamable item puts that item into edit mode, and nothing happens with
            // zero or several selected.
            if (e.Key == Key.F2)
            {
                if (ElementPanel.Visibility == Visibility.Visible && ElementPanel.SelectedItems.Count == 1)
                {
                    KeThumbnailViewModelItem itemToBeRenamed = ElementPanel.SelectedItems[0] as KeThumbnailViewModelItem;
                    if (itemToBeRenamed != null && itemToBeRenamed.CanBeRenamed)
                    {
                        itemToBeRenamed.IsEditMode = true;
                    }
                }

                if (SmallElementPanel.Visibility == Visibility.Visible && SmallElementPanel.SelectedItems.Count == 1)
                {
                    KeThumbnailViewModelItem itemToBeRenamed = SmallElementPanel.SelectedItems[0] as KeThumbnailViewModelItem;
                    if (itemToBeRenamed != null && itemToBeRenamed.CanBeRenamed)
                    {
                        itemToBeRenamed.IsEditMode = true;
                    }
                }
            }
        }

        private void ElementPanel_OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the pending drag, so a later press that does not hit a thumbnail cannot carry
            // on a stale drag.
            if (this.isDragging)
            {
                isDragging = false;
            }
        }

        private IEnumerable<IFatElementBase> GetFatElementsFromDroppedData(DragEventArgs e)
        {
            // Reads the database-source payload, a list of serialized DragAndDropData strings. Any
            // other payload type yields null here, and the method then returns null.
            List<string> dndData = e.Data.GetData(DataSource.DataBase.ToString()) as List<string>;

            IList<IFatElementBase> elementsList = new List<IFatElementBase>();

            IKnittingElementAllocationTable fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            if (dndData != null)
            {
                foreach (string dndItem in dndData)
                {
                    // Entries without an Id are skipped, as are Ids that the allocation table does
                    // not resolve to an element.
                    if (DragAndDropData.Parse(dndItem).Id.HasValue)
                    {
                        Guid? id = DragAndDropData.Parse(dndItem).Id;
                        if (id.HasValue)
                        {
                            IFatElementBase elem = fat.GetFatElement(id.Value);
                            if (elem != null)
                            {
                                elementsList.Add(elem);
                            }
                        }
                    }
                }
            }

            // Returns null rather than an empty list when nothing resolved. The drop handler
            // checks for null, and the navigation bar drag-enter substitutes an empty sequence.
            return elementsList.Any() ? elementsList : null;
        }

        /// <summary>
        /// Chooses the data source by element type. KnittingElementData elements read serialized
        /// data from the drag payload, and the two local-key types take it from the table entry or
        /// its link target. Any other type gives null.
        /// </summary>
        private IKnittingElementData GetKnittingElementDataForFatElement(DragEventArgs e, IFatElementBase element)
        {
            IKnittingElementData keData = null;
            switch (element.ElementType)
            {
                case DragAndDropFormat.KnittingElementData:
                    keData = this.GetKnittingElementDataFromDroppedKnittingElement(e);
                    break;
                case DragAndDropFormat.LocalKeyOfKnittingElement:
                case DragAndDropFormat.LocalKeyOfKnittingElementFavorites:
                    keData = this.GetKnittingElementDataFromDroppedKnittingElementLink(element);
                    break;
            }

            return keData;
        }

        private IKnittingElementData GetKnittingElementDataFromDroppedKnittingElement(DragEventArgs e)
        {
            IKnittingElementData keData = null;
            // Only a string payload in the KnittingElementData format is read: a new data instance
            // from the container is filled by ReadString. Otherwise null is returned.
            if (e.Data.GetData(DragAndDropFormat.KnittingElementData.ToString()) is string)
            {
                keData = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
                keData.ReadString((string)e.Data.GetData(DragAndDropFormat.KnittingElementData.ToString()));
            }

            return keData;
        }

        private IKnittingElementData GetKnittingElementDataFromDroppedKnittingElementLink(IFatElementBase elem)
        {
            IKnittingElementData keData = null;
            // An element holds its data directly, and a link is followed to its source. A link
            // whose source is not a knitting element, or any other type, gives null.
            IFatKnittingElement element = elem as IFatKnittingElement;
            if (element != null)
            {
                keData = element.KnittingElementData;
            }
            else
            {
                // check if fat link
                IFatKnittingElement fatElement = (elem as IFatLink)?.SourceFatElement as IFatKnittingElement;
                if (fatElement != null)
                {
                    keData = fatElement.KnittingElementData;
                }
            }

            return keData;
        }

        private void InterProcessDataChanged(Enum key)
        {
            // Keys other than KnittingElementDropped are ignored.
            if ((IPKeyVersionIndependent)key != IPKeyVersionIndependent.KnittingElementDropped)
            {
                return;
            }

            IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            IKnittingElementAllocationTable fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            Guid targetId = interProcessData.GetTargetIdForDrop();
            // The source is XML in which the first attribute of each element holds a dropped
            // element's GUID as a string.
            string xmlDoc = interProcessData.GetSourceIdForDrop();

            // An empty target id stops processing before the permission check and before any
            // copying.
            if (targetId == Guid.Empty)
            {
                return;
            }

            // A read-only target stops the whole drop with a message before any element is
            // touched.
            if (fat.GetFatElement(targetId).IsReadOnly)
            {
                LanvemexMessageBox.Show("User doesn't have write access");
                return;
            }

            // For each dropped GUID, the batch finds a loaded thumbnail with that id and copies
            // the table entry into the target folder. When a thumbnail was found, it then
            // overwrites the entry's data with a clone of the thumbnail's in-memory data.
            System.Action action = () =>
                {
                    // The update flag is switched off for the whole batch and back on at the end,
                    // including on the early returns inside.
                    interProcessData.SetKnittingElementUpdateFlag(false);

                    KeNavigationBarViewModel view = this.DataContext as KeNavigationBarViewModel;
                    if (view != null)
                    {
                        IKnittingElementHost host = null;

                        XmlDocument doc = new XmlDocument();
                        // A null resolver stops the parser from fetching external resources
                        // referenced by the source XML.
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlDoc);
                        IList<string> kesGuidInString = new List<string>();

                        // Collects the first attribute value of each element in document order.
                        // Every one must be a GUID string, because Guid.Parse below requires it.
                        this.TraverseAndPopulateGuid(doc, kesGuidInString);

                        // The target is looked up once. Only a folder target leads to any copying,
                        // so for other target types the loop only matches hosts.
                        IFatElementBase dropFat = fat.GetFatElement(targetId);
                        foreach (string guidInString in kesGuidInString)
                        {
                            Guid kesGuid = Guid.Parse(guidInString);
                            host = null;


                            // Looks for a loaded thumbnail with the same id so that its in-memory
                            // data can replace the stored copy. host is reset for each GUID, so a
                            // match for an earlier GUID does not carry over to later ones.
                            foreach (KeThumbnailViewModelItem item in view.ThumbnailsOfSelectedGroupView.SourceCollection.OfType<KeThumbnailViewModelItem>())
                            {
                                if (kesGuid == item.KnittingElementItemViewModel.KnittingElement.MetaData.Id)
                                {
                                    host = item.KnittingElementItemViewModel.KnittingElementHost;
                                    break;
                                }
                            }
                            if (dropFat is IFatFolder)
                            {
                                IFatKnittingElement element = (IFatKnittingElement)fat.GetFatElement(kesGuid);
                                if (element == null)
                                {
                                    Trace.TraceError("Cannot identify the original fat item in the table. fat.Copy cannot be called, since item doesn't exist");
                                    interProcessData.SetKnittingElementUpdateFlag(true);
                                    return;
                                }

                                // The element already lives in the target folder, so the user
                                // chooses. New copies it under a new id, Overwrite keeps the
                                // existing entry as the one that receives the in-memory data, and
                                // Cancel aborts the remaining GUIDs.
                                if (element.ParentId == targetId)
                                {
                                    string btnLabelAsNew = TranslationManager.Translation["MessageBox_Duplicate_Ke_In_Db_Button_New"].ToString();
                                    string btnLabelAsOverwrite = TranslationManager.Translation["MessageBox_Duplicate_Ke_In_Db_Button_Overwrite"].ToString();
                                    string btnLabelCancel = TranslationManager.Translation["MessageBox_Duplicate_Ke_In_Db_Button_Cancel"].ToString();

                                    IMultipleChoiceMessageDialog dialog = DependencyInjectionFactory.GetInstance<IMultipleChoiceMessageDialog>();
                                    string dialogResult = dialog.Show(TranslationManager.Translation["MessageBox_Duplicate_Ke_In_Db_Title"].ToString(), TranslationManager.Translation["MessageBox_Duplicate_Ke_In_Db"].ToString(), MessageBoxImage.Question, new List<string> { btnLabelAsNew, btnLabelAsOverwrite, btnLabelCancel });

                                    // The dialog returns the chosen button label, so the result is
                                    // compared with the same translated strings that were passed
                                    // in.
                                    if (dialogResult == btnLabelAsNew)
                                    {
                                        Guid? newId = fat.Copy(targetId, kesGuid);
                                        if (newId != null)
                                        {
                                            element = (IFatKnittingElement)fat.GetFatElement((Guid)newId);
                                        }
                                    }
                                    else if (dialogResult == btnLabelCancel)
                                    {
                                        // Cancel ends the whole batch, not just this GUID. With
                                        // three GUIDs and Cancel on the second, the third is never
                                        // processed; the update flag is restored first.
                                        interProcessData.SetKnittingElementUpdateFlag(true);
                                        return;
                                    }
                                }
                                else
                                {
                                    // The element comes from another folder. If Copy returns null,
                                    // element stays the original entry, and that entry then
                                    // receives the host data below.
                                    Guid? newId = fat.Copy(targetId, kesGuid);
                                    if (newId != null)
                                    {
                                        element = (IFatKnittingElement)fat.GetFatElement((Guid)newId);
                                    }
                                }

                                // The host's in-memory data is cloned and given a new identity
                                // through ChangeIdentity(true) before it replaces the entry's
                                // stored data. Without a matching thumbnail, the entry keeps its
                                // stored data.
                                if (host != null)
                                {
                                    IKnittingElementData clonedKnittingElement = host.KnittingElement.LanvemexClone();
                                    clonedKnittingElement.ChangeIdentity(true);
                                    element.KnittingElementData = clonedKnittingElement;
                                }
                            }
                        }
                    }
                    interProcessData.SetKnittingElementUpdateFlag(true);
                };

            // Invoke runs the batch on the control's Dispatcher at Normal priority and returns
            // only when it has finished.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, action);
        }

        private void OnDragEnterElementPanel(DragEventArgs e, object sender)
        {
            DragAndDropFormat draggedFormat;
            // Only the first format decides. A parsable format that is none of the three knitting
            // element formats refuses the drop, while a name that does not parse falls through to
            // the source check.
            if (e.Data.GetFormats().Length >= 1)
            {
                bool success = Enum.TryParse(e.Data.GetFormats()[0], out draggedFormat);

                if (success && draggedFormat != DragAndDropFormat.LocalKeyOfKnittingElementFavorites && draggedFormat != DragAndDropFormat.LocalKeyOfKnittingElement && draggedFormat != DragAndDropFormat.KnittingElementData)
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }
            }

            if (sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }

       private void OnDragEnterNavigationBar(DragEventArgs e)
        {
            Trace.TraceInformation("Drag Enter on NavigationBar. OriginalSource {0}",
                                    ((FrameworkElement)e.OriginalSource).Name);

            // The highlight goes on the RadioButton that contains the element under the pointer. A
            // drag over anything without such an ancestor changes nothing.
            FrameworkElement parentElement = VisualHelperClass.FindAncestor<RadioButton>((FrameworkElement)e.OriginalSource);

            if (parentElement != null)
            {
                Trace.TraceInformation("Parent element identified. Datacontext {0}", parentElement.DataContext);

                if (parentElement.DataContext is KeNavigationItem)
                {
                    Trace.TraceInformation("Drop on ElementPanel");
                    if (e.Data.GetFormats().Length >= 1)
                    {
                        if (e.Data.GetDataPresent(DataSource.DataBase.ToString()))
                        {
                            // Each dropped entry is checked, and the button is highlighted when at
                            // least one of them yields knitting element data.
                            IEnumerable<IFatElementBase> fatElements = this.GetFatElementsFromDroppedData(e) ?? Enumerable.Empty<IFatElementBase>();
                            foreach (IFatElementBase element in fatElements)
                            {
                                IKnittingElementData keData = null;
                                switch (element.ElementType)
                                {
                                    case DragAndDropFormat.KnittingElementData:
                                        keData = this.GetKnittingElementDataFromDroppedKnittingElement(e);
                                        break;
                                    case DragAndDropFormat.LocalKeyOfKnittingElement:
                                    case DragAndDropFormat.LocalKeyOfKnittingElementFavorites:
                                        keData = this.GetKnittingElementDataFromDroppedKnittingElementLink(element);
                                        break;
                                }

                                if (keData != null)
                                {
                                    parentElement.SetValue(InternalMelnoroProperties.IsDragOverProperty, true);
                                    parentElement.SetValue(InternalMelnoroProperties.IsValidDropTargetProperty, true);
                                    // ResetDragVisualization clears both flags when the pointer
                                    // leaves the button; a drop onto the bar clears them in
                                    // OnDropKnittingElement instead.
                                    parentElement.PreviewDragLeave += this.ResetDragVisualization;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OnDragKnittingElement(object sender, DragEventArgs e)
        {
            Trace.TraceInformation("Drag effects {0}", e.Effects);
            // This is an exact type comparison: only an ElementPanel itself, not a derived type,
            // takes the panel branch. Every other source is treated as the navigation bar.
            if (e.Source.GetType() == typeof(ElementPanel))
            {
                this.OnDragEnterElementPanel(e, sender);
                return;
            }

            this.OnDragEnterNavigationBar(e);

        }

        private void OnDropKnittingElement(object sender, DragEventArgs e)
        {
            // The favorites variant accepts no drops.
            if (this.isFavorites)
            {
                return;
            }

            string[] formats = e.Data.GetFormats();
            bool draggedDataPresent = e.Data.GetDataPresent(DataSource.DataBase.ToString());
            // Only database-source payloads are handled, so local-key payloads dragged from the
            // main view are ignored here.
            if (formats.Length >= 1 & draggedDataPresent)
            {
                isDragging = false;

                IEnumerable<IFatElementBase> fatElements = this.GetFatElementsFromDroppedData(e);
                if (fatElements != null)
                {
                    foreach (IFatElementBase element in fatElements)
                    {
                        IKnittingElementData keData = this.GetKnittingElementDataForFatElement(e, element);

                        if (keData != null)
                        {
                            // The view model receives each element's data in turn, so a
                            // multi-element drop calls it once per resolved element.
                            ViewModel.LocalizeKeAndSwitchGroup(keData);
                            if (e.Source.GetType() == typeof(NavigationBar))
                            {
                                // Clears the highlight that OnDragEnterNavigationBar set on the
                                // target button.
                                FrameworkElement parentElement = VisualHelperClass.FindAncestor<RadioButton>((FrameworkElement)e.OriginalSource);
                                if (parentElement?.DataContext is KeNavigationItem)
                                {
                                    parentElement.SetValue(InternalMelnoroProperties.IsValidDropTargetProperty, false);
                                    parentElement.SetValue(InternalMelnoroProperties.IsDragOverProperty, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void PerformDragAndDropOnMouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement clickedFrameworkElement = e.OriginalSource as FrameworkElement;

            // All five conditions must hold, including isDragging from an earlier single click and
            // a pressed left button. A view whose dragAndDrop was cleared by Cleanup never drags.
            if (clickedFrameworkElement?.DataContext is KeThumbnailViewModelItem && this.dragAndDrop != null && this.DataContext is KeNavigationBarViewModel && e.LeftButton == MouseButtonState.Pressed && isDragging)
            {
                List<string> dndData = new List<string>();
                ListBoxItem listBoxItem = VisualHelperClass.FindVisualParent<ListBoxItem>(clickedFrameworkElement, -1);
                // The payload comes from the selection of the panel the move happens over.
                KeThumbnailViewModelItem selectedItem = (SmallElementPanel.IsAncestorOf(clickedFrameworkElement) ? SmallElementPanel.SelectedItem : ElementPanel.SelectedItem) as KeThumbnailViewModelItem;
                if (selectedItem != null && listBoxItem != null)
                {
                    // The favorites view drags database ids, which the main view's drop handler
                    // reads, while the main view drags local keys.
                    if (isFavorites)
                    {
                        dndData.Add(new DragAndDropData(DataSource.DataBase) {Id = selectedItem.KnittingElementItemViewModel.KeyOrId.Id}.ToString());
                        this.dragAndDrop.DragAndDropData(DataSource.DataBase.ToString(), dndData);
                        // The payload is rebuilt on every move from the current selection, which
                        // can differ from the item set at mouse down.
                        this.dragAndDrop.HandlePreviewMouseMove(listBoxItem, e);
                    }
                    else
                    {
                        dndData.Add(new DragAndDropData(DataSource.LocalData) {LocalKeId = selectedItem.KnittingElementItemViewModel.KeyOrId.Key}.ToString());
                        this.dragAndDrop.DragAndDropData(DataSource.LocalData.ToString(), dndData);
                        this.dragAndDrop.HandlePreviewMouseMove(listBoxItem, e);
                    }
                }
            }
        }

        private void ResetDragVisualization(object sender, DragEventArgs e)
        {
            // The handler is attached per button in OnDragEnterNavigationBar and detaches itself
            // here once the flags are cleared.
            FrameworkElement element = sender as FrameworkElement;
            Trace.TraceInformation("Reset for element {0}", element);
            if (element != null)
            {
                element.SetValue(InternalMelnoroProperties.IsDragOverProperty, false);
                element.SetValue(InternalMelnoroProperties.IsValidDropTargetProperty, false);
                element.PreviewDragLeave -= this.ResetDragVisualization;
            }
        }

        private void StartDragAndDropAndTogglesKeOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement clickedFrameworkElement = e.OriginalSource as FrameworkElement;

            if (clickedFrameworkElement?.DataContext is KeThumbnailViewModelItem)
            {
                KeThumbnailViewModelItem selectedItem = (KeThumbnailViewModelItem)clickedFrameworkElement.DataContext;
                // Only a single click prepares a drag; a double click leaves isDragging as it was.
                if (e.ClickCount == 1 && this.dragAndDrop != null && selectedItem.KnittingElementItemViewModel != null)
                {
                    if (isFavorites)
                    {
                        List<string> dndData = new List<string>
                        {
                            new DragAndDropData(DataSource.DataBase) {
                                                                   Id = selectedItem.KnittingElementItemViewModel.KeyOrId.Id
                                                               }.ToString()
                        };
                        this.dragAndDrop.DragAndDropData(DataSource.DataBase.ToString(), dndData);
                        isDragging = true;
                        // The press position, taken relative to the root element, is stored for
                        // the helper's mouse-move handling.
                        dragAndDrop.StartPoint = e.GetPosition(null);
                    }
                    else
                    {
                        List<string> dndData = new List<string>
                        {
                            new DragAndDropData(DataSource.LocalData)
                            {
                                LocalKeId = selectedItem.KnittingElementItemViewModel.KeyOrId.Key
                            }.ToString()
                        };
                        this.dragAndDrop.DragAndDropData(DataSource.LocalData.ToString(), dndData);
                        isDragging = true;
                        dragAndDrop.StartPoint = e.GetPosition(null);
                    }
                }
            }
        }

        private void TraverseAndPopulateGuid(XmlNode xmlNode, IList<string> list)
        {
            // Walks depth-first. A node whose Attributes is null, such as text, is neither
            // collected nor descended into. An element without attributes adds nothing, but its
            // children are still visited. For <a id='1'><b id='2' x='3'/></a> the list becomes 1,
            // 2.
            foreach (XmlNode children in xmlNode)
            {
                if (children.Attributes != null)
                {
                    if (children.Attributes.Count != 0)
                    {
                        list.Add(children.Attributes[0].Value);
                    }
                    if (children.HasChildNodes)
                    {
                        this.TraverseAndPopulateGuid(children, list);
                    }
                }
            }
        }
    }
}
