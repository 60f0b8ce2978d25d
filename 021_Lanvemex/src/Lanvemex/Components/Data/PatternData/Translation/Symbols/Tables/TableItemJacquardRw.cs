using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data;

namespace Lanvemex.Components.Data.PatternData.Translation.Symbols.Tables
{
  /// <summary>
  /// The base of the jacquard table item (<see cref="TableItemJacquard"/>, the jacquard's read and
  /// writable item): the table item base (<see cref="ItemDataBase"/>).
  /// </summary>
  internal abstract class TableItemJacquardRw : ItemDataBase
  {
    /// <summary>
    /// Marks a value of the item as changed where <paramref name="changed"/> is set.
    /// </summary>
    protected void SetDirty(bool changed)
    {
      if (changed)
      {
        _changeInfo.IsValue = true;
      }
    }

    /// <summary>
    /// Writes the item base's part into <paramref name="targetNode"/>.
    /// </summary>
    protected XElement SaveGeneric(IStorageSchema schema, XElement targetNode)
    {
      return base.Save(schema, targetNode);
    }

    /// <summary>
    /// Reads the item base's part from <paramref name="node"/>.
    /// </summary>
    protected bool LoadGeneric(XElement node)
    {
      return base.Load(node);
    }
  }
}
