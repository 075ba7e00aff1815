/*
 * UI service contracts: progress display, navigation to a model's view, and text editor executors.
 */
namespace Aphalina.Drawing.UI
{
	public interface IProgressDialog
	{
		void Show(string message);
		void Hide();
	}

	public interface IUINavigationService
	{
		void Navigate(object model);
	}

	public interface ITextEditorExecutor
	{
	}

	public interface IRichTextEditorExecutor
	{
	}
}
