/*
 * Serializes a list of OuputObjectList mappings to JSON and checks that each entry exposes only
 * to, from and default_value, leaving the attached field and param objects out of the output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ImporterJSONGenerator.Tests
{
    public class OutputJsonTests
    {
        [Fact]
        public void SerializedMappingsCarryOnlyToFromAndDefaultValue()
        {
            Field field = new Field() { Type = "custom_field_values", Multi = "true" };
            Param param = new Param() { Type = "custom_field.id", DefaultAllowed = "true" };
            var outputlist = new List<OuputObjectList>()
            {
                new OuputObjectList() { to = "name.first", from = "First Name", fieldvalue = field, paramvalue = param },
                new OuputObjectList() { to = "custom_field_values[0].custom_field.id", from = null, default_value = "1", fieldvalue = field, paramvalue = param },
            };

            // Parsing the serialized text back into a JArray checks the property names as they
            // were actually written.
            JArray json = JArray.Parse(JsonConvert.SerializeObject(outputlist, Formatting.Indented));

            // Comparing key sets rather than key lists ignores property order.
            foreach (JObject entry in json)
                Assert.Equal(new HashSet<string> { "to", "from", "default_value" }, new HashSet<string>(((IDictionary<string, JToken>)entry).Keys));
            // The first entry never sets default_value, yet it serializes as an empty string,
            // while the second entry's null from stays an explicit JSON null.
            Assert.Equal("", (string)json[0]["default_value"]);
            Assert.Equal(JTokenType.Null, json[1]["from"].Type);
        }
    }
}
