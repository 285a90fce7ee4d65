/*
 * Runs searches that span several files over a solution folder written afresh for each test. They
 * check which document each Find Next, Replace or Skip File makes active and what it selects, and
 * in what order Look in walks the files for a folder, the current project, the entire solution or
 * the open documents. They also check what Find All and Replace All write to disk, to open editors
 * and to the Output pane.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegexFindAndReplace.Tests
{
	/// <summary>
	/// Find Next, Replace and Skip File from file to file, and Find All and Replace All through
	/// files, over a solution of two projects.
	/// </summary>
	public class InFilesTests
	{
		/// <summary>
		/// Under sln each sub-folder becomes a project: Alpha with a.cs, b.cs and sub/c.cs, and
		/// Beta with d.txt; only b.cs holds no cat. The openFiles are opened as documents as well.
		/// </summary>
		private static Session StartOnSolution( params string[] openFiles )
		{
			Session		session = new Session();

			session.Write( "sln/Alpha/a.cs", "int cat = 1;\nint dog = 2;\nint cat2 = 3;\n" );
			session.Write( "sln/Alpha/b.cs", "nothing here\n" );
			session.Write( "sln/Alpha/sub/c.cs", "// cat\n" );
			session.Write( "sln/Beta/d.txt", "cat\n" );
			session.Start( new[] { "sln" }.Concat( openFiles ) );
			session.OpenDialog();
			return session;
		}

		[Fact]
		public void FindNextInAFolderOpensEachFileThatHoldsAMatch()
		{
			using ( Session session = StartOnSolution() )
			{
				session.Mode( "regexReplaceInFilesToolStripMenuItem" );
				session.Find( "cat", Path.Combine( session.Folder, "sln", "Alpha" ) );
				session.Get<ComboBox>( "fileTypesComboBox" ).Text = "*.cs";

				session.Click( "findNextButton" );
				Assert.Equal( "a.cs", session.ActiveName );
				// The first cat follows "int " at offset 4.
				Assert.Equal( 4, session.Ide.ActiveDocument.Editor.SelectionStart );

				// A queued file deleted meanwhile is passed over.
				File.Delete( Path.Combine( session.Folder, "sln", "Alpha", "b.cs" ) );
				session.Click( "findNextButton" );
				Assert.Equal( 30, session.Ide.ActiveDocument.Editor.SelectionStart );
				session.Click( "findNextButton" );
				Assert.Equal( "c.cs", session.ActiveName );
				Assert.Equal( "cat", session.Selected );
				// b.cs, deleted before its turn, was never opened as a document.
				Assert.False( session.Ide.IsFileOpen( Path.Combine( session.Folder, "sln", "Alpha", "b.cs" ), null ) );

				session.Click( "findNextButton" );
				Assert.Equal( "Passed the end of the document.", session.Status );
			}
		}

		[Fact]
		public void ReplaceInTheCurrentProjectMovesOnToTheNextFile()
		{
			using ( Session session = StartOnSolution( "sln/Alpha/b.cs" ) )
			{
				session.Find( "cat(\\d?)", "Current Project" );
				session.Get<TextBox>( "replacementTextBox" ).Text = "dog$1";

				// The project's items go on a stack, so the last one, the folder sub, comes first.
				session.Click( "replaceButton" );
				// Alpha's items sort ordinally as a.cs, b.cs, sub, so sub comes off the stack
				// first and yields c.cs; a.cs follows, because b.cs holds no cat.
				Assert.Equal( "c.cs", session.ActiveName );
				Assert.Equal( "cat", session.Selected );

				session.Click( "replaceButton" );
				Assert.Equal( "// dog\n", session.Editor( "sln/Alpha/sub/c.cs" ).Text );
				Assert.Equal( "a.cs", session.ActiveName );

				session.Click( "replaceButton" );
				session.Click( "replaceButton" );
				Assert.Equal( "int dog = 1;\nint dog = 2;\nint dog2 = 3;\n", session.Editor( "sln/Alpha/a.cs" ).Text );
				// Current Project keeps to Alpha, so Beta's d.txt is never opened.
				Assert.Null( session.Ide.FindDocument( Path.Combine( session.Folder, "sln", "Beta", "d.txt" ) ) );
			}
		}

		[Fact]
		public void SkipFileInTheEntireSolutionGoesToTheNextProject()
		{
			using ( Session session = StartOnSolution( "sln/Alpha/b.cs" ) )
			{
				session.Find( "cat", "Entire Solution" );

				session.Click( "findNextButton" );
				Assert.Equal( "c.cs", session.ActiveName );
				session.Click( "skipFileButton" );
				Assert.Equal( "a.cs", session.ActiveName );
				// Skip File passes over the cat2 left in a.cs and moves on to the next project,
				// Beta.
				session.Click( "skipFileButton" );
				Assert.Equal( "d.txt", session.ActiveName );
				Assert.Equal( "cat", session.Selected );
			}
		}

		[Fact]
		public void FindNextInAllOpenDocumentsStartsAtTheActiveOne()
		{
			using ( Session session = StartOnSolution( "sln/Beta/d.txt", "sln/Alpha/b.cs", "sln/Alpha/sub/c.cs" ) )
			{
				session.Find( "cat", "All Open Documents" );

				// The first match comes from c.cs, the active document; the next is in d.txt,
				// since b.cs holds none.
				session.Click( "findNextButton" );
				Assert.Equal( "c.cs", session.ActiveName );
				session.Click( "findNextButton" );
				Assert.Equal( "d.txt", session.ActiveName );
				Assert.Equal( "cat", session.Selected );
			}
		}

		[Fact]
		public void FindAllWritesMatchesWithContextOrFileNamesToTheOutputPane()
		{
			using ( Session session = StartOnSolution() )
			{
				string alpha = Path.Combine( session.Folder, "sln", "Alpha" );

				session.Mode( "findAndReplaceInFilesToolStripMenuItem" );
				session.Find( "cat\\d?", alpha );
				session.Get<NumericUpDown>( "matchContextBeforeNumericUpDown" ).Value = 1;
				session.Click( "findAllButton" );

				// A match on a file's first line keeps its line end, so the next entry starts a line.
				Assert.Equal( "Find all \"cat\\d?\", \"" + alpha + "\", \"*.*\"\n"
						+ "  " + Path.Combine( alpha, "a.cs" ) + "(1):int cat = 1;\n"
						+ "  " + Path.Combine( alpha, "a.cs" ) + "(3):\nint dog = 2;\nint cat2 = 3;\n"
						+ "  " + Path.Combine( alpha, "sub", "c.cs" ) + "(1):// cat\n"
						+ "  Matches:    3   Matching files:    2   Total files searched:    3", session.Output );

				session.Get<RichTextBox>( "regexTextBox" ).Text = "cat";
				// With file names only, each matching file is named once, without its lines, and
				// the footer drops the match count.
				session.Get<CheckBox>( "displayFileNamesCheckBox" ).Checked = true;
				session.Click( "findAllButton" );

				Assert.Contains( "  " + Path.Combine( alpha, "a.cs" ) + "\n  " + Path.Combine( alpha, "sub", "c.cs" ) + "\n", session.Output );
				Assert.EndsWith( "  Matching files:    2   Total files searched:    3", session.Output );
			}
		}

		[Fact]
		public void ReplaceAllRewritesClosedFilesAndEditsOpenOnes()
		{
			using ( Session session = StartOnSolution( "sln/Alpha/sub/c.cs" ) )
			{
				string alpha = Path.Combine( session.Folder, "sln", "Alpha" );

				session.Mode( "regexReplaceInFilesToolStripMenuItem" );
				session.Find( "cat", alpha );
				session.Get<TextBox>( "replacementTextBox" ).Text = "cow";
				// An open document is replaced as it stands in the editor, edits not yet saved and all.
				session.Editor( "sln/Alpha/sub/c.cs" ).Text += "// edited\n";
				session.Click( "replaceAllButton" );

				Assert.Equal( "int cow = 1;\nint dog = 2;\nint cow2 = 3;\n", File.ReadAllText( Path.Combine( alpha, "a.cs" ) ) );
				// a.cs was closed, so it is rewritten on disk and not opened; c.cs was open, so
				// its editor text changes while its file still holds cat.
				Assert.Null( session.Ide.FindDocument( Path.Combine( alpha, "a.cs" ) ) );
				Assert.Equal( "// cow\n// edited\n", session.Editor( "sln/Alpha/sub/c.cs" ).Text );
				Assert.Equal( "// cat\n", File.ReadAllText( Path.Combine( alpha, "sub", "c.cs" ) ) );
				// Each entry shows its line after the replacement, and the header also quotes the
				// replacement text.
				Assert.Equal( "Replace all \"cat\", \"cow\", \"" + alpha + "\", \"*.*\"\n"
						+ "  " + Path.Combine( alpha, "a.cs" ) + "(1):int cow = 1;\n"
						+ "  " + Path.Combine( alpha, "a.cs" ) + "(3):int cow2 = 3;\n"
						+ "  " + Path.Combine( alpha, "sub", "c.cs" ) + "(1):// cow\n"
						+ "  Total replaced:    3   Matching files:    2   Total files searched:    3", session.Output );

				// With names only, a changed file's path stands once, however many replacements it had;
				// a file that two of the file types take is searched once.
				session.Find( "cow", alpha );
				session.Get<TextBox>( "replacementTextBox" ).Text = "cat";
				session.Get<CheckBox>( "displayFileNamesCheckBox" ).Checked = true;
				session.Get<ComboBox>( "fileTypesComboBox" ).Text = "*.cs;a.*";
				session.Click( "replaceAllButton" );

				// a.cs fits both *.cs and a.*, yet it is named once and the count of files
				// searched stays at three.
				Assert.EndsWith( "\"\n  " + Path.Combine( alpha, "a.cs" ) + "\n  " + Path.Combine( alpha, "sub", "c.cs" )
						+ "\n  Matching files:    2   Total files searched:    3", session.Output );
			}
		}
	}
}
