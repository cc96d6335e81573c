using ElneFen.SyvonixDAL;

namespace SqlConditionBuilder
{
	/// <summary>
	/// Sent when the user asks for the values of a condition. A handler that gives them itself sets
	/// StopPropagation, so the builder does not ask for them in its turn.
	/// </summary>
	public class ValuesClickEvent
	{
		public IDbField CurrentField { get; set; }

		/// <summary>
		/// The value, "NULL" for none, or numbers separated by commas.
		/// </summary>
		public string Values { get; set; }
		public string ValuesDisplay { get; set; }
		public bool StopPropagation { get; set; }
	}

	public delegate void ValuesClickEventHandler(object sender, ref ValuesClickEvent e);
}
