using System;
using System.Windows.Forms;
using ElneFen.SyvonixDAL;

namespace ElneFen
{
	static class Program
	{
		/// <summary>
		/// import FILE | merge LIST FILE | export LIST; FILE may also be a whole "Provider=..." string.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Form form = null;
			if (args.Length == 2 && args[0] == "import")
				form = new frmImports(args[1]);
			else if (args.Length == 3 && args[0] == "merge")
				form = OpenList(args[1], list => new frmImports(list, args[2]));
			else if (args.Length == 2 && args[0] == "export")
				form = OpenList(args[1], list => new FrmExports(list));
			else
				Console.Error.WriteLine("Usage: ElneFen.exe import FILE | merge LIST FILE | export LIST");

			// The dialogs close through their DialogResult, as dialogs shown modally do; an import
			// dialog has closed itself already when its file cannot be imported.
			if (form != null && !form.IsDisposed)
				form.ShowDialog();
		}

		private static Form OpenList(string fileName, Func<ISyvonixList, Form> dialog)
		{
			var list = ListFactory.GetList();
			if (list.Open(fileName))
				return dialog(list);

			MessageBox.Show(list.LastException.Message, "ElneFen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
	}
}
