/*
 * Builds the program's exceptions from localized resource strings. The dynamic parts (a type name,
 * a parameter name, a key or a count) are spliced between fixed message pieces. Each method
 * returns the exception without throwing it, so callers write "throw StandardExceptions.X(...)".
 * The exception type chosen varies per helper and does not always match the helper's name.
 */
using System;

namespace Lanvemex.Components.Infrastructure
{
    using Lanvemex.Components.Infrastructure.Properties;

    public static class StandardExceptions
    {
        #region Public Methods and Operators
        // ReSharper disable once UnusedMember.Global
        public static Exception ContractFailure<T>()
        {

            // The message is resource text, then the full name of T, then a closing resource
            // fragment.
            return new Exception(Resources.ErrorDescription_ContractFailureException + typeof(T).FullName + Resources.ErrorDescription_ContractFailureException_part2);
        }
        // ReSharper disable once UnusedMember.Global
        public static Exception InvalidNumberGraspers(int count)
        {
            // The count is appended as-is, after the resource text.
            return new InvalidOperationException(Resources.ErrorDescription_GrasperRecipe_Process_InvalidNumberGraspers + count);
        }
        public static Exception ArgumentNullReference(string parameterName)
        {
            return new ArgumentNullException(Resources.ErrorDescription_ArgumentNullReferenceException + parameterName + Resources.ErrorDescription_ArgumentNullReferenceException_part2);
        }

        public static Exception ArgumentWrongType<T>(string parameterName, object value)
        {
            // The null-reference "_part2" fragment is reused to join the parameter name to the
            // expected type. value.GetType() means a null value throws NullReferenceException
            // while the message is being built.
            return new InvalidOperationException(Resources.ErrorDescription_ArgumentTypeException +
                    parameterName + Resources.ErrorDescription_ArgumentNullReferenceException_part2
                    + typeof(T).FullName + Resources.ErrorDescription_ArgumentTypeException_part2
                    + value.GetType().FullName);
        }
        public static Exception MissingHelpTopic(object instance)
        {
            // Names the runtime type of the instance, not its static type, so subclasses report
            // themselves. A null instance throws while the message is being built.
            return new InvalidOperationException(Resources.ErrorDescription_MissingHelpTopicException + instance.GetType().FullName);
        }

        public static Exception KeyNotFound(int key, object instance)
        {
            // The message is resource text, the key, a second fragment, and the runtime type name
            // of the instance that was searched.
            return new ArgumentException(Resources.ErrorDescription_KeyNotFoundException + key + Resources.ErrorDescription_KeyNotFoundException_part2 + instance.GetType().FullName);
        }
        public static Exception AccessViolation(string description)
        {
            // Wraps the caller's text unchanged, with no resource prefix.
            return new ArgumentException(description);
        }
        #endregion Public Methods and Operators

    }

}
