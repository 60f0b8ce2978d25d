using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    internal abstract partial class StateDataBase
    {
        /// <summary>
        /// The settings the state holds: the needle actions of both beds and the colour table.
        /// A design region's expanded state takes them from the design state, then resets both
        /// needle actions and the colours.
        /// </summary>
        public StateSettings Settings { get; } = new StateSettings();

        /// <summary>
        /// The settings of a state; each value keeps what is set.
        /// </summary>
        internal sealed class StateSettings
        {
            public NeedleActionId FrontNeedleAction { get; set; }

            public NeedleActionId RearNeedleAction { get; set; }

            public ITableColor Colors { get; set; }

            /// <summary>
            /// Takes the needle actions of another state's settings, and its colour table where
            /// <paramref name="withColors"/> is set.
            /// </summary>
            public void CopyFrom(StateSettings source, bool withColors)
            {
                FrontNeedleAction = source.FrontNeedleAction;
                RearNeedleAction = source.RearNeedleAction;
                if (withColors)
                {
                    Colors = source.Colors;
                }
            }
        }
    }
}
