/*
 * Stand-in of the game's start, not the game itself: reads the Defs/, Patches/ and
 * Languages/English/Keyed/ folders of the game's data and of each mod, builds the defs, fills the
 * [DefOf] classes, then runs the [StaticConstructorOnStartup] classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using RimWorld;

namespace Verse
{
	public static class GameLoader
	{
		private static readonly List<Assembly> assemblies = new List<Assembly> { typeof(Def).Assembly };

		// Def references by name, resolved once every def is loaded.
		private static readonly List<Action> crossRefs = new List<Action>();

		public static void Load(Assembly modAssembly, params string[] folders)
		{
			assemblies.Add(modAssembly);
			XmlDocument doc = new XmlDocument();
			XmlElement defs = (XmlElement)doc.AppendChild(doc.CreateElement("Defs"));
			foreach (string file in XmlFiles(folders, "Defs"))
			{
				foreach (XmlElement node in Read(file).SelectNodes("*"))
				{
					defs.AppendChild(doc.ImportNode(node, true));
				}
			}
			foreach (string file in XmlFiles(folders, "Patches"))
			{
				// Only PatchOperationAdd operations are applied, each adding its value's children
				// to every node its xpath matches; the game also runs its other operation classes,
				// such as PatchOperationRemove and PatchOperationReplace.
				foreach (XmlElement operation in Read(file).SelectNodes("Operation[@Class='PatchOperationAdd']"))
				{
					foreach (XmlNode target in doc.SelectNodes(operation["xpath"].InnerText))
					{
						foreach (XmlElement node in operation["value"].SelectNodes("*"))
						{
							target.AppendChild(doc.ImportNode(node, true));
						}
					}
				}
			}
			// Only the English keyed files are read; the game reads those of the language in use.
			foreach (string file in XmlFiles(folders, Path.Combine("Languages", "English", "Keyed")))
			{
				foreach (XmlElement key in Read(file).SelectNodes("*"))
				{
					Translator.keyed[key.Name] = key.InnerText;
				}
			}
			foreach (XmlElement node in defs.SelectNodes("*"))
			{
				Def def = (Def)Parse(FindType(node.Name), node);
				typeof(DefDatabase<>).MakeGenericType(def.GetType()).GetMethod("Add").Invoke(null, new object[] { def });
			}
			crossRefs.ForEach(resolve => resolve());
			crossRefs.Clear();
			List<Type> types = assemblies.SelectMany(assembly => assembly.GetTypes()).ToList();
			foreach (Type type in types.Where(type => type.IsDefined(typeof(DefOfAttribute), false)))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					field.SetValue(null, GetNamed(field.FieldType, field.Name));
				}
			}
			foreach (Type type in types.Where(type => type.IsDefined(typeof(StaticConstructorOnStartupAttribute), false)))
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			}
		}

		public static Type FindType(string name) =>
			assemblies.SelectMany(assembly => assembly.GetTypes()).FirstOrDefault(type => type.FullName == name || type.Name == name)
			?? throw new TypeLoadException(name);

		private static IEnumerable<string> XmlFiles(string[] folders, string folder) =>
			folders.Select(root => Path.Combine(root, folder)).Where(Directory.Exists)
				.SelectMany(dir => Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories).OrderBy(file => file));

		private static XmlElement Read(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc.DocumentElement;
		}

		private static Def GetNamed(Type type, string defName) =>
			(Def)typeof(DefDatabase<>).MakeGenericType(type).GetMethod("GetNamed").Invoke(null, new object[] { defName });

		// Fills an object of the node's Class, or else of the given type, field by field from the
		// child nodes; lists are li nodes, and flags are li nodes too.
		private static object Parse(Type type, XmlElement node)
		{
			if (type == typeof(string))
			{
				return node.InnerText;
			}
			if (type == typeof(Type))
			{
				return FindType(node.InnerText);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, string.Join(", ", node.SelectNodes("li").Cast<XmlNode>().Select(li => li.InnerText)));
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(node.InnerText, type, CultureInfo.InvariantCulture);
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				Type itemType = type.GetGenericArguments()[0];
				foreach (XmlElement li in node.SelectNodes("li"))
				{
					if (typeof(Def).IsAssignableFrom(itemType))
					{
						string defName = li.InnerText;
						crossRefs.Add(() => list.Add(GetNamed(itemType, defName)));
					}
					else
					{
						list.Add(Parse(itemType, li));
					}
				}
				return list;
			}
			object result = Activator.CreateInstance(node.HasAttribute("Class") ? FindType(node.GetAttribute("Class")) : type);
			foreach (XmlElement child in node.SelectNodes("*"))
			{
				// A child with no matching field throws here; the game logs an XML error for it
				// and goes on loading.
				FieldInfo field = result.GetType().GetField(child.Name) ?? throw new MissingFieldException(result.GetType().Name, child.Name);
				field.SetValue(result, Parse(field.FieldType, child));
			}
			return result;
		}
	}

	public static class Translator
	{
		internal static readonly Dictionary<string, string> keyed = new Dictionary<string, string>();

		// A key the language files lack reads as itself.
		public static string Translate(this string key) => keyed.TryGetValue(key, out string text) ? text : key;
	}
}
