namespace Lanvemex.Vision.Externals
{
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.Templates;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;

    /// <summary>
    /// The template setters the template manager finds by their ids, and its configuration template.
    /// </summary>
    internal sealed partial class VisionLogic
    {
        private static readonly Lazy<Dictionary<string, string>> SetterTypeNames = new Lazy<Dictionary<string, string>>(FindTelrozoTemplateSetters);

        /// <summary>
        /// Gets the namespace prefix of the template setters' type names.
        /// </summary>
        private static string TelrozoTemplateSetterNamespace
        {
            get { return typeof(ITelrozoTemplateSetter).Namespace + "."; }
        }

        /// <summary>
        /// Gets the type names of the template setters by their template id: the Guid each setter
        /// carries, in upper case. Where setters share a Guid, the first by type name is taken.
        /// </summary>
        private static Dictionary<string, string> TelrozoTemplateSetterTypeNames
        {
            get { return SetterTypeNames.Value; }
        }

        private static Dictionary<string, string> FindTelrozoTemplateSetters()
        {
            var setterNames = new Dictionary<string, string>();
            foreach (var type in LoadableTypes(typeof(ITelrozoTemplateSetter).Assembly).Where(t => t.Namespace == typeof(ITelrozoTemplateSetter).Namespace
                                                  && t.IsClass && !t.IsAbstract && typeof(ITelrozoTemplateSetter).IsAssignableFrom(t))
                                      .OrderBy(t => t.Name, StringComparer.Ordinal))
            {
                var guid = Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false) as GuidAttribute;
                if (guid == null)
                {
                    continue;
                }

                string templateId = new Guid(guid.Value).ToString().ToUpperInvariant();
                if (!setterNames.ContainsKey(templateId))
                {
                    setterNames.Add(templateId, type.Name);
                }
            }

            return setterNames;
        }

        /// <summary>
        /// Gets the types of the assembly that load; those that fail to load (their members need an
        /// assembly that is absent) are skipped.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
            catch (TypeLoadException)
            {
                // The runtime gave up on the whole list: the types are resolved one by one.
                var types = new List<Type>();
                for (int row = 1; ; row++)
                {
                    try
                    {
                        types.Add(assembly.ManifestModule.ResolveType(0x02000000 + row));
                    }
                    catch (TypeLoadException)
                    {
                    }
                    catch (ArgumentException)
                    {
                        return types;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the configuration template into the given configuration: false where no template
        /// file is found.
        /// </summary>
        private bool LoadConfigurationTemplate(IConfigurationData configuration)
        {
            var templateFile = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, "Configuration", string.Empty, TemplateType.typePattern);
            if (string.IsNullOrWhiteSpace(templateFile))
            {
                return false;
            }

            return configuration.Load(XDocument.Load(ReadTemplateFile(templateFile)).Root);
        }
    }
}
