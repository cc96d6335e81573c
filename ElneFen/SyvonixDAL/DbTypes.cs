using System;
using System.Collections.Generic;

namespace ElneFen.SyvonixDAL
{
	public enum eFieldType
	{
		Long,
		Double,
		Boolean,
		Text,
		Memo,
		DateTime
	}

	/// <summary>
	/// The kind of call a result code belongs to.
	/// </summary>
	public enum eStateType
	{
		TelephonyCallExecution,
		WebCallExecution
	}

	public interface IDbField
	{
		string Name { get; }
		eFieldType Type { get; }
	}

	public class DbField : IDbField
	{
		public DbField(string name, eFieldType type)
		{
			this.Name = name;
			this.Type = type;
		}

		public string Name { get; private set; }
		public eFieldType Type { get; private set; }
	}

	/// <summary>
	/// The fields of a table, in their order, found by name with ContainsKey.
	/// </summary>
	public class DbFields : List<IDbField>
	{
		public bool ContainsKey(string name)
		{
			return this.Exists(f => f.Name == name);
		}

		public IDbField this[string name]
		{
			get { return this.Find(f => f.Name == name); }
		}
	}

	public class DbTable
	{
		public DbTable(string name, params IDbField[] fields)
		{
			this.Name = name;
			this.Fields = new DbFields();
			this.Fields.AddRange(fields);
		}

		public string Name { get; private set; }
		public DbFields Fields { get; private set; }
	}

	public class EventProgressArgs : EventArgs
	{
		public EventProgressArgs(string text, int percentage)
		{
			this.Text = text;
			this.Percentage = percentage;
		}

		public string Text { get; private set; }

		/// <summary>
		/// From 0 to 100.
		/// </summary>
		public int Percentage { get; private set; }
	}
}
