/*
 * An open document: its file (null for a new one), name and XAML text, all fixed at construction,
 * plus bold, italic and zoom values that raise change notifications.
 */
using System.ComponentModel;
using Aphalina.Drawing;

namespace Aphalina.Diagrams
{
	public class DocumentModel
	{
		public DocumentModel(IFile file, string name, string content)
		{
			File = file;
			Name = name;
			Content = content;
		}

		public IFile File { get; }

		public string Name { get; }

		public string Content { get; }

		public DocumentProperty IsBoldProperty { get; } = new DocumentProperty();

		public DocumentProperty IsItalicProperty { get; } = new DocumentProperty();

		public DocumentViewModel ViewModel { get; } = new DocumentViewModel();
	}

	public class DocumentProperty : INotifyPropertyChanged
	{
		bool value;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Always true; nothing in this code sets it.
		/// </summary>
		public bool IsEnabled { get; } = true;

		public bool Value
		{
			get { return value; }
			set
			{
				// The notification is raised even when the value does not change.
				this.value = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
			}
		}
	}

	public class DocumentViewModel : INotifyPropertyChanged
	{
		double zoom = 1;

		public event PropertyChangedEventHandler PropertyChanged;

		public double Zoom
		{
			get { return zoom; }
			set
			{
				zoom = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Zoom)));
			}
		}

		/// <summary>
		/// Zoom has no limit. Two ZoomIn calls and one ZoomOut go 1 → 1.25 → 1.5625 → 1.25.
		/// </summary>
		public void ZoomIn()
		{
			Zoom *= 1.25;
		}

		public void ZoomOut()
		{
			Zoom /= 1.25;
		}
	}
}
