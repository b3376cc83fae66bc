/*
 * Rewrites converted lines so that uses of registered class types gain a ".DefaultInstance" member
 * access. Registration fills a shared static dictionary keyed by class name, and forbidden members
 * are recorded against the current class. ConvertVBDefInstanceRefs rewrites a line and, when
 * asked, converts a property declaration on a class's first rewritten use.
 * EliminateVB_VBDefInstances later writes that C# property into its class once.
 * ClearVBDefInstanceList empties the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class TupleConverter
{
	/// <summary>
	/// Member names that never count as a match after "Type.", for any class; the static
	/// constructor fills this set once.
	/// </summary>
	private static HashSet<string> forbiddenNames = new HashSet<string>();

	static TupleConverter()
	{
		forbiddenNames.Add("ActiveForm");
		forbiddenNames.Add("CheckForIllegalCrossThreadCalls");
		forbiddenNames.Add("ControlAccessibleObject");
		forbiddenNames.Add("ControlCollection");
		forbiddenNames.Add("DefaultBackColor");
		forbiddenNames.Add("DefaultFont");
		forbiddenNames.Add("DefaultForeColor");
		forbiddenNames.Add("DockPaddingEdges");
		forbiddenNames.Add("DockPaddingEdgesConverter");
		forbiddenNames.Add("Equals");
		forbiddenNames.Add("FromChildHandle");
		forbiddenNames.Add("FromHandle");
		forbiddenNames.Add("IsKeyLocked");
		forbiddenNames.Add("IsMnemonic");
		forbiddenNames.Add("ModifierKeys");
		forbiddenNames.Add("MouseButtons");
		forbiddenNames.Add("MousePosition");
		forbiddenNames.Add("ReferenceEquals");
	}

	/// <summary>
	/// Per-class record. inUse marks that a rewrite requested the property, declared marks it as
	/// emitted, and forbidden holds lower-cased member names barred for this class.
	/// </summary>
	private class DefInstanceInfo
	{
		public string typeName;
		public bool inUse;
		public bool declared;
		public HashSet<string> forbidden = new HashSet<string>();

		public DefInstanceInfo(string typeName)
		{
			this.typeName = typeName;
		}
	}

	private static Dictionary<string, DefInstanceInfo> infoDict = new Dictionary<string, DefInstanceInfo>();

	public static void ClearVBDefInstanceList()
	{
		infoDict.Clear();
	}

	public static string DefInstanceMemberName
	{
		get
		{
			return "DefaultInstance";
		}
	}

	/// <summary>
	/// The first registration of a class name wins; later calls with the same name are ignored,
	/// even if they give another type.
	/// </summary>
	public static void AddVBDefInstanceType(string typeName, string className)
	{
		if (!infoDict.ContainsKey(className))
			infoDict.Add(className, new DefInstanceInfo(typeName));
	}

	/// <summary>
	/// Names are stored lower-cased to match the lower-cased lookup below. A name for an
	/// unregistered class is dropped.
	/// </summary>
	public static void AddVBDefInstanceForbiddenMember(string name)
	{
		string className = CodeStackHandling.CurrentClassName;

		if (infoDict.ContainsKey(className) && !infoDict[className].forbidden.Contains(name.ToLower()))
			infoDict[className].forbidden.Add(name.ToLower());
	}

	public static bool AcquiringDefaultFormInstance { get; set; }
    
	public static void ConvertVBDefInstanceRefs(ref string result, bool declareIfUsed)
	{
		foreach (string className in infoDict.Keys)
		{
			bool declaredByRefs = false;
			var info = infoDict[className];
			string typeName = infoDict[className].typeName;

			if (!ClassOrModuleSignatureConverter.IsGenericTypeName(typeName) && !ClassOrModuleSignatureConverter.IsArrayTypeName(typeName))
			{
				// Only the first '=' is checked. A line ending in the type whose last token equals
				// the class name gets ".DefaultInstance" appended. Without declareIfUsed the
				// method then returns, leaving the remaining classes unprocessed.
				int eqIndex = result.IndexOf('=');
				if (eqIndex > -1 && !TextHelper.StartsWith(result.Substring(eqIndex), "= " + VBasic.New))
				{
					// String: "= New " is checked in order to avoid finding a declaration on this
					// line like: Dim tempRefParamDeflt3 As New ComponentResourceManager(GetType(_Default))

					if (StringHelperClass.EndsWithWord(result, typeName, false, false))
					{
						string varName = TokenHelper.LastToken(result);
						if (Identifiers.AreEqual(varName, className))
						{
							result = result + "." + TupleConverter.DefInstanceMemberName;
							if (declareIfUsed)
							{
								if (info.inUse == false)
								{
									info.inUse = true;
									declaredByRefs = true;
								}
							}
							else
								return;
						}
					}
				}

				int index = -1;
				// Each scan resumes one past the previous hit. An already rewritten
				// "Type.DefaultInstance" fails the member check below, so repeated calls do not
				// add the suffix twice. App.Canceled stops the scan midway.
				while ((index = StringHelperClass.IndexOfWord(result, typeName, index + 1, false, true)) > -1)
				{
					if (App.Canceled)
						return;

					int strtIndx = index + typeName.Length;
					bool match = false;
					if (strtIndx < result.Length && StringHelperClass.NextCharAt(result, strtIndx) == '.')
					{
						int memberIndex = strtIndx + 1;
						string memberString = TokenHelper.FirstIdentifier(result.Substring(memberIndex));
						// A member access matches unless the member is the default-instance member,
						// a shared Form or Control name or was registered as forbidden for this class.
						if (memberString.Length > 0 && memberString != DefInstanceMemberName && !forbiddenNames.Contains(memberString) && (info.forbidden.Count == 0 || !info.forbidden.Contains(memberString.ToLower())))
							match = true;
					}
					else if (index > 0)
					{
						// A type right after As or New is a declaration or construction, so it is
						// skipped.
						string strBeforeType = result.Substring(0, index).TrimEnd();
						if (StringHelperClass.EndsWithWord(strBeforeType, VBasic.As, false, false) || StringHelperClass.EndsWithWord(strBeforeType, VBasic.New, false, false))
							continue;

						char ch = StringHelperClass.CharAt(result, index - 1);
						if (ch == '=' && strtIndx == result.Length)
						{
							// it may be  someVar = VarType ,  or it may be something like  = Module1.VarTypeClass
							int prevEqual = result.LastIndexOf('=', index - 1);
							// The '=' sits at index - 1 here, so only "==" before the type is
							// rejected.
							if (result[prevEqual - 1] != '=') // test for ==
								match = true;
						}
						else if (ch == ',')
						{
							// After a comma inside brackets opened right after an identifier
							// character, as in "Show(a,Form1)", the type matches. It does not
							// match if the text before '(' ends with a variable-declaration word.
							if (DelimiterHelper.IsWithinDelimiters(result, index, ExpressionDelimiter.Round))
							{
								int leftDelimIndex = DelimiterHelper.EnclosingLeftDelimiterIndex(result, index, ExpressionDelimiter.Round);
								char charBeforeLeftDelim = StringHelperClass.CharAt(result, leftDelimIndex - 1);
								if (TokenHelper.IsIdentifierLetter(charBeforeLeftDelim) || Char.IsDigit(charBeforeLeftDelim) || charBeforeLeftDelim == '_')
								{
									match = true;
									string subStrBeforeLeftDelim = result.Substring(0, leftDelimIndex).TrimEnd();
									foreach (string varDeclare in VariableDeclarationConverter.VarDeclareFieldSubStrings)
									{
										if (StringHelperClass.EndsWithWord(subStrBeforeLeftDelim, varDeclare, false, false))
										{
											match = false;
											break;
										}
									}
								}
							}
						}
						else if (ch == '(')
						{
							// Since ch is '(', leftDelimIndex is index - 1. "Show(Form1)" matches,
							// but not after GetType, using or foreach.
							int leftDelimIndex = result.LastIndexOf('(', index - 1);
							char charBeforeLeftDelim = StringHelperClass.CharAt(result, leftDelimIndex - 1);
							if (TokenHelper.IsIdentifierLetter(charBeforeLeftDelim) || Char.IsDigit(charBeforeLeftDelim) || charBeforeLeftDelim == '_')
							{
								string subStrBeforeLeftDelim = result.Substring(0, leftDelimIndex).TrimEnd();
								if (!StringHelperClass.EndsWithWord(subStrBeforeLeftDelim, "GetType", false, false) &&
									!StringHelperClass.EndsWithWord(subStrBeforeLeftDelim, "using", false, false) &&
									!StringHelperClass.EndsWithWord(subStrBeforeLeftDelim, "foreach", false, false))
									match = true;
							}
						}
					}
					if (match)
					{
						// The last token up to the type's end must also equal the class name and
						// have no qualifier.
						string varName = TokenHelper.LastToken(result.Substring(0, strtIndx));
						if (Identifiers.AreEqual(varName, className) && ClassOrModuleSignatureConverter.QualifierOf(varName).Length == 0)
						{
							result = result.Insert(strtIndx, "." + TupleConverter.DefInstanceMemberName);
							if (declareIfUsed)
							{
								if (info.inUse == false)
								{
									info.inUse = true;
									declaredByRefs = true;
								}
							}
						}
					}
				}
			}
			// AcquiringDefaultFormInstance is raised only while the property declaration is
			// converted, and the finally block resets it even if conversion throws.
			if (declaredByRefs)
			{
				AcquiringDefaultFormInstance = true;

				try
				{
					string declare = "Public Shared ReadOnly Property " + DefInstanceMemberName + "() As " + typeName;
					ClassOrModuleSignatureConverter.ConvertSubFuncProp("Public", DefInstanceMemberName, typeName, declare, false, false, false, false, false, false);
				}
				finally
				{
					AcquiringDefaultFormInstance = false;
				}
			}
		}
	}

	/// <summary>
	/// Emits the property only when classType equals both the stored type and the class name and a
	/// rewrite marked it in use. Setting declared and breaking stops any second emission.
	/// </summary>
	public static void EliminateVB_VBDefInstances(StringBuilder result, string classType, string indent)
	{
		foreach (string className in infoDict.Keys)
		{
			var info = infoDict[className];
			if (info.inUse && !info.declared)
			{
				string type = info.typeName;

				if (type == classType && Identifiers.AreEqual(classType, className))
				{
					// With errors recorded and ReportStartTrys off, nothing is emitted and
					// declared stays false, so a later call can still emit it.
					if (ErrorHandler.Count > 0)
					{
						if (!ErrorHandler.ReportStartTrys)
							return;
					}
				
					string line = indent + Indentation.Tab;
					string memberName = "_" + DefInstanceMemberName;

					result.Append(StringHelperClass.NewLine);

					result.Append(StringHelperClass.NewLine + line + "private static " + type + " " + memberName + ";");
					result.Append(StringHelperClass.NewLine + line + "public static " + type + " " + DefInstanceMemberName);
					result.Append(StringHelperClass.NewLine + line + "{");
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + "get");
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + "{");
					// The getter creates a new instance whenever the field is null or its
					// IsDisposed is true, so a disposed instance is replaced on next access.
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + Indentation.Tab + "if (" + memberName + " == null || " + memberName + ".IsDisposed)");
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + Indentation.Tab + Indentation.Tab + memberName + " = new " + type + "();");
					result.Append(StringHelperClass.NewLine);
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + Indentation.Tab + "return " + memberName + ";");
					result.Append(StringHelperClass.NewLine + line + Indentation.Tab + "}");
					result.Append(StringHelperClass.NewLine + line + "}");

					info.declared = true;
					break;
				}
			}
		}
	}
}
