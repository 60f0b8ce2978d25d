using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	/// <summary>
	/// Grid column whose cells show the row item through a data template, and through the editing
	/// template, when one is set, while editing.
	/// </summary>
	public class DataGridTemplateColumn : DataGridColumnBase
	{
		public DataTemplate CellTemplate { get; set; }

		public DataTemplate CellEditingTemplate { get; set; }

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateContent(this.CellTemplate);
		}

		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateContent(this.CellEditingTemplate ?? this.CellTemplate);
		}

		private FrameworkElement GenerateContent(DataTemplate template)
		{
			ContentPresenter contentPresenter = new ContentPresenter();
			contentPresenter.ContentTemplate = template;
			this.ApplyBaseBindings(contentPresenter);
			BindingOperations.SetBinding(contentPresenter, ContentPresenter.ContentProperty, new Binding());
			return contentPresenter;
		}
	}
}
