using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ElneFen.Controller;
using ElneFen.SyvonixDAL;

namespace ElneFen
{
	/// <summary>
	/// Picks the result codes of one kind of call, from ResultCodes.xml beside the program.
	/// </summary>
	public partial class frmResultCodes : Form, IDialogForm
	{
		/// <param name="values">The codes ticked at first, separated by commas; "NULL" for none</param>
		public frmResultCodes(string values, eStateType stateType)
		{
			InitializeComponent();
			Translations.TranslateForm(this);

			var ticked = values.Split(',').Select(v => v.Trim()).ToArray();
			var doc = new XmlDocument();
			doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ResultCodes.xml"));
			foreach (XmlElement code in doc.DocumentElement.SelectNodes("Code[@StateType='" + stateType + "']"))
			{
				string value = code.GetAttribute("Value");
				this.lstCodes.Items.Add(new ComboBoxItem(value, code.GetAttribute("Name")), ticked.Contains(value));
			}
		}

		public bool WasModified { get; private set; }

		/// <summary>
		/// The ticked codes separated by commas; "NULL" when none is.
		/// </summary>
		public string GetSelectedResultsCodes()
		{
			return this.Join(item => (string)item.Value, ",");
		}

		public string GetSelectedResultDisplayNames()
		{
			return this.Join(item => item.Text, ", ");
		}

		private string Join(Func<ComboBoxItem, string> part, string separator)
		{
			var items = this.lstCodes.CheckedItems.Cast<ComboBoxItem>().Select(part).ToArray();
			return items.Length == 0 ? "NULL" : string.Join(separator, items);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.WasModified = true;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
