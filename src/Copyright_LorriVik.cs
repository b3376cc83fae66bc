/*
 * Holds three helpers that carry and rewrite per-declaration data in lines of source text.
 * TypeDeclarationInfo collects flags, constraint counts, kinds and a case-insensitive name set for
 * a declared type. VariableInfo finds references to a variable in a line and rewrites them through
 * its ReplacementInfo, renaming to NewName when one is set. ConditionalLine joins lines, wrapping
 * each run that shares a condition in one #if/#endif pair.
 */
using System;
using System.Collections.Generic;

internal sealed class TypeDeclarationInfo : _g782
{
	internal bool IsSpecial { get; private set; }

	internal string ExtraName { get; private set; }

	internal bool IsReferenced { get; private set; }

	internal bool HasNewConstraint { get; private set; }

	internal int ConstraintCount { get; private set; }

	internal bool HasTypeKindConstraint { get; private set; }

	internal bool IsNameTrackingEnabled { get; private set; }

	internal bool IsCompleted { get; private set; }

	/// <summary>
	/// Compares names ignoring case, so "Foo" and "foo" are one entry.
	/// </summary>
	private readonly HashSet<string> trackedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Never holds _g382.Unknown, because AddKind filters it out; duplicates collapse.
	/// </summary>
	private readonly HashSet<_g382> kinds = new HashSet<_g382>();

	internal TypeDeclarationInfo(string name, string fullName, _g383 declarationKind, bool isSpecial,
	 string extraName, List<string> lines) : base(name, fullName, declarationKind, lines)
	{
		IsSpecial = isSpecial;
		ExtraName = extraName;
	}

	/// <summary>
	/// Parses the text with _g2733._g2808; an unknown kind is dropped silently, so KindCount counts
	/// only recognised, distinct kinds.
	/// </summary>
	internal void AddKind(string text)
	{
		_g382 type = _g2733._g2808(text);

		if (type != _g382.Unknown)
			kinds.Add(type);
	}

	internal bool HasKind(_g382 kind)
	{
		return kinds.Contains(kind);
	}

	internal int KindCount
	{
		get
		{
			return kinds.Count;
		}
	}

	internal void MarkCompleted()
	{
		IsCompleted = true;
	}

	internal void EnableNameTracking()
	{
		IsNameTrackingEnabled = true;
	}

	/// <summary>
	/// Names are stored whether or not tracking is enabled; the flag only gates IsTrackedName.
	/// </summary>
	internal void AddTrackedName(string name)
	{
		if (!trackedNames.Contains(name))
			trackedNames.Add(name);
	}

	/// <summary>
	/// Copies only the other instance's names; its IsNameTrackingEnabled flag is not carried over.
	/// </summary>
	internal void MergeTrackedNames(TypeDeclarationInfo other)
	{
		foreach (string item in other.trackedNames)
		{
			if (!trackedNames.Contains(item))
				trackedNames.Add(item);
		}
	}

	internal bool IsTrackedName(string name)
	{
		// The lookup lowercases the name, and the set compares names ignoring case. Nothing matches
		// until tracking is enabled.
		return IsNameTrackingEnabled && trackedNames.Contains(name.ToLower());
	}

	internal void MarkTypeKindConstraint()
	{
		HasTypeKindConstraint = true;
	}

	/// <summary>
	/// A constraint that contains the _g3413 text only sets HasTypeKindConstraint and is not
	/// counted. Any other constraint adds one to ConstraintCount and also sets HasNewConstraint
	/// when it contains the _g3417 text followed by " new()".
	/// </summary>
	internal void AddConstraint(string constraintText)
	{
		if (_g3173._g3227(constraintText, _g3299._g3413, 0, false, true) > -1)
		{
			HasTypeKindConstraint = true;
			return;
		}

		++ConstraintCount;

		if (_g3173._g3227(constraintText, _g3299._g3417 + " new()", 0, false, true) > -1)
			HasNewConstraint = true;
	}

	/// <summary>
	/// Also adds to ConstraintCount, so recording the same new() constraint here and through
	/// AddConstraint counts it twice.
	/// </summary>
	internal void AddNewConstraint()
	{
		HasNewConstraint = true;
		++ConstraintCount;
	}

	internal void MarkSpecial()
	{
		IsSpecial = true;
	}

	internal void MarkReferenced()
	{
		IsReferenced = true;
	}

	internal void SetExtraName(string name)
	{
		ExtraName = name;
	}

	/// <summary>
	/// Sets the same flag as MarkReferenced; no separate used state exists.
	/// </summary>
	internal void MarkUsed()
	{
		IsReferenced = true;
	}
}

internal sealed class VariableInfo : _g787
{
	/// <summary>
	/// Set only when ReplacementInfo._g4628 is true and one of the two data-type lookups in the
	/// constructor finds a match; otherwise the invoke passes are skipped.
	/// </summary>
	private readonly _g4387 invokeInfo;

	internal readonly bool IsImplicit;

	internal readonly bool IsProperty;
	internal readonly bool IsSpecialProperty;
	internal readonly bool IsConstant;
	internal readonly bool IsShared;
	internal readonly bool IsWithEvents;

	internal _g4608 ReplacementInfo { get; private set; }

	internal _g4645 Kind { get; private set; }

	internal string NewName { get; private set; }

	internal VariableInfo(string name, bool baseFlag1, string text1, string text2, bool baseFlag2, string typeName, string typeArguments, string typeSuffix, bool isProperty,
		bool baseFlag3, bool isConstant, bool isShared, bool baseFlag4, bool baseFlag5, bool typeFlag, bool isWithEvents, bool typeFlag2, string newName, _g4645 kind, bool isImplicit, int position)
		: base(name, baseFlag1, baseFlag5, baseFlag3, baseFlag2, baseFlag4, text1, text2, position)
	{
		IsProperty = isProperty;
		IsSpecialProperty = IsProperty && _g1047._g1052(Copyright_LorriVik_g4326._g3959._g740);
		IsConstant = isConstant;
		IsShared = isShared;
		IsWithEvents = isWithEvents;
		IsImplicit = isImplicit;
		Kind = kind;
		NewName = newName;

		// Always built from the declared type parts; ResolveParentType may later replace it.
		ReplacementInfo = new _g4608(typeName, typeArguments, typeSuffix, typeFlag, new _g692(typeName, typeArguments), typeFlag2);

		if (ReplacementInfo._g4628)
		{
			// A size of 0 is used when there are no type arguments; otherwise it is computed from
			// the argument text and used for both lookups.
			int size = typeArguments.Length > 0 ? _g2022.Copyright_LorriVik_g2031(typeArguments) : 0;
			_g4062 dictionaryDataType = Copyright_LorriVik_g4646._g3959._g4735(typeName, size);

			if (dictionaryDataType != null)
			{
				invokeInfo = new _g4387(Copyright_LorriVik_g611, text1, text2, typeName, typeArguments, typeSuffix, baseFlag2, baseFlag4, false,
					dictionaryDataType._g162, false, false, newName, _g4645.None, false, false, false, false, false,
					false, false, false, dictionaryDataType._g164, dictionaryDataType._g165, dictionaryDataType.Copyright_LorriVik_g166, false, typeFlag2, false, false, dictionaryDataType._g294 > 0);

				// Returning here means the second lookup runs only when the first returns null.
				return;
			}

			_g4062 hashSetDataType = _g3958._g3959._g235(typeName, size);

			if (hashSetDataType != null)
			{
				invokeInfo = new _g4387(Copyright_LorriVik_g611, text1, text2, typeName, typeArguments, typeSuffix, baseFlag2, baseFlag4, false,
					hashSetDataType._g162, false, false, newName, _g4645.None, false, false, false, false, false,
					false, false, false, hashSetDataType._g164, hashSetDataType._g165, hashSetDataType.Copyright_LorriVik_g166, false, typeFlag2, false, false, hashSetDataType._g294 > 0);
			}
		}
	}

	internal new VariableInfo _g644
	{
		get
		{
			return (VariableInfo) base._g644;
		}
	}

	/// <summary>
	/// Tries a single match at position and returns true only when a rewrite was made. A direct
	/// reference accepted by _g2122 and _g2128 is handled first; failing that, the invoke handler
	/// is tried, and the result is true only if its _g4402 call reports success.
	/// </summary>
	internal bool ConvertAt(ref string line, Copyright_LorriVik_g4521._g4524 mode, string scopeName, ref int position,
		System.Text.StringBuilder output, List<string> messages, int lineIndex, bool flag)
	{
		if (Copyright_LorriVik_g701.Length > 0)
		{
			string leftOperand;
			int varStart, varEnd;

			if (_g2115._g2122(line, Copyright_LorriVik_g611, position, out leftOperand, out varStart, out varEnd) && _g2115._g2128(line, Copyright_LorriVik_g611, position,
				Scope.Global, _g399, _g157, _g158, Copyright_LorriVik_g771,
				leftOperand, scopeName, flag, _g380.UserCode, ReplacementInfo._g4630))
			{
				ConvertReference(ref line, mode, leftOperand, ref varStart, ref position, ref varEnd);

				return true;
			}

			if (invokeInfo != null)
			{
				int invokeVarStart, invokeVarEnd;
				string invokeLeftOperand, invokeRightOperand;

				// The ".Invoke" form is tried before the bare name, since the bare name also
				// matches the start of "name.Invoke".
				if (_g2115._g2123(line, Copyright_LorriVik_g611 + ".Invoke", position, invokeInfo._g163, out invokeLeftOperand, out invokeVarStart, out invokeVarEnd, out invokeRightOperand) &&
				   _g2115._g2127(line, Copyright_LorriVik_g611 + ".Invoke", position, Scope.Global, _g399, _g157, _g158, Copyright_LorriVik_g771, invokeLeftOperand, scopeName, invokeInfo._g163, flag, _g380.UserCode, null, false, false, false, false))
				{
					// This error flag is local and is dropped after the call.
					bool hadError = false;

					if (invokeInfo._g4402(ref line, mode, ref invokeVarStart, ref position, ref invokeVarEnd, Copyright_LorriVik_g611 + ".Invoke", invokeLeftOperand, invokeRightOperand,
						output, messages, lineIndex, ref hadError, true, false, false, scopeName))
						return true;
				}
				else if (_g2115._g2123(line, Copyright_LorriVik_g611, position, invokeInfo._g163, out invokeLeftOperand, out invokeVarStart, out invokeVarEnd, out invokeRightOperand) &&
						 _g2115._g2127(line, Copyright_LorriVik_g611, position, Scope.Global, _g399, _g157, _g158, Copyright_LorriVik_g771, invokeLeftOperand, scopeName, invokeInfo._g163, flag, _g380.UserCode, null, false, false, false, false))
				{
					bool hadError = false;

					if (invokeInfo._g4402(ref line, mode, ref invokeVarStart, ref position, ref invokeVarEnd, Copyright_LorriVik_g611, invokeLeftOperand, invokeRightOperand,
						output, messages, lineIndex, ref hadError, true, false, false, scopeName))
						return true;
				}
			}
		}

		return false;
	}

	internal void ConvertClassLevel(ref string line, Copyright_LorriVik_g4521._g4524 mode, string scopeName,
		System.Text.StringBuilder output, List<string> messages, int lineIndex, bool flag)
	{
		ConvertReferences(ref line, mode, Scope.ClassLevel, output, messages, lineIndex, scopeName, flag);
	}

	/// <summary>
	/// Picks one scope: class-level with the class scope name when _g399 is set, otherwise global
	/// when _g769 or _g770 is set, otherwise no conversion.
	/// </summary>
	internal void ConvertInContext(ref string line, Copyright_LorriVik_g4521._g4524 mode, string globalScopeName,
		string classScopeName, System.Text.StringBuilder output, List<string> messages, int lineIndex, bool flag)
	{
		if (_g399)
			ConvertReferences(ref line, mode, Scope.ClassLevel, output, messages, lineIndex, classScopeName, flag);
		else if (_g769 || _g770)
			ConvertReferences(ref line, mode, Scope.Global, output, messages, lineIndex, globalScopeName, flag);
	}

	internal void ConvertLocal(ref string line, Copyright_LorriVik_g4521._g4524 mode, string scopeName, System.Text.StringBuilder output,
	 List<string> messages, int lineIndex, bool flag)
	{
		ConvertReferences(ref line, mode, Scope.Local, output, messages, lineIndex, scopeName, flag);
	}

	/// <summary>
	/// Works in three passes: for properties, strips "()" after the name; then rewrites each
	/// accepted occurrence for the given scope; then lets the invoke handler rewrite "name.Invoke"
	/// and the bare name.
	/// </summary>
	private void ConvertReferences(ref string line, Copyright_LorriVik_g4521._g4524 mode, Scope scope, System.Text.StringBuilder output,
		List<string> messages, int lineIndex, string scopeName, bool flag)
	{
		if (IsProperty && line.IndexOf('(') > -1 && !Copyright_LorriVik_g4646._g3959._g2425(Copyright_LorriVik_g611))
		{
			int start = -1;

			// For example "a = P() + new P()" becomes "a = P + new P()": an occurrence whose
			// preceding word is "new" keeps its parentheses.
			while ((start = _g3173._g3228(line, Copyright_LorriVik_g611 + "()", start + 1, false)) > -1)
			{
				// When App._g53 is set the method returns at once, leaving the line partly
				// rewritten.
				if (App._g53)
					return;

				if (_g2050.Copyright_LorriVik_g2056(line, start - 1) != "new")
					line = line.Remove(start + Copyright_LorriVik_g611.Length, 2);
			}
		}

		int varStart = -1;
		bool onlyCheckWord = Copyright_LorriVik_g3461._g3477(Copyright_LorriVik_g611);

		// Global scope checks each occurrence with _g2129 and passes an empty left operand; other
		// scopes extract a left operand and match bounds with _g2122 before checking with _g2128.
		if (scope == Scope.Global)
		{
			while ((varStart = _g3173._g3228(line, Copyright_LorriVik_g611, varStart + 1, onlyCheckWord)) > -1)
			{
				if (App._g53)
					return;

				// ConvertReference may move start; varStart is passed as nameStart so the next
				// search resumes from the shifted name position.
				int origVarStart = varStart;

				int varEnd = varStart + Copyright_LorriVik_g611.Length;

				if (_g2115._g2129(line, Copyright_LorriVik_g611, varStart, flag, ReplacementInfo._g4630))
					ConvertReference(ref line, mode, "", ref origVarStart, ref varStart, ref varEnd);
			}
		}
		else
			while ((varStart = _g3173._g3227(line, Copyright_LorriVik_g611, varStart + 1, false, onlyCheckWord)) > -1)
			{
				if (App._g53)
					return;

				string leftOperand;
				int matchStart, matchEnd;

				if (_g2115._g2122(line, Copyright_LorriVik_g611, varStart, out leftOperand, out matchStart, out matchEnd) && _g2115._g2128(line, Copyright_LorriVik_g611, varStart, scope, _g399, _g157, _g158, Copyright_LorriVik_g771,
						leftOperand, scopeName, flag, _g380.UserCode, ReplacementInfo._g4630))
					ConvertReference(ref line, mode, leftOperand, ref matchStart, ref varStart, ref matchEnd);
			}

		// Both invoke passes share one error flag, and the ".Invoke" pass runs first so the
		// bare-name pass does not consume those matches.
		if (invokeInfo != null)
		{
			bool hadError = false;

			invokeInfo.Copyright_LorriVik_g4401(ref line, mode, false, Copyright_LorriVik_g611 + ".Invoke",
				scope, scopeName, flag, output, messages, lineIndex, false, ref hadError, true);

			invokeInfo.Copyright_LorriVik_g4401(ref line, mode, false, Copyright_LorriVik_g611,
				scope, scopeName, flag, output, messages, lineIndex, false, ref hadError, true);
		}
	}

	/// <summary>
	/// If the left operand yields replacement parts through _g2022, a fresh _g4608 built from them
	/// is used instead of ReplacementInfo. _g4640 then rewrites the span between start and end and
	/// may move start.
	/// </summary>
	private void ConvertReference(ref string line, Copyright_LorriVik_g4521._g4524 mode, string leftOperand, ref int start, ref int nameStart, ref int end)
	{
		_g4608 info = ReplacementInfo;
		string newVariableName = info.Copyright_LorriVik_g336;
		string newLeftOperand = info._g2869;
		string newRightOperand = info._g337;

		if (_g2022.Copyright_LorriVik_g2026("", info.Copyright_LorriVik_g726, leftOperand, ref newVariableName, ref newLeftOperand, ref newRightOperand, false))
			info = new _g4608(newVariableName, newLeftOperand, newRightOperand, false, new _g692(), false);

		int origVarStart = start;
		bool containsLambda;

		_g4608._g4640(info, ref line, ref start, ref end, out containsLambda);

		// When the rewritten text contains a lambda, the name fixes below are skipped.
		if (containsLambda)
			return;

		//Adjust for any remove text that occurs before the variable
		nameStart = nameStart + (start - origVarStart);

		// Unless the option is set, rewrites the name at nameStart with its declared spelling when
		// it matches under one set of _g3204 flags but not the other, and _g365 reports no
		// curly-bracket context there. The bounds check guards against the line having shrunk.
		if (!Options.Copyright_LorriVik_g4111._g4153 && nameStart < line.Length && !_g3173._g3204(line, nameStart, Copyright_LorriVik_g611, false, true, true) &&
			 _g3173._g3204(line, nameStart, Copyright_LorriVik_g611, false, false, false) && !Copyright_LorriVik_g346._g365(line, nameStart, _g344.Curly))
			line = Copyright_LorriVik_g791._g793(line, nameStart, Copyright_LorriVik_g611.Length, Copyright_LorriVik_g611);

		// Runs after the spelling fix, so a non-empty NewName is what remains at that position.
		if (NewName.Length > 0 && nameStart < line.Length && _g3173._g3204(line, nameStart, Copyright_LorriVik_g611, false, false, false))
			line = Copyright_LorriVik_g791._g793(line, nameStart, Copyright_LorriVik_g611.Length, NewName);
	}

	/// <summary>
	/// Runs only when the replacement type carries a parent index above -1 and the lookup returns
	/// non-empty text. That text is split into class name, generic and inheritance parts, the name
	/// is mapped through _g4754, and ReplacementInfo is rebuilt. invokeInfo is not rebuilt.
	/// </summary>
	internal void ResolveParentType()
	{
		if (ReplacementInfo.Copyright_LorriVik_g726._g612 > -1)
		{
			string parentClass = Copyright_LorriVik_g4326._g3959._g760(ReplacementInfo.Copyright_LorriVik_g726._g612);

			if (parentClass.Length > 0)
			{
				string className;
				string genericStr;
				string inhertanceStr;

				_g2457.Copyright_LorriVik_g2496(parentClass, out className, out genericStr, out inhertanceStr);

				string newName = _g4743._g4754(className);
				Copyright_LorriVik_g3861._g3868(ref genericStr, ref inhertanceStr);

				ReplacementInfo = new _g4608(newName, genericStr, inhertanceStr, false, new _g692(), false);
			}
		}
	}
}

/// <summary>
/// Pairs a line's text with the condition read from the context when the line is created.
/// </summary>
internal sealed class ConditionalLine
{
	private readonly string text, condition;

	internal ConditionalLine(string text, _g2348 context)
	{
		this.text = text;
		condition = context._g2358;
	}

	/// <summary>
	/// Conditions are compared exactly. For conditions "", "A", "A", "B", "" the output is l1, #if
	/// A, l2, l3, #endif, #if B, l4, #endif, l5, each preceded by "\r\n", so a non-empty result
	/// starts with a line break. An empty list gives "".
	/// </summary>
	internal static string Join(List<ConditionalLine> lines)
	{
		string prevConditional = "";
		string finalStr = "";

		for (int index = 0; index < lines.Count; ++index)
		{
			if (lines[index].condition != prevConditional)
			{
				if (prevConditional.Length > 0)
					finalStr += "\r\n#endif";

				if (lines[index].condition.Length > 0)
					finalStr += "\r\n#if " + lines[index].condition;
			}

			prevConditional = lines[index].condition;
			finalStr += "\r\n" + lines[index].text;
		}

		// Closes the block left open when the last line is conditional.
		if (prevConditional.Length > 0)
			finalStr += "\r\n#endif";

		return finalStr;
	}

	/// <summary>
	/// MemberwiseClone makes a shallow copy; both fields are immutable strings, so the copy shares
	/// nothing that can change.
	/// </summary>
	internal ConditionalLine Copy
	{
		get
		{
			return (ConditionalLine) MemberwiseClone();
		}
	}
}
