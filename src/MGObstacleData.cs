/*
 * Groups four ArrayList fields, distances, corridors, objectIndexs and desviations, and
 * round-trips the whole object through XML with one static XmlSerializer. Serialize writes into a
 * StringBuilder and returns its text. Deserialize parses a string with DTD processing prohibited
 * and no XmlResolver.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Xml.Serialization; 
using System.IO; 
using System.Text;

[System.Serializable]
public class MGObstacleData{
	
	public ArrayList distances;
	public ArrayList corridors;
	public ArrayList objectIndexs;
	public ArrayList desviations;
	
	public MGObstacleData(){} //Empty Constructor
	static XmlSerializer serializer = new XmlSerializer (typeof(MGObstacleData)); 
	
	
	
	public string Serialize(){
		StringBuilder sb = new StringBuilder();
		serializer.Serialize(System.Xml.XmlWriter.Create(sb), this);
		return sb.ToString();
	}
	
	public static MGObstacleData Deserialize(string serializedData){
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.ProhibitDtd = true;
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData), settings)) as MGObstacleData;
	}
}
