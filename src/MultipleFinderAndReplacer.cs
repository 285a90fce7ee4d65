/*
 * Runs regular-expression find and replace over many files inside Visual Studio, either one match
 * at a time or all at once with results written to an output pane. FindNext and ReplaceNext step
 * through the ItemsToProcess stack: UpdateCurrentFile expands the top item (folder, project or
 * project item) into files until the top is a file that contains a match, and opens it. A
 * FinderAndReplacer then works within that file, and the caller pops the file once it reports no
 * further match. FindAll and ReplaceAll hand a scope to ProcessAll, which sends each file to
 * FindAllInFile or ReplaceAllInFile; these update the shared counters that the two public methods
 * reset and report. The bulk loops visit files only while ContinueProcessing is true, so callers
 * must set it first.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using EnvDTE;
using EnvDTE80;

namespace RegexFindAndReplace
{
	internal class MultipleFinderAndReplacer
	{
		#region Fields

		/// <summary>
		/// Automation root used to open files, read editor buffers, list projects and open
		/// documents, and create the output pane.
		/// </summary>
		private DTE2		 applicationObject;
		/// <summary>
		/// Running totals for the output summary; FindAll resets them, and ReplaceAll resets them
		/// only when output is shown.
		/// </summary>
		private int			 matchCount;
		private int			 matchedFileCount;
		private int			 fileCount;
		/// <summary>
		/// Per-file state for ReplaceAllMatchEvaluator, which Regex.Replace calls without extra
		/// arguments: the regex, the replacement pattern, the text being replaced, the path printed
		/// in output, and a line offset for selections.
		/// </summary>
		private Regex		 replaceAllRegex;
		private string		 replaceAllPattern;
		private string		 fileSource;
		private string		 replaceAllFilePath;
		private int			 replaceAllLineOffset;
		private int			replacementCountForCurrentFile;
		private bool		showReplaceAllOutput;
		/// <summary>
		/// Number of lines of context shown before and after each match or replacement in the
		/// output pane.
		/// </summary>
		private int			matchContextBeforeLineCount;
		private int			matchContextAfterLineCount;

		// Members tied to Public Properties
		private bool			includeSubDirectories;
		private bool			displayOnlyFileNames;
		private bool			keepModifedFilesOpen;
		private bool			continueProcessing;

		/// <summary>
		/// Created on first need and then reused; ValidateFinderAndReplacer keeps its Pattern and
		/// RegexOptions in step with this object's.
		/// </summary>
		private FinderAndReplacer	finderAndReplacer = null;

		/// <summary>
		/// Created once by ValidateOutputWindowPane and reused by every later FindAll and
		/// ReplaceAll.
		/// </summary>
		private OutputWindowPane		outputWindowPane = null;
		/// <summary>
		/// Path of the file UpdateCurrentFile last made current; a top-of-stack path that differs
		/// from it counts as a newly reached file.
		/// </summary>
		private string					currentFilePath = null;

		private string				pattern = String.Empty;
		private RegexOptions		regexOptions = RegexOptions.None;
		/// <summary>
		/// Holds file and folder paths as strings, Project objects and ProjectItem objects; the top
		/// item is the one being worked on.
		/// </summary>
		private Stack				itemsToProcess = new Stack();
		private string				fileTypes = String.Empty;
		#endregion

		#region Constructors
		public MultipleFinderAndReplacer( DTE2 applicationObject )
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
				// The pattern is test-compiled without options; an invalid one shows its error, is
				// rethrown, and leaves the old pattern in place.
				try
				{
					Regex regex = new Regex( value );
				}
				catch (ArgumentException ex)
				{
					MessageBox.Show( ex.Message );
					throw;
				}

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

		public Stack ItemsToProcess
		{
			get
			{
				return itemsToProcess;
			}
			set
			{
				itemsToProcess = value;
			}
		}

		public int MatchContextBeforeLineCount
		{
			get
			{
				return matchContextBeforeLineCount;
			}
			set
			{
				matchContextBeforeLineCount = value;
			}
		}

		public int MatchContextAfterLineCount
		{
			get
			{
				return matchContextAfterLineCount;
			}
			set
			{
				matchContextAfterLineCount = value;
			}
		}

		/// <summary>
		/// Semicolon-separated Directory.GetFiles search patterns, such as "*.cs;*.txt", applied
		/// only to folder scopes.
		/// </summary>
		public string FileTypes
		{
			set
			{
				fileTypes = value;
			}
		}

		public bool IncludeSubDirectories
		{
			set
			{
				includeSubDirectories = value;
			}
		}

		public bool DisplayOnlyFileNames
		{
			get
			{
				return displayOnlyFileNames;
			}
			set
			{
				displayOnlyFileNames = value;
			}
		}

		public bool KeepModifedFilesOpen
		{
			get
			{
				return keepModifedFilesOpen;
			}
			set
			{
				keepModifedFilesOpen = value;
			}
		}

		public bool ContinueProcessing
		{
			get
			{
				return continueProcessing;
			}
			set
			{
				continueProcessing = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each pass makes the top file current and tries the next match in it; on a false result
		/// the file is exhausted and popped. Once the stack is empty the message is shown, and the
		/// next UpdateCurrentFile returns false to end the loop. skipCurrentFile is not read.
		/// </summary>
		public void FindNext()
		{
			bool			skipCurrentFile;

			while ( UpdateCurrentFile() &&
				!finderAndReplacer.AttemptMatchInCurrentFile( out skipCurrentFile ) )
			{
				itemsToProcess.Pop();

				if ( itemsToProcess.Count == 0 )
				{
					finderAndReplacer.ShowMessage( "Passed the end of the document.", true );
				}
			}
		}

		public void FindAll( object findAllScope )
		{
			string		scopeString;

			// The finder is needed here because FindAllInFile reports progress through its
			// ShowMessage.
			ValidateOutputWindowPane();
			ValidateFinderAndReplacer();

			if ( findAllScope is Project )
			{
				scopeString = ( ( Project )findAllScope ).Name;
			}
			else
			{
				scopeString = findAllScope.ToString();
			}

			outputWindowPane.Activate();
			outputWindowPane.Clear();
			// With IgnoreCase set, the header reads: Find all "foo", "RegexOptions.IgnoreCase",
			// "Entire Solution", "*.cs". The options part disappears entirely when no listed
			// option is set.
			outputWindowPane.OutputString( String.Format( "Find all \"{0}\", {1}\"{2}\", \"{3}\"{4}", Pattern, GetRegexOptionsString(), scopeString, fileTypes, Environment.NewLine ) );

			matchCount = 0;
			fileCount = 0;
			matchedFileCount = 0;

			ProcessAll( findAllScope, false );

			if ( displayOnlyFileNames )
			{
				// {0,4} right-aligns each count in four characters.
				outputWindowPane.OutputString( String.Format( "  Matching files: {0,4}   Total files searched: {1,4}",
						matchedFileCount, fileCount ) );
			}
			else
			{
				outputWindowPane.OutputString( String.Format( "  Matches: {0,4}   Matching files: {1,4}   Total files searched: {2,4}",
						matchCount, matchedFileCount, fileCount ) );
			}
		}

		private void FindAndReplaceAllInFiles( string directory, bool replace )
		{
			// fileTypes is split on ';' into Directory.GetFiles search patterns. A file matched by
			// more than one pattern is processed for the first of them only.
			string[]	extensions = fileTypes.Split( ';' );
			// Scoped to one call, so duplicates are skipped only within a single folder.
			HashSet<string>	processedFiles = new HashSet<string>();
			string[]	files;
			string[]	subDirs;

			foreach ( string extension in extensions )
			{
				// Files in the current folder
				files = Directory.GetFiles( directory, extension );

				foreach ( string file in files )
				{
					// This leaves only the current pattern's loop. Later patterns and subfolders
					// are still listed, but each of their loops stops before its first file.
					if ( continueProcessing == false )
						break;

					if ( !processedFiles.Add( file ) )
						continue;

					if ( replace == true )
						ReplaceAllInFile( file );
					else
						FindAllInFile( file );
				}
			}

			// Now, do sub-directories.
			if ( includeSubDirectories == true )
			{
				// Subfolders are handled depth-first, each one completely before the next.
				subDirs = Directory.GetDirectories( directory );
				foreach ( string subDir in subDirs )
				{
					FindAndReplaceAllInFiles( subDir, replace );
				}
			}
		}

		/// <summary>
		/// The scope is tested in a fixed order: project, selection (replace only), existing file
		/// path, the literal strings "Entire Solution" and "All Open Documents", then existing
		/// folder. A scope that matches none of these does nothing.
		/// </summary>
		private void ProcessAll( object scope, bool replace )
		{
			List<Project>	projects;
			Project			project;
			int				activeProjectIndex;
			List<Project>	projectsSegment;
			List<string>	openFiles;

			if ( scope is Project )
			{
				ProcessAllInProject( ( scope as Project ), replace );
			}
			else if ( replace && ( scope is TextSelection ) )
			{
				// Only the selected text is replaced, through the editor, with the same expansion
				// as ReplaceAllInFile; the new text stays selected. The selection's document is
				// the one file searched, and the output numbers the document's lines.
				fileSource = ( ( TextSelection )scope ).Text;
				// The selection's parent is its TextDocument, and that document's parent Document
				// supplies the path printed in the output.
				replaceAllFilePath = ( ( TextSelection )scope ).Parent.Parent.FullName;
				replaceAllLineOffset = ( ( TextSelection )scope ).TopPoint.Line - 1;
				fileCount++;
				replaceAllRegex = new Regex( pattern, regexOptions );
				replacementCountForCurrentFile = 0;
				( ( TextSelection )scope ).Insert( replaceAllRegex.Replace( fileSource, ReplaceAllMatchEvaluator ), ( int )vsInsertFlags.vsInsertFlagsContainNewText );
				if ( replacementCountForCurrentFile > 0 )
				{
					matchedFileCount++;
				}
				// Reset so that files replaced later are not shifted by this selection's offset.
				replaceAllLineOffset = 0;
			}
			else if ( File.Exists( scope.ToString() ) )
			{
				if ( replace == true )
					ReplaceAllInFile( scope.ToString() );
				else
					FindAllInFile( scope.ToString() );
			}
			else if ( scope.ToString() == "Entire Solution" )
			{
				projects = new List<Project>();
				foreach ( Project proj in applicationObject.Solution.Projects )
				{
					projects.Add( proj );
				}
				projects.Sort( new ProjectComparer() );

				// Only the first active project is used to choose the starting point.
				if ( ( ( Array )applicationObject.ActiveSolutionProjects ).Length > 0 )
				{
					project = ( Project )( ( ( Array )applicationObject.ActiveSolutionProjects ).GetValue( 0 ) );
					if ( ( project != null ) && projects.Contains( project ) )
					{
						activeProjectIndex = projects.IndexOf( project );

						// Rotates the sorted list to start at the active project, then reverses
						// it. For sorted A, B, C, D with C active, the rotation gives C, D, A, B
						// and the loop visits B, A, D, C.
						projectsSegment = projects.GetRange( activeProjectIndex, projects.Count - activeProjectIndex );
						projects.RemoveRange( activeProjectIndex, projects.Count - activeProjectIndex );
						projects.InsertRange( 0, projectsSegment );
					}
				}

				projects.Reverse();

				foreach ( Project proj in projects )
				{
					if ( continueProcessing == false )
						break;

					ProcessAllInProject( proj, replace );
				}
			}
			else if ( scope.ToString() == "All Open Documents" )
			{
				openFiles = new List<string>();
				foreach ( Document doc in applicationObject.Documents )
				{
					// Only documents backed by a TextDocument are searched; other open designers
					// and views are skipped.
					if ( doc.Object( String.Empty ) is TextDocument )
					{
						openFiles.Add( doc.FullName );
					}
				}
				openFiles.Sort();

				foreach ( string openFileName in openFiles )
				{
					if ( continueProcessing == false )
						break;

					if ( replace == true )
						ReplaceAllInFile( openFileName );
					else
						FindAllInFile( openFileName );
				}
			}
			else if ( Directory.Exists( scope.ToString() ) )
			{
				FindAndReplaceAllInFiles( scope.ToString(), replace );
			}
		}

		private void ProcessAllInProject( Project project, bool replace )
		{
			string projectFileName;

			// fileTypes is not consulted for projects, so every file item that exists on disk is
			// processed.
			if ( project.ProjectItems != null )
			{
				foreach ( ProjectItem projectItem in project.ProjectItems )
				{
					if ( continueProcessing == false )
						break;

					// Folders recurse through ProcessAllInProjectDirectory. Items nested under a
					// file item are not visited in this method.
					if ( ( projectItem.Kind == Constants.vsProjectItemKindPhysicalFolder ) ||
							( projectItem.Kind == Constants.vsProjectItemKindVirtualFolder ) )
					{
						ProcessAllInProjectDirectory( projectItem, replace );
					}
					else if ( projectItem.Kind == Constants.vsProjectItemKindPhysicalFile )
					{
						projectFileName = projectItem.FileNames[ 0 ];

						if ( File.Exists( projectFileName ) )
						{
							if ( replace == true )
								ReplaceAllInFile( projectFileName );
							else
								FindAllInFile( projectFileName );
						}
					}
					else if ( projectItem.Kind == Constants.vsProjectItemKindSolutionItems )
					{
						// Solution folders expose their contents as a SubProject, which is walked
						// like any other project.
						if ( projectItem.SubProject != null )
						{
							ProcessAllInProject( projectItem.SubProject, replace );
						}
					}
				}
			}
		}

		private void ProcessAllInProjectDirectory( ProjectItem projectDirectory, bool replace )
		{
			string filename;

			foreach ( ProjectItem projectItem in projectDirectory.ProjectItems )
			{
				if ( continueProcessing == false )
					break;

				if ( projectItem.Kind == Constants.vsProjectItemKindPhysicalFile )
				{
					filename = projectItem.FileNames[ 0 ];

					if ( File.Exists( filename ) )
					{
						if ( replace == true )
							ReplaceAllInFile( filename );
						else
							FindAllInFile( filename );
					}
				}
				else if ( ( projectItem.Kind == Constants.vsProjectItemKindPhysicalFolder ) ||
						( projectItem.Kind == Constants.vsProjectItemKindVirtualFolder ) )
				{
					ProcessAllInProjectDirectory( projectItem, replace );
				}
			}
		}

		private void FindAllInFile( string filename )
		{
			string			entireFileSource = String.Empty;
			int				startingLineNumber;
			string			matchContextString;
			string			extraNewLine;

			// Lets the message loop run between files so the UI stays responsive during long runs.
			Application.DoEvents();

			finderAndReplacer.ShowMessage( String.Format( "Searching '{0}'...", filename ), false );

			try
			{
				// The text comes from disk, so unsaved edits in an open editor are not searched
				// here, unlike in ReplaceAllInFile.
				using ( StreamReader streamReader = new StreamReader( filename ) )
				{
					entireFileSource = streamReader.ReadToEnd();
					// Counted only after the file has been read, so an unreadable file is not
					// counted as searched.
					fileCount++;
				}

				Regex		regex = new Regex( pattern, regexOptions );
				MatchCollection		matches = regex.Matches( entireFileSource );

				if ( matches.Count > 0 )
				{
					matchCount += matches.Count;
					matchedFileCount++;
				}

				if ( displayOnlyFileNames )
				{
					if ( matches.Count > 0 )
					{
						outputWindowPane.OutputString( String.Format( "  {0}{1}", filename, Environment.NewLine ) );
					}
				}
				else
				{
					foreach ( Match match in matches )
					{
						startingLineNumber = MatchContextUtils.GetLineCount( entireFileSource, match.Index );
						matchContextString = MatchContextUtils.GetMatchContextString( entireFileSource, match.Index,
								match.Index + match.Length, matchContextBeforeLineCount, matchContextAfterLineCount );

						extraNewLine = "";
						// Two or more newlines mean the context spans several lines. "a\nb\n" has
						// its first '\n' at 1 and its last at 3, so the block starts on its own
						// line; "x\n" has both at 1 and stays beside the header.
						if ( matchContextString.IndexOf( '\n' ) < matchContextString.LastIndexOf( '\n' ) )
						{
							extraNewLine = Environment.NewLine;
						}

						outputWindowPane.OutputString( String.Format( "  {0}({1}):{2}{3}", filename,
								startingLineNumber, extraNewLine, matchContextString ) );
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
			}

			finderAndReplacer.ShowMessage( "", false );
		}

		private void ReplaceAllInFile( string filename )
		{
			int				oldStartIndex, oldEndIndex;
			string			oldSelectedText;
			// Replaced after reading by the encoding the reader detected, so a file written back
			// to disk keeps its encoding.
			Encoding		enc = Encoding.Default;

			Application.DoEvents();

			// Called here as well because ReplaceAll does not set up the finder itself before
			// ProcessAll.
			ValidateFinderAndReplacer();

			if ( showReplaceAllOutput )
			{
				finderAndReplacer.ShowMessage( String.Format( "Searching '{0}'...", filename ), false );
			}

			try
			{
				using ( StreamReader streamReader = new StreamReader( filename ) )
				{
					fileSource = streamReader.ReadToEnd();
					replaceAllFilePath = filename;
					enc = streamReader.CurrentEncoding;
					fileCount++;
				}

				// An open document's buffer may hold edits not yet saved, and it is that text
				// that is replaced and put back in the buffer.
				if ( applicationObject.ItemOperations.IsFileOpen( filename, Constants.vsViewKindAny ) )
				{
					TextDocument textDocument = ( TextDocument )applicationObject.Documents.Item( filename ).Object( "TextDocument" );
					fileSource = FinderAndReplacer.GetText( textDocument );
				}

				// The counter is reset before Replace because the evaluator increments it once per
				// match; afterwards it shows whether this file changed.
				replaceAllRegex = new Regex( pattern, regexOptions );
				replacementCountForCurrentFile = 0;
				string result = replaceAllRegex.Replace( fileSource, ReplaceAllMatchEvaluator );
				if ( replacementCountForCurrentFile > 0 )
				{
					matchedFileCount++;

					// Changed files that are open, or that are to be kept open, are rewritten
					// through the editor so the edit goes into the buffer. Other changed files are
					// overwritten on disk directly.
					if ( applicationObject.ItemOperations.IsFileOpen( filename, Constants.vsViewKindAny ) ||
							keepModifedFilesOpen == true )
					{
						try
						{
							EnvDTE.Window win =
									applicationObject.ItemOperations.OpenFile( filename, Constants.vsViewKindTextView );

							if ( win != null )
							{
								if ( win.Document != null )
								{
									EnvDTE.TextSelection selection = ( TextSelection )win.Document.Selection;
									// The old caret and selection are saved because SelectAll
									// followed by Insert replaces the whole buffer and moves them.
									oldStartIndex = selection.AnchorPoint.AbsoluteCharOffset;
									oldEndIndex = selection.ActivePoint.AbsoluteCharOffset;
									oldSelectedText = selection.Text;
									selection.SelectAll();
									// Note: MSDN says this next command should leave the cursor
									// at the end of the whole selection. But MSDN also says that
									// the bug where it doesn't show up has been fixed, but they're
									// wrong.
									selection.Insert( result, ( int )( vsInsertFlags.vsInsertFlagsCollapseToEnd | vsInsertFlags.vsInsertFlagsContainNewText ) );

									// The old selection is restored only if its anchor still lies
									// inside the new text. If the text between the old offsets has
									// changed, the caret collapses to the old anchor; otherwise
									// the selection is dropped with Cancel.
									if ( ( oldStartIndex < result.Length - 1 ) )
									{
										try
										{
											selection.MoveToAbsoluteOffset( oldStartIndex, false );
											if ( oldEndIndex < result.Length - 1 )
											{
												selection.MoveToAbsoluteOffset( oldEndIndex, true );
											}
											if ( selection.Text != oldSelectedText )
											{
												selection.MoveToAbsoluteOffset( oldStartIndex, false );
											}
										}
										catch ( Exception )
										{
											selection.Cancel();
										}
									}
									else
									{
										selection.Cancel();
									}
								}
							}
						}
						catch ( Exception ex )
						{
							MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
						}
					}
					else
					{
						// false truncates the file, and it is written with the encoding it was
						// read with.
						using ( StreamWriter streamWriter = new StreamWriter( filename, false, enc ) )
						{
							streamWriter.Write( result );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
			}

			if ( showReplaceAllOutput )
			{
				finderAndReplacer.ShowMessage( "", false );
			}
		}

		private string ReplaceAllMatchEvaluator( Match match )
		{
			string result;

			// Result expands substitutions such as $1 or ${name} in the replacement pattern
			// against this match.
			result = match.Result( replaceAllPattern );
			replacementCountForCurrentFile++;
			// matchCount also accumulates across files and selections, giving the "Total replaced"
			// figure.
			matchCount++;

			if ( showReplaceAllOutput )
			{
				try
				{
					if ( displayOnlyFileNames )
					{
						// The file's path is printed with its first replacement only.
						if ( replacementCountForCurrentFile == 1 )
						{
							outputWindowPane.OutputString( String.Format( "  {0}{1}", replaceAllFilePath, Environment.NewLine ) );
						}
					}
					else
					{
						// Line numbers and context come from fileSource, the text before
						// replacement, so they describe where the match was.
						int startingLineNumber = MatchContextUtils.GetLineCount( fileSource, match.Index ) + replaceAllLineOffset;
						string replacementString = MatchContextUtils.GetReplacementContextString( fileSource, match.Index, match.Index + match.Length, result, matchContextBeforeLineCount, matchContextAfterLineCount );

						string extraNewLine = "";
						if ( replacementString.IndexOf( '\n' ) < replacementString.LastIndexOf( '\n' ) )
						{
							extraNewLine = Environment.NewLine;
						}

						outputWindowPane.OutputString( String.Format( "  {0}({1}):{2}{3}{4}", replaceAllFilePath, startingLineNumber, extraNewLine, replacementString, Environment.NewLine ) );
					}
				}
				catch ( Exception ex )
				{
					// A failure while writing output shows a message, but the replacement text is
					// still returned and applied.
					MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
				}
			}
			return result;
		}

		public void ReplaceNext( string replacePattern )
		{
			bool			skipCurrentFile;

			// Same stepping as FindNext, but no end-of-items message is shown when the stack runs
			// out.
			while ( UpdateCurrentFile() && !finderAndReplacer.AttemptReplaceInCurrentFile( replacePattern, out skipCurrentFile ) )
			{
				itemsToProcess.Pop();
			}
		}

		public void ReplaceAll( object replaceScope, string replacePattern, bool showOutput )
		{
			// Must be set before ProcessAll, because ReplaceAllMatchEvaluator reads both during
			// Regex.Replace.
			replaceAllPattern = replacePattern;
			showReplaceAllOutput = showOutput;

			if ( showOutput )
			{
				ValidateOutputWindowPane();

				outputWindowPane.Activate();
				outputWindowPane.Clear();
				// replaceScope is formatted with its own ToString; FindAll uses a project's Name
				// instead.
				outputWindowPane.OutputString( String.Format( "Replace all \"{0}\", \"{1}\", {2}\"{3}\", \"{4}\"{5}", Pattern, replacePattern, GetRegexOptionsString(), replaceScope, fileTypes, Environment.NewLine ) );

				// When output is off these are not reset, so the counts keep growing from earlier
				// runs.
				matchCount = 0;
				fileCount = 0;
				matchedFileCount = 0;
			}

			ProcessAll( replaceScope, true );

			if ( showOutput )
			{
				if ( displayOnlyFileNames )
				{
					outputWindowPane.OutputString( String.Format( "  Matching files: {0,4}   Total files searched: {1,4}",
							matchedFileCount, fileCount ) );
				}
				else
				{
					outputWindowPane.OutputString( String.Format( "  Total replaced: {0,4}   Matching files: {1,4}   Total files searched: {2,4}",
							matchCount, matchedFileCount, fileCount ) );
				}
			}
		}

		/// <summary>
		/// Returns true only when the top of the stack is a file that contains a match and is open
		/// in the editor. It pops and expands items until that holds or the stack is empty. Items
		/// whose text has no match are popped without being opened.
		/// </summary>
		private bool UpdateCurrentFile()
		{
			bool						result = false;
			object						item;
			bool						processAgain;
			List<string>				filenames, directories;
			bool						bNewFileReached;
			string[]					subDirsInCurDir;
			string[]					filesInDir;
			Project						project;
			ProjectItem					innerProjectItem;
			string						projectItemFilename;
			bool						fIsFileRegExMatch;
			StreamReader				streamReader;
			string						fileText;
			EnvDTE.Window				win;

			if ( itemsToProcess.Count > 0 )
			{
				ValidateFinderAndReplacer();

				item = itemsToProcess.Peek();
				processAgain = false;

				// Loop at least once, in case we need to handle a file or directory.
				do
				{
					filenames = new List<string>();
					directories = new List<string>();
					processAgain = false;
					bNewFileReached = false;

					if ( item is string )
					{
						if ( File.Exists( item.ToString() ) )
						{
							if ( currentFilePath != item.ToString() )
							{
								currentFilePath = item.ToString();
								bNewFileReached = true;
							}
							else
							{
								result = true;
							}
						}
						else if ( Directory.Exists( item.ToString() ) )
						{
							// The folder is replaced by its contents. Subfolders are pushed in
							// reverse sorted order, then files on top of them. For subfolders X, Y
							// and files a, b, the stack reads a, b, X, Y from the top, so a
							// folder's own files come before its subfolders.
							itemsToProcess.Pop();
							if ( includeSubDirectories == true )
							{
								subDirsInCurDir = Directory.GetDirectories( item.ToString() );

								foreach ( string subDir in subDirsInCurDir )
								{
									directories.Add( subDir );
								}
								directories.Sort();
								directories.Reverse();

								foreach ( string subDir in directories )
								{
									itemsToProcess.Push( subDir );
								}
							}

							foreach ( string fileType in this.fileTypes.Split( ';' ) )
							{
								filesInDir = Directory.GetFiles( item.ToString(), fileType );

								foreach ( string subFile in filesInDir )
								{
									filenames.Add( subFile );
								}
							}

							AddFileNamesToItemsToProcess( filenames );

							if ( itemsToProcess.Count > 0 )
							{
								item = itemsToProcess.Peek();
								if ( File.Exists( item.ToString() ) )
								{
									processAgain = true;
								}
							}
						}
						else
						{
							// A queued file or folder deleted since it was queued is dropped.
							itemsToProcess.Pop();
							// If the stack is now empty, processAgain stays false and the loop
							// ends with result false.
							if ( itemsToProcess.Count > 0 )
							{
								item = itemsToProcess.Peek();
								processAgain = true;
							}
						}
					}
					else if ( item is Project )
					{
						itemsToProcess.Pop();

						project = ( Project )item;
						// Items are pushed in enumeration order, so the last item is handled
						// first.
						foreach ( ProjectItem projectItem in project.ProjectItems )
						{
							itemsToProcess.Push( projectItem );
						}

						if ( itemsToProcess.Count > 0 )
						{
							item = itemsToProcess.Peek();
							processAgain = true;
						}
					}
					else if ( item is ProjectItem )
					{
						itemsToProcess.Pop();

						innerProjectItem = ( ProjectItem )item;

						if ( ( innerProjectItem.Kind == Constants.vsProjectItemKindPhysicalFolder ) ||
								( innerProjectItem.Kind == Constants.vsProjectItemKindVirtualFolder ) )
						{
							foreach ( ProjectItem childItem in innerProjectItem.ProjectItems )
							{
								itemsToProcess.Push( childItem );
							}
						}
						else if ( innerProjectItem.Kind == Constants.vsProjectItemKindPhysicalFile )
						{
							projectItemFilename = innerProjectItem.FileNames[ 0 ];

							if ( File.Exists( projectItemFilename ) )
							{
								// The file's path is pushed before its nested items, so those
								// nested items sit above it and are handled first.
								itemsToProcess.Push( projectItemFilename );

								foreach ( ProjectItem childItem in innerProjectItem.ProjectItems )
								{
									itemsToProcess.Push( childItem );
								}
							}
						}

						if ( itemsToProcess.Count > 0 )
						{
							item = itemsToProcess.Peek();
							processAgain = true;
						}
					}

					// The match test reads the file from disk and uses only pattern and
					// regexOptions, so it decides whether the file is opened at all.
					if ( bNewFileReached )
					{
						fIsFileRegExMatch = false;
						using ( streamReader = new StreamReader( currentFilePath ) )
						{
							fileText = streamReader.ReadToEnd();

							fIsFileRegExMatch = Regex.Match( fileText, pattern, regexOptions ).Success;
						}

						if ( fIsFileRegExMatch )
						{
							try
							{
								win = applicationObject.ItemOperations.OpenFile( currentFilePath, Constants.vsViewKindTextView );
								if ( win != null )
								{
									// Runs only after the file's window has been opened, and makes
									// result true for this new file.
									finderAndReplacer.MoveToStartInTextWindow();
								}
							}
							catch ( Exception ex )
							{
								MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
							}
							result = true;
						}
						else
						{
							itemsToProcess.Pop();
							if ( itemsToProcess.Count > 0 )
							{
								item = itemsToProcess.Peek();
								// Cleared so that a later item with the same path is treated as
								// new. If the stack is empty, the old path is kept and the loop
								// exits with false.
								currentFilePath = null;
								processAgain = true;
							}
						}
					}
					else
					{
						if ( result && !processAgain )
						{
							// The same file is still current, for example on a later FindNext. If
							// its window was closed meanwhile, it is reopened and moved to the
							// start.
							if ( !applicationObject.ItemOperations.IsFileOpen( currentFilePath, Constants.vsViewKindTextView ) )
							{
								try
								{
									win = applicationObject.ItemOperations.OpenFile( currentFilePath, Constants.vsViewKindTextView );
									if ( win != null )
									{
										finderAndReplacer.MoveToStartInTextWindow();
									}
								}
								catch ( Exception ex )
								{
									MessageBox.Show( ex.Message, "RegexFindAndReplace Error!" );
								}
							}
						}
					}
				}
				while ( processAgain || ( itemsToProcess.Count > 0 && !File.Exists( item.ToString() ) ) );
			}

			return result;
		}

		/// <summary>
		/// Pushes files so they pop in sorted order starting at the active document and wrapping
		/// around. For a, b, c, d with c active, the rotation gives c, d, a, b and the reversal
		/// gives b, a, d, c. Pushing that list leaves c on top, so the order is c, d, a, b.
		/// </summary>
		private void AddFileNamesToItemsToProcess( List<string> filenames )
		{
			filenames.Sort();

			if ( ( applicationObject.ActiveDocument != null ) &&
					filenames.Contains( applicationObject.ActiveDocument.FullName ) )
			{
				int index = filenames.IndexOf( applicationObject.ActiveDocument.FullName );

				List<string>		filenameSegment = filenames.GetRange( index, filenames.Count - index );
				filenames.RemoveRange( index, filenames.Count - index );
				filenames.InsertRange( 0, filenameSegment );
			}

			filenames.Reverse();

			foreach ( string filename in filenames )
			{
				itemsToProcess.Push( filename );
			}
		}

		private void ValidateFinderAndReplacer()
		{
			// Keeps a single finder but refreshes it whenever the pattern or options changed since
			// it was last used.
			if ( ( finderAndReplacer == null ) ||
					( finderAndReplacer.Pattern != pattern ) ||
					( finderAndReplacer.RegexOptions != regexOptions ) )
			{
				InitializeFinderAndReplacer();
			}
		}

		private void InitializeFinderAndReplacer()
		{
			if ( finderAndReplacer == null )
			{
				finderAndReplacer = new FinderAndReplacer( applicationObject );
			}

			finderAndReplacer.Pattern = pattern;
			finderAndReplacer.RegexOptions = regexOptions;
		}

		private void ValidateOutputWindowPane()
		{
			if ( outputWindowPane == null )
			{
				outputWindowPane = applicationObject.ToolWindows.OutputWindow.OutputWindowPanes.Add( "Regex Find and Replace" );
			}
		}

		private string GetRegexOptionsString()
		{
			StringBuilder optionsList = new StringBuilder();
			// Only these eight flags are reported; any others are left out of the header.
			RegexOptions[] allOptions = new RegexOptions[] { RegexOptions.IgnoreCase, RegexOptions.Multiline, RegexOptions.Singleline, RegexOptions.ExplicitCapture, RegexOptions.IgnorePatternWhitespace, RegexOptions.ECMAScript, RegexOptions.RightToLeft, RegexOptions.CultureInvariant };

			foreach ( RegexOptions option in allOptions )
			{
				// Each listed option is a single nonzero flag, so this test means the flag is set.
				if ( ( regexOptions & option ) == option )
				{
					if ( optionsList.Length > 0 )
					{
						optionsList.Append( " | " );
					}

					optionsList.Append( String.Format( "RegexOptions.{0}", option.ToString() ) );
				}
			}

			if ( optionsList.Length > 0 )
			{
				// For IgnoreCase | Multiline this builds "RegexOptions.IgnoreCase |
				// RegexOptions.Multiline", with surrounding quotes and a trailing comma and space.
				// It stays empty when no listed flag is set.
				optionsList.Insert( 0, "\"" );
				optionsList.Append( "\", " );
			}

			return optionsList.ToString();
		}
		#endregion
	}
}
