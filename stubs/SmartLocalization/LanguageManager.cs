// Replacement for SmartLocalization's LanguageManager: texts of the chosen language from Languages.txt.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization {
	public class LanguageManager {
		private static LanguageManager instance;

		//Every line of Languages.txt, next to the game: code<TAB>key<TAB>text
		private string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages.txt"));
		private Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance {
			get {
				if (instance == null) {
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		public void ChangeLanguage(string languageCode) {
			texts.Clear();
			foreach (string line in lines) {
				string[] parts = line.Split('\t');
				if (parts[0] == languageCode) {
					texts[parts[1]] = parts[2];
				}
			}
		}

		//Null for a key the language doesn't have
		public string GetTextValue(string key) {
			string text;
			texts.TryGetValue(key, out text);
			return text;
		}
	}
}
