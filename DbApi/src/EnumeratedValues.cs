using System;
using System.Collections.Generic;

namespace DbApi
{
	/// <summary>
	/// A template class that holds convenient enumeration support for DbApi enumerated types.
	/// </summary>
	/// <typeparam name="E">A valid enumerated type</typeparam>
	public class EnumeratedValues<E>
	{
		#region Private instance fields

		/// <summary>
		/// Three separate stores kept in step only by Add. Display names are one per value;
		/// external names are a list, so a value may have several and the first one added wins in
		/// lookups.
		/// </summary>
		private List<E> EnumValues = new List<E>();
		private Dictionary<E, string> DisplayNames = new Dictionary<E, string>();
		private List<KeyValuePair<string, E>> ExternalNames = new List<KeyValuePair<string, E>>();

		/// <summary>
		/// Stays default(E) until set; every failed lookup returns it.
		/// </summary>
		private E unknownValue = default(E);

		#endregion

		#region Internal Support APIs

		/// <summary>
		/// Add an enumerated value
		/// </summary>
		/// <param name="enumValue">the enumerated value to add</param>
		internal void AddEnum(E enumValue)
		{
			EnumValues.Add(enumValue);
		}

		/// <summary>
		/// Add a display name for the enumerated value
		/// </summary>
		/// <param name="enumValue">the enumerated value to add</param>
		/// <param name="displayName">the display name for the enumerated value</param>
		internal void AddDisplayName(E enumValue, string displayName)
		{
			// Dictionary.Add throws ArgumentException if this value already has a display name.
			DisplayNames.Add(enumValue, displayName);
		}

		/// <summary>
		/// Add an external name for the enumerated value
		/// </summary>
		/// <param name="enumValue">the enumerated value to add</param>
		/// <param name="externalName">the external name for the enumerated value</param>
		internal void AddExternalName(E enumValue, string externalName)
		{
			// A list, not a dictionary, so repeated names or values are accepted; searches return
			// the earliest entry.
			ExternalNames.Add(new KeyValuePair<string, E>(externalName, enumValue));
		}

		/// <summary>
		/// Get an array of enumerated values
		/// </summary>
		/// <returns>array of enumerated values, in the order in which they were added</returns>
		internal E[] GetEnumValues()
		{
			return EnumValues.ToArray();
		}

		/// <summary>
		/// Get an array of all display names defined for the enumerated types, in the
		/// order of the enumerated values
		/// </summary>
		/// <returns>display names</returns>
		internal string[] GetDisplayNames()
		{
			List<string> displayNames = new List<string>();
			displayNames.AddRange(DisplayNames.Values);
			return displayNames.ToArray();
		}

		/// <summary>
		/// Get an array of the external names defined for the enumerated types, in the
		/// order of the enumerated values
		/// </summary>
		/// <returns>external names</returns>
		internal string[] GetExternalNames()
		{
			List<string> externalNames = new List<string>();
			foreach (KeyValuePair<string, E> kvp in ExternalNames)
			{
				externalNames.Add(kvp.Key);
			}
			return externalNames.ToArray();
		}

		/// <summary>
		/// Clear the lists
		/// </summary>
		internal void Clear()
		{
			// UnknownValue is not reset.
			EnumValues.Clear();
			DisplayNames.Clear();
			ExternalNames.Clear();
		}

		/// <summary>
		/// default unknown value
		/// </summary>
		internal E UnknownValue
		{
			get{return unknownValue;}
			set{unknownValue = value;}
		}

		#endregion

		#region Public APIs

		/* 
		 * TRY APIs ARE UTILITY FUNCTIONS THAT RETURN FALSE WHEN INVALID ARGUMENTS ARE PASSED.
		 * 
		 */
		internal bool TryGetExternalName(E enumValue, out string externalName)
		{
			// Returns the first external name added for the value, or null when it has none.
			externalName = null;
			bool retVal = false;
			foreach (KeyValuePair<string, E> kvp in ExternalNames)
			{
				if (kvp.Value.Equals(enumValue))
				{
					externalName = kvp.Key;
					retVal = true;
					break;
				}
			}
			if (retVal == false)
			{
				externalName = null;
			}
			return retVal;
		}

		/// <summary>
		/// determine if the string is a valid display name
		/// </summary>
		/// <param name="displayName">the display name</param>
		/// <returns>true if the string is a valid display name</returns>
		internal bool IsDisplayName(string displayName)
		{
			E enumValue;
			return TryGetEnumValueForDisplayName(displayName, out enumValue);
		}

		/// <summary>
		/// determine if the string is a valid external name
		/// </summary>
		/// <param name="externalName">the external name</param>
		/// <returns>true if the string is a valid external name</returns>
		internal bool IsExternalName(string externalName)
		{
			E enumValue;
			return TryGetEnumValueForExternalName(externalName, out enumValue);
		}


		/// <summary>
		/// get the enumerated value for the specified display name
		/// </summary>
		/// <param name="displayName">the display name</param>
		/// <param name="enumValue">on output, contains the enumerated corresponding to the display
		/// name if found; otherwise contains the 'unknown' enumerated value</param>
		/// <returns>true if the display name was found as a valid display name</returns>
		internal bool TryGetEnumValueForDisplayName(string displayName, out E enumValue)
		{
			// Null or empty names are rejected before the search, so they always give false and
			// the unknown value. Matching is exact and case-sensitive.
			enumValue = unknownValue;
			bool found = false;
			if (!String.IsNullOrEmpty(displayName))
			{
				foreach (KeyValuePair<E, string> kvp in DisplayNames)
				{
					if (kvp.Value.Equals(displayName))
					{
						enumValue = kvp.Key;
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				enumValue = unknownValue;
			}
			return found;
		}

		/// <summary>
		/// get the enumerated value for the specified external name
		/// </summary>
		/// <param name="externalName">the external name</param>
		/// <param name="enumValue">on output, contains the enumerated corresponding to the external
		/// name if found; otherwise contains the 'unknownvalue' enumerated value</param>
		/// <returns>true if the external name was found as a valid external name</returns>
		internal bool TryGetEnumValueForExternalName(string externalName, out E enumValue)
		{
			// Same rules as the display-name search: null or empty gives false, and matching is
			// exact and case-sensitive.
			enumValue = unknownValue;
			bool found = false;
			if (!String.IsNullOrEmpty(externalName))
			{
				foreach (KeyValuePair<string, E> kvp in ExternalNames)
				{
					if (kvp.Key.Equals(externalName))
					{
						enumValue = kvp.Value;
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				enumValue = unknownValue;
			}
			return found;
		}

		/// <summary>
		/// get the display name for the enumerated value
		/// </summary>
		/// <param name="enumValue">the enumerated value</param>
		/// <param name="displayName">on output, the display name corresponding to the enumerated
		/// value</param>
		/// <returns>true if the enumerated value is valid and a corresponding display name exists;
		/// false otherwise></returns>
		internal bool TryGetDisplayName(E enumValue, out string displayName)
		{
			bool retVal = DisplayNames.TryGetValue(enumValue, out displayName);
			return retVal;
		}

		/// <summary>
		/// get the display name for the enumerated value associated with the external name
		/// </summary>
		/// <param name="externalName">the external name</param>
		/// <param name="displayName">on output, the display name corresponding to the enumerated
		/// value for the external name</param>
		/// <returns>true if the enumerated value is valid and a corresponding display name exists;
		/// false otherwise></returns>
		internal bool TryGetDisplayNameFromExternalName(string externalName, out string displayName)
		{
			bool retVal = false;
			E enumValue;
			if (TryGetEnumValueForExternalName(externalName, out enumValue))
			{
				// An external name whose value has no display name gives false with displayName
				// null.
				retVal = DisplayNames.TryGetValue(enumValue, out displayName);
			}
			else
			{
				displayName = null;
			}
			return retVal;
		}


		/// <summary>
		/// get the external name for the specified display name
		/// </summary>
		/// <param name="displayName">the display name</param>
		/// <param name="externalName">on output (if found), contains the external name</param>
		/// <returns>true if external name found; false otherwise></returns>
		internal bool TryGetExternalNameFromDisplayName(string displayName, out string externalName)
		{
			bool retVal = false;
			E enumValue;
			if (TryGetEnumValueForDisplayName(displayName, out enumValue))
			{
				// The external name returned is the first one added for the value, which may
				// differ from any other name mapped to it.
				retVal = TryGetExternalName(enumValue, out externalName);
			}
			else
			{
				externalName = null;
			}
			return retVal;
		}

		/// <summary>
		/// determine if the enumerated value is defined in this class
		/// </summary>
		/// <param name="enumValue">the enumerated value</param>
		/// <returns>true if the value is defined</returns>
		internal bool IsEnum(E enumValue)
		{
			// Only values added through AddEnum or Add count; AddDisplayName and AddExternalName
			// alone do not register a value here.
			return EnumValues.Contains(enumValue);
		}

		/// <summary>
		/// determine if the enumerated value is defined as an external name
		/// </summary>
		/// <param name="enumValue">the enumerated value</param>
		/// <returns>true if the enumerated value is defined as an external name</returns>
		internal bool IsExternalEnum(E enumValue)
		{
			bool retVal = false;
			foreach (KeyValuePair<string, E> kvp in ExternalNames)
			{
				if (kvp.Value.Equals(enumValue))
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// determine if the enumerated value is defined as a display name
		/// </summary>
		/// <param name="enumValue">the enumerated value</param>
		/// <returns>true if the enumerated value is defined as a display name</returns>
		internal bool IsDisplayEnum(E enumValue)
		{
			return DisplayNames.ContainsKey(enumValue);
		}

		#endregion

		/// <summary>
		/// utility method that adds the enumerated value, display name, and external name all in one go
		/// </summary>
		/// <param name="enumValue">the enumerated value</param>
		/// <param name="displayName">the display name</param>
		/// <param name="externalName">the external name</param>
		internal void Add(E enumValue, string displayName, string externalName)
		{
			// If AddDisplayName throws on a repeated value, the value has already been appended to
			// the enum list and no external name is added.
			AddEnum(enumValue);
			AddDisplayName(enumValue, displayName);
			AddExternalName(enumValue, externalName);
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public EnumeratedValues() { }
	}
}
