/*
 * Serializes model objects to XML text by reflection: each model becomes one element named after
 * its runtime type, with one XML attribute for each readable property that carries an XMLAttribute
 * whose Used flag is set. The private writer handles a single model, and the two public ToXml
 * overloads wrap it in an XmlWriter over a MemoryStream, then decode that buffer back into a
 * string with the same encoding.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;

namespace ModelLayer
{
    public sealed class Converter
    {
        #region Helpers

        /// <summary>
        /// Returns the last matching attribute found, inherited ones included, or null when the
        /// property has none.
        /// </summary>
        private static T GetAttribute<T>(PropertyInfo propertyInfo) where T : Attribute
        {
            T attribute = default(T);
            foreach (Attribute item in propertyInfo.GetCustomAttributes(typeof(T), true))
            {
                attribute = item as T;
            }
            return attribute;
        }

        private static string StreamToString(MemoryStream Stream, Encoding Encoding)
        {
            // Decodes with the writer's encoding; the reader skips the byte-order mark the writer
            // put first.
            Stream.Position = 0;
            return new StreamReader(Stream, Encoding).ReadToEnd();
        }

        #endregion

        #region ToXml 
        /// <summary>
        /// Property values reach the text only through TypeAttribute (ToString) or DatTimeAttribute
        /// (DateManager.ToUTCDate); any other used XMLAttribute still produces the XML attribute,
        /// but with an empty value.
        /// </summary>
        private static void ToXml(Model ModelInstance, XmlWriter Xml)
        {
            Type modelType = ModelInstance.GetType();
            Xml.WriteStartElement(modelType.Name);
            foreach (PropertyInfo prop in modelType.GetProperties())
            {
                if (prop.CanRead)
                {
                    XMLAttribute attrib = GetAttribute<XMLAttribute>(prop);
                    if (attrib != null && attrib.Used)
                    {
                        string val = null;
                        if (attrib is TypeAttribute)
                        {
                            object value = prop.GetValue(ModelInstance, null);
                            if (value != null)
                                val = value.ToString();
                        }
                        else if (attrib is DatTimeAttribute)
                        {
                            object value = prop.GetValue(ModelInstance, null);
                            // The cast needs a DateTime or a boxed non-null DateTime?; a property
                            // of any other type would throw InvalidCastException here.
                            if (value != null)
                                val = SqlConvertor.DateManager.ToUTCDate((DateTime)value);
                        }
                        // Null and empty string both become an empty attribute, so a reader of
                        // this XML cannot tell them apart.
                        Xml.WriteAttributeString(prop.Name, !string.IsNullOrEmpty(val) ? val : string.Empty);
                    }
                }
            }
            Xml.WriteEndElement();
        }

        public static string ToXml(Model ModelInstance)
        {
            string res = null;
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Default;
                // The writer is disposed before the stream is read because disposing flushes its
                // buffered output into the stream.
                using (XmlWriter xml = XmlWriter.Create(stream, settings))
                {
                    ToXml(ModelInstance, xml);
                }
                res = StreamToString(stream, settings.Encoding);
            }

            return res;
        }

        public static string ToXml(Model[] Models)
        {
            string res = null;
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.GetEncoding(1251);
                using (XmlWriter xml = XmlWriter.Create(stream, settings))
                {
                    Type modelsType = Models.GetType();
                    // The root name comes from the array's runtime type: an Operator[] passed as
                    // Model[] yields "Operators", while a true Model[] yields "Models".
                    xml.WriteStartElement(modelsType.Name.Replace("[]", "s"));
                    foreach (Model m in Models)
                        ToXml(m, xml);
                    xml.WriteEndElement();
                }
                res = StreamToString(stream, settings.Encoding);
            }
            return res;
        }
        #endregion
    }
}
