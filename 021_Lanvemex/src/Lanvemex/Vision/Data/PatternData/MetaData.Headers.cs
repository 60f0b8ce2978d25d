using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data.PatternData
{
    /// <summary>
    /// The header store under the names the knitting element metadata calls it by (its base
    /// <c>GenericMetaData</c> is this class): each hands on to the member of the
    /// same meaning.
    /// </summary>
    partial class MetaData
    {
        protected bool HasHeader(Enum key) => HasMetaData(key);

        protected bool HasHeader(string key) => HasMetaData(key);

        protected T GetHeader<T>(Enum key) => GetMetaData<T>(key);

        protected void SetHeader<T>(Enum key, T value, [CallerMemberName] string propertyName = "") => SetMetaData(key, value, true, propertyName);

        protected XElement CreateHeaderElement(Enum key) => SerializeProperty(key);

        protected void CopyTo(MetaData other) => CopyMetaDataTo(other);
    }
}
