/*
 * Strips namespace qualifiers from a fixed list of well-known types in code text, for example
 * turning "System.Math" into "Math", and reports the namespaces that must then be imported.
 * Callers flag names with MarkConflict so they are left qualified, and ResetConflicts clears every
 * flag. The flags are static, so they persist across RemoveQualifiers calls until they are reset.
 */
using System;
using System.Collections.Generic;

internal static class QualifiedTypeSimplifier
{
    private static readonly List<QualifiedType> qualifiedTypes = new List<QualifiedType>() {
        new QualifiedType("Array", "System"),
        new QualifiedType("Convert", "System"),
        new QualifiedType("DateTime", "System"),
        new QualifiedType("Math", "System"),
        new QualifiedType("StringComparison", "System"),
        new QualifiedType("MessageBox", "System.Windows.Forms"),
    };

    /// <summary>
    /// Clears the conflict flag on every entry.
    /// </summary>
    public static void ResetConflicts()
    {
        foreach (QualifiedType m in qualifiedTypes)
            m.HasConflict = false;
    }

    /// <summary>
    /// Flags every entry with a matching type name; a name not in the list is ignored.
    /// </summary>
    public static void MarkConflict(string typeName)
    {
        foreach (QualifiedType m in qualifiedTypes)
        {
            if (m.TypeName == typeName)
                m.HasConflict = true;
        }
    }

    /// <summary>
    /// Returns true when at least one qualifier was removed; requiredNamespaces stays null when
    /// nothing changed. On cancellation it returns false, even though code may already have been
    /// changed through the ref parameter.
    /// </summary>
    public static bool RemoveQualifiers(ref string code, out HashSet<string> requiredNamespaces)
    {
        requiredNamespaces = null;

        bool changed = false;

        foreach (QualifiedType m in qualifiedTypes)
        {
            if (!m.HasConflict)
            {
                int index = -1;
                // Each search resumes one character past the last hit. After a removal that
                // position is the start of the now-bare type name, so the search moves on past it.
                while ((index = CodeSearch.FindWord(code, m.Namespace + "." + m.TypeName, index + 1, false, true)) > -1)
                {
                    if (App.ConversionCancelled)
                        return false;

                    // A hit is skipped when "::" comes just before it, as in
                    // "global::System.Math", or when the registry knows a class, struct,
                    // interface, delegate, enum or generic type of the same bare name.
                    if (!StringUtility.TrimmedEndsWith(code.Substring(0, index), "::")
                        && !TypeNameRegistry.IsClassName(m.TypeName) && !TypeNameRegistry.IsStructName(m.TypeName) && !TypeNameRegistry.IsInterfaceName(m.TypeName) && !TypeNameRegistry.IsDelegateName(m.TypeName)
                        && !TypeNameRegistry.IsEnumName(m.TypeName) && !TypeNameRegistry.IsGenericClassName(m.TypeName) && !TypeNameRegistry.IsGenericInterfaceName(m.TypeName))
                    {
                        changed = true;

                        if (requiredNamespaces == null)
                            requiredNamespaces = new HashSet<string>();
                        requiredNamespaces.Add(m.Namespace);

                        // Removes the namespace and its dot: "System.Convert.ToInt32" becomes
                        // "Convert.ToInt32".
                        code = code.Remove(index, (m.Namespace + ".").Length);
                    }
                }
            }
        }

        return changed;
    }

    private class QualifiedType
    {
        public string TypeName;
        public string Namespace;
        public bool HasConflict;
        public QualifiedType(string typeName, string typeNamespace)
        {
            TypeName = typeName;
            Namespace = typeNamespace;
        }
    }
}
