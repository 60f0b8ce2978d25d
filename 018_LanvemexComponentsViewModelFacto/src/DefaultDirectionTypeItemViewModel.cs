/*
 * Provides a direction-type list entry whose Value is a nullable DirectionType. The new property
 * hides the base Value, and the empty constructor leaves it null.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="DirectionType"/> in a static repository.
    /// </summary>
    public class DefaultDirectionTypeItemViewModel : DefaultStaticRepositoryItemViewModel, IDirectionTypeItemViewModel
    {
        #region Properties

        public new DirectionType? Value { get; set; }

        #endregion

        #region Construct

        public DefaultDirectionTypeItemViewModel()
        {
        }
        #endregion
    }
}
