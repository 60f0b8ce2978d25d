/*
 * Marker002: an internal sealed type with no data, whose single shared object is created by a
 * static field initializer.
 */
namespace Printing
{
sealed class Marker002
{                                  
 protected internal static readonly Marker002 Instance = new Marker002();
}                                                       
}                                                       
