/*
 * Reads or writes one object as an XML file with XmlSerializer; Load returns object, which callers
 * cast to the type they passed.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace VelbeTix.Common
{
    /// <summary>
    /// XML 序列化
    /// </summary>
    public class SerializationHelper
    {
        public static object Load(Type type, string filename)
        {
            // FileShare.ReadWrite lets the file be read while another handle has it open for
            // writing.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new XmlSerializer(type).Deserialize(fs);
            }
        }

        public static void Save(object obj, string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(obj.GetType()).Serialize(fs, obj);
            }
        }
    }
}
