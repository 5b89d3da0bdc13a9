/*
 * Stand-in of the game's save system, not the game itself: values are written to and read back
 * from an XML file, node by node, as the game's save does.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Verse
{
	public enum LoadSaveMode
	{
		Inactive,
		Saving,
		LoadingVars,
	}

	public static class Scribe
	{
		public static LoadSaveMode mode;

		internal static XmlElement curNode;

		private static string path;

		public static void InitSaving(string file, string rootName)
		{
			path = file;
			XmlDocument doc = new XmlDocument();
			curNode = (XmlElement)doc.AppendChild(doc.CreateElement(rootName));
			mode = LoadSaveMode.Saving;
		}

		public static void FinalizeSaving()
		{
			curNode.OwnerDocument.Save(path);
			mode = LoadSaveMode.Inactive;
		}

		public static void InitLoading(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			curNode = doc.DocumentElement;
			mode = LoadSaveMode.LoadingVars;
		}

		public static void FinalizeLoading() => mode = LoadSaveMode.Inactive;

		// Saving adds the node; loading enters it and returns false where the file has none.
		public static bool EnterNode(string name)
		{
			XmlElement node = mode == LoadSaveMode.Saving ? (XmlElement)curNode.AppendChild(curNode.OwnerDocument.CreateElement(name)) : curNode[name];
			if (node == null)
			{
				return false;
			}
			curNode = node;
			return true;
		}

		public static void ExitNode() => curNode = (XmlElement)curNode.ParentNode;
	}

	public static class Scribe_Values
	{
		// A value equal to its default is left out of the file unless forceSave, and reads back as
		// the default.
		public static void Look<T>(ref T value, string label, T defaultValue = default, bool forceSave = false)
		{
			if (Scribe.mode == LoadSaveMode.Saving)
			{
				if (forceSave || !Equals(value, defaultValue))
				{
					Scribe.EnterNode(label);
					Scribe.curNode.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
					Scribe.ExitNode();
				}
			}
			else if (Scribe.mode == LoadSaveMode.LoadingVars)
			{
				XmlElement node = Scribe.curNode[label];
				value = node == null ? defaultValue : (T)Convert.ChangeType(node.InnerText, typeof(T), CultureInfo.InvariantCulture);
			}
		}
	}
}
