using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using static _g1444;
using static _g1454;

/// <summary>
/// This class tracks which namespaces are being used in the current file.
/// </summary>
static class Copyright_CalnoTia_Solutions_g1915
{
     /// <summary>
     /// Called at the start of each file.
     /// </summary>
     /// <remarks>
     /// This clears out any data gathered from the previous file.
     /// </remarks>
     public static void _g1787()
     {
          // Only per-file data is cleared here; the namespaces dictionary survives from file to
          // file and is trimmed separately by _g443.
          namespaceReplacements.Clear();
          foundClasses.Clear();
          converters.Clear();
          qualifiedTypes.Clear();
     }

     /// <summary>
     /// Resets the members found outside of any namespace and drops all namespaces
     /// that are not System, Microsoft.Win32, Microsoft.VisualBasic or Microsoft.SqlServer.
     /// </summary>
     public static void _g443()
     {
          unqualifiedMembers = new _g801();

          // The keys are gathered first and removed afterwards because a Dictionary cannot be
          // changed while its Keys are being enumerated.
          if (namespaces.Count > 0)
          {
               HashSet<string> keysToRemove = new HashSet<string>();

               foreach (string key in namespaces.Keys)
               {
                    if (!_g1448(key, "System") && !_g1448(key, "Microsoft.Win32") && !_g1448(key, "Microsoft.VisualBasic") && !_g1448(key, "Microsoft.SqlServer"))
                         keysToRemove.Add(key);
               }

               foreach (string key in keysToRemove)
                    namespaces.Remove(key);
          }
     }


     /// <summary>
     /// Determines if the passed in namespace is known.
     /// </summary>
     /// <remarks>
     /// This will check the passed-in value both as it is and prefixed with "System.".
     /// </remarks>
     public static bool _g1918(string namespaceName)
     {
          // A name given without its root still matches, so "Collections.Generic" finds a recorded
          // "System.Collections.Generic".
          return namespaces.ContainsKey(namespaceName) || namespaces.ContainsKey("System." + namespaceName);
     }

     /// <summary>
     /// Determines if the passed in namespace is known.
     /// </summary>
     /// <remarks>
     /// This will check assuming the passed-in value is a partial namespace.
     /// </remarks>
     public static bool _g1919(string namespaceName)
     {
          foreach (string key in namespaces.Keys)
          {
               // The leading period makes only whole trailing segments match: "Generic" matches
               // "System.Collections.Generic", but "eneric" does not.
               if (key == namespaceName || _g1449(key, "." + namespaceName))
                    return true;
          }

          return false;
     }

     /// <summary>
     /// Informs the system that a member with the specified name was found in the specified namespace.
     /// </summary>
     /// <param name="namespaceName">Namespace name.</param>
     /// <param name="memberName">Member name.</param>
     public static void _g1921(string namespaceName, string memberName, string secondaryName)
     {
          // Members with no namespace go into unqualifiedMembers, and their secondaryName is not
          // recorded.
          if (string.IsNullOrEmpty(namespaceName))
          {
               unqualifiedMembers._g802(memberName);
               return;
          }

          _g801 existingEntry;
          if (namespaces.TryGetValue(namespaceName, out existingEntry))
          {
               existingEntry._g802(memberName);
               existingEntry._g803(secondaryName);
          }
          else
          {
               _g801 newEntry = new _g801();
               newEntry._g802(memberName);
               newEntry._g803(secondaryName);
               namespaces.Add(namespaceName, newEntry);
          }
     }

     /// <summary>
     /// Goes thru all of the currently discovered namespaces matching the passed-in namespace and tries to find 
     /// the passed-in string value as a member within them.
     /// </summary>
     /// <param name="memberName">Method or class name.</param>
     /// <param name="namespaceName">Namespace to search.</param>
     private static bool NamespaceHasMember(string memberName, string namespaceName)
     {
          foreach (string key in namespaces.Keys)
          {
               if (Copyright_CalnoTia_Solutions_g1465(key, namespaceName))
                    if (namespaces[key].Copyright_CalnoTia_Solutions_g805(memberName) || namespaces[key].Copyright_CalnoTia_Solutions_g805(memberName + "Attribute"))
                         return true;
          }

          return false;
     }

     /// <summary>
     /// Gets partial namespaces from the total namespaces found.
     /// </summary>
     /// <param name="namespaceName">Namespace to investigate.</param>
     /// <returns>List of the sub-namespaces, or null if there are none.</returns>
     private static List<string> GetSubNamespaces(string namespaceName)
     {
          List<string> subNamespaces = null;

          foreach (string key in namespaces.Keys)
          {
               // Only keys that start with the namespace followed by a period count, so "SystemX"
               // is not taken as a child of "System".
               if (_g1466(key, namespaceName + ".", true, false))
               {
                    if (subNamespaces == null)
                         subNamespaces = new List<string>();
                    // The parent prefix and its period are cut off: with "System", the key
                    // "System.Collections.Generic" gives "Collections.Generic".
                    subNamespaces.Add(key.Substring(namespaceName.Length + 1));
               }
          }

          // This is null rather than an empty list when nothing matches, and callers check for
          // null.
          return subNamespaces;
     }

     /// <summary>
     /// Replaces each reference to a partial namespace with its full namespace where the member
     /// following it is found within that namespace.
     /// </summary>
     /// <param name="text">Text to investigate.</param>
     /// <param name="replacement">Partial and full namespace to use.</param>
     private static void ApplyReplacement(ref string text, NamespaceReplacement replacement)
     {
          int startIndex = -1;

          // The search starts at -1 + 1 = 0, and each later search begins one character past the
          // previous match, or past the inserted full namespace when one was expanded.
          while ((startIndex = _g1491(text, replacement.SubNamespace + ".", startIndex + 1, false, false)) > -1)
          {
               if (App._g21)
                    return;

               if (_g2478._g977(replacement.SubNamespace) || _g2478._g981(replacement.SubNamespace))
                    continue;

               string strEndValue = replacement.SubNamespace;
               // nextValue points at the period after the sub-namespace, so the member name is
               // read from the character after it.
               int nextValue = startIndex + strEndValue.Length;
               string currentValue = Copyright_LorriVik_g645._g654(text.Substring(nextValue + 1));
               int period = currentValue.IndexOf('.');

               // Only the first segment is kept: for "IO.File.Exists" with sub-namespace "IO",
               // currentValue becomes "File".
               if (period > -1)
                    currentValue = currentValue.Substring(0, period);

               // The sub-namespace is expanded only when that member is known in the full
               // namespace, so unrelated text that looks like "IO." is left alone.
               if (NamespaceHasMember(currentValue, replacement.FullNamespace))
               {
                    _g1484(ref text, startIndex, replacement.SubNamespace.Length, replacement.FullNamespace);
                    startIndex += replacement.FullNamespace.Length - 1;
               }
          }
     }

     [DebuggerStepThrough()]
     private static void FindNextPeriod(string text, int startIndex, out string separator, out int periodIndex)
     {
          // If no period is found, periodIndex is -1 and separator is empty.
          periodIndex = Copyright_CalnoTia_Solutions_g1490(text, '.', startIndex);
          if (periodIndex > -1)
          {
               separator = ".";
               return;
          }
          separator = "";
     }

     /// <summary>
     /// Fixes up the passed-in string by going through all known classes from the 
     /// namespaces used and adding the proper namespaces before each reference to them.
     /// </summary>
     /// <param name="text">String to convert.</param>
     /// <param name="option">Passed on to each converter.</param>
     public static void Copyright_CalnoTia_Solutions_g940(ref string text, bool option)
     {
          // Converters run in the order they were added while types were found.
          for (int loop = 0; loop < converters.Count; loop++)
               converters[loop].Copyright_CalnoTia_Solutions_g940(ref text, option);
     }

     /// <summary>
     /// Fixes up the passed-in string by going through all known classes from the 
     /// namespaces used and adding the proper namespaces before each reference to them.
     /// </summary>
     /// <param name="text">String to convert.</param>
     public static void _g941(ref string text)
     {
          for (int loop = 0; loop < converters.Count; loop++)
               converters[loop]._g941(ref text);
     }

     /// <summary>
     /// Retrieves the entries recorded for the specified namespace.
     /// </summary>
     /// <param name="namespaceName">Namespace to retrieve entries for.</param>
     public static IEnumerable<string> _g1924(string namespaceName)
     {
          _g801 existingEntry;
          if (namespaces.TryGetValue(namespaceName, out existingEntry))
               return existingEntry._g804;
          return new List<string>();
     }

     /// <summary>
     /// Retrieves a list of all directories based on the passed-in class name.
     /// </summary>
     /// <param name="namespaceName">Namespace of the class.</param>
     /// <param name="argumentCount">Number of generic arguments.</param>
     /// <param name="className">Class name.</param>
     /// <returns>List of the directories.</returns>
     private static List<string> GetDirectories(string namespaceName, int argumentCount, string className)
     {
          List<string> directories;
          // An empty namespace yields the bare class name, with no leading period.
          string fullName = (namespaceName.Length > 0 ? namespaceName + "." : "") + className;

          // The sources are tried in a fixed order and the first hit wins; if none has an entry,
          // null is returned.
          if (_g1672._g1686(fullName, out directories))
               return directories;

          if (_g372._g374.Copyright_CalnoTia_Solutions_g180(fullName, argumentCount, out directories))
               return directories;

          if (_g372.Copyright_CalnoTia_Solutions_g375.Copyright_CalnoTia_Solutions_g180(fullName, argumentCount, out directories))
               return directories;

          return null;
     }

     /// <summary>
     /// Attempts to match up the namespace to a partial namespace being used.
     /// </summary>
     /// <param name="namespaceName">String representing what was perhaps a namespace.</param>
     private static void MatchNamespace(ref string namespaceName)
     {
          foreach (string variable in namespaces.Keys)
          {
               // The first matching key in enumeration order wins. If nothing matches,
               // namespaceName keeps its value.
               if (Copyright_CalnoTia_Solutions_g1465(variable, namespaceName))
               {
                    namespaceName = variable;
                    return;
               }
               // The key is also compared after _g653 is applied to it, and it is that transformed
               // value that gets returned.
               if (Copyright_CalnoTia_Solutions_g1465(Copyright_LorriVik_g645._g653(variable), namespaceName))
               {
                    namespaceName = Copyright_LorriVik_g645._g653(variable);
                    return;
               }
          }
     }

     /// <summary>
     /// Converts the current type name.
     /// </summary>
     /// <param name="typeName">String to convert referencing the type.</param>
     /// <param name="lookupNamespaces">Passed on to the type converters; when false the found types are recorded.</param>
     /// <param name="alreadyFound">True if the passed in type was already found before.</param>
     /// <param name="needsNamespace">True if the passed in type was found to need namespaces.</param>
     /// <param name="fullNamespace">Full namespace name.</param>
     public static void Copyright_CalnoTia_Solutions_g1925(ref string typeName, bool lookupNamespaces, out bool alreadyFound, out bool needsNamespace, out string fullNamespace)
     {
          alreadyFound = false;
          needsNamespace = false;
          fullNamespace = "";

          // The name may be swapped for a matching recorded namespace before the generic part is
          // split off.
          MatchNamespace(ref typeName);
          string converted, generics;

          // If there is a generic portion to the name, separate it off now so generics are not treated as a portion of the namespace.
          int startOfGenerics = Copyright_CalnoTia_Solutions_g1490(typeName, "(Of ", 0, false, true);
          // For example, "List(Of Integer)" gives generics "(Of Integer)" and converted "List".
          if (startOfGenerics > -1)
          {
               generics = typeName.Substring(startOfGenerics);
               converted = typeName.Substring(0, startOfGenerics).TrimEnd();
          }
          else
          {
               generics = "";
               converted = typeName;
          }

          needsNamespace = ConvertType(converted, generics, lookupNamespaces, out fullNamespace);

          // Found types are recorded only when lookupNamespaces is false; otherwise only the
          // conversion is done.
          if (!lookupNamespaces)
          {
               if (needsNamespace)
               {
                    // A qualified type's namespace goes into both lists, so a later reference to
                    // that namespace name takes the qualifiedTypes branch below.
                    if (foundClasses.Contains(fullNamespace))
                    {
                         alreadyFound = true;
                         return;
                    }
                    else if (fullNamespace.Length > 0)
                    {
                         foundClasses.Add(fullNamespace);
                         qualifiedTypes.Add(fullNamespace);
                    }
               }
               else if (qualifiedTypes.Contains(typeName))
               {
                    // This returns whether or not alreadyFound is set, so the type is never added
                    // or expanded a second time.
                    if (!_g2051._g2067)
                         alreadyFound = true;
                    return;
               }
               else
               {
                    if (foundClasses.Contains(typeName))
                    {
                         alreadyFound = true;
                         return;
                    }
                    else
                         foundClasses.Add(typeName);
                    // This is reached only on a type's first sighting, and it registers that
                    // type's sub-namespace replacements.
                    _g1926(typeName);
               }
          }
     }

     /// <summary>
     /// Adds the sub-namespaces of the specified class / namespace to the list of replacements.
     /// </summary>
     /// <param name="name">Class / namespace name.</param>
     public static void _g1926(string name)
     {
          List<string> validSubNamespaces = GetSubNamespaces(name);

          if (validSubNamespaces != null)
          {
               for (int counter = 0; counter < validSubNamespaces.Count; counter++)
               {
                    string validFullNamespacePath = name + "." + validSubNamespaces[counter];
                    NamespaceReplacement textToEvaluate = new NamespaceReplacement(validSubNamespaces[counter], validFullNamespacePath);
                    namespaceReplacements.Add(textToEvaluate);
               }
          }
     }

     /// <summary>
     /// Determines if the passed in custom class has already been defined.
     /// </summary>
     /// <param name="className">Custom class name.</param>
     /// <returns>True if the custom class has already been processed, else returns false.</returns>
     public static bool _g1927(string className)
     {
          return foundClasses.Contains(className);
     }

     /// <summary>
     /// Retrieves a list of the detected custom classes in the current file.
     /// </summary>
     public static List<string> _g1928 { get { return foundClasses; } }

     /// <summary>
     /// A copy is returned, so callers cannot change the tracked list through it.
     /// </summary>
     public static List<string> _g1929 { get { if (foundClasses == null) return null; return new List<string>(foundClasses); } }

     /// <summary>
     /// Converts the specified class by appropriately adding namespaces to the passed in string.
     /// </summary>
     /// <param name="typeName">Name of the class.</param>
     /// <param name="generics">Generic portion of the type name.</param>
     /// <param name="lookupNamespaces">Passed on to the type converter.</param>
     /// <param name="fullNamespace">The full namespace info.</param>
     /// <returns>If the type needs to be converted returns true, else returns false.</returns>
     private static bool ConvertType(string typeName, string generics, bool lookupNamespaces, out string fullNamespace)
     {
          fullNamespace = "";
          bool typeWasConverted = false;

          // A name that is itself a recorded namespace is not treated as a type.
          if (!namespaces.ContainsKey(typeName))
          {
               bool partOfKeyword = false;
               // Starting at Length means the first search begins at the last character.
               int lastIndexOfPeriod = typeName.Length;

               // Prefixes are tried from longest to shortest. For "System.IO.File", "System.IO" is
               // tried with member "File" first, then "System" with "IO.File".
               while ((lastIndexOfPeriod = typeName.LastIndexOf('.', lastIndexOfPeriod - 1)) > -1)
               {
                    if (App._g21)
                         return false;

                    string currentNamespaceToEvaluate = typeName.Substring(0, lastIndexOfPeriod);
                    MatchNamespace(ref currentNamespaceToEvaluate);

                    _g801 currentEntry;
                    if (namespaces.TryGetValue(currentNamespaceToEvaluate, out currentEntry))
                    {
                         // This is set as soon as a known namespace prefix is found, even if the
                         // member is missing, and that stops the unqualified fallback below.
                         partOfKeyword = true;

                         string currentValueInNamespace = typeName.Substring(lastIndexOfPeriod + 1);
                         if (currentEntry.Copyright_CalnoTia_Solutions_g805(currentValueInNamespace))
                         {
                              typeWasConverted = true;

                              // Save off namespace info.
                              fullNamespace = currentNamespaceToEvaluate;
                              // The member name is replaced by the form the entry gives back
                              // before the converter is built.
                              currentValueInNamespace = currentEntry._g806(currentValueInNamespace);
                              int numOfArguments = _g596._g606(generics);
                              _g937 converter = new _g937(currentValueInNamespace, generics, lookupNamespaces, _g951.Copyright_CalnoTia_Solutions_g955(currentNamespaceToEvaluate, numOfArguments, currentValueInNamespace), GetDirectories(currentNamespaceToEvaluate, numOfArguments, currentValueInNamespace), currentNamespaceToEvaluate);

                              // A converter is kept only when at least one of its two flags is
                              // set.
                              if (converter._g938 || converter._g939)
                                   converters.Add(converter);
                              // The longest matching prefix wins, and shorter prefixes are not
                              // examined.
                              break;
                         }
                    }
               }

               // This is a fallback for names with no known namespace prefix that do not start
               // with "System".
               if (!partOfKeyword && !_g1448(typeName, "System") && DeclarationLookup._g971(typeName))
               {
                    typeWasConverted = true;
                    int numOfArguments = _g596._g606(generics);
                    _g937 converter = new _g937(typeName, generics, lookupNamespaces, _g951.Copyright_CalnoTia_Solutions_g955("", numOfArguments, typeName), GetDirectories("", numOfArguments, typeName), "");

                    if (converter._g938 || converter._g939)
                         converters.Add(converter);
               }

          }

          return typeWasConverted;
     }

     /// <summary>
     /// Converts the current referenced method names.
     /// </summary>
     public static void Copyright_CalnoTia_Solutions_g1930(ref string text)
     {
          // With no period, the text cannot contain any "SubNamespace." pattern, so the
          // replacements are skipped.
          if (text.IndexOf('.') == -1)
               return;

          // Replacements are applied in the order they were registered, and each one works on the
          // text left by the one before.
          for (int loop = 0; loop < namespaceReplacements.Count; loop++)
               ApplyReplacement(ref text, namespaceReplacements[loop]);
     }

     private static Dictionary<string, _g801> namespaces = new Dictionary<string, _g801>();  // Used for all the namespaces.
     private static _g801 unqualifiedMembers = new _g801();
     private static List<string> foundClasses = new List<string>();  // Used to keep track of what classes were found.
     private static List<_g937> converters = new List<_g937>();
     private static List<string> qualifiedTypes = new List<string>();  // Used to keep track of multiple variables to the same type.
     /// <summary>
     /// The entries are added by _g1926 and cleared at the start of each file.
     /// </summary>
     private static List<NamespaceReplacement> namespaceReplacements = new List<NamespaceReplacement>();  // Used to keep track of methods to change.

     private class NamespaceReplacement
     {
          public string SubNamespace;
          public string FullNamespace;

          public NamespaceReplacement(string subNamespace, string fullNamespace)
          {
               SubNamespace = subNamespace;
               FullNamespace = fullNamespace;
          }
     }
}
