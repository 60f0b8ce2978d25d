/*
 * Contract for one background-image table item: the image key, its double-valued position, X and Y
 * scale, integer rotation angle and opacity, and a single shape key with an offset from the
 * mid-bottom to that shape's origin point. Items implement IComparable.
 */
using System;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemBackgroundImageViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefBackgroundImage>, INotifyPropertyChanged, IComparable
	{
		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefBackgroundImageProperties>> ItemChanged;

		Data.Key16 ImageKey { get; set; }

		Data.Position<double> Position { get; set; }

		double ScaleX { get; set; }

		double ScaleY { get; set; }

		int RotationAngle { get; set; }

		double Opacity { get; set; }

		Data.Key16 SingleShapeKey { get; set; }

		Data.Position<double> MidBottomOffsetToSingleShapeOriginPoint { get; set; }

	}
}
