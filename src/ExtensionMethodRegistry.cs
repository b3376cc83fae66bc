/*
 * Indexes public static extension methods found by reflection, grouped by referenced assembly and
 * keyed by the extended type's name plus its type-argument count. CollectExtensionMethods is
 * called once per type. It scans only accessible, non-generic, non-nested classes that carry
 * ExtensionAttribute, and files each marked method under a key built from its first parameter's
 * type. IsExtendedTypeMatch later tests a candidate type against a stored key, remembering each
 * pair of keys it has checked so that a repeated pair returns false. Both dictionaries are static
 * and shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Runtime.CompilerServices;

internal static class ExtensionMethodRegistry
{
    /// <summary>
    /// The outer key is the assembly and the inner key is a type key from MakeTypeKey; both levels
    /// are created on demand in CollectExtensionMethods.
    /// </summary>
    public static Dictionary<ReferencedAssembly, Dictionary<string, List<MethodInfo>>> ExtensionMethods = new Dictionary<ReferencedAssembly, Dictionary<string, List<MethodInfo>>>();

    /// <summary>
    /// Joins the name and count with '-', so ("Dictionary", 2) gives "Dictionary-2".
    /// </summary>
    private static string MakeTypeKey(string typeName, int typeArgumentCount)
    {
        return typeName + "-" + typeArgumentCount;
    }

    /// <summary>
    /// Reverses MakeTypeKey by splitting at the first '-': "Dictionary-2" gives "Dictionary" and 2.
    /// A key with no '-' gives the whole string and a count of 0.
    /// </summary>
    private static void SplitTypeKey(string typeKey, out string typeName, out int typeArgumentCount)
    {
        int separatorIndex = typeKey.IndexOf('-');
        if (separatorIndex > -1)
        {
            typeName = typeKey.Substring(0, separatorIndex);
            typeArgumentCount = int.Parse(typeKey.Substring(separatorIndex + 1));
        }
        else
        {
            typeName = typeKey;
            typeArgumentCount = 0;
        }
    }

    /// <summary>
    /// Only classes that pass the helper's accessibility check and are neither generic nor nested
    /// are scanned for extension methods.
    /// </summary>
    private static bool IsExtensionClassCandidate(Type type)
    {
        return ReflectionHelper.IsAccessibleType(type) && !type.IsGenericType && !type.IsNested;
    }

    public static void CollectExtensionMethods(ReferencedAssembly assembly, Type type, string typeName, int typeArgumentCount)
    {
        if (!IsExtensionClassCandidate(type))
            return;

        foreach (CustomAttributeData attribute in type.GetCustomAttributesData())
        {
            if (attribute.AttributeType == typeof(ExtensionAttribute))
            {
                // class with [Extension]

                MethodInfo[] methods = type.GetMethods(ReflectionHelper.PublicStaticMethods);
                // Runs once, for the first ExtensionAttribute found on the class, and skips
                // methods the helper marks as special.
                for (int i = 0; i < methods.Length; i++)
                {
                    if (!ReflectionHelper.IsSpecialMethod(methods[i]))
                    {
                        foreach (CustomAttributeData methodAttribute in methods[i].GetCustomAttributesData())
                        {
                            if (methodAttribute.AttributeType == typeof(ExtensionAttribute))
                            {
                                // method with [Extension]

                                ParameterInfo[] parameters = methods[i].GetParameters();
                                // A method with no parameters has no extended type, so its
                                // attribute scan stops and it is not registered.
                                if (parameters == null || parameters.Length == 0)
                                    break;

                                string extendedTypeName;
                                string typeArguments;
                                string typeQualifier;
                                ReflectionHelper.SplitTypeName(parameters[0].ParameterType, out extendedTypeName, out typeArguments, out typeQualifier);

                                int extendedArgumentCount;
                                // An empty type-argument string means a non-generic extended type,
                                // giving a count of 0.
                                if (typeArguments.Length > 0)
                                    extendedArgumentCount = TypeNameParser.CountTypeArguments(typeArguments);
                                else
                                    extendedArgumentCount = 0;

                                string key = MakeTypeKey(extendedTypeName, extendedArgumentCount);
                                // Creates the per-assembly dictionary and the per-key list on
                                // first use, before adding the method.
                                if (!ExtensionMethods.ContainsKey(assembly))
                                    ExtensionMethods.Add(assembly, new Dictionary<string, List<MethodInfo>>());
                                if (!ExtensionMethods[assembly].ContainsKey(key))
                                    ExtensionMethods[assembly].Add(key, new List<MethodInfo>());
                                ExtensionMethods[assembly][key].Add(methods[i]);

                                // Stops at the method's first ExtensionAttribute, so one call adds
                                // each method at most once.
                                break;
                            }
                        }
                    }
                }

                // Once the class's ExtensionAttribute has been handled, its remaining attributes
                // are not examined.
                break;
            }
        }
    }

    /// <summary>
    /// Maps each extended type key to the set of candidate type keys already tested against it.
    /// </summary>
    private static Dictionary<string, HashSet<string>> checkedTypeKeys = new Dictionary<string, HashSet<string>>();

    /// <summary>
    /// Returns the compatibility result only the first time a given extendedTypeKey and
    /// typeName/typeArgumentCount pair is seen; any later call with the same pair returns false,
    /// even if the first answer was true. The Type argument is not part of the cache key.
    /// </summary>
    public static bool IsExtendedTypeMatch(string extendedTypeKey, Type type, string typeName, int typeArgumentCount)
    {
        string typeKey = MakeTypeKey(typeName, typeArgumentCount);

        if (!checkedTypeKeys.ContainsKey(extendedTypeKey))
            checkedTypeKeys.Add(extendedTypeKey, new HashSet<string>());
        else if (checkedTypeKeys[extendedTypeKey].Contains(typeKey))
            return false;
        checkedTypeKeys[extendedTypeKey].Add(typeKey);

        string extendedTypeName;
        int extendedArgumentCount;
        // Decodes the stored key back into a name and count for IsTypeCompatible.
        SplitTypeKey(extendedTypeKey, out extendedTypeName, out extendedArgumentCount);
        return ReflectionHelper.IsTypeCompatible(type, typeName, typeArgumentCount, extendedTypeName, extendedArgumentCount);
    }
}
