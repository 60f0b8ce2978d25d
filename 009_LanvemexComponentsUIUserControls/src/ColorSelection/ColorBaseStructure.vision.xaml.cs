/*
 * Code-behind for a color selection layout defined in XAML. It exposes dependency properties that
 * a parent sets or binds: the item offered for deletion, whether the delete and additional
 * color-table buttons appear, and the commands for selecting a color and showing multi-system or
 * plating colors. The constructor only loads the XAML. None of the properties has a change
 * callback, so anything that reacts to them does so through bindings in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls.ColorSelection;
using System.Windows.Input;
using Lanvemex.Components.ViewModelFactory;
using Point = System.Windows.Point;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public partial class ColorBaseStructure
    {
        /// <summary>
        /// Defaults to null, so no item is offered for deletion until a parent supplies one.
        /// </summary>
        public static readonly DependencyProperty DeleteColorItemProperty = DependencyProperty.Register(
            nameof(DeleteColorItem), typeof(ColorElementItem), typeof(ColorBaseStructure), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectColorCommandProperty = DependencyProperty.Register(
            nameof(SelectColorCommand), typeof(ICommand), typeof(ColorBaseStructure),
            new PropertyMetadata(null));

        /// <summary>
        /// Both visibility flags default to false, so the extra buttons stay hidden unless set to
        /// true.
        /// </summary>
        public static readonly DependencyProperty ShowAdditionalColorTableButtonsProperty = DependencyProperty.Register(
            nameof(ShowAdditionalColorTableButtons), typeof(bool), typeof(ColorBaseStructure),
            new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty ShowDeleteColorItemProperty = DependencyProperty.Register(
            nameof(ShowDeleteColorItem), typeof(bool), typeof(ColorBaseStructure),
            new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty ShowMultiSystemColorsCommandProperty =
            DependencyProperty.Register(
                nameof(ShowMultiSystemColorsCommand), typeof(ICommand), typeof(ColorBaseStructure),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ShowPlatingColorsCommandProperty = DependencyProperty.Register(
            nameof(ShowPlatingColorsCommand), typeof(ICommand), typeof(ColorBaseStructure), new PropertyMetadata(null));

        public ColorBaseStructure()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WPF bindings write through SetValue directly and bypass these CLR wrappers, so logic
        /// added to a setter here would not run for bound values; keep the wrappers to GetValue and
        /// SetValue.
        /// </summary>
        public ColorElementItem DeleteColorItem
        {
            get { return (ColorElementItem)GetValue(DeleteColorItemProperty); }
            set
            {
                SetValue(DeleteColorItemProperty, value);
            }
        }

        public ICommand SelectColorCommand
        {
            get { return (ICommand)GetValue(SelectColorCommandProperty); }
            set { SetValue(SelectColorCommandProperty, value); }
        }

        public bool ShowAdditionalColorTableButtons
        {
            get { return (bool)GetValue(ShowAdditionalColorTableButtonsProperty); }
            set { SetValue(ShowAdditionalColorTableButtonsProperty, value); }
        }

        public bool ShowDeleteColorItem
        {
            get { return (bool)GetValue(ShowDeleteColorItemProperty); }
            set { SetValue(ShowDeleteColorItemProperty, value); }
        }

        public ICommand ShowMultiSystemColorsCommand
        {
            get { return (ICommand)GetValue(ShowMultiSystemColorsCommandProperty); }
            set { SetValue(ShowMultiSystemColorsCommandProperty, value); }
        }

        public ICommand ShowPlatingColorsCommand
        {
            get { return (ICommand)GetValue(ShowPlatingColorsCommandProperty); }
            set { SetValue(ShowPlatingColorsCommandProperty, value); }
        }
    }
}
