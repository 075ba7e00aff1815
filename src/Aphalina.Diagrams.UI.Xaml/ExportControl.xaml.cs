/*
 * Print and PNG export view for an ExportModel's document. Each click parses the document's XAML
 * into a new element, lays it out at its natural size and passes it to a PrintDialog or a
 * RenderTargetBitmap. XAML parse errors are reported in a message box.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace Aphalina.Diagrams.UI
{
	public partial class ExportControl : UserControl
	{
		public ExportControl()
		{
			InitializeComponent();
		}

		DocumentModel Document
		{
			get { return ((ExportModel)DataContext).Document; }
		}

		FrameworkElement Render()
		{
			// A new element is built on every call, so printing or exporting never shares a visual
			// with the document tab.
			var element = (FrameworkElement)XamlReader.Parse(Document.Content);
			// Measuring with infinite space gives the content's natural size. Arranging at that
			// size from the origin gives the element a layout, which it needs before it can be
			// printed or rendered.
			element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			element.Arrange(new Rect(element.DesiredSize));
			return element;
		}

		private void print_Click(object sender, RoutedEventArgs e)
		{
			var dialog = new PrintDialog();
			try
			{
				if (dialog.ShowDialog() == true)
				{
					dialog.PrintVisual(Render(), Document.Name);
				}
			}
			catch (XamlParseException ex)
			{
				MessageBox.Show(ex.Message, "Grapholite");
			}
		}

		private void export_Click(object sender, RoutedEventArgs e)
		{
			var dialog = new SaveFileDialog { Filter = "PNG|*.png" };
			try
			{
				if (dialog.ShowDialog() == true)
				{
					var element = Render();
					Rect bounds = VisualTreeHelper.GetDescendantBounds(element);
					// The size comes from Right and Bottom rather than Width and Height, so
					// content offset from the origin is kept. For example, bounds at x 10 with
					// width 90 give a 100-pixel-wide image. Each side is at least 1 pixel. At 96
					// dpi, one pixel equals one device-independent unit.
					var bitmap = new RenderTargetBitmap((int)Math.Max(1, bounds.Right), (int)Math.Max(1, bounds.Bottom), 96, 96, PixelFormats.Pbgra32);
					bitmap.Render(element);
					var encoder = new PngBitmapEncoder();
					encoder.Frames.Add(BitmapFrame.Create(bitmap));
					using (var stream = File.Create(dialog.FileName))
					{
						encoder.Save(stream);
					}
				}
			}
			catch (XamlParseException ex)
			{
				MessageBox.Show(ex.Message, "Grapholite");
			}
		}
	}
}
