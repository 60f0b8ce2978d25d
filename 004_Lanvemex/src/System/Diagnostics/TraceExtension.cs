using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace System.Diagnostics
{
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Extends <see cref="Debug"/> and <see cref="Trace"/> with convenient methods.
    /// </summary>
    public static class TraceExtension
    {
        #region Private Fields

        /// <summary>
        /// The enabled T types
        /// </summary>
        private static readonly List<Type> EnabledTypes = new List<Type>();
        #endregion

        #region Public Methods

        /// <summary>
        /// Dumps the specified instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance">The instance.</param>
        public static void Dump<T>(T instance) where T : class
        {
            // A null instance is ignored before any output. The static type T is dumped, not the
            // runtime type, so members declared only on a derived class do not appear.
            if (instance == null) return;
            // ReSharper disable once ExplicitCallerInfoArgument
            Dump(typeof(T), instance, true);
        }

        /// <summary>
        /// With this call, logging for instances of type T will be enabled.
        /// Equivalent Write methods are <see cref="Write{T}(string)"/> and <see cref="Write{T}(string, object[])"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        [Conditional("TRACE")]
        public static void EnableLoggingForType<T>()
        {
            // A type can be added more than once. Because List.Remove drops only one entry, a type
            // enabled twice needs two Disable calls before Write goes quiet.
            EnabledTypes.Add(typeof(T));
        }

        /// <summary>
        /// With this call, logging for instances of type T will be disabled.
        /// Equivalent Write methods are <see cref="Write{T}(string)"/> and <see cref="Write{T}(string, object[])"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        [Conditional("TRACE")]
        public static void DisableLoggingForType<T>()
        {
            // The result of Remove is discarded, so disabling a type that was never enabled is a
            // silent no-op.
            bool ret = EnabledTypes.Remove(typeof(T));
        }

        /// <summary>
        /// Only if <see cref="EnableLoggingForType{T}"/> has been called for given type T before,
        /// outputs given text to debug console with [HH:mm:ss:ffff] prepended.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="text">String to output</param>
        [Conditional("TRACE")]
        public static void Write<T>(string text)
        {
            // The check matches the exact type only. Enabling a base type does not enable Write
            // for its derived types.
            if (EnabledTypes.Contains(typeof(T)))
            {
                Log.Debug(text);
            }
        }

        /// <summary>
        /// Only if <see cref="EnableLoggingForType{T}"/> has been called for given type T before,
        /// outputs given text with placeholders to debug console with [HH:mm:ss:ffff] prepended.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="format">String with parameters to output</param>
        /// <param name="args">Values for parameters. Must match the count of parameters in given text</param>
        [Conditional("TRACE")]
        public static void Write<T>(string format, params object[] args)
        {
            if (EnabledTypes.Contains(typeof(T)))
            {
                // Formatting happens only after the type check passes, so disabled types pay no
                // formatting cost. A format string whose placeholders exceed args still throws
                // FormatException when the type is enabled.
                Log.Debug(string.Format(format, args));
            }
        }

        /// <summary>
        /// Do not use from long running methods, only for debugging!
        /// Dumps public properties and fields of <paramref name="instance"/> of type <paramref name="type"/> to debug console.
        /// Indents values if used within other Dump calls.
        /// </summary>
        /// <param name="type">type of <paramref name="instance"/></param>
        /// <param name="instance">arbitrary class instance to dump</param>
        /// <param name="dumpBaseClass">true to include base class in dump</param>
        private static void Dump(Type type, object instance, bool dumpBaseClass)
        {
            // ReSharper disable once ExplicitCallerInfoArgument
            Log.Debug(string.Format("Dump type: {0}, instance {1}", type, instance));
            // ReSharper disable once ExplicitCallerInfoArgument
            Log.Debug("{");

            // The indent is read and then raised by 2 so that nested or base-class dumps print one
            // level deeper. This is undone by the -= 2 at the end. An exception from a getter
            // skips that restore and leaves Log.Indent raised.
            int indent = Log.Indent;
            Log.Indent = indent + 2;

            MemberInfo[] members = type.GetPublicPropertiesAndFields();
            foreach (MemberInfo member in members)
            {
                switch (member.MemberType)
                {
                    case MemberTypes.Field:
                        // Reflection lookup by name is repeated for each member. A property getter
                        // that throws will abort the whole dump.
                        object value1 = type.GetPublicFieldValue(member.Name).GetValue(instance);
                        if (value1 != null)
                        {
                            // ReSharper disable once ExplicitCallerInfoArgument
                            Log.Debug(
                                $"{member.Name} ({member.MemberType}) = {value1}");
                        }
                        else
                        {
                            // ReSharper disable once ExplicitCallerInfoArgument
                            Log.Debug($"{member.Name} ({member.MemberType}) = null");
                        }
                        break;
                    case MemberTypes.Property:
                        object value2 = type.GetPublicPropertyValue(member.Name).GetValue(instance, null);
                        if (value2 != null)
                        {
                            // ReSharper disable once ExplicitCallerInfoArgument
                            Log.Debug(
                                $"{member.Name} ({member.MemberType}) = {value2}");
                        }
                        else
                        {
                            // ReSharper disable once ExplicitCallerInfoArgument
                            Log.Debug($"{member.Name} ({member.MemberType}) = null");
                        }
                        break;
                    default:
                        // Members other than fields and properties are skipped without output.
                        continue;
                }
            }

            // Only one base level is dumped. The recursive call passes false, so for a chain such
            // as C : B : A, the members of C and B are printed but not A. The base level may also
            // repeat inherited public members already listed for the derived type.
            if (dumpBaseClass && type.BaseType != null)
            {
                type = type.BaseType;
                Dump(type, instance, false);
            }

            Log.Indent -= 2;
            // ReSharper disable once ExplicitCallerInfoArgument
            Log.Debug("}");
        }
        #endregion
    }
}
