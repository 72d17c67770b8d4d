/*
 * Carries one shot's parameters and outcome between peers as an XML string, using the same pattern
 * as MGRoundsConfig. MainGameControl fills only velocity, effect_power, distx and height before
 * sending, so the other fields keep their defaults.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
[System.Serializable]
public class MGShootData  {
public bool super_shoot;
public string super_shoot_name;
public bool goalkeeper_catches_it;
public Type_Goal_Direction ball_destiny;
public Type_Goal_Direction gk_destiny;
public float velocity;
public Vector3 effect_power;
public float distx;
public float height;

public Type_MGShoot_Result result;
public float seconds_to_result;


static XmlSerializer serializer=new XmlSerializer(typeof(MGShootData));
public string Serialize()
{
	StringBuilder builder=new StringBuilder();
	
	serializer.Serialize(XmlWriter.Create(builder),this);
	return builder.ToString();
}
public static MGShootData Deserialize(string serializedData)
{
	XmlReaderSettings settings=new XmlReaderSettings();
	// The string is parsed with external resolution turned off, as in MGRoundsConfig.
	settings.XmlResolver=null;
	return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData),settings)) as MGShootData;
}
}
