using System;
using System.IO;
using System.Xml.Serialization;

namespace Transplantation
{
    /// <summary>
    /// Reads XML save files and turns their text back into objects.
    /// </summary>
    public class XmlSaver
    {
        public bool hasFile(string path)
        {
            return File.Exists(path);
        }

        public string LoadXML(string path)
        {
            return File.ReadAllText(path);
        }

        public object DeserializeObject(string xml, Type type)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
