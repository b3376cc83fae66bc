using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Extends _g639 with the flags and return type needed for rewriting calls; the setter, handler,
/// property, shared and underscore flags are set only when the constructor gets isClass, and
/// otherwise stay false.
/// </summary>
internal class Copyright_LorriVik_g4241 : _g639
{
  /// <summary>
  /// When true, the class-level scan runs a second pass for "_" + name, and each match found there
  /// has its underscore removed and gets a qualifier.
  /// </summary>
  private readonly bool _alsoMatchUnderscorePrefixed;

  public readonly bool _g4243;
  public readonly bool Copyright_LorriVik_g2861;
  public readonly bool _g2859;
  public readonly bool _g2860;
  public readonly bool _g2838;
  public readonly bool _g4244;
  public readonly string _g4245;

  /// <summary>
  /// Stays null when the constructor receives an empty return type name, and _g644 reports whether
  /// it was set.
  /// </summary>
  public _g4669 Copyright_LorriVik_g4246 { get; private set; }
  public Copyright_LorriVik_g4706 _g4247 { get; private set; }
  public string _g4248 { get; private set; }
  /// <summary>
  /// Set only by _g2895 and never cleared here; every call to _g1967 in this class passes it along.
  /// </summary>
  public bool _g2894 { get; private set; }

  /// <summary>
  /// The three friend flags are OR-ed into a single base argument, so any one of them being true
  /// sets it.
  /// </summary>
  public Copyright_LorriVik_g4241(string name, string accessText,
      string modifiersText, string returnTypeName, string returnTypeModifier, string returnTypeSuffix, bool baseFlagA,
      bool baseFlagB, bool isClass, bool baseFlagC, bool baseFlagD, bool isFriendC,
      string replacementName, Copyright_LorriVik_g4706 owner, bool isFriendA, bool isFriendB, bool markerFlag,
      bool handlerFlag, bool hasSetter, bool isProperty, bool isShared, bool alsoMatchUnderscorePrefixed, int baseNumberA, int baseNumberB, 
      List<_g4213> parameters, bool baseFlagE, bool returnTypeFlag, bool keepFlag, bool omitPrefix) 
      : base(name, isFriendA|isFriendB|isFriendC, baseFlagA, baseFlagB, accessText,
            modifiersText, baseFlagC, baseFlagD, isClass, baseNumberA, baseNumberB, parameters, baseFlagE)
  {
    // With omitPrefix set, an empty string is stored instead of the trimmed App._g3.
    _g4245 = omitPrefix ? "" : App._g3.Trim();
    _g4243 = keepFlag;
    if (isClass)
    {
      _g2860 = hasSetter;
      _g2859 = handlerFlag;
    }
    _g4244 = markerFlag;
    _g4247 = owner;
    _g4248 = replacementName;
    if (isClass)
    {
      Copyright_LorriVik_g2861 = isProperty;
      _g2838 = isShared;
      _alsoMatchUnderscorePrefixed = alsoMatchUnderscorePrefixed;
    }
    // A return type is built only for a non-empty name; an empty name leaves the property null and
    // _g644 false.
    if (returnTypeName.Length > 0)
    {
      Copyright_LorriVik_g4246 = new _g4669(returnTypeName, returnTypeModifier, returnTypeSuffix, false, new
          _g553(returnTypeName, returnTypeModifier), returnTypeFlag);
    }
  }

  /// <summary>
  /// Hides the base member with a typed view; the cast throws InvalidCastException if the base
  /// holds an object of another type.
  /// </summary>
  public new Copyright_LorriVik_g4241 _g557 { get { return (Copyright_LorriVik_g4241)base._g557; } }

  public override bool _g644 { get { return Copyright_LorriVik_g4246 != null; } }

  /// <summary>
  /// Precondition: the return type must be set (_g644 true), because it is dereferenced with no
  /// check; the trailing false is a fixed argument.
  /// </summary>
  public override bool _g582(string name, bool option, out string typeName, out string typeModifier, out string typeSuffix)
  {
    return Copyright_LorriVik_g4246._g582(name, option, out typeName, out typeModifier, out typeSuffix, false);
  }

  public override bool _g634(string name, out string typeName, out string typeModifier, out string typeSuffix)
  {
    return Copyright_LorriVik_g4246._g634(name, out typeName, out typeModifier, out typeSuffix, false);
  }

  /// <summary>
  /// An empty lineText gives _g633 the value 0 instead of being parsed by _g1882; _g640._g354 runs
  /// only when _g4217._g3818._g2157 finds the name.
  /// </summary>
  public void _g4249(string name, string text, string lineText)
  {
    _g633 = lineText.Length > 0 ? _g1873._g1882(lineText) : 0;
    _g640._g355(text);
    if (_g4217._g3818._g2157(name))
    {
      _g640._g354();
    }
  }

  public void _g2895()
  {
    _g2894 = true;
  }

  /// <summary>
  /// Runs only when _g344 and the shared flag are both false and _g563 is non-empty, and it tests
  /// the global-scope match at the caller's nameIndex alone.
  /// </summary>
  public bool _g4250(ref string line, ref int nameIndex, LineConverter.ConversionState context, bool inConstructor,
      StringBuilder output, string scopeName, List<string> lines,
      int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    if (!_g344 && !_g2838 && _g563.Length > 0)
    {
      string qualifier, argumentNames;
      int startIndex, endIndex;
      if (Copyright_LorriVik_g1961._g1967(line, _g470, nameIndex, _g337.Global, Copyright_LorriVik_g346, _g632,
          _g633, Copyright_LorriVik_g631, out qualifier, out argumentNames, scopeName, out startIndex,
          out endIndex, _g640, Copyright_LorriVik_g4246 != null && Copyright_LorriVik_g4246._g4688, flagB, _g335.UserCode,
          _g643, Copyright_LorriVik_g641, _g2894) && _g4257(ref line, context, ref startIndex, ref nameIndex,
          ref endIndex, _g470, qualifier, argumentNames,
          output, lines, lineIndex, ref declarationsAdded, insertFlag, false, inConstructor, scopeName))
      {
        // A successful rewrite still returns false when _g345 is set and the return type's _g4688
        // is true; in that case the return type is dereferenced with no null check.
        if (!_g345 || !Copyright_LorriVik_g4246._g4688)
          return true;
      }
    }
    return false;
  }

  /// <summary>
  /// The second pass sets stripUnderscore, so a member named Count also rewrites "_Count" as
  /// "this.Count" or "scopeName.Count".
  /// </summary>
  public void Copyright_LorriVik_g4251(ref string line, LineConverter.ConversionState context, bool inConstructor, StringBuilder output,
      string scopeName, List<string> lines, int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    Copyright_LorriVik_g4256(ref line, context, inConstructor, _g470, _g337.ClassLevel, scopeName, flagB, output, lines, lineIndex,
        false, ref declarationsAdded, insertFlag);
    if (_alsoMatchUnderscorePrefixed)
    {
      Copyright_LorriVik_g4256(ref line, context, inConstructor, "_" + _g470, _g337.ClassLevel, scopeName, flagB, output, lines, lineIndex,
          true, ref declarationsAdded, insertFlag);
    }
  }

  /// <summary>
  /// Only the first true flag in the chain picks the filter: the scopeName flag selects class level
  /// with scopeName, and _g629 or _g630 selects global with globalScopeName. If none is set,
  /// nothing is scanned.
  /// </summary>
  public void _g4252(ref string line, string scopeName, LineConverter.ConversionState context, bool inConstructor,
      StringBuilder output, string globalScopeName, List<string> lines, 
      int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    if (_g344)
      return;
    if (Copyright_LorriVik_g346)
    {
      Copyright_LorriVik_g4256(ref line, context, inConstructor, _g470, _g337.ClassLevel, scopeName, flagB, output, lines, lineIndex,
        false, ref declarationsAdded, insertFlag);
    }
    else if (_g629)
    {
      Copyright_LorriVik_g4256(ref line, context, inConstructor, _g470, _g337.Global, globalScopeName, flagB, output, lines, lineIndex,
        false, ref declarationsAdded, insertFlag);
    }
    else if (_g630)
    {
      Copyright_LorriVik_g4256(ref line, context, inConstructor, _g470, _g337.Global, globalScopeName, flagB, output, lines, lineIndex,
        false, ref declarationsAdded, insertFlag);
    }
  }

  /// <summary>
  /// Matches the keyword "this" at the caller's nameIndex instead of the member name, then rewrites
  /// through _g4257; it returns true only if both steps succeed.
  /// </summary>
  public bool _g4253(ref string line, int nameIndex, LineConverter.ConversionState context, bool inConstructor,
      StringBuilder output, string scopeName, List<string> lines, 
      int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    string qualifier, argumentNames;
    int startIndex, endIndex;
    if (Copyright_LorriVik_g1961._g1967(line, "this", nameIndex, _g337.ClassLevel, Copyright_LorriVik_g346, _g632, _g633,
        Copyright_LorriVik_g631, out qualifier,
        out argumentNames, scopeName, out startIndex, out endIndex, _g640, false, flagB,
        _g335.UserCode, _g643, Copyright_LorriVik_g641, _g2894) && _g4257(ref line, context,
        ref startIndex, ref nameIndex,
        ref endIndex, "this", qualifier,
        argumentNames, output, lines, lineIndex,
        ref declarationsAdded, insertFlag, false, inConstructor, scopeName))
    {
      return true;
    }
    return false;
  }

  public bool _g4254(ref string line, int nameIndex, LineConverter.ConversionState context, bool inConstructor,
      StringBuilder output, string baseName, string scopeName, List<string> lines, 
      int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    string qualifier, argumentNames;
    int startIndex, endIndex;
    // The match is attempted only when _g632 equals baseName; otherwise the method returns false
    // at once.
    if (_g632 == baseName && Copyright_LorriVik_g1961._g1967(line, "base", nameIndex, _g337.ClassLevel,
        Copyright_LorriVik_g346, _g632, _g633, Copyright_LorriVik_g631,
        out qualifier, out argumentNames,
        scopeName, out startIndex,
        out endIndex, _g640, false, flagB, _g335.UserCode, _g643, Copyright_LorriVik_g641, _g2894)
        && _g4257(ref line, context, ref startIndex, ref nameIndex,
        ref endIndex, "base", qualifier,
        argumentNames, output, lines, lineIndex, ref declarationsAdded, insertFlag,
        false, inConstructor, scopeName))
    {
      return true;
    }
    return false;
  }

  public bool _g4255(ref string line, LineConverter.ConversionState context, string name, int searchFrom,
      bool inConstructor, StringBuilder output, string scopeName, List<string> lines, 
      int lineIndex, bool flagB, ref bool declarationsAdded, bool insertFlag)
  {
    // This is the reverse of _g4250's condition, since it requires _g344. Only the first
    // occurrence of name at or after searchFrom is tested.
    if (_g344 && _g563.Length > 0)
    {
      int nameIndex = _g3035.Copyright_LorriVik_g3081(line, name, searchFrom, false, true);
      string qualifier, argumentNames;
      int startIndex, endIndex;
      if (Copyright_LorriVik_g1961._g1967(line, name, nameIndex, _g337.ClassLevel,
          Copyright_LorriVik_g346, _g632, _g633,
          Copyright_LorriVik_g631, out qualifier,
          out argumentNames, scopeName,
          out startIndex, out endIndex, _g640,
          false, flagB, _g335.UserCode, _g643, Copyright_LorriVik_g641, _g2894)
          && _g4257(ref line, context,
          ref startIndex, ref nameIndex,
          ref endIndex, name, qualifier,
          argumentNames, output, lines, lineIndex, ref declarationsAdded,
          insertFlag, false, inConstructor, scopeName))
      {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Scans the whole line for name and rewrites each confirmed match in place.
  /// </summary>
  public void Copyright_LorriVik_g4256(ref string line, LineConverter.ConversionState context, bool inConstructor, string name,
    _g337 filter, string scopeName, bool flagB, StringBuilder output, List<string> lines, 
    int lineIndex, bool stripUnderscore, ref bool declarationsAdded, bool insertFlag)
  {
    // Shared members are never rewritten by this scan.
    if (_g2838)
      return;

    // When _g349 is positive and the line has no '(' anywhere, the scan is skipped entirely.
    if (_g349 > 0 && line.IndexOf('(') == -1)
    {
      return;
    }

    int nameIndex = -1;
    bool isSpecialName = ConvertFile.IsCaseVariantOfKeyword(name);
    // Starting from nameIndex + 1 makes the first search begin at 0. Because _g4257 updates
    // nameIndex by ref, each later search resumes one past the point where the rewrite left the
    // name.
    while ((nameIndex = _g3035.Copyright_LorriVik_g3081(line, name, nameIndex + 1, false, isSpecialName)) > -1)
    {
      // App._g84 stops the scan even in the middle of a line, so some matches may already be
      // rewritten.
      if (App._g84) return;

      string qualifier, argumentNames;
      int startIndex, endIndex;
      if (Copyright_LorriVik_g1961._g1967(line, name, nameIndex, filter,
          Copyright_LorriVik_g346, _g632, _g633,
          Copyright_LorriVik_g631, out qualifier,
          out argumentNames, scopeName, out startIndex,
          out endIndex, _g640,
          Copyright_LorriVik_g4246 != null && Copyright_LorriVik_g4246._g4688, 
          flagB, _g335.UserCode, _g643, Copyright_LorriVik_g641, _g2894))
      {
        // The result is ignored, so a failed rewrite does not end the scan.
        _g4257(ref line, context,
            ref startIndex, ref nameIndex,
            ref endIndex, name, qualifier,
            argumentNames, output, lines, lineIndex, ref declarationsAdded,
            insertFlag, stripUnderscore, inConstructor, scopeName);
      }
    }
  }

  /// <summary>
  /// Rewrites one matched occurrence and keeps the three ref indices aligned with the edited line.
  /// It returns false only when a parenthesis cannot be found or argument conversion fails, and
  /// true otherwise.
  /// </summary>
  public bool _g4257(ref string line, LineConverter.ConversionState context, ref int startIndex,
        ref int nameIndex, ref int endIndex, string name, string qualifier,
        string argumentNames, StringBuilder output, List<string> lines, int lineIndex, ref bool declarationsAdded,
        bool insertFlag, bool stripUnderscore, bool inConstructor, string scopeName)
  {
    if (_g345 && !Copyright_LorriVik_g2861)
    {
      _g3404._g3497(ref line, name, nameIndex, ref endIndex);
    }
    else if (!_g344 && _g349 == 0)
    {
      bool added;
      _g3404.Copyright_LorriVik_g3496(ref line, out added, name, nameIndex,
          Copyright_LorriVik_g4246 != null && (Copyright_LorriVik_g4246._g2660 || Copyright_LorriVik_g4246._g2662), _g343,
          _g473 > 0 && _g349 == 0);
      // The helper's insertion counts as two characters, so endIndex moves by 2 to stay on the
      // same text.
      if (added)
        endIndex += 2;
    }

    // All argument and property handling below needs _g473 > 0.
    if (_g473 > 0)
    {
      // The length before the edit lets endIndex absorb any change made by _g3980; for example, a
      // line that shrinks by 3 moves endIndex back by 3.
      int lengthBefore = line.Length;
      string removedText;
      if (Copyright_LorriVik_g3941._g3980(ref line, out removedText, false, nameIndex, nameIndex +
          name.Length + 1))
        endIndex += line.Length - lengthBefore;

      bool refAdded;
      if (Copyright_LorriVik_g2861 && _g349 == 0)
      {
        _g3404.Copyright_LorriVik_g3496(ref line, out refAdded, name, nameIndex, Copyright_LorriVik_g4246._g2660 || Copyright_LorriVik_g4246._g2662, true, true);
        if (refAdded)
          endIndex += 2;
      }

      int openIndex = _g2309._g2348(line, nameIndex, name);
      // The parentheses are located relative to nameIndex; a missing opening or closing
      // parenthesis returns false.
      if (openIndex == -1) { return false; }
      int closeIndex = Copyright_LorriVik_g301._g309(line, openIndex);
      if (closeIndex == -1) { return false; }
      string argumentsText = Copyright_LorriVik_g301.Copyright_LorriVik_g306(line, openIndex, closeIndex);

      if (argumentsText.Length > 0)
      {
        string newArgumentsText;
        bool failed, declarationAdded, assignmentAdded;
        newArgumentsText = _convertArguments(ref line, context,
            argumentsText, _g640._g350,
            name, output, lines, lineIndex, qualifier, argumentNames,
            out failed, out declarationAdded, out assignmentAdded, ref declarationsAdded, insertFlag);

        // Each inserted declaration calls _g4499._g2927, and when context._g4523 is set it also
        // makes the two _g4500 calls.
        if (declarationAdded)
        {
          context._g4499._g2927();
          if (context._g4523)
          {
            context._g4500._g3359(true);
            context._g4500._g2927(true);
          }
        }

        // The non-short-circuit | evaluates both sides; empty converted text or a reported failure
        // aborts with false.
        if (newArgumentsText.Length == 0 | failed)
          return false;

        // Inserted lines or text can shift positions, so the name is searched again from 0 and the
        // parentheses are found again. Note that this finds the first occurrence in the line.
        if (declarationAdded | assignmentAdded)
        {
          nameIndex = _g3035.Copyright_LorriVik_g3081(line, name, 0, false, false);
          if (nameIndex == -1) { return false; }
          openIndex = _g2309._g2348(line, nameIndex, name);
          closeIndex = Copyright_LorriVik_g301._g309(line, openIndex);
          endIndex = closeIndex + 1;
        }

        // Example: "a, b" (4 characters) becoming "ref a, b" (8 characters) moves closeIndex by
        // +4, and endIndex follows it as closeIndex + 1.
        line = _g3035.Copyright_LorriVik_g3076(line, openIndex + 1,
            argumentsText.Length, newArgumentsText);
        closeIndex += newArgumentsText.Length - argumentsText.Length;
        endIndex = closeIndex + 1;
      }
      
      // For the property form, a detected assignment becomes a set_ call when a setter exists, and
      // any other use gets get_ inserted before the name.
      if (Copyright_LorriVik_g2861)
      {
        string assignedValue, assignmentOperator;
        if (Copyright_LorriVik_g3616._g3698(line, name, nameIndex, out assignedValue, out assignmentOperator))
        {
          if (_g2860)
          {
            string prefix;
            // This applies only when optional parameters exist. Example: with _g473 = 3 and _g349
            // = 1, a call passing one argument gets ", " plus the _g596 text of parameters 2 and 3
            // appended before ')'.
            if (_g473 > _g349)
            {
              closeIndex = Copyright_LorriVik_g301._g309(line, openIndex);
              if (closeIndex > -1)
              {
                string passedArguments = Copyright_LorriVik_g301._g307(line, openIndex, closeIndex);
                int passedCount;
                // Empty argument text counts as zero arguments instead of being split.
                if (passedArguments.Length == 0)
                  passedCount = 0;
                else
                  passedCount = _g3035._g3080(passedArguments, ',', false).Length;
                // Defaults are appended only when at least the required count is present; fewer
                // arguments leave the list unchanged.
                if (passedCount >= _g349)
                {
                  for (int position = passedCount + 1; position <= _g473; position++)
                  {
                    if (position > 1)
                    {
                      line = line.Insert(closeIndex, ", ");
                      closeIndex += ", ".Length;
                      endIndex += ", ".Length;
                    }
                    line = line.Insert(closeIndex, _g643[position - 1].Copyright_LorriVik_g596);
                    closeIndex += _g643[position - 1].Copyright_LorriVik_g596.Length;
                    endIndex += _g643[position - 1].Copyright_LorriVik_g596.Length;
                  }
                }
              }
            }

            // _g2052 receives the assignment's operator, its value and the prefixed name.
            // openIndex and endIndex then move by the 4 characters of "set_", and name carries the
            // prefix for the checks that follow.
            prefix = "set_";
            _g2042._g2052(ref line, name, nameIndex, assignmentOperator, assignedValue, prefix + name);
            openIndex += prefix.Length;
            name = prefix + name;
            endIndex += prefix.Length;
          }
        }
        else
        {
          // nameIndex stays at the start of "get_", and the name now includes that prefix.
          line = line.Insert(nameIndex, "get_");
          name = "get_" + name;
          endIndex += "get_".Length;
        }
      }

      // If nothing named the arguments yet, names are derived from the argument text and the
      // parameter list.
      if (_g343 && argumentNames.Length == 0 && argumentsText.Length > 0)
        argumentNames = _g1873.Copyright_LorriVik_g1876(argumentsText, _g643);
    }

    if (_g343 || (_g345 && _g2859))
    {
      // The return type's handler runs only while the name still sits at nameIndex. When it
      // reports handled, the method ends with true.
      if (nameIndex < line.Length && _g3035._g3059(line, nameIndex, name, false, false, false))
      {
        int startBefore = startIndex;
        bool handled;
        Copyright_LorriVik_g4246.Copyright_LorriVik_g4701(ref line, qualifier, ref startIndex, ref endIndex, argumentNames, out handled);
        if (handled)
          return true;
        // Example: if the handler moves startIndex from 10 to 14, nameIndex moves from its old
        // value by the same +4.
        nameIndex = nameIndex + (startIndex - startBefore);
      }
    }

    // Unless option _g4029 is set, when the second check on the text at nameIndex fails and the
    // plain check passes, that text is overwritten with name so that the line takes name's exact
    // spelling.
    if (!Options.Copyright_LorriVik_g3986._g4029 && nameIndex < line.Length && !_g3035._g3059(line, nameIndex, name, false, true, true) && _g3035._g3059(line, nameIndex, name, false, false, false))
    {
      line = _g3035.Copyright_LorriVik_g3076(line, nameIndex, name.Length, name);
    }

    // When not _g344, a non-empty replacement name takes the place of the text at nameIndex.
    if (!_g344 && _g4248.Length > 0 && nameIndex < line.Length && _g3035._g3059(line, nameIndex, name, false, false, false))
    {
      line = _g3035.Copyright_LorriVik_g3076(line, nameIndex, name.Length, _g4248);
    }

    // This runs only for the underscore pass and only when name starts with '_'.
    if (stripUnderscore && nameIndex < line.Length - 1 && _g3035._g3059(line, nameIndex, name, false, true, true) && _g659.Copyright_LorriVik_g661(name, '_'))
    {
      // Writing name followed by "=" outside a constructor with no setter reports the read-only
      // assignment error, but the rewrite still continues.
      if (!inConstructor && !_g2860 && _g659._g663(_g659._g660(line), name + "="))
      {
        _g1980._g2002(_g367.CantAssignToReadOnlyPropertyOutsideOfConstructors);
      }

      // Removes the underscore, then qualifies bare uses. For example, "_Count = 5" becomes
      // "this.Count = 5" and nameIndex moves by 5.
      line = line.Remove(nameIndex, 1);

      if (qualifier.Length == 0)
      {
        if (Copyright_LorriVik_g346)
        {
          line = line.Insert(nameIndex, scopeName + ".");
          nameIndex += scopeName.Length + 1;
          endIndex += scopeName.Length + 1;
        }
        else
        {
          line = line.Insert(nameIndex, "this.");
          nameIndex += "this.".Length;
          endIndex += "this.".Length;
        }
      }
    }
    return true;
  }

  /// <summary>
  /// Returns the converted argument list, or "" on failure; the out flags tell the caller whether
  /// lines were inserted around the statement.
  /// </summary>
  private string _convertArguments(ref string line, LineConverter.ConversionState context, string argumentsText, 
      bool fillOptional, string name, StringBuilder output, List<string> lines, int lineIndex,
      string qualifier, string argumentNames, out bool failed, out bool declarationAdded, out bool assignmentAdded,
      ref bool declarationsAdded, bool insertFlag)
  {
    failed = false;
    declarationAdded = false;
    assignmentAdded = false;
    bool reorder;
    List<int> order;
    // May reorder or rewrite the argument text and report an order; a failure ends the method with
    // "".
    reorder = _g2929.Copyright_LorriVik_g2931(ref argumentsText, _g473, _g643, out order, out failed);
    if (failed)
      return "";
    string[] arguments = _g3035._g3080(argumentsText, ',', false);

    string result;
    // When optional parameters exist, the split arguments are checked by _g2930, and a failure
    // also returns "".
    if (_g473 > _g349)
    {
      bool unused = false;
      _g2929._g2930(_g643, arguments, ref unused, out failed);
      if (failed)
        return "";
    }
    
    result = "";
    for (int index = 0; index < arguments.Length; index++)
    {
      if (index > 0)
        result += ", ";
      arguments[index] = arguments[index].Trim();
    
      // With filling enabled, every argument at or after position _g349 is converted with the type
      // of parameter _g349. The exception is a last argument exactly at _g349 that _g180 splits
      // with a non-empty right part, which is kept as written.
      if (fillOptional)
      {
        bool hasExplicitValue = false;
        string leftPart, operatorPart, rightPart;
        if (index == _g349 && index == arguments.Length - 1 &&
            Copyright_LorriVik_g2541._g180(arguments[index], out leftPart, out operatorPart, out rightPart, false, false) && rightPart.Length > 0)
        {
          hasExplicitValue = true;
        }
        if (index >= _g349)
        {
          if (!hasExplicitValue)
          {
            _g3905 optionalType = new _g3905(_g643[_g349]._g290, _g643[_g349]._g292, "");
            optionalType._g3923(ref arguments[index], false);
          }
          result += arguments[index];
          continue;
        }
      }
      string originalArgument = arguments[index];
      
      _g3905 parameterType;
      bool typeResolved = false;
      string typeName, typeModifierText, typeSuffixText, typeModifier, typeSuffix;
      
      // Resolves the parameter type from the qualifier and the argument names; when that fails,
      // the modifier and suffix come from the parameter itself.
      parameterType = _g643[index].Copyright_LorriVik_g4216(qualifier, argumentNames, out typeResolved);
      parameterType._g295(out typeName, out typeModifierText, out typeSuffixText);
      if (typeResolved)
      {
        typeModifier = _g1873.Copyright_LorriVik_g1886(typeModifierText);
        typeSuffix = _g2309._g2392(typeSuffixText);
      }
      else
      {
        typeModifier = _g643[index]._g598;
        typeSuffix = _g643[index]._g597;
      }
      if (parameterType != null)
      {
        // Applies to by-reference parameters, with _g593 later leading to ref and otherwise to
        // out. "this" and "base" are passed over, as are unknown variables and variables in
        // do-while or switch blocks.
        if (_g643[index]._g593 || _g643[index]._g594)
        {
          string argument = arguments[index];
          if (argument != "this" && argument != "base")
          {
            _g4287 variable = _g4707._g3818._g2305(argument);
            if (variable != null)
            {
              _g2308 blockType = _g2309._g2399(line, insertFlag);
              if (blockType != _g2308.DoWhileBlock && blockType != _g2308.SwitchBlock)
              {
                string originalName = argument;

                // An Object parameter fed by a variable of another kind gets "temp_" + name. For
                // ref it is initialised with a converted Dim declaration, otherwise it is declared
                // uninitialised; it receives an assign-back line and is registered in the variable
                // table.
                if (_g643[index]._g293 == _g338.Object && !_g643[index]._g588 && !variable.Copyright_LorriVik_g4246._g3910)
                {
                  string tempName = "temp_" + originalName;
                  string tempDeclaration;
                  if (_g643[index]._g593)
                  {
                    tempDeclaration = "Dim " + tempName + " As Object = " + originalName;
                    tempDeclaration = _g4495._g4534(tempDeclaration, true, context, false);
                  }
                  else
                    tempDeclaration = "object " + tempName + ";";

                  _g2309.Copyright_LorriVik_g2401(ref line, blockType, output, tempDeclaration,
                      lines, lineIndex, ref declarationsAdded, ref declarationAdded, "");
                  arguments[index] = tempName;

                  string assignBack = originalName + " = " + tempName;
                  _g2309._g2403(ref line, blockType, lines, lineIndex, assignBack,
                      ref assignmentAdded, true);
                  _g4707._g3818.Copyright_LorriVik_g4751(tempName, context._g4499._g2925, "object", "", "", false,
                      false, false, false, false);
                }
                else
                {
                  // A new variable is created only when _g3923 changes the argument. It is
                  // declared with the parameter's type, assigned back afterwards and registered.
                  if (parameterType._g3923(ref argument, false))
                  {
                    string generatedName = _g3117._g3135;
                    string declaration = "Dim " + generatedName + " As " + _g643[index]._g290 + _g643[index]._g598 +
                        _g643[index]._g597 + " = " + argument;
                    arguments[index] = generatedName;
                    declaration = _g4495._g4534(declaration, true, context, false);
                    _g2309.Copyright_LorriVik_g2401(ref line, blockType, output, declaration,
                        lines, lineIndex, ref declarationsAdded, ref declarationAdded, "");

                    string generatedAssignBack = originalName + " = " + generatedName;
                    _g2309._g2403(ref line, blockType, lines, lineIndex, generatedAssignBack,
                        ref assignmentAdded, true);

                    bool isIfBlock = blockType == _g2308.IfBlock;
                    bool isElseIfBlock = blockType == _g2308.ElseIfBlock;
                    bool isWhileBlock = blockType == _g2308.WhileBlock;
                    // For if, else-if and while blocks, _g2928(null) runs before registration and
                    // _g2927 runs in finally, so the pair stays balanced even if registration
                    // throws.
                    if (isIfBlock | isElseIfBlock | isWhileBlock)
                      context._g4499._g2928(null);
                    try
                    {
                      _g4707._g3818.Copyright_LorriVik_g4751(generatedName, context._g4499._g2925,
                          _g643[index]._g290, _g643[index]._g292,
                          _g643[index].Copyright_LorriVik_g291, false, false, false, false, false);
                    }
                    finally
                    {
                      if (isIfBlock | isElseIfBlock | isWhileBlock)
                        context._g4499._g2927();
                    }
                  }
                }
              }
            }
          }
        }
        else
          parameterType._g3923(ref arguments[index], false);
      }
      if (_g643[index]._g593 || _g643[index]._g594)
      {
        // No prefix is added twice: arguments that already start with "ref " or "out " are left as
        // they are.
        if (_g3035._g3082(arguments[index], "ref ", 0, true) == -1 && _g3035._g3082(arguments[index], "out ", 0, true) == -1)
        {
          // Calls through "base" or "this" skip the variable creation but still get the prefix.
          if (name != "base" && name != "this")
          {
            bool endsWithParentheses, needsVariable, needsAssignBack, variableFlag;
            _g2308 declarationBlockType;
            Copyright_LorriVik_g3616.Copyright_LorriVik_g3701(line, originalArgument, out
                endsWithParentheses, out needsVariable, out needsAssignBack, out variableFlag, out declarationBlockType, insertFlag);

            if (needsVariable)
            {
              // A trailing "()" is removed when _g3701 reports that the argument ends with
              // parentheses.
              if (endsWithParentheses && _g659._g665(arguments[index], "()"))
                arguments[index] = arguments[index].Substring(0,
                    arguments[index].Length - 2);

              string variableName, variableDeclaration;
              // ref variables are built by _g3498 from the argument's value, and out variables by
              // _g3499 from the type alone; the declaration is converted and inserted at the block
              // _g3701 chose.
              if (_g643[index]._g593)
                _g3404._g3498(_g643[index]._g470, typeName, typeModifier,
                      typeSuffix, arguments[index], variableFlag,
                      _g643[index]._g589, out variableDeclaration, out variableName);
              else
                _g3404._g3499(_g643[index]._g470, typeName, typeModifier,
                      typeSuffix, out variableDeclaration, out variableName);
              variableDeclaration = _g4495._g4534(variableDeclaration, true, null, false);
              arguments[index] = variableName;
              _g2309.Copyright_LorriVik_g2401(ref line, declarationBlockType, output, variableDeclaration, lines,
                  lineIndex, ref declarationsAdded, ref declarationAdded, "");

              if (needsAssignBack)
              {
                _g2309._g2403(ref line, declarationBlockType, lines, lineIndex, originalArgument + " = " + variableName, ref assignmentAdded, true);
              }
            }
          }
          if (_g643[index]._g593)
          {
            arguments[index] = "ref " + arguments[index];
          }
          else
          {
            arguments[index] = "out " + arguments[index];
          }
        }
      }
      result += arguments[index];
    }

    // The joined result is split again on commas. A -1 in the order keeps the part at that
    // position; any other index emits "paramName: part". Example: order [-1, 2] gives part 0, then
    // the name of parameter 2 with part 2.
    if (reorder && order != null)
    {
      string[] convertedParts = _g3035._g3080(result, ',', false);
      result = "";
      for (int position = 0; position < order.Count; position++)
      {
        int sourceIndex = order[position];
        bool isNamed = sourceIndex != -1;
        if (position > 0)
          result += ", ";
        if (isNamed)
          result += _g643[sourceIndex]._g470 + ": " +
              convertedParts[sourceIndex].Trim();
        else
          result += convertedParts[position].Trim();
      }
    }

    return result;
  }

  /// <summary>
  /// Changes parameter types in place: each parameter's _g557 goes into a new list, and the first
  /// entry in typeNames that matches has its parsed replacement applied through _g4215.
  /// </summary>
  public void _g4259(List<string> typeNames, List<string> replacements)
  {
    if (_g643 == null || _g643.Count == 0)
      return;
    // Null lists or lists of different lengths leave the parameters untouched.
    if (typeNames != null && replacements != null && typeNames.Count == replacements.Count)
    {
      List<_g4213> newParameters = new List<_g4213>();
      for (int parameterIndex = 0; parameterIndex < _g643.Count; parameterIndex++)
      {
        _g4213 parameter = _g643[parameterIndex]._g557;
        newParameters.Add(parameter);

        for (int typeIndex = 0; typeIndex < typeNames.Count; typeIndex++)
        {
          if (_g643[parameterIndex]._g290 == typeNames[typeIndex])
          {
            string newTypeName, newModifier, newSuffix;

            _g2309._g2350(replacements[typeIndex], out newTypeName,
                out newModifier, out newSuffix);

            string modifier;
            if (newModifier.Length > 0)
              modifier = _g1873._g1887(newModifier);
            else
              modifier = "";

            string suffix = _g2309._g2393(newSuffix);
            parameter._g4215(_g4780._g4792(newTypeName), modifier, suffix);
            break;
          }
        }
      }
      _g643 = newParameters;
    }
  }

  /// <summary>
  /// Replaces the return type with a new _g4669 built from the replacement for the first matching
  /// type name. The existing return type is read without a check, so it must be set.
  /// </summary>
  public void _g4260(List<string> typeNames, List<string> replacements)
  {
    if (typeNames != null && replacements != null && typeNames.Count == replacements.Count)
    {
      for (int typeIndex = 0; typeIndex < typeNames.Count; typeIndex++)
      {
        if (Copyright_LorriVik_g4246._g290 == typeNames[typeIndex])
        {
          string newTypeName, newModifier, newSuffix;

          _g2309._g2350(replacements[typeIndex], out newTypeName,
              out newModifier, out newSuffix);

          string typeName = _g4780._g4792(newTypeName);
          // _g3747 may adjust the modifier and suffix before they are stored.
          _g3740._g3747(ref newModifier, ref newSuffix);
          Copyright_LorriVik_g4246 = new _g4669(typeName, newModifier,
              newSuffix, false, new _g553(),
              false);
          return;
        }
      }
    }
  }
}
