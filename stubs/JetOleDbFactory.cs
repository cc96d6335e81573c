// Stand-in for the Jet/ACE OLE DB provider (Windows-only). It serves the connection strings that
// ElneFen builds: database files (.lst .mdb .accdb) are SQLite files here, the text driver and
// Excel files are read into memory tables. Registered under an invariant name in App.config.
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetOleDbStandIn
{
	public sealed class JetOleDbFactory : DbProviderFactory
	{
		public static readonly JetOleDbFactory Instance = new JetOleDbFactory();

		public override DbConnection CreateConnection()
		{
			return new JetConnection();
		}
	}

	public sealed class JetConnection : DbConnection
	{
		internal SqliteConnection Inner { get; private set; }

		public override string ConnectionString { get; set; }
		public override string Database { get { return string.Empty; } }
		public override string DataSource { get { return this.Inner == null ? string.Empty : this.Inner.DataSource; } }
		public override string ServerVersion { get { return "04.00.0000"; } }
		public override ConnectionState State { get { return this.Inner == null ? ConnectionState.Closed : this.Inner.State; } }

		/// <summary>
		/// Jet 4.0 and ACE 12.0 only. A database file is opened, or created when missing, as SQLite
		/// does; "text" and "Excel" extended properties load the folder's .csv files or the
		/// workbook's sheets.
		/// </summary>
		public override void Open()
		{
			var cs = new DbConnectionStringBuilder { ConnectionString = this.ConnectionString };
			object provider, source, properties;
			cs.TryGetValue("Provider", out provider);
			if (!Regex.IsMatch(Convert.ToString(provider), @"^Microsoft\.(Jet\.OLEDB\.4\.0|ACE\.OLEDB\.12\.0)$", RegexOptions.IgnoreCase))
				throw new NotSupportedException("The provider '" + provider + "' is not served by the Jet stand-in");
			if (!cs.TryGetValue("Data Source", out source))
				throw new ArgumentException("The connection string has no Data Source");
			cs.TryGetValue("Extended Properties", out properties);

			string props = Convert.ToString(properties);
			bool header = !Regex.IsMatch(props, @"HDR\s*=\s*NO", RegexOptions.IgnoreCase);
			bool isText = props.StartsWith("text", StringComparison.OrdinalIgnoreCase);
			bool isExcel = props.StartsWith("Excel", StringComparison.OrdinalIgnoreCase);

			this.Inner = new SqliteConnection("Data Source=" + (isText || isExcel ? ":memory:" : source));
			this.Inner.Open();
			if (isText)
			{
				Match delimiter = Regex.Match(props, @"Delimited\((.*?)\)", RegexOptions.IgnoreCase);
				string sep = delimiter.Success ? delimiter.Groups[1].Value : ",";
				SourceLoader.LoadText(this.Inner, (string)source, sep == "<TAB>" ? '\t' : sep[0], header);
			}
			if (isExcel)
				SourceLoader.LoadExcel(this.Inner, (string)source, header);
		}

		public override void Close()
		{
			if (this.Inner != null)
				this.Inner.Dispose();
			this.Inner = null;
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return this.Inner.BeginTransaction();
		}

		protected override DbCommand CreateDbCommand()
		{
			return new JetCommand(this);
		}

		/// <summary>
		/// The OLE DB schema rowsets the data layer reads: "Tables" (TABLE_NAME, TABLE_TYPE) and
		/// "Columns" of the table given third (COLUMN_NAME, ORDINAL_POSITION, DATA_TYPE as an OLE DB
		/// type, CHARACTER_MAXIMUM_LENGTH: 255 for Text, 0 for Memo).
		/// </summary>
		public override DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			var schema = new DataTable(collectionName);
			schema.Columns.Add("TABLE_NAME");
			var cmd = this.Inner.CreateCommand();
			if (collectionName == "Tables")
			{
				schema.Columns.Add("TABLE_TYPE");
				cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name";
				using (var reader = cmd.ExecuteReader())
					while (reader.Read())
						schema.Rows.Add(reader.GetString(0), "TABLE");
				return schema;
			}
			if (collectionName != "Columns")
				throw new NotSupportedException(collectionName);

			schema.Columns.Add("COLUMN_NAME");
			schema.Columns.Add("ORDINAL_POSITION", typeof(long));
			schema.Columns.Add("DATA_TYPE", typeof(int));
			schema.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
			cmd.CommandText = "SELECT cid, name, type FROM pragma_table_info(?) ORDER BY cid";
			cmd.Parameters.Add(new SqliteParameter { Value = restrictionValues[2] });
			using (var reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					string type = reader.GetString(2).ToUpperInvariant();
					bool memo = type.Contains("MEMO") || type.Contains("LONGTEXT");
					OleDbType oleDbType = memo || type.Contains("TEXT") || type.Contains("CHAR") ? OleDbType.WChar
						: type.Contains("INT") || type.Contains("LONG") || type.Contains("COUNTER") ? OleDbType.Integer
						: type.Contains("DOUB") || type.Contains("REAL") || type.Contains("FLOA") ? OleDbType.Double
						: type.Contains("BIT") || type.Contains("BOOL") || type.Contains("YESNO") ? OleDbType.Boolean
						: type.Contains("DATE") || type.Contains("TIME") ? OleDbType.Date : OleDbType.WChar;
					schema.Rows.Add(restrictionValues[2], reader.GetString(1), reader.GetInt64(0) + 1, (int)oleDbType, oleDbType == OleDbType.WChar && !memo ? 255L : 0L);
				}
			}
			return schema;
		}
	}
}
