/*
 * Pairs a string with an integer, both serialized as XML attributes "V" and "O".
 */
using System;
using System.Xml.Serialization;

namespace ixvevo.dae
{
    [Serializable]
    public struct _StringElement
    {
        [XmlAttribute("V")]
        public String Value;
        [XmlAttribute("O")]
        public int Override;
    }
}
