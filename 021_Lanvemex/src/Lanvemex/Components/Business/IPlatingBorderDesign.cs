using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// generates a platting border with given stepping
    /// </summary>
    
    [Guid("5AB7188D-9007-45E1-84F5-23D9DF751A80")]
    public interface IPlatingBorderDesign
    {
        /// <summary>
        /// make the state valid for processing a border
        /// </summary>
        bool DoSetCarriageDirection { get; set; }

        /// <summary>
        /// Gets or sets the start carriage direction.
        /// </summary>
        /// <value>
        /// The start carriage direction.
        /// </value>
        IControlDataEnums.CarriageDirection StartCarriageDirection { get; set; }

        /// <summary>
        /// state which will be used for processing
        /// </summary>
        IStateDataBase StateData { get; set; }

        /// <summary>
        /// Gets or sets the step width on the left.
        /// </summary>
        /// <value>
        /// The step width on the left.
        /// </value>
        int StepWidthLeft { get; set; }

        /// <summary>
        /// Gets or sets the step width on the right.
        /// </summary>
        /// <value>
        /// The step width on the right.
        /// </value>
        int StepWidthRight { get; set; }

        /// <summary>
        /// decides if the selection will be used as limitation
        /// </summary>
        bool UseSelection { get; set; }

        /// <summary>
        /// processes platting border
        /// </summary>
        void Process();
    }
}
