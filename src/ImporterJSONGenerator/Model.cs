using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ImporterJSONGenerator
{
    public class App : System.Windows.Application
    {
    }

    /// <summary>
    /// Only members marked JsonProperty are written, so fieldvalue and paramvalue stay out of the
    /// JSON and serve only for duplicate checks.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class OuputObjectList
    {
        [JsonProperty()]
        public string to { get; set; }

        [JsonProperty()]
        public string from { get; set; }
        /// <summary>
        /// Serialized even when no default is entered, as an empty string.
        /// </summary>
        [JsonProperty()]
        public string default_value = string.Empty;
        public Field fieldvalue { get; set; }
        public Param paramvalue { get; set; }
    }
}
