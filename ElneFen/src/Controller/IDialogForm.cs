namespace ElneFen.Controller
{
	/// <summary>
	/// A dialog that tells its caller whether it changed anything.
	/// </summary>
	public interface IDialogForm
	{
		bool WasModified { get; }
	}
}
