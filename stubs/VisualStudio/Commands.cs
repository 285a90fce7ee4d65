// Stand-in for the Visual Studio IDE: the add-in's entry, the named commands and the menu bar
// they are placed on. Choosing a command's item asks the add-in's QueryStatus, then runs its
// Exec, as the IDE does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
	/// <summary>
	/// A loaded add-in (AddIn): its ProgID and its Connect object.
	/// </summary>
	public class AddInEntry : ComObject
	{
		private readonly string		progID;
		private readonly object		connect;

		public AddInEntry( string progID, object connect )
			: base( typeof( AddIn ) )
		{
			this.progID = progID;
			this.connect = connect;
		}

		public string ProgID
		{
			get { return progID; }
		}

		public object Object
		{
			get { return connect; }
		}
	}

	/// <summary>
	/// The IDE's commands (Commands2, Commands).
	/// </summary>
	public class CommandTable : ComObject
	{
		private readonly Dictionary<string, NamedCommand>	commands = new Dictionary<string, NamedCommand>();

		public CommandTable()
			: base( typeof( Commands2 ), typeof( Commands ) )
		{
		}

		/// <summary>
		/// The command's full name is the add-in's ProgID, a dot, and the name given; a name the
		/// IDE already holds is refused.
		/// </summary>
		public NamedCommand AddNamedCommand2( AddInEntry addInInstance, string name, string buttonText, string tooltip, bool msoButton,
				object bitmap, ref object[] contextUIGUIDs, int vsCommandStatusValue, int commandStyleFlags, vsCommandControlType controlType )
		{
			NamedCommand	command = new NamedCommand( addInInstance, addInInstance.ProgID + "." + name, buttonText );

			if ( commands.ContainsKey( command.Name ) )
			{
				throw new ArgumentException( String.Format( "The command {0} already exists.", command.Name ) );
			}

			commands.Add( command.Name, command );
			return command;
		}
	}

	/// <summary>
	/// A named command of an add-in (Command).
	/// </summary>
	public class NamedCommand : ComObject
	{
		private readonly AddInEntry		addIn;
		private readonly string			name;
		private readonly string			buttonText;

		public NamedCommand( AddInEntry addIn, string name, string buttonText )
			: base( typeof( Command ) )
		{
			this.addIn = addIn;
			this.name = name;
			this.buttonText = buttonText;
		}

		public string Name
		{
			get { return name; }
		}

		public object AddControl( MenuBar owner, int position )
		{
			ToolStripMenuItem	item = new ToolStripMenuItem( buttonText );

			item.Click += delegate { Execute(); };
			owner.Items.Insert( Math.Min( position - 1, owner.Items.Count ), item );
			return null;
		}

		private void Execute()
		{
			IDTCommandTarget	target = ( IDTCommandTarget )addIn.Object;
			vsCommandStatus		status = vsCommandStatus.vsCommandStatusUnsupported;
			object				commandText = null, varIn = null, varOut = null;
			bool				handled = false;

			target.QueryStatus( name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText );

			if ( ( status & vsCommandStatus.vsCommandStatusEnabled ) != 0 )
			{
				target.Exec( name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled );
			}
		}
	}

	/// <summary>
	/// A bar of the menu (CommandBar) or a popup on it (CommandBarPopup, CommandBarControl),
	/// over the menu items it holds.
	/// </summary>
	public class MenuBar : ComObject
	{
		public readonly ToolStripItemCollection		Items;

		private readonly ComCollection				controls = new ComCollection( typeof( CommandBarControls ) );

		public MenuBar( ToolStripItemCollection items, params Type[] roles )
			: base( roles )
		{
			Items = items;
		}

		public ComCollection Controls
		{
			get { return controls; }
		}

		public MenuBar CommandBar
		{
			get { return new MenuBar( Items, typeof( Microsoft.VisualStudio.CommandBars.CommandBar ) ); }
		}
	}
}
