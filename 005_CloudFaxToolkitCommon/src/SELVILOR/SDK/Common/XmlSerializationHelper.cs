/*
 * Turns objects into XML and back with XmlSerializer. Both writing methods share the private
 * Serialize, which writes into a memory stream and returns the bytes. SerializeToString decodes
 * those bytes into text, and SaveToDisk writes them to a file. LoadFromDisk reads a file through a
 * StreamReader and an XmlReader. Each public method wraps its whole body in one catch, so any
 * failure inside it takes the throwOnError path.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SELVILOR.SDK.Common
{
    /// <summary>
    /// Objects to and from XML (XmlSerializer), as text or as a file. A null type means the object's
    /// own type (TG on load). Without throwOnError a failure gives null, false or default(TG).
    /// </summary>
    public static class XmlSerializationHelper
    {
        #region C# Method

        public static string SerializeToString(object obj, Type type, string defaultNamespace = null, bool omitXmlDeclaration = false,
            bool indent = false, Encoding encoding = null, bool omitNamespaces = false, bool newLineOnAttributes = false, bool throwOnError = false)
        {
            try
            {
                // The default is UTF-8 without a byte order mark, and the reader below uses the
                // same encoding so the bytes decode as written.
                encoding = encoding ?? new UTF8Encoding(false);
                var bytes = Serialize(obj, type, defaultNamespace, omitXmlDeclaration, indent, encoding, omitNamespaces, newLineOnAttributes);
                // Byte order mark detection is on, so when the encoding writes a preamble, such as
                // new UTF8Encoding(true), the mark is stripped and never appears at the start of
                // the returned string.
                using (var reader = new StreamReader(new MemoryStream(bytes), encoding, true))
                {
                    return reader.ReadToEnd();
                }
            }
            catch
            {
                if (throwOnError) throw;
                return null;
            }
        }

        /// <summary>
        /// Writes obj to path; an existing file is kept unless overwrite is set, and createFolder
        /// makes the missing folders first. Returns whether the file was written.
        /// </summary>
        public static bool SaveToDisk<TG>(TG obj, string path, bool overwrite, Type type = null, string defaultNamespace = null,
            bool createFolder = false, bool omitXmlDeclaration = false, bool indent = false, Encoding encoding = null,
            bool omitNamespaces = false, bool newLineOnAttributes = false, bool throwOnError = false)
        {
            try
            {
                if (!overwrite && File.Exists(path))
                {
                    // The throw lands in the catch below, so without throwOnError an existing file
                    // yields false rather than an exception.
                    throw new IOException("The file " + path + " already exists.");
                }

                if (createFolder)
                {
                    // The full path comes first because GetDirectoryName of a bare file name such
                    // as "a.xml" gives an empty string, and CreateDirectory throws on that.
                    // CreateDirectory does nothing when the folder already exists.
                    var folder = Path.GetDirectoryName(Path.GetFullPath(path));
                    Directory.CreateDirectory(folder);
                }

                File.WriteAllBytes(path, Serialize(obj, type ?? typeof(TG), defaultNamespace, omitXmlDeclaration, indent,
                    encoding ?? new UTF8Encoding(false), omitNamespaces, newLineOnAttributes));
                return true;
            }
            catch
            {
                if (throwOnError) throw;
                return false;
            }
        }

        /// <summary>
        /// Reads a TG from the file at path, in the given encoding or the one the file declares.
        /// </summary>
        public static TG LoadFromDisk<TG>(string path, Type type = null, string defaultNamespace = null, bool ignoreComments = false,
            bool ignoreWhitespace = false, Encoding encoding = null, bool throwOnError = false)
        {
            try
            {
                var serializer = new XmlSerializer(type ?? typeof(TG), defaultNamespace);
                var settings = new XmlReaderSettings { IgnoreComments = ignoreComments, IgnoreWhitespace = ignoreWhitespace };
                // With no encoding given, the StreamReader detects it from a byte order mark and
                // otherwise reads UTF-8.
                using (var stream = File.OpenRead(path))
                using (var text = encoding == null ? new StreamReader(stream, true) : new StreamReader(stream, encoding))
                using (var reader = XmlReader.Create(text, settings))
                {
                    // When an explicit type is not assignable to TG, this cast throws, and the
                    // catch handles it like any other failure.
                    return (TG)serializer.Deserialize(reader);
                }
            }
            catch
            {
                if (throwOnError) throw;
                return default(TG);
            }
        }

        #endregion

        #region Private Method

        private static byte[] Serialize(object obj, Type type, string defaultNamespace, bool omitXmlDeclaration, bool indent,
            Encoding encoding, bool omitNamespaces, bool newLineOnAttributes)
        {
            // With both type and obj null, obj.GetType() throws, and the calling method's catch
            // handles it.
            var serializer = new XmlSerializer(type ?? obj.GetType(), defaultNamespace);
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = omitXmlDeclaration,
                Indent = indent,
                NewLineOnAttributes = newLineOnAttributes,
                Encoding = encoding
            };

            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    if (omitNamespaces)
                    {
                        // Mapping only the empty prefix stops the serializer from adding its
                        // default xsi and xsd namespace declarations to the root element.
                        serializer.Serialize(writer, obj, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                    }
                    else
                    {
                        serializer.Serialize(writer, obj);
                    }
                }
                // The writer's using block has already closed, so its buffered output is flushed
                // into the stream before the bytes are copied out.
                return stream.ToArray();
            }
        }

        #endregion
    }
}
