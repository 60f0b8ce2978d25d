/*
 * Converts reference-type objects to Base64 text with BinaryFormatter and back again. The two
 * Serialize overloads do the same work: one returns the string, the other passes it to a callback.
 * DeSerialize reverses the steps. It decodes the Base64, runs the formatter on the bytes and casts
 * the result to T. A null source produces no output, and an empty or null string yields a newly
 * constructed T.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// A binary action serializer.
    /// </summary>
    internal class ActionBinarySerializer
    {
        /// <summary>
        /// Serializes the specified source instance.
        /// </summary>
        /// <typeparam name="T">A type.</typeparam>
        /// <param name="source">The source instance.</param>
        /// <param name="action">The action.</param>
        public void Serialize<T>(T source, Action<string> action) where T : class
        {
            // A null source returns before anything is serialized, so the callback is never
            // invoked, not even with an empty string.
            if (source == null)
            {
                return;
            }

            using (var memoryStream = new MemoryStream())
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, source);
                var xmlString = Convert.ToBase64String(memoryStream.ToArray());
                // If the callback is null, the serialized text is built and then discarded.
                action?.Invoke(xmlString);
            }
        }

        /// <summary>
        /// Serializes the specified source instance.
        /// </summary>
        /// <typeparam name="T">A type.</typeparam>
        /// <param name="source">The source instance.</param>
        /// <returns>
        /// The serialized base64 string
        /// </returns>
        public string Serialize<T>(T source) where T : class
        {
            // A null source returns the empty string. Passing that string to DeSerialize gives a
            // default-constructed T rather than null.
            var base64String = string.Empty;
            if (source == null)
            {
                return base64String;
            }

            using (var memoryStream = new MemoryStream())
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, source);
                base64String = Convert.ToBase64String(memoryStream.ToArray());
            }

            return base64String;
        }

        /// <summary>
        /// DeSerializes the specified base64 string.
        /// </summary>
        /// <typeparam name="T">A type.</typeparam>
        /// <param name="source">The source instance.</param>
        /// <returns>The deserialized instance.</returns>
        public T DeSerialize<T>(string source) where T : class, new()
        {
            // The instance is created before the input is checked so that empty input can return
            // it. The new() constraint is what allows this.
            var deserializedSource = new T();
            if (string.IsNullOrEmpty(source))
            {
                return deserializedSource;
            }

            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            // That exception is not caught here.
            using (var memoryStream = new MemoryStream(Convert.FromBase64String(source)))
            {
                var formatter = new BinaryFormatter();
                memoryStream.Seek(0, SeekOrigin.Begin);
                try
                {
                    deserializedSource = (T)formatter.Deserialize(memoryStream);
                }
                catch (SerializationException)
                {
                    // Only SerializationException maps to null. A stream holding an object of
                    // another type fails at the cast in the try block with InvalidCastException,
                    // which propagates.
                    return null;
                }
            }

            return deserializedSource;
        }
    }
}
