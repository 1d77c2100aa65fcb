/*
 * Loads a TextAsset from Resources by name and deserialises its text with XmlSerializer into this
 * class and its list of levels.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The wave data file read as XML.
/// </summary>
public class LevelContainer {

	public List<Level> levels;

	public static LevelContainer Load(string name) {
		TextAsset asset = Resources.Load<TextAsset>(name);
		XmlSerializer serializer = new XmlSerializer(typeof(LevelContainer));
		using (StringReader reader = new StringReader(asset.text)) {
			return serializer.Deserialize(reader) as LevelContainer;
		}
	}
}
