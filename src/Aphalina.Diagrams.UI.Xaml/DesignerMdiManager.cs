/*
 * Keeps one docked document tab per document model and keeps the model's current document and the
 * selected tab in step, in both directions. Each document added to DocumentModels gets a
 * DocumentWindow that shows a DocumentControl bound to it. A change on MainModel activates the tab
 * of the current document. Selecting a tab writes that tab's document back to the model.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ActiproSoftware.Windows.Controls.Docking;

namespace Aphalina.Diagrams.UI
{
	public class DesignerMdiManager
	{
		/// <summary>
		/// Documents are looked up here to find their tab when the current document changes.
		/// </summary>
		readonly Dictionary<DocumentModel, DocumentWindow> windows = new Dictionary<DocumentModel, DocumentWindow>();

		public DesignerMdiManager(MainModel model, DockSite dockSite)
		{
			model.DocumentModels.CollectionChanged += (sender, e) =>
			{
				foreach (DocumentModel document in e.NewItems)
				{
					windows[document] = new DocumentWindow(dockSite) { Title = document.Name, Content = new DocumentControl { DataContext = document } };
				}
			};
			model.PropertyChanged += (sender, e) => windows[model.DocumentModel].Activate();
			// Registered on the dock site, so SelectionChanged events bubbling up from selectors
			// inside it reach this handler, the document tab host among them.
			dockSite.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler((sender, e) =>
			{
				if (dockSite.ActiveWindow?.Content is DocumentControl control)
				{
					model.DocumentModel = (DocumentModel)control.DataContext;
				}
			}));
		}
	}
}
