/*
 * Holds one gameplay event, a meter position and an integer event type, and converts it to and
 * from an XML string. A single XmlSerializer is shared by every instance. Deserialize prohibits
 * DTD processing and sets no XmlResolver, so no external resources are fetched while parsing.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization; 
using System.IO; 
using System.Text;

[System.Serializable]
public class MGEventListControl {
	public float meter;
	public int eventType;
	
	public MGEventListControl(){} //Empty Constructor
	static XmlSerializer serializer = new XmlSerializer (typeof(MGEventListControl)); 

	
	
	public string Serialize(){
		StringBuilder sb = new StringBuilder();
		serializer.Serialize(System.Xml.XmlWriter.Create(sb), this);
		return sb.ToString();
	}
	
	public static MGEventListControl Deserialize(string serializedData){
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.ProhibitDtd = true;
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData), settings)) as MGEventListControl;
	}
}
