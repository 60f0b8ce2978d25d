using System.Windows.Controls;
using System.Windows.Interactivity;
using Lanvemex.Translation;
using System;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    public class UpdateTranslationBehavior : Behavior<TextBlock>
    {
        protected override void OnAttached()
        {
            // The subscription is removed on detach so the static event does not keep this behavior
            // and its TextBlock reachable.
            TranslationManager.LanguageChanged += OnLanguageChanged;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            TranslationManager.LanguageChanged -= OnLanguageChanged;

            base.OnDetaching();
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Only a binding on Text is refreshed; literal text and other properties are left as
            // they are.
            var binding = AssociatedObject.GetBindingExpression(TextBlock.TextProperty);
            binding?.UpdateTarget();
        }

    }
}
