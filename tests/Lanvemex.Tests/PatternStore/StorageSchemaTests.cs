using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    public class StorageSchemaTests
    {
        // Parts of a document as the readers and writers name them in the schema.
        private enum Part
        {
            Pattern,
            FadeOutRef,
            NotInTheSchema,
        }

        [Fact]
        public void TheLatestSchemaGivesTheVersionEachPartIsWrittenIn()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

            Assert.True(schema.LoadLatestSchema());

            // the version a saved file carries is one its load takes
            Assert.True((bool)schema.GetType().GetMethod("IsSchemaCompatible", new[] { typeof(string) }).Invoke(null, new object[] { schema.SchemaVersion }));
            Assert.Equal(4, schema.GetVersion(Part.Pattern));
            Assert.Equal(20, schema.GetVersion(Part.FadeOutRef));
            // a part the schema doesn't name is not stored
            Assert.Equal(0, schema.GetVersion(Part.NotInTheSchema));
        }

        // A shape line is saved in the layout of the item type the schema gives (A's UYD.Save) and loaded only in the
        // merge line layout; a schema that gives none saves no shape line.
        [Fact]
        public void TheSchemaGivesTheShapeLineTheLayoutItsLoadTakes()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            var assembly = typeof(IStorageSchema).Assembly;
            var getEnum = assembly.GetType("A.GYDStorageExtensions").GetMethod("GetEnum").MakeGenericMethod(assembly.GetType("A.GYD"));

            object itemType = getEnum.Invoke(null, new object[] { schema, System.Enum.Parse(assembly.GetType("A.UOV"), "ItemType") });

            Assert.Equal("TableItemMergeLine", itemType.ToString());
        }

        [Fact]
        public void ASchemaThatIsNotShippedCannotBeLoaded()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

            Assert.Throws<System.ArgumentNullException>(() => schema.LoadSchema("2.2.0"));
            Assert.Equal(0, schema.GetVersion(Part.Pattern));
        }
    }
}
