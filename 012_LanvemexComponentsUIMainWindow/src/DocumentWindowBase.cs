/*
 * A docking document window that shows its view through a ContentPresenter, added as its own child
 * when the window is built. Closing works in two steps: CanCloseWindow, which allows closing
 * unless overridden, then OnCloseWindow, which tears down in a fixed order. Listeners of
 * CloseDocumentWindowEvent are stored in a WeakEvent rather than a normal delegate field.
 */
using ActiproSoftware.Windows.Controls.Docking;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

using System;
using System.Windows.Controls;
using System.Windows.Shapes;


namespace Lanvemex.Components.UI.MainWindow
{
    public class DocumentWindowBase : DocumentWindow
    {
        #region Constructors

        public DocumentWindowBase()
        {
            ContentPresenter = new ContentPresenter();
            AddChild(ContentPresenter);
        }

        #endregion Constructors


        #region Properties

        public ContentPresenter ContentPresenter { get; set; }

        public DocumentWindowLayoutType DocumentWindowLayoutType { get; set; }

        public virtual IViewBase View { get; set; }

        #endregion Properties


        #region Methods

        public virtual bool CanCloseWindow() => true;


        public virtual void OnCloseWindow()
        {
            EventAggregator.Unsubscribe(this);
            // The close event is raised before the view is cleaned up, so handlers can still reach
            // View.
            OnCloseDocumentWindowEvent();

            // View must be set at this point; it is nulled just below, so a second call would fail
            // here.
            View.Cleanup();
            View = null;

            // Swapping in an empty Rectangle detaches the old view element from the presenter
            // before the presenter reference is dropped.
            ContentPresenter.Content = new Rectangle();
            ContentPresenter = null;
        }

        #endregion Methods


        #region Events

        public event EventHandler CloseDocumentWindowEvent
        {
            add { _closeDocumentWindowWeakEvent.Add(value); }
            remove { _closeDocumentWindowWeakEvent.Remove(value); }
        }


        protected void OnCloseDocumentWindowEvent()
        {
            _closeDocumentWindowWeakEvent.FireEvent(this, new EventArgs());
        }

        #endregion Events


        #region Private Fields

        private readonly WeakEvent _closeDocumentWindowWeakEvent = new WeakEvent();

        #endregion Private Fields
    }
}
