/*
 * Reads a member name from a lambda whose body is a member access. This works either without a
 * parameter, as in () => item.Width, or with the instance as parameter, as in x => x.Width, and
 * both give "Width". Any other body, such as a method call, gives an empty string. The source
 * argument only fixes TClass.
 */
using System;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class PropertyNameExtension
    {
        public static string GetPropertyName<TClass, TProperty>(this TClass source, Expression<Func<TProperty>> expression) where TClass : class
        {
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                return string.Empty;
            }

            return memberExpression.Member.Name;
        }

        public static string GetPropertyName<TClass, TProperty>(this TClass source, Expression<Func<TClass, TProperty>> expression) where TClass : class
        {
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                return string.Empty;
            }

            return memberExpression.Member.Name;
        }
    }
}
