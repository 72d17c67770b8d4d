/*
 * Holds one layout per round as parallel ArrayLists and converts the whole object to and from an
 * XML string with one shared XmlSerializer.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
[System.Serializable]
public class MGRoundsConfig  {

/// <summary>
/// Entry i of every list describes round i. CreateObstaclesList adds exactly one entry to each list
/// per round, so the lists stay the same length.
/// </summary>
public ArrayList shooter_position_x=new ArrayList();
public ArrayList shooter_position_z=new ArrayList();

public ArrayList goalkeeper_use=new ArrayList();
public ArrayList goalkeeper_position=new ArrayList();

public ArrayList obstacle1_use=new ArrayList();
public ArrayList obstacle1_position_x=new ArrayList();
public ArrayList obstacle1_position_z=new ArrayList();

public ArrayList obstacle2_use=new ArrayList();
public ArrayList obstacle2_position_x=new ArrayList();
public ArrayList obstacle2_position_z=new ArrayList();

public ArrayList obstacle3_use=new ArrayList();
public ArrayList obstacle3_position_x=new ArrayList();
public ArrayList obstacle3_position_z=new ArrayList();

static XmlSerializer serializer=new XmlSerializer(typeof(MGRoundsConfig));
public string Serialize()
{
	StringBuilder builder=new StringBuilder();
	
	serializer.Serialize(XmlWriter.Create(builder),this);
	return builder.ToString();
}
public static MGRoundsConfig Deserialize(string serializedData)
{
	XmlReaderSettings settings=new XmlReaderSettings();
	// With XmlResolver null, the reader does not fetch external entities or DTDs that the incoming
	// string refers to.
	settings.XmlResolver=null;
	return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData),settings)) as MGRoundsConfig;
}
}
