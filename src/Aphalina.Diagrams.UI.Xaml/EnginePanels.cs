// Stand-ins for the diagram engine's panels (stencils, document tree, icon finder, find, fill).
using System.Windows.Controls;

namespace Aphalina.Diagrams
{
	public class ToolboxControl : UserControl
	{
	}

	public class LayersControl : UserControl
	{
	}

	public class IconFinderControl : UserControl
	{
	}

	public class FindControl : UserControl
	{
	}

	public class FillControl : UserControl
	{
		/// <summary>
		/// Shows the given property name itself as the panel's content.
		/// </summary>
		public void SetFillProperty(string fillProperty)
		{
			Content = fillProperty;
		}
	}
}
