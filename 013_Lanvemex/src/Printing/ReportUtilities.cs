/*
 * Declares three sealed, field-less marker types, Marker004 to Marker006. Each holds one shared
 * static readonly object created by a field initializer, and only that object's reference and type
 * distinguish it.
 */
namespace Printing

{using System;                                          
using System.Drawing.Printing;                          
using System.IO.Packaging;                              

internal sealed class Marker004
{
  protected internal static readonly Marker004 Instance = new Marker004();
}

internal sealed class Marker005
{
  protected internal static readonly Marker005 Instance = new Marker005();
}

internal sealed class Marker006
{
  internal static readonly Marker006 Instance = new Marker006();
}
}
