namespace Lanvemex.Components.Data.Templates {

    public sealed partial class TelrozoTemplateSetter95basicData : ITelrozoTemplateSetter {
        /// <summary>
        /// creates a new instance of this class.
        /// </summary>
        public TelrozoTemplateSetter95basicData() { }
    }
}
