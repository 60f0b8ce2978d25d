using System;
using System.Diagnostics;

namespace Lanvemex.Vision.Infrastructure.Data
{
  internal static class ExceptionManager
  {
    /// <summary>
    /// Writes the exception to the trace protocol.
    /// </summary>
    public static void WriteExceptionToProtocol(Exception exception)
    {
      Trace.TraceError(exception.ToString());
    }
  }
}
