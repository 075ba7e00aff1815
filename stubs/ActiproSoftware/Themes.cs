// Stand-in for Actipro's themes: the names the app sets are kept, no theme is drawn.
namespace ActiproSoftware.Windows.Themes
{
	public static class ThemesOfficeThemeCatalog
	{
		public static void Register()
		{
		}
	}

	public static class ThemeManager
	{
		public static string CurrentTheme { get; set; }

		public static bool AreNativeThemesEnabled { get; set; }
	}
}
