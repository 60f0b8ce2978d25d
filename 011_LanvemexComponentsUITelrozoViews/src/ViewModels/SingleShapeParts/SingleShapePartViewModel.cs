/*
 * Common base for the selectable parts of a single shape. It holds the owning single-shape view
 * model and builds each part's ribbon commands lazily from the virtual CreateActions, caching them
 * until Cleanup.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public abstract class SingleShapePartViewModel : IActionRibbonCommands, ISelectable
    {
        private IReadOnlyCollection<ActionRibbonCommand> actionCommands;

        protected SingleShapePartViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            TelrozoSingleShapeViewModel = telrozoSingleShapeViewModel;
        }

        internal TelrozoSingleShapeViewModel TelrozoSingleShapeViewModel { get; }
        internal IShaping Shaping => TelrozoSingleShapeViewModel?.Shaping;

        public IReadOnlyCollection<ActionRibbonCommand> ActionRibbonCommands
        {
            get
            {
                // The list is rebuilt when it is null or empty. ToList runs the iterator once, so
                // later reads return the same command instances. With the base CreateActions,
                // which returns null, the property returns null.
                if (actionCommands == null || !actionCommands.Any())
                {
                    var actions = CreateActions();

                    if (actions != null)
                    {
                        actionCommands = actions.ToList();
                    }
                }

                return actionCommands;
            }
        }

        public bool IsSelected { get; set; }

        public virtual void Cleanup()
        {
            // Clearing the cache makes the next read of ActionRibbonCommands call CreateActions
            // again.
            actionCommands = null;
        }

        protected virtual IEnumerable<ActionRibbonCommand> CreateActions()
        {
            return null;
        }
    }
}
