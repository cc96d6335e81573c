using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;

namespace ElneFen.SyvonixDAL
{
	/// <summary>
	/// Reads a data source through the OLE DB provider that App.config names.
	/// </summary>
	public class Query : IDisposable
	{
		private readonly DbConnection _connection;

		public Query(string connectionString)
		{
			this._connection = Connect(connectionString, false);
		}

		/// <summary>
		/// The factory registered under the invariant name of the "OleDbProvider" setting.
		/// </summary>
		internal static DbConnection Connect(string connectionString, bool throwOnError)
		{
			var connection = DbProviderFactories.GetFactory(ConfigurationManager.AppSettings["OleDbProvider"]).CreateConnection();
			try
			{
				connection.ConnectionString = connectionString;
				connection.Open();
			}
			catch
			{
				if (throwOnError)
					throw;
			}
			return connection;
		}

		/// <summary>
		/// The user tables; none when the source cannot be opened.
		/// </summary>
		public string[] GetTables()
		{
			try
			{
				return this._connection.GetSchema("Tables", new string[4]).Rows.Cast<DataRow>()
					.Where(r => (string)r["TABLE_TYPE"] == "TABLE")
					.Select(r => (string)r["TABLE_NAME"]).ToArray();
			}
			catch
			{
				return new string[0];
			}
		}

		/// <summary>
		/// The columns of a table with their OLE DB types: Integer Long, Double, Boolean, Date
		/// DateTime, and a character column Text up to 255 characters, Memo beyond or unbounded.
		/// </summary>
		public DbFields GetFields(string table)
		{
			var fields = new DbFields();
			var columns = this._connection.GetSchema("Columns", new[] { null, null, table, null }).Rows.Cast<DataRow>()
				.OrderBy(r => Convert.ToInt64(r["ORDINAL_POSITION"]));
			foreach (var column in columns)
			{
				long length = column["CHARACTER_MAXIMUM_LENGTH"] == DBNull.Value ? 0 : Convert.ToInt64(column["CHARACTER_MAXIMUM_LENGTH"]);
				eFieldType type;
				switch ((OleDbType)Convert.ToInt32(column["DATA_TYPE"]))
				{
					case OleDbType.SmallInt: case OleDbType.Integer: case OleDbType.UnsignedTinyInt: type = eFieldType.Long; break;
					case OleDbType.Single: case OleDbType.Double: case OleDbType.Currency: case OleDbType.Numeric: type = eFieldType.Double; break;
					case OleDbType.Boolean: type = eFieldType.Boolean; break;
					case OleDbType.Date: type = eFieldType.DateTime; break;
					default: type = length == 0 || length > 255 ? eFieldType.Memo : eFieldType.Text; break;
				}
				fields.Add(new DbField((string)column["COLUMN_NAME"], type));
			}
			return fields;
		}

		/// <summary>
		/// Null when the SQL fails.
		/// </summary>
		public DbDataReader GetReader(string sql)
		{
			try
			{
				var cmd = this._connection.CreateCommand();
				cmd.CommandText = sql;
				return cmd.ExecuteReader();
			}
			catch
			{
				return null;
			}
		}

		public void Dispose()
		{
			this._connection.Dispose();
		}
	}

	public static class QueryFactory
	{
		public static Query GetQuery(string connectionString)
		{
			return new Query(connectionString);
		}
	}
}
