using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>
    /// Counts the handlers attached to a delegate or event field.
    /// </summary>
    public static class MulticastDelegateExtension
    {
        /// <summary>
        /// Возвращает длину делегата, представленного текущим объектом.
        /// </summary>
        /// <returns>Длина делегата, или нуль, если у делегата нет отслеживаемых списков.</returns>
        /// <filterpriority>2</filterpriority>
        public static int GetInvocationListLength(this MulticastDelegate instance)
        {
            // An event with no subscribers has a null delegate, and it reports 0 here instead of
            // throwing.
            if (instance == null) return 0;
            // GetInvocationList allocates a new array on every call.
            return instance.GetInvocationList().Length;
        }
    }
}
