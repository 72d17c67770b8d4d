using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using UnityEngine;

[Serializable]
public class GKG_Round
{
	public Type_Goal_Direction shooter_direction;
	public Type_Goal_Direction gk_direction;
	
	// Serialization instance
	private static XmlSerializer serializer = new XmlSerializer(typeof(GKG_Round));
	
	// Serializes this round to an XML string
	public string Serialize()
	{
		StringBuilder builder = new StringBuilder();
		serializer.Serialize(XmlWriter.Create(builder), this);
		return builder.ToString();
	}
	
	// Deserializes an xml string into a GKG_Round object
	public static GKG_Round Deserialize(string serializedData)
	{
		XmlReaderSettings settings = new XmlReaderSettings();
		// No resolver, so external entities or DTDs in the input are never fetched.
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData), settings)) as GKG_Round;
	}
}
