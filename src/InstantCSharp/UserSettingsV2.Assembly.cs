/*
 * Immutable key/value and name/location records, plus assembly references and named groups whose
 * readonly lists are created empty and can still be filled after construction.
 */
using System.Collections.Generic;

namespace InstantCSharp
{
	public class StoredEntry
	{
		public readonly string Key;
		public readonly string Value;
		public StoredEntry(string key, string value)
		{
			Key = key;
			Value = value;
		}
	}

	public class AssemblyReference
	{
		public readonly string Name;
		/// <summary>
		/// The reference to this list cannot be swapped, but its contents can change.
		/// </summary>
		public readonly List<string> Dependencies = new List<string>();
		public readonly string Location;

		public AssemblyReference(string name, string location)
		{
			Name = name;
			Location = location;
		}
	}


	public class AssemblyGroup
	{
		public readonly string Name;
		public readonly List<string> Members = new List<string>();

		public AssemblyGroup(string name)
		{
			Name = name;
		}
	}
}
