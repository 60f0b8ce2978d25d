/*
 * Declares the bindable header of a grading: article, customer, season, people, dates, gauge,
 * knitting technology, linking data and two images. Edits go through the settable properties. The
 * wrapped IGradingDefinition is read-only, and ItemChanged names the GradingDefinitionProperties
 * member that changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGradingDefinitionViewModel :
        IRepositoryBindingBase, INotifyPropertyChanged
    {
        string ArticleDescription { get; set; }
        string Comment { get; set; }
        string Customer { get; set; }
        string CustomerNumber { get; set; }
        DateTime DeliverDate { get; set; }
        int GaugeId { get; set; }
        /// <summary>
        /// Image1 and Image2 are settable System.Drawing bitmaps, while ImageSource1 and
        /// ImageSource2 are read-only WPF BitmapSource values, the type WPF image controls bind to.
        /// </summary>
        Bitmap Image1 { get; set; }
        Bitmap Image2 { get; set; }
        BitmapSource ImageSource1 { get; }
        BitmapSource ImageSource2 { get; }
        Lanvemex.Components.Data.PatternData.KnittingTechnology KnittingTechnology { get; set; }
        string LinkingGauge { get; set; }
        string LinkingMaterial { get; set; }
        string Retailer { get; set; }
        string Season { get; set; }
        string StyleNumber { get; set; }
        string Technician { get; set; }
        /// <summary>
        /// Read-only access to the definition record behind these properties.
        /// </summary>
        IGradingDefinition GradingDefinition { get; }

        event EventHandler<EventArgs<GradingDefinitionProperties>> ItemChanged;
    }
}
