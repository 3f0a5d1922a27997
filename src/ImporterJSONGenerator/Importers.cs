/*
 * Maps an importers XML root to its list of importer elements for XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ImporterJSONGenerator
{
    [XmlRoot(ElementName = "importers")]
    public class Importers
    {
        [XmlElement(ElementName = "importer")]
        public List<Importer> Importer { get; set; }
    }
}
