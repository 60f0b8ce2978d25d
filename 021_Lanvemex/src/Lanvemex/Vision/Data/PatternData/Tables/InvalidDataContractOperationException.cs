using System;

namespace Lanvemex.Components.Infrastructure.Versioning
{
    /// <summary>
    /// Thrown by a data contract that has no stored form when it is asked to save or load.
    /// </summary>
    public class InvalidDataContractOperationException : InvalidOperationException
    {
        public InvalidDataContractOperationException()
        {
        }
    }
}
