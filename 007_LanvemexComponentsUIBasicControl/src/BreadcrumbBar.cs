using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// One level of a <see cref="BreadcrumbBar"/>: its data (Header, whose text is the level's trace in the
    /// path), the sub levels to choose from (Items, filled on demand through the bar's PopulateItems) and the
    /// chosen one, whose own level is SelectedBreadcrumb.
    /// </summary>
    public class BreadcrumbItem : ComboBox
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(BreadcrumbItem), new PropertyMetadata(null));

        public static readonly DependencyProperty IsBreadcrumbButtonVisibleProperty =
            DependencyProperty.Register(nameof(IsBreadcrumbButtonVisible), typeof(bool), typeof(BreadcrumbItem),
                new PropertyMetadata(true, (d, e) => ((BreadcrumbItem)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Gets the data object of this level.
        /// </summary>
        public object Data => Header;

        /// <summary>
        /// Gets the object this level stands for in the path (its text is the path's part).
        /// </summary>
        public object Trace => Data;

        public bool IsBreadcrumbButtonVisible
        {
            get { return (bool)GetValue(IsBreadcrumbButtonVisibleProperty); }
            set { SetValue(IsBreadcrumbButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets whether this level is the bar's root.
        /// </summary>
        public bool IsRoot => Bar != null && ReferenceEquals(Bar.RootItem, this);

        /// <summary>
        /// Gets the level of the chosen sub item, or null when none is chosen.
        /// </summary>
        public BreadcrumbItem SelectedBreadcrumb { get; private set; }

        internal BreadcrumbBar Bar { get; set; }

        internal string TraceText => TraceOf(Trace);

        internal static string TraceOf(object data) => (data as BreadcrumbItem)?.TraceText ?? data?.ToString() ?? string.Empty;

        protected override void OnDropDownOpened(EventArgs e)
        {
            Bar?.Populate(this);
            base.OnDropDownOpened(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var selected = SelectedItem;
            SelectedBreadcrumb = selected == null ? null : selected as BreadcrumbItem ?? new BreadcrumbItem { Header = selected };
            if (SelectedBreadcrumb != null)
            {
                SelectedBreadcrumb.Bar = Bar;
            }

            Bar?.OnLevelSelected();
        }
    }

    /// <summary>
    /// A breadcrumb bar: the levels from the root to the chosen folder side by side, each offering its sub
    /// items. Path is the chosen levels' traces, converted by PathConversion between the displayed form
    /// (traces joined by '\') and the edited form; setting it chooses the levels it names.
    /// </summary>
    public class BreadcrumbBar : ContentControl
    {
        public const string SeparatorString = "\\";

        public static readonly RoutedEvent PopulateItemsEvent =
            EventManager.RegisterRoutedEvent(nameof(PopulateItems), RoutingStrategy.Bubble, typeof(BreadcrumbItemEventHandler), typeof(BreadcrumbBar));

        public static readonly RoutedEvent SelectedBreadcrumbChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(SelectedBreadcrumbChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<BreadcrumbItem>), typeof(BreadcrumbBar));

        public static readonly DependencyProperty RootProperty =
            DependencyProperty.Register(nameof(Root), typeof(object), typeof(BreadcrumbBar), new PropertyMetadata(null, (d, e) => ((BreadcrumbBar)d).OnRootChanged(e.NewValue)));

        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register(nameof(Path), typeof(string), typeof(BreadcrumbBar),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BreadcrumbBar)d).OnPathChanged((string)e.NewValue)));

        private readonly StackPanel levels = new StackPanel { Orientation = Orientation.Horizontal };
        private bool isUpdating;

        /// <summary>
        /// The deepest chosen level last reported through SelectedBreadcrumbChanged.
        /// </summary>
        private BreadcrumbItem reportedSelection;

        public BreadcrumbBar()
        {
            Content = levels;
        }

        public event BreadcrumbItemEventHandler PopulateItems
        {
            add { AddHandler(PopulateItemsEvent, value); }
            remove { RemoveHandler(PopulateItemsEvent, value); }
        }

        public event RoutedPropertyChangedEventHandler<BreadcrumbItem> SelectedBreadcrumbChanged
        {
            add { AddHandler(SelectedBreadcrumbChangedEvent, value); }
            remove { RemoveHandler(SelectedBreadcrumbChangedEvent, value); }
        }

        public event PathConversionEventHandler PathConversion;

        public object Root
        {
            get { return GetValue(RootProperty); }
            set { SetValue(RootProperty, value); }
        }

        /// <summary>
        /// Gets the root's level (the root itself when it is a <see cref="BreadcrumbItem"/>).
        /// </summary>
        public BreadcrumbItem RootItem { get; private set; }

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// Gets the deepest chosen level.
        /// </summary>
        public BreadcrumbItem SelectedBreadcrumb => Chain().LastOrDefault();

        internal void Populate(BreadcrumbItem item)
        {
            RaiseEvent(new BreadcrumbItemEventArgs(item, PopulateItemsEvent));
        }

        internal void OnLevelSelected()
        {
            if (!isUpdating)
            {
                Update();
            }
        }

        private IEnumerable<BreadcrumbItem> Chain()
        {
            for (var item = RootItem; item != null; item = item.SelectedBreadcrumb)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Shows the new root and chooses the levels of the current path once the owner has set it up
        /// (after the current dispatcher work), reporting that selection.
        /// </summary>
        private void OnRootChanged(object root)
        {
            RootItem = root == null ? null : root as BreadcrumbItem ?? new BreadcrumbItem { Header = root };
            reportedSelection = null;
            levels.Children.Clear();
            if (RootItem != null)
            {
                RootItem.Bar = this;
                Populate(RootItem);
                levels.Children.Add(RootItem);
                Dispatcher.BeginInvoke(new Action(() => OnPathChanged(Path)));
            }
        }

        private void OnPathChanged(string path)
        {
            if (isUpdating || RootItem == null)
            {
                return;
            }

            var conversion = new PathConversionEventArgs { Mode = PathConversionEventArgs.ConversionMode.ToDisplay, EditPath = path, DisplayPath = path };
            PathConversion?.Invoke(this, conversion);
            var traces = (conversion.DisplayPath ?? string.Empty).Split(new[] { SeparatorString }, StringSplitOptions.RemoveEmptyEntries);
            if (traces.Length == 0 || !string.Equals(traces[0], RootItem.TraceText, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            isUpdating = true;
            try
            {
                var item = RootItem;
                foreach (var trace in traces.Skip(1))
                {
                    Populate(item);
                    var data = item.Items.Cast<object>().FirstOrDefault(itm => string.Equals(BreadcrumbItem.TraceOf(itm), trace, StringComparison.OrdinalIgnoreCase));
                    if (data == null)
                    {
                        break;
                    }

                    item.SelectedItem = data;
                    item = item.SelectedBreadcrumb;
                }

                item.SelectedItem = null;
            }
            finally
            {
                isUpdating = false;
            }

            Update();
        }

        /// <summary>
        /// Shows the chosen levels, writes the path of the deepest one and reports the change of selection.
        /// </summary>
        private void Update()
        {
            levels.Children.Clear();
            foreach (var item in Chain())
            {
                levels.Children.Add(item);
            }

            var selected = SelectedBreadcrumb;
            if (selected != null)
            {
                var conversion = new PathConversionEventArgs { Mode = PathConversionEventArgs.ConversionMode.ToEdit };
                conversion.DisplayPath = string.Join(SeparatorString, Chain().Select(itm => itm.TraceText));
                conversion.EditPath = conversion.DisplayPath;
                PathConversion?.Invoke(this, conversion);
                isUpdating = true;
                try
                {
                    SetCurrentValue(PathProperty, conversion.EditPath);
                }
                finally
                {
                    isUpdating = false;
                }
            }

            var oldSelected = reportedSelection;
            if (!ReferenceEquals(oldSelected, selected))
            {
                reportedSelection = selected;
                RaiseEvent(new RoutedPropertyChangedEventArgs<BreadcrumbItem>(oldSelected, selected, SelectedBreadcrumbChangedEvent));
            }
        }
    }
}
