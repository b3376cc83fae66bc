using System.Collections.Generic;
using System.Text;

/// <summary>
/// All state is static, so every caller shares one set of tables; ClearAll resets them together,
/// while LocalVariables is also cleared by ClearLocalVariables and pruned by the two Remove methods
/// for locals.
/// </summary>
internal static class VariablesToCSharpProj {
  /// <summary>
  /// True only while AddFieldToClass runs its AddVariable call, which makes AddVariable file the
  /// new field under the given class name instead of the current class key; the finally block there
  /// sets it back to false even when AddVariable throws.
  /// </summary>
  private static bool AddingFieldToNamedClass;

  /// <summary>
  /// The Contains, Find and Get wrappers below pass the right tables to MemberLookup or
  /// MemberRegistry, so those helpers see the same state that the Add methods fill.
  /// </summary>
  public static bool ContainsMethod(string pName) {
    return MemberLookup.ContainsMethod(pName, ClassMethods);
  }

  public static bool ContainsStaticMethod(string pName) {
    return MemberLookup.ContainsStaticMethod(pName, ClassMethods);
  }

  public static bool ContainsInstanceMethod(string pName) {
    return MemberLookup.ContainsInstanceMethod(pName, ClassMethods);
  }

  public static bool ContainsProperty(string pName, out bool pIsWritable) {
    return MemberLookup.ContainsProperty(pName, ClassMethods, MethodsByName, out pIsWritable);
  }

  public static bool ContainsAccessibleMethod(string pName) {
    return MemberLookup.ContainsAccessibleMethod(pName, ClassMethods, MethodsByName);
  }

  public static bool ContainsLocalVariable(string pName) {
    return MemberLookup.ContainsLocalVariable(pName, LocalVariables);
  }

  /// <summary>
  /// Unlike the other local lookups this one is done here: it scans LocalVariables in order, skips
  /// read-only entries, and returns true at the first remaining entry whose name
  /// CodeSearch.IsSameName matches; an empty list gives false.
  /// </summary>
  public static bool ContainsWritableLocalVariable(string pName) {
    for (int I = 0; I < LocalVariables.Count; I++) {
      if (!LocalVariables[I].IsReadOnly && CodeSearch.IsSameName(pName, LocalVariables[I].Name)) {
        return true;
      }
    }
    return false;
  }

  public static bool LocalVariableNameExists(string pName) {
    return MemberLookup.LocalVariableNameExists(pName, LocalVariables);
  }

  public static string GetVariableTypeName(string pName) {
    return MemberLookup.GetVariableTypeName(pName, LocalVariables, ClassFields, FieldsByName);
  }

  /// <summary>
  /// Registered methods and properties are held by MemberRegistry, not by the tables of this class.
  /// </summary>
  public static bool IsRegisteredMethod(string pName) {
    return MemberRegistry.IsRegisteredMethod(pName);
  }

  public static bool IsRegisteredProperty(string pName) {
    return MemberRegistry.IsRegisteredProperty(pName);
  }

  public static bool IsKnownVariable(string pName) {
    return MemberLookup.IsKnownVariable(pName, LocalVariables, ClassFields, FieldsByName);
  }

  public static ClassVariableInfo FindVariable(string pName) {
    return MemberLookup.FindVariable(pName, LocalVariables, ClassFields, FieldsByName);
  }

  public static bool ContainsField(string pName) {
    return MemberLookup.ContainsField(pName, ClassFields);
  }

  public static bool ContainsField(string pName, out bool pIsStatic) {
    return MemberLookup.ContainsField(pName, out pIsStatic, ClassFields);
  }

  public static bool ContainsFieldIgnoreCase(string pName) {
    return MemberLookup.ContainsFieldIgnoreCase(pName, ClassFields);
  }

  /// <summary>
  /// Uses the current class key, so the result depends on which class ConversionContext is
  /// positioned on when this is called.
  /// </summary>
  public static List<string> GetCurrentClassFieldNames() {
    return MemberLookup.GetFieldNames(ConversionContext.CurrentClassKey, ClassFields);
  }

  public static List<string> GetCurrentClassMethodNames() {
    return MemberLookup.GetMethodNames(ConversionContext.CurrentClassKey, ClassMethods);
  }

  public static List<ClassMethodInfo> GetCurrentClassMethods() {
    return MemberLookup.GetMethods(ConversionContext.CurrentClassKey, ClassMethods);
  }

  /// <summary>
  /// Passes every member table here plus the external method and property lists of MemberRegistry,
  /// which makes this the widest membership test in the class.
  /// </summary>
  public static bool IsMember(string pName) {
    return MemberLookup.IsMember(pName, ClassMethods, MethodsByName, LocalVariables, ClassFields, FieldsByName, MemberRegistry.ExternalMethods, MemberRegistry.ExternalProperties);
  }

  /// <summary>
  /// Rewrites uses of the current class's own methods and properties in pConvertCodeLine.
  /// pStatementInserted is set when argument conversion inserts a statement, and pStr and the
  /// comment list are passed through to the statement-insertion helpers.
  /// </summary>
  public static void ReplaceCurrentClassMethodAccesses(ref string pConvertCodeLine, bool pInConstructor, StringBuilder pStr, string pClassName, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch, ref bool pStatementInserted, bool pSingleLineStatement) {
    // No methods recorded for any class means nothing can match, so the scan is skipped.
    if (ClassMethods.Count == 0) {
      return;
    }
    List<ClassMethodInfo> TempMethods;
    if (ClassMethods.TryGetValue(ConversionContext.CurrentClassKey, out TempMethods)) {
      int TempPosition, TempQualifierStart, TempEnd;
      string TempQualifier, TempTypeArguments;
      foreach (ClassMethodInfo TempMethod in TempMethods) {
        // Constructors are matched only as a this( call chaining to another constructor; the first
        // this( in the line is tried against each constructor overload in list order, and the
        // first overload that both matches and is adjusted ends the loop over the class's members.
        if (TempMethod.IsConstructor) {
          TempPosition = CodeSearch.IndexOfText(pConvertCodeLine, Keywords.This + "(", 0, false, true);
          if (TempPosition > -1 && AccessMatcher.IsMethodAccess(pConvertCodeLine, Keywords.This, TempPosition, AccessScope.ClassLevel, TempMethod.IsStatic, TempMethod.ClassName, TempMethod.IsGeneric, TempMethod.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, TempMethod.Signature, false, pStrictMatch, CodeOrigin.UserCode, TempMethod.IsExtension) && AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref TempPosition, ref TempEnd, Keywords.This, TempMethod, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, pSingleLineStatement, false, pInConstructor, pClassName)) {
            break;
          }
          // Constructors skip the name-based search below; this( is the only form matched for
          // them.
          continue;
        }
        // Every other member is searched by its own name across the whole line.
        ReplaceMethodAccesses(ref pConvertCodeLine, pInConstructor, TempMethod, TempMethod.Name, AccessScope.ClassLevel, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, false, ref pStatementInserted, pSingleLineStatement);
        // A member with a backing field is also searched as its name with a leading underscore,
        // with pIsBackingField true so AdjustMethodAccess strips the underscore and adds a
        // qualifier; for an instance member Count, _Count becomes this.Count.
        if (TempMethod.HasBackingField) {
          ReplaceMethodAccesses(ref pConvertCodeLine, pInConstructor, TempMethod, "_" + TempMethod.Name, AccessScope.ClassLevel, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, true, ref pStatementInserted, pSingleLineStatement);
        }
      }
    }
  }

  /// <summary>
  /// Handles code in a nested class that uses members of the class directly enclosing it, which are
  /// not in the current class's own list.
  /// </summary>
  public static void ReplaceOuterClassMethodAccesses(ref string pConvertCodeLine, bool pInConstructor, StringBuilder pStr, string pClassName, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch, ref bool pStatementInserted, bool pSingleLineStatement) {
    if (ClassMethods.Count == 0) {
      return;
    }
    string TempClassKey = ConversionContext.CurrentClassKey;
    // Both the key and the class path must contain a dot for the current class to count as nested;
    // for key Outer.Inner the outer key is Outer, cut at the last dot, so only the directly
    // enclosing level is looked at.
    if (TempClassKey.IndexOf('.') > -1 && ConversionContext.CurrentClassPath.IndexOf('.') > -1) {
      int TempLastDot = TempClassKey.LastIndexOf('.');
      string TempOuterClassKey = TempClassKey.Substring(0, TempLastDot);
      List<ClassMethodInfo> TempMethods;
      if (ClassMethods.TryGetValue(TempOuterClassKey, out TempMethods)) {
        foreach (ClassMethodInfo TempMethod in TempMethods) {
          if (!TempMethod.IsConstructor) {
            // Static members of the enclosing class are matched at class level with the outer key
            // passed as the class name; friend or protected instance members are matched with
            // global scope against the current class; other instance members of the enclosing
            // class are not looked at.
            if (TempMethod.IsStatic) {
              ReplaceMethodAccesses(ref pConvertCodeLine, pInConstructor, TempMethod, TempMethod.Name, AccessScope.ClassLevel, TempOuterClassKey, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, false, ref pStatementInserted, pSingleLineStatement);
            }
            else if (TempMethod.IsFriend || TempMethod.IsProtected) {
              ReplaceMethodAccesses(ref pConvertCodeLine, pInConstructor, TempMethod, TempMethod.Name, AccessScope.Global, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, false, ref pStatementInserted, pSingleLineStatement);
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Rewrites constructor calls: at most one base( call to the base class, then each new expression
  /// whose type name has registered constructors.
  /// </summary>
  public static void ReplaceConstructorCalls(ref string pConvertCodeLine, bool pInConstructor, StringBuilder pStr, string pBaseName, string pBaseClassName, string pClassName, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch, ref bool pStatementInserted, bool pSingleLineStatement) {
    // Constructors are looked up by name in MethodsByName, so an empty table means no call can
    // match.
    if (MethodsByName.Count == 0) {
      return;
    }
    List<ClassMethodInfo> TempBaseConstructors;
    int TempPosition, TempQualifierStart, TempEnd;
    string TempQualifier, TempTypeArguments;
    // The base call is tried only when a base name is given and registered; only the first base(
    // in the line is considered, and candidates are narrowed to constructors whose ClassName
    // equals pBaseClassName, since the by-name list can hold same-named members of other classes.
    if (pBaseName.Length > 0 && MethodsByName.TryGetValue(pBaseName, out TempBaseConstructors)) {
      TempPosition = CodeSearch.IndexOfText(pConvertCodeLine, Keywords.Base + "(", 0, false, true);
      if (TempPosition > -1) {
        foreach (ClassMethodInfo TempMethod in TempBaseConstructors) {
          if (TempMethod.IsConstructor && TempMethod.ClassName == pBaseClassName && AccessMatcher.IsMethodAccess(pConvertCodeLine, Keywords.Base, TempPosition, AccessScope.ClassLevel, TempMethod.IsStatic, TempMethod.ClassName, TempMethod.IsGeneric, TempMethod.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, TempMethod.Signature, false, pStrictMatch, CodeOrigin.UserCode, TempMethod.IsExtension) && AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref TempPosition, ref TempEnd, Keywords.Base, TempMethod, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, pSingleLineStatement, false, pInConstructor, pClassName)) {
            break;
          }
        }
      }
    }
    int TempNamePosition, TempNameQualifierStart, TempNameEnd;
    string TempNameQualifier, TempNameTypeArguments;
    // Starts at -1 so the first search begins at index 0; each later search starts one past the
    // previous new, so the same keyword is not found twice.
    int TempNewPosition = -1;
    while ((TempNewPosition = CodeSearch.IndexOfText(pConvertCodeLine, Keywords.New, TempNewPosition + 1, false, true)) > -1) {
      // A cancel request returns at once and leaves whatever edits were already made to the line.
      if (App.CancelRequested) {
        return;
      }
      int TempAfterNew = TempNewPosition + Keywords.New.Length;
      // Generic arguments are removed from the type name read after the keyword, so the lookup
      // uses the bare name.
      string TempTypeText = TokenReader.ReadTypeName(pConvertCodeLine.Substring(TempAfterNew));
      if (TempTypeText.Length > 0) {
        string TempTypeName = LineHelper.RemoveGenericArguments(TempTypeText);
        List<ClassMethodInfo> TempCandidates;
        if (MethodsByName.TryGetValue(TempTypeName, out TempCandidates)) {
          foreach (ClassMethodInfo TempMethod in TempCandidates) {
            // Only constructors with a non-empty OwnerTypeName are tried; the type name is located
            // again as a token after new so AccessMatcher gets its exact position, and the first
            // overload that matches and is adjusted ends the candidate loop for this new.
            if (TempMethod.IsConstructor && TempMethod.OwnerTypeName.Length > 0) {
              TempNamePosition = CodeSearch.IndexOfToken(pConvertCodeLine, TempTypeName, TempAfterNew, false, true);
              if (AccessMatcher.IsMethodAccess(pConvertCodeLine, TempTypeName, TempNamePosition, AccessScope.ClassLevel, TempMethod.IsStatic, TempMethod.ClassName, TempMethod.IsGeneric, TempMethod.Condition, out TempNameQualifier, out TempNameTypeArguments, pClassName, out TempNameQualifierStart, out TempNameEnd, TempMethod.Signature, false, pStrictMatch, CodeOrigin.UserCode, TempMethod.IsExtension) && AdjustMethodAccess(ref pConvertCodeLine, ref TempNameQualifierStart, ref TempNamePosition, ref TempNameEnd, TempTypeName, TempMethod, TempNameQualifier, TempNameTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, pSingleLineStatement, false, pInConstructor, pClassName)) {
                break;
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Handles member names that follow a dot, such as obj.Name, for members filed in MethodsByName;
  /// names after this. or base. are skipped here.
  /// </summary>
  public static void ReplaceQualifiedMethodAccesses(ref string pConvertCodeLine, bool pInConstructor, StringBuilder pStr, string pBaseName, string pBaseClassName, string pClassName, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch, ref bool pStatementInserted, bool pSingleLineStatement) {
    if (MethodsByName.Count == 0) {
      return;
    }
    int TempDot = -1;
    // Walks each dot found as a token, starting at index 0.
    while ((TempDot = CodeSearch.IndexOfToken(pConvertCodeLine, '.', TempDot + 1)) > -1) {
      if (App.CancelRequested) {
        return;
      }
      // A dot at the very end of the line has no name after it and no later dot can exist, so the
      // scan ends.
      if (TempDot == pConvertCodeLine.Length - 1) {
        return;
      }
      int TempPosition = TempDot + 1;
      string TempName = TokenReader.ReadIdentifier(pConvertCodeLine.Substring(TempPosition));
      List<ClassMethodInfo> TempCandidates;
      // The identifier right after the dot is read; it must be non-empty, the text before the dot
      // must not end with this or base, and the name must have entries in MethodsByName.
      if (TempName.Length != 0 && !CodeSearch.EndsWithName(pConvertCodeLine.Substring(0, TempDot), Keywords.This, false, true) && !CodeSearch.EndsWithName(pConvertCodeLine.Substring(0, TempDot), Keywords.Base, false, true) && MethodsByName.TryGetValue(TempName, out TempCandidates)) {
        int TempQualifierStart, TempEnd;
        string TempQualifier, TempTypeArguments;
        foreach (ClassMethodInfo TempMethod in TempCandidates) {
          // Constructors, members marked SkipReplacement and those without an owner type are not
          // matched after a dot; the delegate flag given to IsMethodAccess is true when the return
          // type is a delegate.
          if (!TempMethod.IsConstructor && !TempMethod.SkipReplacement && TempMethod.OwnerTypeName.Length > 0) {
            if (AccessMatcher.IsMethodAccess(pConvertCodeLine, TempMethod.Name, TempPosition, AccessScope.Global, TempMethod.IsStatic, TempMethod.ClassName, TempMethod.IsGeneric, TempMethod.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, TempMethod.Signature, TempMethod.ReturnType != null && TempMethod.ReturnType.IsDelegate, pStrictMatch, CodeOrigin.UserCode, TempMethod.IsExtension) && AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref TempPosition, ref TempEnd, TempMethod.Name, TempMethod, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, pSingleLineStatement, false, pInConstructor, pClassName)) {
              // TempDot moves to the adjusted name position, so the next dot search starts just
              // past it instead of rescanning from the old dot.
              TempDot = TempPosition;
              // After a match the candidate loop stops, except for a property whose return type is
              // a delegate, where the remaining candidates are still tried at the updated
              // position.
              if (!TempMethod.IsProperty || !TempMethod.ReturnType.IsDelegate) {
                break;
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Finds every token occurrence of pName in the line and rewrites each one that AccessMatcher
  /// accepts; members marked SkipReplacement are left alone.
  /// </summary>
  private static void ReplaceMethodAccesses(ref string pConvertCodeLine, bool pInConstructor, ClassMethodInfo pMethod, string pName, AccessScope pScope, string pClassName, bool pStrictMatch, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, bool pIsBackingField, ref bool pStatementInserted, bool pSingleLineStatement) {
    if (pMethod.SkipReplacement) {
      return;
    }
    int TempPosition = -1;
    // Identifiers.NeedsCaseSensitiveSearch decides per name whether the token search below matches
    // case.
    bool TempCaseSensitive = Identifiers.NeedsCaseSensitiveSearch(pName);
    // TempPosition is passed by ref to AdjustMethodAccess, so each next search starts one past the
    // position it returns; when a prefix such as this. is inserted, that position is after the
    // prefix, so the same name is not found again.
    while ((TempPosition = CodeSearch.IndexOfToken(pConvertCodeLine, pName, TempPosition + 1, false, TempCaseSensitive)) > -1) {
      if (App.CancelRequested) {
        return;
      }
      int TempQualifierStart, TempEnd;
      string TempQualifier, TempTypeArguments;
      if (AccessMatcher.IsMethodAccess(pConvertCodeLine, pName, TempPosition, pScope, pMethod.IsStatic, pMethod.ClassName, pMethod.IsGeneric, pMethod.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, pMethod.Signature, pMethod.ReturnType != null && pMethod.ReturnType.IsDelegate, pStrictMatch, CodeOrigin.UserCode, pMethod.IsExtension)) {
        AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref TempPosition, ref TempEnd, pName, pMethod, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, pSingleLineStatement, pIsBackingField, pInConstructor, pClassName);
      }
    }
  }

  /// <summary>
  /// Rewrites one confirmed access of pMethod at pPosition and returns true when done or fully
  /// handled by the return type; false when no argument list is found, the arguments don't fit the
  /// signature, or the name is lost after statements were inserted. pQualifierStart, pPosition and
  /// pEnd are kept pointing at the qualifier, the name and just past the access as text changes,
  /// since callers resume scanning from pPosition.
  /// </summary>
  private static bool AdjustMethodAccess(ref string pConvertCodeLine, ref int pQualifierStart, ref int pPosition, ref int pEnd, string pName, ClassMethodInfo pMethod, string pQualifier, string pTypeArguments, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, ref bool pStatementInserted, bool pSingleLineStatement, bool pIsBackingField, bool pInConstructor, string pClassName) {
    // A property without parameters is written without (), so empty parentheses after the name are
    // dropped, with pEnd updated by the helper.
    if (pMethod.IsProperty && !pMethod.HasParameters) {
      ConversionHelper.RemoveEmptyParentheses(ref pConvertCodeLine, pName, pPosition, ref pEnd);
    }
    else if (!pMethod.IsConstructor && pMethod.RequiredParameterCount == 0) {
      bool TempParensAdded;
      ConversionHelper.AddEmptyParentheses(ref pConvertCodeLine, out TempParensAdded, pName, pPosition, pMethod.ReturnType != null && (pMethod.ReturnType.IsArray || pMethod.ReturnType.IsIndexable), pMethod.IsFunction, pMethod.ParameterCount > 0 && pMethod.RequiredParameterCount == 0);
      if (TempParensAdded) {
        pEnd = pEnd + 2;
      }
    }
    // Only members with parameters reach argument handling.
    if (pMethod.ParameterCount > 0) {
      int TempOriginalLength = pConvertCodeLine.Length;
      string TempExtractedTypeArguments = "";
      // Type arguments written right after the name are pulled out of the line; the change in line
      // length is added to pEnd, so a shorter line moves pEnd back.
      if (GenericSyntax.ExtractTypeArguments(ref pConvertCodeLine, out TempExtractedTypeArguments, false, pPosition, pPosition + pName.Length + 1)) {
        pEnd = pEnd + (pConvertCodeLine.Length - TempOriginalLength);
      }
      bool TempIndexerParensAdded;
      // A member with parameters that are all optional gets () added as for an indexer, using the
      // return type's array and indexable flags.
      if (pMethod.HasParameters && pMethod.RequiredParameterCount == 0) {
        ConversionHelper.AddEmptyParentheses(ref pConvertCodeLine, out TempIndexerParensAdded, pName, pPosition, pMethod.ReturnType.IsArray || pMethod.ReturnType.IsIndexable, true, true);
        if (TempIndexerParensAdded) {
          pEnd = pEnd + 2;
        }
      }
      string TempFoundName;
      // The argument list is found from the name's position; without one there is nothing to
      // convert and false is returned.
      int TempArgumentsStart = LineHelper.FindArgumentListStart(pConvertCodeLine, pPosition, pName, out TempFoundName);
      if (TempArgumentsStart == -1) {
        return false;
      }
      // Empty parentheses give an empty string and skip conversion; the original length is saved
      // because ConvertArguments may lengthen or shorten the text.
      string TempArguments = Brackets.GetContents(pConvertCodeLine, TempArgumentsStart, BracketKind.Round);
      int TempArgumentsLength;
      bool TempInsertedBefore, TempInsertedAfter, TempMismatch;
      string TempConvertedArguments;
      if (TempArguments.Length > 0) {
        TempArgumentsLength = TempArguments.Length;
        TempConvertedArguments = ConvertArguments(ref pConvertCodeLine, TempArguments, pMethod.ParameterCount, pMethod.RequiredParameterCount, pMethod.Signature.HasParamArray, pName, pMethod.Parameters, pStr, pCommentsList, pCurrentCommentsIndex, pQualifier, pTypeArguments, pMethod.CheckArgumentTypes, out TempMismatch, out TempInsertedBefore, out TempInsertedAfter, ref pStatementInserted, pSingleLineStatement);
        // An empty converted result means the argument count didn't fit the signature, and a
        // mismatch means a type check failed; false lets a caller such as the constructor loops
        // try the next overload.
        if (TempConvertedArguments.Length == 0 || TempMismatch) {
          return false;
        }
        // Inserting a statement before or after the line changes pConvertCodeLine, so the first
        // token occurrence of the name is searched again from the start without case matching, and
        // the argument list start and pEnd, one past the closing parenthesis, are recomputed; if
        // the name is gone the access is given up.
        if (TempInsertedBefore || TempInsertedAfter) {
          pPosition = CodeSearch.IndexOfToken(pConvertCodeLine, pName, 0, false, false);
          if (pPosition == -1) {
            return false;
          }
          TempArgumentsStart = LineHelper.FindArgumentListStart(pConvertCodeLine, pPosition, pName, out TempFoundName);
          pEnd = Brackets.FindClosing(pConvertCodeLine, TempArgumentsStart, BracketKind.Round) + 1;
        }
        // The converted text replaces exactly the original argument text, which starts one
        // character after the opening parenthesis; pEnd shifts by the length difference, so 3
        // characters replaced by 7 move pEnd by 4.
        CodeSearch.ReplaceAt(ref pConvertCodeLine, TempArgumentsStart + 1, TempArgumentsLength, TempConvertedArguments);
        pEnd = pEnd + (TempConvertedArguments.Length - TempArgumentsLength);
      }
      string TempAssignmentOperator, TempAssignedValue;
      // A parameterized property that is the target of an assignment is rewritten by
      // AssignmentRewriter as a call to its setter name, but only when the property is writable.
      if (pMethod.HasParameters && StatementAnalysis.IsAssignmentTarget(pConvertCodeLine, pName, pPosition, out TempAssignmentOperator, out TempAssignedValue) && pMethod.IsWritable) {
        int TempClosingParen;
        string TempExistingArguments;
        int TempArgumentCount, TempParameterNumber;
        // When optional parameters exist and the written arguments cover at least the required
        // ones, the missing trailing arguments are filled with their defaults before the closing
        // parenthesis; with 3 parameters, 1 required and the single argument a, the defaults of
        // parameters 2 and 3 are appended, each after a comma.
        if (pMethod.ParameterCount > pMethod.RequiredParameterCount) {
          TempClosingParen = Brackets.FindClosing(pConvertCodeLine, TempArgumentsStart, BracketKind.Round);
          if (TempClosingParen > -1) {
            TempExistingArguments = Brackets.GetContents(pConvertCodeLine, TempArgumentsStart, TempClosingParen).Trim();
            if (TempExistingArguments.Length == 0) {
              TempArgumentCount = 0;
            }
            else {
              // The count comes from splitting on commas outside brackets, so a nested call f(a,
              // b) counts as one argument.
              TempArgumentCount = CodeSearch.SplitOutsideBrackets(TempExistingArguments, ',', false).Length;
            }
            if (TempArgumentCount >= pMethod.RequiredParameterCount) {
              for (TempParameterNumber = TempArgumentCount + 1; TempParameterNumber <= pMethod.ParameterCount; TempParameterNumber++) {
                // A comma goes before every default except one landing in first position, which
                // only happens when no arguments were written.
                if (TempParameterNumber > 1) {
                  pConvertCodeLine = pConvertCodeLine.Insert(TempClosingParen, ", ");
                  TempClosingParen += ", ".Length;
                  pEnd = pEnd + ", ".Length;
                }
                pConvertCodeLine = pConvertCodeLine.Insert(TempClosingParen, pMethod.Parameters[TempParameterNumber - 1].DefaultValue);
                TempClosingParen += pMethod.Parameters[TempParameterNumber - 1].DefaultValue.Length;
                pEnd = pEnd + pMethod.Parameters[TempParameterNumber - 1].DefaultValue.Length;
              }
            }
          }
        }
        // The setter name is Keywords.Set, an underscore and the property name; pName and pEnd
        // take on the new name so the later steps in this method look for the setter name at
        // pPosition.
        string TempSetterPrefix = Keywords.Set + "_";
        AssignmentRewriter.RewriteAsSetterCall(ref pConvertCodeLine, pName, pPosition, TempAssignedValue, TempAssignmentOperator, TempSetterPrefix + pName);
        pName = TempSetterPrefix + pName;
        pEnd = pEnd + TempSetterPrefix.Length;
      }
      // For a function called without explicit type arguments, type arguments are built from the
      // written arguments and the parameter list, for use by ApplyMemberAccess below.
      if (pMethod.IsFunction && pTypeArguments.Length == 0 && TempArguments.Length > 0) {
        pTypeArguments = TypeNames.BuildTypeArguments(TempArguments, pMethod.Parameters);
      }
    }
    // && binds before ||, so this covers functions and readable properties; the return type may
    // rewrite the access only while the name is still at pPosition.
    if (pMethod.IsFunction || pMethod.IsProperty && pMethod.IsReadable) {
      if (pPosition < pConvertCodeLine.Length && CodeSearch.StartsWithName(pConvertCodeLine.Substring(pPosition), pName, false, false)) {
        bool TempHandled;
        int TempOldQualifierStart = pQualifierStart;
        pMethod.ReturnType.ApplyMemberAccess(ref pConvertCodeLine, pQualifier, ref pQualifierStart, ref pEnd, pTypeArguments, out TempHandled);
        // If the return type handled the access, the spelling, rename and backing-field steps are
        // skipped; otherwise pPosition moves by however far the qualifier start moved, keeping it
        // on the name.
        if (TempHandled) {
          return true;
        }
        pPosition = pPosition + (pQualifierStart - TempOldQualifierStart);
      }
    }
    // Unless LeaveCaseAsIs is set, a name that matches under StartsWithName but not under
    // TextCompare.StartsWithText is overwritten with pName, giving each access the declared
    // spelling.
    if (!ConversionOptions.LeaveCaseAsIs && pPosition < pConvertCodeLine.Length && !TextCompare.StartsWithText(pConvertCodeLine.Substring(pPosition), pName) && CodeSearch.StartsWithName(pConvertCodeLine.Substring(pPosition), pName, false, false)) {
      CodeSearch.ReplaceAt(ref pConvertCodeLine, pPosition, pName.Length, pName);
    }
    // For a member with an alternate name, each access still naming it is recorded with its
    // qualifier in RenameTracker; the rename itself is not done here.
    if (!pMethod.IsConstructor && pMethod.AlternateName.Length > 0 && pPosition < pConvertCodeLine.Length && CodeSearch.StartsWithName(pConvertCodeLine.Substring(pPosition), pName, false, false)) {
      RenameTracker.Add(new RenameEntry(pQualifier, pName, pMethod.AlternateName));
    }
    // Backing-field accesses: the text at pPosition must start with pName, and pName must start
    // with an underscore.
    if (pIsBackingField && pPosition < pConvertCodeLine.Length - 1 && TextCompare.StartsWithText(pConvertCodeLine.Substring(pPosition), pName) && TextCompare.StartsWithChar(pName, '_')) {
      // Assigning to the backing field of a non-writable property outside a constructor adds a
      // conversion note; the check looks at the whole line with spaces removed, so it only fires
      // when the line starts with the assignment, as in _Count = 1.
      if (!pInConstructor && !pMethod.IsWritable && TextCompare.StartsWithText(TextCompare.RemoveSpaces(pConvertCodeLine), pName + "=")) {
        ConversionNotes.Add(NoteKind.CantAssignToReadOnlyPropertyOutsideOfConstructors);
      }
      // Dropping the first character turns _Count into Count; with no qualifier present, a static
      // member gets its class name and a dot in front and an instance member gets this., and
      // pPosition and pEnd move past the inserted text.
      pConvertCodeLine = pConvertCodeLine.Remove(pPosition, 1);
      if (pQualifier.Length == 0) {
        if (pMethod.IsStatic) {
          pConvertCodeLine = pConvertCodeLine.Insert(pPosition, pClassName + ".");
          pPosition = pPosition + (pClassName.Length + 1);
          pEnd = pEnd + (pClassName.Length + 1);
        }
        else {
          pConvertCodeLine = pConvertCodeLine.Insert(pPosition, "this.");
          pPosition = pPosition + "this.".Length;
          pEnd = pEnd + "this.".Length;
        }
      }
    }
    return true;
  }

  /// <summary>
  /// Converts the text inside an argument list against a parameter list and returns the new text,
  /// or an empty string when the count or types don't fit. pInsertedBefore and pInsertedAfter
  /// report statements added around the line, which makes AdjustMethodAccess locate the name again.
  /// </summary>
  private static string ConvertArguments(ref string pConvertCodeLine, string pArguments, int pParameterCount, int pRequiredParameterCount, bool pHasParamArray, string pMethodName, List<ParameterInfo> pParameters, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, string pQualifier, string pTypeArguments, bool pCheckArgumentTypes, out bool pMismatch, out bool pInsertedBefore, out bool pInsertedAfter, ref bool pStatementInserted, bool pSingleLineStatement) {
    pMismatch = false;
    pInsertedBefore = false;
    pInsertedAfter = false;
    // Commas inside brackets are not separators, so f(a, b), c splits into two arguments.
    string[] TempArguments = CodeSearch.SplitOutsideBrackets(pArguments, ',', false);
    // With a parameter array only the minimum count is enforced; otherwise the count must lie
    // between the required and total counts, so 1 required of 3 accepts 1 to 3 arguments.
    if (pHasParamArray) {
      if (TempArguments.Length < pRequiredParameterCount) {
        return "";
      }
    }
    else if (TempArguments.Length > pParameterCount || TempArguments.Length < pRequiredParameterCount) {
      return "";
    }
    bool TempReordered;
    List<int> TempArgumentOrder;
    // ReorderNamedArguments rewrites pArguments and fills TempArgumentOrder when it reorders; the
    // text is split again because it changed, and the order is used to rebuild the result at the
    // end.
    if (ConversionHelper.ReorderNamedArguments(ref pArguments, pParameterCount, pParameters, out TempArgumentOrder)) {
      TempReordered = true;
      TempArguments = CodeSearch.SplitOutsideBrackets(pArguments, ',', false);
    }
    else {
      TempReordered = false;
    }
    // Each non-empty argument is checked against the parameter at its index; with a parameter
    // array, arguments past the end of the parameter list are not checked. The first incompatible
    // argument sets pMismatch and returns before anything is changed.
    if (pCheckArgumentTypes) {
      for (int I = 0; I < TempArguments.Length; I++) {
        if (pHasParamArray && I >= pParameters.Count) {
          break;
        }
        string TempArgument = TempArguments[I].Trim();
        if (TempArgument.Length > 0 && !NameMatching.IsCompatibleArgument(TempArgument, pParameters[I])) {
          pMismatch = true;
          return "";
        }
      }
    }
    string TempResult = "";
    // Optional parameters exist when the total count exceeds the required count; only then are
    // empty argument slots filled with defaults.
    bool TempHasOptionalParameters = pParameterCount > pRequiredParameterCount;
    for (int I = 0; I < TempArguments.Length; I++) {
      if (I > 0) {
        TempResult += ", ";
      }
      TempArguments[I] = TempArguments[I].Trim();
      if (pHasParamArray) {
        // Arguments from index pRequiredParameterCount on go to the parameter array, and the
        // parameter at that index gives the type for the adjuster.
        if (I >= pRequiredParameterCount) {
          bool TempPassesWholeArray = false;
          string TempArgumentName, TempArgumentOperator, TempArgumentValue;
          // A single argument in the first array slot that parses as a named argument with a
          // non-empty value is appended as written, without the element adjustment.
          if (I == pRequiredParameterCount && I == TempArguments.Length - 1 && NameMatching.TryParseNamedArgument(TempArguments[I], true, out TempArgumentName, out TempArgumentOperator, out TempArgumentValue) && TempArgumentValue.Length > 0) {
            TempPassesWholeArray = true;
          }
          if (!TempPassesWholeArray) {
            TypeAdjuster TempParamArrayAdjuster = new TypeAdjuster(pParameters[pRequiredParameterCount].TypeName, pParameters[pRequiredParameterCount].GenericArguments, "");
            TempParamArrayAdjuster.Apply(ref TempArguments[I], pTypeArguments, false);
          }
          TempResult += TempArguments[I];
          // Parameter-array arguments skip all the ref and out handling below.
          continue;
        }
      }
      else if (TempHasOptionalParameters && TempArguments[I].Length == 0) {
        // An empty slot such as the middle of a, , c gets the parameter's default value.
        TempArguments[I] = pParameters[I].DefaultValue;
      }
      // The argument before adjustment is kept for the assign-back and for AnalyzeArgument, since
      // the steps below may change TempArguments[I].
      string TempOriginalArgument = TempArguments[I];
      bool TempUseAdjusterType;
      // TempUseAdjusterType decides whether the generic and array text used for temporaries comes
      // from the adjuster or from the parameter; a null adjuster skips the adjustment step.
      TypeAdjuster TempAdjuster = pParameters[I].GetTypeAdjuster(pQualifier, pTypeArguments, out TempUseAdjusterType);
      string TempGenericText, TempArrayText;
      if (TempUseAdjusterType) {
        TempGenericText = TypeNames.GenericArgumentsToCSharp(TempAdjuster.GenericArguments);
        TempArrayText = LineHelper.ConvertArrayRank(TempAdjuster.ArrayRank);
      }
      else {
        TempGenericText = pParameters[I].GenericArgumentsText;
        TempArrayText = pParameters[I].ArrayRankText;
      }
      if (TempAdjuster != null) {
        // A ref or out argument that names a known variable is adjusted only through a temporary:
        // when the adjuster changes the text, a temporary of the parameter's type holding the
        // adjusted value is declared before the statement, passed instead, and assigned back to
        // the original variable after it.
        if (pParameters[I].IsOut || pParameters[I].IsByRef) {
          string TempArgument = TempArguments[I];
          if (IsKnownVariable(TempArgument)) {
            BlockKind TempBlockKind = LineHelper.GetEnclosingBlockKind(pConvertCodeLine, pSingleLineStatement);
            // Inside a do-while or switch block nothing is inserted and such an argument stays
            // unadjusted.
            if (TempBlockKind != BlockKind.DoWhileBlock && TempBlockKind != BlockKind.SwitchBlock) {
              string TempUnconvertedArgument = TempArgument;
              if (TempAdjuster.Apply(ref TempArgument, pTypeArguments, false)) {
                // GeneratedNames.NextTempVariableName supplies a fresh name for each temporary.
                string TempVariableName = GeneratedNames.NextTempVariableName;
                string TempDeclaration = string.Concat(new string[] { pParameters[I].TypeName, pParameters[I].GenericArguments, pParameters[I].ArrayRank, " ", TempVariableName, " = ", TempArgument, ";" });
                TempArguments[I] = TempVariableName;
                LineHelper.InsertBeforeStatement(ref pConvertCodeLine, TempBlockKind, pStr, TempDeclaration, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, ref pInsertedBefore, "");
                string TempAssignBack = TempUnconvertedArgument + " = " + TempVariableName;
                LineHelper.InsertAfterStatement(ref pConvertCodeLine, TempBlockKind, pCommentsList, pCurrentCommentsIndex, TempAssignBack, ref pInsertedAfter, true);
                bool TempInIf = TempBlockKind == BlockKind.IfBlock;
                bool TempInElseIf = TempBlockKind == BlockKind.ElseIfBlock;
                bool TempInWhile = TempBlockKind == BlockKind.WhileBlock;
                // In if, else-if and while blocks, registering the temporary is wrapped in
                // deferred statement insertion, and the finally block ends the deferral even if
                // AddVariable throws.
                if (TempInIf || TempInElseIf || TempInWhile) {
                  StatementInsertion.BeginDeferred();
                }
                try {
                  // The temporary is registered as a local, flagged as an array when the parameter
                  // has an array rank, so later lines can find it.
                  AddVariable(TempVariableName, "", false, "", pParameters[I].TypeName, pParameters[I].GenericArguments, pParameters[I].ArrayRank, false, false, (pParameters[I].ArrayRank.Length > 0), false, false, false, false, false, false, false);
                }
                finally {
                  if (TempInIf || TempInElseIf || TempInWhile) {
                    StatementInsertion.EndDeferred();
                  }
                }
              }
            }
          }
        }
        else {
          TempAdjuster.Apply(ref TempArguments[I], pTypeArguments, false);
        }
      }
      // ref and out arguments that don't already contain the ref or out keyword followed by a
      // space get it prefixed here; the check is a text search anywhere in the argument.
      if (pParameters[I].IsOut || pParameters[I].IsByRef) {
        if (CodeSearch.IndexOfText(TempArguments[I], Keywords.Out + " ", 0, false, true) == -1 && CodeSearch.IndexOfText(TempArguments[I], Keywords.Ref + " ", 0, false, true) == -1) {
          // Constructor chaining calls through base and this skip the temporary analysis but still
          // get the keyword.
          if (pMethodName != Keywords.Base && pMethodName != Keywords.This) {
            bool TempEndsWithCall, TempNeedsTemporary, TempNeedsAssignBack, TempIsIndexed;
            BlockKind TempArgumentBlockKind;
            StatementAnalysis.AnalyzeArgument(pConvertCodeLine, TempOriginalArgument, out TempEndsWithCall, out TempNeedsTemporary, out TempNeedsAssignBack, out TempIsIndexed, out TempArgumentBlockKind, pSingleLineStatement);
            // When AnalyzeArgument reports that a temporary is needed, a trailing () is dropped
            // first if the argument ends with a call, the temporary is declared before the
            // statement and passed instead, and the value is assigned back after the statement
            // when AnalyzeArgument asks for it.
            if (TempNeedsTemporary) {
              if (TempEndsWithCall && TextCompare.EndsWithText(TempArguments[I], "()")) {
                TempArguments[I] = TempArguments[I].Substring(0, TempArguments[I].Length - 2);
              }
              string TempTemporaryDeclaration, TempTemporaryName;
              // out and ref temporaries come from different helpers; only the out one gets the
              // argument text and the indexed flag, and the type name comes from the adjuster when
              // there is one.
              if (pParameters[I].IsOut) {
                ConversionHelper.CreateOutArgumentTemporary(pParameters[I].Name, TempAdjuster != null ? TempAdjuster.TypeName : pParameters[I].TypeName, TempGenericText, TempArrayText, TempArguments[I], TempIsIndexed, pParameters[I].TypeInfo, out TempTemporaryDeclaration, out TempTemporaryName);
              }
              else {
                ConversionHelper.CreateRefArgumentTemporary(pParameters[I].Name, TempAdjuster != null ? TempAdjuster.TypeName : pParameters[I].TypeName, TempGenericText, TempArrayText, out TempTemporaryDeclaration, out TempTemporaryName);
              }
              // The generated declaration is run through LineConverter.Convert before it is
              // inserted.
              TempTemporaryDeclaration = LineConverter.Convert(TempTemporaryDeclaration, true, false, null, true, "");
              TempArguments[I] = TempTemporaryName;
              LineHelper.InsertBeforeStatement(ref pConvertCodeLine, TempArgumentBlockKind, pStr, TempTemporaryDeclaration, pCommentsList, pCurrentCommentsIndex, ref pStatementInserted, ref pInsertedBefore, "");
              if (TempNeedsAssignBack) {
                LineHelper.InsertAfterStatement(ref pConvertCodeLine, TempArgumentBlockKind, pCommentsList, pCurrentCommentsIndex, TempOriginalArgument + " = " + TempTemporaryName, ref pInsertedAfter, true);
              }
            }
          }
          if (pParameters[I].IsOut) {
            TempArguments[I] = Keywords.Out + " " + TempArguments[I];
          }
          else {
            TempArguments[I] = Keywords.Ref + " " + TempArguments[I];
          }
        }
      }
      TempResult += TempArguments[I];
    }
    // After reordering, the converted text is split again and rebuilt in TempArgumentOrder order:
    // an entry of -1 takes the converted argument at the same position, and any other entry is a
    // parameter index, written as Name: value with the converted argument at that index.
    if (TempReordered && TempArgumentOrder != null) {
      string[] TempConvertedArguments = CodeSearch.SplitOutsideBrackets(TempResult, ',', false);
      TempResult = "";
      for (int J = 0; J < TempArgumentOrder.Count; J++) {
        int TempParameterIndex = TempArgumentOrder[J];
        bool TempIsNamed = !(TempParameterIndex == -1);
        if (J > 0) {
          TempResult += ", ";
        }
        if (TempIsNamed) {
          TempResult = TempResult + pParameters[TempParameterIndex].Name + ": " + TempConvertedArguments[TempParameterIndex].Trim();
        }
        else {
          TempResult += TempConvertedArguments[J].Trim();
        }
      }
    }
    return TempResult;
  }

  public static void ClearLocalVariables() {
    LocalVariables.Clear();
  }

  /// <summary>
  /// Removes every local declared at pBlockDepth or deeper; walking backwards keeps the remaining
  /// indexes valid while removing.
  /// </summary>
  public static void RemoveLocalVariablesFromDepth(int pBlockDepth) {
    for (int I = LocalVariables.Count - 1; I >= 0; I--) {
      if (LocalVariables[I].BlockDepth >= pBlockDepth) {
        LocalVariables.RemoveAt(I);
      }
    }
  }

  public static void RemoveLoopVariables() {
    for (int I = 0; I < LocalVariables.Count; I++) {
      if (LocalVariables[I].IsLoopVariable) {
        LocalVariables.RemoveAt(I);
        I--;
      }
    }
  }

  /// <summary>
  /// Line entries are grouped per current class key into static and instance lists; each list is
  /// created on first use.
  /// </summary>
  public static void AddLineEntry(string pText, bool pIsStatic, CodeLine pCodeLine) {
    string TempKey = ConversionContext.CurrentClassKey;
    if (pIsStatic) {
      if (!StaticLineEntries.ContainsKey(TempKey)) {
        StaticLineEntries.Add(TempKey, new List<LineEntry>());
      }
      StaticLineEntries[TempKey].Add(new LineEntry(pText, pCodeLine));
      return;
    }
    if (!InstanceLineEntries.ContainsKey(TempKey)) {
      InstanceLineEntries.Add(TempKey, new List<LineEntry>());
    }
    InstanceLineEntries[TempKey].Add(new LineEntry(pText, pCodeLine));
  }

  public static void AddSecondaryLineEntry(string pText, CodeLine pCodeLine) {
    string TempKey = ConversionContext.CurrentClassKey;
    if (!SecondaryLineEntries.ContainsKey(TempKey)) {
      SecondaryLineEntries.Add(TempKey, new List<LineEntry>());
    }
    SecondaryLineEntries[TempKey].Add(new LineEntry(pText, pCodeLine));
  }

  public static void AddOtherLineEntry(string pText, CodeLine pCodeLine) {
    string TempKey = ConversionContext.CurrentClassKey;
    if (!OtherLineEntries.ContainsKey(TempKey)) {
      OtherLineEntries.Add(TempKey, new List<LineEntry>());
    }
    OtherLineEntries[TempKey].Add(new LineEntry(pText, pCodeLine));
  }

  /// <summary>
  /// Returns the stored list itself, so a caller's changes change the stored entries; an unknown
  /// key gets a new empty list that is not stored. The other three getters below work the same way.
  /// </summary>
  public static List<LineEntry> GetInstanceLineEntries(string pClassKey) {
    if (InstanceLineEntries.ContainsKey(pClassKey)) {
      return InstanceLineEntries[pClassKey];
    }
    return new List<LineEntry>();
  }

  public static List<LineEntry> GetSecondaryLineEntries(string pClassKey) {
    if (SecondaryLineEntries.ContainsKey(pClassKey)) {
      return SecondaryLineEntries[pClassKey];
    }
    return new List<LineEntry>();
  }

  public static List<LineEntry> GetOtherLineEntries(string pClassKey) {
    if (OtherLineEntries.ContainsKey(pClassKey)) {
      return OtherLineEntries[pClassKey];
    }
    return new List<LineEntry>();
  }

  public static List<LineEntry> GetStaticLineEntries(string pClassKey) {
    if (StaticLineEntries.ContainsKey(pClassKey)) {
      return StaticLineEntries[pClassKey];
    }
    return new List<LineEntry>();
  }

  /// <summary>
  /// Empties every table kept here, local variables included, so no members of a previous run
  /// remain; AddingFieldToNamedClass is not touched.
  /// </summary>
  public static void ClearAll() {
    InstanceLineEntries.Clear();
    SecondaryLineEntries.Clear();
    OtherLineEntries.Clear();
    StaticLineEntries.Clear();
    MarkedNames.Clear();
    FieldsByName.Clear();
    ClassFields.Clear();
    LocalVariables.Clear();
    MethodsByName.Clear();
    ClassMethods.Clear();
    FieldInitializers.Clear();
    ClassesWithInsertedInitializerMethod.Clear();
  }

  /// <summary>
  /// Looks a method up by name within a class through MemberRegistry, using the per-class table.
  /// </summary>
  public static ClassMethodInfo FindMethod(string pName, string pClassName) {
    return MemberRegistry.FindMethod(pName, pClassName, ClassMethods);
  }

  public static ClassMethodInfo FindProperty(string pName, string pClassName) {
    return MemberRegistry.FindProperty(pName, pClassName, ClassMethods);
  }

  /// <summary>
  /// Registers a method from a parsed declaration under the current class key.
  /// </summary>
  public static void AddMethod(MemberDeclaration pDeclaration, string pClassName, bool pTypeUnresolved) {
    string TempTypeName, TempGenericArguments, TempArrayRank, TempTypeText;
    if (pDeclaration.IsFunction) {
      // A function with a type index takes its type from the resolved type text, split into name,
      // generic arguments and array rank, and is then marked resolved; empty text leaves only the
      // declared type name, without generics or rank. Without a type index the declared parts are
      // used, and a non-function has no return type.
      if (pDeclaration.TypeIndex > -1) {
        TempTypeText = ConversionContext.GetTypeText(pDeclaration.TypeIndex);
        if (TempTypeText.Length > 0) {
          LineHelper.SplitTypeText(TempTypeText, out TempTypeName, out TempGenericArguments, out TempArrayRank);
          pTypeUnresolved = false;
        }
        else {
          TempTypeName = pDeclaration.ReturnType.TypeName;
          TempGenericArguments = "";
          TempArrayRank = "";
        }
      }
      else {
        TempTypeName = pDeclaration.ReturnType.TypeName;
        TempGenericArguments = pDeclaration.ReturnType.GenericArguments;
        TempArrayRank = pDeclaration.ReturnType.ArrayRank;
      }
    }
    else {
      TempTypeName = "";
      TempGenericArguments = "";
      TempArrayRank = "";
    }
    List<ParameterInfo> TempParameters;
    // A null parameter list stays null; otherwise each parameter's Copy is taken, and one with a
    // type index gets its resolved type set in C# generic and array form.
    if (pDeclaration.Parameters == null) {
      TempParameters = null;
    }
    else {
      TempParameters = new List<ParameterInfo>();
      ParameterInfo TempCopy;
      string TempParameterTypeText, TempParameterTypeName, TempParameterGeneric, TempParameterArray;
      foreach (ParameterInfo TempParameter in pDeclaration.Parameters) {
        TempCopy = TempParameter.Copy;
        if (TempCopy.TypeInfo.TypeIndex > -1) {
          TempParameterTypeText = ConversionContext.GetTypeText(TempCopy.TypeInfo.TypeIndex);
          if (TempParameterTypeText.Length > 0) {
            LineHelper.SplitTypeText(TempParameterTypeText, out TempParameterTypeName, out TempParameterGeneric, out TempParameterArray);
            TempCopy.SetType(TempParameterTypeName, TypeNames.GenericSuffixToCSharp(TempParameterGeneric), LineHelper.ConvertArraySuffix(TempParameterArray));
          }
        }
        TempParameters.Add(TempCopy);
      }
    }
    string TempName = pDeclaration.Name;
    // The member is created as non-private, with the generic and array parts converted to C# form
    // first.
    ClassMethodInfo TempMethod = new ClassMethodInfo(TempName, pClassName, TempTypeName, TypeNames.GenericSuffixToCSharp(TempGenericArguments), LineHelper.ConvertArraySuffix(TempArrayRank), false, pDeclaration.IsProtected, false, pDeclaration.IsFunction, false, pDeclaration.IsStatic, "", RenameReason.None, false, false, false, false, false, false, false, false, "", pDeclaration.ParameterCount, pDeclaration.RequiredParameterCount, TempParameters, false, pTypeUnresolved, new TypeReference(), false);
    TempMethod.Condition = pDeclaration.Condition;
    string TempKey = ConversionContext.CurrentClassKey;
    // An entry that RemoveDuplicate treats as equal is removed before adding, so a redeclaration
    // does not leave two entries.
    if (!ClassMethods.ContainsKey(TempKey)) {
      ClassMethods.Add(TempKey, new List<ClassMethodInfo>());
    }
    else {
      ConversionHelper.RemoveDuplicate(ClassMethods[TempKey], TempMethod);
    }
    ClassMethods[TempKey].Add(TempMethod);
    // Protected methods and methods excluded by the active preprocessor conditions stay out of the
    // by-name table, so the qualified-access pass can't match them; static methods that are not
    // excluded are also registered with OverloadRegistry.
    if (!TempMethod.IsProtected && !PreprocessorState.IsExcluded(pDeclaration.Condition)) {
      ListDictionary.AddItem<ClassMethodInfo>(MethodsByName, TempMethod, TempName);
    }
    if (pDeclaration.IsStatic && !PreprocessorState.IsExcluded(pDeclaration.Condition)) {
      OverloadRegistry.Register(TempName, ConversionContext.CurrentClassKey, false, false, pDeclaration.IsFunction, pDeclaration.ParameterCount, pDeclaration.RequiredParameterCount, false, pDeclaration.IsFunction ? pDeclaration.ReturnType.IsDelegate : false);
    }
  }

  /// <summary>
  /// Same type resolution as AddMethod, but properties are stored without parameters, read-only
  /// when the declaration has no setter, and without duplicate removal.
  /// </summary>
  public static void AddProperty(MemberDeclaration pDeclaration, string pClassName, bool pTypeUnresolved) {
    string TempTypeName, TempGenericArguments, TempArrayRank, TempTypeText;
    if (pDeclaration.TypeIndex > -1) {
      TempTypeText = ConversionContext.GetTypeText(pDeclaration.TypeIndex);
      if (TempTypeText.Length > 0) {
        LineHelper.SplitTypeText(TempTypeText, out TempTypeName, out TempGenericArguments, out TempArrayRank);
        pTypeUnresolved = false;
      }
      else {
        TempTypeName = pDeclaration.ReturnType.TypeName;
        TempGenericArguments = "";
        TempArrayRank = "";
      }
    }
    else {
      TempTypeName = pDeclaration.ReturnType.TypeName;
      TempGenericArguments = pDeclaration.ReturnType.GenericArguments;
      TempArrayRank = pDeclaration.ReturnType.ArrayRank;
    }
    string TempName = pDeclaration.Name;
    ClassMethodInfo TempProperty = new ClassMethodInfo(TempName, pClassName, TempTypeName, TempGenericArguments, TempArrayRank, false, pDeclaration.IsProtected, true, false, false, pDeclaration.IsStatic, "", RenameReason.None, false, false, false, !pDeclaration.HasSetter, false, false, false, false, "", 0, 0, null, false, pTypeUnresolved, new TypeReference(), false);
    TempProperty.Condition = pDeclaration.Condition;
    string TempKey = ConversionContext.CurrentClassKey;
    List<ClassMethodInfo> TempMethods;
    if (ClassMethods.TryGetValue(TempKey, out TempMethods)) {
      TempMethods.Add(TempProperty);
    }
    else {
      ClassMethods.Add(TempKey, new List<ClassMethodInfo>() { TempProperty });
    }
    if (!TempProperty.IsProtected && !PreprocessorState.IsExcluded(pDeclaration.Condition)) {
      ListDictionary.AddItem<ClassMethodInfo>(MethodsByName, TempProperty, TempName);
    }
    if (pDeclaration.IsStatic && !PreprocessorState.IsExcluded(pDeclaration.Condition)) {
      OverloadRegistry.Register(TempName, ConversionContext.CurrentClassKey, false, true, false, 0, 0, false, pDeclaration.ReturnType.IsDelegate);
    }
  }

  /// <summary>
  /// Fields go through AddVariable as class-level variables with public or protected access and an
  /// array flag from a non-empty rank; static fields are registered with OverloadRegistry whether
  /// or not their condition is excluded.
  /// </summary>
  public static void AddField(MemberDeclaration pDeclaration, string pClassName, bool pTypeUnresolved) {
    string TempTypeName, TempGenericArguments, TempArrayRank, TempTypeText;
    if (pDeclaration.TypeIndex > -1) {
      TempTypeText = ConversionContext.GetTypeText(pDeclaration.TypeIndex);
      if (TempTypeText.Length > 0) {
        LineHelper.SplitTypeText(TempTypeText, out TempTypeName, out TempGenericArguments, out TempArrayRank);
        pTypeUnresolved = false;
      }
      else {
        TempTypeName = pDeclaration.ReturnType.TypeName;
        TempGenericArguments = "";
        TempArrayRank = "";
      }
    }
    else {
      TempTypeName = pDeclaration.ReturnType.TypeName;
      TempGenericArguments = pDeclaration.ReturnType.GenericArguments;
      TempArrayRank = pDeclaration.ReturnType.ArrayRank;
    }
    string TempName = pDeclaration.Name;
    ClassVariableInfo TempField = AddVariable(TempName, pClassName, true, pDeclaration.IsProtected ? "protected" : "public", TempTypeName, TempGenericArguments, TempArrayRank, false, pDeclaration.IsStatic, (TempArrayRank.Length > 0), false, pDeclaration.IsProtected, false, false, false, pTypeUnresolved, false);
    TempField.Condition = pDeclaration.Condition;
    if (pDeclaration.IsStatic) {
      OverloadRegistry.Register(TempName, ConversionContext.CurrentClassKey, true, false, false, 0, 0, false, pDeclaration.ReturnType.IsDelegate);
    }
  }

  /// <summary>
  /// The event itself is always registered; its handler only when the preprocessor condition
  /// doesn't exclude it.
  /// </summary>
  public static void AddEvent(EventDeclaration pEvent, string pClassName) {
    MemberRegistry.RegisterEvent(pEvent.Name, pClassName, ConversionContext.CurrentClassKey, pEvent.DelegateTypeName, pEvent.ParameterList, false, false, false, false);
    if (!PreprocessorState.IsExcluded(pEvent.Condition)) {
      MemberRegistry.RegisterEventHandler(pEvent.Name, pClassName, ConversionContext.CurrentClassKey, pEvent.DelegateTypeName, pEvent.ParameterList, false, false, false);
    }
  }

  /// <summary>
  /// Both import forms hand all four member tables to MemberLookup.
  /// </summary>
  public static void ImportMembers(string pSourceKey, string pClassName, string pTargetKey, Dictionary<string, List<ImportedMember>> pMembersByClass, List<ImportedMember> pMembers) {
    MemberLookup.ImportMembers(pSourceKey, pClassName, pTargetKey, ClassFields, FieldsByName, ClassMethods, MethodsByName, pMembersByClass, pMembers);
  }

  public static void ImportSharedMembers(string pSourceKey, string pClassName, string pTargetKey, Dictionary<string, List<ImportedMember>> pMembersByClass, List<ImportedMember> pMembers) {
    MemberLookup.ImportSharedMembers(pSourceKey, pClassName, pTargetKey, ClassFields, FieldsByName, ClassMethods, MethodsByName, pMembersByClass, pMembers);
  }

  /// <summary>
  /// Looks the name up among locals and fields and reports whether the entry found is a static
  /// local; an unknown name gives false.
  /// </summary>
  public static bool IsStaticLocalVariable(string pName) {
    ClassVariableInfo TempVariable = MemberLookup.FindVariable(pName, LocalVariables, ClassFields, FieldsByName);
    return TempVariable != null && TempVariable.IsStaticLocal;
  }

  /// <summary>
  /// True only for a field that is WithEvents and has no preprocessor condition.
  /// </summary>
  public static bool IsUnconditionalWithEventsField(string pName) {
    ClassVariableInfo TempField;
    return MemberLookup.ContainsField(pName, ClassFields, out TempField) && (TempField.IsWithEvents && TempField.Condition.Length == 0);
  }

  /// <summary>
  /// The class-state members give false when MemberLookup has no state for the class.
  /// </summary>
  public static bool CurrentClassHasPendingItems {
    get {
      ClassState TempState = MemberLookup.CurrentClassState;
      return TempState != null && TempState.HasPendingItems;
    }
  }

  public static bool CurrentClassStateContains(string pName) {
    ClassState TempState = MemberLookup.CurrentClassState;
    return TempState != null && TempState.Contains(pName);
  }

  public static bool IsClassMarked(string pClassName) {
    ClassState TempState = MemberLookup.GetClassState(pClassName);
    return TempState != null && TempState.IsMarked;
  }

  /// <summary>
  /// Marking a class with no state does nothing, so IsClassMarked stays false for it.
  /// </summary>
  public static void MarkClass(string pClassName) {
    ClassState TempState = MemberLookup.GetClassState(pClassName);
    if (TempState != null) {
      TempState.Mark();
    }
  }

  /// <summary>
  /// Adds a private field to a named class rather than the current one, by setting
  /// AddingFieldToNamedClass for the duration of the AddVariable call.
  /// </summary>
  public static void AddFieldToClass(string pName, string pClassName, string pTypeName) {
    AddingFieldToNamedClass = true;
    try {
      AddVariable(pName, pClassName, true, "private", pTypeName, "", "", false, false, false, false, false, false, false, false, false, false);
    }
    finally {
      AddingFieldToNamedClass = false;
    }
  }

  /// <summary>
  /// Creates a variable record and files it as a class field or as a local; returns null for an
  /// empty name.
  /// </summary>
  public static ClassVariableInfo AddVariable(string pName, string pClassName, bool pIsClassLevel, string pAccess, string pTypeName, string pGenericArguments, string pArrayRank, bool pIsWithEvents, bool pIsStatic, bool pIsArray, bool pIsConst, bool pIsProtected, bool pIsTypeName, bool pIsImplicit, bool pIsLoopVariable, bool pTypeUnresolved, bool pIsReadOnly) {
    if (pName.Length == 0) {
      return null;
    }
    // A trailing type character is stripped, so the record is stored under the bare name.
    if (StatementAnalysis.IsTypeCharacter(pName[pName.Length - 1])) {
      pName = pName.Substring(0, pName.Length - 1);
    }
    bool TempIsPrivate = CodeSearch.IsSameName(pAccess, Keywords.Private);
    string TempAlternateName = "";
    RenameReason TempReason = RenameReason.None;
    // A member named exactly like its class, by ordinal comparison, gets an alternate name from
    // NameHelper.GetSafeName; locals report the rename note immediately, fields don't.
    if (pName == pClassName) {
      TempReason = RenameReason.MemberSameNameAsEnclosingType;
    }
    if (TempReason != RenameReason.None) {
      TempAlternateName = NameHelper.GetSafeName(pName);
      if (!pIsClassLevel) {
        ReportRenameReason(pName, TempReason);
      }
    }
    ClassVariableInfo TempVariable = new ClassVariableInfo(pName, pClassName, TempIsPrivate, pTypeName, pGenericArguments, pArrayRank, pIsWithEvents, pIsStatic, pIsArray, pIsConst, pIsProtected, pIsTypeName, pIsImplicit, pIsClassLevel, pIsLoopVariable, pTypeUnresolved, false, TempAlternateName, TempReason, pIsReadOnly);
    if (pIsClassLevel) {
      string TempKey;
      // The key is the given class name during AddFieldToClass and the current class key
      // otherwise.
      if (AddingFieldToNamedClass) {
        TempKey = pClassName;
      }
      else {
        TempKey = ConversionContext.CurrentClassKey;
      }
      List<ClassVariableInfo> TempFields;
      if (ClassFields.TryGetValue(TempKey, out TempFields)) {
        TempFields.Add(TempVariable);
      }
      else {
        ClassFields.Add(TempKey, new List<ClassVariableInfo>() { TempVariable });
      }
      // Private and protected fields are kept out of FieldsByName, as are WithEvents fields whose
      // access text starts with Keywords.Friend.
      if (!TempIsPrivate && !pIsProtected && (!pIsWithEvents || !TextCompare.StartsWithText(pAccess, Keywords.Friend))) {
        ListDictionary.AddItem<ClassVariableInfo>(FieldsByName, TempVariable, pName);
      }
    }
    else {
      // A local with the same name is removed first, so the latest declaration replaces it.
      if (ContainsLocalVariable(pName)) {
        MemberRegistry.RemoveVariable(pName, LocalVariables);
      }
      LocalVariables.Add(TempVariable);
    }
    return TempVariable;
  }

  /// <summary>
  /// Nested type names go only into FieldsByName, as static class-level entries flagged as type
  /// names whose type is the enclosing class name; an empty name is ignored.
  /// </summary>
  public static void AddNestedTypeName(string pName, string pClassName) {
    if (pName.Length == 0) {
      return;
    }
    ClassVariableInfo TempVariable = new ClassVariableInfo(pName, pClassName, false, pClassName, "", "", false, true, false, false, false, true, false, true, false, false, true, "", RenameReason.None, false);
    ListDictionary.AddItem<ClassVariableInfo>(FieldsByName, TempVariable, pName);
  }

  /// <summary>
  /// Parses a declaration line and registers the method, property or constructor it declares;
  /// shared constructors and declarations with an invalid type are not registered.
  /// </summary>
  public static void AddMethodFromDeclaration(string pAccess, string pName, string pClassName, string pDeclaration, bool pIsConstructor, bool pIsOverridable, bool pIsOverriding, bool pIsShadowing, bool pCheckReturnType, bool pIsExtension) {
    if (pName.Length == 0) {
      return;
    }
    bool TempIsStatic = StatementAnalysis.IsSharedDeclaration(pDeclaration);
    if (pIsConstructor) {
      if (TempIsStatic) {
        return;
      }
    }
    bool TempIsPrivate = CodeSearch.IsSameName(pAccess, Keywords.Private);
    // Protected is detected by an exact, case-sensitive comparison with Protected, while private
    // uses CodeSearch.IsSameName.
    bool TempIsProtected = !TempIsPrivate && pAccess == "Protected";
    bool TempIsProperty = StatementAnalysis.IsPropertyDeclaration(pDeclaration);
    bool TempIsIterator = StatementAnalysis.IsIteratorDeclaration(pDeclaration);
    // A property is never also a function, even if the function test would match.
    bool TempIsFunction = !TempIsProperty && StatementAnalysis.IsFunctionDeclaration(pDeclaration);
    string TempAlternateName = "";
    RenameReason TempReason = RenameReason.None;
    // A non-constructor named exactly like its class gets an alternate name; unlike AddVariable,
    // no note is added here.
    if (!pIsConstructor && pName == pClassName) {
      TempReason = RenameReason.MemberSameNameAsEnclosingType;
    }
    if (TempReason != RenameReason.None) {
      TempAlternateName = NameHelper.GetSafeName(pName);
    }
    bool TempIsReadOnly, TempIsWriteOnly;
    // Read-only and write-only come from a text search for those keywords in the declaration;
    // non-properties get neither.
    if (TempIsProperty) {
      TempIsReadOnly = CodeSearch.IndexOfText(pDeclaration, Keywords.ReadOnly, 0, false, false) > -1;
      TempIsWriteOnly = CodeSearch.IndexOfText(pDeclaration, Keywords.WriteOnly, 0, false, false) > -1;
    }
    else {
      TempIsReadOnly = false;
      TempIsWriteOnly = false;
    }
    string TempReturnType;
    bool TempHasTypeCharacter = false;
    string TempGenericArguments = "";
    string TempArraySuffix = "";
    bool TempInvalid;
    string TempDeclaredType;
    // Functions and properties take their return type from the declaration: no declared type gives
    // Keywords.Object; otherwise type arguments are extracted, an array suffix is split off when
    // the type text ends with ), and the rest is converted by TypeResolver. Other members get an
    // empty return type.
    if (TempIsFunction || TempIsProperty) {
      TempDeclaredType = StatementAnalysis.GetDeclaredType(pDeclaration, pName, out TempHasTypeCharacter, out TempInvalid);
      if (TempInvalid) {
        return;
      }
      if (TempDeclaredType.Length == 0) {
        TempReturnType = Keywords.Object;
      }
      else {
        GenericSyntax.ExtractTypeArguments(ref TempDeclaredType, out TempGenericArguments, true, -1, -1);
        if (!TempInvalid && TextCompare.EndsWithChar(TempDeclaredType, ')')) {
          ConversionHelper.ExtractArraySuffix(ref TempDeclaredType, out TempArraySuffix, "");
        }
        TempReturnType = TypeResolver.ConvertTypeName(TempDeclaredType);
      }
    }
    else {
      TempReturnType = "";
    }
    string TempMemberClassName = pClassName;
    string TempParameterText = "";
    bool TempHasByRefParameters = false;
    int TempParameterCount = 0;
    int TempRequiredParameterCount = 0;
    List<ParameterInfo> TempParameters = null;
    string TempReceiverArrayRank = "";
    string TempReceiverGenericArguments = "";
    bool TempHasParamArray = false;
    if (pDeclaration.Length > 0) {
      // For an extension method the first parameter is the receiver: its type becomes the member's
      // class, the method is treated as an instance method, and the parameter is removed with both
      // counts cut by one, so 3 parameters with 2 required become 2 and 1.
      SignatureParser.ParseParameters(pDeclaration, TempIsProperty, out TempHasByRefParameters, out TempParameterText, out TempParameterCount, out TempRequiredParameterCount, out TempParameters, out TempHasParamArray);
      if (pIsExtension) {
        TempMemberClassName = TempParameters[0].TypeName;
        TempReceiverArrayRank = TempParameters[0].ArrayRank;
        TempReceiverGenericArguments = TempParameters[0].GenericArguments;
        TempIsStatic = false;
        TempParameters.RemoveAt(0);
        TempParameterCount--;
        TempRequiredParameterCount--;
      }
    }
    // The type character on the name is stripped only after parsing, which used the full name.
    if (TempHasTypeCharacter) {
      pName = pName.Substring(0, pName.Length - 1);
    }
    // The return-type match is computed only when pCheckReturnType is set; otherwise it is false.
    bool TempReturnTypeMatches = pCheckReturnType && TypeResolver.IsReturnTypeMatch(pDeclaration, TempReturnType, TempGenericArguments);
    TypeReference TempTypeReference = new TypeReference(TempReturnType, TempGenericArguments);
    ClassMethodInfo TempMethod = new ClassMethodInfo(pName, TempMemberClassName, TempReturnType, TempGenericArguments, TempArraySuffix, TempIsPrivate, TempIsProtected, TempIsProperty, TempIsFunction, pIsConstructor, TempIsStatic, TempAlternateName, TempReason, pIsOverridable, pIsOverriding, pIsShadowing, TempIsReadOnly, TempIsWriteOnly, TempHasByRefParameters, TempIsIterator, TempReturnTypeMatches, TempParameterText, TempParameterCount, TempRequiredParameterCount, TempParameters, TempHasParamArray, false, TempTypeReference, pIsExtension);
    if (pIsExtension) {
      TempMethod.Signature.ReceiverArrayRank = TempReceiverArrayRank;
      TempMethod.IsGeneric = TempReceiverGenericArguments.Length > 0;
    }
    // The overload index is assigned from ClassMethods before this method is added to it.
    SignatureParser.AssignOverloadIndex(TempMethod, ClassMethods);
    string TempKey;
    // While the default form instance is being acquired the method is filed under pClassName,
    // otherwise under the current class key.
    if (FormConversion.AcquiringDefaultFormInstance) {
      TempKey = pClassName;
    }
    else {
      TempKey = ConversionContext.CurrentClassKey;
    }
    List<ClassMethodInfo> TempMethods;
    if (ClassMethods.TryGetValue(TempKey, out TempMethods)) {
      ConversionHelper.RemoveDuplicate(ClassMethods[TempKey], TempMethod);
      TempMethods.Add(TempMethod);
    }
    else {
      ClassMethods.Add(TempKey, new List<ClassMethodInfo>() { TempMethod });
    }
    // Only non-private, non-protected methods go into MethodsByName; unlike AddMethod, the
    // preprocessor condition is not checked here.
    if (!TempIsPrivate && !TempMethod.IsProtected) {
      ListDictionary.AddItem<ClassMethodInfo>(MethodsByName, TempMethod, pName);
    }
  }

  /// <summary>
  /// Marked names are kept per current class key; the set is created on first use and adding an
  /// existing name has no effect.
  /// </summary>
  public static void MarkName(string pName) {
    if (!MarkedNames.ContainsKey(ConversionContext.CurrentClassKey)) {
      MarkedNames.Add(ConversionContext.CurrentClassKey, new HashSet<string>());
    }
    if (!MarkedNames[ConversionContext.CurrentClassKey].Contains(pName)) {
      MarkedNames[ConversionContext.CurrentClassKey].Add(pName);
    }
  }

  public static bool IsNameMarked(string pName) {
    HashSet<string> TempNames;
    if (MarkedNames.TryGetValue(ConversionContext.CurrentClassKey, out TempNames) && TempNames.Contains(pName)) {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Checks the exact class key first; otherwise the first stored key that
  /// NameMatching.IsSameClassPath pairs with pClassKey decides the answer, and no later key is
  /// tried.
  /// </summary>
  public static bool IsNameMarkedInClass(string pClassKey, string pName) {
    HashSet<string> TempNames;
    if (MarkedNames.TryGetValue(pClassKey, out TempNames) && TempNames.Contains(pName)) {
      return true;
    }
    foreach (string TempKey in MarkedNames.Keys) {
      if (NameMatching.IsSameClassPath(pClassKey, TempKey)) {
        return MarkedNames[TempKey].Contains(pName);
      }
    }
    return false;
  }

  /// <summary>
  /// Field counterpart of the current-class method pass: every field of the current class is
  /// matched at class level.
  /// </summary>
  public static void ReplaceCurrentClassFieldAccesses(ref string pConvertCodeLine, string pClassName, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch) {
    if (ClassFields.Count == 0) {
      return;
    }
    List<ClassVariableInfo> TempFields;
    if (ClassFields.TryGetValue(ConversionContext.CurrentClassKey, out TempFields)) {
      foreach (ClassVariableInfo TempField in TempFields) {
        ReplaceVariableAccesses(ref pConvertCodeLine, TempField, AccessScope.ClassLevel, pStr, pCommentsList, pCurrentCommentsIndex, pClassName, pStrictMatch);
      }
    }
  }

  /// <summary>
  /// Same nesting rule as ReplaceOuterClassMethodAccesses: static fields of the enclosing class are
  /// matched under its key, friend or protected instance fields with global scope against the
  /// current class.
  /// </summary>
  public static void ReplaceOuterClassFieldAccesses(ref string pConvertCodeLine, string pClassName, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch) {
    if (ClassFields.Count == 0) {
      return;
    }
    string TempClassKey = ConversionContext.CurrentClassKey;
    if (TempClassKey.IndexOf('.') > -1 && ConversionContext.CurrentClassPath.IndexOf('.') > -1) {
      int TempLastDot = TempClassKey.LastIndexOf('.');
      string TempOuterClassKey = TempClassKey.Substring(0, TempLastDot);
      List<ClassVariableInfo> TempFields;
      if (ClassFields.TryGetValue(TempOuterClassKey, out TempFields)) {
        foreach (ClassVariableInfo TempField in TempFields) {
          if (TempField.IsStatic) {
            ReplaceVariableAccesses(ref pConvertCodeLine, TempField, AccessScope.ClassLevel, pStr, pCommentsList, pCurrentCommentsIndex, TempOuterClassKey, pStrictMatch);
          }
          else if (TempField.IsFriend || TempField.IsProtected) {
            ReplaceVariableAccesses(ref pConvertCodeLine, TempField, AccessScope.Global, pStr, pCommentsList, pCurrentCommentsIndex, pClassName, pStrictMatch);
          }
        }
      }
    }
  }

  public static void ReplaceLocalVariableAccesses(ref string pConvertCodeLine, string pClassName, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch) {
    // Iterates over a copy because a delegate invocation can reach ConvertArguments, which may
    // register a temporary with AddVariable and would otherwise change LocalVariables during
    // enumeration.
    foreach (ClassVariableInfo TempVariable in LocalVariables.ToArray()) {
      ReplaceVariableAccesses(ref pConvertCodeLine, TempVariable, AccessScope.Local, pStr, pCommentsList, pCurrentCommentsIndex, pClassName, pStrictMatch);
    }
  }

  /// <summary>
  /// Field counterpart of ReplaceQualifiedMethodAccesses: names after a dot that is not preceded by
  /// this or base are looked up in FieldsByName.
  /// </summary>
  public static void ReplaceQualifiedFieldAccesses(ref string pConvertCodeLine, string pClassName, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, bool pStrictMatch) {
    if (FieldsByName.Count == 0) {
      return;
    }
    int TempDot = -1;
    while ((TempDot = CodeSearch.IndexOfToken(pConvertCodeLine, '.', TempDot + 1)) > -1) {
      if (App.CancelRequested) {
        return;
      }
      if (TempDot == pConvertCodeLine.Length - 1) {
        return;
      }
      int TempPosition = TempDot + 1;
      string TempName = TokenReader.ReadIdentifier(pConvertCodeLine.Substring(TempPosition));
      List<ClassVariableInfo> TempCandidates;
      if (TempName.Length != 0 && !CodeSearch.EndsWithName(pConvertCodeLine.Substring(0, TempDot), Keywords.This, false, true) && !CodeSearch.EndsWithName(pConvertCodeLine.Substring(0, TempDot), Keywords.Base, false, true) && FieldsByName.TryGetValue(TempName, out TempCandidates)) {
        int TempQualifierStart, TempEnd;
        string TempQualifier;
        foreach (ClassVariableInfo TempField in TempCandidates) {
          // Entries without an owner type are skipped; for each candidate a plain variable access
          // is tried first, then, for delegate-typed fields, a call through the delegate, and
          // either success moves TempDot and stops the candidate loop.
          if (TempField.OwnerTypeName.Length > 0) {
            if (AccessMatcher.IsVariableAccess(pConvertCodeLine, TempField.Name, TempPosition, AccessScope.Global, TempField.IsStatic, TempField.ClassName, TempField.IsGeneric, TempField.Condition, out TempQualifier, pClassName, out TempQualifierStart, out TempEnd, TempField.TypeReference.IsDelegate, pStrictMatch, CodeOrigin.UserCode)) {
              AdjustVariableAccess(ref pConvertCodeLine, TempField, TempQualifier, ref TempQualifierStart, ref TempPosition, ref TempEnd);
              TempDot = TempPosition;
              break;
            }
            if (TempField.DelegateSignature != null && TryReplaceDelegateInvocation(ref pConvertCodeLine, TempField, AccessScope.Global, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, ref TempPosition)) {
              TempDot = TempPosition;
              break;
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Rewrites every accepted token occurrence of a variable and, for a delegate-typed variable,
  /// calls made through it; a WithEvents variable first loses empty parentheses written after it.
  /// </summary>
  private static void ReplaceVariableAccesses(ref string pConvertCodeLine, ClassVariableInfo pVariable, AccessScope pScope, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, string pClassName, bool pStrictMatch) {
    if (pVariable.IsWithEvents) {
      RemoveEmptyParentheses(ref pConvertCodeLine, pVariable);
    }
    int TempPosition = -1;
    bool TempCaseSensitive = Identifiers.NeedsCaseSensitiveSearch(pVariable.Name);
    while ((TempPosition = CodeSearch.IndexOfToken(pConvertCodeLine, pVariable.Name, TempPosition + 1, false, TempCaseSensitive)) > -1) {
      if (App.CancelRequested) {
        return;
      }
      int TempQualifierStart, TempEnd;
      string TempQualifier;
      if (AccessMatcher.IsVariableAccess(pConvertCodeLine, pVariable.Name, TempPosition, pScope, pVariable.IsStatic, pVariable.ClassName, pVariable.IsGeneric, pVariable.Condition, out TempQualifier, pClassName, out TempQualifierStart, out TempEnd, pVariable.TypeReference.IsDelegate, pStrictMatch, CodeOrigin.UserCode)) {
        AdjustVariableAccess(ref pConvertCodeLine, pVariable, TempQualifier, ref TempQualifierStart, ref TempPosition, ref TempEnd);
      }
    }
    if (pVariable.DelegateSignature != null) {
      ReplaceDelegateInvocations(ref pConvertCodeLine, pVariable, pScope, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex);
    }
  }

  /// <summary>
  /// Lets the variable's type rewrite the access and stops if it did; otherwise pPosition follows
  /// any move of the qualifier start before the spelling and rename steps.
  /// </summary>
  private static void AdjustVariableAccess(ref string pConvertCodeLine, ClassVariableInfo pVariable, string pQualifier, ref int pQualifierStart, ref int pPosition, ref int pEnd) {
    int TempOldQualifierStart = pQualifierStart;
    bool TempHandled;
    pVariable.TypeReference.ApplyMemberAccess(ref pConvertCodeLine, pQualifier, ref pQualifierStart, ref pEnd, "", out TempHandled);
    if (TempHandled) {
      return;
    }
    pPosition = pPosition + (pQualifierStart - TempOldQualifierStart);
    if (!ConversionOptions.LeaveCaseAsIs && pPosition < pConvertCodeLine.Length && !TextCompare.StartsWithText(pConvertCodeLine.Substring(pPosition), pVariable.Name) && CodeSearch.StartsWithName(pConvertCodeLine.Substring(pPosition), pVariable.Name, false, false)) {
      // The spelling fix is skipped inside curly braces unless ConversionMode.AllowInsideBraces is
      // set.
      if (ConversionMode.AllowInsideBraces || !Brackets.IsInside(pConvertCodeLine, pPosition, BracketKind.Curly)) {
        CodeSearch.ReplaceAt(ref pConvertCodeLine, pPosition, pVariable.Name.Length, pVariable.Name);
      }
    }
    // Accesses to a variable with an alternate name are recorded in RenameTracker with their
    // qualifier; the rename itself is not done here.
    if (pVariable.AlternateName.Length > 0 && pPosition < pConvertCodeLine.Length && CodeSearch.StartsWithName(pConvertCodeLine.Substring(pPosition), pVariable.Name, false, false)) {
      RenameTracker.Add(new RenameEntry(pQualifier, pVariable.Name, pVariable.AlternateName));
    }
  }

  /// <summary>
  /// Treats the delegate's DelegateSignature as a method and rewrites calls in the Name.Invoke form
  /// first, then the bare name; the statement-inserted flag is kept local and not reported back.
  /// </summary>
  private static void ReplaceDelegateInvocations(ref string pConvertCodeLine, ClassVariableInfo pVariable, AccessScope pScope, string pClassName, bool pStrictMatch, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex) {
    bool TempStatementInserted = false;
    ReplaceMethodAccesses(ref pConvertCodeLine, false, pVariable.DelegateSignature, pVariable.Name + ".Invoke", pScope, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, false, ref TempStatementInserted, true);
    ReplaceMethodAccesses(ref pConvertCodeLine, false, pVariable.DelegateSignature, pVariable.Name, pScope, pClassName, pStrictMatch, pStr, pCommentsList, pCurrentCommentsIndex, false, ref TempStatementInserted, true);
  }

  /// <summary>
  /// Tries one position: the Name.Invoke form first, and the bare name only when that form isn't
  /// matched; true means the access was adjusted, with pPosition updated by AdjustMethodAccess.
  /// </summary>
  private static bool TryReplaceDelegateInvocation(ref string pConvertCodeLine, ClassVariableInfo pVariable, AccessScope pScope, string pClassName, bool pStrictMatch, StringBuilder pStr, List<string> pCommentsList, int pCurrentCommentsIndex, ref int pPosition) {
    int TempQualifierStart, TempEnd;
    string TempQualifier, TempTypeArguments;
    if (AccessMatcher.IsMethodAccess(pConvertCodeLine, pVariable.Name + ".Invoke", pPosition, pScope, pVariable.IsStatic, pVariable.ClassName, pVariable.IsGeneric, pVariable.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, pVariable.DelegateSignature.Signature, false, pStrictMatch, CodeOrigin.UserCode, false)) {
      bool TempInvokeInserted = false;
      if (AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref pPosition, ref TempEnd, pVariable.Name + ".Invoke", pVariable.DelegateSignature, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref TempInvokeInserted, true, false, false, pClassName)) {
        return true;
      }
    }
    else if (AccessMatcher.IsMethodAccess(pConvertCodeLine, pVariable.Name, pPosition, pScope, pVariable.IsStatic, pVariable.ClassName, pVariable.IsGeneric, pVariable.Condition, out TempQualifier, out TempTypeArguments, pClassName, out TempQualifierStart, out TempEnd, pVariable.DelegateSignature.Signature, false, pStrictMatch, CodeOrigin.UserCode, false)) {
      bool TempCallInserted = false;
      if (AdjustMethodAccess(ref pConvertCodeLine, ref TempQualifierStart, ref pPosition, ref TempEnd, pVariable.Name, pVariable.DelegateSignature, TempQualifier, TempTypeArguments, pStr, pCommentsList, pCurrentCommentsIndex, ref TempCallInserted, true, false, false, pClassName)) {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Runs only when the variable's name is not also a method, and removes () after each occurrence
  /// unless the word before it is Keywords.New, so x() becomes x; the length check makes sure two
  /// characters exist after the name.
  /// </summary>
  private static void RemoveEmptyParentheses(ref string pConvertCodeLine, ClassVariableInfo pVariable) {
    if (!ContainsMethod(pVariable.Name)) {
      int TempPosition = -1;
      while ((TempPosition = CodeSearch.IndexOfToken(pConvertCodeLine, pVariable.Name, TempPosition + 1, false, false)) > -1) {
        if (App.CancelRequested) {
          return;
        }
        string TempPrecedingWord = TokenReader.ReadLastWord(pConvertCodeLine.Substring(0, TempPosition));
        if (!CodeSearch.IsSameName(TempPrecedingWord, Keywords.New) && pConvertCodeLine.Length >= TempPosition + pVariable.Name.Length + 2 && pConvertCodeLine.Substring(TempPosition + pVariable.Name.Length, 2) == "()") {
          pConvertCodeLine = pConvertCodeLine.Remove(TempPosition + pVariable.Name.Length, 2);
        }
      }
    }
  }

  /// <summary>
  /// Looks in the current class for a flagged member with exactly this name, compared
  /// case-sensitively.
  /// </summary>
  public static bool IsFlaggedMethod(string pName) {
    if (ClassMethods.Count > 0) {
      string TempKey = ConversionContext.CurrentClassKey;
      List<ClassMethodInfo> TempMethods;
      if (ClassMethods.TryGetValue(TempKey, out TempMethods)) {
        for (int I = 0; I < TempMethods.Count; I++) {
          if (TempMethods[I].Name == pName && TempMethods[I].Flagged) {
            return true;
          }
        }
      }
    }
    return false;
  }

  public static string GetMethodReturnType(string pName) {
    return MemberLookup.GetMethodReturnType(pName, ClassMethods, MethodsByName);
  }

  public static ClassMethodInfo FindMethodByName(string pName) {
    return MemberLookup.FindMethodByName(pName, ClassMethods, MethodsByName, true);
  }

  public static bool IsMethod(string pName) {
    return MemberLookup.IsMethod(pName, ClassMethods, MethodsByName);
  }

  /// <summary>
  /// Searches locals, fields and methods; pTypeIndex is passed through to MemberLookup.
  /// </summary>
  public static string GetMemberTypeName(string pName, int pTypeIndex) {
    return MemberLookup.GetMemberTypeName(pName, LocalVariables, ClassFields, FieldsByName, ClassMethods, MethodsByName, pTypeIndex);
  }

  public static bool TryGetVariableType(string pName, out string pTypeName, out string pGenericArguments, out string pArrayRank) {
    return MemberLookup.TryGetVariableType(pName, out pTypeName, out pGenericArguments, out pArrayRank, LocalVariables, ClassFields, FieldsByName);
  }

  public static bool TryGetMethodType(string pName, out string pTypeName, out string pGenericArguments, out string pArrayRank) {
    return MemberLookup.TryGetMethodType(pName, out pTypeName, out pGenericArguments, out pArrayRank, ClassMethods, MethodsByName);
  }

  public static bool ContainsMembers(string pConvertCodeLine, out bool pHasStaticMembers, out bool pHasProperties, out bool pHasStaticProperties, out bool pHasNonstaticProperties, out bool pHasExternalClassProperties) {
    return MemberLookup.ContainsMembers(pConvertCodeLine, LocalVariables, ClassFields, FieldsByName, ClassMethods, MethodsByName, out pHasStaticMembers, out pHasProperties, out pHasStaticProperties, out pHasNonstaticProperties, out pHasExternalClassProperties);
  }

  public static bool IsKnownName(string pName) {
    return MemberLookup.IsKnownName(pName, LocalVariables, ClassFields, FieldsByName, MemberRegistry.ExternalMethods, MemberRegistry.ExternalProperties);
  }

  public static bool TryGetMemberType(string pName, out string pTypeName, out string pGenericArguments, out string pArrayRank) {
    return MemberLookup.TryGetMemberType(pName, LocalVariables, ClassFields, FieldsByName, ClassMethods, MethodsByName, out pTypeName, out pGenericArguments, out pArrayRank);
  }

  /// <summary>
  /// Inserts the collected field initializers of the current class as one method at pIndex, at most
  /// once per class key; classes without initializers get nothing.
  /// </summary>
  public static void InsertFieldInitializerMethod(List<string> pConvertedCodeLinesList, int pIndex, string pIndent) {
    string TempKey = ConversionContext.CurrentClassKey;
    if (FieldInitializers.ContainsKey(TempKey)) {
      if (ClassesWithInsertedInitializerMethod.Contains(TempKey)) {
        return;
      }
      VariablesToCSharpProj.FieldInitializerLine.InsertMethod(FieldInitializers[TempKey], pConvertedCodeLinesList, pIndex, pIndent);
      if (!ClassesWithInsertedInitializerMethod.Contains(TempKey)) {
        ClassesWithInsertedInitializerMethod.Add(TempKey);
      }
    }
  }

  public static bool InitializerMethodInsertedForCurrentClass {
    get {
      if (ClassesWithInsertedInitializerMethod.Contains(ConversionContext.CurrentClassKey)) {
        return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Initializers are stored per current class key with the trimmed line and the code line's
  /// preprocessor condition.
  /// </summary>
  public static void AddFieldInitializer(string pLine, CodeLine pCodeLine) {
    string TempKey = ConversionContext.CurrentClassKey;
    if (!FieldInitializers.ContainsKey(TempKey)) {
      FieldInitializers.Add(TempKey, new List<VariablesToCSharpProj.FieldInitializerLine>());
    }
    FieldInitializers[TempKey].Add(new VariablesToCSharpProj.FieldInitializerLine(pLine.Trim(), pCodeLine));
  }

  /// <summary>
  /// True when an initializer of the current class assigns the same target, judged by the text
  /// before the first =.
  /// </summary>
  public static bool HasFieldInitializerFor(string pLine) {
    string TempKey = ConversionContext.CurrentClassKey;
    List<VariablesToCSharpProj.FieldInitializerLine> TempInitializers;
    if (FieldInitializers.TryGetValue(TempKey, out TempInitializers)) {
      foreach (VariablesToCSharpProj.FieldInitializerLine TempInitializer in TempInitializers) {
        if (TempInitializer.AssignsSameTarget(pLine)) {
          return true;
        }
      }
    }
    return false;
  }

  /// <summary>
  /// False when no class is current, that is, the key is empty.
  /// </summary>
  public static bool CurrentClassHasFieldInitializers {
    get {
      return ConversionContext.CurrentClassKey.Length > 0 && FieldInitializers.ContainsKey(ConversionContext.CurrentClassKey);
    }
  }

  public static bool FieldNeedsRename(string pName, out string pAlternateName, out RenameReason pReason) {
    return MemberLookup.FieldNeedsRename(pName, ClassFields, out pAlternateName, out pReason);
  }

  public static bool MethodNeedsRename(string pName, out string pAlternateName, out RenameReason pReason) {
    return MemberLookup.MethodNeedsRename(pName, ClassMethods, out pAlternateName, out pReason);
  }

  /// <summary>
  /// Only the same-name-as-enclosing-type reason produces a note; any other reason is ignored.
  /// </summary>
  public static void ReportRenameReason(string pName, RenameReason pReason) {
    RenameReason TempReason = pReason;
    if (TempReason != RenameReason.MemberSameNameAsEnclosingType) {
      return;
    }
    ConversionNotes.Add(NoteKind.MembersCannotBeNamedSameAsEnclosingType);
  }

  /// <summary>
  /// Keyed by class key; ClassesWithInsertedInitializerMethod holds the keys whose initializer
  /// method has already been emitted.
  /// </summary>
  private static Dictionary<string, List<VariablesToCSharpProj.FieldInitializerLine>> FieldInitializers = new Dictionary<string, List<VariablesToCSharpProj.FieldInitializerLine>>();
  private static HashSet<string> ClassesWithInsertedInitializerMethod = new HashSet<string>();
  private static Dictionary<string, HashSet<string>> MarkedNames = new Dictionary<string, HashSet<string>>();
  private static Dictionary<string, List<LineEntry>> InstanceLineEntries = new Dictionary<string, List<LineEntry>>();
  private static Dictionary<string, List<LineEntry>> SecondaryLineEntries = new Dictionary<string, List<LineEntry>>();
  private static Dictionary<string, List<LineEntry>> OtherLineEntries = new Dictionary<string, List<LineEntry>>();
  private static Dictionary<string, List<LineEntry>> StaticLineEntries = new Dictionary<string, List<LineEntry>>();
  /// <summary>
  /// Locals in the order added, each with the block depth used by RemoveLocalVariablesFromDepth.
  /// </summary>
  private static List<ClassVariableInfo> LocalVariables = new List<ClassVariableInfo>();
  /// <summary>
  /// ClassFields and ClassMethods compare class keys with the default case-sensitive comparer;
  /// FieldsByName and MethodsByName ignore case, so Count and count share one list.
  /// </summary>
  private static Dictionary<string, List<ClassVariableInfo>> ClassFields = new Dictionary<string, List<ClassVariableInfo>>();
  private static Dictionary<string, List<ClassVariableInfo>> FieldsByName = new Dictionary<string, List<ClassVariableInfo>>((IEqualityComparer<string>)System.StringComparer.OrdinalIgnoreCase);
  private static Dictionary<string, List<ClassMethodInfo>> ClassMethods = new Dictionary<string, List<ClassMethodInfo>>();
  private static Dictionary<string, List<ClassMethodInfo>> MethodsByName = new Dictionary<string, List<ClassMethodInfo>>((IEqualityComparer<string>)System.StringComparer.OrdinalIgnoreCase);

  /// <summary>
  /// One pending field initializer: the trimmed assignment text and the preprocessor condition of
  /// its source line.
  /// </summary>
  private class FieldInitializerLine {
    private string LineText;
    private string Condition;

    public FieldInitializerLine(string pLineText, CodeLine pCodeLine) {
      LineText = pLineText;
      Condition = pCodeLine.Condition;
    }

    /// <summary>
    /// Compares the text before the first = of both lines with trailing spaces ignored, so x = 1
    /// and x=2 match; lines without = never match, and since only the stored text is trimmed,
    /// leading spaces in pLine prevent a match.
    /// </summary>
    public bool AssignsSameTarget(string pLine) {
      int TempOwnEquals = LineText.IndexOf('=');
      int TempOtherEquals = pLine.IndexOf('=');
      return TempOwnEquals > -1 && TempOtherEquals > -1 && LineText.Substring(0, TempOwnEquals).TrimEnd() == pLine.Substring(0, TempOtherEquals).TrimEnd();
    }

    /// <summary>
    /// Writes a parameterless method named GeneratedNames.FieldInitializerMethodName one indent
    /// unit deeper than pIndent, with its lines one unit deeper still; each line is inserted right
    /// after the previous one so the block stays in order.
    /// </summary>
    public static void InsertMethod(List<VariablesToCSharpProj.FieldInitializerLine> pInitializers, List<string> pConvertedCodeLinesList, int pIndex, string pIndent) {
      string TempIndent = pIndent + GeneratedNames.IndentUnit;
      int TempIndex = pIndex;
      pConvertedCodeLinesList.Insert(TempIndex, TempIndent + "Private Sub " + GeneratedNames.FieldInitializerMethodName + "()");
      string TempCondition = "";
      foreach (VariablesToCSharpProj.FieldInitializerLine TempInitializer in pInitializers) {
        if (TempInitializer.Condition != TempCondition) {
          if (TempCondition.Length > 0) {
            TempIndex++;
            pConvertedCodeLinesList.Insert(TempIndex, "#endif");
          }
          if (TempInitializer.Condition.Length > 0) {
            TempIndex++;
            pConvertedCodeLinesList.Insert(TempIndex, "#if " + TempInitializer.Condition);
          }
        }
        TempCondition = TempInitializer.Condition;
        TempIndex++;
        pConvertedCodeLinesList.Insert(TempIndex, TempIndent + GeneratedNames.IndentUnit + TempInitializer.LineText);
      }
      // A conditional block still open after the last initializer is closed before End Sub, which
      // is followed by an empty line.
      if (TempCondition.Length > 0) {
        TempIndex++;
        pConvertedCodeLinesList.Insert(TempIndex, "#endif");
      }
      TempIndex++;
      pConvertedCodeLinesList.Insert(TempIndex, TempIndent + "End Sub");
      TempIndex++;
      pConvertedCodeLinesList.Insert(TempIndex, "");
    }
  }
} // VariablesToCSharpProj
