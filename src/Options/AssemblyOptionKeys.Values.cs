namespace Options
{
    public static partial class AssemblyOptionKeys
    {
        /// <summary>
        /// The assemblies snippets and folders are converted against: .NET Framework until the
        /// user picks .NET Core.
        /// </summary>
        public static AssemblySource SnippetAndFolderAssemblySource
        {
            get { return TorbeLio.GetEnum(AssemblySourceForSnippetAndFolderConversion, nameof(AssemblySource.DotNetFramework), AssemblySourceValues); }
            set { TorbeLio.SetEnum(AssemblySourceForSnippetAndFolderConversion, value); }
        }
    }
}
