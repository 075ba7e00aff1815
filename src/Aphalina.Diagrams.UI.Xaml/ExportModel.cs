/*
 * Carries the document that the print and export view acts on.
 */
namespace Aphalina.Diagrams.UI
{
	public class ExportModel
	{
		public ExportModel(DocumentModel document)
		{
			Document = document;
		}

		public DocumentModel Document { get; }
	}
}
