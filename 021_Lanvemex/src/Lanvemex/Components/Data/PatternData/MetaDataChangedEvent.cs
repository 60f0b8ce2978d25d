/*
 * Event arguments for a metadata change: the metadata, whether it changed or had a value set or
 * removed, and the property involved, which can test a property expression or give its name.
 */
using System;
using System.Linq.Expressions;

namespace Lanvemex.Components.Data.PatternData
{
  public sealed class MetaDataChangedEvent : EventArgs
  {
    public enum ChangeKind
    {
      Changed,
      ValueSet,
      ValueRemoved
    }

    public interface IMetaDataEncapsulatedProperty
    {
      bool IsProperty<TResult>(Expression<Func<TResult>> propertyExpression);
      string PropertyName { get; }
    }

    internal MetaDataChangedEvent(IMetaData metaData, ChangeKind kind, IMetaDataEncapsulatedProperty value)
    {
      Kind = kind;
      MetaData = metaData;
      Value = value;
    }

    public ChangeKind Kind { get; private set; }

    public IMetaData MetaData { get; private set; }

    public IMetaDataEncapsulatedProperty Value { get; private set; }
  }
}
