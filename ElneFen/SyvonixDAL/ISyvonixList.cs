using System;
using System.Collections;
using System.Collections.Generic;

namespace ElneFen.SyvonixDAL
{
	/// <summary>
	/// A contact list: a Jet database file (.lst) whose contacts are in the table AskListe.
	/// Each job returns false with LastException set on failure and reports its progress.
	/// </summary>
	public interface ISyvonixList
	{
		event EventHandler<EventProgressArgs> Progress;

		/// <summary>
		/// The tables of the open list, by name.
		/// </summary>
		Dictionary<string, DbTable> Database { get; }

		Exception LastException { get; }

		bool Open(string fileName);

		/// <summary>
		/// Writes a new list: the system fields, then the chosen source columns with the types
		/// chosen for them, every row of the source table.
		/// </summary>
		bool CreateNew(string fileName, string connectionString, string table, ArrayList fields, ArrayList fieldTypes,
		               string telephone, string email, bool prefixWithZero);

		/// <summary>
		/// Adds each row of the source table as a contact; fields maps a list field to a source column.
		/// </summary>
		bool MergeList(string connectionString, string table, Hashtable fields, bool prefixWithZero);

		/// <summary>
		/// Writes a new list holding the chosen fields of the rows that sqlSelect returns, with
		/// their calls when exportCalls is set. reserved is always false in this program.
		/// </summary>
		bool Export(string fileName, ArrayList fields, string sqlSelect, string sqlSelectCount, bool exportCalls, bool reserved);
	}
}
