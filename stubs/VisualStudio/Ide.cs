// Stand-in for the Visual Studio IDE: the IDE object (DTE2, DTE) and its ItemOperations, with
// its main window: a Tools menu, the open documents as a tab each, the Output window's pane and
// a status bar line.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
	public class Ide : ComObject
	{
		public readonly System.Windows.Forms.Form	MainForm = new System.Windows.Forms.Form();
		public readonly ToolStripMenuItem			ToolsMenu = new ToolStripMenuItem( "Tools" );

		private readonly TabControl		documentTabs = new TabControl();
		private readonly ComCollection	documents = new ComCollection( typeof( Documents ) );
		private readonly ComCollection	commandBars = new ComCollection( typeof( Microsoft.VisualStudio.CommandBars.CommandBars ) );
		private readonly ComCollection	windows = new ComCollection( typeof( EnvDTE.Windows ) );
		private readonly SolutionFolder	solution;
		private readonly OutputPane		outputPane = new OutputPane();
		private readonly StatusLine		statusLine = new StatusLine();
		private readonly CommandTable	commands = new CommandTable();

		/// <summary>
		/// Arguments: [solution-folder] [file ...]. The folder is the open solution, each of its
		/// sub-folders a project; the files are opened, the last one active.
		/// </summary>
		public Ide( string[] args )
			: base( typeof( DTE2 ), typeof( DTE ), typeof( ItemOperations ) )
		{
			MenuStrip			menuStrip = new MenuStrip();
			SplitContainer		split = new SplitContainer();
			MenuBar				menuBar = new MenuBar( menuStrip.Items, typeof( CommandBar ) );

			solution = new SolutionFolder( ( args.Length > 0 ) && Directory.Exists( args[ 0 ] ) ? args[ 0 ] : null );

			menuStrip.Items.Add( ToolsMenu );
			menuBar.Controls.Add( "Tools", new MenuBar( ToolsMenu.DropDownItems, typeof( CommandBarPopup ), typeof( CommandBarControl ) ) );
			commandBars.Add( "MenuBar", menuBar );

			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.SplitterDistance = 380;
			documentTabs.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add( documentTabs );
			split.Panel2.Controls.Add( outputPane.Panel );
			windows.Add( EnvDTE.Constants.vsWindowKindOutput, new WindowFrame( outputPane.Panel, null ) );

			MainForm.Text = "Visual Studio (stand-in)";
			MainForm.Size = new Size( 900, 650 );
			MainForm.Controls.Add( split );
			MainForm.Controls.Add( menuStrip );
			MainForm.Controls.Add( statusLine.Strip );
			MainForm.MainMenuStrip = menuStrip;

			foreach ( string file in args.Skip( solution.IsOpen ? 1 : 0 ) )
			{
				OpenFile( file, EnvDTE.Constants.vsViewKindTextView );
			}
		}

		/// <summary>
		/// Loads an add-in as the IDE does when it sets the add-in's UI up.
		/// </summary>
		public void Connect( IDTExtensibility2 connect )
		{
			Array		custom = new object[ 0 ];

			connect.OnConnection( Proxy, ext_ConnectMode.ext_cm_UISetup, new AddInEntry( connect.GetType().FullName, connect ).Proxy, ref custom );
		}

		#region DTE2

		public EditorDocument ActiveDocument
		{
			get { return ( documentTabs.SelectedTab != null ) ? ( EditorDocument )documentTabs.SelectedTab.Tag : null; }
		}

		/// <summary>
		/// The active document's project, else the first.
		/// </summary>
		public object ActiveSolutionProjects
		{
			get
			{
				ProjectNode		project = solution.Projects.Items.Cast<ProjectNode>().FirstOrDefault( p => ( ActiveDocument != null ) && ActiveDocument.FullName.StartsWith( p.Path + Path.DirectorySeparatorChar ) )
										?? solution.Projects.Items.Cast<ProjectNode>().FirstOrDefault();

				return ( project != null ) ? new object[] { project.Proxy } : new object[ 0 ];
			}
		}

		public ComCollection Documents
		{
			get { return documents; }
		}

		public SolutionFolder Solution
		{
			get { return solution; }
		}

		public Ide ItemOperations
		{
			get { return this; }
		}

		public OutputPane ToolWindows
		{
			get { return outputPane; }
		}

		public StatusLine StatusBar
		{
			get { return statusLine; }
		}

		public CommandTable Commands
		{
			get { return commands; }
		}

		public ComCollection CommandBars
		{
			get { return commandBars; }
		}

		public WindowFrame MainWindow
		{
			get { return new WindowFrame( MainForm, null ); }
		}

		public Ide DTE
		{
			get { return this; }
		}

		public ComCollection Windows
		{
			get { return windows; }
		}

		public ComCollection get_Properties( string category, string page )
		{
			ComCollection	properties = new ComCollection( typeof( Properties ) );

			// Only the text editor's fonts and colors page exists in this stub, and it always
			// gives Courier New at size 10, unlike Visual Studio, which gives the user's own
			// settings and serves other pages too.
			if ( ( category != "FontsAndColors" ) || ( page != "TextEditor" ) )
			{
				throw new ArgumentException( String.Format( "The stand-in has no properties {0}, {1}.", category, page ) );
			}

			properties.Add( "FontFamily", new Setting( "Courier New" ) );
			properties.Add( "FontSize", new Setting( ( short )10 ) );
			return properties;
		}

		#endregion

		#region ItemOperations

		/// <summary>
		/// The view kind is ignored, so every file opens as a text editor tab, unlike Visual
		/// Studio, which opens the view asked for.
		/// </summary>
		public WindowFrame OpenFile( string fileName, string viewKind )
		{
			EditorDocument	document = FindDocument( fileName );

			if ( document == null )
			{
				document = new EditorDocument( Path.GetFullPath( fileName ) );
				documents.Add( document.FullName, document );
				documentTabs.TabPages.Add( document.Tab );
			}

			documentTabs.SelectedTab = document.Tab;
			return new WindowFrame( document.Tab, document );
		}

		/// <summary>
		/// The view kind is ignored here too, while Visual Studio checks for the file open in that
		/// view.
		/// </summary>
		public bool IsFileOpen( string fileName, string viewKind )
		{
			return FindDocument( fileName ) != null;
		}

		public EditorDocument FindDocument( string fileName )
		{
			return documents.Items.Cast<EditorDocument>().FirstOrDefault( d => d.FullName == Path.GetFullPath( fileName ) );
		}

		#endregion
	}
}
