/*
 * Executors for the two text editor interfaces. Their constructors take the main model and the
 * dock site but keep neither.
 */
using Aphalina.Diagrams;
using ActiproSoftware.Windows.Controls.Docking;

namespace Aphalina.Drawing.UI
{
	public class TextEditorExecutor : ITextEditorExecutor
	{
		public TextEditorExecutor(MainModel model, DockSite dockSite)
		{
		}
	}

	public class RichTextEditorExecutorMock : IRichTextEditorExecutor
	{
		public RichTextEditorExecutorMock(MainModel model, DockSite dockSite)
		{
		}
	}
}
