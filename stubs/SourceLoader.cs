// Stand-in for the Jet/ACE OLE DB provider: the text driver and Excel files, read into memory
// tables whose column types are guessed from the values as Jet does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ExcelDataReader;
using Mono.Data.Sqlite;

namespace JetOleDbStandIn
{
	public static class SourceLoader
	{
		/// <summary>
		/// Each .csv file of the folder becomes a table named after the file.
		/// </summary>
		public static void LoadText(SqliteConnection connection, string folder, char delimiter, bool header)
		{
			foreach (string file in Directory.GetFiles(folder, "*.csv"))
				Load(connection, Path.GetFileName(file), ParseText(File.ReadAllText(file), delimiter), header);
		}

		/// <summary>
		/// Each sheet becomes a table named "{sheet}$".
		/// </summary>
		public static void LoadExcel(SqliteConnection connection, string file, bool header)
		{
			using (var stream = File.OpenRead(file))
			using (var reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					var rows = new List<object[]>();
					while (reader.Read())
					{
						var row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
					Load(connection, reader.Name + "$", rows, header);
				} while (reader.NextResult());
			}
		}

		/// <summary>
		/// Rows split on the delimiter; a field in double quotes may hold the delimiter, line breaks
		/// and doubled quotes.
		/// </summary>
		public static List<object[]> ParseText(string text, char delimiter)
		{
			var rows = new List<object[]>();
			var fields = new List<object>();
			var field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"')
					field.Append(text[++i]);
				else if (c == '"')
					quoted = !quoted;
				else if (!quoted && c == delimiter)
				{
					fields.Add(field.ToString());
					field.Clear();
				}
				else if (!quoted && (c == '\r' || c == '\n'))
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					fields.Add(field.ToString());
					field.Clear();
					rows.Add(fields.ToArray());
					fields.Clear();
				}
				else
					field.Append(c);
			}
			if (field.Length > 0 || fields.Count > 0)
			{
				fields.Add(field.ToString());
				rows.Add(fields.ToArray());
			}
			return rows.Where(r => r.Length > 1 || (string)r[0] != string.Empty).ToList();
		}

		/// <summary>
		/// Jet's guess over a column's values: whole numbers Long, other numbers Double, dates
		/// DateTime, true/false Boolean, anything else (or nothing) Text.
		/// </summary>
		public static string GuessType(IEnumerable<object> values)
		{
			bool any = false, isLong = true, isDouble = true, isDate = true, isBool = true;
			foreach (object value in values)
			{
				string text = Convert.ToString(value, CultureInfo.InvariantCulture);
				if (string.IsNullOrEmpty(text))
					continue;
				int l;
				double d;
				DateTime dt;
				any = true;
				isLong &= int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l);
				isDouble &= double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
				isDate &= value is DateTime || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
				isBool &= value is bool;
			}
			return !any ? "TEXT(255)" : isBool ? "BIT" : isLong ? "LONG" : isDouble ? "DOUBLE" : isDate ? "DATETIME" : "TEXT(255)";
		}

		/// <summary>
		/// Without a header row the columns are named F1, F2...; so is a header cell left empty.
		/// </summary>
		private static void Load(SqliteConnection connection, string table, List<object[]> rows, bool header)
		{
			int width = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
			if (width == 0)
				return;
			var data = rows.Skip(header ? 1 : 0).ToList();
			var names = new string[width];
			var types = new Type[width];
			var columns = new List<string>();
			for (int i = 0; i < width; i++)
			{
				string name = header && i < rows[0].Length ? Convert.ToString(rows[0][i]).Trim() : string.Empty;
				names[i] = name.Length == 0 || names.Take(i).Contains(name) ? "F" + (i + 1) : name;
				string type = GuessType(data.Select(r => i < r.Length ? r[i] : null));
				types[i] = type == "LONG" ? typeof(int) : type == "DOUBLE" ? typeof(double) : type == "DATETIME" ? typeof(DateTime) : type == "BIT" ? typeof(bool) : typeof(string);
				columns.Add("[" + names[i] + "] " + type);
			}

			var cmd = connection.CreateCommand();
			cmd.CommandText = "CREATE TABLE [" + table + "] (" + string.Join(", ", columns) + ")";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "INSERT INTO [" + table + "] VALUES (" + string.Join(", ", names.Select(n => "?")) + ")";
			using (var tx = connection.BeginTransaction())
			{
				foreach (object[] row in data)
				{
					cmd.Parameters.Clear();
					for (int i = 0; i < width; i++)
					{
						string text = i < row.Length ? Convert.ToString(row[i], CultureInfo.InvariantCulture) : null;
						object value = string.IsNullOrEmpty(text) ? (object)DBNull.Value : Convert.ChangeType(row[i], types[i], CultureInfo.InvariantCulture);
						cmd.Parameters.Add(new SqliteParameter { Value = value });
					}
					cmd.ExecuteNonQuery();
				}
				tx.Commit();
			}
		}
	}
}
