/*
 * String table loaded from XML String elements with a Key attribute. The indexer returns a key's
 * text, or the key itself when the key is missing.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Aphalina
{
	public class LocalizationService
	{
		readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static LocalizationService Current { get; set; }

		public string this[string key]
		{
			get { return strings.TryGetValue(key, out string text) ? text : key; }
		}

		/// <summary>
		/// With clear false, loads are layered. A later file overrides the keys it defines and the
		/// others stay, so English then Russian gives Russian wherever both define a key.
		/// </summary>
		public void Load(Stream stream, bool clear)
		{
			if (clear)
			{
				strings.Clear();
			}
			foreach (var element in XDocument.Load(stream).Root.Elements("String"))
			{
				// Each String element needs a Key attribute. A missing attribute gives a null key,
				// which the dictionary rejects.
				strings[(string)element.Attribute("Key")] = element.Value;
			}
		}
	}
}
