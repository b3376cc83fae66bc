/*
 * Converts Visual Basic type names and declarations into C# type text and works out the delegate
 * type for event handlers. ConvertVBType maps intrinsic names through IntrinsicTypeMap and stores
 * every computed result in the static ConvertedTypeCache, which keeps it until ResetCache is
 * called. GetDelegateType first tries a member-based lookup through GetEventHandlerType. If that
 * gives only the default, it builds a type name from the "EventArgs" text in the source. The web
 * and application-base helpers choose base-class names from simple string matches.
 */
using System;
using System.Collections.Generic;


static class VBTypeConversion
{

	/// <summary>
	/// Each key is a VB keyword type name and each value is its C# spelling. Date maps to
	/// System.DateTime because C# has no keyword for it. Lookups use the default case-sensitive
	/// comparer, so "Integer" matches but "integer" does not.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> IntrinsicTypeMap = new System.Collections.Generic.Dictionary<string, string>(){{ "Integer", "int" }, { "Double", "double" }, { "String", "string" }, { "Boolean", "bool" }, { "Object", "object" }, { "Short", "short" }, { "Long", "long" }, { "Decimal", "decimal" }, { "Single", "float" }, { "Char", "char" }, { "Byte", "byte" }, { "SByte", "sbyte" }, { "UShort", "ushort" }, { "UInteger", "uint" }, { "ULong", "ulong" }, { "Date", "System.DateTime" }};

	/// <summary>
	/// Holds every input string given to ConvertVBType together with its result, except
	/// parenthesised inputs. Entries persist until ResetCache.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> ConvertedTypeCache = new System.Collections.Generic.Dictionary<string, string>();

	public static void ResetCache()
	{
		// After clearing, each later ConvertVBType call recomputes its result and adds it again.
		ConvertedTypeCache.Clear();
	}

	public static string ReplaceIntrinsicTypeNames(string source)
	{
		// All sixteen pairs are applied in turn, each to the output of the previous replacement.
		foreach (KeyValuePair<string, string> KeyAndValue in VBTypeConversion.IntrinsicTypeMap)
		{
			source = _g3035._g3078(source, KeyAndValue.Key, KeyAndValue.Value, true, true);
		}
		return source;
	}

	public static void ParseNameAndType(string source, int nameStart, out string name, out string typeName, out string remainder)
	{
		// If parsing fails or finds no type part, typeName stays "".
		typeName = "";
		string partType = "";
		// Parsing begins one character past nameStart, and the text is trimmed first.
		if (Copyright_LorriVik_g2541._g180(source.Substring((nameStart + 1)).Trim(), out name, out partType, out remainder, false, false) && partType.Length > 0)
		{
			if (_g659._g663(partType, "(Of "))
			{
				typeName = partType;
			}
			else if (_g659.Copyright_LorriVik_g661(partType, '<'))
			{
				typeName = _g1873.Copyright_LorriVik_g1886(partType);
			}
			else
			{
				typeName = partType;
			}
			// Whichever branch set typeName, this call then adjusts it in place.
			Copyright_LorriVik_g3941.Copyright_LorriVik_g3971(ref typeName);
		}
	}

	public static bool IsWebPageContext(string baseClassName)
	{
		// True when the first check passes, or when a non-empty base class name matches one of
		// WebBaseClassNames.
		return (_g1914._g1915(_g4217._g3818._g602) || baseClassName.Length > 0 && InheritsWebBaseClass(baseClassName));
	}

	private static readonly System.Collections.Generic.List<string> WebBaseClassNames = new System.Collections.Generic.List<string>(){"Page", "MasterPage", "DataBoundLiteralControl", "DataSourceControl", "UI.Control", "UI.UserControl"};

	private static bool InheritsWebBaseClass(string baseClassName)
	{
		if (baseClassName.Length == 0)
		{
			return false;
		}
		// The first name that matches any of the three checks returns true.
		foreach (string className in WebBaseClassNames)
		{
			if (_g3035._g3058(baseClassName, className) || _g3035._g3060(baseClassName, -1, "." + className, false, false, false))
			{
				return true;
			}
			if (_g4707._g3818._g2247(baseClassName, 0, className, 0))
			{
				return true;
			}
		}
		return false;
	}

	public static string GetApplicationBaseClassName(_g4573 applicationBaseType)
	{
		string returnValue = "Microsoft.VisualBasic.ApplicationServices.ApplicationBase";

		// Any value other than the two listed keeps the general ApplicationBase.
		switch (applicationBaseType)
		{
			case _g4573.WindowsFormBase:
				returnValue = "Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase";
				break;
			case _g4573.ConsoleBase:
				returnValue = "Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase";
				break;
		}

		return returnValue;
	}

	public static System.Collections.Generic.List<_g4213> GetVariablesDeclared(string source, int subStatementLocation)
	{
		System.Collections.Generic.List<_g4213> variablesDeclared = _g4707._g3818._g3832(source, subStatementLocation);
		if (variablesDeclared != null)
		{
			return variablesDeclared;
		}
		else
		{
			// The second provider is asked only when the first returns null; null comes back when
			// both fail.
			variablesDeclared = _g3817._g3818._g3832(source, subStatementLocation);
			if (variablesDeclared != null)
			{
				return variablesDeclared;
			}
		}

		return null;
	}

	public static string GetEventHandlerType(string objectName, int previousClassesStart, string memberName, string allProjectTypes)
	{
		// A fallback chain where the first non-empty result wins. The second lookup runs only when
		// objectName is non-empty, and "System.EventHandler" is the last resort.
		string classType = _g4707._g3818.Copyright_LorriVik_g226(objectName, previousClassesStart, memberName);
		if (classType.Length > 0)
		{
			return classType;
		}
		else if (objectName.Length > 0)
		{
			classType = _g3817._g3818.Copyright_LorriVik_g226(objectName, memberName);
			if (classType.Length > 0)
			{
				return classType;
			}
		}
		classType = Copyright_LorriVik_g4151._g4158(allProjectTypes);
		if (classType.Length > 0)
		{
			return classType;
		}
		return DefaultEventHandlerType;
	}

	/// <summary>
	/// GetDelegateType also uses this value as a sentinel meaning no specific handler type was
	/// found.
	/// </summary>
	private const string DefaultEventHandlerType = "System.EventHandler";

	public static string GetDelegateType(bool commaSeparated, string source, string leftHandSide, string typeName)
	{
		if (typeName.Length > 0)
		{
			int iDotLocation = typeName.LastIndexOf('.');
			if (iDotLocation > -1)
			{
				string classType = "", memberName = typeName.Substring((iDotLocation + 1)).Trim();
				string objectName;
				// For example, "this.Button1_Click" gives class part "this" and member
				// "Button1_Click". The object name is then empty, so the lookup depends on the
				// member name.
				string fullyQualifiedClassName = typeName.Substring(0, iDotLocation);
				if (fullyQualifiedClassName == "this" || fullyQualifiedClassName == "base")
				{
					objectName = "";
				}
				else
				{
					Copyright_LorriVik_g2541._g180(fullyQualifiedClassName, out objectName, out classType, out _, false, false);
				}

				// When no class type was parsed, the start position passed on is 0.
				int iPreviousClassesStart = (classType.Length > 0 ? _g1873._g1882(classType) : 0);

				string returnType = GetEventHandlerType(objectName, iPreviousClassesStart, memberName, leftHandSide);

				if (returnType != DefaultEventHandlerType)
				{
					return returnType;
				}
			}
		}

		int iEventArgsLocation = -1;
		if (commaSeparated)
		{
			// The comma form searches for "EventArgs " with a trailing space, starting from the
			// end of source.
			iEventArgsLocation = _g3035._g3085(source, "EventArgs ", source.Length - 1, false);
		}
		else
		{
			iEventArgsLocation = _g3035._g3085(source, "EventArgs", source.Length - 1, false);
		}

		if (iEventArgsLocation == -1)
		{
			return DefaultEventHandlerType;
		}

		string sEventArgsRawType = "";
		string sArgsTypeParam = "";

		if (commaSeparated)
		{
			//e.g. System.ComponentModel.CollectionChangeEventArgs] to removeHandler CollectionChanged, addressof EventHandler ...
			int iCommaLocation = source.LastIndexOf(',', iEventArgsLocation);
			if (iCommaLocation > 0)
			{
				// The text between the comma and "EventArgs" is the prefix. For ",
				// System.ComponentModel.CollectionChangeEventArgs" this gives
				// "System.ComponentModel.CollectionChange".
				sEventArgsRawType = source.Substring((iCommaLocation + 1), (iEventArgsLocation - iCommaLocation - 1)).Trim();
			}
		}
		else
		{
			int iSpaceLocation = _g659._g670(source, " ", iEventArgsLocation);
			if (iSpaceLocation > 0)
			{
				// When "(Of " follows EventArgs, the generic list up to its matching close paren
				// is kept, for example "(Of T)".
				if (_g3035._g3059(source, (iEventArgsLocation + "EventArgs".Length), "(Of ", true, true, true))
				{
					int iOpenParennLocation = _g659._g668(source, "(Of ", iEventArgsLocation);
					int iCParennLocation = Copyright_LorriVik_g301._g309(source, iOpenParennLocation);
					if (iCParennLocation > -1)
					{
						sArgsTypeParam = source.Substring(iOpenParennLocation, (1 + iCParennLocation - iOpenParennLocation));
					}
				}

				// For " MyEventArgs" the prefix between the space and "EventArgs" is "My".
				sEventArgsRawType = source.Substring((iSpaceLocation + 1), (iEventArgsLocation - iSpaceLocation - 1)).Trim();
			}
		}
		if (sEventArgsRawType.Length == 0)
		{
			return DefaultEventHandlerType;
		}

		// For example, "My" plus "(Of T)" gives "MyEventHandler(Of T)".
		return sEventArgsRawType + "EventHandler" + sArgsTypeParam;
	}

	public static string ConvertVBType(string vbType)
	{
		string classType;
		if (VBTypeConversion.ConvertedTypeCache.TryGetValue(vbType, out classType))
		{
			return classType;
		}
		else if (_g659.Copyright_LorriVik_g661(vbType, '(') && _g659._g662(vbType, ')') && Copyright_LorriVik_g301._g309(vbType, 0) == vbType.Length - 1)
		{
			// Text whose closing paren found by the helper is the last character is returned
			// unchanged and never cached.
			return vbType; //don't cache 
		}

		string convertedType;
		if (VBTypeConversion.IntrinsicTypeMap.TryGetValue(vbType, out string convertedTypeVal))
		{
			convertedType = convertedTypeVal;
		}
		else
		{
			if (Copyright_LorriVik_g3616._g3683(vbType))
			{
				convertedType = HelperClassesVBToCSharp.VBCollectionClassName;
			}
			else
			{
				convertedType = vbType;
			}
			// The extra call runs only for non-intrinsic, non-empty results, and only while
			// App._g4 is set.
			if (App._g4 && convertedType.Length > 0)
			{
				_g2712._g2719(convertedType);
			}
		}

		// The lookup above missed, so this key is new. An empty vbType is cached as "".
		VBTypeConversion.ConvertedTypeCache.Add(vbType, convertedType);

		return convertedType;
	}

}
