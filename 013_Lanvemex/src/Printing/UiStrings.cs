/*
 * Declares four sealed marker types, Marker007 to Marker010. Each holds one static readonly object
 * built by a field initializer; protected internal and internal grant equal reach because the
 * classes are sealed.
 */
namespace Printing
{
using System.Resources;                                 

internal sealed class Marker007
{
  protected internal static readonly Marker007 Instance = new Marker007();
}

internal sealed class Marker008
{
  protected internal static readonly Marker008 Instance = new Marker008();
}

internal sealed class Marker009
{
  protected internal static readonly Marker009 Instance = new Marker009();
}

internal sealed class Marker010
{
  internal static readonly Marker010 Instance = new Marker010();
}
}
