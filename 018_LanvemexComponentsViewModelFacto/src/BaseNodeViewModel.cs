/*
 * Base for view models under a shape-line view model that must react when the default shape-line
 * values change. The constructor subscribes the abstract OnDefaultValuesChanged to the defaults'
 * ItemChanged event, and Cleanup removes that handler, so every instance needs a Cleanup call. For
 * a sub-line, the constructor also looks up the main line once.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	public abstract class BaseNodeViewModel : BindingBase, ICleanup
	{
		protected BaseNodeViewModel( TableItemShapeLineViewModel parentViewModel, IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel )
		{
			if (defaultShapeLineValuesViewModel == null)
				throw new Exception("No ShapeElement assinged to this ShapeLine");

			ParentViewModel = parentViewModel;

			DefaultShapeLineValuesViewModel = defaultShapeLineValuesViewModel;
			DefaultShapeLineValuesViewModel.ItemChanged += OnDefaultValuesChanged;

			// MainLine stays null unless this is a sub-line. parentViewModel must not be null,
			// because IsSubLine is read from it here.
			if (ParentViewModel.IsSubLine)
			{
				MainLine = ParentViewModel.ParentViewModel.GetMainLine( ParentViewModel );
			}
		}

		internal IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel { get; }

		[CanBeNull]
		internal TableItemShapeLineViewModel MainLine { get; }

		internal TableItemShapeLineViewModel ParentViewModel { get; }

		protected abstract void OnDefaultValuesChanged( object sender, EventArgs<DefaultShapeLineValuesProperties> e );

		public virtual void Cleanup()
		{
			DefaultShapeLineValuesViewModel.ItemChanged -= OnDefaultValuesChanged;
		}

		internal void OnLanguageChanged()
		{
			OnPropertyChanged( () => Translation );
		}

		/// <summary>
		/// Returns true and runs the callback only when value is null. For example, a null int?
		/// fires propertyChanged, while 5 returns false and fires nothing.
		/// </summary>
		protected bool ShouldPropertyChangedByMainLineChanged<T>( T? value, Action propertyChanged )
			where T : struct
		{
			if ( value == null )
			{
				propertyChanged.Invoke();
				return true;
			}

			return false;
		}

		protected bool ShouldPropertyChangedByMainLineChanged<T>( T? value, Action propertyChanged, Action property2Changed )
			where T : struct
		{
			if ( value == null )
			{
				propertyChanged.Invoke();
				property2Changed.Invoke();
				return true;
			}

			return false;
		}
	}
}
