/*
 * Builds the app's container and MainModel. It registers a local file provider rooted in
 * LocalApplicationData/Grapholite, trace analytics and a user model. UntitledName is read from the
 * static localization once, in the constructor, so UpdateLocalization must run before construction
 * to take effect.
 */
using System;
using System.IO;
using Aphalina;
using Aphalina.Diagrams;
using Aphalina.Drawing;
using Aphalina.Drawing.XamlFileSystemProvider;
using Aphalina.SaaS;

namespace Grapholite
{
	public class GrapholiteEnvironment
	{
		/// <summary>
		/// Starts empty, and an empty service returns each key as its own text, so the untitled
		/// name is "Untitled".
		/// </summary>
		static LocalizationService localization = new LocalizationService();

		public GrapholiteEnvironment()
		{
			var container = new Container();
			// On Linux, .NET takes this folder from XDG_DATA_HOME when it is set.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Grapholite");
			container.RegisterInstance(typeof(IFileSystemProvider), new LocalFileSystemProvider(folder));
			container.RegisterInstance(typeof(IAnalyticsService), new TraceAnalyticsService());
			container.RegisterInstance(typeof(UserModel), new UserModel());
			MainModel = new MainModel(container) { UntitledName = localization["Untitled"] };
		}

		public MainModel MainModel { get; }

		public static void UpdateLocalization(LocalizationService service)
		{
			localization = service;
		}
	}
}
