using System;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;

namespace RegexFindAndReplace
{
	/// <summary>
	/// Finds and replaces, one match at a time, in the active text document of the editor. Find
	/// Next hands each step to the current IFindState; a pass starts in FirstFindState.
	/// </summary>
	public class FinderAndReplacer
	{
		#region Fields

		private DTE2			applicationObject;
		private IFindState		state = new FirstFindState();
		private string			pattern = String.Empty;
		private RegexOptions	regexOptions = RegexOptions.None;

		// The match last found, the document's text as the latest search read it, and the text
		// index where the current pass began (-1 between passes).
		private Match			latestMatch = null;
		private string			latestSearchText = String.Empty;
		private int				latestFindStartPosition = -1;
		#endregion

		#region Constructors
		public FinderAndReplacer( DTE2 applicationObject )
		{
			this.applicationObject = applicationObject;
		}
		#endregion

		#region Properties

		public string Pattern
		{
			get
			{
				return pattern;
			}
			set
			{
				pattern = value;
			}
		}

		public RegexOptions RegexOptions
		{
			get
			{
				return regexOptions;
			}
			set
			{
				regexOptions = value;
			}
		}

		#endregion

		#region Methods

		public TextSelection GetTextSelection()
		{
			TextDocument	textDocument = GetTextDocument();

			return ( textDocument != null ) ? textDocument.Selection : null;
		}

		public void ShowMessage( string message, bool highlight )
		{
			applicationObject.StatusBar.Text = message;
			applicationObject.StatusBar.Highlight( highlight );
		}

		public void FindNext()
		{
			state.FindNext( this );
		}

		public void SetState( IFindState state )
		{
			this.state = state;
		}

		public bool AttemptMatch()
		{
			Match	match = MatchFromSelection();

			// After wrapping, a match at or past the point where the pass began counts as none.
			if ( ( state is FirstFindFailedAndSecondSucceededState ) && ( match.Index >= latestFindStartPosition ) )
			{
				match = Match.Empty;
			}

			return KeepMatch( match );
		}

		public void SelectMatchedText()
		{
			TextSelection	selection = GetTextSelection();

			// The match was just found in the text the search read, so it is not read again.
			MoveToIndex( selection, latestSearchText, latestMatch.Index, false );
			MoveToIndex( selection, latestSearchText, latestMatch.Index + latestMatch.Length, true );
		}

		public void ResetLatestFindStartPosition()
		{
			latestFindStartPosition = -1;
		}

		public void ReplaceNext( string replacePattern )
		{
			ReplaceSelectedMatch( replacePattern );
			FindNext();
		}

		public void MoveToStartInTextWindow()
		{
			TextSelection	selection = GetTextSelection();

			if ( selection != null )
			{
				selection.StartOfDocument( false );
			}

			// A zero-width match at the top is found again after the move.
			latestMatch = null;
		}

		/// <summary>
		/// The step taken in a file that MultipleFinderAndReplacer has just opened: forward from
		/// the caret to the end of that file only, with no wrapping.
		/// </summary>
		public bool AttemptMatchInCurrentFile( out bool skipCurrentFile )
		{
			bool	matched = KeepMatch( MatchFromSelection() );

			if ( matched )
			{
				SelectMatchedText();
			}

			skipCurrentFile = !matched;
			return matched;
		}

		public bool AttemptReplaceInCurrentFile( string replacePattern, out bool skipCurrentFile )
		{
			ReplaceSelectedMatch( replacePattern );

			return AttemptMatchInCurrentFile( out skipCurrentFile );
		}

		private TextDocument GetTextDocument()
		{
			Document	activeDocument = applicationObject.ActiveDocument;

			return ( activeDocument != null ) ? activeDocument.Object( "TextDocument" ) as TextDocument : null;
		}

		internal static string GetText( TextDocument textDocument )
		{
			return textDocument.StartPoint.CreateEditPoint().GetText( textDocument.EndPoint );
		}

		/// <summary>
		/// The index in the document's text of a point, the text before it being read as it is.
		/// </summary>
		private int GetIndex( TextDocument textDocument, TextPoint point )
		{
			return textDocument.StartPoint.CreateEditPoint().GetText( point ).Length;
		}

		/// <summary>
		/// Moves the selection to a text index through its line and 1-based offset in that line,
		/// so a line break is counted as the editor counts it.
		/// </summary>
		private void MoveToIndex( TextSelection selection, string text, int index, bool extend )
		{
			int		lineCharOffset = ( ( index == 0 ) || ( text[ index - 1 ] == '\n' ) ) ? 1 : MatchContextUtils.GetPositionInLine( text, index - 1 ) + 1;

			selection.MoveToLineAndOffset( MatchContextUtils.GetLineCount( text, index ), lineCharOffset, extend );
		}

		/// <summary>
		/// Looks for the next match from the end of the selection. The first search of a pass
		/// records where the pass began.
		/// </summary>
		private Match MatchFromSelection()
		{
			TextDocument	textDocument = GetTextDocument();
			string			text;
			int				startIndex;

			if ( textDocument == null )
			{
				return Match.Empty;
			}

			text = latestSearchText = GetText( textDocument );
			startIndex = GetIndex( textDocument, textDocument.Selection.BottomPoint );

			if ( latestFindStartPosition == -1 )
			{
				latestFindStartPosition = startIndex;
			}

			// A zero-width match found last time would be found again where it stands, so the
			// search starts one character on.
			if ( ( latestMatch != null ) && ( latestMatch.Length == 0 ) && ( latestMatch.Index == startIndex ) )
			{
				if ( startIndex == text.Length )
				{
					return Match.Empty;
				}

				startIndex++;
			}

			return new Regex( pattern, regexOptions ).Match( text, startIndex );
		}

		private bool KeepMatch( Match match )
		{
			if ( match.Success )
			{
				latestMatch = match;
			}

			return match.Success;
		}

		/// <summary>
		/// Replaces the match last found with its expansion of the replacement, while it is still
		/// what is selected.
		/// </summary>
		private void ReplaceSelectedMatch( string replacePattern )
		{
			TextDocument	textDocument = GetTextDocument();
			string			replacement;

			if ( ( textDocument != null ) && ( latestMatch != null ) &&
					( GetIndex( textDocument, textDocument.Selection.TopPoint ) == latestMatch.Index ) &&
					( textDocument.Selection.Text == latestMatch.Value ) )
			{
				replacement = latestMatch.Result( replacePattern );

				// A replacement before the point where the pass began moves that point with the
				// text after it.
				if ( latestMatch.Index < latestFindStartPosition )
				{
					latestFindStartPosition += replacement.Length - latestMatch.Length;
				}

				textDocument.Selection.Insert( replacement, ( int )vsInsertFlags.vsInsertFlagsCollapseToEnd );
			}
		}
		#endregion
	}
}
