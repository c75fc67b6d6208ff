/*
 * Turns an object into a Base64 string through BinaryFormatter and back again, so serializable
 * values can be kept as text.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace GraphicControls
{
    public class Serializer
    {
        public static string Serialize(object value)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream mem = new MemoryStream();
            serializer.Serialize(mem, value);
            return Convert.ToBase64String(mem.ToArray());
        }

        public static object Deserialize(string value)
        {
            // A string that is not valid Base64 makes FromBase64String throw a FormatException
            // before any deserialization starts.
            MemoryStream mem = new MemoryStream(Convert.FromBase64String(value));
            BinaryFormatter formatter = new BinaryFormatter();
            return formatter.Deserialize(mem);
        }

    }
}
