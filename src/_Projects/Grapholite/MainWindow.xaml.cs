/*
 * Hosts the diagram designer in a ribbon window and drives its life cycle. The constructor builds
 * a GrapholiteEnvironment and registers this window and its editors and navigation routes in the
 * environment's container. On load it restores saved file state, opens files named on the command
 * line and restores the dock layout. On close it saves both back. The window also serves as the
 * progress dialog and tool-window host, and its routed-command handlers forward to the active
 * document model or open tool windows.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

using ActiproSoftware.Windows.Themes;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Docking.Serialization;

using Aphalina;
using Aphalina.Diagrams;
using Aphalina.Drawing;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.XamlFileSystemProvider;
using Aphalina.Drawing.UI;

using Aphalina.SaaS.Xaml;
using Aphalina.SaaS;

namespace Grapholite
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : RibbonWindow, IDesignerToolWindowsHost, IProgressDialog
	{
		/// <summary>
		/// Created in Start; all handlers reach the main model and its service container through
		/// it.
		/// </summary>
		GrapholiteEnvironment env;
		public MainWindow()
		{
			// Start must follow InitializeComponent because it uses named controls such as
			// dockSite, toolboxControl and designerRibbon.
			InitializeComponent();

			Start();

			Loaded += MainWindow_Loaded;
			Closed += MainWindow_Closed;
		}

		/// <summary>
		/// Because the handler is async void, the awaited saves finish after the Closed event has
		/// returned. File state is saved before the dock layout.
		/// </summary>
		async void MainWindow_Closed(object sender, EventArgs e)
		{
			await env.MainModel.FileModel.SaveState();
			await TrySaveDockLayout();
		}

		/// <summary>
		/// File state is restored before command-line files are opened, so the duplicate check in
		/// TryLoadFiles sees documents that were already restored.
		/// </summary>
		async void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			await env.MainModel.FileModel.RestoreState();

			await TryLoadFiles();

			await TryLoadDockLayout();

			// With no document open after loading, the backstage is shown so the user can start or
			// open a file.
			if (env.MainModel.DocumentModels.Count == 0)
			{
				designerRibbon.ShowBackstage(false);
			}

			env.MainModel.Container.Resolve<IAnalyticsService>().TrackView("Designer");
			env.MainModel.Container.Resolve<UserModel>().UpdateUserSession();
		}

		/// <summary>
		/// The first command-line argument is skipped because it holds the program path. Each
		/// remaining argument is resolved to a full path and opened only if no open document has
		/// that path. Any failure is swallowed per file, so one bad argument does not stop the
		/// rest.
		/// </summary>
		async Task TryLoadFiles()
		{
			string[] args = Environment.GetCommandLineArgs();
			foreach(var fileName in args.Skip(1))
			{
				try
				{
					if (env.MainModel.DocumentModels.All(document => document.File?.Path != Path.GetFullPath(fileName)))
					{
						await env.MainModel.FileModel.OpenDocument(new XamlFile(fileName), false);
					}
				}
				catch { }
			}
		}

		void Start()
		{
			env = new GrapholiteEnvironment();

			((Aphalina.Container)env.MainModel.Container).RegisterInstance(typeof(IProgressDialog), this);
			((Aphalina.Container)env.MainModel.Container).RegisterInstance<TextEditorExecutor>(typeof(ITextEditorExecutor), new TextEditorExecutor(env.MainModel, dockSite));
			((Aphalina.Container)env.MainModel.Container).RegisterInstance<RichTextEditorExecutorMock>(typeof(IRichTextEditorExecutor), new RichTextEditorExecutorMock(env.MainModel, dockSite));

			// Each route pairs a model type with the control that displays it, so navigating to a
			// model shows its matching control.
			var nav = ((Aphalina.Container)env.MainModel.Container).RegisterInstance<XamlUINavigationService>(typeof(IUINavigationService), new XamlUINavigationService());

			nav.AddRoute(typeof(ExportModel), typeof(ExportControl));

			nav.AddRoute(typeof(LoginModel), typeof(LoginControl));
			nav.AddRoute(typeof(RecoverPasswordModel), typeof(RecoverControl));
			nav.AddRoute(typeof(RegistrationModel), typeof(RegisterControl));
			nav.AddRoute(typeof(ChangeEMailModel), typeof(ChangeEMailControl));
			nav.AddRoute(typeof(ChangePasswordModel), typeof(ChangePasswordControl));
			nav.AddRoute(typeof(CouponModel), typeof(CouponControl));
			nav.AddRoute(typeof(ProfileModel), typeof(ProfileControl));
			nav.AddRoute(typeof(SubscriptionManagerModel), typeof(SubscriptionManagerControl));


			// The window binds to the main model, while the toolbox and icon finder bind to its
			// child models.
			DataContext = env.MainModel;
			toolboxControl.DataContext = env.MainModel.GetChildModel<ToolboxModel>();
			iconFinderControl.DataContext = env.MainModel.GetChildModel<ClipartModel>();
			var mdiManager = new DesignerMdiManager(env.MainModel, dockSite);
		

			designerRibbon.ToolWindowsHost = this;
		}

		/// <summary>
		/// Restores the docking layout from a local file. If the file is missing, nothing changes,
		/// and any read or parse error is ignored, so the layout from XAML remains.
		/// </summary>
		private async Task TryLoadDockLayout()
		{
			try
			{
				IFile file = await env.MainModel.Container.Resolve<IFileSystemProvider>().GetLocalFile("docksitelayout.info", null);
				if (file != null)
				{
					using (var dataStream = await file.OpenStreamForReadAsync())
					{
						new DockSiteLayoutSerializer().LoadFromStream(dataStream, dockSite);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Writes the current docking layout to the same local file that TryLoadDockLayout reads.
		/// Errors are ignored so that closing never fails on this step.
		/// </summary>
		private async Task TrySaveDockLayout()
		{
			try
			{
				IFile file = await env.MainModel.Container.Resolve<IFileSystemProvider>().CreateLocalFile("docksitelayout.info", null);
				if (file != null)
				{
					using (var dataStream = await file.OpenStreamForWriteAsync()) 
					{
						new DockSiteLayoutSerializer() { SerializationBehavior = DockSiteSerializationBehavior.None }.SaveToStream(dataStream, dockSite);
					}
				}
			}
			catch { }
		}

		private void Button_Click_1(object sender, RoutedEventArgs e)
		{
		}

		private void Button_Click_2(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
		{
			Start();
		}

		public void ShowStencilsWindow()
		{
			stencilsToolWindow.Activate();
		}

		public void ShowIconFinderWindow()
		{
			iconFinderToolWindow.Activate();
		}

		public void ShowFindWindow()
		{
			findToolWindow.Activate();
		}

		public void ShowDocumentTreeWindow()
		{
			objectTreeToolWindow.Activate();
		}

		public void ShowNotesWindow()
		{
			notesToolWindow.Activate();
		}

		/// <summary>
		/// The tool window is activated first, and then the fill control is told which fill
		/// property to edit.
		/// </summary>
		public void ShowFillPicker(string fillProperty)
		{
			fillToolWindow.Activate();
			fillControl.SetFillProperty(fillProperty);
		}

		/// <summary>
		/// Only acts when the active docked window is a document window. Its content is treated as
		/// a DocumentControl.
		/// </summary>
		public void ShowThemeEditor()
		{
			var wnd = dockSite.ActiveWindow as ActiproSoftware.Windows.Controls.Docking.DocumentWindow;
			if (wnd is object)
			{
				(wnd.Content as DocumentControl).ShowThemeEditor();
			}
		}

		void IProgressDialog.Show(string message)
		{
			progressControl.Text = message;
			progressControl.Visibility = Visibility.Visible;
		}

		void IProgressDialog.Hide()
		{
			progressControl.Visibility = Visibility.Hidden;
		}

		private void newCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			designerRibbon.ShowBackstage(false);
		}

		/// <summary>
		/// Toggles bold only when a document is open and its bold property is enabled. Otherwise
		/// the command does nothing.
		/// </summary>
		private void boldCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (env.MainModel.DocumentModel is object && env.MainModel.DocumentModel.IsBoldProperty.IsEnabled)
			{
				var prop = env.MainModel.DocumentModel.IsBoldProperty;
				prop.Value = !prop.Value;
			}
		}

		private void italicCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (env.MainModel.DocumentModel is object && env.MainModel.DocumentModel.IsItalicProperty.IsEnabled)
			{
				var prop = env.MainModel.DocumentModel.IsItalicProperty;
				prop.Value = !prop.Value;
			}
		}

		private void stencilsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ShowStencilsWindow();
		}

		private void notesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ShowNotesWindow();
		}

		private void documentTreeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ShowDocumentTreeWindow();
		}

		private void iconFinderCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ShowIconFinderWindow();
		}

		private void buyNow_Click(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://shop.example/Prices"));
		}

		private void printCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			designerRibbon.ShowBackstage(true);
		}

		private void dockSite_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Zoom commands act on the active document's view and are ignored when no document is
		/// open.
		/// </summary>
		private void zoomInCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (env.MainModel.DocumentModel is object)
			{
				env.MainModel.DocumentModel.ViewModel.ZoomIn();
			}
		}

		private void zoomOutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (env.MainModel.DocumentModel is object)
			{
				env.MainModel.DocumentModel.ViewModel.ZoomOut();
			}
		}

		private void updateUserInfo_Click(object sender, RoutedEventArgs e)
		{
			env.MainModel.Container.Resolve<UserModel>().UpdateUserSession();
		}

		private void findCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ShowFindWindow();
		}
	}
}
