using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

/// <summary>
/// The reference index of the conversion: the assemblies the project being converted references,
/// read through Mono.Cecil (the framework's through AssemblyReferences, the others from the files
/// the project or the user names). _g3910 is the index in use; _g108 maps the names it is asked
/// for to the names it knows.
/// </summary>
internal sealed class _g3909
{
	public static readonly _g3909 _g3910 = new _g3909();

	private sealed class Reference
	{
		public readonly string Name;
		public readonly string Path;
		public readonly AssemblyDefinition Assembly;
		public readonly bool IsFramework;

		public Reference(string name, string path, AssemblyDefinition assembly, bool isFramework)
		{
			Name = name;
			Path = path;
			Assembly = assembly;
			IsFramework = isFramework;
		}
	}

	private readonly List<Reference> references = new List<Reference>();

	/// <summary>The map of names the index is asked for.</summary>
	public _g3909 _g108 => this;

	/// <summary>
	/// The name as the index knows it: an SDK's name ("Microsoft.NET.Sdk - WindowsForms") gives
	/// the shared framework it brings ("Microsoft.WindowsDesktop.App"); other names are trimmed.
	/// </summary>
	public string _g252(string name)
	{
		name = name.Trim();
		switch (name)
		{
			case AssemblyReferences.DefaultSdk: return AssemblyReferences.DefaultFramework;
			case AssemblyReferences.WindowsFormsSdk: return AssemblyReferences.WindowsFormsFramework;
			case AssemblyReferences.WpfSdk: return AssemblyReferences.WpfFramework;
			case AssemblyReferences.WebSdk: return AssemblyReferences.WebFramework;
			default: return name;
		}
	}

	/// <summary>Empties the index for the next project.</summary>
	public void Clear()
	{
		lock (references)
			references.Clear();
	}

	/// <summary>Adds a referenced assembly (from path, or "" for a framework assembly found by name).</summary>
	public void Add(string name, string path, AssemblyDefinition assembly, bool isFramework)
	{
		lock (references)
			references.Add(new Reference(name, path, assembly, isFramework));
	}

	/// <summary>The names of the assemblies in the index.</summary>
	public List<string> Names
	{
		get
		{
			lock (references)
				return references.Select(reference => reference.Name).ToList();
		}
	}

	/// <summary>The referenced assembly of the name, or null.</summary>
	public AssemblyDefinition GetAssembly(string name)
	{
		lock (references)
			return references.Where(reference => string.Equals(reference.Name, name, StringComparison.OrdinalIgnoreCase)).Select(reference => reference.Assembly).FirstOrDefault();
	}
}

/// <summary>A referenced assembly the project conversion could not find, as the assembly resolution screen lists it.</summary>
internal sealed class clsCSharpAssemblyList
{
	public readonly string Name;
	public readonly string Include;
	public readonly bool IsInBinPath;

	public clsCSharpAssemblyList(string name, string include, bool isInBinPath)
	{
		Name = name;
		Include = include;
		IsInBinPath = isInBinPath;
	}

	/// <summary>The assembly's name, the project file's Include text and whether its hint path is in a bin folder.</summary>
	public void GetIdentifyingInformation(out string name, out string include, out bool isInBinPath)
	{
		name = Name;
		include = Include;
		isInBinPath = IsInBinPath;
	}
}

/// <summary>Reads an assembly file the user points to into the reference index.</summary>
internal sealed class clsAssemblyUtil
{
	public static readonly clsAssemblyUtil Loader = new clsAssemblyUtil();

	/// <summary>The folder the user last found an assembly in.</summary>
	public static string m_lastPath { get { return AssemblyReferences.LastResolutionFolder; } set { AssemblyReferences.LastResolutionFolder = value; } }

	/// <summary>Reads the assembly file into the index; false when it is no assembly.</summary>
	public bool GetAssembly(string path, bool isInBinPath)
	{
		string error = "";
		AssemblyDefinition assembly = AssemblyReferences._g467(path, ref error);
		if (assembly == null)
			return false;
		_g3909._g3910.Add(assembly.Name.Name, path, assembly, false);
		return true;
	}
}
