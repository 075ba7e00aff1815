/*
 * Sets up the application's look and language at startup. It registers and applies a ribbon theme,
 * then builds one shared localization service. English is always loaded first; if the user's
 * culture matches a supported language, that language's file is loaded into the same service
 * afterward. The service is handed to the environment and then published as the current one.
 */
using System;
using Aphalina;
using ActiproSoftware.Windows.Themes;
using System.Windows;
using System.Globalization;
using Aphalina.Diagrams;
using Grapholite;

namespace Grapholite
{
	public partial class App : Application
	{
		protected override void OnStartup (StartupEventArgs e)
		{
			base.OnStartup (e);

			// The theme catalog is registered before a theme is chosen so that the theme name can
			// be found.
			ThemesOfficeThemeCatalog.Register();

			// Optionally set the current theme after registering the catalog
			ThemeManager.CurrentTheme = "MetroLightBlue";

			ThemeManager.AreNativeThemesEnabled = true;


			LoadLocalization();
		}

		/// <summary>
		/// Runs only when no service is current, so a second call keeps the existing one. The
		/// culture name is lowercased before the prefix checks, so "de-AT" becomes "de-at" and
		/// picks German. An unmatched culture such as "ja-JP" leaves loadEnglish true, and only
		/// English is loaded.
		/// </summary>
		void LoadLocalization() {
			if (LocalizationService.Current == null) {
				LocalizationService service = new LocalizationService();
				Uri resourceLocater;
				resourceLocater = new Uri("Localizations/English.xml", UriKind.Relative);

				bool loadEnglish = true;
				string name = System.Globalization.CultureInfo.CurrentCulture.Name.ToLower();
				if (name.StartsWith("ru"))
				{
					resourceLocater = new Uri("Localizations/Russian.xml", UriKind.Relative);
					loadEnglish = false;
				}
				if (name.StartsWith("de"))
				{
					resourceLocater = new Uri("Localizations/German.xml", UriKind.Relative);
					loadEnglish = false;
				}
				if (name.StartsWith("es"))
				{
					resourceLocater = new Uri("Localizations/Spanish.xml", UriKind.Relative);
					loadEnglish = false;
				}
				if (name.StartsWith("it"))
				{
					resourceLocater = new Uri("Localizations/Italian.xml", UriKind.Relative);
					loadEnglish = false;
				}
				if (name.StartsWith("fr"))
				{
					resourceLocater = new Uri("Localizations/French.xml", UriKind.Relative);
					loadEnglish = false;
				}

				service.Load(GetResourceStream(new Uri("Localizations/English.xml", UriKind.Relative)).Stream, false);

				if (!loadEnglish)
				{
					service.Load(GetResourceStream(resourceLocater).Stream, false);
				}
				

				// The environment gets the service before it becomes the current one.
				GrapholiteEnvironment.UpdateLocalization(service);

				LocalizationService.Current = service;
			}
		}
	}
}
