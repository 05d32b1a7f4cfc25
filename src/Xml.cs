/*
 * Parses an XML string into a T with XmlSerializer and returns it as object, which the caller must
 * cast.
 */
using System.IO;
using System.Xml.Serialization;

public static class Xml
{
	public static object DeserializeObject<T>(string xml)
	{
		return new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
	}
}
