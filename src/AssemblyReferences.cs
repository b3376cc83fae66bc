/*
 * Helpers for locating and describing referenced assemblies and their types through Mono.Cecil,
 * keyed to whether .NET Framework or .NET Core code is being converted. The two Converting…
 * properties choose the mode, and each lookup cache exists in a framework and a core copy.
 * GetLoadedAssembly, GetTypeNames and ResolveType consult the cache for the current mode, and
 * GetTypeNames fills its cache on a miss. Other members probe shared framework folders on disk,
 * compare dotted version strings and enumerate public types, stopping early once App._g53 is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Mono.Cecil;
using Mono.Collections.Generic;

public static partial class AssemblyReferences
{
	public const string MscorlibAssemblyName = "mscorlib";
	public const string CoreLibAssemblyName = "System.Private.CoreLib";
	public const string DefaultSdk = "Microsoft.NET.Sdk";
	public const string DefaultFramework = "Microsoft.NETCore.App";
	public const string WindowsFormsSdk = "Microsoft.NET.Sdk - WindowsForms";
	public const string WindowsFormsFramework = "Microsoft.WindowsDesktop.App";
	public const string WpfSdk = "Microsoft.NET.Sdk - WPF";
	public const string WpfFramework = "Microsoft.WindowsDesktop.App";
	public const string WebSdk = "Microsoft.NET.Sdk.Web";
	public const string WebFramework = "Microsoft.AspNetCore.App";

	/// <summary>
	/// Not readonly, unlike the roots below; it is probed first by SharedFrameworkFolderExists and
	/// exposed through GACRootUsedForSystemAssembly.
	/// </summary>
	private static string gacRoot;
	private static string lastResolutionFolder;
	private static readonly string frameworkReferenceRoot;
	private static readonly string sharedFrameworkRoot;
	private static readonly string[] sharedFrameworkNames;
	private static readonly string referenceAssemblyFolder;
	private static readonly string referenceVersion;
	/// <summary>
	/// Each dictionary pair holds one cache per conversion mode, so entries built for framework
	/// code never answer core lookups and the reverse.
	/// </summary>
	private static readonly Dictionary<string, AssemblyDefinition> frameworkAssemblies;
	private static readonly Dictionary<string, AssemblyDefinition> coreAssemblies;
	private static readonly Dictionary<TypeReference, TypeNames> frameworkTypeNames;
	private static readonly Dictionary<TypeReference, TypeNames> coreTypeNames;
	private static readonly Dictionary<TypeReference, _g388> frameworkTypeInfos;
	private static readonly Dictionary<TypeReference, _g388> coreTypeInfos;
	private static readonly Dictionary<ParameterDefinition, bool> frameworkParameterFlags;
	private static readonly Dictionary<ParameterDefinition, bool> coreParameterFlags;

	private const string LastResolutionFolderKey = "last_assembly_resolution_folder";

	/// <summary>
	/// The ref parameter returns the name as normalized by _g252. gacRoot is probed only when its
	/// length exceeds Module1.gw. sharedFrameworkRoot is skipped when it equals gacRoot, so the
	/// same folders are not checked twice. The result is false when no combination of shared
	/// framework name and folder exists.
	/// </summary>
	static internal bool SharedFrameworkFolderExists(ref string folderName)
	{
		folderName = _g3909._g3910._g108._g252(folderName);
		string separator = Path.DirectorySeparatorChar.ToString();

		if (gacRoot.Length > Module1.gw)
		{
			foreach (string frameworkName in sharedFrameworkNames)
			{
				if (Directory.Exists(gacRoot + separator + frameworkName + separator + folderName))
				{
					return true;
				}
			}
		}

		if (sharedFrameworkRoot != gacRoot)
		{
			foreach (string frameworkName in sharedFrameworkNames)
			{
				if (Directory.Exists(sharedFrameworkRoot + separator + frameworkName + separator + folderName))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// When _g2973.Current._g515 is set, _g508 decides the answer; otherwise Options._g1128._g1133
	/// is compared with Module1.gx.
	/// </summary>
	static internal bool ConvertingDotNetCoreCode
	{
		get
		{
			return _g2973.Current._g515 ? _g2973.Current._g508 : (int)Options._g1128._g1133 == Module1.gx;
		}
	}

	/// <summary>
	/// When _g515 is set, _g508 as 0 or 1 is compared with Module1.gy; otherwise the option must
	/// equal AssemblySource.DotNetFramework. If neither mode property is true, the cached lookups
	/// return null and nothing gets cached.
	/// </summary>
	static internal bool ConvertingDotNetFrameworkCode
	{
		get
		{
			return _g2973.Current._g515 ? (_g2973.Current._g508 ? 1 : 0) == Module1.gy : Options._g1128._g1133 == AssemblySource.DotNetFramework;
		}
	}

	/// <summary>
	/// The name is normalized in place. It counts as unrecognized only when its _g450 prefix is
	/// longer than Module1.hb and _g465 rejects that prefix.
	/// </summary>
	static internal bool IsUnrecognizedName(ref string name)
	{
		name = _g3909._g3910._g108._g252(name);
		string prefix = _g450(name);

		if (prefix.Length > Module1.hb)
		{
			return !_g465(prefix);
		}

		return false;
	}

	static public string ReferenceAssemblyFolder
	{
		get
		{
			return referenceAssemblyFolder;
		}
	}

	/// <summary>
	/// When both strings have a separator, their leading integers are compared: greater gives true,
	/// equal recurses on the remainders, and smaller or unparseable gives false. When only the
	/// first has one, its leading number needs only to be at least the other whole value. When the
	/// first has none, it must parse and be strictly greater than the other's leading number.
	/// </summary>
	static private bool IsLaterVersion(string version, string otherVersion)
	{
		int major, otherMajor;
		int dotIndex = version.IndexOf((char)Module1.hd);

		if (dotIndex > -1)
		{
			int otherDotIndex = otherVersion.IndexOf('.');
			if (otherDotIndex > -1)
			{
				if (int.TryParse(version.Substring(0, dotIndex), out major) && int.TryParse(otherVersion.Substring(0, otherDotIndex), out otherMajor))
				{
					if (major > otherMajor)
					{
						return true;
					}

					if (major == otherMajor)
					{
						return IsLaterVersion(version.Substring(dotIndex + 1), otherVersion.Substring(otherDotIndex + 1));
					}
				}

				return false;
			}

			if (int.TryParse(version.Substring(0, dotIndex), out major) && int.TryParse(otherVersion, out otherMajor))
			{
				return major >= otherMajor;
			}

			return false;
		}

		if (!int.TryParse(version, out major))
		{
			return false;
		}

		int otherVersionDotIndex = otherVersion.IndexOf('.');
		if (otherVersionDotIndex > -1)
		{
			return int.TryParse(otherVersion.Substring(0, otherVersionDotIndex), out otherMajor) && major > otherMajor;
		}

		return int.TryParse(otherVersion, out otherMajor) && major > otherMajor;
	}

	/// <summary>
	/// Returns null when the name is absent or when neither conversion mode applies.
	/// </summary>
	static public AssemblyDefinition GetLoadedAssembly(string assemblyName)
	{
		AssemblyDefinition assembly;

		if (ConvertingDotNetFrameworkCode)
		{
			if (frameworkAssemblies.TryGetValue(assemblyName, out assembly))
			{
				return assembly;
			}
		}
		else if (ConvertingDotNetCoreCode)
		{
			if (coreAssemblies.TryGetValue(assemblyName, out assembly))
			{
				return assembly;
			}
		}

		return null;
	}

	static public string GACRootUsedForSystemAssembly
	{
		get
		{
			return gacRoot;
		}
	}

	static private bool TryGetPrefix(string name, out string prefix)
	{
		prefix = _g450(name);
		return prefix.Length > Module1.hl;
	}

	/// <summary>
	/// Cuts at the first Module1.hq character and trims trailing whitespace from what remains; text
	/// without the marker is returned unchanged.
	/// </summary>
	static internal string TrimAtMarker(string text)
	{
		int markerIndex = text.IndexOf((char)Module1.hq);

		if (markerIndex > -1)
		{
			return text.Substring(0, markerIndex).TrimEnd(Array.Empty<char>());
		}

		return text;
	}

	/// <summary>
	/// After Module1.hu characters become dots, each pass removes one backtick plus the arity
	/// digits up to the nearer following '.' or '&lt;'. If neither follows, the name is cut at the
	/// backtick. For example, List`1&lt;T&gt; becomes List&lt;T&gt;. The loop ends because every
	/// pass deletes a backtick.
	/// </summary>
	static private string RemoveGenericArity(string typeName)
	{
		typeName = typeName.Replace((char)Module1.hu, '.');

		int tickIndex;
		while ((tickIndex = typeName.IndexOf('`')) > -1)
		{
			int angleIndex = typeName.IndexOf('<', tickIndex + 1);
			if (angleIndex > -1)
			{
				int dotIndex = typeName.IndexOf('.', tickIndex + 1);
				if (dotIndex != -1 && dotIndex < angleIndex)
				{
					typeName = typeName.Remove(tickIndex, dotIndex - tickIndex);
				}
				else
				{
					typeName = typeName.Remove(tickIndex, angleIndex - tickIndex);
				}
			}
			else
			{
				int dotIndex = typeName.IndexOf('.', tickIndex + 1);
				if (dotIndex > -1)
				{
					typeName = typeName.Remove(tickIndex, dotIndex - tickIndex);
				}
				else
				{
					typeName = typeName.Substring(0, tickIndex);
				}
			}
		}

		return typeName;
	}

	/// <summary>
	/// hasSetter is true only when a setter exists. The getter is returned whenever hasGetter ends
	/// true, otherwise the setter, which may be null.
	/// </summary>
	static internal MethodDefinition GetPropertyAccessor(PropertyDefinition property, out bool hasGetter, out bool hasSetter)
	{
		hasGetter = Module1.hx != 0;
		hasSetter = false;

		MethodDefinition getter = property.GetMethod;
		if (getter != null)
		{
			hasGetter = true;
		}

		MethodDefinition setter = property.SetMethod;
		if (setter != null)
		{
			hasSetter = true;
		}

		return hasGetter ? getter : setter;
	}

	/// <summary>
	/// Matches the generic parameter by FullName among the declaring type's parameters; Module1.hy
	/// is returned for non-generic-parameter types or when nothing matches.
	/// </summary>
	static internal int GetTypeGenericParameterPosition(TypeReference type, TypeDefinition declaringType)
	{
		if (type.IsGenericParameter)
		{
			foreach (var genericParameter in declaringType.GenericParameters)
			{
				if (genericParameter.FullName == type.FullName)
				{
					return genericParameter.Position;
				}
			}
		}

		return Module1.hy;
	}

	/// <summary>
	/// Same matching against the method's own generic parameters, with Module1.hz as the no-match
	/// result.
	/// </summary>
	static internal int GetMethodGenericParameterPosition(TypeReference type, MethodDefinition method)
	{
		if (type.IsGenericParameter)
		{
			foreach (var genericParameter in method.GenericParameters)
			{
				if (genericParameter.FullName == type.FullName)
				{
					return genericParameter.Position;
				}
			}
		}

		return Module1.hz;
	}

	/// <summary>
	/// On a cache miss, arity is stripped from both names for generic instances and open generic
	/// types. Module1.ia characters in the full name become dots, and the pair is stored for the
	/// current mode. The add runs only after a failed lookup in that same dictionary, so it does
	/// not meet a duplicate key. With neither mode active, names are recomputed on every call.
	/// </summary>
	static internal void GetTypeNames(TypeReference type, out string name, out string fullName)
	{
		TypeNames cached;

		if (ConvertingDotNetFrameworkCode)
		{
			if (frameworkTypeNames.TryGetValue(type, out cached))
			{
				name = cached.Name;
				fullName = cached.FullName;
				return;
			}
		}
		else if (ConvertingDotNetCoreCode)
		{
			if (coreTypeNames.TryGetValue(type, out cached))
			{
				name = cached.Name;
				fullName = cached.FullName;
				return;
			}
		}

		if (type.IsGenericInstance || type.HasGenericParameters)
		{
			name = RemoveGenericArity(type.Name);
		}
		else
		{
			name = type.Name;
		}

		if (type.IsGenericInstance || type.HasGenericParameters)
		{
			fullName = RemoveGenericArity(type.FullName);
		}
		else
		{
			fullName = type.FullName;
		}

		fullName = fullName.Replace((char)Module1.ia, '.');

		if (ConvertingDotNetFrameworkCode)
		{
			frameworkTypeNames.Add(type, new TypeNames(name, fullName));
		}
		else if (ConvertingDotNetCoreCode)
		{
			coreTypeNames.Add(type, new TypeNames(name, fullName));
		}
	}

	/// <summary>
	/// A parameter that is out but not in is reported as out-only and never by-reference; every
	/// other parameter is by-reference exactly when its type is a by-ref type.
	/// </summary>
	static internal void GetParameterDirection(ParameterDefinition parameter, out bool isByReference, out bool isOutOnly)
	{
		if (parameter.IsOut && !parameter.IsIn)
		{
			isOutOnly = Module1.id != 0;
			isByReference = false;
		}
		else
		{
			isOutOnly = false;
			isByReference = parameter.ParameterType.IsByReference;
		}
	}

	/// <summary>
	/// Cecil's own resolution is tried first. On failure, the assembly named by the type's scope is
	/// looked up for the current mode and searched by full name, so null comes back only when both
	/// fail.
	/// </summary>
	static internal TypeDefinition ResolveType(TypeReference type)
	{
		TypeDefinition definition = type.Resolve();

		if (definition == null)
		{
			AssemblyDefinition assembly = GetLoadedAssembly(type.Scope.ToString());
			if (assembly != null)
			{
				definition = assembly.MainModule.GetType(type.FullName);
			}
		}

		return definition;
	}

	/// <summary>
	/// Copies into a new list so callers can change it without altering the Cecil collection.
	/// </summary>
	static internal List<InterfaceImplementation> GetInterfaces(this TypeDefinition type)
	{
		return new List<InterfaceImplementation>(from InterfaceImplementation subInterface in type.Interfaces
			select subInterface);
	}

	/// <summary>
	/// Follows DeclaringType upward; a type that is not nested is returned as itself.
	/// </summary>
	static internal TypeDefinition GetOutermostType(this TypeDefinition type)
	{
		TypeDefinition outermostType = type;

		while (outermostType.DeclaringType != null)
		{
			outermostType = outermostType.DeclaringType;
		}

		return outermostType;
	}

	/// <summary>
	/// Collects top-level types that are not IsNotPublic, plus nested types two levels deep that
	/// are neither IsNotPublic nor IsNestedPrivate; deeper nesting is not visited. App._g53 is
	/// checked before each type, and a partial result is returned once it is set.
	/// </summary>
	static internal Collection<TypeDefinition> GetPublicTypes(this AssemblyDefinition assembly)
	{
		var result = new Collection<TypeDefinition>();
		foreach (TypeDefinition type in assembly.MainModule.Types)
		{
			if (App._g53)
			{
				return result;
			}

			if (!type.IsNotPublic)
			{
				result.Add(type);
				foreach (TypeDefinition nestedType in type.NestedTypes)
				{
					if (App._g53)
					{
						return result;
					}

					if (!nestedType.IsNotPublic && !nestedType.IsNestedPrivate)
					{
						result.Add(nestedType);
						foreach (TypeDefinition subNestedType in nestedType.NestedTypes)
						{
							if (App._g53)
							{
								return result;
							}

							if (!subNestedType.IsNotPublic && !subNestedType.IsNestedPrivate)
							{
								result.Add(subNestedType);
							}
						}
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// False when filePath is missing. An empty comparison path makes the result depend on
	/// Module1.iq alone; otherwise the first file must have a strictly later UTC write time.
	/// </summary>
	static private bool IsNewerThan(string filePath, string otherFilePath)
	{
		if (File.Exists(filePath))
		{
			if (otherFilePath.Length == 0)
			{
				return Module1.iq != 0;
			}

			return File.GetLastWriteTimeUtc(filePath) > File.GetLastWriteTimeUtc(otherFilePath);
		}

		return false;
	}

	/// <summary>
	/// Immutable name pair cached per TypeReference by GetTypeNames.
	/// </summary>
	private sealed class TypeNames
	{
		readonly public string Name;
		readonly public string FullName;

		public TypeNames(string name, string fullName)
		{
			Name = name;
			FullName = fullName;
		}
	}
}
