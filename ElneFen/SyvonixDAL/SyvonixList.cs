/*
 * Reads, creates, merges into and exports contact lists kept in Access files through the Jet OLE
 * DB provider. Open reads the table and field layout into Database and keeps the connection
 * string; MergeList and Export rely on both. CreateNew builds a new file from an external table
 * and then opens it. Every write runs in one transaction on the target file while source rows are
 * read outside it, Progress reports each whole-percent step, and failures return false with the
 * exception kept in LastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ElneFen.SyvonixDAL
{
	public class SyvonixList : ISyvonixList
	{
		/// <summary>
		/// Set only by a successful Open, which CreateNew also ends with.
		/// </summary>
		private string _connectionString;

		/// <summary>
		/// The empty delegate lets the event be raised without a null check.
		/// </summary>
		public event EventHandler<EventProgressArgs> Progress = delegate { };

		public Dictionary<string, DbTable> Database { get; private set; }

		public Exception LastException { get; private set; }

		private static string ListConnectionString(string fileName)
		{
			return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", fileName);
		}

		public bool Open(string fileName)
		{
			try
			{
				if (!File.Exists(fileName))
					throw new FileNotFoundException("The list '" + fileName + "' doesn't exist", fileName);

				// Built in a local and assigned only after the AskListe check, so a failed Open
				// leaves the previous list in place.
				var database = new Dictionary<string, DbTable>();
				using (var query = QueryFactory.GetQuery(ListConnectionString(fileName)))
				{
					foreach (var table in query.GetTables())
						database[table] = new DbTable(table, query.GetFields(table).ToArray());
				}
				if (!database.ContainsKey("AskListe"))
					throw new InvalidDataException("'" + fileName + "' is not a list: it has no table AskListe");

				this._connectionString = ListConnectionString(fileName);
				this.Database = database;
				return true;
			}
			catch (Exception ex)
			{
				this.LastException = ex;
				return false;
			}
		}

		public bool CreateNew(string fileName, string connectionString, string table, ArrayList fields, ArrayList fieldTypes,
		                      string telephone, string email, bool prefixWithZero)
		{
			try
			{
				// fields and fieldTypes are parallel lists. A source field whose name the standard
				// AskListe layout already has is left out, so only the extra columns are added and
				// copied.
				var structure = ListFactory.GetListStructure();
				var chosen = new DbFields();
				for (int i = 0; i < fields.Count; i++)
				{
					if (!structure["AskListe"].Fields.ContainsKey((string)fields[i]))
						chosen.Add(new DbField((string)fields[i], (eFieldType)fieldTypes[i]));
				}
				structure["AskListe"].Fields.AddRange(chosen);

				// The source is only read. The target gets the new tables and rows inside tx, and
				// leaving the using block without Commit rolls all of it back.
				using (var source = Query.Connect(connectionString, true))
				using (var target = Query.Connect(ListConnectionString(fileName), true))
				using (var tx = target.BeginTransaction())
				{
					foreach (var t in structure.Values)
						Execute(target, tx, CreateTableSql(t));

					int total = Convert.ToInt32(Execute(source, null, "SELECT Count(*) FROM [" + table + "]"));
					using (var reader = Command(source, null, "SELECT * FROM [" + table + "]").ExecuteReader())
					{
						// row starts at 1 and becomes the AskInterview key, so a new list numbers
						// its contacts 1, 2, 3 and so on, each with zero calls.
						for (int row = 1; reader.Read(); row++)
						{
							var values = new Dictionary<string, object> { { "AskInterview", row }, { "AskCallCount", 0 } };
							foreach (var field in chosen)
								values[field.Name] = ToFieldType(reader[field.Name], field.Type);
							// An empty column name skips the telephone or e-mail copy.
							if (telephone != string.Empty)
								values["AskTelephone"] = Telephone(reader[telephone], prefixWithZero);
							if (email != string.Empty)
								values["AskEmail"] = ToFieldType(reader[email], eFieldType.Text);

							Insert(target, tx, "AskListe", values);
							this.Report("Importing contacts", row, total);
						}
					}
					tx.Commit();
				}
				// Reopening loads the new layout into Database and sets the connection string.
				return this.Open(fileName);
			}
			catch (Exception ex)
			{
				this.LastException = ex;
				return false;
			}
		}

		public bool MergeList(string connectionString, string table, Hashtable fields, bool prefixWithZero)
		{
			try
			{
				// A list must have been opened first, because Database and _connectionString come
				// from Open.
				var listFields = this.Database["AskListe"].Fields;
				using (var source = Query.Connect(connectionString, true))
				using (var target = Query.Connect(this._connectionString, true))
				using (var tx = target.BeginTransaction())
				{
					object max = Execute(target, tx, "SELECT Max(AskInterview) FROM [AskListe]");
					// Keys continue after the highest one. With a maximum of 120, the merged rows
					// get 121, 122 and so on; an empty list has a NULL maximum and starts at 1.
					int key = max == DBNull.Value ? 0 : Convert.ToInt32(max);
					int total = Convert.ToInt32(Execute(source, null, "SELECT Count(*) FROM [" + table + "]"));
					using (var reader = Command(source, null, "SELECT * FROM [" + table + "]").ExecuteReader())
					{
						for (int row = 1; reader.Read(); row++)
						{
							var values = new Dictionary<string, object> { { "AskInterview", key + row }, { "AskCallCount", 0 } };
							// Each entry maps a list field name (the key) to a source column (the
							// value). AskTelephone goes through Telephone so that the zero prefix
							// applies.
							foreach (DictionaryEntry map in fields)
							{
								var field = listFields[(string)map.Key];
								values[field.Name] = field.Name == "AskTelephone"
									? Telephone(reader[(string)map.Value], prefixWithZero)
									: ToFieldType(reader[(string)map.Value], field.Type);
							}

							Insert(target, tx, "AskListe", values);
							this.Report("Merging contacts", row, total);
						}
					}
					tx.Commit();
				}
				return true;
			}
			catch (Exception ex)
			{
				this.LastException = ex;
				return false;
			}
		}

		public bool Export(string fileName, ArrayList fields, string sqlSelect, string sqlSelectCount, bool exportCalls, bool reserved)
		{
			try
			{
				// Only the chosen fields are exported, with the types the open list has; AskCalls
				// always gets the standard layout.
				var liste = new DbTable("AskListe", fields.Cast<string>().Select(f => this.Database["AskListe"].Fields[f]).ToArray());
				var calls = ListFactory.GetListStructure()["AskCalls"];
				// An existing file is removed so that the tables can be created anew.
				if (File.Exists(fileName))
					File.Delete(fileName);

				using (var source = Query.Connect(this._connectionString, true))
				using (var target = Query.Connect(ListConnectionString(fileName), true))
				using (var tx = target.BeginTransaction())
				{
					Execute(target, tx, CreateTableSql(liste));
					if (exportCalls)
						Execute(target, tx, CreateTableSql(calls));

					// total comes from sqlSelectCount, and Report caps the percentage at 100 if
					// sqlSelect returns more rows. sqlSelect must return AskInterview and every
					// chosen field.
					int total = Convert.ToInt32(Execute(source, null, sqlSelectCount));
					using (var reader = Command(source, null, sqlSelect).ExecuteReader())
					{
						for (int row = 1; reader.Read(); row++)
						{
							Insert(target, tx, "AskListe", liste.Fields.ToDictionary(f => f.Name, f => reader[f.Name]));
							if (exportCalls)
							{
								// For each exported contact, its calls are read with the contact's
								// AskInterview as the one positional parameter and copied with
								// every standard AskCalls field.
								var cmd = Command(source, null, "SELECT * FROM [AskCalls] WHERE AskInterview = ?");
								AddParameter(cmd, reader["AskInterview"]);
								using (var call = cmd.ExecuteReader())
								{
									while (call.Read())
										Insert(target, tx, "AskCalls", calls.Fields.ToDictionary(f => f.Name, f => call[f.Name]));
								}
							}
							this.Report("Exporting contacts", row, total);
						}
					}
					tx.Commit();
				}
				return true;
			}
			catch (Exception ex)
			{
				this.LastException = ex;
				return false;
			}
		}

		private void Report(string text, int row, int total)
		{
			// Progress fires on row 1 and whenever the whole percentage changes. With 3 rows it
			// reports 33, 66 and 100; with 200 rows it reports 0 at row 1, then 1 at row 2, and so
			// on. Max(1, total) avoids dividing by zero when the count is 0, and Min caps the
			// value at 100.
			int percentage = Math.Min(100, row * 100 / Math.Max(1, total));
			if (percentage != (row - 1) * 100 / Math.Max(1, total) || row == 1)
				this.Progress(this, new EventProgressArgs(text, percentage));
		}

		/// <summary>
		/// The .NET type of each eFieldType, in its order.
		/// </summary>
		private static readonly Type[] ClrTypes = { typeof(int), typeof(double), typeof(bool), typeof(string), typeof(string), typeof(DateTime) };

		/// <summary>
		/// A value as the list field's type; DBNull when it is empty or cannot be converted.
		/// </summary>
		public static object ToFieldType(object value, eFieldType type)
		{
			try
			{
				// Converts with the invariant culture, so the text 3.5 becomes 3.5 as a double
				// whatever the machine's locale. Null, DBNull and any failed conversion give
				// DBNull.
				return value == null || value == DBNull.Value ? DBNull.Value : Convert.ChangeType(value, ClrTypes[(int)type], CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return DBNull.Value;
			}
		}

		/// <summary>
		/// The telephone as text, with "0" before it when asked.
		/// </summary>
		public static object Telephone(object value, bool prefixWithZero)
		{
			object text = ToFieldType(value, eFieldType.Text);
			// Only a non-empty string gets the prefix: 612345678 from a number column becomes
			// 0612345678, while a missing value stays DBNull.
			return prefixWithZero && text is string && (string)text != string.Empty ? "0" + text : text;
		}

		private static string CreateTableSql(DbTable table)
		{
			// Kept in the same order as ClrTypes; the two string types become TEXT(255) and
			// LONGTEXT. PRIMARY KEY follows the type only for AskInterview in the AskListe table.
			var types = new[] { "LONG", "DOUBLE", "BIT", "TEXT(255)", "LONGTEXT", "DATETIME" };
			return "CREATE TABLE [" + table.Name + "] (" +
			       string.Join(", ", table.Fields.Select(f => "[" + f.Name + "] " + types[(int)f.Type] + (f.Name == "AskInterview" && table.Name == "AskListe" ? " PRIMARY KEY" : string.Empty))) + ")";
		}

		private static DbCommand Command(DbConnection connection, DbTransaction tx, string sql)
		{
			var cmd = connection.CreateCommand();
			// A null transaction is passed for reads on the source connection.
			cmd.Transaction = tx;
			cmd.CommandText = sql;
			return cmd;
		}

		private static void AddParameter(DbCommand cmd, object value)
		{
			var parameter = cmd.CreateParameter();
			parameter.Value = value;
			cmd.Parameters.Add(parameter);
		}

		private static object Execute(DbConnection connection, DbTransaction tx, string sql)
		{
			return Command(connection, tx, sql).ExecuteScalar();
		}

		private static void Insert(DbConnection connection, DbTransaction tx, string table, Dictionary<string, object> values)
		{
			// Parameters are positional. For {AskInterview: 5, AskCallCount: 0} the text is INSERT
			// INTO [AskListe] ([AskInterview], [AskCallCount]) VALUES (?, ?), and the values are
			// bound in the order of Values, which matches Keys.
			var cmd = Command(connection, tx, "INSERT INTO [" + table + "] ([" + string.Join("], [", values.Keys) + "]) VALUES (" +
			                                  string.Join(", ", values.Keys.Select(k => "?")) + ")");
			foreach (var value in values.Values)
				AddParameter(cmd, value);
			cmd.ExecuteNonQuery();
		}
	}
}
