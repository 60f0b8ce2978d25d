/*
 * Loads a compiled XAML resource dictionary whose path mirrors the type argument's full name, once
 * in the constructor, and serves string-keyed reads from it. GetValue and GetAllKeys both read
 * that single dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    public class ResourceDictionaryWrapper<T> : ResourceDictionaryWrapperBase
    {
        private const string XamlFileExtension = ".xaml";
        private const string UrlSplitter = "/";
        private const string Component = "component";
        private readonly ResourceDictionary loadedResourceDictionary;

        public ResourceDictionaryWrapper()
        {
            var componentType = typeof(T);
            var assemblyName = componentType.Assembly.GetName().Name;
            // Every occurrence of the assembly name is removed, then dots become slashes: type
            // Foo.Bar.Baz in assembly Foo gives /Bar/Baz, so the URI becomes
            // /Foo;component/Bar/Baz.xaml.
            var filename = componentType.FullName.Replace(assemblyName, string.Empty).Replace(".", "/");
            var uriString = new System.Text.StringBuilder();
            uriString.Append(UrlSplitter);
            uriString.Append(assemblyName);
            uriString.Append(";");
            uriString.Append(Component);
            uriString.Append(filename);
            uriString.Append(XamlFileExtension);
            var url = uriString.ToString();
            // The as cast yields null when the loaded XAML is not a ResourceDictionary, and the
            // check below turns that into an exception.
            loadedResourceDictionary = Application.LoadComponent(new Uri(url, UriKind.Relative)) as ResourceDictionary;
            if (loadedResourceDictionary == null)
            {
                throw new NullReferenceException($"ResourceDictionary '{componentType.FullName}' konnte nicht geladen werden");
            }
        }

        public override object GetValue(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                // Null or empty keys are rejected before any lookup.
                throw new InvalidDataException();
            }

            return loadedResourceDictionary[key];
        }

        public override IEnumerable<string> GetAllKeys()
        {
            // Keys that are not strings are skipped.
            return loadedResourceDictionary.Keys.OfType<string>();
        }
    }
}
