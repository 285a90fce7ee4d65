using System.Windows.Forms;
using Xunit;

namespace RegexFindAndReplace.Tests
{
	public class CurrentDocumentTests
	{
		private static Session StartOn( string text )
		{
			Session		session = new Session();

			session.Write( "doc.txt", text );
			session.Start( "doc.txt" );
			session.OpenDialog();
			return session;
		}

		[Fact]
		public void FindNextWalksTheMatchesWrapsOnceThenPassesTheEnd()
		{
			using ( Session session = StartOn( "cat\ndog cat\r\nbird cat" ) )
			{
				TextBox editor = session.Editor( "doc.txt" );

				editor.Select( 5, 0 );
				session.Find( "c(a)t", "Current Document" );

				session.Click( "findNextButton" );
				Assert.Equal( 8, editor.SelectionStart );
				session.Click( "findNextButton" );
				Assert.Equal( 18, editor.SelectionStart );
				session.Click( "findNextButton" );
				Assert.Equal( 0, editor.SelectionStart );
				Assert.Equal( "cat", session.Selected );
				session.Click( "findNextButton" );
				Assert.Equal( "Passed the end of the document.", session.Status );
				Assert.True( session.Ide.StatusBar.Highlighted );
			}
		}
	}
}
