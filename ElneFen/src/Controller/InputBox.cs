/*
 * Shows a modal dialog with a prompt, a text box holding a starting text, and OK and Cancel
 * buttons. It returns the button that closed the dialog together with the text as it was then.
 */
using System.Windows.Forms;

namespace ElneFen.Controller
{
	public class InputBoxResult
	{
		/// <summary>
		/// OK or Cancel; closing the window with its close box also gives Cancel.
		/// </summary>
		public DialogResult ReturnCode { get; set; }
		public string Text { get; set; }
	}

	/// <summary>
	/// Asks the user for one line of text.
	/// </summary>
	public static class InputBox
	{
		public static InputBoxResult Show(string prompt, string title, string text)
		{
			using (var form = new Form { Text = title, ClientSize = new System.Drawing.Size(360, 95), FormBorderStyle = FormBorderStyle.FixedDialog,
			                             MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent })
			{
				var label = new Label { Text = prompt, Left = 9, Top = 9, Width = 342 };
				var textBox = new TextBox { Name = "txtInput", Text = text, Left = 12, Top = 32, Width = 336 };
				// Setting DialogResult on the buttons makes a click close the modal dialog with
				// that result. Enter and Esc press them through AcceptButton and CancelButton.
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 192, Top = 62 };
				var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 273, Top = 62 };
				form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				var result = new InputBoxResult { ReturnCode = form.ShowDialog() };
				// Read after ShowDialog returns but before the using block disposes the form, so
				// the text comes back on Cancel as well.
				result.Text = textBox.Text;
				return result;
			}
		}
	}
}
