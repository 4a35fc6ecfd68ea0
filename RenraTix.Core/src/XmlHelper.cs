using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RenraTix.Core
{
    public static class XmlHelper
    {
        /// <summary>
        /// Reads the text's bytes in the given encoding back into a T; the text's own XML
        /// declaration, if any, must agree with that encoding.
        /// </summary>
        public static T XmlDeserialize<T>(string xml, Encoding encoding)
        {
            using (MemoryStream stream = new MemoryStream(encoding.GetBytes(xml)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
