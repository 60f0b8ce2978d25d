/*
 * Builds an editable print page from a customer layout. The constructor splits the page height
 * into header, body and footer PrintPanels, and Build refreshes them. The HeaderHeight and
 * FooterHeight setters write clamped values back into the layout and flag the page as modified.
 * IsModified and ResetModified combine and clear that flag together with the base class's own.
 */
using System;
using System.Windows;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A print page using a customer layout with editable header and footer heights.
    /// </summary>
    internal sealed class CustomerLayoutPage : LayoutPageBase
    {
        private const double BodySpacing = 10d;

        private readonly ICustomerLayout _layout;
        private bool _isModified;

        public CustomerLayoutPage(Size pageSize, ICustomerLayout layout)
        {
            PageSize = pageSize;
            // _layout must be assigned before the size calculations below, because HeaderHeight
            // and FooterHeight read straight from it.
            _layout = layout;
            _customerLayout = layout;
            PrintPanel.IsEditable = true;

            var size = new Size(pageSize.Width, HeaderHeight);
            var header = new PrintPanel(_layout.PrintItemsHeader, _printContext, PrintMode.Header);
            header.Size = size;
            header.Name = "Header";
            _header = header;

            // The body gets whatever height is left after header, footer and BodySpacing: a
            // 1000-high page with a 100 header and a 60 footer gives 1000 - 100 - 60 - 10 = 830.
            size = new Size(pageSize.Width, PageSize.Height - HeaderHeight - FooterHeight - BodySpacing);
            var body = new PrintPanel(_layout.PrintItems, _printContext, PrintMode.Body);
            body.Size = size;
            body.Name = "Body";
            _body = body;

            size = new Size(pageSize.Width, FooterHeight);
            var footer = new PrintPanel(_layout.PrintItemsFooter, _printContext, PrintMode.Footer);
            footer.Size = size;
            footer.Name = "Footer";
            _footer = footer;

            CanEdit = true;
        }

        public ActionRibbonCommand RestoreLayout
        {
            get { return Printing.PrintingCommands.RestoreCustomerLayout; }
        }

        public void Build()
        {
            // Numbering restarts at page 1 before the three panels are refreshed.
            _pageNumber = 1;
            _header.Refresh();
            _footer.Refresh();
            _body.Refresh();
        }

        public override bool IsModified
        {
            get { return base.IsModified || _isModified; }
        }

        public double HeaderHeight
        {
            get { return _layout.HeaderHeight; }
            set
            {
                // Negative heights are clamped to zero, so setting -5 stores 0. An unchanged value
                // neither marks the page modified nor raises a notification.
                double height = Math.Max(0d, value);
                if (!_layout.HeaderHeight.Equals(height))
                {
                    _layout.HeaderHeight = height;
                    _isModified = true;
                    OnPropertyChanged(nameof(HeaderHeight));
                }
            }
        }

        public double FooterHeight
        {
            get { return _layout.FooterHeight; }
            set
            {
                double height = Math.Max(0d, value);
                if (!_layout.FooterHeight.Equals(height))
                {
                    _layout.FooterHeight = height;
                    _isModified = true;
                    OnPropertyChanged(nameof(FooterHeight));
                }
            }
        }

        internal override void ResetModified()
        {
            base.ResetModified();
            _isModified = false;
        }
    }
}
