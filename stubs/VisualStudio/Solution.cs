// Stand-in for the Visual Studio IDE: the open solution is a folder, each of its sub-folders a
// project named after it, whose files and folders are its project items.
using System;
using System.IO;
using System.Linq;
using EnvDTE;

namespace VisualStudio
{
	public class SolutionFolder : ComObject
	{
		private readonly string			folder;
		private readonly ComCollection	projects = new ComCollection( typeof( Projects ) );

		public SolutionFolder( string folder )
			: base( typeof( Solution ) )
		{
			this.folder = folder;

			if ( folder != null )
			{
				foreach ( string projectFolder in Directory.GetDirectories( folder ).OrderBy( d => d, StringComparer.Ordinal ) )
				{
					projects.Add( Path.GetFileName( projectFolder ), new ProjectNode( Path.GetFullPath( projectFolder ), typeof( Project ) ) );
				}
			}
		}

		public bool IsOpen
		{
			get { return folder != null; }
		}

		public string FullName
		{
			get { return IsOpen ? Path.Combine( Path.GetFullPath( folder ), Path.GetFileName( Path.GetFullPath( folder ).TrimEnd( Path.DirectorySeparatorChar ) ) + ".sln" ) : String.Empty; }
		}

		public ComCollection Projects
		{
			get { return projects; }
		}
	}

	/// <summary>
	/// A project (Project) or one of its physical files or folders (ProjectItem).
	/// </summary>
	public class ProjectNode : ComObject
	{
		public readonly string		Path;

		public ProjectNode( string path, Type role )
			: base( role )
		{
			Path = path;
		}

		public string Name
		{
			get { return System.IO.Path.GetFileName( Path ); }
		}

		public string Kind
		{
			get { return Directory.Exists( Path ) ? Constants.vsProjectItemKindPhysicalFolder : Constants.vsProjectItemKindPhysicalFile; }
		}

		public string get_FileNames( short index )
		{
			return Path;
		}

		/// <summary>
		/// A folder's sub-folders and files, read from the disk at each call; a file has none.
		/// </summary>
		public ComCollection ProjectItems
		{
			get
			{
				ComCollection	items = new ComCollection( typeof( ProjectItems ) );

				if ( Directory.Exists( Path ) )
				{
					foreach ( string child in Directory.GetDirectories( Path ).Concat( Directory.GetFiles( Path ) ).OrderBy( c => c, StringComparer.Ordinal ) )
					{
						items.Add( System.IO.Path.GetFileName( child ), new ProjectNode( child, typeof( ProjectItem ) ) );
					}
				}

				return items;
			}
		}
	}
}
