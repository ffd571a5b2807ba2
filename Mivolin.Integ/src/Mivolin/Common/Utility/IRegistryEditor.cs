/*
 * Declares reading and writing registry values as strings by key, with a fallback default, or as a
 * name-to-value dictionary.
 */
namespace Mivolin.Common.Utility
{
	public interface IRegistryEditor
	{
		string GetRegistryValue(string key);
		string GetRegistryValueOrDefault(string key, string defaultValue);
		void SetRegistryValue(string key, string value);
		System.Collections.Generic.Dictionary<string, string> GetRegistryValues(string key);
	}
}
