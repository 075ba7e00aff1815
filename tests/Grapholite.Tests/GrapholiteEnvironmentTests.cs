/*
 * Exercises the environment against a temporary folder. XDG_DATA_HOME points the app's local data
 * folder there, so files.state and test documents stay in a folder that Dispose deletes. The test
 * class also serves as the progress dialog, recording each Show message and "hidden" for each
 * Hide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Aphalina;
using Aphalina.Drawing.UI;
using Aphalina.Drawing.XamlFileSystemProvider;
using Xunit;

namespace Grapholite.Tests
{
	public class GrapholiteEnvironmentTests : IDisposable, IProgressDialog
	{
		readonly string folder = Directory.CreateTempSubdirectory().FullName;
		readonly List<string> progress = new List<string>();
		readonly string localizations = Path.Combine(AppContext.BaseDirectory, "Localizations");

		public GrapholiteEnvironmentTests()
		{
			// xUnit creates a new instance for each test, so each test gets its own folder. The
			// variable is process-wide and is read when a GrapholiteEnvironment is built.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		void IProgressDialog.Show(string message)
		{
			progress.Add(message);
		}

		void IProgressDialog.Hide()
		{
			progress.Add("hidden");
		}

		/// <summary>
		/// Writes the content into the test folder, an empty Canvas by default, and returns it as a
		/// file.
		/// </summary>
		XamlFile Write(string name, string content = "<Canvas />")
		{
			File.WriteAllText(Path.Combine(folder, name), content);
			return new XamlFile(Path.Combine(folder, name));
		}

		[Fact]
		public void StartsInTheUsersLanguageWithEnglishBehind()
		{
			var service = new LocalizationService();
			service.Load(File.OpenRead(Path.Combine(localizations, "English.xml")), false);
			service.Load(File.OpenRead(Path.Combine(localizations, "Russian.xml")), false);
			// Set before construction because UntitledName is read in the constructor. The reset
			// right after keeps other tests on "Untitled" while this model keeps the Russian name.
			GrapholiteEnvironment.UpdateLocalization(service);
			var model = new GrapholiteEnvironment().MainModel;
			GrapholiteEnvironment.UpdateLocalization(new LocalizationService());
			model.FileModel.NewDocument();
			Assert.Equal("Без имени", model.DocumentModel.Name);

			// The partial file overrides only "New". "Open" keeps its Russian text, and "Missing"
			// falls back to its key.
			service.Load(File.OpenRead(Write("partial.xml", "<Strings><String Key=\"New\">Neu</String></Strings>").Path), false);
			Assert.Equal(new[] { "Neu", "Открыть", "Missing" }, new[] { service["New"], service["Open"], service["Missing"] });
			// Joins each file's attributes in order. Six files with one distinct result means
			// every localization file has the same keys in the same order.
			var keys = Directory.GetFiles(localizations).Select(file => string.Join(",", XDocument.Load(file).Root.Elements().Attributes()));
			Assert.Equal(6, keys.Count());
			Assert.Single(keys.Distinct());
		}

		[Fact]
		public async Task OpensFilesShowingProgressAndRejectsOneThatIsNotXml()
		{
			// The test registers itself as the progress dialog before any document is opened.
			var model = new GrapholiteEnvironment().MainModel;
			((Container)model.Container).RegisterInstance(typeof(IProgressDialog), this);
			await model.FileModel.OpenDocument(Write("a.xaml"), false);
			await model.FileModel.OpenDocument(Write("b.xaml"), false);
			// a.xaml became current because nothing was current. b.xaml, opened without
			// activation, did not replace it.
			Assert.Equal("a.xaml", model.DocumentModel.Name);
			await model.FileModel.OpenDocument(Write("c.xaml"), true);
			Assert.Equal("c.xaml", model.DocumentModel.Name);

			// "text" is not XML, so nothing is added, yet the finally block still records
			// "hidden".
			await Assert.ThrowsAsync<XmlException>(() => model.FileModel.OpenDocument(Write("d.txt", "text"), true));
			Assert.Equal(3, model.DocumentModels.Count);
			Assert.Equal(new[] { "a.xaml", "hidden", "b.xaml", "hidden", "c.xaml", "hidden", "d.txt", "hidden" }, progress);
		}

		[Fact]
		public async Task KeepsTheOpenDocumentsFromOneRunToTheNext()
		{
			var first = new GrapholiteEnvironment().MainModel;
			// The first run finds no files.state and restores nothing.
			await first.FileModel.RestoreState();
			await first.FileModel.OpenDocument(Write("a.xaml"), false);
			await first.FileModel.OpenDocument(Write("b.xaml"), false);
			first.FileModel.NewDocument();
			Assert.Equal("Untitled", first.DocumentModel.Name);
			// Every provider and stream call completes synchronously, so SaveState has already
			// finished when it returns.
			Assert.True(first.FileModel.SaveState().IsCompleted);
			// The next run skips the missing b.xaml without error. The untitled document was never
			// saved, so only a.xaml comes back.
			File.Delete(Path.Combine(folder, "b.xaml"));

			var next = new GrapholiteEnvironment().MainModel;
			await next.FileModel.RestoreState();
			Assert.Equal("a.xaml", next.DocumentModels.Single().Name);
		}

		[Fact]
		public async Task BoldItalicAndZoomActOnTheCurrentDocument()
		{
			var model = new GrapholiteEnvironment().MainModel;
			await model.FileModel.OpenDocument(Write("a.xaml"), true);
			var document = model.DocumentModel;
			var changed = new List<string>();
			foreach (var property in new[] { document.IsBoldProperty, document.IsItalicProperty })
			{
				property.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
				if (property.IsEnabled)
				{
					// Both values start false, so each toggles to true and raises one "Value"
					// notification.
					property.Value = !property.Value;
				}
			}
			Assert.True(document.IsBoldProperty.Value && document.IsItalicProperty.Value);
			Assert.Equal(new[] { "Value", "Value" }, changed);

			document.ViewModel.ZoomIn();
			document.ViewModel.ZoomIn();
			document.ViewModel.ZoomOut();
			// 1 × 1.25 × 1.25 ÷ 1.25 = 1.25, compared to 10 decimal places because of
			// floating-point division.
			Assert.Equal(1.25, document.ViewModel.Zoom, 10);
		}
	}
}
