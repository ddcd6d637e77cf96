/*
 * Converts ISBASeriazable objects to and from XML with XmlSerializer and JSON with
 * JavaScriptSerializer, and guesses a string's format from its first non-blank characters. JSON
 * writing can drop null properties by registering NullPropertiesConverter, which serializes every
 * loaded ISBASeriazable type as a dictionary of its non-null public properties.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Collections.Generic;


namespace TelneRen.API.Common
{
    public static class SerializationExtensions
    {
        public const string xmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

        /// <summary>
        /// Throws InvalidOperationException if the XML is malformed or its root element does not
        /// match T's XmlRoot name or class name.
        /// </summary>
        public static T apiGetFromXml<T>(this string xmlString) where T : ISBASeriazable, new()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(new StringReader(xmlString));
        }

        /// <summary>
        /// The writer must be disposed before the Seek so that all content reaches the stream. The
        /// empty namespace entry keeps xsi and xsd declarations off the root. Encoding.UTF8 writes
        /// a byte-order mark, which StreamReader detects and drops, so the returned string starts
        /// at the declaration or the root.
        /// </summary>
        public static string apiGenerateXml<T>(this T obj, bool omitHeader = false) where T : ISBASeriazable, new()
        {
            using (var stream = new MemoryStream())
            {
                var settings = new XmlWriterSettings
                {
                    Encoding = UTF8Encoding.UTF8,
                    Indent = true,
                    OmitXmlDeclaration = omitHeader
                };
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    var ns = new XmlSerializerNamespaces();
                    writer.WriteStartDocument();
                    ns.Add(string.Empty, string.Empty);
                    serializer.Serialize(writer, obj, ns);
                }
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
        }

        public static string apiGenerateJson<T>(this T obj, bool keepNulls=true) where T : ISBASeriazable, new()
        {
            var js = new JavaScriptSerializer();
            // Raised from the serializer's default length limit so that large payloads do not
            // throw.
            js.MaxJsonLength = int.MaxValue - 1;
            if (!keepNulls) js.RegisterConverters(new[] { new NullPropertiesConverter() });
            return js.Serialize(obj);
        }

        /// <summary>
        /// Lacks the new() constraint, so list elements only need to implement ISBASeriazable.
        /// </summary>
        public static string apiGenerateJsonList<T>(this List<T> obj, bool keepNulls = true) where T : ISBASeriazable
        {
            var js = new JavaScriptSerializer();
            js.MaxJsonLength = int.MaxValue - 1;
            if (!keepNulls) js.RegisterConverters(new[] { new NullPropertiesConverter() });
            return js.Serialize(obj);
        }

        public static T apiGetFromJson<T>(this string jsonString) where T : ISBASeriazable, new()
        {
            var js = new JavaScriptSerializer();
            js.MaxJsonLength = int.MaxValue - 1;
            return js.Deserialize<T>(jsonString);
        }

        public static List<T> apiGetFromJsonList<T>(this string jsonString) where T : ISBASeriazable, new()
        {
            var js = new JavaScriptSerializer();
            js.MaxJsonLength = int.MaxValue - 1;
            return js.Deserialize<List<T>>(jsonString);
        }

        /// <summary>
        /// Looks only at the first non-blank character: '  {' counts as JSON even if the rest is
        /// not valid.
        /// </summary>
        public static bool isJsonString(this string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (char.IsWhiteSpace(input[0])) input = input.Trim();
            return ((input.StartsWith("{")) || (input.StartsWith("[")));
        }

        public static bool isXmlString(this string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (char.IsWhiteSpace(input[0])) input = input.Trim();
            return ((input.StartsWith("<")));
        }

        public static bool isEscapedXmlString(this string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (char.IsWhiteSpace(input[0])) input = input.Trim();
            return ((input.StartsWith("&lt;")));
        }

        /// <summary>
        /// Checks JSON, then XML, then escaped XML; null or empty input gives Unknown.
        /// </summary>
        public static SELRARIAStringFormat intputStringFormat(this string input)
        {
            if (isJsonString(input)) return SELRARIAStringFormat.Json;
            if (isXmlString(input)) return SELRARIAStringFormat.Xml;
            if (isEscapedXmlString(input)) return SELRARIAStringFormat.EscapedXml;
            return SELRARIAStringFormat.Unknown;
        }
    }

    // this section (NullPropertiesConverter, SerializationExtensions.apiGenerateJson and apiGenerateJsonList) support the ability to serialize to
    // JSON excluding null values:
    // https://stackoverflow.com/questions/2468176/remove-null-properties-from-json

    public class NullPropertiesConverter : JavaScriptConverter
    {
        /// <summary>
        /// Scans every non-dynamic assembly loaded when the property is read for types assignable
        /// to ISBASeriazable, including the interface itself; assemblies loaded later are not
        /// covered.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                Type type = typeof(ISBASeriazable);
                var ret = AppDomain.CurrentDomain.GetAssemblies()
                        .Where(a => !a.IsDynamic)
                        .SelectMany(s => s.GetTypes())
                        .Where(p => type.IsAssignableFrom(p)).ToList();
                return new System.Collections.ObjectModel.ReadOnlyCollection<Type>(ret);
            }
        }

        /// <summary>
        /// The converter only serializes; apiGetFromJson never registers it.
        /// </summary>
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Emits each public instance property that is non-null and has no ScriptIgnore attribute.
        /// Public fields are not emitted, and nested values go back to the serializer, which
        /// applies this converter again to supported types.
        /// </summary>
        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            Dictionary<String, Object> jsonDictionary = new Dictionary<string, object>();
            foreach (PropertyInfo propInfo in obj.GetType().GetProperties())
            {
                bool ignoreAttribute = propInfo.IsDefined(typeof(ScriptIgnoreAttribute), true);
                var value = propInfo.GetValue(obj, BindingFlags.Public, null, null, null);
                if ((value !=null) && (!ignoreAttribute)) // Check for NULL & ignore flag  
                    jsonDictionary.Add(propInfo.Name, value);
            }
            return jsonDictionary;
        }
    }
}
