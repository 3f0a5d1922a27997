/*
 * Declares the XmlSerializer shapes for the importer, field and param elements, plus the record
 * that holds one source-to-target mapping for JSON output. Only members marked JsonProperty reach
 * the JSON, while the object references stay in memory for duplicate checks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ImporterJSONGenerator
{
    public class App : System.Windows.Application
    {
    }

    public class Importer
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlElement(ElementName = "field")]
        public List<Field> Field { get; set; }
    }

    public class Field
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Kept as raw attribute text; callers compare it with the exact string "false".
        /// </summary>
        [XmlAttribute(AttributeName = "multi")]
        public string Multi { get; set; }

        [XmlElement(ElementName = "param")]
        public List<Param> Param { get; set; }
    }

    public class Param
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Raw attribute text; only the exact string "true" counts as allowed.
        /// </summary>
        [XmlAttribute(AttributeName = "defaultallowed")]
        public string DefaultAllowed { get; set; }
    }

    /// <summary>
    /// OptIn serializes only to, from and default_value.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class OuputObjectList
    {
        [JsonProperty()]
        public string to { get; set; }

        [JsonProperty()]
        public string from { get; set; }
        /// <summary>
        /// A field, not a property, initialised to empty, so it is written as "" unless assigned.
        /// </summary>
        [JsonProperty()]
        public string default_value = string.Empty;
        /// <summary>
        /// Not serialized; holds the selected Field so later mappings can be matched by reference.
        /// </summary>
        public Field fieldvalue { get; set; }
        public Param paramvalue { get; set; }
    }
}
