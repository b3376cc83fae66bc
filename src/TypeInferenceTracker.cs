using System;
using System.Collections.Generic;

/// <summary>
/// The type names met during the type-inference pre-pass (App.InferTypes), kept so that the
/// conversion that follows knows which types the code uses.
/// </summary>
internal static class TypeInferenceTracker
{
	/// <summary>The type names recorded, without case.</summary>
	public static readonly HashSet<string> TypeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	/// <summary>Records a type name; array brackets, nullable marks and type arguments are cut off.</summary>
	public static void Register(string typeName)
	{
		string name = typeName.Trim();
		int cut = name.IndexOfAny(new[] { '<', '(', '[', '?' });
		if (cut > -1)
		{
			name = name.Substring(0, cut).TrimEnd();
		}
		if (name.Length > 0)
		{
			TypeNames.Add(name);
		}
	}
}
