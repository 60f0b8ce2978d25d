using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Property names and binding paths taken from lambdas, so renaming a property also renames
    /// its bindings, sort descriptions and change checks.
    /// </summary>
    public static partial class Property
    {
        /// <summary>
        /// The property path of a lambda such as () =&gt; dummyItem.Item.Distance: the chain of
        /// properties read from the last field or value it starts at, here "Item.Distance".
        /// </summary>
        public static string NameOf<T>(Expression<Func<T>> expression)
        {
            var member = (MemberExpression)expression.Body;
            string path = member.Member.Name;
            while (member.Expression is MemberExpression owner && owner.Member is PropertyInfo)
            {
                path = owner.Member.Name + "." + path;
                member = owner;
            }

            return path;
        }

        /// <summary>
        /// Whether a PropertyChanged notification for changedPropertyName concerns propertyName, a
        /// name or a path whose last property is the one the notifying object raises (as NameOf
        /// gives "ColorItem.ItemColor" for ColorItem's ItemColor). An empty or null name announces
        /// that all properties changed.
        /// </summary>
        public static bool ChangedValidation(this string changedPropertyName, string propertyName)
        {
            return string.IsNullOrEmpty(changedPropertyName) || changedPropertyName == propertyName.Substring(propertyName.LastIndexOf('.') + 1);
        }
    }
}
