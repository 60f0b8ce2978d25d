// Stand-in for Actipro WPF Shared (ActiproSoftware.Windows, .Media, .Input, .Extensions): resource locations,
// visual tree look-ups, the gesture modifier keys and adding a range to a collection.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace ActiproSoftware.Windows
{
	public static class ResourceHelper
	{
		/// <summary>The pack URI base of the resources in an assembly, ending with a slash.</summary>
		public static string GetLocationUriStringBase(Assembly assembly)
		{
			return "pack://application:,,,/" + assembly.GetName().Name + ";component/";
		}
	}
}

namespace ActiproSoftware.Windows.Media
{
	public static class VisualTreeHelperExtended
	{
		/// <summary>The nearest visual ancestor of the given type, or null.</summary>
		public static DependencyObject GetAncestor(DependencyObject obj, Type ancestorType)
		{
			DependencyObject parent = obj == null ? null : VisualTreeHelper.GetParent(obj);
			while (parent != null && !ancestorType.IsInstanceOfType(parent))
			{
				parent = VisualTreeHelper.GetParent(parent);
			}
			return parent;
		}

		public static T GetAncestor<T>(DependencyObject obj) where T : DependencyObject
		{
			return (T)GetAncestor(obj, typeof(T));
		}

		/// <summary>Every visual descendant of the given type, parents before their children.</summary>
		public static System.Collections.Generic.IList<DependencyObject> GetAllDescendants(this DependencyObject obj, Type descendantType)
		{
			var descendants = new System.Collections.Generic.List<DependencyObject>();
			AddDescendants(obj, descendantType, descendants);
			return descendants;
		}

		private static void AddDescendants(DependencyObject obj, Type descendantType, System.Collections.Generic.List<DependencyObject> descendants)
		{
			int count = obj == null ? 0 : VisualTreeHelper.GetChildrenCount(obj);
			for (int i = 0; i < count; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);
				if (descendantType.IsInstanceOfType(child))
				{
					descendants.Add(child);
				}
				AddDescendants(child, descendantType, descendants);
			}
		}
	}
}

namespace ActiproSoftware.Windows.Input
{
	/// <summary>The modifier keys of a key gesture.</summary>
	[Flags]
	public enum GestureModifierKeys
	{
		None = 0,
		Control = 2
	}
}

namespace ActiproSoftware.Windows.Extensions
{
	using System.Collections.Generic;

	public static class CollectionExtensions
	{
		/// <summary>Adds the items to the collection, in order.</summary>
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				collection.Add(item);
			}
		}
	}
}
