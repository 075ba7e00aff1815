/*
 * Shared designer state: the service container, the file model, the open documents and the current
 * one. Setting DocumentModel raises PropertyChanged, which the document tabs use to follow the
 * current document.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Aphalina.Diagrams
{
	public class MainModel : INotifyPropertyChanged
	{
		/// <summary>
		/// A fixed set created once per MainModel. GetChildModel returns the first entry of type T,
		/// or default when there is none.
		/// </summary>
		readonly object[] childModels = { new ToolboxModel(), new ClipartModel() };
		DocumentModel documentModel;

		public MainModel(IContainer container)
		{
			Container = container;
			FileModel = new FileModel(this);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IContainer Container { get; }

		public FileModel FileModel { get; }

		public string UntitledName { get; set; }

		public ObservableCollection<DocumentModel> DocumentModels { get; } = new ObservableCollection<DocumentModel>();

		public DocumentModel DocumentModel
		{
			get { return documentModel; }
			set
			{
				documentModel = value;
				// Raised even when the same document is set again.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DocumentModel)));
			}
		}

		public T GetChildModel<T>()
		{
			return childModels.OfType<T>().FirstOrDefault();
		}
	}
}
