// Stand-in for the Jet/ACE OLE DB provider: commands run on SQLite and answer as Jet does, with
// whole numbers as Int32 (Jet's Long, and Count(*)). Jet's date literals #yyyy-MM-dd HH:mm:ss# are
// compared with dates as SQLite holds them, text of the same form.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetOleDbStandIn
{
	public sealed class JetCommand : DbCommand
	{
		private readonly JetConnection _connection;
		private readonly SqliteCommand _inner;

		internal JetCommand(JetConnection connection)
		{
			this._connection = connection;
			this._inner = connection.Inner.CreateCommand();
		}

		public override string CommandText
		{
			get { return this._inner.CommandText; }
			set { this._inner.CommandText = Regex.Replace(value, @"#(\d{4}-\d\d-\d\d \d\d:\d\d:\d\d)#", "'$1'"); }
		}
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public override bool DesignTimeVisible { get; set; }

		protected override DbConnection DbConnection
		{
			get { return this._connection; }
			set { throw new NotSupportedException(); }
		}

		protected override DbParameterCollection DbParameterCollection { get { return this._inner.Parameters; } }

		protected override DbTransaction DbTransaction
		{
			get { return this._inner.Transaction; }
			set { this._inner.Transaction = (SqliteTransaction)value; }
		}

		public override void Cancel()
		{
			this._inner.Cancel();
		}

		public override void Prepare()
		{
			this._inner.Prepare();
		}

		protected override DbParameter CreateDbParameter()
		{
			return this._inner.CreateParameter();
		}

		public override int ExecuteNonQuery()
		{
			return this._inner.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			return Jet(this._inner.ExecuteScalar());
		}

		/// <summary>
		/// The rows are read at once into a table, so the reader holds Jet's types.
		/// </summary>
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			var table = new DataTable();
			using (var reader = this._inner.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i), typeof(object));
				while (reader.Read())
				{
					var row = table.NewRow();
					for (int i = 0; i < reader.FieldCount; i++)
						row[i] = Jet(reader.GetValue(i));
					table.Rows.Add(row);
				}
			}
			return table.CreateDataReader();
		}

		private static object Jet(object value)
		{
			return value is long ? Convert.ToInt32(value) : value;
		}
	}
}
