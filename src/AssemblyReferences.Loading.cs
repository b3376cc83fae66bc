using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Mono.Cecil;

/// <summary>
/// Where the framework's assemblies are found and how assemblies are read (through Mono.Cecil)
/// into the reference index: the .NET Framework's from the running runtime's folder, .NET Core's
/// from the latest version of the shared frameworks of the dotnet installation, and any other
/// from its file. The obfuscated names are the ones the index's other parts call.
/// </summary>
public static partial class AssemblyReferences
{
	static AssemblyReferences()
	{
		frameworkAssemblies = new Dictionary<string, AssemblyDefinition>(StringComparer.OrdinalIgnoreCase);
		coreAssemblies = new Dictionary<string, AssemblyDefinition>(StringComparer.OrdinalIgnoreCase);
		frameworkTypeNames = new Dictionary<TypeReference, TypeNames>();
		coreTypeNames = new Dictionary<TypeReference, TypeNames>();
		frameworkTypeInfos = new Dictionary<TypeReference, _g388>();
		coreTypeInfos = new Dictionary<TypeReference, _g388>();
		frameworkParameterFlags = new Dictionary<ParameterDefinition, bool>();
		coreParameterFlags = new Dictionary<ParameterDefinition, bool>();
		sharedFrameworkNames = new[] { DefaultFramework, WindowsFormsFramework, WebFramework };

		referenceAssemblyFolder = RuntimeEnvironment.GetRuntimeDirectory();
		lastResolutionFolder = DorbevoSettings.GetUserValue(LastResolutionFolderKey, "");

		// The shared frameworks of the dotnet installation: the one DOTNET_ROOT names comes
		// first, then the usual installation folders.
		List<string> sharedRoots = new List<string>();
		string dotnetRoot = Environment.GetEnvironmentVariable("DOTNET_ROOT");
		if (!string.IsNullOrEmpty(dotnetRoot))
			sharedRoots.Add(Path.Combine(dotnetRoot, "shared"));
		sharedRoots.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "dotnet", "shared"));
		sharedRoots.Add("/usr/share/dotnet/shared");
		sharedRoots.Add("/usr/lib/dotnet/shared");
		sharedRoots.Add("/usr/local/share/dotnet/shared");
		sharedRoots = sharedRoots.Where(Directory.Exists).ToList();
		gacRoot = sharedRoots.Count > 0 ? sharedRoots[0] : "";
		sharedFrameworkRoot = sharedRoots.Count > 1 ? sharedRoots[1] : gacRoot;

		// The latest version of the core framework is the one converted code is read against.
		referenceVersion = "";
		if (gacRoot.Length > 0 && Directory.Exists(Path.Combine(gacRoot, DefaultFramework)))
			foreach (string versionFolder in Directory.GetDirectories(Path.Combine(gacRoot, DefaultFramework)))
			{
				string version = Path.GetFileName(versionFolder);
				if (referenceVersion.Length == 0 || IsLaterVersion(version, referenceVersion))
					referenceVersion = version;
			}
		frameworkReferenceRoot = referenceVersion.Length == 0 ? "" : Path.Combine(gacRoot, DefaultFramework, referenceVersion);
	}

	/// <summary>
	/// Reads the framework assembly of the name (for the .NET flavour being converted), once;
	/// isFramework tells whether it is one of the framework's. null (with error set) when the
	/// framework has no assembly of that name.
	/// </summary>
	static internal AssemblyDefinition Copyright_LorriVik_g466(string assemblyName, out bool isFramework, ref string error)
	{
		isFramework = false;
		AssemblyDefinition assembly = GetLoadedAssembly(assemblyName);
		if (assembly != null)
		{
			isFramework = true;
			return assembly;
		}

		List<string> folders = new List<string>();
		if (ConvertingDotNetCoreCode)
		{
			if (referenceVersion.Length > 0)
				foreach (string frameworkName in sharedFrameworkNames)
					folders.Add(Path.Combine(gacRoot, frameworkName, referenceVersion));
		}
		else
		{
			folders.Add(referenceAssemblyFolder);
			folders.Add(Path.Combine(referenceAssemblyFolder, "Facades"));
		}

		foreach (string folder in folders)
		{
			string path = Path.Combine(folder, assemblyName + ".dll");
			if (!File.Exists(path))
				continue;
			assembly = _g467(path, ref error);
			if (assembly == null)
				return null;
			isFramework = true;
			if (ConvertingDotNetCoreCode)
				coreAssemblies[assemblyName] = assembly;
			else
				frameworkAssemblies[assemblyName] = assembly;
			return assembly;
		}

		error = "The framework has no assembly " + assemblyName + ".";
		return null;
	}

	/// <summary>The folder the user last found an assembly in; it is kept in the settings.</summary>
	static internal string LastResolutionFolder
	{
		get { return lastResolutionFolder; }
		set
		{
			lastResolutionFolder = value;
			DorbevoSettings.SetUserValue(LastResolutionFolderKey, value);
		}
	}

	/// <summary>
	/// Reads the assembly file; the assemblies it references are looked for beside it and among
	/// the framework's. null (with error set) when the file is no assembly or can't be read.
	/// </summary>
	static internal AssemblyDefinition _g467(string path, ref string error)
	{
		DefaultAssemblyResolver resolver = new DefaultAssemblyResolver();
		resolver.AddSearchDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		resolver.AddSearchDirectory(ConvertingDotNetCoreCode && frameworkReferenceRoot.Length > 0 ? frameworkReferenceRoot : referenceAssemblyFolder);
		try
		{
			return AssemblyDefinition.ReadAssembly(path, new ReaderParameters { AssemblyResolver = resolver, InMemory = true });
		}
		catch (Exception ex) when (ex is BadImageFormatException || ex is IOException || ex is UnauthorizedAccessException)
		{
			error = path + " could not be read as an assembly: " + ex.Message;
			return null;
		}
	}

	/// <summary>The first part of a dotted name ("System" of "System.Xml.Linq"), or "" for a name with no dot.</summary>
	static private string _g450(string name)
	{
		int dotIndex = name.IndexOf('.');
		return dotIndex > -1 ? name.Substring(0, dotIndex) : "";
	}

	/// <summary>True when the prefix starts the framework's namespaces or the name of an assembly the index holds.</summary>
	static private bool _g465(string prefix)
	{
		if (prefix == "System" || prefix == "Microsoft" || prefix == "Windows" || prefix == "Mono")
			return true;
		return frameworkAssemblies.Keys.Concat(coreAssemblies.Keys).Concat(_g3909._g3910.Names).Any(name => name == prefix || name.StartsWith(prefix + "."));
	}

}

/// <summary>
/// Information the reference index keeps for a type of a referenced assembly. Its members are the
/// type tables' (TypeKindHelper.3.cs, not in the build).
/// </summary>
internal sealed class _g388
{
}
