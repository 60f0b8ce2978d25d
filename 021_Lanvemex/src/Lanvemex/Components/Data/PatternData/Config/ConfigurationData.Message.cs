using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Config
{
    /// <summary>
    /// This is the message that is propagated by the event aggregator.
    /// It indicates that a <see cref="IConfigurationProperty{T}.Value">property value</see> 
    /// has changed.
    /// </summary>
    public sealed class ConfigurationDataChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// Look at the <see cref="IConfigurationProperty{T}.ValueSet">ValueSet event</see>
        /// and the <see cref="IConfigurationProperty{T}.ValueChanged">ValueChanged event</see> 
        /// for more infromations.
        /// </summary>
        public enum ChangeKind
        {
            /// <summary>
            /// The value has been set, it's the first time. Look at the 
            /// <see cref="IConfigurationProperty{T}.ValueSet">ValueSet event</see> 
            /// for more infromations.
            /// </summary>
            ValueSetFirstTime = 0,

            /// <summary>
            /// The value has changed. Look at the 
            /// <see cref="IConfigurationProperty{T}.ValueChanged">ValueChanged event</see> 
            /// for more infromations.
            /// </summary>
            ValueChanged = 1,

            /// <summary>
            /// The value was removed, so the parent's value applies again (the configuration adapter's
            /// removal).
            /// </summary>
            Removed = 2
        }

        /// <summary>
        /// Construct.
        /// </summary>
        /// <param name="property">The property that changed the value.</param>
        internal ConfigurationDataChangedMessage(IConfigurationData Configuration, ChangeKind Change, ConfigurationProperties property)
        {
            // The constructor parameters are capitalised while the properties keep the same names,
            // so the this. prefix is what tells the property apart from the parameter.
            this.Kind = Change;
            this.Configuration = Configuration;
            // The changed properties are exposed as Value; it has an internal setter, so code in
            // this assembly can change it after the message has been built.
            this.Value = property;
        }


        /// <summary>
        /// The <see cref="ChangeKind">kind</see> of changes the cause this message to be emitted.
        /// </summary>
        public ChangeKind Kind { get; private set; }
        
        /// <summary>
        /// The <see cref="Lanvemex.Components.Data.PatternData.Config.IConfigurationData">configuration
        /// binary stored in the pattern file.</see> that contained the properties that were changed.
        /// </summary>
        public IConfigurationData Configuration { get; private set; }

        /// <summary>
        /// The <see cref="Lanvemex.Components.Data.PatternData.Config.ConfigurationProperties">properties</see>
        /// that has been changed.
        /// </summary>
        public ConfigurationProperties Value { get; internal set; }
    }
}
