/*
 * Carries one shot, or the end of a game, between networked peers as XML text that is written and
 * read with one XmlSerializer built once for the type.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]

public class SG_ShootMessage
{
    public SHOOTMESSAGETYPE type;
	public Type_SkillGame_Direction direction;
	public float hit_time;
	public int destinyIndex;
	public bool success;
	public float score;
    public int seq;

	static XmlSerializer serializer = new XmlSerializer(typeof(SG_ShootMessage));

    public override string ToString()
    {
        string stringValue;

        if(type == SHOOTMESSAGETYPE.END)
        {
            // An END message carries only the final score, e.g. seq 3 with score 120 prints 3:
            // [END / 120].
            stringValue = seq + ": [END / " + score + "]";
        }
        else
        {
            stringValue = seq+": [" + direction + " / " + hit_time + " / " + destinyIndex + " / " + success + " / " + score+"]";
        }

        return stringValue;
    }

	public string Serialize() 
	{
		StringBuilder builder = new StringBuilder();
		serializer.Serialize(XmlWriter.Create(builder), this);
		return builder.ToString();
	}
	
    public static SG_ShootMessage Deserialize(string serializedData)
	{
		XmlReaderSettings settings = new XmlReaderSettings();
		// DTD content is refused and no resolver is set, so the parser fetches no external
		// resources while reading peer data.
		settings.ProhibitDtd = true;
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData), settings)) as SG_ShootMessage;	
	}
}
