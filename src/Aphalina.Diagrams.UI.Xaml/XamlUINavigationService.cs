/*
 * Maps model types to control types and shows a model in a modal window sized to its control.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Aphalina.Drawing.UI
{
	public class XamlUINavigationService : IUINavigationService
	{
		readonly Dictionary<Type, Type> routes = new Dictionary<Type, Type>();

		public void AddRoute(Type modelType, Type controlType)
		{
			routes[modelType] = controlType;
		}

		public void Navigate(object model)
		{
			// The lookup uses the model's exact runtime type, so an unregistered subclass throws
			// KeyNotFoundException. The control type needs a public parameterless constructor.
			var control = (FrameworkElement)Activator.CreateInstance(routes[model.GetType()]);
			control.DataContext = model;
			// ShowDialog blocks until the window is closed.
			new Window { Content = control, SizeToContent = SizeToContent.WidthAndHeight }.ShowDialog();
		}
	}
}
