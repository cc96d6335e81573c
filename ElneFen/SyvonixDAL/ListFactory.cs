/*
 * Hands callers an ISyvonixList backed by SyvonixList, and describes as DbTable objects the two
 * tables a new list starts with.
 */
using System.Collections.Generic;

namespace ElneFen.SyvonixDAL
{
	public static class ListFactory
	{
		public static ISyvonixList GetList()
		{
			// A new object on each call; nothing here caches or reuses a list that was already
			// opened.
			return new SyvonixList();
		}

		/// <summary>
		/// The tables and system fields of a new list: the contacts, keyed by AskInterview, and
		/// their calls.
		/// </summary>
		public static Dictionary<string, DbTable> GetListStructure()
		{
			// Built afresh on every call, so a caller may add fields to the returned tables
			// without changing what later calls get.
			return new Dictionary<string, DbTable>
			{
				{ "AskListe", new DbTable("AskListe",
					new DbField("AskInterview", eFieldType.Long),
					new DbField("AskTelephone", eFieldType.Text),
					new DbField("AskEmail", eFieldType.Text),
					new DbField("AskCallCount", eFieldType.Long),
					new DbField("AskLastTelephonyResult", eFieldType.Long),
					new DbField("AskLastWebResult", eFieldType.Long)) },
				{ "AskCalls", new DbTable("AskCalls",
					new DbField("AskInterview", eFieldType.Long),
					new DbField("AskStateType", eFieldType.Long),
					new DbField("AskResult", eFieldType.Long),
					new DbField("AskCallDate", eFieldType.DateTime)) }
			};
		}
	}
}
