using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interactivity;

namespace Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase
{
    /// <summary>
    /// Centralizes what is common amongst similar logic that is going to be reused. 
    /// Since the only place it can be reused is in multiple instances of the same type, 
    /// then T is the AssociatedObject’s type
    /// </summary>
    /// <typeparam name="T">The type of the associated object.</typeparam>
    public class BehaviorBase<T> : Behavior<T> where T : FrameworkElement
    {
        /// <summary>
        /// IsCleanup is only stored; the base class never reads it.
        /// </summary>
        private bool isCleanup;

        public BehaviorBase()
        {
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is cleanup.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cleanup; otherwise, <c>false</c>.
        /// </value>
        protected bool IsCleanup
        {
            get { return isCleanup; }
            set { isCleanup = value; }
        }

        /// <summary>
        /// Attaches the events.
        /// </summary>
        public virtual void AttachEvents()
        {
            
        }

        /// <summary>
        /// Cleans up.
        /// </summary>
        public virtual void CleanUp()
        {

        }

        /// <summary>
        /// Detaches the events.
        /// </summary>
        public virtual void DetachEvents()
        {
            
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
            
        }

        /// <summary>
        /// Called when [attached].
        /// </summary>
        protected sealed override void OnAttached()
        {
            PrintDebugOut();
            // Initialize runs before AttachEvents, so handlers can rely on the state it sets up.
            Initialize();
            AttachEvents();
        }

        /// <summary>
        /// Called when [detaching].
        /// </summary>
        protected sealed override void OnDetaching()
        {
            PrintDebugOut();
            // Events are detached before CleanUp, so no handler runs on state that is being torn
            // down.
            DetachEvents();
            this.CleanUp();
        }

        /// <summary>
        /// Prints the debug out.
        /// </summary>
        /// <param name="caller">The caller.</param>
        protected void PrintDebugOut([CallerMemberName] string caller = "")
        {
        }
    }
}
