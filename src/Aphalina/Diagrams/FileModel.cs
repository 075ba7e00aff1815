/*
 * Opens, creates and remembers documents for MainModel. OpenDocument reads a file, rejects text
 * that is not XML, adds the document and makes it current when asked. SaveState writes the path of
 * each document that has a file to files.state through the container's IFileSystemProvider.
 * RestoreState reopens those paths one by one and skips any that fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Aphalina.Drawing;
using Aphalina.Drawing.UI;
using Aphalina.Drawing.XamlFileSystemProvider;

namespace Aphalina.Diagrams
{
	public class FileModel
	{
		const string StateFileName = "files.state";
		readonly MainModel mainModel;

		public FileModel(MainModel mainModel)
		{
			this.mainModel = mainModel;
		}

		public async Task OpenDocument(IFile file, bool activate)
		{
			// No progress dialog may be registered, so both calls use ?. The finally block pairs
			// Hide with Show even when reading or parsing throws.
			var progress = mainModel.Container.Resolve<IProgressDialog>();
			progress?.Show(file.Name);
			try
			{
				string content = await ReadText(file);
				// The parse only validates. An XmlException leaves DocumentModels and the current
				// document unchanged.
				XDocument.Parse(content);
				var document = new DocumentModel(file, file.Name, content);
				mainModel.DocumentModels.Add(document);
				// Even with activate false, the first document opened becomes current.
				if (activate || mainModel.DocumentModel == null)
				{
					mainModel.DocumentModel = document;
				}
			}
			finally
			{
				progress?.Hide();
			}
		}

		public void NewDocument()
		{
			// The file is null, so SaveState does not record this document.
			var document = new DocumentModel(null, mainModel.UntitledName, "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" />");
			mainModel.DocumentModels.Add(document);
			mainModel.DocumentModel = document;
		}

		public async Task SaveState()
		{
			IFile file = await mainModel.Container.Resolve<IFileSystemProvider>().CreateLocalFile(StateFileName, null);
			// The state file's write stream replaces any earlier contents.
			using (var writer = new StreamWriter(await file.OpenStreamForWriteAsync()))
			{
				foreach (var document in mainModel.DocumentModels.Where(document => document.File is object))
				{
					writer.WriteLine(document.File.Path);
				}
			}
		}

		public async Task RestoreState()
		{
			IFile file = await mainModel.Container.Resolve<IFileSystemProvider>().GetLocalFile(StateFileName, null);
			if (file == null)
			{
				return;
			}
			// Splitting on both CR and LF with empty entries removed reads lines ending in CRLF or
			// LF.
			foreach (var path in (await ReadText(file)).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				try
				{
					// With activate false, the first path that opens becomes current. A path that
					// cannot be read or parsed is skipped silently.
					await OpenDocument(new XamlFile(path), false);
				}
				catch { }
			}
		}

		static async Task<string> ReadText(IFile file)
		{
			// Disposing the reader also closes the file's stream.
			using (var reader = new StreamReader(await file.OpenStreamForReadAsync()))
			{
				return await reader.ReadToEndAsync();
			}
		}
	}
}
