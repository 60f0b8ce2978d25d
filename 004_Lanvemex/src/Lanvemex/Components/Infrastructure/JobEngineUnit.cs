/*
 * Pairs a delegate with its argument array for JobEngine and rejects a null delegate at
 * construction.
 */
using System;
using System.Windows.Threading;

namespace Lanvemex.Components.Infrastructure
{
    internal sealed class JobEngineUnit
    {
        private readonly Delegate _delegate;
        private readonly object[] _arguments;

        public JobEngineUnit(Delegate target, params object[] arguments)
        {
            if (target == null)
                throw new ArgumentNullException("Argument 'action' cannot be null");

            _delegate = target;
            // With no extra arguments, params supplies an empty array; an explicitly passed null
            // array is kept as null.
            _arguments = arguments;
        }

        #region Properties

        public Delegate Target
        {
            get
            {
                return _delegate;
            }
        }

        public object[] Arguments
        {
            get
            {
                return _arguments;
            }
        }

        #endregion Properties
    }
}
