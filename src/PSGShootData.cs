/*
 * Holds one shot's multiply_chain and shoot_power and turns it into XML text and back, through a
 * single XmlSerializer built once for the type and shared by every instance.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[Serializable]
public class PSGShootData{
	private static XmlSerializer serializer = new XmlSerializer(typeof(PSGShootData));

	public string Serialize() {
		var builder = new StringBuilder();
		serializer.Serialize(XmlWriter.Create(builder), this);
		return builder.ToString();	
	}
	
	public static PSGShootData Deserialize(string serializedData) {
		return serializer.Deserialize(new StringReader(serializedData)) as PSGShootData;
	}

	public int multiply_chain; 
	public float shoot_power; 
}
