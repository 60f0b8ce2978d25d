using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A region's configuration (the one IConfigurationData): the settings set on it saved under
    /// the storage schema's entry with their types, unset ones taken from its parent. Loading back
    /// stops under Mono: its Load reads Key16 values, whose type needs PresentationCore.
    /// </summary>
    public class ConfigurationStoreTests
    {
        [Fact]
        public void SetSettingsAreSavedWithTheirTypesAndUnsetOnesComeFromTheParent()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IConfigurationData parent = DependencyInjectionFactory.GetInstance<IConfigurationData>();
            parent.StitchWidth = 70;
            var child = (IConfigurationData)Activator.CreateInstance(parent.GetType(), parent);
            child.DoS0YOnMcStart = true;
            Assert.Equal(70, child.StitchWidth);

            XElement node = child.Save(schema, new XElement("Configuration"));
            Assert.Equal("1", (string)node.Attribute("t0"));
            XElement setting = node.Element("S0YOnMcStart");
            Assert.Equal("Boolean", (string)setting.Attribute("t1"));
            Assert.Equal("true", ((string)setting.Attribute("v")).ToLowerInvariant());
            Assert.Null(node.Element("StitchWidth"));
        }
    }
}
