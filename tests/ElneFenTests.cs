/*
 * Drives the import, merge, export, condition-builder and result-code forms headlessly and checks
 * their grids, labels, SQL and saved files. Each test gets its own temporary folder, which is also
 * made the configuration home, so any settings a form writes land there and are deleted
 * afterwards. Forms are shown without a message loop: named controls are located, private event
 * handlers are invoked by reflection, and a timer closes whatever dialogs an action opens while
 * recording their types and captions. List-backed tests must write contacts.csv before calling
 * List, which builds contacts.lst from it through the data layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ElneFen;
using ElneFen.SyvonixDAL;
using Xunit;

namespace Tests
{
	public class ElneFenTests : IDisposable
	{
		/// <summary>
		/// A fresh GUID per test instance keeps parallel or leftover runs from sharing files.
		/// </summary>
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "elnefen_" + Guid.NewGuid().ToString("N"));

		public ElneFenTests()
		{
			Directory.CreateDirectory(this._Folder);
			// Pointing the configuration home at the temporary folder is what puts
			// ListerPredefinedExport.xml under _Folder/ElneFen, where the export test reads it
			// back.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this._Folder);
		}

		public void Dispose()
		{
			// The variable is cleared before the folder is deleted so no later code resolves a
			// configuration path into a folder that no longer exists.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
			Directory.Delete(this._Folder, true);
		}

		/// <summary>
		/// Searches the whole control tree by name; taking element [0] throws if the name matches
		/// nothing, so a renamed control fails the test at once.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		private static void Call(object form, string method)
		{
			// Handlers are private, so they are found by name with non-public instance binding and
			// called with a null sender and null event args; a wrong name makes GetMethod return
			// null and Invoke throw.
			form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
		}

		/// <summary>
		/// Runs the action, closing each dialog it opens; gives their types and captions.
		/// </summary>
		private static List<string> Dismissing(Form owner, Action action)
		{
			// Collects one "TypeName: Caption" entry per dialog closed, in the order the ticks
			// find them.
			var seen = new List<string>();
			// A Windows Forms timer ticks on the UI thread, and a modal dialog runs its own
			// message loop, so ticks still fire while action is blocked inside ShowDialog.
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					// Every open form except owner is closed; with a null owner, as when a
					// constructor itself fails, any open form counts. ToList copies the set first
					// because closing changes Application.OpenForms.
					foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != owner).ToList())
					{
						seen.Add(dialog.GetType().Name + ": " + dialog.Text);
						dialog.Close();
					}
				};
				timer.Start();
				action();
			}
			return seen;
		}

		private string Csv(string name, string text)
		{
			string path = Path.Combine(this._Folder, name);
			File.WriteAllText(path, text);
			return path;
		}

		private ISyvonixList List()
		{
			// Every list-backed test shares this file name, which the export checks reopen
			// directly.
			string file = Path.Combine(this._Folder, "contacts.lst");
			var list = ListFactory.GetList();
			// Name and Mail are kept as Text, Phone becomes the telephone and Mail the email, and
			// the final true asks for the telephone prefix seen in the data-layer tests.
			Assert.True(list.CreateNew(file, SyvonixDALTests.Text(this._Folder, true, ";"), "contacts.csv", new ArrayList { "Name", "Mail" },
			                           new ArrayList { eFieldType.Text, eFieldType.Text }, "Phone", "Mail", true));
			using (var query = QueryFactory.GetQuery(SyvonixDALTests.Jet(file)))
				query.GetReader("UPDATE AskListe SET AskCallCount = 1, AskLastTelephonyResult = 0 WHERE Name = 'Ann'").Close();
			return list;
		}

		[Fact]
		public void ImportOffersTheColumnsWithTheirTypesAndKeepsTelephoneAndEmail()
		{
			// 612345678 should be typed Long and 1.5 Double, while text columns stay Text.
			string csv = this.Csv("contacts.csv", "Name;Phone;Mail;Score\nAnn;612345678;ann@example.com;1.5\nBob;698765432;bob@example.com;2\n");

			using (var form = new frmImports(csv))
			{
				form.Show();
				var grid = Find<DataGridView>(form, "lstFields");
				// Cell 1 holds the column name and cell 2 its type; cell 0 is the import checkbox.
				Assert.Equal(new[] { "Name:Text", "Phone:Long", "Mail:Text", "Score:Double" },
				             grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value));
				Assert.Equal("2 records", Find<Label>(form, "lblRecordCount").Text);

				Find<ComboBox>(form, "cmbTelephone").SelectedItem = "Phone";
				Find<ComboBox>(form, "cmbEmail").SelectedItem = "Mail";
				// Unchecking all still leaves the chosen telephone and email columns ticked, hence
				// false, true, true, false and 2 of 4.
				Call(form, "lnkUncheck_LinkClicked");
				Assert.Equal(new object[] { false, true, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
				Assert.Equal("2/4 fields", Find<Label>(form, "lblFieldCount").Text);

				// Only the dialog type is compared, because the caption part after the colon is
				// not asserted here.
				Assert.Equal(new[] { "DialogForm" }, Dismissing(form, () => Call(form, "btnImport_Click")).Select(d => d.Split(':')[0]));
			}
		}

		[Fact]
		public void ImportRefusesNoFieldOrNoTelephoneAndEmail()
		{
			string csv = this.Csv("contacts.csv", "Name,Phone\nAnn,612345678\n");

			using (var form = new frmImports(csv))
			{
				form.Show();
				// The file is comma-delimited, so only after switching the delimiter does it split
				// into the two columns Name and Phone.
				Find<ComboBox>(form, "cmbDelimit").SelectedItem = ",";
				Assert.Equal(2, Find<DataGridView>(form, "lstFields").Rows.Count);

				// No email column is chosen here, so import is refused both with fields ticked
				// and, after unchecking, with none, leaving 0/2.
				Assert.Equal(new[] { "MessageBoxForm: Incomplete information" }, Dismissing(form, () => Call(form, "btnImport_Click")));
				Call(form, "lnkUncheck_LinkClicked");
				Assert.Equal(new[] { "MessageBoxForm: Incomplete information" }, Dismissing(form, () => Call(form, "btnImport_Click")));
				Assert.Equal("0/2 fields", Find<Label>(form, "lblFieldCount").Text);
			}
		}

		[Fact]
		public void ClickedBoxIsCountedAtOnce()
		{
			string csv = this.Csv("contacts.csv", "Name;Phone\nAnn;612345678\n");

			using (var form = new frmImports(csv))
			{
				form.Show();
				var grid = Find<DataGridView>(form, "lstFields");
				grid.CurrentCell = grid[0, 1];
				// The checkbox in row 1 is put in edit mode and cleared, then marked dirty as a
				// mouse click would; the mouse-up handler must count the pending value, giving 1/2
				// before the cell leaves edit mode.
				grid.BeginEdit(false);
				((DataGridViewCheckBoxCell)grid.CurrentCell).EditingCellFormattedValue = false;
				grid.NotifyCurrentCellDirty(true);
				Call(form, "lstFields_CellMouseUp");
				Assert.Equal("1/2 fields", Find<Label>(form, "lblFieldCount").Text);
			}
		}

		[Fact]
		public void UnsupportedFileIsRefused()
		{
			string file = this.Csv("notes.txt", "hello");
			frmImports form = null;
			// The constructor itself raises a message box with an empty caption for a .txt file,
			// and the form is left disposed.
			Assert.Equal(new[] { "MessageBoxForm: " }, Dismissing(null, () => form = new frmImports(file)));
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void MergeMapsSameNamesAndAddsTheRows()
		{
			this.Csv("contacts.csv", "Name;Phone;Mail\nAnn;612345678;ann@example.com\n");
			var list = this.List();
			// Name and Mail match list fields by name, Tel and Score do not.
			string more = this.Csv("more.csv", "Name;Mail;Tel;Score\nCid;cid@example.com;0611;3.5\n");

			using (var form = new frmImports(list, more))
			{
				form.Show();
				// Rows are keyed by the list field name in cell 1; cell 2 is a combo box of source
				// columns mapped to it.
				var rows = Find<DataGridView>(form, "lstFields").Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[1].Value);
				// AskInterview is never offered for mapping.
				Assert.False(rows.ContainsKey("AskInterview"));
				Assert.Equal("Name", rows["Name"].Cells[2].Value);
				Assert.Equal("Mail", rows["Mail"].Cells[2].Value);
				Assert.Equal(new[] { string.Empty, "Name", "Mail", "Tel", "Score" },
				             ((DataGridViewComboBoxCell)rows["AskTelephone"].Cells[2]).Items.Cast<ElneFen.Controller.ComboBoxItem>().Select(i => i.Text));
				// AskCallCount offers only the blank entry and Tel, while AskTelephone offers
				// every source column.
				Assert.Equal(new[] { string.Empty, "Tel" },
				             ((DataGridViewComboBoxCell)rows["AskCallCount"].Cells[2]).Items.Cast<ElneFen.Controller.ComboBoxItem>().Select(i => i.Text));

				// With neither AskTelephone nor AskEmail mapped, import is refused; mapping
				// AskEmail alone is enough for it to succeed silently with OK.
				Assert.Equal(new[] { "MessageBoxForm: Incomplete information" }, Dismissing(form, () => Call(form, "btnImport_Click")));
				rows["AskEmail"].Cells[2].Value = "Mail";
				Assert.Empty(Dismissing(form, () => Call(form, "btnImport_Click")));
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}

			var added = SyvonixDALTests.Rows(SyvonixDALTests.Jet(Path.Combine(this._Folder, "contacts.lst")), "SELECT AskInterview, Name, Mail, AskEmail FROM AskListe WHERE Name = 'Cid'");
			// Cid follows Ann as interview 2, and Mail feeds both its own column and AskEmail.
			Assert.Equal(new object[] { 2, "Cid", "cid@example.com", "cid@example.com" }, added.Single());
		}

		[Fact]
		public void ExportShowsFieldsAndWritesTheRowsOfAPredefinedFilter()
		{
			this.Csv("contacts.csv", "Name;Phone;Mail\nAnn;612345678;ann@example.com\nBob;698765432;bob@example.com\n");
			var list = this.List();

			using (var form = new FrmExports(list))
			{
				form.Show();
				var fields = Find<CheckedListBox>(form, "lstFields");
				// Without the extra-fields option only AskInterview, AskTelephone, AskEmail and
				// the imported columns are listed; ticking it brings the count to 8.
				Assert.Equal(new object[] { "AskInterview", "AskTelephone", "AskEmail", "Name", "Mail" }, fields.Items.Cast<object>());
				Call(form, "LnkUnSelectAllFieldsLinkClicked");
				Assert.Empty(fields.CheckedItems);
				Find<CheckBox>(form, "chkDisplaySyvonixFields").Checked = true;
				Assert.Equal(8, fields.Items.Count);

				var predefined = Find<ComboBox>(form, "cmbPredefinedExport");
				Assert.Equal(new[] { "Never called", "Success", "No success" }, predefined.Items.Cast<object>().Select(i => i.ToString()));
				// Index 2 is "No success", whose filter is a non-zero last telephony or web
				// result.
				predefined.SelectedIndex = 2;
				var builder = Find<SqlConditionBuilder.SqlConditionBuilder>(form, "SqlBuilder");
				Assert.Equal("SELECT * FROM [AskListe] WHERE [AskLastTelephonyResult] <> 0 OR [AskLastWebResult] <> 0", builder.GetSQLSelect());

				predefined.SelectedIndex = 0;
				string target = Path.Combine(this._Folder, "export.lst");
				// "Never called" excludes Ann, whose call count List set to 1, so only Bob is
				// written.
				Assert.True(list.Export(target, new ArrayList { "Name" }, builder.GetSQLSelect(), builder.GetSQLSelectCount(), false, false));
				Assert.Equal(new object[] { "Bob" }, SyvonixDALTests.Rows(SyvonixDALTests.Jet(target), "SELECT * FROM AskListe").Single());

				// Deleting the selected "Never called" rewrites the XML with the two remaining
				// definitions in order.
				Find<Button>(form, "btnDelete").PerformClick();
				var doc = new XmlDocument();
				doc.Load(Path.Combine(this._Folder, "ElneFen", "ListerPredefinedExport.xml"));
				Assert.Equal(new[] { "Success", "No success" }, doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Attributes["Name"].Value));
			}
		}

		[Fact]
		public void SavedPredefinedExportComesBackWithItsNewConditions()
		{
			this.Csv("contacts.csv", "Name;Phone;Mail\nAnn;612345678;ann@example.com\n");

			using (var form = new FrmExports(this.List()))
			{
				form.Show();
				var predefined = Find<ComboBox>(form, "cmbPredefinedExport");
				var builder = Find<SqlConditionBuilder.SqlConditionBuilder>(form, "SqlBuilder");
				predefined.SelectedIndex = 1;
				// The "+" button adds a condition, so the saved SQL differs from the stock
				// "Success" filter.
				builder.Controls.OfType<Button>().Single(b => b.Text == "+").PerformClick();
				string saved = builder.GetSQLSelect();
				Find<Button>(form, "btnSave").PerformClick();

				// Selecting another entry and returning reloads the definition from what btnSave
				// stored.
				predefined.SelectedIndex = 0;
				predefined.SelectedIndex = 1;
				Assert.Equal(saved, builder.GetSQLSelect());
			}
		}

		[Fact]
		public void ConditionsRoundTripThroughXmlAndGiveTheirSql()
		{
			var table = ListFactory.GetListStructure()["AskListe"];
			table.Fields.Add(new DbField("Name", eFieldType.Text));
			table.Fields.Add(new DbField("Born", eFieldType.DateTime));
			var builder = new SqlConditionBuilder.SqlConditionBuilder();
			builder.Init(table);
			// A builder with no conditions serializes to an empty string and counts all rows.
			Assert.Equal(string.Empty, builder.ToXml("Empty"));
			Assert.Equal("SELECT Count(*) FROM [AskListe]", builder.GetSQLSelectCount());

			var doc = new XmlDocument();
			// The fourth condition names a field absent from the table and is dropped; each Logic
			// element joins its condition to the next, and the quote in O'Hara is doubled in the
			// SQL.
			doc.LoadXml("<SQLConditions Name=\"Mixed\"><Conditions>" +
			            "<Condition><Field Name=\"AskLastTelephonyResult\" Compare=\"0\" Value=\"1,3\" Display=\"Busy, Answering machine\" /><Logic> OR </Logic></Condition>" +
			            "<Condition><Field Name=\"AskLastWebResult\" Compare=\"1\" Value=\"NULL\" Display=\"NULL\" /><Logic> AND </Logic></Condition>" +
			            "<Condition><Field Name=\"Name\" Compare=\"1\" Value=\"O'Hara\" Display=\"O'Hara\" /></Condition>" +
			            "<Condition><Field Name=\"Missing\" Compare=\"0\" Value=\"1\" Display=\"1\" /></Condition>" +
			            "</Conditions></SQLConditions>");
			builder.FromXml(doc.DocumentElement);
			const string where = " WHERE [AskLastTelephonyResult] IN (1, 3) OR [AskLastWebResult] IS NOT NULL AND [Name] <> 'O''Hara'";
			Assert.Equal("SELECT * FROM [AskListe]" + where, builder.GetSQLSelect());

			var again = new SqlConditionBuilder.SqlConditionBuilder();
			again.Init(table);
			// Serializing and reloading into a second builder must reproduce the same WHERE
			// clause.
			doc.LoadXml(builder.ToXml("Mixed"));
			again.FromXml(doc.DocumentElement);
			Assert.Equal("SELECT Count(*) FROM [AskListe]" + where, again.GetSQLSelectCount());

			// Dates become #yyyy-MM-dd HH:mm:ss# literals, text that does not parse as Long is
			// rejected with null, and doubles are kept as written.
			Assert.Equal("#2001-02-03 00:00:00#", SqlConditionBuilder.SqlConditionBuilder.Literal("2001-02-03", eFieldType.DateTime));
			Assert.Null(SqlConditionBuilder.SqlConditionBuilder.Literal("1 OR 1=1", eFieldType.Long));
			Assert.Equal("2.5", SqlConditionBuilder.SqlConditionBuilder.Literal("2.5", eFieldType.Double));
		}

		[Fact]
		public void ResultCodesTickTheCurrentValuesOfTheirKind()
		{
			// Codes 0 and 3 start ticked and are reported in list order with their display names
			// joined by ", ".
			using (var form = new frmResultCodes("0,3", eStateType.TelephonyCallExecution))
			{
				Assert.Equal("0,3", form.GetSelectedResultsCodes());
				Assert.Equal("Success, Answering machine", form.GetSelectedResultDisplayNames());
				Find<CheckedListBox>(form, "lstCodes").SetItemChecked(0, false);
				Assert.Equal("3", form.GetSelectedResultsCodes());
			}
			using (var form = new frmResultCodes("NULL", eStateType.WebCallExecution))
			{
				// The "NULL" selection survives for the web kind, whose list has five codes.
				Assert.Equal("NULL", form.GetSelectedResultsCodes());
				Assert.Equal(5, Find<CheckedListBox>(form, "lstCodes").Items.Count);
			}
		}
	}
}
