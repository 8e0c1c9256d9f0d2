using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace LicUtility
{
    public abstract class LicCloneObj : ICloneable
    {
        public object Clone()
        {
            XmlSerializer cxmlSerial;

            try
            {
                // The serializer is built for the runtime type, so a subclass round-trips as
                // itself. The type needs a public parameterless constructor, and only the members
                // XmlSerializer writes are copied.
                cxmlSerial =
                    new XmlSerializer(Activator.CreateInstance(this.GetType()).GetType());

                XmlDocument cxmlDoc = new XmlDocument();
                using (MemoryStream cMS = new MemoryStream())
                {
                    cxmlSerial.Serialize(cMS, this);
                    cMS.Position = 0;

                    Byte[] bytes = new byte[cMS.Length];
                    cMS.Read(bytes, 0, (int)cMS.Length);

                    cxmlDoc.LoadXml(Encoding.UTF8.GetString(bytes));
                }

                XmlNodeReader cxmlReader = new XmlNodeReader(cxmlDoc);

                //Everything should be the same, it can't fail here, if it doesn't serialize
                //or deserialize, an exception would have thrown in the previous block.
                return cxmlSerial.Deserialize(cxmlReader);
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }
    }
}
