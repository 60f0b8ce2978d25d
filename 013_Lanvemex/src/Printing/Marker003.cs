/*
 * Marker003 defaults to internal accessibility and exposes one static readonly object, which other
 * code compares by reference or by type.
 */
namespace Printing

{using System;                                          

sealed class Marker003
{                                  
protected internal static readonly Marker003 Instance = new Marker003();         
}                                                       
}                                                       
