/*
 * Works the dialog the way a user would, through its private fields and synthetic mouse events,
 * and checks the results: how folding the regex options group shrinks the dialog, which panels
 * each mode shows, what the help menus insert at the caret, and how a pattern that does not parse,
 * or a solution with no project, is reported by message box without changing the document or
 * leaving the buttons disabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegexFindAndReplace.Tests
{
	/// <summary>
	/// The dialog's own controls: the option groups, the modes and the help menus.
	/// </summary>
	public class DialogTests
	{
		private static Session StartWithDocument()
		{
			Session		session = new Session();

			session.Write( "doc.txt", "text" );
			session.Start( "doc.txt" );
			session.OpenDialog();
			return session;
		}

		/// <summary>
		/// The point lies on the caption line, half a font height down and 13 pixels in from the
		/// right edge; a click at x 20 on the same line must leave the group unfolded.
		/// </summary>
		private static void ClickCollapseBox( CollapsibleGroupBox groupBox )
		{
			Session.ClickAt( groupBox, new Point( groupBox.Width - 13, groupBox.Font.Height / 2 ) );
		}

		[Fact]
		public void CollapseBoxFoldsTheRegexOptionsAndTheDialogFollows()
		{
			using ( Session session = StartWithDocument() )
			{
				CollapsibleGroupBox		groupBox = session.Get<CollapsibleGroupBox>( "regexOptionsGroupBox" );
				int						fullHeight = groupBox.Height, dialogHeight = session.Dialog.ClientSize.Height;

				Session.ClickAt( groupBox, new Point( 20, groupBox.Font.Height / 2 ) );
				Assert.False( groupBox.IsCollapsed );

				ClickCollapseBox( groupBox );
				Assert.True( groupBox.IsCollapsed );
				Assert.True( groupBox.Height < fullHeight / 2 );
				// The dialog loses exactly the height the group gave up: if the group dropped from
				// 120 to 20 pixels, a client height of 400 would become 300.
				Assert.Equal( dialogHeight - ( fullHeight - groupBox.Height ), session.Dialog.ClientSize.Height );

				ClickCollapseBox( groupBox );
				Assert.False( groupBox.IsCollapsed );
				Assert.Equal( fullHeight, groupBox.Height );
				Assert.Equal( dialogHeight, session.Dialog.ClientSize.Height );

				// With a folder in Look in, the file types come right under the folded group.
				session.Mode( "findAndReplaceInFilesToolStripMenuItem" );
				session.Find( "text", session.Folder );
				// The mode and the folder scope change the layout, so the height is read again
				// before the group, which the click above unfolded, is folded once more.
				dialogHeight = session.Dialog.ClientSize.Height;
				ClickCollapseBox( groupBox );
				// The file types panel moves up to sit right under the folded options.
				Assert.Equal( session.Get<Panel>( "regexOptionsPanel" ).Bottom, session.Get<Panel>( "fileTypesPanel" ).Top );
				Assert.Equal( dialogHeight - ( fullHeight - groupBox.Height ), session.Dialog.ClientSize.Height );
			}
		}

		[Fact]
		public void LookaroundItemInsertsItsAssertionAtTheCaret()
		{
			using ( Session session = StartWithDocument() )
			{
				RichTextBox		regex = session.Get<RichTextBox>( "regexTextBox" );

				regex.Text = "abcdef";
				regex.Select( 3, 2 );
				session.Click( "regexHelpButton" );
				session.Get<ToolStripMenuItem>( "positiveLookbehindToolStripMenuItem" ).PerformClick();
				session.Get<ContextMenuStrip>( "regexHelpContextMenuStrip" ).Close();

				// The assertion takes the selection's place, and the menu closes on a bare caret.
				Assert.Equal( "abc(?<=)f", regex.Text );
				// The caret lands at 3 + 4 = 7, after abc and the opening (?<=, inside the empty
				// assertion.
				Assert.Equal( 7, regex.SelectionStart );
				Assert.Equal( 0, regex.SelectionLength );
			}
		}

		[Fact]
		public void ModesShowTheirOwnButtonsAndOptions()
		{
			using ( Session session = StartWithDocument() )
			{
				session.Mode( "findAndReplaceInFilesToolStripMenuItem" );
				Assert.True( session.Get<Panel>( "findAllButtonPanel" ).Visible );
				Assert.False( session.Get<Panel>( "standardButtonsPanel" ).Visible );
				Assert.True( session.Get<Panel>( "resultOptionsPanel" ).Visible );

				session.Mode( "regexReplaceInFilesToolStripMenuItem" );
				Assert.False( session.Get<Panel>( "findAllButtonPanel" ).Visible );
				Assert.True( session.Get<Panel>( "standardButtonsPanel" ).Visible );
				Assert.True( session.Get<Panel>( "resultOptionsPanel" ).Visible );

				session.Mode( "standardFindAndReplaceToolStripMenuItem" );
				Assert.False( session.Get<Panel>( "resultOptionsPanel" ).Visible );
				// With the result options hidden, the client area ends at the standard buttons'
				// bottom edge.
				Assert.Equal( session.Get<Panel>( "standardButtonsPanel" ).Bottom, session.Dialog.ClientSize.Height );

				session.Mode( "regexReplaceInFilesToolStripMenuItem" );
				Assert.True( session.Get<Panel>( "includeSubDirectoriesPanel" ).Visible );
			}
		}

		[Fact]
		public void HelpMenusInsertAConstructAndACapturedGroupsReference()
		{
			using ( Session session = StartWithDocument() )
			{
				RichTextBox		regex = session.Get<RichTextBox>( "regexTextBox" );
				TextBox			replacement = session.Get<TextBox>( "replacementTextBox" );

				regex.Text = "(\\w) (?<word>x)";
				// Offset 3 is right after \w, so one or more puts its + there; the item is clicked
				// by mouse events at its centre rather than by PerformClick.
				regex.Select( 3, 0 );
				session.Click( "regexHelpButton" );
				Session.ClickMenuItem( session.Get<ToolStripMenuItem>( "oneOrMoreToolStripMenuItem" ) );
				Assert.Equal( "(\\w+) (?<word>x)", regex.Text );

				// Lookarounds and atomic groups capture nothing, so they take no number.
				regex.Text = "(?=.)(?<!b)(?>" + regex.Text + ")";
				replacement.Text = "<>";
				replacement.Select( 1, 0 );
				session.Click( "replacementHelpButton" );
				ToolStripMenuItem captures = session.Get<ContextMenuStrip>( "replacementHelpContextMenuStrip" ).Items.OfType<ToolStripMenuItem>().Last();
				// Only (\w+) and (?<word>x) capture, so the last help item lists $1 and ${word};
				// the chosen one is inserted at the caret, between < and >.
				Assert.Equal( new[] { "$1", "${word}" }, captures.DropDownItems.Cast<ToolStripItem>().Select( i => i.Text ) );
				captures.DropDownItems[ 1 ].PerformClick();
				Assert.Equal( "<${word}>", replacement.Text );
			}
		}

		[Fact]
		public void PatternThatDoesNotParseIsReportedAndChangesNothing()
		{
			using ( Session session = new Session() )
			{
				session.Write( "sln/doc.txt", "a(b" );
				session.Start( "sln", "sln/doc.txt" );
				session.OpenDialog();
				session.Find( "a(b", "Current Document" );
				session.Get<TextBox>( "replacementTextBox" ).Text = "x";

				// The session's timer closes the message box and keeps its text for
				// AnswerMessageBox to return.
				string message = session.AnswerMessageBox( () => session.Click( "replaceAllButton" ) );

				Assert.Contains( "a(b", message );
				Assert.Equal( "a(b", session.Editor( "sln/doc.txt" ).Text );
				// A pattern that fails to parse is not added to the regex history.
				Assert.Empty( session.Get<ComboBox>( "regexComboBox" ).Items );

				// A solution with no project has no current project to search; that is reported,
				// and the dialog is usable again afterwards.
				session.Find( "b", "Current Project" );
				Assert.NotNull( session.AnswerMessageBox( () => session.Click( "replaceAllButton" ) ) );
				Assert.True( session.Get<Panel>( "standardButtonsPanel" ).Enabled );

				session.Mode( "findAndReplaceInFilesToolStripMenuItem" );
				session.Find( "b", "Current Project" );
				Assert.NotNull( session.AnswerMessageBox( () => session.Click( "findAllButton" ) ) );
				Assert.True( session.Get<Panel>( "findAllButtonPanel" ).Enabled );
			}
		}
	}
}
