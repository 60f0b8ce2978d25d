/*
 * Supplies the shared display text, indicator colour, icon resource, indicator text and
 * additional-value flag for the choice-list item view models that derive from it. Each setter
 * compares the new value with the stored one and only then assigns it and calls OnPropertyChanged,
 * so writing an unchanged value raises nothing.
 */
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
	public abstract class DefaultStaticRepositoryItemViewModel : BindingBase, IStaticRepositoryItem
	{
		#region private fields

		private	string			displayText;
		private bool			hasAdditionalValue;
		private Color			indicatorColor;
		private string			indicatorIconResource;
		private	string			indicatorText;

		#endregion

		protected DefaultStaticRepositoryItemViewModel()
		{
		        
		}

		public string DisplayText
		{
			get { return displayText; }
			set
			{
				if (displayText != value)
				{
					displayText = value;
					OnPropertyChanged();
				}
			}
		}

		public bool HasAdditionalValue
		{
			get
			{
				return this.hasAdditionalValue;
			}
			set
			{
				if(this.hasAdditionalValue != value)
				{
					this.hasAdditionalValue = value;
					OnPropertyChanged();
				}
			}
		}

		
		/// <summary>
		/// Color is a struct compared by its channel values, so assigning an equal colour from
		/// another source raises no notification.
		/// </summary>
		public Color IndicatorColor
		{
			get { return indicatorColor; }
			set
			{
				if (indicatorColor != value)
				{
					indicatorColor = value;
					OnPropertyChanged();
				}
			}
		}

		public string IndicatorIconResource
		{
			get { return indicatorIconResource; }
			set
			{
				if (indicatorIconResource != value)
				{
					indicatorIconResource = value;
					OnPropertyChanged();
				}
			}
		}

		public string IndicatorText
		{
			get { return indicatorText; }
			set
			{
				if (indicatorText != value)
				{
					indicatorText = value;
					OnPropertyChanged();
				}
			}
		}

        public void OnLanguageChanged()
        {
            
        }
    }
}
