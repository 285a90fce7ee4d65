/*
 * Runs Find Next, Replace and Replace All inside one open document and checks the editor's caret,
 * selection and text, the status bar and the Output pane after each click.
 */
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
			// Here cat starts at 0, 8 and 18, the \r\n counting as two characters. From the caret
			// at 5 the clicks select 8, then 18, then wrap to 0, and the fourth reports passing
			// the end. The group (a) does not narrow the selection to a: the whole match is
			// selected.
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

		[Fact]
		public void ReplaceExpandsTheReplacementAndSelectsTheNextMatch()
		{
			using ( Session session = StartOn( "cat cot cut" ) )
			{
				session.Find( "c(?<vowel>[ou])t", "Current Document" );
				session.Get<TextBox>( "replacementTextBox" ).Text = "[$1${vowel}$&]";

				// With no match found yet, Replace only finds.
				session.Click( "replaceButton" );
				Assert.Equal( "cot", session.Selected );
				Assert.Equal( "cat cot cut", session.Editor( "doc.txt" ).Text );
				// The second click replaces cot, the match found by the first. The named group is
				// also group 1, so $1 and ${vowel} both give o and $& gives cot, making [oocot].
				// The text grows by four, which moves cut from 8 to 12.
				session.Click( "replaceButton" );

				Assert.Equal( "cat [oocot] cut", session.Editor( "doc.txt" ).Text );
				Assert.Equal( "cut", session.Selected );
				Assert.Equal( 12, session.Editor( "doc.txt" ).SelectionStart );
			}
		}

		[Fact]
		public void ZeroWidthMatchesDoNotHoldFindNextOnOneSpot()
		{
			using ( Session session = StartOn( "ab\ncd\nef" ) )
			{
				TextBox editor = session.Editor( "doc.txt" );

				// With Multiline, ^ matches an empty string at each line start, 0, 3 and 6, and
				// each click moves on to the next one instead of staying put.
				session.Find( "^", "Current Document" );
				session.Get<CheckBox>( "multilineCheckBox" ).Checked = true;

				session.Click( "findNextButton" );
				Assert.Equal( 0, editor.SelectionStart );
				session.Click( "findNextButton" );
				Assert.Equal( 3, editor.SelectionStart );
				session.Click( "findNextButton" );
				Assert.Equal( 6, editor.SelectionStart );
			}
		}

		[Fact]
		public void PatternFoundNowhereSelectsNothingAndSaysSo()
		{
			using ( Session session = StartOn( "abc" ) )
			{
				session.Find( "x+", "Current Document" );
				session.Click( "findNextButton" );

				Assert.Equal( "", session.Selected );
				Assert.Equal( "The specified text was not found.", session.Status );
				Assert.True( session.Ide.StatusBar.Highlighted );
			}
		}

		[Fact]
		public void ReplaceAllInSelectionChangesOnlyTheSelectedText()
		{
			using ( Session session = new Session() )
			{
				string doc = session.Write( "sln/Proj/doc.txt", "cat cat cat\ncat two cat\n" );
				session.Start( "sln", "sln/Proj/doc.txt" );
				// Offsets 4 to 10 select the first line's second and third cat.
				session.Editor( "sln/Proj/doc.txt" ).Select( 4, 7 );
				session.OpenDialog();

				// A selection wins over the saved Look in, and there only Replace All stays enabled.
				Assert.Equal( "Selection", session.Get<ComboBox>( "lookInComboBox" ).Text );
				Assert.False( session.Get<Button>( "findNextButton" ).Enabled );
				Assert.False( session.Get<Button>( "replaceButton" ).Enabled );
				session.Get<RichTextBox>( "regexTextBox" ).Text = "c(a)t";
				session.Get<TextBox>( "replacementTextBox" ).Text = "d$1g";
				session.Click( "replaceAllButton" );

				Assert.Equal( "cat dag dag\ncat two cat\n", session.Editor( "sln/Proj/doc.txt" ).Text );
				// Replace All changed only the editor's text; the file on disk still holds what
				// was written.
				Assert.Equal( "cat cat cat\ncat two cat\n", System.IO.File.ReadAllText( doc ) );

				// Find All has no selection search, so the Selection scope disables it.
				session.Mode( "findAndReplaceInFilesToolStripMenuItem" );
				session.Find( "c(a)t", "Selection" );
				Assert.False( session.Get<Button>( "findAllButton" ).Enabled );
				session.Find( "c(a)t", "Current Document" );
				Assert.True( session.Get<Button>( "findAllButton" ).Enabled );

				// In Replace in Files, the output names the selection's document and its lines.
				session.Mode( "regexReplaceInFilesToolStripMenuItem" );
				session.Editor( "sln/Proj/doc.txt" ).Select( 12, 11 );
				session.Find( "c(a)t", "Selection" );
				session.Get<TextBox>( "replacementTextBox" ).Text = "f$1n";
				session.Click( "replaceAllButton" );

				Assert.Equal( "cat dag dag\nfan two fan\n", session.Editor( "sln/Proj/doc.txt" ).Text );
				Assert.EndsWith( "\n  " + doc + "(2):fan two cat\n  " + doc + "(2):cat two fan\n"
						+ "  Total replaced:    2   Matching files:    1   Total files searched:    1", session.Output );
			}
		}
	}
}
