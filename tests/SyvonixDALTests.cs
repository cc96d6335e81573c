/*
 * Exercises the list data layer against real Jet and ACE providers: reading text and Excel
 * sources, creating a list from them, merging, exporting, failure reporting and value conversion.
 * Jet and Text build connection strings for a list file and for a folder of delimited text files,
 * where each file is a table, and Rows reads a whole query result into arrays; the UI tests reuse
 * these three helpers. Csv always writes contacts.csv, and List turns that file into contacts.lst
 * with Ann and Bob, so tests depending on List expect that file name and data. Every method that
 * can fail returns false, empty or null and leaves the cause in LastException instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElneFen.SyvonixDAL;
using Xunit;

namespace Tests
{
	public class SyvonixDALTests : IDisposable
	{
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "lists_" + Guid.NewGuid().ToString("N"));

		public SyvonixDALTests()
		{
			Directory.CreateDirectory(this._Folder);
		}

		public void Dispose()
		{
			Directory.Delete(this._Folder, true);
		}

		internal static string Jet(string file)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";";
		}

		internal static string Text(string folder, bool header, string delimiter)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + ";Extended Properties=\"text;HDR=" + (header ? "YES" : "NO") + ";FMT=Delimited(" + delimiter + ")\"";
		}

		/// <summary>
		/// GetValues fills each row in column order, so callers compare whole rows as object
		/// arrays.
		/// </summary>
		internal static List<object[]> Rows(string connectionString, string sql)
		{
			var rows = new List<object[]>();
			using (var query = QueryFactory.GetQuery(connectionString))
			{
				var reader = query.GetReader(sql);
				while (reader.Read())
				{
					var row = new object[reader.FieldCount];
					reader.GetValues(row);
					rows.Add(row);
				}
				// The reader is closed before the query is disposed.
				reader.Close();
			}
			return rows;
		}

		private string Csv(string text)
		{
			File.WriteAllText(Path.Combine(this._Folder, "contacts.csv"), text);
			// Header row on and ";" as delimiter match the content the tests write.
			return Text(this._Folder, true, ";");
		}

		/// <summary>
		/// Ann and Bob, imported from a ";" CSV with Name and Zip (as Memo) and the telephone prefixed.
		/// </summary>
		private string List()
		{
			string source = this.Csv("Name;Phone;Zip\nAnn;612345678;01234\nBob;698765432;X1\n");
			string file = Path.Combine(this._Folder, "contacts.lst");
			var list = ListFactory.GetList();
			// No email column is given, and the true flag prefixes telephones, so 612345678 is
			// stored as "0612345678".
			Assert.True(list.CreateNew(file, source, "contacts.csv", new ArrayList { "Name", "Zip" }, new ArrayList { eFieldType.Text, eFieldType.Memo },
			                           "Phone", string.Empty, true));
			return file;
		}

		[Fact]
		public void TextFilesAreReadWithJetsTypesAndCounts()
		{
			this.Csv("Name;Phone;Score;Born;Zip\nAnn;612345678;1.5;2001-02-03;01234\nBob;698765432;2;1999-12-31;X1\n");

			using (var query = QueryFactory.GetQuery(Text(this._Folder, true, ";")))
			{
				Assert.Equal(new[] { "contacts.csv" }, query.GetTables());
				// The driver guesses types from the data: Zip stays Text because "X1" is not
				// numeric, although "01234" alone would look like a number.
				Assert.Equal(new[] { "Name:Text", "Phone:Long", "Score:Double", "Born:DateTime", "Zip:Text" },
				             query.GetFields("contacts.csv").Select(f => f.Name + ":" + f.Type));
				var reader = query.GetReader("SELECT Count(*) AS RecordCount FROM [contacts.csv];");
				Assert.True(reader.Read());
				Assert.Equal(2, (int)reader["RecordCount"]);
			}

			// With "," as delimiter and no header, each whole line is one column F1, so the header
			// is read as a third data row.
			var headless = Rows(Text(this._Folder, false, ","), "SELECT F1 FROM [contacts.csv]");
			Assert.Equal(3, headless.Count);
			Assert.Equal("Name;Phone;Score;Born;Zip", headless[0][0]);
		}

		[Fact]
		public void ImportFromTextWritesANewList()
		{
			string file = this.List();

			var rows = Rows(Jet(file), "SELECT AskInterview, AskTelephone, AskEmail, AskCallCount, AskLastTelephonyResult, Name, Zip FROM AskListe ORDER BY AskInterview");
			// AskInterview numbers rows from 1 in source order, AskCallCount starts at 0, and
			// email and last result stay null.
			Assert.Equal(new object[] { 1, "0612345678", DBNull.Value, 0, DBNull.Value, "Ann", "01234" }, rows[0]);
			Assert.Equal(new object[] { 2, "0698765432", DBNull.Value, 0, DBNull.Value, "Bob", "X1" }, rows[1]);

			var list = ListFactory.GetList();
			Assert.True(list.Open(file));
			// Reopening the file reads the Memo type back from the database and finds the AskCalls
			// table beside AskListe.
			Assert.Equal(eFieldType.Memo, list.Database["AskListe"].Fields["Zip"].Type);
			Assert.True(list.Database.ContainsKey("AskCalls"));
		}

		[Fact]
		public void ImportFromExcelReadsEachSheet()
		{
			// The workbook path is relative to the working directory, and IMEX=1 reads mixed
			// columns as text.
			string source = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.Combine("data", "contacts.xlsx") + ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1;\"";
			using (var query = QueryFactory.GetQuery(source))
			{
				Assert.Equal(new[] { "Contacts$" }, query.GetTables());
				Assert.Equal(new[] { "Name:Text", "Phone:Long", "Mail:Text", "Score:Double" },
				             query.GetFields("Contacts$").Select(f => f.Name + ":" + f.Type));
			}

			string file = Path.Combine(this._Folder, "excel.lst");
			var list = ListFactory.GetList();
			// An empty telephone field is allowed when an email column is given.
			Assert.True(list.CreateNew(file, source, "Contacts$", new ArrayList { "Score" }, new ArrayList { eFieldType.Double }, string.Empty, "Mail", false));
			Assert.Equal(new object[] { "bob@example.com", 2.0 }, Rows(Jet(file), "SELECT AskEmail, Score FROM AskListe WHERE AskInterview = 2").Single());
		}

		[Fact]
		public void ImportFromAListReadsItsTables()
		{
			string source = this.List();
			using (var query = QueryFactory.GetQuery(Jet(source)))
				Assert.Equal(new[] { "AskCalls", "AskListe" }, query.GetTables().OrderBy(t => t));

			string file = Path.Combine(this._Folder, "copy.lst");
			// AskTelephone is copied as is; it already carries the prefix from the first import,
			// so false avoids adding another.
			Assert.True(ListFactory.GetList().CreateNew(file, Jet(source), "AskListe", new ArrayList { "Name" }, new ArrayList { eFieldType.Text },
			                                            "AskTelephone", string.Empty, false));
			Assert.Equal(new object[] { "0698765432", "Bob" }, Rows(Jet(file), "SELECT AskTelephone, Name FROM AskListe WHERE AskInterview = 2").Single());
		}

		[Fact]
		public void MergeAddsTheMappedColumnsAsNewContacts()
		{
			var list = ListFactory.GetList();
			Assert.True(list.Open(this.List()));
			File.WriteAllText(Path.Combine(this._Folder, "more.csv"), "Who,Mail,Tel\nCid,cid@example.com,0611\n");

			// The hashtable maps list field names to source column names; unmapped list fields
			// stay empty.
			Assert.True(list.MergeList(Text(this._Folder, true, ","), "more.csv",
			                           new Hashtable { { "Name", "Who" }, { "AskEmail", "Mail" }, { "AskTelephone", "Tel" } }, false));

			var added = Rows(Jet(Path.Combine(this._Folder, "contacts.lst")), "SELECT AskInterview, Name, AskEmail, AskTelephone, AskCallCount FROM AskListe WHERE AskInterview > 2");
			// Tel is read as the number 611, so its leading zero is lost, and numbering continues
			// at 3 after the existing two rows.
			Assert.Equal(new object[] { 3, "Cid", "cid@example.com", "611", 0 }, added.Single());
		}

		[Fact]
		public void ExportWritesTheChosenFieldsOfTheSelectedRowsWithTheirCalls()
		{
			string file = this.List();
			using (var query = QueryFactory.GetQuery(Jet(file)))
				query.GetReader("INSERT INTO AskCalls (AskInterview, AskStateType, AskResult) VALUES (1, 0, 3), (2, 0, 0), (2, 1, 0)").Close();
			var list = ListFactory.GetList();
			Assert.True(list.Open(file));
			var progress = new List<int>();
			list.Progress += (sender, e) => progress.Add(e.Percentage);

			string target = Path.Combine(this._Folder, "export.lst");
			Assert.True(list.Export(target, new ArrayList { "AskInterview", "Name" }, "SELECT * FROM AskListe WHERE Name = 'Bob'",
			                        "SELECT Count(*) FROM AskListe WHERE Name = 'Bob'", true, false));

			// The target has only the chosen fields, and only Bob's calls follow him, which the
			// total of 2 confirms.
			Assert.Equal(new object[] { 2, "Bob" }, Rows(Jet(target), "SELECT * FROM AskListe").Single());
			Assert.Equal(2, Rows(Jet(target), "SELECT * FROM AskCalls WHERE AskInterview = 2").Count);
			Assert.Equal(2, Rows(Jet(target), "SELECT * FROM AskCalls").Count);
			Assert.Equal(100, progress.Last());

			// A second export to the same path replaces it, and with calls off the AskCalls table
			// is not created.
			Assert.True(list.Export(target, new ArrayList { "Name" }, "SELECT * FROM AskListe", "SELECT Count(*) FROM AskListe", false, false));
			using (var query = QueryFactory.GetQuery(Jet(target)))
				Assert.Equal(new[] { "AskListe" }, query.GetTables());
		}

		[Fact]
		public void FailuresReturnFalseWithTheCause()
		{
			var list = ListFactory.GetList();
			string file = Path.Combine(this._Folder, "missing.lst");
			// A missing file and an empty file are told apart by the exception type kept in
			// LastException.
			Assert.False(list.Open(file));
			Assert.IsType<FileNotFoundException>(list.LastException);

			File.WriteAllText(Path.Combine(this._Folder, "empty.lst"), string.Empty);
			Assert.False(list.Open(Path.Combine(this._Folder, "empty.lst")));
			Assert.IsType<InvalidDataException>(list.LastException);

			Assert.False(list.CreateNew(file, this.Csv("A\n1\n"), "nothere.csv", new ArrayList(), new ArrayList(), "A", string.Empty, false));
			Assert.NotNull(list.LastException);

			// An empty connection string or an unreachable server gives no tables rather than an
			// exception, and a query on a missing file gives a null reader.
			using (var query = QueryFactory.GetQuery(string.Empty))
				Assert.Empty(query.GetTables());
			using (var query = QueryFactory.GetQuery("Provider=SQLOLEDB;Data Source=server"))
				Assert.Empty(query.GetTables());
			using (var query = QueryFactory.GetQuery(Text(this._Folder, true, ";")))
				Assert.Null(query.GetReader("SELECT Count(*) FROM [nothere.csv]"));
		}

		[Fact]
		public void ValuesTakeTheFieldTypeOrNull()
		{
			Assert.Equal(12, SyvonixList.ToFieldType("12", eFieldType.Long));
			Assert.Equal("612", SyvonixList.ToFieldType(612, eFieldType.Text));
			// Values that do not convert, and null, become DBNull.Value.
			Assert.Equal(DBNull.Value, SyvonixList.ToFieldType("twelve", eFieldType.Long));
			Assert.Equal(DBNull.Value, SyvonixList.ToFieldType(null, eFieldType.Memo));
			// With the flag set a "0" is prefixed, except to an empty number; 612.0 is written
			// without its decimal part.
			Assert.Equal("0612", SyvonixList.Telephone(612, true));
			Assert.Equal(string.Empty, SyvonixList.Telephone(string.Empty, true));
			Assert.Equal("612", SyvonixList.Telephone(612.0, false));
		}
	}
}
