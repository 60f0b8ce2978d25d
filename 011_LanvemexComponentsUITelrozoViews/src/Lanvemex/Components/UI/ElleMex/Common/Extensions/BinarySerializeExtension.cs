/*
 * Extension methods that turn a class instance into a string through an ActionBinarySerializer;
 * the one-argument overload builds a new serializer for each call and hands off to the
 * two-argument overload.
 */
using System.Diagnostics.CodeAnalysis;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

namespace Lanvemex.Components.UI.ElleMex.Common.Extensions
{
  internal static class BinarySerializeExtension
  {
    internal static string Serialize<
      [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "<Ignored>")] T>
      (this T source) where T : class, new()
    {
      return source.Serialize(new ActionBinarySerializer());
    }

    /// <summary>
    /// Serializes with a serializer the caller supplies; the result is whatever its Serialize
    /// returns for source.
    /// </summary>
    internal static string Serialize<
      [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "<Ignored>")] T>
      (this T source, ActionBinarySerializer actionBinarySerializer) where T : class, new()
    {
      return actionBinarySerializer.Serialize(source);
    }
  }
}
