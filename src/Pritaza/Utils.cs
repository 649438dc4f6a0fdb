/*
 * Turns objects into Base64 text with BinaryFormatter, optionally compressing the bytes with
 * CLZF2, and back. decode must get the same compression flag encode used. Its binder resolves only
 * Prefs' nested SerializeData type; any other type name it is asked for throws
 * SerializationException.
 */
using UnityEngine;

namespace Pritaza
{
public class 
Utils
{
	class
	RestrictedBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override System.Type
		BindToType(string assemblyName, string typeName)
		{
			// Nested types use "+" in their full name, so this matches
			// "Pritaza.Prefs+SerializeData".
			if (typeName == typeof(Prefs).FullName + "+SerializeData") {
				return System.Type.GetType(typeName + ", " + assemblyName);
			}
			throw new System.Runtime.Serialization.SerializationException("type not allowed: " + typeName);
		}
	}

	public static string
	encode(object root, bool compression = true)
	{
		System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		formatter.Serialize(stream, root);
		byte[]  data = stream.ToArray();
		if (compression) {
			data = CLZF2.Compress(data);
		}
		return System.Convert.ToBase64String(data);
	}
	
	public static object
	decode(string data, bool compression = true)
	{
		byte[]  bin = System.Convert.FromBase64String(data);
		if (compression) {
			bin = CLZF2.Decompress(bin);
		}
		System.IO.Stream stream = new System.IO.MemoryStream(bin);
		System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		formatter.Binder = new RestrictedBinder();
		return formatter.Deserialize(stream);
	}
}	// end of the class Utils

}	// end of the namespace: Pritaza
