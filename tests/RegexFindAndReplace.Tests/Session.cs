using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RegexFindAndReplace;
using VisualStudio;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace RegexFindAndReplace.Tests
{
	/// <summary>
	/// One run of the stand-in IDE, started as its command line starts it, on files of the
	/// test's own and with a settings folder of its own; the add-in's dialog is opened through
	/// the Tools menu.
	/// </summary>
	internal sealed class Session : IDisposable
	{
		public readonly string		Folder = Path.Combine( Path.GetTempPath(), "rfr-" + Guid.NewGuid().ToString( "N" ) );
		public Ide					Ide;
		public FindAndReplaceForm	Dialog;

		private readonly Timer		messageBoxes = new Timer { Interval = 50 };
		private string				message;

		public Session()
		{
			Directory.CreateDirectory( Folder );
			Environment.SetEnvironmentVariable( "XDG_CONFIG_HOME", Path.Combine( Folder, "config" ) );
			messageBoxes.Tick += AnswerMessageBoxes;
			messageBoxes.Start();
		}

		public string Write( string relativePath, string text )
		{
			string		path = Path.Combine( Folder, relativePath );

			Directory.CreateDirectory( Path.GetDirectoryName( path ) );
			File.WriteAllText( path, text );
			return path;
		}

		public Session Start( params string[] args )
		{
			return Start( ( IEnumerable<string> )args );
		}

		public Session Start( IEnumerable<string> args )
		{
			Ide = VisualStudio.Program.Start( args.Select( a => Path.Combine( Folder, a ) ).ToArray() );
			Ide.MainForm.Show();
			Application.DoEvents();
			return this;
		}

		public FindAndReplaceForm OpenDialog()
		{
			Ide.ToolsMenu.DropDownItems[ 0 ].PerformClick();
			Application.DoEvents();
			return Dialog = Application.OpenForms.OfType<FindAndReplaceForm>().Single();
		}

		public T Get<T>( string name )
		{
			return ( T )typeof( FindAndReplaceForm ).GetField( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( Dialog );
		}

		public void Click( string buttonName )
		{
			Get<Button>( buttonName ).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// A left click at a point of a control, as its mouse events bring it.
		/// </summary>
		public static void ClickAt( Control control, Point point )
		{
			foreach ( string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" } )
			{
				typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control,
					new object[] { new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) } );
			}

			Application.DoEvents();
		}

		public static void ClickMenuItem( ToolStripItem item )
		{
			ClickAt( item.Owner, new Point( item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2 ) );
		}

		/// <summary>
		/// Runs an action that shows a message box, and returns its message.
		/// </summary>
		public string AnswerMessageBox( Action action )
		{
			string		shown;

			action();
			shown = message;
			message = null;
			return shown;
		}

		/// <summary>
		/// Answers each message box as it is shown, keeping its message; one that no test asked
		/// for fails the test when the session ends, rather than waiting for a hand.
		/// </summary>
		private void AnswerMessageBoxes( object sender, EventArgs e )
		{
			Form		box = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.GetType().Name == "MessageBoxForm" );

			if ( box != null )
			{
				message = ( string )box.GetType().GetField( "msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( box );
				box.Close();
			}
		}

		public void Mode( string menuItemName )
		{
			Get<ToolStripMenuItem>( menuItemName ).PerformClick();
		}

		public void Find( string pattern, string lookIn )
		{
			Get<RichTextBox>( "regexTextBox" ).Text = pattern;
			Get<ComboBox>( "lookInComboBox" ).Text = lookIn;
		}

		public TextBox Editor( string relativePath )
		{
			return Ide.FindDocument( Path.Combine( Folder, relativePath ) ).Editor;
		}

		public string ActiveName
		{
			get { return Ide.ActiveDocument.Name; }
		}

		public string Selected
		{
			get { return Ide.ActiveDocument.Editor.SelectedText; }
		}

		public string Output
		{
			get { return Ide.ToolWindows.Text; }
		}

		public string Status
		{
			get { return Ide.StatusBar.Text; }
		}

		public void Dispose()
		{
			foreach ( Form form in Application.OpenForms.Cast<Form>().ToList() )
			{
				form.Close();
			}

			Application.DoEvents();
			messageBoxes.Dispose();
			Directory.Delete( Folder, true );

			if ( message != null )
			{
				throw new InvalidOperationException( "Unexpected message box: " + message );
			}
		}
	}
}
