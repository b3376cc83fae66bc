using System.Collections.Generic;

internal class ReplacedType : _g655
{
	public _g4669 Replacement {get; private set;}
	public Copyright_LorriVik_g4706 ReplacementKind {get; private set;}
	public string ReplacementName {get; private set;}
	
	private readonly Copyright_LorriVik_g4241 _delegateInfo;
	public readonly bool IsUserDefined;
	public readonly bool RemoveEmptyParentheses;
	public readonly bool IsParenthesisRemovalActive;
	public readonly bool IncludeLocals;
	public readonly bool IncludeMembers;
	
	public ReplacedType(string originalName, bool matchCase, string originalNamespace, string originalTypeArguments, bool isPublic, string newNamespace, string newTypeName, string newTypeArguments, bool removeEmptyParentheses, bool isStatic, bool includeLocals, bool isNested, bool isInterface, bool keepQualified, bool includeMembers, bool treatAsDelegate, string replacementName, Copyright_LorriVik_g4706 replacementKind, bool isUserDefined, int priority) : base(originalName, matchCase, isInterface, isStatic, isPublic, isNested, originalNamespace, originalTypeArguments, priority)
	{
		RemoveEmptyParentheses = removeEmptyParentheses;
		// Evaluated once at construction, so this readonly flag does not follow later changes to
		// what _g3009 reads.
		IsParenthesisRemovalActive = RemoveEmptyParentheses && _g4574._g3818._g3009(_g4217._g3818._g602);
		IncludeLocals = includeLocals;
		IncludeMembers = includeMembers;
		IsUserDefined = isUserDefined;
		ReplacementKind = replacementKind;
		ReplacementName = replacementName;
		Replacement = new _g4669(newNamespace, newTypeName, newTypeArguments, keepQualified, new _g553(newNamespace, newTypeName), treatAsDelegate);
	
		if (Replacement._g4689)
		{
			// An empty new type name gives a count of 0 without calling _g1873._g1882.
			int typeArgCount = newTypeName.Length > 0 ? _g1873._g1882(newTypeName) : 0;

			// The second lookup, _g3817._g3818._g3824, runs only when this one returns null. If
			// both return null, _delegateInfo stays null and every delegate branch below is
			// skipped. The two constructions differ only in which lookup result supplies _g343,
			// _g473, _g349 and _g643.
			_g3940 dccInfo = _g4707._g3818.Copyright_LorriVik_g4776(newNamespace, typeArgCount);

			if (dccInfo != null)
				_delegateInfo = new Copyright_LorriVik_g4241(_g470, originalNamespace, originalTypeArguments, newNamespace, newTypeName, newTypeArguments, isPublic, isNested, false, dccInfo._g343, false, false, replacementName, Copyright_LorriVik_g4706.None, false, false, false, false, false, false, false, false, dccInfo._g473, dccInfo._g349, dccInfo._g643, false, treatAsDelegate, false, false);
			else
			{
				_g3940 xCoreDccInfo = _g3817._g3818._g3824(newNamespace, typeArgCount);

				if (xCoreDccInfo != null)
					_delegateInfo = new Copyright_LorriVik_g4241(_g470, originalNamespace, originalTypeArguments, newNamespace, newTypeName, newTypeArguments, isPublic, isNested, false, xCoreDccInfo._g343, false, false, replacementName, Copyright_LorriVik_g4706.None, false, false, false, false, false, false, false, false, xCoreDccInfo._g473, xCoreDccInfo._g349, xCoreDccInfo._g643, false, treatAsDelegate, false, false);
			}
		}
	}

	/// <summary>
	/// Hides the base property with a cast. A null base value gives null, and a value of any other
	/// type throws InvalidCastException.
	/// </summary>
	public ReplacedType _g557
	{
		get
		{
			return (ReplacedType) base._g557;
		}
	}
	
	/// <summary>
	/// Both overrides delegate to Replacement and pass false for its extra final parameter.
	/// </summary>
	public override bool _g582(string name, bool option, out string namespaceName, out string typeName, out string typeArguments)
	{
		return Replacement._g582(name, option, out namespaceName, out typeName, out typeArguments, false);
	}

	public override bool _g634(string name, out string namespaceName, out string typeName, out string typeArguments)
	{
		return Replacement._g634(name, out namespaceName, out typeName, out typeArguments, false);
	}

	/// <summary>
	/// Makes at most one replacement starting at position and reports whether it did. It first
	/// tries a match of the name itself through _g1969. Only when that fails and a delegate rule
	/// exists does it try the name followed by ".Invoke", and then the bare name, through _g1967.
	/// </summary>
	public bool ReplaceAtGlobalLevel(ref string line, LineConverter.ConversionState lineInfo, string context, ref int position, System.Text.StringBuilder output, List<string> lines, int lineIndex, bool secondaryPass)
	{
		// An empty _g563 makes the method return false without searching.
		if (_g563.Length > 0)
		{
			string newTypeName;
			int matchStart;
			int matchEnd;

			if (Copyright_LorriVik_g1961._g1969(line, _g470, position, _g337.Global, Copyright_LorriVik_g346, _g632, _g633, Copyright_LorriVik_g631, out newTypeName, context, out matchStart, out matchEnd, secondaryPass, _g335.UserCode, Replacement._g4688))
			{
				ReplaceMatch(ref line, lineInfo, newTypeName, ref matchStart, ref position, ref matchEnd);

				return true;
			}
			else if (_delegateInfo != null)
			{
				int matchStart2;
				int matchEnd2;
				string variableName;
				string typeArguments;

				// The ".Invoke" form is tried before the bare name. A false result from _g4257 on
				// either form falls through to the final false.
				if (Copyright_LorriVik_g1961._g1967(line, _g470 + ".Invoke", position, _g337.Global, Copyright_LorriVik_g346, _g632, _g633, Copyright_LorriVik_g631, out variableName, out typeArguments, context, out matchStart2, out matchEnd2, _delegateInfo._g640, false, secondaryPass, _g335.UserCode, null, false, false))
				{
					bool skip = false;

					if (_delegateInfo._g4257(ref line, lineInfo, ref matchStart2, ref position, ref matchEnd2, _g470 + ".Invoke", variableName, typeArguments, output, lines, lineIndex, ref skip, true, false, false, context))
						return true;
				}
				else if (Copyright_LorriVik_g1961._g1967(line, _g470, position, _g337.Global, Copyright_LorriVik_g346, _g632, _g633, Copyright_LorriVik_g631, out variableName, out typeArguments, context, out matchStart2, out matchEnd2, _delegateInfo._g640, false, secondaryPass, _g335.UserCode, null, false, false))
				{
					bool skip = false;

					if (_delegateInfo._g4257(ref line, lineInfo, ref matchStart2, ref position, ref matchEnd2, _g470, variableName, typeArguments, output, lines, lineIndex, ref skip, true, false, false, context))
						return true;
				}
			}
		}

		return false;
	}
	
	public void ReplaceAtClassLevel(ref string line, LineConverter.ConversionState lineInfo, string context, System.Text.StringBuilder output, List<string> lines, int lineIndex, bool secondaryPass)
	{
		ReplaceAll(ref line, lineInfo, _g337.ClassLevel, output, lines, lineIndex, context, secondaryPass);
	}

	public void ReplaceInMember(ref string line, LineConverter.ConversionState lineInfo, string globalContext, string classContext, System.Text.StringBuilder output, List<string> lines, int lineIndex, bool secondaryPass)
	{
		if (Copyright_LorriVik_g346)
			ReplaceAll(ref line, lineInfo, _g337.ClassLevel, output, lines, lineIndex, classContext, secondaryPass);
		else if (_g629 || _g630)
			ReplaceAll(ref line, lineInfo, _g337.Global, output, lines, lineIndex, globalContext, secondaryPass);
	}

	public void ReplaceAtLocalLevel(ref string line, LineConverter.ConversionState lineInfo, string context, System.Text.StringBuilder output, List<string> lines, int lineIndex, bool secondaryPass)
	{
		ReplaceAll(ref line, lineInfo, _g337.Local, output, lines, lineIndex, context, secondaryPass);
	}
	
	/// <summary>
	/// Rewrites every occurrence in the line for the given scope, in three stages: strip empty
	/// parentheses after the name, replace each match of the name, then let the delegate rule
	/// rewrite the ".Invoke" form and the bare name. Whenever App._g84 becomes true, it returns at
	/// once, leaving whatever edits are already made.
	/// </summary>
	private void ReplaceAll(ref string line, LineConverter.ConversionState lineInfo, _g337 scope, System.Text.StringBuilder output, List<string> lines, int lineIndex, string context, bool secondaryPass)
	{
		// Substitute the replacement type name.
		if (RemoveEmptyParentheses && line.IndexOf('(') > -1 && ! _g4707._g3818._g2273(_g470))
		{
			// Each search starts at pos + 1, so this initial -1 makes the first search begin at
			// index 0.
			int pos = -1;

			pos = _g3035._g3082(line, _g470 + "()", pos + 1, false);
			
			while (pos > -1)
			{
				if (App._g84)
					return;

				// The parentheses stay when _g1907 gives "new" just before the match. For a name
				// Foo, "new Foo()" is kept, while "x = Foo()" becomes "x = Foo".
				if (Copyright_LorriVik_g1901._g1907(line, pos - 1) != "new")
					line = line.Remove(pos + _g470.Length, 2); // Remove the empty parentheses.

				pos = _g3035._g3082(line, _g470 + "()", pos + 1, false);
			}
		}

		int matchStart = -1;
		bool onlyCheckIndependentMatches = ConvertFile.IsCaseVariantOfKeyword(_g470);

		// ReplaceMatch receives matchStart as its position and shifts it by the distance the
		// replacement moved the match start. The next search therefore resumes one past the
		// adjusted index in the edited line.
		while ((matchStart = _g3035.Copyright_LorriVik_g3081(line, _g470, matchStart + 1, false, onlyCheckIndependentMatches)) > -1)
		{
			if (App._g84)
				return;

			string newTypeName;
			int matchStart2;
			int matchEnd2;

			if (Copyright_LorriVik_g1961._g1969(line, _g470, matchStart, scope, Copyright_LorriVik_g346, _g632, _g633, Copyright_LorriVik_g631, out newTypeName, context, out matchStart2, out matchEnd2, secondaryPass, _g335.UserCode, Replacement._g4688))
				ReplaceMatch(ref line, lineInfo, newTypeName, ref matchStart2, ref matchStart, ref matchEnd2);
		}

		// Both delegate passes share one skip flag, and the ".Invoke" form runs first.
		if (_delegateInfo != null)
		{
			bool skip = false;

			_delegateInfo.Copyright_LorriVik_g4256(ref line, lineInfo, false, _g470 + ".Invoke", scope, context, secondaryPass, output, lines, lineIndex, false, ref skip, true);
			_delegateInfo.Copyright_LorriVik_g4256(ref line, lineInfo, false, _g470, scope, context, secondaryPass, output, lines, lineIndex, false, ref skip, true);
		}
	}

	private void ReplaceMatch(ref string line, LineConverter.ConversionState lineInfo, string newTypeName, ref int matchStart, ref int position, ref int matchEnd)
	{
		int saveMatchStart = matchStart;
		bool skip;

		Replacement.Copyright_LorriVik_g4701(ref line, newTypeName, ref matchStart, ref matchEnd, "", out skip);
	
		if (skip)
			return;

		// Example: if the match start moves from 10 to 14, a position of 10 becomes 14.
		position = position + (matchStart - saveMatchStart);

		if (! Options.Copyright_LorriVik_g3986._g4029 && position < line.Length && ! _g3035._g3059(line, position, _g470, false, true, true) && _g3035._g3059(line, position, _g470, false, false, false) && ! Copyright_LorriVik_g301._g320(line, position, _g299.Curly))
			line = _g3035.Copyright_LorriVik_g3076(line, position, _g470.Length, _g470);

		// A non-empty ReplacementName replaces the name still found at position. The position <
		// line.Length guard keeps both lookups inside the string.
		if (ReplacementName.Length > 0 && position < line.Length && _g3035._g3059(line, position, _g470, false, false, false))
			line = _g3035.Copyright_LorriVik_g3076(line, position, _g470.Length, ReplacementName);
	}

	/// <summary>
	/// Acts only when both lists are non-null and of equal length, pairing them by index. At the
	/// first parameter equal to Replacement._g290 (compared case-sensitively), Replacement is
	/// rebuilt from the matching argument as unqualified and non-delegate, and the loop stops.
	/// Example: parameters ["T", "U"] and arguments ["int", "string"] with _g290 equal to "U"
	/// rebuild Replacement from "string".
	/// </summary>
	public void ResolveTypeArguments(List<string> typeParameterNames, List<string> typeArgumentNames)
	{
		if (typeParameterNames != null && typeArgumentNames != null && typeParameterNames.Count == typeArgumentNames.Count)
		{
			for (int i = 0; i < typeParameterNames.Count; i++)
			{
				if (Replacement._g290 == typeParameterNames[i])
				{
					string newNamespace;
					string newTypeName;
					string typeArgs;

					_g2309._g2350(typeArgumentNames[i], out newNamespace, out newTypeName, out typeArgs);

					string qualifiedTypeName = _g4780._g4792(newNamespace);

					_g3740._g3747(ref newTypeName, ref typeArgs);
					
					Replacement = new _g4669(qualifiedTypeName, newTypeName, typeArgs, false, new _g553(), false);
					
					return;
				}
			}
		}
	}
}
