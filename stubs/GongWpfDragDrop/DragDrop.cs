// Stand-in for gong-wpf-dragdrop (GongSolutions.Wpf.DragDrop): what a drop target is told about a drag
// over it, and the adorner that marks where the drop inserts.
using System;
using System.Windows;
using System.Windows.Documents;

namespace GongSolutions.Wpf.DragDrop
{
	/// <summary>A drag over a drop target.</summary>
	public interface IDropInfo
	{
		object Data { get; }

		object TargetItem { get; }

		Type DropTargetAdorner { get; set; }

		DragDropEffects Effects { get; set; }
	}

	/// <summary>The adorners a drop target can show.</summary>
	public static class DropTargetAdorners
	{
		public static Type Insert => typeof(DropTargetInsertionAdorner);
	}

	/// <summary>Marks where a drop inserts.</summary>
	public class DropTargetInsertionAdorner : Adorner
	{
		public DropTargetInsertionAdorner(UIElement adornedElement)
			: base(adornedElement)
		{
		}
	}
}
