using System;
using System.Collections.Generic;

namespace Cyberix.Libs
{
	/// <summary>
	/// Class to simplify access to mini JSON dictionary.
	/// </summary>
	public class JsonReader
	{
		/// <summary>
		/// Backing dictionary. It is shared with the caller, not copied, and it can be null when
		/// the source is not a JSON object.
		/// </summary>
		private Dictionary<string, object> jsonMap;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.Libs.JsonReader"/> class.
		/// </summary>
		/// <param name='json'>Dictionary</param>
		public JsonReader (Dictionary<string, object> json)
		{
			// Keeps the given dictionary as is, so later changes by the caller show through this
			// reader.
			this.jsonMap = json;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Cyberix.Libs.JsonReader"/> class
		/// using a JSON string to build the dictionary.
		/// </summary>
		/// <param name='jsonString'>Json string</param>
		public JsonReader (string jsonString)
		{
			// The "as" cast gives null when the text is not a JSON object, such as an array or a
			// bare value.
			this.jsonMap = MiniJSON.Json.Deserialize (jsonString) as Dictionary<string, object>;
		}
		
		/// <summary>
		/// Determines whether the dictionary contains the specified name.
		/// </summary>
		/// <returns><c>true</c> if this instance has field the specified name; otherwise, <c>false</c>.</returns>
		/// <param name='name'>Field name</param>
		public bool HasField(string name)
		{
			// A key that is present but holds JSON null counts as absent, the same rule the typed
			// getters use.
			return jsonMap.ContainsKey(name) && jsonMap[name] != null;
		}
		
		/// <summary>
		/// Returns the field with the specified name in the dictionary, if it exists.
		/// </summary>
		/// <returns>The field.</returns>
		/// <param name='name'>Field name</param>
		public JsonReader GetField(string name) 
		{
			// A missing or null field gives a reader over an empty object, so callers can chain
			// lookups and get defaults. A value that is not an object gives a reader over null.
			return HasField (name) ? new JsonReader (jsonMap[name] as Dictionary<string, object>) : new JsonReader("{}");
		}
		
		/// <summary>
		/// Gets the list with the specified name.
		/// </summary>
		/// <returns>Generic list</returns>
		/// <param name='name'>List name</param>
		public List<object> GetList(string name)
		{
			// Unlike the other getters there is no default. A missing key throws
			// KeyNotFoundException, and a value that is not an array gives null.
			return jsonMap[name] as List<object>;
		}
		
		/// <summary>
		/// Returns the string object with the specified name.
		/// </summary>
		/// <returns>String value</returns>
		/// <param name='name'>Object name</param>
		public string GetString(string name, string defaultValue = null)
		{
			// Non-string values come back through ToString, so a number 5 gives "5".
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? jsonMap[name].ToString() : defaultValue;
		}
		
		/// <summary>
		/// Returns the bool object with the specified name.
		/// </summary>
		/// <returns>Bool value.</returns>
		/// <param name='name'>Object name</param>
		public bool GetBool(string name, bool defaultValue = false)
		{
			// Parses the text form, so both JSON true and the string "true" are accepted. Any
			// other text throws FormatException.
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? bool.Parse(jsonMap[name].ToString()) : defaultValue;
		}
		
		/// <summary>
		/// Returns the int object with the specified name.
		/// </summary>
		/// <returns>Int value</returns>
		/// <param name='name'>Object name</param>
		public int GetInt(string name, int defaultValue = 0)
		{
			// Goes through the text form, so a JSON number like 3.0 or one beyond int range throws
			// instead of truncating.
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? int.Parse(jsonMap[name].ToString()) : defaultValue;
		}
		
		/// <summary>
		/// Returns the long object with the specified name.
		/// </summary>
		/// <returns>Long value</returns>
		/// <param name='name'>Object name</param>
		public long GetLong(string name, long defaultValue = 0)
		{
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? long.Parse(jsonMap[name].ToString()) : defaultValue;
		}
		
		/// <summary>
		/// Returns the float object with the specified name.
		/// </summary>
		/// <returns>Float value</returns>
		/// <param name='name'>Object name</param>
		public float GetFloat(string name, float defaultValue = 0)
		{
			// Parsing follows the current culture, so the decimal separator depends on the device
			// locale.
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? float.Parse(jsonMap[name].ToString()) : defaultValue;
		}

		/// <summary>
		/// Returns the double object with the specified name.
		/// </summary>
		/// <returns>Double value</returns>
		/// <param name='name'>Object name</param>
		public double GetDouble(string name, double defaultValue = 0)
		{
			return jsonMap.ContainsKey(name) && jsonMap[name] != null ? double.Parse(jsonMap[name].ToString()) : defaultValue;
		}
	}
}
