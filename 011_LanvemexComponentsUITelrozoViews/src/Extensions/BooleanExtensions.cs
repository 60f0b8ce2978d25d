/*
 * Turns a nullable Boolean into a plain one: null gives false, and true or false pass through
 * unchanged.
 */
using System;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class BooleanExtensions
    {
        internal static Boolean ToBool(this Boolean? value)
        {
            if (value == null)
            {
                return false;
            }
            
            return (Boolean) value;
        }
    }
}
