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
            // The subscription is never removed, so the static event keeps this behavior and its
            // TextBlock reachable.
            TranslationManager.LanguageChanged += OnLanguageChanged;

            base.OnAttached();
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
