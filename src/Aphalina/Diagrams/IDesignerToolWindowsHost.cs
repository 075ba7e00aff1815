/*
 * Operations that open the designer's tool windows, the fill picker for a named property, and the
 * theme editor.
 */
namespace Aphalina.Diagrams.UI
{
	public interface IDesignerToolWindowsHost
	{
		void ShowStencilsWindow();
		void ShowIconFinderWindow();
		void ShowFindWindow();
		void ShowDocumentTreeWindow();
		void ShowNotesWindow();
		void ShowFillPicker(string fillProperty);
		void ShowThemeEditor();
	}
}
