/*
 * Code-behind of the ribbon. Its buttons open the backstage, the fill picker or the theme editor,
 * or create or open documents through MainModel.FileModel. Model is the DataContext cast to
 * MainModel. ToolWindowsHost must be set before the fill or theme buttons are clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Microsoft.Win32;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.UI;
using Aphalina.Drawing.XamlFileSystemProvider;

namespace Aphalina.Diagrams
{
	public partial class DesignerRibbon : UserControl
	{
		public DesignerRibbon()
		{
			InitializeComponent();
		}

		public IDesignerToolWindowsHost ToolWindowsHost { get; set; }

		MainModel Model
		{
			get { return (MainModel)DataContext; }
		}

		/// <summary>
		/// With print false this opens the backstage. With print true it opens the export view for
		/// the current document, and does nothing when there is none.
		/// </summary>
		public void ShowBackstage(bool print)
		{
			if (!print)
			{
				backstage.IsOpen = true;
			}
			else if (Model.DocumentModel is object)
			{
				Model.Container.Resolve<IUINavigationService>().Navigate(new ExportModel(Model.DocumentModel));
			}
		}

		private void fill_Click(object sender, RoutedEventArgs e)
		{
			ToolWindowsHost.ShowFillPicker("Fill");
		}

		private void theme_Click(object sender, RoutedEventArgs e)
		{
			ToolWindowsHost.ShowThemeEditor();
		}

		private void new_Click(object sender, RoutedEventArgs e)
		{
			backstage.IsOpen = false;
			Model.FileModel.NewDocument();
		}

		private async void open_Click(object sender, RoutedEventArgs e)
		{
			// The backstage is closed before the file dialog appears.
			backstage.IsOpen = false;
			var dialog = new OpenFileDialog();
			if (dialog.ShowDialog() == true)
			{
				// Only an XmlException is shown here, which OpenDocument raises for content that
				// is not well-formed XML. Any other exception is not caught here.
				try
				{
					await Model.FileModel.OpenDocument(new XamlFile(dialog.FileName), true);
				}
				catch (XmlException ex)
				{
					MessageBox.Show(ex.Message, "Grapholite");
				}
			}
		}
	}
}
