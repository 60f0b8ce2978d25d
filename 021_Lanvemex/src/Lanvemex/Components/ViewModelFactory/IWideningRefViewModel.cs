/*
 * Widening reference view model in which each editable setting pairs a non-nullable Default getter
 * with a nullable settable value, so a setting can be left unset while its default stays readable.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  public interface IWideningRefViewModel : IRepositoryBindingBase,
                                           INotifyPropertyChanged
  {
    IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }
    
    UnionKeyOrId DefaultFillingUnionKeyOrId { get; }
    
    int DefaultIncrease { get; }

    ShapeOverlapWidthWidening DefaultShapeOverlapWidthWidening { get; }

    ushort DefaultWidth { get; }

    /// <summary>
    /// Marked CanBeNull, unlike DefaultFillingKnittingElementViewModel.
    /// </summary>
    [CanBeNull] IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }

    UnionKeyOrId? FillingUnionKeyOrId { get; set; }

    int? Increase { get; set; }

    ShapeOverlapWidthWidening? ShapeOverlapWidthWidening { get; set; }

    ushort? Width { get; set; }

    /// <summary>
    /// Separate from PropertyChanged, which the interface also requires; handlers receive a
    /// WideningRefProperties value.
    /// </summary>
    event EventHandler<EventArgs<WideningRefProperties>> ItemChanged;
  }
}
