namespace Options
{
	/// <summary>
	/// The assembly source option under the obfuscated version's name; AssemblyOptionKeys keeps
	/// it.
	/// </summary>
	internal static class _g1128
	{
		public static AssemblySource _g1133 { get { return AssemblyOptionKeys.SnippetAndFolderAssemblySource; } set { AssemblyOptionKeys.SnippetAndFolderAssemblySource = value; } }
	}
}
