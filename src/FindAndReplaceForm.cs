/*
 * Runs a find-and-replace dialog inside the host environment, with regular expressions as the
 * search language. The constructor builds the "look in" scope list from what is open, picks the
 * editor font and sets up the help-button images. Load restores the last session from a
 * SettingsCache and FormClosed writes it back. Each action button first validates the pattern and
 * options into both finders and records the patterns in the history. It then hands off to
 * FinderAndReplacer for the current document, or to MultipleFinderAndReplacer, whose
 * ItemsToProcess stack is filled lazily and cleared whenever the scope changes. Two help menus
 * insert regex and replacement syntax at the caret, and FindCapturedSubExpressions lists the
 * pattern's capture groups so they can be inserted as backreferences and highlighted on hover.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using EnvDTE;
using EnvDTE80;

namespace RegexFindAndReplace
{
	public partial class FindAndReplaceForm : Form
	{
		/// <summary>
		/// Host environment object, used for documents, the solution and its projects, editor font
		/// properties and the output window.
		/// </summary>
		private DTE2 applicationObject;
		/// <summary>
		/// Handles "Current Document" searches and also supplies the editor's current text
		/// selection.
		/// </summary>
		private FinderAndReplacer finderAndReplacer;
		/// <summary>
		/// Handles every other scope; its ItemsToProcess stack holds documents, projects or a
		/// folder still to visit, and is cleared whenever the look-in choice changes.
		/// </summary>
		private MultipleFinderAndReplacer multipleFinderAndReplacer;
		/// <summary>
		/// Capture groups of the current regex text, in order of their opening parenthesis; rebuilt
		/// by FindCapturedSubExpressions every time a help menu opens.
		/// </summary>
		private List<CaptureInfo> captureInfoList;
		/// <summary>
		/// Maps a submenu item's text (for example "\1" or "${word}") to its capture, so hovering
		/// over the item can highlight that group in the regex box.
		/// </summary>
		private Dictionary<string, CaptureInfo> captureInfoHash;
		/// <summary>
		/// The regex box's selection saved when a help menu opens, because hover highlighting moves
		/// the selection; the Closing handler and the insert handler put it back.
		/// </summary>
		private int regexSelectionStart;
		private int regexSelectionLength;
		/// <summary>
		/// Persistent store for dialog settings and the regex and replacement history lists.
		/// </summary>
		private SettingsCache settingsCache;

		private FindAndReplaceForm()
		{
			InitializeComponent();

			captureInfoList = new List<CaptureInfo>();
			captureInfoHash = new Dictionary<string, CaptureInfo>();
			settingsCache = new SettingsCache();

			// Hovering over any top-level help item clears any capture highlight left by a
			// previous hover.
			for (int i = 0; i < regexHelpContextMenuStrip.Items.Count; i++)
			{
				regexHelpContextMenuStrip.Items[i].MouseEnter += new EventHandler(HandleHelpContextMenuStripItemMouseEnter);
			}

			for (int i = 0; i < replacementHelpContextMenuStrip.Items.Count; i++)
			{
				replacementHelpContextMenuStrip.Items[i].MouseEnter += new EventHandler(HandleHelpContextMenuStripItemMouseEnter);
			}
		}

		public FindAndReplaceForm(DTE2 applicationObject)
			: this()
		{
			this.applicationObject = applicationObject;
			this.finderAndReplacer = new FinderAndReplacer(this.applicationObject);
			this.multipleFinderAndReplacer = new MultipleFinderAndReplacer(this.applicationObject);

			// Counts open text documents, stopping once it passes one, since only "one or fewer"
			// versus "at least two" matters here.
			int count = 0;

			if (applicationObject.ActiveDocument != null && applicationObject.ActiveDocument.Object(string.Empty) is EnvDTE.TextDocument)
			{
				this.lookInComboBox.Items.Add("Current Document");
			}

			foreach (EnvDTE.Document document in applicationObject.Documents)
			{
				// Only text documents increment count, and the loop breaks on the second one; with
				// three text documents open, count ends at 2.
				if (document.Object(string.Empty) is EnvDTE.TextDocument && ++count > 1)
				{
					break;
				}
			}

			// "All Open Documents" is offered only when at least two text documents are open; with
			// one, "Current Document" already covers it.
			if (count > 0)
			{
				if (count > 1)
				{
					this.lookInComboBox.Items.Add("All Open Documents");
				}
			}

			// "Current Project" needs an open solution, and "Entire Solution" is added only when
			// it holds more than one project.
			if (applicationObject.Solution.IsOpen)
			{
				this.lookInComboBox.Items.Add("Current Project");

				if (applicationObject.Solution.Projects.Count > 1)
				{
					this.lookInComboBox.Items.Add("Entire Solution");
				}
			}

			// A non-empty selection in the editor makes "Selection" the preselected scope.
			if (this.finderAndReplacer.GetTextSelection() != null && !this.finderAndReplacer.GetTextSelection().IsEmpty)
			{
				// It goes in at index 1, after the first entry (usually "Current Document"), or at
				// index 0 when the list is still empty.
				int index = this.lookInComboBox.Items.Count > 0 ? 1 : 0;
				this.lookInComboBox.Items.Insert(index, "Selection");
				this.lookInComboBox.SelectedIndex = index;
			}
			else if (this.lookInComboBox.Items.Count > 0)
			{
				this.lookInComboBox.SelectedIndex = 0;
			}
			else
			{
				// With no scope available every search button starts disabled; Load may enable
				// them again if a saved folder or scope applies.
				this.findNextButton.Enabled = false;
				this.replaceButton.Enabled = false;
				this.replaceAllButton.Enabled = false;
				this.skipFileButton.Enabled = false;
			}

			// Uses the text editor's font family and size so patterns look as they do in code; any
			// failure reading or parsing them falls back to a generic monospace font at 8.25
			// points.
			Font font;
			try
			{
				Properties textEditorProperties = applicationObject.get_Properties("FontsAndColors", "TextEditor");
				Property fontFamily = textEditorProperties.Item("FontFamily");
				Property fontSize = textEditorProperties.Item("FontSize");

				this.replacementTextBox.Font = font = new Font(fontFamily.Value.ToString(), float.Parse(fontSize.Value.ToString()));
				this.regexComboBox.Font = this.regexTextBox.Font = this.replacementComboBox.Font = font;
			}
			catch
			{
				this.replacementTextBox.Font = font = new Font(FontFamily.GenericMonospace, 8.25f);
				this.regexComboBox.Font = this.regexTextBox.Font = this.replacementComboBox.Font = font;
			}

			// The arrow image is an embedded resource; if it is missing or cannot be loaded, the
			// help buttons show ">" as text instead.
			Stream arrowStream = null;
			try
			{
				arrowStream = this.GetType().Assembly.GetManifestResourceStream("RegexFindAndReplace.arrow.bmp");
				if (arrowStream != null)
				{
					Bitmap arrowBitmap = new Bitmap(arrowStream);
					arrowBitmap.MakeTransparent(Color.White);
					this.regexHelpButton.Image = arrowBitmap;
					this.replacementHelpButton.Image = arrowBitmap;
				}
			}
			catch
			{
				arrowStream = null;
			}
			finally
			{
				// The catch resets arrowStream to null, so a failed bitmap load also reaches this
				// fallback.
				if (arrowStream == null)
				{
					this.regexHelpButton.Text = ">";
					this.replacementHelpButton.Text = ">";
				}
			}
		}

		#region Form Event Handlers
		private void HandleFindAndReplaceFormLoad(object sender, EventArgs e)
		{
			// Setting the dialog type raises its TextChanged handler, which lays out the panels
			// for that mode before the remaining settings are restored.
			this.findAndReplaceTypeButton.Text = settingsCache.GetCachedSetting("DialogType", "Regex Find and Replace");

			// History lists are filled first, so the restored text below appears over a populated
			// drop-down.
			this.UpdateOptionsFromCache(regexComboBox, PatternType.Regex);
			this.UpdateOptionsFromCache(replacementComboBox, PatternType.Replacement);

			this.regexComboBox.Text = this.regexTextBox.Text = settingsCache.GetCachedSetting("SelectedRegex", string.Empty);
			this.replacementComboBox.Text = this.replacementTextBox.Text = settingsCache.GetCachedSetting("SelectedReplacement", string.Empty);

			string selectedLookInItem = settingsCache.GetCachedSetting("SelectedLookIn", "Current Project");
			// A saved scope is applied only when the editor selection did not already pick
			// "Selection", and only if the saved value is still offered or is an existing folder
			// in one of the file modes. For example, a saved folder path is ignored in "Regex Find
			// and Replace" mode.
			if (this.lookInComboBox.Text != "Selection" && (this.lookInComboBox.Items.Contains(selectedLookInItem)
				|| (Directory.Exists(selectedLookInItem) && this.findAndReplaceTypeButton.Text != "Regex Find and Replace")))
			{
				// Assigning the text raises the look-in handlers, which clear pending items and
				// redo the optional-control layout.
				this.lookInComboBox.Text = selectedLookInItem;

				this.findNextButton.Enabled = true;
				this.replaceButton.Enabled = true;
				this.replaceAllButton.Enabled = true;
				this.skipFileButton.Enabled = true;
			}

			this.includeSubDirectoriesCheckBox.Checked = bool.Parse(settingsCache.GetCachedSetting("IncludeSubDirectories", "true"));

			// Regex options are stored as the integer value of the RegexOptions flags and split
			// back into the eight check boxes.
			this.SetRegexOptions((RegexOptions)int.Parse(settingsCache.GetCachedSetting("RegexOptions", "0")));
			this.fileTypesComboBox.Text = settingsCache.GetCachedSetting("SelectedFileTypes", "*.*");
			this.displayFileNamesCheckBox.Checked = bool.Parse(settingsCache.GetCachedSetting("DisplayFileNamesOnly", "false"));
			this.keepFilesOpenCheckBox.Checked = bool.Parse(settingsCache.GetCachedSetting("KeepModifiedFilesOpen", "false"));

			this.matchContextBeforeNumericUpDown.Value = decimal.Parse(settingsCache.GetCachedSetting("MatchContextBeforeLineCount", "0"));
			this.matchContextAfterNumericUpDown.Value = decimal.Parse(settingsCache.GetCachedSetting("MatchContextAfterLineCount", "0"));

			// Final layout pass after every restored value is in place, since the folder or
			// non-folder scope decides which panels show.
			this.UpdateConditionallyOptionalControls();
		}

		private void HandleFindAndReplaceFormFormClosed(object sender, FormClosedEventArgs e)
		{
			settingsCache.CacheSetting("DialogType", findAndReplaceTypeButton.Text);
			// The regex is saved only while the combo box has a selected history entry and
			// non-empty text; the value stored is what is in the editable text box.
			if (this.regexComboBox.SelectedIndex != -1 && this.regexComboBox.Text != string.Empty)
			{
				settingsCache.CacheSetting("SelectedRegex", this.regexTextBox.Text);
			}
			if (this.replacementComboBox.SelectedIndex != -1 && this.replacementComboBox.Text != string.Empty)
			{
				settingsCache.CacheSetting("SelectedReplacement", this.replacementTextBox.Text);
			}
			// An empty scope is not stored, so the last real scope survives.
			if (this.lookInComboBox.Text != string.Empty)
			{
				settingsCache.CacheSetting("SelectedLookIn", this.lookInComboBox.Text);
			}
			// A disabled box holds the value forced for a non-folder scope, not the user's choice.
			if (this.includeSubDirectoriesCheckBox.Enabled)
			{
				settingsCache.CacheSetting("IncludeSubDirectories", this.includeSubDirectoriesCheckBox.Checked.ToString());
			}
			// Stores the options as the integer value of the flag set, the form SetRegexOptions
			// reads back at load.
			settingsCache.CacheSetting("RegexOptions", ((int)GetRegexOptions()).ToString());
			if (this.fileTypesComboBox.Text != string.Empty)
			{
				settingsCache.CacheSetting("SelectedFileTypes", this.fileTypesComboBox.Text);
			}
			settingsCache.CacheSetting("DisplayFileNamesOnly", this.displayFileNamesCheckBox.Checked.ToString());
			settingsCache.CacheSetting("KeepModifiedFilesOpen", this.keepFilesOpenCheckBox.Checked.ToString());

			settingsCache.CacheSetting("MatchContextBeforeLineCount", this.matchContextBeforeNumericUpDown.Value.ToString());
			settingsCache.CacheSetting("MatchContextAfterLineCount", this.matchContextAfterNumericUpDown.Value.ToString());
		}
		#endregion

		#region Adding/Updating components
		private void HandleRegexTextBoxEnter(object sender, EventArgs e)
		{
			this.regexTextBox.Select(0, this.regexTextBox.TextLength);
		}

		private void HandleRegexTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Up on the first line steps to the previous history entry; the selection change then
			// copies it into the box. Down on the last line steps to the next one, and Alt+Down
			// opens the list.
			if (e.KeyCode == Keys.Up)
			{
				if (this.regexTextBox.GetLineFromCharIndex(this.regexTextBox.SelectionStart) == 0)
				{
					if (this.regexComboBox.SelectedIndex > 0)
					{
						--this.regexComboBox.SelectedIndex;
					}
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if ((e.Modifiers & Keys.Alt) == Keys.Alt)
				{
					this.regexComboBox.DroppedDown = true;
				}
				else if (this.regexTextBox.GetLineFromCharIndex(this.regexTextBox.SelectionStart) == this.regexTextBox.Lines.Length - 1)
				{
					if (this.regexComboBox.SelectedIndex < this.regexComboBox.Items.Count - 1)
					{
						++this.regexComboBox.SelectedIndex;
					}
				}
			}
		}

		/// <summary>
		/// The combo box supplies only the history drop-down; the text box is what the user edits
		/// and what searches read, so the chosen entry is copied there and fully selected for
		/// overtyping.
		/// </summary>
		private void HandleRegexComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			this.regexTextBox.Text = this.regexComboBox.Text;
			this.regexTextBox.Focus();
			this.regexTextBox.Select(0, this.regexTextBox.TextLength);
		}

		private void HandleReplacementTextBoxEnter(object sender, EventArgs e)
		{
			this.replacementTextBox.Select(0, this.replacementTextBox.TextLength);
		}

		/// <summary>
		/// Same history navigation as the regex box, for the replacement history.
		/// </summary>
		private void HandleReplacementTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				if (this.replacementTextBox.GetLineFromCharIndex(this.replacementTextBox.SelectionStart) == 0)
				{
					if (this.replacementComboBox.SelectedIndex > 0)
					{
						--this.replacementComboBox.SelectedIndex;
					}
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if ((e.Modifiers & Keys.Alt) == Keys.Alt)
				{
					this.replacementComboBox.DroppedDown = true;
				}
				else if (this.replacementTextBox.GetLineFromCharIndex(this.replacementTextBox.SelectionStart) == this.replacementTextBox.Lines.Length - 1)
				{
					if (this.replacementComboBox.SelectedIndex < this.replacementComboBox.Items.Count - 1)
					{
						++this.replacementComboBox.SelectedIndex;
					}
				}
			}
		}

		private void HandleReplacementComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			this.replacementTextBox.Text = this.replacementComboBox.Text;
			this.replacementTextBox.Focus();
			this.replacementTextBox.Select(0, this.replacementTextBox.TextLength);
		}

		/// <summary>
		/// The combo boxes are owner-drawn with variable item height, so each history entry gets a
		/// row as tall and wide as its text, including multi-line patterns.
		/// </summary>
		private void HandleComboBoxMeasureItem(object sender, MeasureItemEventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;

			SizeF itemSizeF = e.Graphics.MeasureString(comboBox.Items[e.Index].ToString(), comboBox.Font);

			e.ItemWidth = (int)itemSizeF.Width;
			e.ItemHeight = (int)itemSizeF.Height;

			// The drop-down only ever grows to fit the widest measured item; it never shrinks
			// back.
			if (e.ItemWidth > comboBox.DropDownWidth)
			{
				comboBox.DropDownWidth = e.ItemWidth;
			}
		}

		private void HandleComboBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;

			// Only the two exact states listed are drawn highlighted; every other state
			// combination gets a white background and black text.
			if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect | DrawItemState.Selected)
				|| e.State == DrawItemState.Selected)
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), comboBox.Font, SystemBrushes.HighlightText, e.Bounds, StringFormat.GenericDefault);
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
				e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), comboBox.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
			}
		}
		#endregion

		#region Regex Help Context Menu related
		/// <summary>
		/// Opens the regex help menu with a "Captured sub-expressions" submenu added for the groups
		/// currently in the pattern.
		/// </summary>
		private void HandleRegexHelpButtonClick(object sender, EventArgs e)
		{
			// find any named captures and backreferences in the regex string

			this.regexSelectionStart = this.regexTextBox.SelectionStart;
			this.regexSelectionLength = this.regexTextBox.SelectionLength;

			// The regex box's selection was saved just above, before FindCapturedSubExpressions
			// and hover highlighting change anything.
			this.FindCapturedSubExpressions();

			// The designer defines 18 items (15 entries and 3 separators); anything after them was
			// added by an earlier opening and is removed so submenus do not pile up.
			while (this.regexHelpContextMenuStrip.Items.Count > 18)
			{
				this.regexHelpContextMenuStrip.Items.RemoveAt(18);
			}

			if (captureInfoList.Count > 0)
			{
				captureInfoHash.Clear();

				ToolStripMenuItem subExpressionsMenu = new ToolStripMenuItem("Captured sub-expressions");

				for (int i = 0; i < captureInfoList.Count; i++)
				{
					string capInfo = string.Empty;
					if (captureInfoList[i].Name != null)
					{
						// Named groups are offered as "\k<name>" backreferences, unnamed ones by
						// number, for example "\2".
						capInfo = string.Format("\\k<{0}>", captureInfoList[i].Name);
					}
					else
					{
						capInfo = string.Format("\\{0}", captureInfoList[i].Number);
					}

					subExpressionsMenu.DropDownItems.Add(capInfo);
					// Submenu items are not direct items of the context menu, so its ItemClicked
					// does not cover them; each gets its own Click routed to the same insert
					// handler, plus the hover handler.
					subExpressionsMenu.DropDownItems[subExpressionsMenu.DropDownItems.Count - 1].MouseEnter += new EventHandler(HandleHelpContextMenuStripItemMouseEnter);
					subExpressionsMenu.DropDownItems[subExpressionsMenu.DropDownItems.Count - 1].Click += new EventHandler(HandleRegexSubExpressionItemClicked);

					// The item text is the key, so hovering can find which range of the regex to
					// highlight.
					this.captureInfoHash[capInfo] = this.captureInfoList[i];
				}

				this.regexHelpContextMenuStrip.Items.Add(new ToolStripSeparator());
				this.regexHelpContextMenuStrip.Items.Add(subExpressionsMenu);
			}

			// The menu opens beside the button's top-right corner.
			this.regexHelpContextMenuStrip.Show(this, new Point(this.regexHelpButton.Right, this.regexHelpButton.Top));
		}

		private void HandleRegexSubExpressionItemClicked(object sender, EventArgs e)
		{
			// Wraps a submenu click in the event arguments the main insert handler expects.
			this.HandleRegexHelpContextMenuStripItemClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
		}

		/// <summary>
		/// Inserts the chosen construct in place of the saved selection and sets the caret where
		/// typing should continue, usually inside the inserted brackets.
		/// </summary>
		private void HandleRegexHelpContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			int newCaretPosition = this.regexSelectionStart;

			#region Define balancing groups strings
			// Template for a balancing-group match of nested delimiters; <Start> and <End> are
			// placeholders replaced below, and the group names <Depth> and <-Depth> do not contain
			// them, so they survive the replacement.
			string balancingGroupsOneline = @"<Start>(?>[^<Start><End>]+|<Start>(?<Depth>)|<End>(?<-Depth>))*(?(Depth)(?!))<End>";

			// The same template spread over lines, used only when whitespace in the pattern is
			// ignored, since otherwise its spaces and line breaks would have to match literally.
			string balancingGroupsMultiline = @"<Start>
  (?>
    [^<Start><End>]+
  |
    <Start>(?<Depth>)
  |
    <End>(?<-Depth>)
  )*
  (?(Depth)(?!))
<End>";

			// Removes any blue hover highlight, then restores the user's saved selection so
			// SelectedText replaces exactly what was selected before the menu opened.
			this.regexTextBox.SelectionStart = 0;
			this.regexTextBox.SelectionLength = this.regexTextBox.Text.Length;
			this.regexTextBox.SelectionColor = Color.Black;
			this.regexTextBox.SelectionStart = this.regexSelectionStart;
			this.regexTextBox.SelectionLength = this.regexSelectionLength;
			#endregion

			#region Implement menu item choice
			if (e.ClickedItem == this.anySingleCharacterToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = ".";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.zeroOrMoreToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "*";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.oneOrMoreToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "+";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.alternationToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "|";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.characterClassToolStripMenuItem)
			{
				// The caret goes between the brackets; with a saved start of 5 it lands at 6.
				this.regexTextBox.SelectedText = "[]";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.negatedCharacterClassToolStripMenuItem)
			{
				// Caret after "[^", ready for the excluded characters: start 5 gives 7.
				this.regexTextBox.SelectedText = "[^]";
				newCaretPosition += 2;
			}
			else if (e.ClickedItem == this.beginningOfLineToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "^";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.endOfLineToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "$";
				++newCaretPosition;
			}
			else if (e.ClickedItem == this.wordBoundryToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "\\b";
				newCaretPosition += 2;
			}
			else if (e.ClickedItem == this.positiveLookaheadToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?=)";
				newCaretPosition += 3;
			}
			else if (e.ClickedItem == this.negativeLookaheadToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?!)";
				newCaretPosition += 3;
			}
			else if (e.ClickedItem == this.positiveLookbehindToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?<=)";
				newCaretPosition += 4;
			}
			else if (e.ClickedItem == this.negativeLookbehindToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?<!)";
				newCaretPosition += 4;
			}
			else if (e.ClickedItem == this.nameNamedCaptureToolStripMenuItem)
			{
				// The offset 8 leaves the caret just before the closing parenthesis of
				// "(?<Name>)", which is 9 characters long.
				this.regexTextBox.SelectedText = "(?<Name>)";
				newCaretPosition += 8;
			}
			else if (e.ClickedItem == this.groupingOnlyParenthesesToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?:)";
				newCaretPosition += 3;
			}
			else if (e.ClickedItem == this.atomicGroupingToolStripMenuItem)
			{
				this.regexTextBox.SelectedText = "(?>)";
				newCaretPosition += 3;
			}
			else if (e.ClickedItem == this.nestedBracesToolStripMenuItem)
			{
				string nestedBraces = string.Empty;

				// With braces the one-line result is
				// "{(?>[^{}]+|{(?<Depth>)|}(?<-Depth>))*(?(Depth)(?!))}", and the caret is placed
				// after the whole construct.
				if (this.ignoreWhitespaceCheckBox.Checked)
				{
					nestedBraces = balancingGroupsMultiline.Replace("<Start>", "{").Replace("<End>", "}");
				}
				else
				{
					nestedBraces = balancingGroupsOneline.Replace("<Start>", "{").Replace("<End>", "}");
				}

				this.regexTextBox.SelectedText = nestedBraces;
				newCaretPosition += nestedBraces.Length;
			}
			else if (e.ClickedItem == this.nestedParenthesesToolStripMenuItem)
			{
				string nestedParentheses = string.Empty;
				if (this.ignoreWhitespaceCheckBox.Checked)
				{
					// Parentheses are escaped as "\(" and "\)" so they match literally instead of
					// opening groups.
					nestedParentheses = balancingGroupsMultiline.Replace("<Start>", @"\(").Replace("<End>", @"\)");
				}
				else
				{
					nestedParentheses = balancingGroupsOneline.Replace("<Start>", @"\(").Replace("<End>", @"\)");
				}

				this.regexTextBox.SelectedText = nestedParentheses;
				newCaretPosition += nestedParentheses.Length;
			}
			else
			{
				// Remaining case is a captured sub-expression item, whose text is itself the
				// backreference to insert, for example "\k<word>".
				this.regexTextBox.SelectedText = e.ClickedItem.Text;
				newCaretPosition += e.ClickedItem.Text.Length;
			}
			#endregion

			// Focus comes back first so the caret placement below shows in the box.
			this.regexTextBox.Focus();
			// The stored start and length are updated too, so a later Closing handler restores the
			// bare caret to the new place.
			this.regexSelectionStart = this.regexTextBox.SelectionStart = newCaretPosition;
			this.regexSelectionLength = 0;
		}
		#endregion

		#region Replacement Help Context Menu related
		/// <summary>
		/// Builds the replacement help menu from the same capture scan; the regex box's selection
		/// is saved because hover highlighting happens in the regex box.
		/// </summary>
		private void HandleReplacementHelpButtonClick(object sender, EventArgs e)
		{
			// find any named captures and backreferences in the regex string

			this.regexSelectionStart = this.regexTextBox.SelectionStart;
			this.regexSelectionLength = this.regexTextBox.SelectionLength;

			this.FindCapturedSubExpressions();

			// The designer defines three items; earlier additions are removed before new ones are
			// appended.
			while (this.replacementHelpContextMenuStrip.Items.Count > 3)
			{
				this.replacementHelpContextMenuStrip.Items.RemoveAt(3);
			}

			if (captureInfoList.Count > 0)
			{
				captureInfoHash.Clear();

				ToolStripMenuItem subExpressionsMenu = new ToolStripMenuItem("Captured sub-expressions");

				for (int i = 0; i < captureInfoList.Count; i++)
				{
					string capInfo = string.Empty;
					if (captureInfoList[i].Name != null)
					{
						// The doubled braces are format escapes, so a group named word becomes
						// "${word}"; unnamed groups become "$1", "$2" and so on.
						capInfo = string.Format("${{{0}}}", captureInfoList[i].Name);
					}
					else
					{
						capInfo = string.Format("${0}", captureInfoList[i].Number);
					}

					subExpressionsMenu.DropDownItems.Add(capInfo);
					subExpressionsMenu.DropDownItems[subExpressionsMenu.DropDownItems.Count - 1].MouseEnter += new EventHandler(HandleHelpContextMenuStripItemMouseEnter);
					subExpressionsMenu.DropDownItems[subExpressionsMenu.DropDownItems.Count - 1].Click += new EventHandler(HandleReplacementSubExpressionItemClicked);

					this.captureInfoHash[capInfo] = this.captureInfoList[i];
				}

				this.replacementHelpContextMenuStrip.Items.Add(new ToolStripSeparator());
				this.replacementHelpContextMenuStrip.Items.Add(subExpressionsMenu);
			}

			this.replacementHelpContextMenuStrip.Show(this, new Point(this.replacementHelpButton.Right, this.replacementHelpButton.Top));
		}

		private void HandleReplacementSubExpressionItemClicked(object sender, EventArgs e)
		{
			this.HandleReplacementHelpContextMenuStripItemClicked(sender, new ToolStripItemClickedEventArgs((ToolStripItem)sender));
		}

		/// <summary>
		/// Inserts at the replacement box's own selection, then clears any capture highlight left
		/// in the regex box.
		/// </summary>
		private void HandleReplacementHelpContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The replacement box keeps its selection while the menu is open, so its current start
			// is the insert point.
			int newCaretPosition = this.replacementTextBox.SelectionStart;

			#region Implement menu item choice
			if (e.ClickedItem == this.matchedTextToolStripMenuItem)
			{
				this.replacementTextBox.SelectedText = "$&";
				newCaretPosition += 2;
			}
			else if (e.ClickedItem == this.textBeforeMatchToolStripMenuItem)
			{
				this.replacementTextBox.SelectedText = "$`";
				newCaretPosition += 2;
			}
			else if (e.ClickedItem == this.textAfterMatchToolStripMenuItem)
			{
				this.replacementTextBox.SelectedText = "$'";
				newCaretPosition += 2;
			}
			else
			{
				this.replacementTextBox.SelectedText = e.ClickedItem.Text;
				newCaretPosition += e.ClickedItem.Text.Length;
			}
			#endregion

			this.replacementTextBox.Focus();
			this.replacementTextBox.SelectionStart = newCaretPosition;

			this.regexTextBox.SelectionStart = 0;
			this.regexTextBox.SelectionLength = this.regexTextBox.Text.Length;
			this.regexTextBox.SelectionColor = Color.Black;
		}
		#endregion

		#region Regex and Replacment Help Context Menus Utility Methods
		/// <summary>
		/// Scans the regex text for capturing groups and records their range, name and number in
		/// captureInfoList.
		/// </summary>
		private void FindCapturedSubExpressions()
		{
			// look for unescaped left parenthesis '('; one followed by '?' captures nothing (a
			// lookaround, an atomic group, "(?:" and the like) unless a group name follows

			Regex findAllCaptures = new Regex(@"^\((?!\?(?![<']\w))(\?<(?<Name>\w+)>)?(?>[^()]+|\((?<Depth>)|\)(?<-Depth>))*(?(Depth)(?!))\)");
			// Unnamed groups are numbered from 1 in order of their opening parenthesis; named
			// groups get no number.
			int capturedSubExpressionCount = 1;

			// Clears any capture submenu from the replacement menu, which is rebuilt after this
			// scan.
			while (this.replacementHelpContextMenuStrip.Items.Count > 3)
			{
				this.replacementHelpContextMenuStrip.Items.RemoveAt(3);
			}

			captureInfoList.Clear();

			for (int i = 0; i < this.regexTextBox.Text.Length; i++)
			{
				// Counts the backslashes directly before position i; an odd count means the
				// character at i is escaped. For "\\(" the count is 2, so the parenthesis still
				// opens a group.
				int escapeCount = 0;
				for (int j = i - 1; j >= 0; --j)
				{
					if (this.regexTextBox.Text[j] == '\\')
					{
						++escapeCount;
					}
					else
					{
						break;
					}
				}

				if ((escapeCount & 1) == 1)
				{
					continue;
				}

				// The pattern is anchored with ^, so it only tests for a balanced group starting
				// exactly at i; the match spans the whole group, parentheses included.
				Match theMatch = findAllCaptures.Match(this.regexTextBox.Text.Substring(i));

				if (theMatch.Success)
				{
					// A named group is recorded with number -1.
					if (theMatch.Groups["Name"].Value != string.Empty)
					{
						captureInfoList.Add(new CaptureInfo(i, theMatch.Length, theMatch.Groups["Name"].Value, -1));
					}
					else if (!this.explicitCaptureCheckBox.Checked)
					{
						// Under ExplicitCapture unnamed parentheses do not capture, so they are
						// skipped and do not use a number. For "(a)(?<x>b)(c)" the list holds #1
						// at 0 with length 3, x at 3, and #2 at 10.
						captureInfoList.Add(new CaptureInfo(i, theMatch.Length, null, capturedSubExpressionCount++));
					}
				}
			}
		}

		/// <summary>
		/// Clears previous coloring, then, if the hovered item is a capture entry, selects that
		/// group's range in the regex box and colors it blue.
		/// </summary>
		private void HandleHelpContextMenuStripItemMouseEnter(object sender, EventArgs e)
		{
			this.regexTextBox.SelectionStart = 0;
			this.regexTextBox.SelectionLength = this.regexTextBox.Text.Length;
			this.regexTextBox.SelectionColor = Color.Black;

			if (this.captureInfoHash.ContainsKey((sender as ToolStripItem).Text))
			{
				CaptureInfo captureInfo = this.captureInfoHash[(sender as ToolStripItem).Text];

				this.regexTextBox.SelectionStart = captureInfo.Start;
				this.regexTextBox.SelectionLength = captureInfo.Length;
				this.regexTextBox.SelectionColor = Color.Blue;
			}
		}

		/// <summary>
		/// Runs for both help menus: clears the highlight and puts back the selection saved when
		/// the menu opened.
		/// </summary>
		private void HelpContextMenuStripClosing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			this.regexTextBox.SelectionStart = 0;
			this.regexTextBox.SelectionLength = this.regexTextBox.Text.Length;
			this.regexTextBox.SelectionColor = Color.Black;

			this.regexTextBox.SelectionStart = this.regexSelectionStart;
			this.regexTextBox.SelectionLength = this.regexSelectionLength;
		}
		#endregion

		#region Standard Find/Replace and Find/Replace in file controls
		private void HandleFindAndReplaceTypeMenuItemClick(object sender, EventArgs e)
		{
			// Changing the button text raises TextChanged, which re-lays out the form for the
			// chosen mode.
			this.findAndReplaceTypeButton.Text = ((ToolStripMenuItem)sender).Text;
		}

		private void HandleFindAndReplaceTypeButtonTextChanged(object sender, EventArgs e)
		{
			this.UpdateControlPositions();
		}

		/// <summary>
		/// Arranges the form for the mode named on the type button, stacking visible panels by
		/// setting each Top to the previous Bottom and then shrinking the client height to the last
		/// one.
		/// </summary>
		private void UpdateControlPositions()
		{
			if (findAndReplaceTypeButton.Text == "Regex Find and Replace")
			{
				// In single-document mode no folder is browsed, so the look-in box is widened to
				// span the browse button's area.
				this.lookInComboBox.Width = this.lookInBrowseButton.Right - this.lookInComboBox.Left;

				this.includeSubDirectoriesPanel.Visible = false;
				this.standardButtonsPanel.Visible = true;
				this.skipFileButton.Visible = true;

				this.fileTypesPanel.Visible = false;
				this.resultOptionsPanel.Visible = false;
				this.findAllButtonPanel.Visible = false;

				this.regexOptionsPanel.Top = this.lookInComboBox.Bottom;
				this.standardButtonsPanel.Top = regexOptionsPanel.Bottom;

				this.ClientSize = new Size(this.ClientSize.Width, this.standardButtonsPanel.Bottom);
			}
			else if (findAndReplaceTypeButton.Text == "Regex Find in Files")
			{
				// In the file modes the look-in box is narrowed to the regex box's width, leaving
				// room for the browse button.
				this.lookInComboBox.Width = this.regexComboBox.Width;

				this.includeSubDirectoriesPanel.Visible = true;
				this.standardButtonsPanel.Visible = false;
				this.skipFileButton.Visible = false;

				this.fileTypesPanel.Visible = true;
				this.resultOptionsPanel.Visible = true;
				this.findAllButtonPanel.Visible = true;

				this.includeSubDirectoriesPanel.Top = this.lookInComboBox.Bottom;
				this.regexOptionsPanel.Top = this.includeSubDirectoriesPanel.Bottom;
				this.findAllButtonPanel.Top = this.resultOptionsPanel.Bottom;

				this.ClientSize = new Size(this.ClientSize.Width, this.findAllButtonPanel.Bottom);

				// The file modes depend on whether the scope is a folder, so the finer layout is
				// done there.
				this.UpdateConditionallyOptionalControls();
			}
			else /* regex replace in files */
			{
				this.lookInComboBox.Width = this.regexComboBox.Width;

				this.includeSubDirectoriesPanel.Visible = true;
				this.standardButtonsPanel.Visible = true;
				this.skipFileButton.Visible = true;

				this.fileTypesPanel.Visible = true;
				this.resultOptionsPanel.Visible = true;
				this.findAllButtonPanel.Visible = false;

				this.includeSubDirectoriesPanel.Top = this.lookInComboBox.Bottom;
				this.regexOptionsPanel.Top = this.includeSubDirectoriesPanel.Bottom;
				this.standardButtonsPanel.Top = this.resultOptionsPanel.Bottom;

				this.ClientSize = new Size(this.ClientSize.Width, this.standardButtonsPanel.Bottom);

				this.UpdateConditionallyOptionalControls();
			}
		}

		/// <summary>
		/// Lets the user pick a folder as the scope, starting from the current folder text, then
		/// the solution's folder, then the active document's folder.
		/// </summary>
		private void HandleLookInBrowseButtonClick(object sender, EventArgs e)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			if (Directory.Exists(this.lookInComboBox.Text))
			{
				folderDialog.SelectedPath = this.lookInComboBox.Text;
			}
			else if (this.applicationObject.Solution.FullName != string.Empty)
			{
				folderDialog.SelectedPath = Path.GetDirectoryName(this.applicationObject.Solution.FullName);
			}
			else
			{
				Document activeDocument;

				if ((activeDocument = this.applicationObject.ActiveDocument) != null)
				{
					folderDialog.SelectedPath = Path.GetDirectoryName(activeDocument.FullName);
				}
			}

			folderDialog.Description = "Choose a directory to search.";

			// A picked folder becomes the scope text and the optional controls are updated for
			// folder mode.
			if (folderDialog.ShowDialog() == DialogResult.OK)
			{
				this.lookInComboBox.Text = folderDialog.SelectedPath;
				this.UpdateConditionallyOptionalControls();
			}
		}

		private void HandleFindNextButtonClick(object sender, EventArgs e)
		{
			// Validation also pushes the pattern and options into both finders, so nothing runs on
			// stale settings.
			if (this.ValidateRegexAndOptions())
			{
				try
				{
					this.CachePatterns();

					// The current document is searched directly; every other scope goes through
					// the item stack.
					if (this.lookInComboBox.Text == "Current Document")
					{
						finderAndReplacer.FindNext();
					}
					else
					{
						// Fills the stack only when it is empty, so repeated Find Next continues
						// through the remaining documents or projects.
						this.UpdateItemsToProcess();

						// File types and sub-directory choice apply only in the file modes.
						if (this.findAndReplaceTypeButton.Text != "Regex Find and Replace")
						{
							multipleFinderAndReplacer.FileTypes = this.fileTypesComboBox.Text;
							multipleFinderAndReplacer.IncludeSubDirectories = this.includeSubDirectoriesCheckBox.Checked;
						}

						multipleFinderAndReplacer.FindNext();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "RegexFindAndReplace Error!");
				}
				finally
				{
					// Refreshes the regex history so the pattern just used is listed.
					UpdateOptionsFromCache(this.regexComboBox, PatternType.Regex);
				}
			}
		}

		private void HandleFindAllButtonClick(object sender, EventArgs e)
		{
			if (this.ValidateRegexAndOptions())
			{
				try
				{
					this.CachePatterns();

					// Find All reads all result options fresh each time rather than relying on
					// earlier settings.
					multipleFinderAndReplacer.FileTypes = this.fileTypesComboBox.Text;
					multipleFinderAndReplacer.DisplayOnlyFileNames = this.displayFileNamesCheckBox.Checked;
					multipleFinderAndReplacer.IncludeSubDirectories = includeSubDirectoriesCheckBox.Checked;
					multipleFinderAndReplacer.MatchContextBeforeLineCount = (int)this.matchContextBeforeNumericUpDown.Value;
					multipleFinderAndReplacer.MatchContextAfterLineCount = (int)this.matchContextAfterNumericUpDown.Value;

					// Stop clears this flag; it is set before each run.
					multipleFinderAndReplacer.ContinueProcessing = true;

					this.stopButton.Visible = this.stopButton.Enabled = true;
					// Every top-level control except Stop is disabled while FindAll runs, then all
					// are enabled again. This keeps the form from being used mid-run. If FindAll
					// throws, the finally block still re-enables them.
					foreach (Control control in this.Controls)
					{
						if (control != this.stopButton)
						{
							control.Enabled = false;
						}
					}

					multipleFinderAndReplacer.FindAll(this.GetProcessAllScope());

					// Results go to the host's output window, which is shown after a run that did
					// not throw.
					this.applicationObject.DTE.Windows.Item(EnvDTE.Constants.vsWindowKindOutput).Visible = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "RegexFindAndReplace Error!");
				}
				finally
				{
					foreach (Control control in this.Controls)
					{
						control.Enabled = true;
					}
					this.stopButton.Visible = this.stopButton.Enabled = false;

					UpdateOptionsFromCache(this.regexComboBox, PatternType.Regex);
				}
			}
		}

		private void HandleReplaceButtonClick(object sender, EventArgs e)
		{
			if (this.ValidateRegexAndOptions())
			{
				try
				{
					this.CachePatterns();

					// Replace follows the same split as Find Next: current document directly,
					// other scopes through the item stack.
					if (this.lookInComboBox.Text == "Current Document")
					{
						finderAndReplacer.ReplaceNext(this.replacementTextBox.Text);
					}
					else
					{
						this.UpdateItemsToProcess();
						multipleFinderAndReplacer.ReplaceNext(this.replacementTextBox.Text);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "RegexFindAndReplace Error!");
				}
				finally
				{
					// Only the replacement history is refreshed here, though both patterns were
					// cached.
					UpdateOptionsFromCache(this.replacementComboBox, PatternType.Replacement);
				}
			}
		}

		private void HandleReplaceAllButtonClick(object sender, EventArgs e)
		{
			if (this.ValidateRegexAndOptions())
			{
				try
				{
					this.CachePatterns();

					multipleFinderAndReplacer.FileTypes = this.fileTypesComboBox.Text;
					multipleFinderAndReplacer.DisplayOnlyFileNames = this.displayFileNamesCheckBox.Checked;
					multipleFinderAndReplacer.IncludeSubDirectories = includeSubDirectoriesCheckBox.Checked;
					multipleFinderAndReplacer.MatchContextBeforeLineCount = (int)this.matchContextBeforeNumericUpDown.Value;
					multipleFinderAndReplacer.MatchContextAfterLineCount = (int)this.matchContextAfterNumericUpDown.Value;
					// Keeping modified files open matters only for Replace All, so it is set here
					// and not for Find All.
					multipleFinderAndReplacer.KeepModifedFilesOpen = this.keepFilesOpenCheckBox.Checked;

					multipleFinderAndReplacer.ContinueProcessing = true;

					this.stopButton.Visible = this.stopButton.Enabled = true;
					// Same lock-out as Find All: every top-level control except Stop is disabled
					// for the run.
					foreach (Control control in this.Controls)
					{
						if (control != this.stopButton)
						{
							control.Enabled = false;
						}
					}
					// The last argument is true only in "Regex Replace in Files" mode.
					multipleFinderAndReplacer.ReplaceAll(this.GetProcessAllScope(), this.replacementTextBox.Text, this.findAndReplaceTypeButton.Text == "Regex Replace in Files");

					this.applicationObject.DTE.Windows.Item(EnvDTE.Constants.vsWindowKindOutput).Visible = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "RegexFindAndReplace Error!");
				}
				finally
				{
					// Runs even after an exception, so the form never stays locked.
					foreach (Control control in this.Controls)
					{
						control.Enabled = true;
					}
					this.stopButton.Visible = this.stopButton.Enabled = false;

					UpdateOptionsFromCache(this.replacementComboBox, PatternType.Replacement);
				}
			}
		}

		/// <summary>
		/// Turns the look-in choice into the scope object for Find All and Replace All; depending
		/// on the choice it is a file path, a text selection, a marker string, a Project or a
		/// folder path.
		/// </summary>
		private object GetProcessAllScope()
		{
			// Stays an empty string when a typed folder does not exist, after the message is
			// shown.
			object scope = string.Empty;

			switch (this.lookInComboBox.Text)
			{
				case "Current Document":
					scope = this.applicationObject.ActiveDocument.FullName;
					break;

				case "Selection":
					scope = this.finderAndReplacer.GetTextSelection();
					break;

				case "All Open Documents":
					scope = "All Open Documents";
					break;

				case "Current Project":
					// The active project is the first element of ActiveSolutionProjects.
					scope = (Project)((Array)this.applicationObject.ActiveSolutionProjects).GetValue(0);
					break;

				case "Entire Solution":
					scope = "Entire Solution";
					break;

				default:
					if (Directory.Exists(this.lookInComboBox.Text))
					{
						scope = this.lookInComboBox.Text;
					}
					else
					{
						finderAndReplacer.ShowMessage(string.Format("The specified directory does not exist: {0}", this.lookInComboBox.Text), true);
					}
					break;
			}

			return scope;
		}

		/// <summary>
		/// Asks a running Find All or Replace All to stop by clearing the flag they were started
		/// with.
		/// </summary>
		private void HandleStopButtonClick(object sender, EventArgs e)
		{
			multipleFinderAndReplacer.ContinueProcessing = false;
		}

		/// <summary>
		/// Drops the document or project on top of the stack and moves on to the next match; with
		/// an empty stack it refills it first.
		/// </summary>
		private void HandleSkipFileButtonClick(object sender, EventArgs e)
		{
			if (this.multipleFinderAndReplacer.ItemsToProcess.Count > 0)
			{
				this.multipleFinderAndReplacer.ItemsToProcess.Pop();
			}
			else
			{
				UpdateItemsToProcess();
			}

			multipleFinderAndReplacer.FindNext();
		}

		/// <summary>
		/// Copies the current pattern and options into both finders; any exception while assigning
		/// them makes this return false and the caller does nothing.
		/// </summary>
		private bool ValidateRegexAndOptions()
		{
			bool valid = true;

			try
			{
				finderAndReplacer.Pattern = this.regexTextBox.Text;
				finderAndReplacer.RegexOptions = this.GetRegexOptions();

				multipleFinderAndReplacer.Pattern = this.regexTextBox.Text;
				multipleFinderAndReplacer.RegexOptions = this.GetRegexOptions();
			}
			catch
			{
				valid = false;
			}

			return valid;
		}

		/// <summary>
		/// Adds a new regex and replacement to the history, or moves an existing one to the top, so
		/// the history stays ordered by latest use.
		/// </summary>
		private void CachePatterns()
		{
			bool isPatternCached = this.settingsCache.IsPatternCached(PatternType.Regex, this.regexTextBox.Text);

			if (!isPatternCached)
			{
				this.settingsCache.AddPattern(this.regexTextBox.Text, PatternType.Regex);
			}
			else
			{
				this.settingsCache.MovePatternToTop(this.regexTextBox.Text, PatternType.Regex);
			}

			// The replacement is cached on every search, even a pure Find, including an empty
			// replacement.
			isPatternCached = this.settingsCache.IsPatternCached(PatternType.Replacement, this.replacementTextBox.Text);

			if (!isPatternCached)
			{
				this.settingsCache.AddPattern(this.replacementTextBox.Text, PatternType.Replacement);
			}
			else
			{
				this.settingsCache.MovePatternToTop(this.replacementTextBox.Text, PatternType.Replacement);
			}
		}

		/// <summary>
		/// Builds the stack of items for step-by-step searching, only when it is empty, so a search
		/// in progress keeps its place.
		/// </summary>
		private void UpdateItemsToProcess()
		{
			if (multipleFinderAndReplacer.ItemsToProcess.Count == 0)
			{
				List<string> items = new List<string>();
				try
				{
					switch (this.lookInComboBox.Text)
					{
						case "All Open Documents":
							foreach (Document document in applicationObject.Documents)
							{
								if (document.Object(string.Empty) is EnvDTE.TextDocument)
								{
									items.Add(document.FullName);
								}
							}

							// Documents are sorted by path, then rotated so the active document
							// comes first.
							items.Sort();

							if (items.Contains(this.applicationObject.ActiveDocument.FullName))
							{
								int activeDocumentIndex = items.IndexOf(this.applicationObject.ActiveDocument.FullName);
								List<string> range = items.GetRange(activeDocumentIndex, items.Count - activeDocumentIndex);
								items.RemoveRange(activeDocumentIndex, items.Count - activeDocumentIndex);
								items.InsertRange(0, range);
							}

							// Reversed before pushing so the first item comes off the stack first.
							// With sorted a,b,c,d and active c: rotation gives c,d,a,b, reversal
							// gives b,a,d,c, and pops yield c, d, a, b.
							items.Reverse();

							foreach (string item in items)
							{
								multipleFinderAndReplacer.ItemsToProcess.Push(item);
							}
							break;

						case "Current Project":
							// Only the first active project is pushed; the project itself is the
							// item.
							EnvDTE.Project project = (EnvDTE.Project)((Array)this.applicationObject.ActiveSolutionProjects).GetValue(0);

							multipleFinderAndReplacer.ItemsToProcess.Push(project);
							break;

						case "Entire Solution":
							List<EnvDTE.Project> projects = new List<EnvDTE.Project>();

							foreach (EnvDTE.Project enumProject in this.applicationObject.Solution.Projects)
							{
								projects.Add(enumProject);
							}

							// Projects get the same sort, rotation and reversal as documents, so
							// the active project is searched first.
							projects.Sort(new ProjectComparer());

							EnvDTE.Project activeProject = null;

							// With no active project the sorted order is used as is.
							if (((Array)this.applicationObject.ActiveSolutionProjects).Length > 0)
							{
								activeProject = (EnvDTE.Project)((Array)this.applicationObject.ActiveSolutionProjects).GetValue(0);

								if (activeProject != null && projects.Contains(activeProject))
								{
									int activeProjectIndex = projects.IndexOf(activeProject);
									List<EnvDTE.Project> range = projects.GetRange(activeProjectIndex, projects.Count - activeProjectIndex);
									projects.RemoveRange(activeProjectIndex, projects.Count - activeProjectIndex);
									projects.InsertRange(0, range);
								}
							}

							projects.Reverse();

							foreach (EnvDTE.Project enumProject in projects)
							{
								multipleFinderAndReplacer.ItemsToProcess.Push(enumProject);
							}
							break;

						// A typed or browsed folder is pushed only if it exists; otherwise the
						// stack stays empty.
						default:
							if (Directory.Exists(this.lookInComboBox.Text))
							{
								multipleFinderAndReplacer.ItemsToProcess.Push(this.lookInComboBox.Text);
							}
							break;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error!");
				}
			}
		}

		/// <summary>
		/// Builds the options from the eight check boxes, one flag per box.
		/// </summary>
		private RegexOptions GetRegexOptions()
		{
			RegexOptions options = RegexOptions.None;

			if (this.ignoreCaseCheckBox.Checked)
			{
				options |= RegexOptions.IgnoreCase;
			}

			if (this.multilineCheckBox.Checked)
			{
				options |= RegexOptions.Multiline;
			}

			if (this.singlelineCheckBox.Checked)
			{
				options |= RegexOptions.Singleline;
			}

			if (this.explicitCaptureCheckBox.Checked)
			{
				options |= RegexOptions.ExplicitCapture;
			}

			if (this.ignoreWhitespaceCheckBox.Checked)
			{
				options |= RegexOptions.IgnorePatternWhitespace;
			}

			if (this.ecmaScriptCheckBox.Checked)
			{
				options |= RegexOptions.ECMAScript;
			}

			if (this.rightToLeftCheckBox.Checked)
			{
				options |= RegexOptions.RightToLeft;
			}

			if (this.cultureInvariantCheckBox.Checked)
			{
				options |= RegexOptions.CultureInvariant;
			}

			return options;
		}

		/// <summary>
		/// Inverse of GetRegexOptions: each box is checked when its flag is set, and flags with no
		/// box are ignored.
		/// </summary>
		private void SetRegexOptions(RegexOptions regexOptions)
		{
			this.ignoreCaseCheckBox.Checked = (regexOptions & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase;
			this.multilineCheckBox.Checked = (regexOptions & RegexOptions.Multiline) == RegexOptions.Multiline;
			this.singlelineCheckBox.Checked = (regexOptions & RegexOptions.Singleline) == RegexOptions.Singleline;
			this.explicitCaptureCheckBox.Checked = (regexOptions & RegexOptions.ExplicitCapture) == RegexOptions.ExplicitCapture;
			this.ignoreWhitespaceCheckBox.Checked = (regexOptions & RegexOptions.IgnorePatternWhitespace) == RegexOptions.IgnorePatternWhitespace;
			this.ecmaScriptCheckBox.Checked = (regexOptions & RegexOptions.ECMAScript) == RegexOptions.ECMAScript;
			this.rightToLeftCheckBox.Checked = (regexOptions & RegexOptions.RightToLeft) == RegexOptions.RightToLeft;
			this.cultureInvariantCheckBox.Checked = (regexOptions & RegexOptions.CultureInvariant) == RegexOptions.CultureInvariant;
		}

		/// <summary>
		/// Refills a history combo box from the cache, in reverse, so the last cached entry becomes
		/// item 0.
		/// </summary>
		private void UpdateOptionsFromCache(ComboBox comboBox, PatternType patternType)
		{
			List<string> cachedPatterns = this.settingsCache.GetCachedPatterns(patternType);

			comboBox.Items.Clear();

			for (int i = cachedPatterns.Count - 1; i >= 0; i--)
			{
				comboBox.Items.Add(cachedPatterns[i]);
			}
		}

		private void HandleLookInComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// A selection scope allows only Replace All, so the stepwise and Find All buttons are
			// disabled.
			if (this.lookInComboBox.Text == "Selection")
			{
				this.findNextButton.Enabled = false;
				this.replaceButton.Enabled = false;
				this.findAllButton.Enabled = false;
			}
			else
			{
				this.findNextButton.Enabled = true;
				this.replaceButton.Enabled = true;
				this.findAllButton.Enabled = true;
			}

			this.UpdateConditionallyOptionalControls();
			// Items gathered for the old scope are dropped so the next search rebuilds the stack.
			this.multipleFinderAndReplacer.ItemsToProcess.Clear();
		}

		private void HandleLookInComboBoxTextChanged(object sender, EventArgs e)
		{
			// Typing a folder path changes the scope too, so pending items are dropped here as
			// well.
			this.multipleFinderAndReplacer.ItemsToProcess.Clear();
			this.UpdateConditionallyOptionalControls();
		}

		/// <summary>
		/// Shows, hides and enables options that depend on whether the scope is a folder, then
		/// re-stacks the panels and resizes the form.
		/// </summary>
		private void UpdateConditionallyOptionalControls()
		{
			if (this.findAndReplaceTypeButton.Text != "Regex Find and Replace")
			{
				// File type filtering only makes sense when searching a folder.
				if (Directory.Exists(this.lookInComboBox.Text))
				{
					this.fileTypesComboBox.Enabled = true;
					this.fileTypesPanel.Visible = true;
					// Restores the user's saved sub-directory choice when a folder is the scope
					// again, that is while the box still holds the forced value.
					if (!this.includeSubDirectoriesCheckBox.Enabled)
					{
						this.includeSubDirectoriesCheckBox.Checked = bool.Parse(settingsCache.GetCachedSetting("IncludeSubDirectories", "true"));
					}
					this.includeSubDirectoriesCheckBox.Enabled = true;

					this.regexOptionsPanel.Top = this.includeSubDirectoriesPanel.Bottom;
					this.fileTypesPanel.Top = this.regexOptionsPanel.Bottom;
					this.resultOptionsPanel.Top = this.fileTypesPanel.Bottom;
					this.standardButtonsPanel.Top = this.resultOptionsPanel.Bottom;
				}
				else
				{
					this.fileTypesComboBox.Enabled = false;
					this.fileTypesPanel.Visible = false;
					// The user's choice is saved before the box is forced on and disabled for
					// non-folder scopes, so switching back to a folder restores it. Before the dialog
					// has loaded, the box holds the designer's value, and once disabled, the forced
					// one; neither is saved.
					if (this.IsHandleCreated && this.includeSubDirectoriesCheckBox.Enabled)
					{
						this.settingsCache.CacheSetting("IncludeSubDirectories", this.includeSubDirectoriesCheckBox.Checked.ToString());
					}
					// Scopes other than a folder always include sub-directories.
					this.includeSubDirectoriesCheckBox.Checked = true;
					this.includeSubDirectoriesCheckBox.Enabled = false;

					this.regexOptionsPanel.Top = this.lookInComboBox.Bottom;
					this.resultOptionsPanel.Top = this.regexOptionsPanel.Bottom;
					this.standardButtonsPanel.Top = this.resultOptionsPanel.Bottom;
				}

				// Find in Files never modifies files, so keep-open is disabled and the form ends
				// at the Find All button.
				if (findAndReplaceTypeButton.Text == "Regex Find in Files")
				{
					this.keepFilesOpenCheckBox.Enabled = false;

					this.findAllButtonPanel.Top = this.resultOptionsPanel.Bottom;
					this.ClientSize = new Size(this.ClientSize.Width, this.findAllButtonPanel.Bottom);
				}
				else
				{
					this.keepFilesOpenCheckBox.Enabled = true;

					this.findAllButtonPanel.Top = this.standardButtonsPanel.Bottom;
					this.ClientSize = new Size(this.ClientSize.Width, this.standardButtonsPanel.Bottom);
				}
			}
			else
			{
				this.ClientSize = new Size(this.ClientSize.Width, this.standardButtonsPanel.Bottom);
			}

			// Stop sits 5 pixels above the bottom edge, over the last button row, and stays hidden
			// until a Find All or Replace All starts.
			this.stopButton.Top = this.ClientSize.Height - this.stopButton.Height - 5;
			this.stopButton.Visible = this.stopButton.Enabled = false;
		}

		private void HandleCloseButtonClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Resizes the panel to the group box's new height plus a 2-pixel margin on each side, then
		/// re-stacks the panels beneath it.
		/// </summary>
		private void HandleRegexOptionsGroupBoxCollapseBoxClicked(object sender)
		{
			if (this.regexOptionsGroupBox.IsCollapsed)
			{
				this.regexOptionsPanel.Height = this.regexOptionsGroupBox.CollapsedHeight + 2 * 2;
			}
			else
			{
				this.regexOptionsPanel.Height = this.regexOptionsGroupBox.FullHeight + 2 * 2;
			}

			UpdateControlPositions();
		}

		/// <summary>
		/// Same resizing for the result options panel.
		/// </summary>
		private void HandleResultOptionsGroupBoxCollapseBoxClicked(object sender)
		{
			if (this.resultOptionsGroupBox.IsCollapsed)
			{
				this.resultOptionsPanel.Height = this.resultOptionsGroupBox.CollapsedHeight + 2 * 2;
			}
			else
			{
				this.resultOptionsPanel.Height = this.resultOptionsGroupBox.FullHeight + 2 * 2;
			}

			UpdateControlPositions();
		}
		#endregion

		#region Private Types
		/// <summary>
		/// One capturing group found in the regex text.
		/// </summary>
		private struct CaptureInfo
		{
			/// <summary>
			/// Start and Length are character offsets into the regex box text, used to select and
			/// color the group.
			/// </summary>
			public int Start;
			public int Length;
			/// <summary>
			/// Null for an unnamed group.
			/// </summary>
			public string Name;
			/// <summary>
			/// 1-based group number for unnamed groups; -1 for named ones.
			/// </summary>
			public int Number;

			public CaptureInfo(int start, int length, string name, int number)
			{
				this.Start = start;
				this.Length = length;
				this.Name = name;
				this.Number = number;
			}
		}
		#endregion
	}
}
