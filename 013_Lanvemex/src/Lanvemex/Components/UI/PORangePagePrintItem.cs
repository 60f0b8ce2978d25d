/*
 * Supplies the data for a PO range print page from one sales order. TableItems exposes the order's
 * line items for binding, and Caption builds the localized page title. Build fills a
 * PrintColumnLayout with column descriptors that bind to TableItem members. Column A always
 * receives six descriptors, while column B receives the weight pair only when the sales order
 * reports weight percentages as available.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Represents the print item for <see cref="PORangePage"/>
    /// </summary>
    internal sealed class PORangePagePrintItem : PrintItemsContainer
    {
        private readonly Lanvemex.Components.Data.Tma.ISalesOrder _salesOrder;

        /// <summary>
        /// Initializes new instance of <see cref="PORangePagePrintItem"/>
        /// </summary>
        /// <param name="salesOrder">the sales order</param>
        public PORangePagePrintItem(Lanvemex.Components.Data.Tma.ISalesOrder salesOrder)
        {
            _salesOrder = salesOrder;
        }

        /// <summary>
        /// The table items.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public IEnumerable<TableItem> TableItems
        {
            // Returns the sales order's LineItems as they are at each read, so bindings see
            // whatever the order holds at that moment.
            get { return _salesOrder.LineItems; }
        }

        /// <summary>
        /// The caption.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public string Caption
        {
            get 
            {
                // Page_Of is used as the format string, with the localized PO range title as
                // argument {0} and the order's SalesOrder value as argument {1}.
                return string.Format(
                    Melnoro.Localization.Application.TranslationsPrinting.Page_Of, 
                    Melnoro.Localization.Application.TranslationsPrinting.PORange_PageTitle, 
                    _salesOrder.SalesOrder);
            }
        }

        public void Build(PrintColumnLayout columnLayout)
        {
            // The dummy item, built over the line items with index 0, is used only inside the
            // lambdas passed to Property.NameOf. It gives those lambdas a typed receiver, so each
            // Binding comes from a compiler-checked member access instead of a literal string.
            var dummy = new TableItem(_salesOrder.LineItems, 0);

            // Column A
            {
                // Descriptors are added in sequence: first the YarnNumber column with an empty
                // header, then the columns headed Common_Source, Common_Quality, Common_Yarn,
                // Common_Tpy and Common_Vendor.
                var sourceAndYarn = columnLayout.ColumnA;
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = string.Empty,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<string>(() =>
                        dummy[0].YarnNumber),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Source,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<string>(() =>
                        dummy[0].Description),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Quality,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<string>(() => dummy[0].QualityUnit),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Yarn,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<string>(() => dummy[0].Quality),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                // ThreadsInYarn is the only int-typed binding in column A; the other five are
                // strings.
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Tpy,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<int>(() =>
                        dummy[0].ThreadsInYarn),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                sourceAndYarn.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Vendor,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<string>(() =>
                        dummy[0].Vendor),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
            }
            // Column B
            if (_salesOrder.WeightPercentIsAvailable)
            {
                // When WeightPercentIsAvailable is false, this method adds nothing to ColumnB.
                var weightData = columnLayout.ColumnB;
                weightData.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_Weight,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<double>(() => dummy[0].Weight),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
                weightData.Add(new PrintColumnDescriptor
                {
                    Header = Melnoro.Localization.Application.TranslationsPrinting.Common_WeightPercent,
                    Binding = Lanvemex.Components.Infrastructure.Property.NameOf<double>(() => dummy[0].WeightPercent),
                    HorizontalTextAlignment = System.Windows.HorizontalAlignment.Center,
                });
            }
        }
    }
}
