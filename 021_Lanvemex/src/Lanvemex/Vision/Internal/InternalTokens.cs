/*
 * Declares forty-two sealed internal classes, InternalToken01 to InternalToken42, each holding one
 * or two static readonly fields of its own type and nothing else. No code here assigns those
 * fields, and C# lets a static readonly field be assigned only by its own type's initializers or
 * static constructor, so each reads as null. No class declares a constructor, so each gets the
 * implicit parameterless one, and being internal, the types are reachable only inside this
 * assembly.
 */
namespace Lanvemex.Vision.Internal
{
	internal sealed class InternalToken01
	{
		/// <summary>
		/// Two fields of the same type, First internal and Second protected internal; both read
		/// null, so only their names tell them apart.
		/// </summary>
		internal static readonly InternalToken01 First;
		/// <summary>
		/// protected internal means internal or protected; the class is sealed, so no subclass can
		/// exist and Second is reachable exactly where an internal member is.
		/// </summary>
		protected internal static readonly InternalToken01 Second;
	}

	internal sealed class InternalToken02
	{
		internal static readonly InternalToken02 Instance;
	}

	internal sealed class InternalToken03
	{
		internal static readonly InternalToken03 Instance;
	}

	internal sealed class InternalToken04
	{
		internal static readonly InternalToken04 Instance;
	}

	internal sealed class InternalToken05
	{
		/// <summary>
		/// Same reach as internal, since sealed rules out the protected half.
		/// </summary>
		protected internal static readonly InternalToken05 Instance;
	}

	internal sealed class InternalToken06
	{
		protected internal static readonly InternalToken06 Instance;
	}

	internal sealed class InternalToken07
	{
		internal static readonly InternalToken07 Instance;
	}

	internal sealed class InternalToken08
	{
		internal static readonly InternalToken08 Instance;
	}

	internal sealed class InternalToken09
	{
		internal static readonly InternalToken09 Instance;
	}

	internal sealed class InternalToken10
	{
		/// <summary>
		/// The modifiers are reversed from InternalToken01: First is protected internal and Second
		/// internal, which in a sealed class gives both the same access.
		/// </summary>
		protected internal static readonly InternalToken10 First;
		internal static readonly InternalToken10 Second;
	}

	internal sealed class InternalToken11
	{
		protected internal static readonly InternalToken11 Instance;
	}

	internal sealed class InternalToken12
	{
		internal static readonly InternalToken12 Instance;
	}

	internal sealed class InternalToken13
	{
		protected internal static readonly InternalToken13 Instance;
	}

	internal sealed class InternalToken14
	{
		protected internal static readonly InternalToken14 Instance;
	}

	internal sealed class InternalToken15
	{
		protected internal static readonly InternalToken15 Instance;
	}

	internal sealed class InternalToken16
	{
		internal static readonly InternalToken16 Instance;
	}

	internal sealed class InternalToken17
	{
		protected internal static readonly InternalToken17 Instance;
	}

	internal sealed class InternalToken18
	{
		internal static readonly InternalToken18 Instance;
	}

	internal sealed class InternalToken19
	{
		protected internal static readonly InternalToken19 Instance;
	}

	internal sealed class InternalToken20
	{
		protected internal static readonly InternalToken20 Instance;
	}

	internal sealed class InternalToken21
	{
		internal static readonly InternalToken21 Instance;
	}

	internal sealed class InternalToken22
	{
		internal static readonly InternalToken22 Instance;
	}

	internal sealed class InternalToken23
	{
		internal static readonly InternalToken23 Instance;
	}

	internal sealed class InternalToken24
	{
		internal static readonly InternalToken24 Instance;
	}

	internal sealed class InternalToken25
	{
		internal static readonly InternalToken25 Instance;
	}

	internal sealed class InternalToken26
	{
		protected internal static readonly InternalToken26 Instance;
	}

	internal sealed class InternalToken27
	{
		internal static readonly InternalToken27 Instance;
	}

	internal sealed class InternalToken28
	{
		internal static readonly InternalToken28 Instance;
	}

	internal sealed class InternalToken29
	{
		/// <summary>
		/// Same pairing as InternalToken10: First protected internal, Second internal.
		/// </summary>
		protected internal static readonly InternalToken29 First;
		internal static readonly InternalToken29 Second;
	}

	internal sealed class InternalToken30
	{
		protected internal static readonly InternalToken30 Instance;
	}

	internal sealed class InternalToken31
	{
		protected internal static readonly InternalToken31 Instance;
	}

	internal sealed class InternalToken32
	{
		internal static readonly InternalToken32 Instance;
	}

	internal sealed class InternalToken33
	{
		protected internal static readonly InternalToken33 Instance;
	}

	internal sealed class InternalToken34
	{
		internal static readonly InternalToken34 Instance;
	}

	internal sealed class InternalToken35
	{
		protected internal static readonly InternalToken35 Instance;
	}

	internal sealed class InternalToken36
	{
		internal static readonly InternalToken36 Instance;
	}

	internal sealed class InternalToken37
	{
		internal static readonly InternalToken37 Instance;
	}

	internal sealed class InternalToken38
	{
		internal static readonly InternalToken38 Instance;
	}

	internal sealed class InternalToken39
	{
		internal static readonly InternalToken39 Instance;
	}

	internal sealed class InternalToken40
	{
		internal static readonly InternalToken40 Instance;
	}

	internal sealed class InternalToken41
	{
		internal static readonly InternalToken41 Instance;
	}

	internal sealed class InternalToken42
	{
		/// <summary>
		/// As in InternalToken05, protected internal here grants no more than internal, because
		/// every class in this namespace is sealed.
		/// </summary>
		protected internal static readonly InternalToken42 Instance;
	}
}
