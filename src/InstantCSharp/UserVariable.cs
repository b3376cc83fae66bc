/*
 * Models a user-declared variable, field or property, and rewrites references to it in code being
 * converted. The constructor records the owner type, the property and formatting flags, and a
 * TypeReference for the declared type. When that type is a delegate found in the user or library
 * registry, it also builds a TFunction so that calls through the variable convert like method
 * calls. The three Convert*References methods differ only in the reference scope and enclosing
 * name they pass to ConvertReferences. ConvertReferences scans each whole-word occurrence and
 * hands matches to ApplyConversion, which converts through TypeInfo, fixes casing and queues
 * format conversions.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace InstantCSharp
{
	internal class UserVariable: MemberVariable
	{

		/// <summary>
		/// Stays null unless the declared type is a delegate that one of the registries defines;
		/// every delegate-call path checks it first.
		/// </summary>
		private readonly TFunction delegateFunction;

		public TypeReference TypeInfo { get; private set; }
		public VariableFormatting Formatting { get; private set; }
		public string FormatArgument { get; private set; }
		public bool IsDelegateField { get; private set; }
		public bool IsProperty { get; private set; }
		public bool IsInterfaceProperty { get; private set; }
		public bool IsReadOnly { get; private set; }
		public bool IsWithEvents { get; private set; }

		public UserVariable(string name, bool isMember, string type, bool isShared, string typeName, string typeArguments, string arraySuffix, bool isProperty, bool isConst, bool isOverridable, bool isReadOnly, bool isFriend, bool isArray, bool isNullable, bool isWithEvents, bool isByRef, bool useOwnName, string formatArgument, VariableFormatting formatting, bool isDelegateField, int declarationIndex)
			: base(name, isMember, isArray, isConst, isShared, type, declarationIndex)
		{
			IsFriend = isFriend;
			// With an empty name the owner is empty. Otherwise useOwnName makes the variable's own
			// Name the owner, instead of the type currently on the type scope stack.
			if (Name.Length > 0)
			{
				if (useOwnName)
				{
					OwnerTypeName = Name;
				}
				else
				{
					OwnerTypeName = TypeScopeStack.Instance.CurrentTypeName;
				}
			}
			else
			{
				OwnerTypeName = "";
			}
			this.IsProperty = isProperty;
			// Interface-property status is judged from the scope current at construction, so the
			// variable must be created while its declaring scope is on the stack.
			this.IsInterfaceProperty = IsProperty && InterfaceRegistry.Instance.Contains(TypeScopeStack.Instance.CurrentScopeName);
			this.IsReadOnly = isReadOnly;
			this.IsWithEvents = isWithEvents;
			this.IsDelegateField = isDelegateField;
			SetFormatting(formatting, formatArgument);
			TypeInfo = new TypeReference(typeName, typeArguments, arraySuffix, isNullable, new TypeUsing(typeName, typeArguments), isByRef);

			if (TypeInfo.IsDelegate)
			{
				// The delegate is looked up by name and type argument count, in user types first
				// and then library types.
				int typeArgumentCount = GenericNames.CountTypeArguments(typeArguments);
				DelegateDefinition definition = UserTypeRegistry.Instance.FindDelegate(typeName, typeArgumentCount) ?? LibraryTypeRegistry.Instance.FindDelegate(typeName, typeArgumentCount);
				if (definition != null)
				{
					// The function takes the delegate's return type, parameters and type
					// parameters with no formatting of its own. It is used only to convert
					// invocations of this variable.
					delegateFunction = new TFunction(Identifier, Name, typeName, typeArguments, arraySuffix, isShared, isFriend, false, definition.ReturnType, false, false, formatArgument, VariableFormatting.None,
						false, false, false, false, false, false, false, false, definition.Parameters, definition.ParameterTypes, definition.TypeParameters, false, isByRef, false, false, false, false);
				}
			}
		}

		public new UserVariable Copy
		{
			get { return (UserVariable)base.Copy; }
		}

		public override bool TryResolveType(string text, bool allowGeneric, out string typeName, out string typeArguments, out string arraySuffix)
		{
			return TypeInfo.TryResolveType(text, allowGeneric, out typeName, out typeArguments, out arraySuffix, false);
		}

		public override bool TryResolveElementType(string text, out string typeName, out string typeArguments, out string arraySuffix)
		{
			return TypeInfo.TryResolveElementType(text, out typeName, out typeArguments, out arraySuffix, false);
		}

		public string CurrentFormatArgument
		{
			get { return FormatArgument; }
		}

		public void SetFormatting(VariableFormatting formatting, string formatArgument)
		{
			Formatting = formatting;
			FormatArgument = formatArgument;
		}

		public bool ConvertQualifiedReference(ref string code, CodeConverter.Context context, string enclosingName, ref int position, StringBuilder output, List<string> pendingLines, int lineIndex, bool inExpression, List<PendingConversion> conversions)
		{
			// Converts one reference at position using global scope. It tries a plain reference
			// first. For delegates it then tries an explicit Identifier.Invoke call, and a bare
			// Identifier(...) call only when the Invoke form doesn't match. A matched call whose
			// conversion returns false gives false.
			if (Name.Length > 0)
			{
				string prefix;
				int start, end;
				if (ReferenceMatcher.TryMatch(code, Identifier, position, ReferenceScope.Global, IsShared, OwnerTypeName, OwnerNamespace, OwnerTypeParameters, out prefix, enclosingName, out start, out end, inExpression, CodeOrigin.UserCode, TypeInfo.ElementInfo))
				{
					ApplyConversion(ref code, context, prefix, ref start, ref position, ref end, conversions);
					return true;
				}
				if (delegateFunction != null)
				{
					int callStart, callEnd;
					string callPrefix, arguments;
					if (ReferenceMatcher.TryMatchInvocation(code, Identifier + ".Invoke", position, ReferenceScope.Global, IsShared, OwnerTypeName, OwnerNamespace, OwnerTypeParameters, out callPrefix, out arguments, enclosingName, out callStart, out callEnd, delegateFunction.Parameters, false, inExpression, CodeOrigin.UserCode, null, false, false))
					{
						bool handled = false;
						if (delegateFunction.ConvertInvocation(ref code, context, ref callStart, ref position, ref callEnd, Identifier + ".Invoke", callPrefix, arguments, output, pendingLines, lineIndex, ref handled, true, false, false, enclosingName, conversions))
						{
							return true;
						}
					}
					else if (ReferenceMatcher.TryMatchInvocation(code, Identifier, position, ReferenceScope.Global, IsShared, OwnerTypeName, OwnerNamespace, OwnerTypeParameters, out callPrefix, out arguments, enclosingName, out callStart, out callEnd, delegateFunction.Parameters, false, inExpression, CodeOrigin.UserCode, null, false, false))
					{
						bool handled = false;
						if (delegateFunction.ConvertInvocation(ref code, context, ref callStart, ref position, ref callEnd, Identifier, callPrefix, arguments, output, pendingLines, lineIndex, ref handled, true, false, false, enclosingName, conversions))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public void ConvertClassLevelReferences(ref string code, CodeConverter.Context context, string enclosingName, StringBuilder output, List<string> pendingLines, int lineIndex, bool inExpression, List<PendingConversion> conversions)
		{
			ConvertReferences(ref code, context, ReferenceScope.ClassLevel, output, pendingLines, lineIndex, enclosingName, inExpression, conversions);
		}

		public void ConvertExternalReferences(ref string code, CodeConverter.Context context, string globalName, string className, StringBuilder output, List<string> pendingLines, int lineIndex, bool inExpression, List<PendingConversion> conversions)
		{
			// Shared members are converted at class level against the class name. Instance members
			// are converted globally only when public or friend, and otherwise are left untouched.
			if (IsShared)
			{
				ConvertReferences(ref code, context, ReferenceScope.ClassLevel, output, pendingLines, lineIndex, className, inExpression, conversions);
				return;
			}
			if (IsPublic || IsFriend)
			{
				ConvertReferences(ref code, context, ReferenceScope.Global, output, pendingLines, lineIndex, globalName, inExpression, conversions);
			}
		}

		public void ConvertLocalReferences(ref string code, CodeConverter.Context context, string enclosingName, StringBuilder output, List<string> pendingLines, int lineIndex, bool inExpression, List<PendingConversion> conversions)
		{
			ConvertReferences(ref code, context, ReferenceScope.Local, output, pendingLines, lineIndex, enclosingName, inExpression, conversions);
		}

		private void ConvertReferences(ref string code, CodeConverter.Context context, ReferenceScope scope, StringBuilder output, List<string> pendingLines, int lineIndex, string enclosingName, bool inExpression, List<PendingConversion> conversions)
		{
			// Properties don't take empty parentheses:
			if (IsProperty && code.IndexOf('(') > -1 && !UserTypeRegistry.Instance.IsMethod(Identifier))
			{
				// Starting at -1 makes the first search begin at index 0, and each later search
				// resumes one past the previous hit.
				int callPosition = -1;
				while ((callPosition = StringSearch.IndexOfWord(code, Identifier, callPosition + 1, false, Identifiers.NeedsEscaping(Identifier))) > -1)
				{
					// Cancellation is checked per hit, so a cancelled run can leave code partly
					// rewritten.
					if (App.Cancelled)
					{
						return;
					}
					// A following "()" is removed unless the word before is new, and the length
					// check keeps Substring inside the string. For example, "Count()" becomes
					// "Count", while "new Count()" is kept.
					if (Words.Previous(code, callPosition - 1) != "new" && callPosition + Identifier.Length + 2 <= code.Length && code.Substring(callPosition + Identifier.Length, 2) == "()")
					{
						code = code.Remove(callPosition + Identifier.Length, 2);
					}
				}
			}

			int position = -1;
			bool needsEscaping = Identifiers.NeedsEscaping(Identifier);
			// Each search resumes after position, which ApplyConversion shifts by however far the
			// match start moved, so rewritten text isn't scanned twice from the wrong offset.
			while ((position = StringSearch.IndexOfWord(code, Identifier, position + 1, false, needsEscaping)) > -1)
			{
				if (App.Cancelled)
				{
					return;
				}
				string prefix;
				int start, end;
				if (ReferenceMatcher.TryMatch(code, Identifier, position, scope, IsShared, OwnerTypeName, OwnerNamespace, OwnerTypeParameters, out prefix, enclosingName, out start, out end, inExpression, CodeOrigin.UserCode, TypeInfo.ElementInfo))
				{
					ApplyConversion(ref code, context, prefix, ref start, ref position, ref end, conversions);
				}
			}

			if (delegateFunction != null)
			{
				bool handled = false;
				// Both call forms are converted after plain references, the .Invoke form first.
				// Both passes share the same handled flag.
				delegateFunction.ConvertReferences(ref code, context, false, Identifier + ".Invoke", scope, enclosingName, inExpression, output, pendingLines, lineIndex, false, ref handled, true, conversions);
				delegateFunction.ConvertReferences(ref code, context, false, Identifier, scope, enclosingName, inExpression, output, pendingLines, lineIndex, false, ref handled, true, conversions);
			}
		}

		private void ApplyConversion(ref string code, CodeConverter.Context context, string prefix, ref int start, ref int position, ref int end, List<PendingConversion> conversions)
		{
			// ConvertAt may move start when it rewrites the prefix. When it does, position moves
			// by the same amount, so it still points at the identifier. For example, start 10→14
			// moves position 15→19. On skip, position is left alone and nothing else happens.
			int originalStart = start;
			bool skipped;
			TypeInfo.ConvertAt(ref code, prefix, ref start, ref end, "", out skipped);
			if (skipped)
			{
				return;
			}
			position = position + (start - originalStart);

			// Match the declared casing of the identifier:
			if (!Options.ConversionOptions.PreserveCase && position < code.Length && !StringSearch.MatchesAt(code, position, Identifier, false, true, true) && StringSearch.MatchesAt(code, position, Identifier, false, false, false) && !Brackets.IsInside(code, position, BracketType.Curly))
			{
				// The replacement has the same length as the identifier, so position and the
				// search offsets stay valid.
				code = StringSearch.ReplaceAt(code, position, Identifier.Length, Identifier);
			}
			// A pending conversion is queued only when a format argument exists and the identifier
			// is still found at position.
			if (FormatArgument.Length > 0 && position < code.Length && StringSearch.MatchesAt(code, position, Identifier, false, false, false))
			{
				conversions.Add(new PendingConversion(prefix, Identifier, FormatArgument, false));
			}
		}

		public void SubstituteTypeParameter(List<string> typeParameters, List<string> typeArguments)
		{
			// Nothing happens when either list is null or their counts differ. Only the first
			// parameter equal to the type's name is substituted.
			if (typeParameters != null && typeArguments != null && typeParameters.Count == typeArguments.Count)
			{
				for (int i = 0; i < typeParameters.Count; i++)
				{
					if (TypeInfo.Name == typeParameters[i])
					{
						string typeName, genericArguments, arraySuffix;
						TypeParser.Split(typeArguments[i], out typeName, out genericArguments, out arraySuffix);
						string convertedTypeName = TypeMap.Convert(typeName);
						TypeArguments.Normalize(ref genericArguments, ref arraySuffix);
						// The new TypeReference takes the converted argument name with normalized
						// generic arguments and array suffix. It sets nullable and byref to false
						// and uses an empty TypeUsing instead of the original's.
						TypeInfo = new TypeReference(convertedTypeName, genericArguments, arraySuffix, false, new TypeUsing(), false);
						return;
					}
				}
			}
		}

	}
}
