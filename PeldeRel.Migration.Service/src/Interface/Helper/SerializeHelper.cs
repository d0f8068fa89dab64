/*
 * Converts objects to and from XML with DataContractSerializer. Serialize and SerializeToStream
 * pick the contract from the object's runtime type, while Deserialize uses the requested type T,
 * so XML read back must have the root name of T's contract. Empty input maps to empty output both
 * ways: null serializes to an empty string, and empty or whitespace text deserializes to null.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using PeldeRel.ExtensionTypes;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Interface.Helper;

public static class SerializeHelper
{
    /// <summary>
    /// Shared reader settings: a DOCTYPE makes reading fail, no external resources are resolved,
    /// and CheckCharacters false skips the XML character range check.
    /// </summary>
    private static readonly XmlReaderSettings XmlReaderSettings = new()
    {
        CheckCharacters = false,
        IgnoreComments = true,
        IgnoreWhitespace = true,
        IgnoreProcessingInstructions = true,
        ValidationType = ValidationType.None,
        XmlResolver = null,
        DtdProcessing = DtdProcessing.Prohibit
    };

    public static void SerializeToStream(object objectToSerialize, Stream stream)
    {
        Guard.ArgumentNotNull(objectToSerialize, nameof(objectToSerialize));

        var serializer = new DataContractSerializer(objectToSerialize.GetType());
        serializer.WriteObject(stream, objectToSerialize);
    }

    public static string Serialize(this object objectToSerialize)
    {
        var result = string.Empty;

        if (objectToSerialize == null)
        {
            return result;
        }

        using (var memoryStringWriter = new StringWriter())
        {
            using (var xmlMemoryWriter = XmlWriter.Create(memoryStringWriter))
            {
                var serializer = new DataContractSerializer(objectToSerialize.GetType());
                serializer.WriteObject(xmlMemoryWriter, objectToSerialize);
            }

            // Read only after the inner using has disposed the XmlWriter, which flushes its
            // buffered output into the StringWriter.
            result = memoryStringWriter.ToString();
        }

        return result;
    }

    /// <summary>
    /// Deserializes the passed string
    /// </summary>
    /// <typeparam name="T">Result type</typeparam>
    /// <param name="serializedObject">String to deserialize</param>
    /// <returns>Deserialized instance </returns>
    public static T Deserialize<T>(this string serializedObject) where T : class
    {
        if (string.IsNullOrWhiteSpace(serializedObject))
        {
            return default;
        }

        T resultObject;

        try
        {
            using (StringReader stringReader = new StringReader(serializedObject))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader, XmlReaderSettings))
                {
                    var serializer = new DataContractSerializer(typeof(T));

                    // The as T cast yields null instead of throwing when the object read isn't a
                    // T.
                    resultObject = serializer.ReadObject(xmlReader) as T;
                }
            }
        }
        catch (Exception exception) when (!exception.IsSystemException())
        {
            Tracer.Error("PeldeRel.Migration.Service", exception);
            return default;
        }

        return resultObject;
    }
}
