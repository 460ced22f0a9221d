// Stand-in for the Nini.Config INI library, which can't be had here: only the members the
// OBDAFEN controls call (their LoadSettings and SaveSettings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Nini.Config
{
    /// <summary>
    /// One section of settings. Values are kept as text.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// The text of the key, or null when the section has no such key.
        /// </summary>
        string Get( string key );

        /// <summary>
        /// The key as an int. Throws when the key is missing or its text is not an int.
        /// </summary>
        int GetInt( string key );

        /// <summary>
        /// The key as a bool ("True"/"False", any case). Throws when the key is missing or its
        /// text is not a bool.
        /// </summary>
        bool GetBoolean( string key );

        /// <summary>
        /// Stores the value's text (invariant culture; null stores an empty text).
        /// </summary>
        void Set( string key , object value );
    }

    /// <summary>
    /// A set of named sections.
    /// </summary>
    public interface IConfigSource
    {
        ConfigCollection Configs { get; }

        /// <summary>
        /// Adds an empty section, or returns the section already there under that name.
        /// </summary>
        IConfig AddConfig( string name );
    }

    /// <summary>
    /// The sections of a source, looked up by name (case-insensitive).
    /// </summary>
    public class ConfigCollection
    {
        private readonly List<IniConfig> order = new List<IniConfig>();
        private readonly Dictionary<string , IniConfig> byName = new Dictionary<string , IniConfig>( StringComparer.OrdinalIgnoreCase );

        internal ConfigCollection()
        {
        }

        /// <summary>
        /// The section of that name, or null when there is none.
        /// </summary>
        public IConfig this[string name]
        {
            get
            {
                IniConfig config;
                if ( name != null && byName.TryGetValue( name , out config ) )
                    return config;
                return null;
            }
        }

        internal IniConfig GetOrAdd( string name )
        {
            if ( name == null )
                throw new ArgumentNullException( "name" );

            IniConfig config;
            if ( !byName.TryGetValue( name , out config ) )
            {
                config = new IniConfig( name );
                byName.Add( name , config );
                order.Add( config );
            }
            return config;
        }

        internal IEnumerable<IniConfig> InOrder
        {
            get { return order; }
        }
    }

    /// <summary>
    /// A section read from or written to an INI file. Keys are case-insensitive and keep the
    /// order in which they were first set.
    /// </summary>
    internal class IniConfig : IConfig
    {
        private readonly List<string> keys = new List<string>();
        private readonly Dictionary<string , string> values = new Dictionary<string , string>( StringComparer.OrdinalIgnoreCase );

        public IniConfig( string name )
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Get( string key )
        {
            string value;
            if ( key != null && values.TryGetValue( key , out value ) )
                return value;
            return null;
        }

        public int GetInt( string key )
        {
            return int.Parse( GetRequired( key ).Trim() , NumberStyles.Integer , CultureInfo.InvariantCulture );
        }

        public bool GetBoolean( string key )
        {
            return bool.Parse( GetRequired( key ).Trim() );
        }

        public void Set( string key , object value )
        {
            if ( key == null )
                throw new ArgumentNullException( "key" );

            if ( !values.ContainsKey( key ) )
                keys.Add( key );
            values[key] = Convert.ToString( value , CultureInfo.InvariantCulture ) ?? "";
        }

        internal IEnumerable<KeyValuePair<string , string>> Entries
        {
            get
            {
                foreach ( var key in keys )
                    yield return new KeyValuePair<string , string>( key , values[key] );
            }
        }

        private string GetRequired( string key )
        {
            string value = Get( key );
            if ( value == null )
                throw new KeyNotFoundException( "No key '" + key + "' in section [" + Name + "]" );
            return value;
        }
    }

    /// <summary>
    /// Settings kept in an INI file: "[section]" lines followed by "key = value" lines. Lines
    /// starting with ';' or '#' are comments. A value with spaces at either end, or one starting
    /// with a double quote, is written inside double quotes so it reads back unchanged.
    /// </summary>
    public class IniConfigSource : IConfigSource
    {
        private readonly ConfigCollection configs = new ConfigCollection();

        /// <summary>
        /// An empty source, to be filled with AddConfig and Set and written with Save.
        /// </summary>
        public IniConfigSource()
        {
        }

        /// <summary>
        /// Reads the INI file at path. Throws when the file cannot be read.
        /// </summary>
        public IniConfigSource( string path )
        {
            Load( File.ReadAllLines( path ) );
        }

        public ConfigCollection Configs
        {
            get { return configs; }
        }

        public IConfig AddConfig( string name )
        {
            return configs.GetOrAdd( name );
        }

        /// <summary>
        /// Writes every section and key to path (UTF-8), replacing the file.
        /// </summary>
        public void Save( string path )
        {
            var text = new StringBuilder();
            foreach ( var config in configs.InOrder )
            {
                text.Append( '[' ).Append( config.Name ).Append( ']' ).AppendLine();
                foreach ( var entry in config.Entries )
                    text.Append( entry.Key ).Append( " = " ).Append( Quote( entry.Value ) ).AppendLine();
                text.AppendLine();
            }
            File.WriteAllText( path , text.ToString() , new UTF8Encoding( false ) );
        }

        private void Load( string[] lines )
        {
            IniConfig current = null;
            foreach ( var raw in lines )
            {
                string line = raw.Trim();
                if ( line.Length == 0 || line[0] == ';' || line[0] == '#' )
                    continue;

                if ( line[0] == '[' )
                {
                    int end = line.IndexOf( ']' );
                    if ( end < 0 )
                        throw new FormatException( "Bad section line: " + raw );
                    current = configs.GetOrAdd( line.Substring( 1 , end - 1 ).Trim() );
                    continue;
                }

                int eq = line.IndexOf( '=' );
                // Lines outside any section, and lines that are not key = value, are skipped.
                if ( current == null || eq <= 0 )
                    continue;

                string key = line.Substring( 0 , eq ).Trim();
                string value = Unquote( line.Substring( eq + 1 ).Trim() );
                current.Set( key , value );
            }
        }

        private static string Quote( string value )
        {
            if ( value.Length > 0 && ( value[0] == '"' || char.IsWhiteSpace( value[0] ) || char.IsWhiteSpace( value[value.Length - 1] ) ) )
                return "\"" + value + "\"";
            return value;
        }

        private static string Unquote( string value )
        {
            if ( value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' )
                return value.Substring( 1 , value.Length - 2 );
            return value;
        }
    }
}
