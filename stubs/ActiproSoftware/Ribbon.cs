// Stand-in for Actipro's Ribbon: a plain window and the event arguments of its buttons.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon")]

namespace ActiproSoftware.Windows.Controls.Ribbon
{
	public class RibbonWindow : Window
	{
	}
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
	public class ExecuteRoutedEventArgs : RoutedEventArgs
	{
	}
}
