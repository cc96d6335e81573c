namespace ElneFen.Controller
{
	/// <summary>
	/// An item of a list control: a value shown by its text.
	/// </summary>
	public class ComboBoxItem
	{
		public ComboBoxItem(object value, string text)
		{
			this.Value = value;
			this.Text = text;
		}

		public object Value { get; private set; }
		public string Text { get; set; }

		public override string ToString()
		{
			return this.Text;
		}
	}
}
