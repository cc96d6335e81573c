using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ElneFen.Controller
{
	/// <summary>
	/// The program's texts, read from Translations.xml beside it: a key for each text that the
	/// code asks with t(key), and "{form}.{control}" keys for the texts of the forms.
	/// </summary>
	public static class Translations
	{
		private static Dictionary<string, string> _texts;

		private static Dictionary<string, string> Texts
		{
			get
			{
				if (_texts != null)
					return _texts;

				_texts = new Dictionary<string, string>();
				var doc = new XmlDocument();
				doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations.xml"));
				foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				{
					if (node.Attributes != null && node.Attributes["Key"] != null)
						_texts[node.Attributes["Key"].Value] = node.InnerText;
				}
				return _texts;
			}
		}

		/// <summary>
		/// The text of the key; the key itself when the file has none.
		/// </summary>
		public static string t(string key)
		{
			string text;
			return Texts.TryGetValue(key, out text) ? text : key;
		}

		/// <summary>
		/// Gives the form and each of its controls the text of "{form}.{control}" where the file has one.
		/// </summary>
		public static void TranslateForm(Form form)
		{
			string text;
			if (Texts.TryGetValue(form.Name, out text))
				form.Text = text;
			TranslateControls(form.Name, form.Controls);
		}

		private static void TranslateControls(string formName, Control.ControlCollection controls)
		{
			string text;
			foreach (Control control in controls)
			{
				if (Texts.TryGetValue(formName + "." + control.Name, out text))
					control.Text = text;
				TranslateControls(formName, control.Controls);
			}
		}
	}
}
