/*
 * Builds the mirroring dialog's content from the top level data presenter, read once at
 * construction. Beside it sits a mirrored result, recomputed from that same source each time a
 * mirror option is clicked. The constructor order matters: labels are translated, the source is
 * captured, then UpdateMirrored fills both images.
 */
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Technic;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The mirroring dialog's content: the pattern element being edited (the top level data
    /// presenter) and its copy mirrored by IPEMirroring at the axes chosen, side by side.
    /// </summary>
    public partial class PatternElementReflectionControl : UserControlBase, IPatternElementReflectionControl
    {
        public PatternElementReflectionControl()
        {
            this.InitializeComponent();
            this.NoitifyLanguageChange();
            // The as-cast gives null when the presenter is not a pattern element; UpdateMirrored
            // then skips mirroring and both images stay empty.
            this.PatternElementDataSource = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternElementData;
            this.UpdateMirrored();
        }

        public IPatternElementData PatternElementDataSource { get; private set; }

        public IPatternElementData PatternElementDataMirrored { get; private set; }

        public void NoitifyLanguageChange()
        {
            this.verticalAxis.Content = TranslationManager.Translation["Mirroring_VerticalAxis"].ToString();
            this.horizontalAxis.Content = TranslationManager.Translation["Mirroring_HorizontalAxis"].ToString();
            this.knittingElements.Content = TranslationManager.Translation["Mirroring_KnittingElements"].ToString();
            this.sourceLabel.Text = TranslationManager.Translation["Mirroring_Source"].ToString();
            this.mirroredLabel.Text = TranslationManager.Translation["Mirroring_Mirrored"].ToString();
        }

        /// <summary>
        /// Any option click recomputes from the source with all three current options, never from
        /// the previous mirrored result.
        /// </summary>
        private void OnMirrorOptionClick(object sender, RoutedEventArgs e)
        {
            this.UpdateMirrored();
        }

        private void UpdateMirrored()
        {
            var source = this.PatternElementDataSource;
            // IsChecked is nullable and only an explicit true counts, so an indeterminate box acts
            // as unchecked.
            this.PatternElementDataMirrored = source == null ? null : DependencyInjectionFactory.GetInstance<IPEMirroring>().Mirror(
                source, this.verticalAxis.IsChecked == true, this.horizontalAxis.IsChecked == true, this.knittingElements.IsChecked == true);
            this.sourceImage.Source = source?.MetaData.ThumbnailImage;
            // The result's thumbnail is refreshed before it is read, so the right-hand image
            // matches the mirrored data.
            this.PatternElementDataMirrored?.UpdateThumbnail();
            this.mirroredImage.Source = this.PatternElementDataMirrored?.MetaData.ThumbnailImage;
        }
    }
}
