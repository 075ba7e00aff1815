// Stand-in for Actipro's Docking: fixed panes and tabs, no floating or docking by drag.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/docking", "ActiproSoftware.Windows.Controls.Docking")]

namespace ActiproSoftware.Windows.Controls.Docking
{
	public class DockSite : ContentControl
	{
		public DocumentWindow ActiveWindow
		{
			get { return Find<TabbedMdiHost>(this).First().SelectedItem as DocumentWindow; }
		}

		internal static IEnumerable<T> Find<T>(DependencyObject parent)
		{
			foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
			{
				if (child is T found)
				{
					yield return found;
				}
				foreach (var descendant in Find<T>(child))
				{
					yield return descendant;
				}
			}
		}
	}

	public class SplitContainer : UniformGrid
	{
		public SplitContainer()
		{
			Rows = 1;
		}
	}

	public class Workspace : ContentControl
	{
	}

	public class TabbedMdiHost : TabControl
	{
	}

	public class ToolWindowContainer : TabControl
	{
	}

	public class DockingWindow : TabItem
	{
		public string Title
		{
			get { return (string)Header; }
			set { Header = value; }
		}

		public void Activate()
		{
			IsSelected = true;
		}
	}

	public class ToolWindow : DockingWindow
	{
	}

	public class DocumentWindow : DockingWindow
	{
		/// <summary>
		/// Adds the window to the first tabbed MDI host at once. Actipro's DocumentWindow appears
		/// only after Open is called.
		/// </summary>
		public DocumentWindow(DockSite dockSite)
		{
			DockSite.Find<TabbedMdiHost>(dockSite).First().Items.Add(this);
		}
	}
}

namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
	public enum DockSiteSerializationBehavior
	{
		All,
		None
	}

	public class DockSiteLayoutSerializer
	{
		public DockSiteSerializationBehavior SerializationBehavior { get; set; }

		/// <summary>
		/// SerializationBehavior is not read here. Only the selected tool window's name in each
		/// container is written, one per line, where Actipro writes the layout as XML.
		/// </summary>
		public void SaveToStream(Stream stream, DockSite dockSite)
		{
			var writer = new StreamWriter(stream);
			foreach (var container in DockSite.Find<ToolWindowContainer>(dockSite))
			{
				writer.WriteLine(((ToolWindow)container.SelectedItem).Name);
			}
			writer.Flush();
		}

		public void LoadFromStream(Stream stream, DockSite dockSite)
		{
			var reader = new StreamReader(stream);
			foreach (var container in DockSite.Find<ToolWindowContainer>(dockSite))
			{
				string name = reader.ReadLine();
				container.Items.OfType<ToolWindow>().First(window => window.Name == name).Activate();
			}
		}
	}
}
