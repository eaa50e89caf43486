/*
 * Loads note entries from the "XML/Note" text asset under Resources into a static list, once;
 * later calls return at once while the list is set. Each "notes/node" element becomes a Note_Data
 * built from its index, notename and note child texts.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public struct Note_Data {
	public readonly int index;
	public readonly string notename;
	public readonly string notes;

	public Note_Data(int index, string notename, string notes) {
		this.index = index;
		this.notename = notename;
		this.notes = notes;
	}
}

public static class NoteData {
	static string xmlFileName = "Note";

	public static List<Note_Data> Note_Datas;

	public static void LoadNoteList() {
		if (Note_Datas != null) {
			Debug.Log ("aready loaded PlayerData");
			return;
		}

		TextAsset asset = Resources.Load("XML/" + xmlFileName) as TextAsset;
		if (asset == null) {
			Debug.LogError ("can't load XML/" + xmlFileName);
			Application.Quit ();
			Debug.Break ();
		}
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.XmlResolver = null;

		xmlDocument.LoadXml (asset.text);

		Note_Datas = new List<Note_Data>();

		XmlNodeList items = xmlDocument.SelectNodes("notes/node");


		foreach(XmlNode xmlNode in items) {
		
			// int.Parse throws on a non-numeric index, and a missing child element yields null
			// here, which also throws; the list is already assigned, so a later call then skips
			// loading.
			int index = int.Parse(xmlNode["index"].InnerText);
			string notename = xmlNode["notename"].InnerText;
			string notes =  xmlNode["note"].InnerText;

			Note_Datas.Add(new Note_Data(index, notename, notes));
		}
	}
}
