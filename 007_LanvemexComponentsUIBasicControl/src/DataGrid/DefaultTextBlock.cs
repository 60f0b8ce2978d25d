using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using BindingBase = System.Windows.Data.BindingBase;
    /// <summary>
    /// text block used for the datagrid
    /// </summary>
    public class DefaultTextBlock : TextBlock
    {
        /// <summary>
        /// Identifies the <see cref="DefaultValueText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultValueTextProperty = DependencyProperty.Register("DefaultValueText", typeof(string), typeof(DefaultTextBlock), new PropertyMetadata(string.Empty, new PropertyChangedCallback(TextChanged)));

        /// <summary>
        /// Identifies the <see cref="IsDefaultValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDefaultValueProperty = DependencyProperty.Register("IsDefaultValue", typeof(bool), typeof(DefaultTextBlock), new PropertyMetadata(false, new PropertyChangedCallback(OnIsDefaultValueChanged)));

        /// <summary>
        /// Identifies the <see cref="ValueText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTextProperty = DependencyProperty.Register("ValueText", typeof(string), typeof(DefaultTextBlock), new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(TextChanged)));

        /// <summary>
        /// Gets or sets the text shown when no value text is set.
        /// </summary>
        public string DefaultValueText
        {
            get
            {
                return (string)GetValue(DefaultValueTextProperty);
            }

            set
            {
                SetValue(DefaultValueTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is showing the default value.
        /// </summary>
        /// <value><c>true</c> if the control is showing the default value; otherwise, <c>false</c>.</value>
        public bool IsDefaultValue
        {
            get
            {
                return (bool)GetValue(IsDefaultValueProperty);
            }

            private set
            {
                SetValue(IsDefaultValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value text shown by the control.
        /// </summary>
        public string ValueText
        {
            get
            {
                return (string)GetValue(ValueTextProperty);
            }

            set
            {
                SetValue(ValueTextProperty, value);
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="IsDefaultValue"/> property is changed.
        /// </summary>
        /// <param name="d">The object on which the property value has changed.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing event data.</param>
        private static void OnIsDefaultValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var widget = (DefaultTextBlock)d;
            if (widget != null)
            {
                // Italic marks default text so users can tell it from an entered value.
                widget.FontStyle = widget.IsDefaultValue ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            }
        }

        /// <summary>
        /// Called when the value of the text property changes.
        /// </summary>
        /// <param name="d">The object on which the property value has changed.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing event data.</param>
        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var widget = (DefaultTextBlock)d;
            if (widget != null)
            {
                var s = widget.ValueText;
                // Null and empty both count as no value, so the default text is shown. A change of
                // the default text runs this too, so a value that starts empty also shows it.
                widget.IsDefaultValue = string.IsNullOrEmpty(s);
                // Must run after IsDefaultValue is updated, since ForwardBinding chooses the
                // source binding from it.
                widget.ForwardBinding();
            }
        }

        /// <summary>
        /// Forwards the binding on to the base text block property based upon the current status of the control.
        /// </summary>
        private void ForwardBinding()
        {
            // Text is driven by moving a binding, not by copying values, so later changes to the
            // chosen source show up without another ValueText change.
            BindingBase textBinding;
            if (this.IsDefaultValue)
            {
                // get the binding
                textBinding = this.GetBinding(DefaultValueTextProperty);
                this.SetTextBinding(textBinding);
            }
            else
            {
                var binding = this.GetBinding(ValueTextProperty);
                this.SetTextBinding(binding);
            }
        }

        /// <summary>
        /// Gets a binding for a specified dependency property.
        /// </summary>
        /// <param name="dependencyProperty">The dependency property.</param>
        /// <returns>The binding set on the property, or null.</returns>
        private BindingBase GetBinding(DependencyProperty dependencyProperty)
        {
            return BindingOperations.GetBinding(this, dependencyProperty);
        }

        /// <summary>
        /// Sets a binding for the main text property.
        /// </summary>
        /// <param name="binding">The binding.</param>
        private void SetTextBinding(BindingBase binding)
        {
            if (binding != null)
            {
                // Rebinding only when the binding differs avoids re-evaluating the same binding on
                // every text change.
                if (this.GetBinding(TextBlock.TextProperty) != binding)
                {
                    BindingOperations.SetBinding(this, TextBlock.TextProperty, binding);
                }
            }
            else
            {
                // With no binding on the chosen source property, Text is released from any earlier
                // binding.
                BindingOperations.ClearBinding(this, TextBlock.TextProperty);
            }
        }
    }
}
