using System;
using System.Reflection;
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
        public void ASegmentTemplateIdFindsItsSetterAndAnUnknownIdLoadsNothing()
        {
            // the id of segment templates 40, 85 and 126 (the first by name, 126, is taken), in the form the
            // manager is given it (Guid.ToString)
            var setterRan = Assert.Throws<TargetInvocationException>(() => LoadTableTemplate("578113d9-f756-493b-b246-6e97a0bd3cc6"));
            // (a type name that doesn't resolve would fail in Activator.CreateInstance instead)
            Assert.IsNotType<ArgumentNullException>(setterRan.InnerException);

            Assert.False(LoadTableTemplate(Guid.NewGuid().ToString()));
        }
    }
}
