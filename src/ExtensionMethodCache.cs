/*
 * Indexes static, extension-style methods from loaded type definitions and looks them up for a
 * given type. AddExtensionMethods files each qualifying method under its source reference and a
 * key built from its first parameter's type name and generic argument count. The key goes into one
 * of four maps, chosen by two mode flags on _g410 and by whether the source is shared or local.
 * The lookup methods pick the matching map and FindExtensionMethods scans it, using four
 * persistent TypesSeen maps to skip key and type pairs already checked in earlier calls.
 * ClearLocal resets only the local side, so shared entries survive it.
 */
using _g8;
using _g54;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mono.Cecil;
using Mono.Collections.Generic;
using MonoInterface;
using Trill.Controls;
using InstantCSharp;

static partial class ExtensionMethodCache
{
	/// <summary>
	/// Maps a reference to a key for the extended type, then to the methods found for it. The four
	/// maps hold the same kind of data, split by mode (core or framework) and by shared or local
	/// source.
	/// </summary>
	private static readonly Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> coreSharedMethods = new Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>>();
	private static readonly Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> coreLocalMethods = new Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>>();
	private static readonly Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> frameworkSharedMethods = new Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>>();
	private static readonly Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> frameworkLocalMethods = new Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>>();
	/// <summary>
	/// Keyed by a method key, each set holds the type keys already tested against that key across
	/// calls. The four maps mirror the four method maps.
	/// </summary>
	private static readonly Dictionary<string, HashSet<string>> coreSharedTypesSeen = new Dictionary<string, HashSet<string>>();
	private static readonly Dictionary<string, HashSet<string>> coreLocalTypesSeen = new Dictionary<string, HashSet<string>>();
	private static readonly Dictionary<string, HashSet<string>> frameworkSharedTypesSeen = new Dictionary<string, HashSet<string>>();
	private static readonly Dictionary<string, HashSet<string>> frameworkLocalTypesSeen = new Dictionary<string, HashSet<string>>();
	/// <summary>
	/// Clears the local method maps together with their seen-type sets, so no stale type key
	/// suppresses a lookup against newly added local methods. The shared maps are kept.
	/// </summary>
	public static void ClearLocal()
	{
		coreLocalMethods.Clear();
		frameworkLocalMethods.Clear();
		coreLocalTypesSeen.Clear();
		frameworkLocalTypesSeen.Clear();
	}
	/// <summary>
	/// Splits a key into its name and generic count. Text before the first _g316 is the name, and
	/// the rest is parsed as an int, so a suffix of 2 gives a count of 2. With no separator, the
	/// whole key is the name and the count is 0. A non-numeric suffix makes int.Parse throw
	/// FormatException.
	/// </summary>
	private static void SplitTypeKey(string key, out string typeName, out int genericParameterCount)
	{
		var separatorIndex = key.IndexOf(_g316);
		if (separatorIndex >= 0)
		{
			typeName = key.Substring(0, separatorIndex);
			genericParameterCount = int.Parse(key.Substring(separatorIndex + 1));
		}
		else
		{
			typeName = key;
			genericParameterCount = 0;
		}
	}
	/// <summary>
	/// Only non-generic, top-level types that pass _g454 are scanned.
	/// </summary>
	private static bool CanContainExtensionMethods(TypeDefinition type)
	{
		return _g410._g454(type) && (!type.HasGenericParameters && !type.IsNested);
	}
	public static void AddExtensionMethods(_g3945 reference, TypeDefinition type, bool isShared)
	{
		if (!CanContainExtensionMethods(type))
			return;
		if (!_g410.Copyright_LorriVik_g456(type))
			return;
		List<MethodDefinition> methods = _g410._g487(type);
		string extendedTypeName, genericArguments, unusedName;
		int genericArgumentCount;
		// Each method must be public, protected or protected internal, static, not a constructor
		// and pass _g457. It also needs at least one parameter, because the first parameter's type
		// names the extended type.
		for (var index = 0; index < methods.Count; index += 1)
		{
			if (!methods[index].IsPublic && !methods[index].IsFamily && !methods[index].IsFamilyOrAssembly)
				continue;
			if (methods[index].IsConstructor)
				continue;
			if (!methods[index].IsStatic)
				continue;
			if (!_g410._g457(methods[index]))
				continue;
			var parameters = methods[index].Parameters;
			if (parameters == null || parameters.Count == 0)
				continue;
			_g410._g474(parameters[0].ParameterType, out extendedTypeName, out genericArguments, out unusedName);
			// A generic first parameter adds its argument count to the key, so a type with two
			// arguments and a plain type of the same name get separate keys.
			if (genericArguments.Length > 0)
				genericArgumentCount = _g2084._g2093(genericArguments);
			else
				genericArgumentCount = 0;
			var key = _g1148(extendedTypeName, genericArgumentCount);
			// The _g447 mode is tested first, so it wins when both flags are set. With neither
			// flag set, the method is not stored. Adding the same type twice appends its methods
			// twice.
			if (_g410._g447)
			{
				if (isShared)
				{
					if (!frameworkSharedMethods.ContainsKey(reference))
						frameworkSharedMethods.Add(reference, new Dictionary<string, List<MethodDefinition>>());
					if (!frameworkSharedMethods[reference].ContainsKey(key))
						frameworkSharedMethods[reference].Add(key, new List<MethodDefinition>());
					frameworkSharedMethods[reference][key].Add(methods[index]);
				}
				else
				{
					if (!frameworkLocalMethods.ContainsKey(reference))
						frameworkLocalMethods.Add(reference, new Dictionary<string, List<MethodDefinition>>());
					if (!frameworkLocalMethods[reference].ContainsKey(key))
						frameworkLocalMethods[reference].Add(key, new List<MethodDefinition>());
					frameworkLocalMethods[reference][key].Add(methods[index]);
				}
			}
			else if (_g410.ConvertingDotNetCoreCode)
			{
				if (isShared)
				{
					if (!coreSharedMethods.ContainsKey(reference))
						coreSharedMethods.Add(reference, new Dictionary<string, List<MethodDefinition>>());
					if (!coreSharedMethods[reference].ContainsKey(key))
						coreSharedMethods[reference].Add(key, new List<MethodDefinition>());
					coreSharedMethods[reference][key].Add(methods[index]);
				}
				else
				{
					if (!coreLocalMethods.ContainsKey(reference))
						coreLocalMethods.Add(reference, new Dictionary<string, List<MethodDefinition>>());
					if (!coreLocalMethods[reference].ContainsKey(key))
						coreLocalMethods[reference].Add(key, new List<MethodDefinition>());
					coreLocalMethods[reference][key].Add(methods[index]);
				}
			}
		}
	}
	/// <summary>
	/// Returns null when neither mode flag is set; otherwise returns the local matches for the
	/// type.
	/// </summary>
	public static IReadOnlyList<_g1134> GetLocalExtensionMethods(TypeDefinition type)
	{
		Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> methodsByReference;
		if (_g410._g447)
			methodsByReference = frameworkLocalMethods;
		else if (_g410.ConvertingDotNetCoreCode)
			methodsByReference = coreLocalMethods;
		else
			return null;
		return FindExtensionMethods(type, methodsByReference, false);
	}
	public static IReadOnlyList<_g1134> GetSharedExtensionMethods(TypeDefinition type)
	{
		Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> methodsByReference;
		if (_g410._g447)
			methodsByReference = frameworkSharedMethods;
		else if (_g410.ConvertingDotNetCoreCode)
			methodsByReference = coreSharedMethods;
		else
			return null;
		return FindExtensionMethods(type, methodsByReference, true);
	}
	/// <summary>
	/// Returns null when the type passes _g454 (the opposite of what AddExtensionMethods requires
	/// of a scanned type), when its name comes back empty, or when App._g53 becomes set mid-scan.
	/// Otherwise it returns one _g1134 per reference that passes _g110 and has a matching key.
	/// </summary>
	private static IReadOnlyList<_g1134> FindExtensionMethods(TypeDefinition type, Dictionary<_g3945, Dictionary<string, List<MethodDefinition>>> methodsByReference, bool isShared)
	{
		if (_g410._g454(type))
			return null;
		string containerName, typeName;
		_g410._g479(type, out containerName, out typeName);
		if (typeName.Length == 0)
			return null;
		Collection<GenericParameter> genericParameters;
		int genericParameterCount;
		if (type.HasGenericParameters)
		{
			genericParameters = type.GenericParameters;
			genericParameterCount = genericParameters.Count;
		}
		else
		{
			genericParameters = null;
			genericParameterCount = 0;
		}
		// typeKey is built on the first key only, so an empty map never builds it.
		string typeKey = null;
		var matches = new List<_g1134>();
		// Records the keys processed in this call, so the same key under another reference is
		// still tested even though this call has just marked it as seen.
		var keysSeenThisCall = new HashSet<string>();
		foreach (var reference in methodsByReference.Keys)
		{
			if (App._g53)
				return null;
			if (!_g3909._g3910._g110(reference))
				continue;
			foreach (var key in methodsByReference[reference].Keys)
			{
				if (App._g53)
					return null;
				if (typeKey == null)
					typeKey = _g1148(typeName, genericParameterCount);
				// In either mode, a key's set is created on first use. If the set already holds
				// this type key from an earlier call, the key is skipped, so repeated lookups for
				// one type test only keys not checked before.
				HashSet<string> seenTypes = null;
				if (_g410._g447)
				{
					if (isShared)
					{
						if (!frameworkSharedTypesSeen.TryGetValue(key, out seenTypes))
						{
							seenTypes = new HashSet<string>();
							frameworkSharedTypesSeen.Add(key, seenTypes);
						}
						else if (seenTypes.Contains(typeKey) && !keysSeenThisCall.Contains(key))
							continue;
					}
					else if (!frameworkLocalTypesSeen.TryGetValue(key, out seenTypes))
					{
						seenTypes = new HashSet<string>();
						frameworkLocalTypesSeen.Add(key, seenTypes);
					}
					else if (seenTypes.Contains(typeKey) && !keysSeenThisCall.Contains(key))
						continue;
				}
				else if (_g410.ConvertingDotNetCoreCode)
				{
					if (isShared)
					{
						if (!coreSharedTypesSeen.TryGetValue(key, out seenTypes))
						{
							seenTypes = new HashSet<string>();
							coreSharedTypesSeen.Add(key, seenTypes);
						}
						else if (seenTypes.Contains(typeKey) && !keysSeenThisCall.Contains(key))
							continue;
					}
					else if (!coreLocalTypesSeen.TryGetValue(key, out seenTypes))
					{
						seenTypes = new HashSet<string>();
						coreLocalTypesSeen.Add(key, seenTypes);
					}
					else if (seenTypes.Contains(typeKey) && !keysSeenThisCall.Contains(key))
						continue;
				}
				// seenTypes is non-null here because the public callers return before this point
				// when neither mode flag is set.
				seenTypes.Add(typeKey);
				keysSeenThisCall.Add(key);
				string extendedTypeName;
				int extendedParameterCount;
				SplitTypeKey(key, out extendedTypeName, out extendedParameterCount);
				// On the first matching key, the reference's methods for that key are copied into
				// an array and the key loop stops, giving at most one match per reference. The
				// last argument passes the inverse of the reference's _g200.
				if (_g410._g455(type, typeName, genericParameterCount, extendedTypeName, extendedParameterCount))
				{
					var methods = methodsByReference[reference][key].ToArray();
					matches.Add(new _g1134(typeName, containerName, genericParameterCount, genericParameters, methods, !reference._g200));
					break;
				}
			}
		}
		return matches;
	}
}
