/*
 * Holds private option keys for assembly handling and a dictionary from text names to
 * AssemblySource values.
 */
using System.Collections.Generic;

namespace Options
{
    public static partial class AssemblyOptionKeys
    {
        const string BypassAssemblyResolutionDialogs = "bypass_assembly_resolution_dialogs";
        /// <summary>
        /// Keys come from nameof, so they equal the member names DotNetFramework and DotNetCore;
        /// renaming a member renames its key, and lookups are case-sensitive.
        /// </summary>
        static readonly Dictionary<string, AssemblySource> AssemblySourceValues = new Dictionary<string, AssemblySource>()
        { { nameof(AssemblySource.DotNetFramework), AssemblySource.DotNetFramework }, { nameof(AssemblySource.DotNetCore), AssemblySource.DotNetCore } };
        const string AssemblySourceForSnippetAndFolderConversion = "assembly_source_for_snippet_and_folder_conversion";
    }
}
