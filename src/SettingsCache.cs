using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace RegexFindAndReplace
{
	/// <summary>
	/// The dialog's named settings and its two pattern histories. They are read from an XML file
	/// under the user's application data when the cache is created, and written back whenever
	/// they change, so each new dialog starts where the last one was closed.
	/// </summary>
	internal class SettingsCache
	{
		#region Fields

		private string									settingsFilePath;
		private Dictionary<string, string>				settings = new Dictionary<string, string>();
		private Dictionary<PatternType, List<string>>	patterns = new Dictionary<PatternType, List<string>>();
		#endregion

		#region Constructors
		public SettingsCache()
		{
			settingsFilePath = Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "RegexFindAndReplace" ), "Settings.xml" );

			patterns[ PatternType.Regex ] = new List<string>();
			patterns[ PatternType.Replacement ] = new List<string>();

			Load();
		}
		#endregion

		#region Methods

		public string GetCachedSetting( string name, string defaultValue )
		{
			string		value;

			return settings.TryGetValue( name, out value ) ? value : defaultValue;
		}

		public void CacheSetting( string name, string value )
		{
			if ( GetCachedSetting( name, null ) != value )
			{
				settings[ name ] = value;
				Save();
			}
		}

		public bool IsPatternCached( PatternType type, string pattern )
		{
			return patterns[ type ].Contains( pattern );
		}

		/// <summary>
		/// The newest pattern stands last in its history: the top of the list the dialog shows.
		/// </summary>
		public void AddPattern( string pattern, PatternType type )
		{
			patterns[ type ].Add( pattern );
			Save();
		}

		public void MovePatternToTop( string pattern, PatternType type )
		{
			patterns[ type ].Remove( pattern );
			AddPattern( pattern, type );
		}

		public List<string> GetCachedPatterns( PatternType type )
		{
			return patterns[ type ];
		}

		private void Load()
		{
			XDocument	document;

			if ( File.Exists( settingsFilePath ) )
			{
				// Whitespace is kept, since a pattern may be nothing else.
				document = XDocument.Load( settingsFilePath, LoadOptions.PreserveWhitespace );

				foreach ( XElement setting in document.Root.Elements( "Setting" ) )
				{
					settings[ ( string )setting.Attribute( "Name" ) ] = setting.Value;
				}

				foreach ( XElement pattern in document.Root.Elements( "Pattern" ) )
				{
					patterns[ ( PatternType )( int )pattern.Attribute( "Type" ) ].Add( pattern.Value );
				}
			}
		}

		private void Save()
		{
			XElement		root = new XElement( "Settings" );

			foreach ( KeyValuePair<string, string> setting in settings )
			{
				root.Add( new XElement( "Setting", new XAttribute( "Name", setting.Key ), setting.Value ) );
			}

			foreach ( KeyValuePair<PatternType, List<string>> history in patterns )
			{
				foreach ( string pattern in history.Value )
				{
					root.Add( new XElement( "Pattern", new XAttribute( "Type", ( int )history.Key ), pattern ) );
				}
			}

			Directory.CreateDirectory( Path.GetDirectoryName( settingsFilePath ) );

			// Entitized line breaks keep a pattern's "\r\n" whole when the file is read again.
			using ( XmlWriter writer = XmlWriter.Create( settingsFilePath, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize } ) )
			{
				new XDocument( root ).Save( writer );
			}
		}
		#endregion
	}
}
