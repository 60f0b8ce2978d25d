/*
 * Declares Marker001 with no access modifier, which makes it internal, holding one shared static
 * readonly object.
 */
namespace Printing
{
using System.Windows.Interop;                           

sealed class Marker001
{                                  
protected internal static readonly Marker001 Instance=new Marker001();           
}                                                       
}                                                       
