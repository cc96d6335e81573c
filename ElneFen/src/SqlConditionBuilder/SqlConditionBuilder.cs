using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElneFen.Controller;
using ElneFen.SyvonixDAL;

namespace SqlConditionBuilder
{
	/// <summary>
	/// Conditions on the fields of a table, one row each: field, comparison (equals or differs),
	/// values and the logic (AND, OR) that joins it to the next row. They give the WHERE clause of
	/// GetSQLSelect and GetSQLSelectCount, and are kept as XML by ToXml and FromXml.
	/// </summary>
	public class SqlConditionBuilder : UserControl
	{
		private const int RowHeight = 26;
		private readonly List<Condition> _conditions = new List<Condition>();
		private readonly Button _btnAdd = new Button { Text = "+", Width = 25, Height = 22 };
		private DbTable _table;

		public event ValuesClickEventHandler OnValuesClick = delegate { };

		public SqlConditionBuilder()
		{
			this._btnAdd.Click += (sender, e) => this.AddCondition(this._table.Fields[0].Name, 0, "NULL", "NULL", string.Empty);
			this.Controls.Add(this._btnAdd);
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		public void Init(DbTable table)
		{
			this._table = table;
			this.Clear();
		}

		public void Clear()
		{
			foreach (var condition in this._conditions)
				condition.Dispose();
			this._conditions.Clear();
			this.LayoutConditions();
		}

		/// <summary>
		/// The conditions as an SQLConditions element named name; "" when there is none.
		/// </summary>
		public string ToXml(string name)
		{
			if (this._conditions.Count == 0)
				return string.Empty;

			return new XElement("SQLConditions", new XAttribute("Name", name),
				new XElement("Conditions", this._conditions.Select((c, i) => new XElement("Condition",
					new XElement("Field", new XAttribute("Name", c.Field.Text), new XAttribute("Compare", c.Compare.SelectedIndex),
					             new XAttribute("Value", c.Values), new XAttribute("Display", c.Value.Text)),
					i < this._conditions.Count - 1 ? new XElement("Logic", " " + c.LogicText + " ") : null))))
				.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// Reads the conditions of an SQLConditions element; a field that the table lacks is left out.
		/// </summary>
		public void FromXml(XmlNode node)
		{
			foreach (XmlNode condition in node.SelectNodes("Conditions/Condition"))
			{
				var field = condition["Field"];
				if (!this._table.Fields.ContainsKey(field.GetAttribute("Name")))
					continue;
				this.AddCondition(field.GetAttribute("Name"), int.Parse(field.GetAttribute("Compare")), field.GetAttribute("Value"),
				                  field.GetAttribute("Display"), condition["Logic"] == null ? string.Empty : condition["Logic"].InnerText.Trim());
			}
		}

		public string GetSQLSelect()
		{
			return "SELECT * FROM [" + this._table.Name + "]" + this.GetWhere();
		}

		public string GetSQLSelectCount()
		{
			return "SELECT Count(*) FROM [" + this._table.Name + "]" + this.GetWhere();
		}

		/// <summary>
		/// NULL gives IS (NOT) NULL; numbers separated by commas give (NOT) IN; a row with no logic
		/// is joined to the next with AND.
		/// </summary>
		private string GetWhere()
		{
			var sql = new StringBuilder();
			for (int i = 0; i < this._conditions.Count; i++)
			{
				var c = this._conditions[i];
				var field = this._table.Fields[c.Field.Text];
				bool differs = c.Compare.SelectedIndex == 1;
				string name = "[" + field.Name + "]";
				var literals = Parts(c.Values, field.Type).Select(v => Literal(v, field.Type) ?? Quote(v)).ToArray();

				if (c.Values.Trim().Equals("NULL", StringComparison.OrdinalIgnoreCase))
					sql.Append(name + (differs ? " IS NOT NULL" : " IS NULL"));
				else if (literals.Length == 1)
					sql.Append(name + (differs ? " <> " : " = ") + literals[0]);
				else
					sql.Append(name + (differs ? " NOT IN (" : " IN (") + string.Join(", ", literals) + ")");

				if (i < this._conditions.Count - 1)
					sql.Append(" " + (c.LogicText == string.Empty ? "AND" : c.LogicText) + " ");
			}
			return sql.Length == 0 ? string.Empty : " WHERE " + sql;
		}

		/// <summary>
		/// The value as an SQL literal of the field's type: text quoted with its quotes doubled,
		/// dates as #yyyy-MM-dd HH:mm:ss#; null when it is not of a non-text type.
		/// </summary>
		public static string Literal(string value, eFieldType type)
		{
			int l;
			double d;
			bool b;
			DateTime dt;
			switch (type)
			{
				case eFieldType.Long:
					return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l) ? l.ToString(CultureInfo.InvariantCulture) : null;
				case eFieldType.Double:
					return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d.ToString("R", CultureInfo.InvariantCulture) : null;
				case eFieldType.Boolean:
					return bool.TryParse(value, out b) ? (b ? "True" : "False") : null;
				case eFieldType.DateTime:
					return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? dt.ToString("#yyyy-MM-dd HH:mm:ss#", CultureInfo.InvariantCulture) : null;
				default:
					return Quote(value);
			}
		}

		/// <summary>
		/// The values of a condition: numbers may be several, separated by commas; any other value is one.
		/// </summary>
		private static IEnumerable<string> Parts(string values, eFieldType type)
		{
			bool numeric = type == eFieldType.Long || type == eFieldType.Double;
			return (numeric ? values.Split(',') : new[] { values }).Select(v => v.Trim());
		}

		private static string Quote(string value)
		{
			return "'" + value.Replace("'", "''") + "'";
		}

		private void AddCondition(string field, int compare, string values, string display, string logic)
		{
			var c = new Condition(this._table, field, compare, values, display, logic);
			c.ValuesButton.Click += (sender, e) => this.AskValues(c);
			c.RemoveButton.Click += (sender, e) =>
			{
				this._conditions.Remove(c);
				c.Dispose();
				this.LayoutConditions();
			};
			this._conditions.Add(c);
			this.Controls.AddRange(c.Controls);
			this.LayoutConditions();
		}

		/// <summary>
		/// The handlers of OnValuesClick answer first; unless one stops it, the user types the
		/// value, which must fit the field's type.
		/// </summary>
		private void AskValues(Condition c)
		{
			var e = new ValuesClickEvent { CurrentField = this._table.Fields[c.Field.Text], Values = c.Values, ValuesDisplay = c.Value.Text };
			this.OnValuesClick(this, ref e);
			if (!e.StopPropagation)
			{
				var result = InputBox.Show("Value of " + e.CurrentField.Name + " (NULL for none):", "Condition", e.Values);
				if (result.ReturnCode != DialogResult.OK)
					return;
				string value = result.Text.Trim();
				if (!value.Equals("NULL", StringComparison.OrdinalIgnoreCase) &&
				    Parts(value, e.CurrentField.Type).Any(v => Literal(v, e.CurrentField.Type) == null))
				{
					MessageBox.Show("'" + value + "' is not a value of type " + e.CurrentField.Type + ".", "Condition", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				e.Values = value;
				e.ValuesDisplay = value;
			}
			c.Values = e.Values;
			c.Value.Text = e.ValuesDisplay;
		}

		private void LayoutConditions()
		{
			for (int i = 0; i < this._conditions.Count; i++)
				this._conditions[i].Top = i * RowHeight;
			this._btnAdd.Top = this._conditions.Count * RowHeight;
		}

		/// <summary>
		/// The controls of one row.
		/// </summary>
		private class Condition : IDisposable
		{
			public readonly ComboBox Field = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 0, Width = 180 };
			public readonly ComboBox Compare = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 185, Width = 90 };
			public readonly TextBox Value = new TextBox { ReadOnly = true, Left = 280, Width = 180 };
			public readonly Button ValuesButton = new Button { Text = "...", Left = 462, Width = 25, Height = 22 };
			public readonly ComboBox Logic = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 492, Width = 60 };
			public readonly Button RemoveButton = new Button { Text = "-", Left = 557, Width = 25, Height = 22 };
			public string Values;

			public Condition(DbTable table, string field, int compare, string values, string display, string logic)
			{
				this.Field.Items.AddRange(table.Fields.Select(f => (object)f.Name).ToArray());
				this.Field.SelectedItem = field;
				this.Compare.Items.AddRange(new object[] { "equals", "differs" });
				this.Compare.SelectedIndex = compare;
				this.Values = values;
				this.Value.Text = display;
				this.Logic.Items.AddRange(new object[] { string.Empty, "AND", "OR" });
				this.Logic.SelectedItem = logic;
			}

			public Control[] Controls
			{
				get { return new Control[] { this.Field, this.Compare, this.Value, this.ValuesButton, this.Logic, this.RemoveButton }; }
			}

			public string LogicText
			{
				get { return this.Logic.SelectedIndex < 0 ? string.Empty : (string)this.Logic.SelectedItem; }
			}

			public int Top
			{
				set
				{
					foreach (var control in this.Controls)
						control.Top = value;
				}
			}

			public void Dispose()
			{
				foreach (var control in this.Controls)
					control.Dispose();
			}
		}
	}
}
