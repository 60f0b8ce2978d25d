using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.Data
{
    /// <summary>
    /// A new grading shape from its template: the new grading shape dialog and the start page hand the chosen shape
    /// type to the template manager, which finds the template's setter by its id. The manager's own load
    /// (LoadTelrozoTemplate) and every setter work on Key16, which holds WPF colours and doesn't load under Mono, and
    /// on ShapeData, which doesn't build; so the test takes the manager's template step that finds the setter.
    /// </summary>
    public class TelrozoTemplateTests
    {
        private static bool LoadTableTemplate(string templateId)
        {
            var manager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
            var loadTableTemplate = manager.GetType().GetMethod(
                "LoadTableTemplate", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(IShapeData) }, null);
            // No shape is given: a setter found fails on it.
            return (bool)loadTableTemplate.Invoke(manager, new object[] { templateId, null });
        }

        [Fact]
        public void EveryShapeTypeOfTheNewShapeDialogFindsItsSetterAndAnUnknownIdLoadsNothing()
        {
            // The shape types the new grading shape control offers, whose Guid it hands to the manager.
            var shapeTypes = XDocument.Load(typeof(ITemplateManager).Assembly.GetManifestResourceStream(
                "Lanvemex.Components.UI.UserControls.ShapeGradingProperties.NewGradingShapeTemplate.xml"));
            var ids = shapeTypes.Root.Elements().Elements().Select(e => new Guid(e.Attribute("Id").Value.Replace("gid:{", string.Empty).Replace("}", string.Empty)));

            Assert.NotEmpty(ids);
            foreach (var id in ids)
            {
                var setterRan = Assert.Throws<TargetInvocationException>(() => LoadTableTemplate(id.ToString()));
                // (a type name that doesn't resolve would fail in Activator.CreateInstance instead)
                Assert.IsNotType<ArgumentNullException>(setterRan.InnerException);
            }

            Assert.False(LoadTableTemplate(Guid.NewGuid().ToString()));
        }
    }
}
