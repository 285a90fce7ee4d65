/*
 * Opens the add-in's dialog from the first Tools menu item and checks that the IDE's main window
 * owns it, that a second click leaves one dialog open, and that connecting again adds no second
 * item.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegexFindAndReplace.Tests
{
	public class ConnectTests
	{
		[Fact]
		public void ToolsMenuCommandOpensOneDialogOverTheIde()
		{
			using ( Session session = new Session() )
			{
				session.Write( "a.txt", "text" );
				session.Start( "a.txt" );

				Assert.Equal( "Regex Find and Replace", session.Ide.ToolsMenu.DropDownItems[ 0 ].Text );

				session.OpenDialog();
				Assert.Same( session.Ide.MainForm, session.Dialog.Owner );

				session.OpenDialog();
				Assert.Single( Application.OpenForms.OfType<FindAndReplaceForm>() );

				// Set up again, the add-in finds its command already there.
				session.Ide.Connect( new Connect() );
				Assert.Equal( 1, session.Ide.ToolsMenu.DropDownItems.Count );
			}
		}
	}
}
