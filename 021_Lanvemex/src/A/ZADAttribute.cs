using System;

namespace A
{
	/// <summary>
	/// The obfuscator's marker on the shape line table item UYD ([ZAD]); nothing reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class ZADAttribute : Attribute
	{
	}
}
