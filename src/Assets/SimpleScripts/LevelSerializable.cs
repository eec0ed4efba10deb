/*
 * XML-serialisable record and bottle values, both written as attributes.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


	public class LevelSerializable {
		[XmlAttribute("record")] public int record;
		[XmlAttribute("bottle")] public Player bottle;
	}
