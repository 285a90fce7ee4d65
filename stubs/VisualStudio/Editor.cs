// Stand-in for the Visual Studio IDE: the text editor. An open document is a tab with an
// editable text box; the box's selection is the document's TextSelection.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EnvDTE;

namespace VisualStudio
{
	/// <summary>
	/// An open text document (Document, TextDocument).
	/// </summary>
	public class EditorDocument : ComObject
	{
		public readonly TabPage		Tab;
		public readonly TextBox		Editor = new TextBox();

		private readonly string		fullName;

		public EditorDocument( string fullName )
			: base( typeof( Document ), typeof( TextDocument ) )
		{
			this.fullName = fullName;

			Editor.Multiline = true;
			Editor.WordWrap = false;
			Editor.HideSelection = false;
			Editor.ScrollBars = ScrollBars.Both;
			Editor.Font = new Font( FontFamily.GenericMonospace, 10f );
			Editor.Dock = DockStyle.Fill;
			Editor.Text = File.ReadAllText( fullName );

			Tab = new TabPage( Name );
			Tab.Tag = this;
			Tab.Controls.Add( Editor );
		}

		public string FullName
		{
			get { return fullName; }
		}

		public string Name
		{
			get { return Path.GetFileName( fullName ); }
		}

		public EditorDocument Object( string modelKind )
		{
			return this;
		}

		public EditorSelection Selection
		{
			get { return new EditorSelection( this ); }
		}

		public EditorDocument Parent
		{
			get { return this; }
		}

		public EditorPoint StartPoint
		{
			get { return new EditorPoint( Editor, 0 ); }
		}

		public EditorPoint EndPoint
		{
			get { return new EditorPoint( Editor, Editor.TextLength ); }
		}
	}

	/// <summary>
	/// The selection of a document's editor (TextSelection): its anchor is the start of the
	/// text box's selection, its active point the end. Its length is read from the selected
	/// text, since Mono's text box miscounts it across line breaks.
	/// </summary>
	public class EditorSelection : ComObject
	{
		private readonly EditorDocument	document;
		private readonly TextBox		editor;

		public EditorSelection( EditorDocument document )
			: base( typeof( TextSelection ) )
		{
			this.document = document;
			this.editor = document.Editor;
		}

		public EditorDocument Parent
		{
			get { return document; }
		}

		public string Text
		{
			get { return editor.SelectedText; }
		}

		public bool IsEmpty
		{
			get { return editor.SelectedText.Length == 0; }
		}

		public EditorPoint AnchorPoint
		{
			get { return new EditorPoint( editor, editor.SelectionStart ); }
		}

		public EditorPoint ActivePoint
		{
			get { return new EditorPoint( editor, editor.SelectionStart + editor.SelectedText.Length ); }
		}

		public EditorPoint TopPoint
		{
			get { return AnchorPoint; }
		}

		public EditorPoint BottomPoint
		{
			get { return ActivePoint; }
		}

		public void SelectAll()
		{
			editor.SelectAll();
		}

		public void Cancel()
		{
			editor.Select( editor.SelectionStart + editor.SelectedText.Length, 0 );
		}

		/// <summary>
		/// Puts text in place of the selection; the new text stays selected, or the caret goes
		/// before or after it, as the flags ask.
		/// </summary>
		public void Insert( string text, int flags )
		{
			int		start = editor.SelectionStart;

			editor.Text = editor.Text.Substring( 0, start ) + text + editor.Text.Substring( start + editor.SelectedText.Length );

			if ( ( flags & ( int )vsInsertFlags.vsInsertFlagsContainNewText ) != 0 )
			{
				editor.Select( start, text.Length );
			}
			else
			{
				editor.Select( ( ( flags & ( int )vsInsertFlags.vsInsertFlagsCollapseToStart ) != 0 ) ? start : start + text.Length, 0 );
			}
		}

		public void MoveToAbsoluteOffset( int offset, bool extend )
		{
			MoveTo( offset - 1, extend );
		}

		public void MoveToLineAndOffset( int line, int offset, bool extend )
		{
			int		lineStart = 0;

			for ( int i = 1; i < line; i++ )
			{
				lineStart = editor.Text.IndexOf( '\n', lineStart ) + 1;
			}

			MoveTo( lineStart + offset - 1, extend );
		}

		public void StartOfDocument( bool extend )
		{
			MoveTo( 0, extend );
		}

		private void MoveTo( int index, bool extend )
		{
			int		anchor = extend ? editor.SelectionStart : index;

			if ( ( index < 0 ) || ( index > editor.TextLength ) )
			{
				throw new ArgumentException( String.Format( "Offset {0} is outside the document.", index + 1 ) );
			}

			editor.Select( Math.Min( anchor, index ), Math.Abs( index - anchor ) );
		}
	}

	/// <summary>
	/// A place in a document's text (TextPoint, EditPoint, VirtualPoint), kept as an index into
	/// it; offsets are 1-based.
	/// </summary>
	public class EditorPoint : ComObject
	{
		private readonly TextBox	editor;
		private readonly int		index;

		public EditorPoint( TextBox editor, int index )
			: base( typeof( TextPoint ), typeof( EditPoint ), typeof( VirtualPoint ) )
		{
			this.editor = editor;
			this.index = index;
		}

		public int AbsoluteCharOffset
		{
			get { return index + 1; }
		}

		public int Line
		{
			get { return editor.Text.Substring( 0, index ).Split( '\n' ).Length; }
		}

		public EditorPoint CreateEditPoint()
		{
			return new EditorPoint( editor, index );
		}

		public string GetText( object pointOrCount )
		{
			int		end = ( pointOrCount is EditorPoint ) ? ( ( EditorPoint )pointOrCount ).index : index + ( int )pointOrCount;

			return editor.Text.Substring( Math.Min( index, end ), Math.Abs( end - index ) );
		}
	}
}
