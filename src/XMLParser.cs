using UnityEngine;
using System.Xml;
using ArabicSupport;

/// <summary>
/// Sets each listed TextMesh to its text in Resources/Jezici.xml for the stored language, found by
/// the TextMesh object's name; Arabic goes through ArabicFixer.
/// </summary>
public class XMLParser : MonoBehaviour {
	public TextMesh[] Tekstovi;

	void Start () {
		Lokalizuj();
	}

	void Lokalizuj() {
		string jezik = PlayerPrefs.GetString("setovan_jezik");
		if(jezik == string.Empty) {
			jezik = "engleski";
		}
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(Resources.Load<TextAsset>("Jezici").text);
		XmlNode cvor = xml.SelectSingleNode("/jezici/" + jezik);
		foreach(TextMesh tekst in Tekstovi) {
			XmlNode prevod = cvor.SelectSingleNode(tekst.name);
			if(prevod != null) {
				tekst.text = jezik == "arapski" ? ArabicFixer.Fix(prevod.InnerText) : prevod.InnerText;
			}
		}
	}
}
