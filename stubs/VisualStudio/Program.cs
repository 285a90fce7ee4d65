// Stand-in for the Visual Studio IDE: its start. VisualStudio.exe [solution-folder] [file ...]
// opens the folder as the solution and the files as documents, loads the add-in as the IDE does
// and runs the main window.
using System;
using System.Windows.Forms;

namespace VisualStudio
{
	public static class Program
	{
		[STAThread]
		public static void Main( string[] args )
		{
			Application.Run( Start( args ).MainForm );
		}

		public static Ide Start( string[] args )
		{
			Ide		ide = new Ide( args );

			ide.Connect( new RegexFindAndReplace.Connect() );
			return ide;
		}
	}
}
