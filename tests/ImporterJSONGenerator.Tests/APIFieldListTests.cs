/*
 * Loads the APIFieldList.xml file copied beside the test assembly into an Importers object, then
 * walks importer, field and param in turn, checking that each level carries its required non-empty
 * attributes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace ImporterJSONGenerator.Tests
{
    public class APIFieldListTests
    {
        [Fact]
        public void ShippedFieldListDeserializesIntoCompleteImporters()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Importers));
            Importers xmlData;
            // The path is built from the base directory, so the XML must be deployed next to the
            // test binaries; if the file is missing, StreamReader throws before any assertion
            // runs.
            using (TextReader reader = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "APIFieldList.xml")))
                xmlData = (Importers)serializer.Deserialize(reader);

            Assert.NotEmpty(xmlData.Importer);
            foreach (Importer importer in xmlData.Importer)
            {
                Assert.False(string.IsNullOrEmpty(importer.Type));
                // Empty Field or Param collections fail the test even when the parent's own
                // attributes are set.
                Assert.NotEmpty(importer.Field);
                foreach (Field field in importer.Field)
                {
                    Assert.False(string.IsNullOrEmpty(field.Type));
                    // Multi and DefaultAllowed are plain strings, so only their presence is
                    // checked, not their content.
                    Assert.False(string.IsNullOrEmpty(field.Multi));
                    Assert.NotEmpty(field.Param);
                    foreach (Param param in field.Param)
                    {
                        Assert.False(string.IsNullOrEmpty(param.Type));
                        Assert.False(string.IsNullOrEmpty(param.DefaultAllowed));
                    }
                }
            }
        }
    }
}
