using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Aphalina.Diagrams.UI
{
	public partial class DocumentControl : UserControl
	{
		public DocumentControl()
		{
			InitializeComponent();
			// Parsed again on every DataContext change; content that is not valid XAML shows the
			// parser's message instead of a view.
			DataContextChanged += (sender, e) =>
			{
				try
				{
					view.Content = XamlReader.Parse(((DocumentModel)DataContext).Content);
				}
				catch (XamlParseException ex)
				{
					view.Content = ex.Message;
				}
			};
		}

		public void ShowThemeEditor()
		{
			// Stand-in for the diagram engine's theme editor, which is not part of this build.
			MessageBox.Show("The theme editor of the diagram engine is not part of this build.", "Grapholite");
		}
	}
}
