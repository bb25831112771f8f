// Stand-in for Unity's PlayerPrefs, for use outside Unity: keeps the strings in memory for this process only.
using System.Collections.Generic;

namespace UnityEngine{
	public static class PlayerPrefs{
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static void SetString( string key, string value ){
			lock( prefs ) prefs[ key ] = value;
		}

		public static string GetString( string key, string defaultValue ){
			lock( prefs ) return prefs.TryGetValue( key, out string value )? value: defaultValue;
		}

		public static void DeleteKey( string key ){
			lock( prefs ) prefs.Remove( key );
		}
	}
}
