// Stand-in for the Visual Studio IDE: its windows, the Output window's pane, the status bar and
// the editor's font settings.
using System;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;

namespace VisualStudio
{
	/// <summary>
	/// A window of the IDE (Window): the main window, the Output window, or a document's tab.
	/// </summary>
	public class WindowFrame : ComObject
	{
		private readonly Control		control;
		private readonly EditorDocument	document;

		public WindowFrame( Control control, EditorDocument document )
			: base( typeof( EnvDTE.Window ) )
		{
			this.control = control;
			this.document = document;
		}

		public IntPtr HWnd
		{
			get { return control.Handle; }
		}

		public bool Visible
		{
			get { return control.Visible; }
			set { control.Visible = value; }
		}

		public EditorDocument Document
		{
			get { return document; }
		}
	}

	/// <summary>
	/// The Output window with its one pane (ToolWindows, OutputWindow, OutputWindowPanes,
	/// OutputWindowPane): the pane's name over its text.
	/// </summary>
	public class OutputPane : ComObject
	{
		public readonly Panel		Panel = new Panel();

		private readonly Label		caption = new Label();
		private readonly TextBox	output = new TextBox();

		public OutputPane()
			: base( typeof( ToolWindows ), typeof( OutputWindow ), typeof( OutputWindowPanes ), typeof( OutputWindowPane ) )
		{
			caption.Text = "Output";
			caption.Dock = DockStyle.Top;
			output.Multiline = true;
			output.ReadOnly = true;
			output.WordWrap = false;
			output.ScrollBars = ScrollBars.Both;
			output.Font = new Font( FontFamily.GenericMonospace, 9f );
			output.Dock = DockStyle.Fill;
			Panel.Dock = DockStyle.Fill;
			Panel.Controls.Add( output );
			Panel.Controls.Add( caption );
		}

		public string Text
		{
			get { return output.Text; }
		}

		public OutputPane OutputWindow
		{
			get { return this; }
		}

		public OutputPane OutputWindowPanes
		{
			get { return this; }
		}

		public OutputPane Add( string name )
		{
			caption.Text = "Output - " + name;
			return this;
		}

		public void Activate()
		{
			Panel.Show();
		}

		public void Clear()
		{
			output.Clear();
		}

		public void OutputString( string text )
		{
			output.AppendText( text );
		}
	}

	/// <summary>
	/// The status bar line (StatusBar); a highlighted message shows in red.
	/// </summary>
	public class StatusLine : ComObject
	{
		public readonly StatusStrip			Strip = new StatusStrip();

		private readonly ToolStripStatusLabel	label = new ToolStripStatusLabel();

		public StatusLine()
			: base( typeof( EnvDTE.StatusBar ) )
		{
			Strip.Items.Add( label );
		}

		public string Text
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		public bool Highlighted
		{
			get { return label.ForeColor == Color.Red; }
		}

		public void Highlight( bool highlight )
		{
			label.ForeColor = highlight ? Color.Red : SystemColors.ControlText;
		}
	}

	/// <summary>
	/// One setting of the IDE's Properties (Property).
	/// </summary>
	public class Setting : ComObject
	{
		private readonly object		value;

		public Setting( object value )
			: base( typeof( Property ) )
		{
			this.value = value;
		}

		public object Value
		{
			get { return value; }
		}
	}
}
