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

        [Fact]
        public void TheDialogsDefaultShapeTypeReachesTheSetterThatGivesTheShapeItsSelectedSizeAndFabricPiece()
        {
            // The dialog selects the first shape type for a new user; the manager takes, of the setters that carry its
            // id, the first by type name.
            var shapeTypes = XDocument.Load(typeof(ITemplateManager).Assembly.GetManifestResourceStream(
                "Lanvemex.Components.UI.UserControls.ShapeGradingProperties.NewGradingShapeTemplate.xml"));
            var defaultId = new Guid(shapeTypes.Root.Elements().Elements().First().Attribute("Id").Value.Replace("gid:{", string.Empty).Replace("}", string.Empty));
            var manager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
            var setterNames = (System.Collections.Generic.Dictionary<string, string>)manager.GetType()
                .GetProperty("TelrozoTemplateSetterTypeNames", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            // Setter 109 adds the size, makes it the selected one, and adds its single shape and the fabric piece.
            Assert.Equal("TelrozoTemplateSetter109", setterNames[defaultId.ToString().ToUpperInvariant()]);
        }
    }
}
