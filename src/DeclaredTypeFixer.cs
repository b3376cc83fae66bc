/*
 * Rewrites the text of an expression so that it fits a declared type. The constructor classifies
 * the declared type once. It unwraps a nullable wrapper whose inner type is a known primitive,
 * reads the array depth, picks the text of the default value and sets at most one category flag.
 * Fix then reads those flags and sends the expression to one type-specific helper. Each helper
 * takes the expression by ref, adds casts, literal suffixes, System.Convert calls or comparisons,
 * and returns true when it rewrote it. Most helpers also stop early when
 * Options.ConversionOptions.SuppressCasting or _g1323._g1327 is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

partial class DeclaredTypeFixer
{

	/// <summary>
	/// Declared name; replaced by the inner type name when a nullable wrapper's argument maps to a
	/// known primitive.
	/// </summary>
	public string TypeName;
	public string GenericArguments;
	public string ArraySuffix;
	/// <summary>
	/// PrimitiveType from _g1101._g1141 for TypeName; PrimitiveType.None when it yields no
	/// primitive, which sends Fix to its general branch.
	/// </summary>
	public PrimitiveType KnownType;
	/// <summary>
	/// Category flags: the constructor sets at most one of IsInteger, IsEnum, IsDouble, IsFloat,
	/// IsString, IsChar, IsBoolean, IsObject, IsDecimal, IsIntPtr, IsUIntPtr, IsDate and
	/// IsDelegate, and Fix tests them in a fixed order.
	/// </summary>
	public bool IsInteger;
	public bool IsEnum;
	public bool IsDouble;
	public bool IsFloat;
	public bool IsString;
	public bool IsChar;
	public bool IsBoolean;
	public bool IsObject;
	/// <summary>
	/// Stays true after TypeName is swapped for the inner type, so helpers still keep the
	/// null-default token for nullable targets.
	/// </summary>
	public bool IsNullable;
	public string DefaultValue;
	/// <summary>
	/// True when DefaultValue is the _g2229 token used for nullable and array types, called the
	/// null-default token below; Fix only replaces that token for targets where this is false.
	/// </summary>
	public bool DefaultIsNull;
	public bool IsDecimal;
	public bool IsIntPtr;
	public bool IsUIntPtr;
	/// <summary>
	/// Stays 0 without a suffix; Fix uses values above 1 to append extra "[]" pairs when building
	/// empty arrays.
	/// </summary>
	public int ArrayDepth;
	public bool IsDate;
	public bool IsDelegate;


	/// <summary>
	/// Runs its steps in a fixed order: nullable unwrapping first, so every later step sees the
	/// inner type, then array depth, default value and category. All three arguments must be
	/// non-null, since their Length is read.
	/// </summary>
	public DeclaredTypeFixer(string typeName, string genericArguments, string arraySuffix)
	{


		// Looked up on the declared name first and overwritten below when a nullable wrapper's
		// inner type is known.
		KnownType = _g1101._g1141(typeName);
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;

		string underlyingTypeName;
		// A wrapper whose inner type gives PrimitiveType.None keeps its name and arguments, but
		// IsNullable is still set.
		if (GenericArguments.Length > 0 && _g1101._g1119(TypeName))
		{
			IsNullable = true;
			underlyingTypeName = _g596._g613(GenericArguments);
			if (_g1101._g1141(underlyingTypeName) != PrimitiveType.None)
			{
				TypeName = underlyingTypeName;
				GenericArguments = "";
				KnownType = _g1101._g1141(underlyingTypeName);
			}
		}

		if (arraySuffix.Length > 0)
		{
			ArrayDepth = _g1454._g1504(arraySuffix, '[', false);
		}

		bool isGenericParameter = false;
		// Only a bare name, with no generic arguments or array suffix, is tested as a generic
		// parameter; either index above -1 on the built object marks it.
		if (GenericArguments.Length == 0 && ArraySuffix.Length == 0)
		{
			Copyright_LorriVik_g590 genericParameter = new Copyright_LorriVik_g590(TypeName, GenericArguments);
			if (genericParameter.Copyright_LorriVik_g360 > -1 || genericParameter._g591 > -1)
			{
				isGenericParameter = true;
			}
		}

		// Nullable and array targets default to the null-default token whatever their element
		// type. A generic parameter U gets "default(U)" and keeps DefaultIsNull false, so Fix
		// swaps an assigned null-default token for "default(U)".
		if (IsNullable || ArraySuffix.Length > 0)
		{
			DefaultValue = _g2229.Copyright_LorriVik_g2415;
			DefaultIsNull = true;
		}
		else if (isGenericParameter == true)
		{
			DefaultValue = "default(" + TypeName + ")";
		}
		else
		{
			if (KnownType == PrimitiveType.None)
			{
				DefaultValue = _g318._g321(TypeName, GenericArguments, false);
			}
			else
			{
				DefaultValue = GetDefaultValue(KnownType);
			}

			DefaultIsNull = DefaultValue == _g2229.Copyright_LorriVik_g2415;
		}


		// Integer kinds are caught by _g1101._g1117 before the switch. An unlisted type that
		// _g2102._g139 rejects and that is not System.Delegate gets no flag.
		if (KnownType != PrimitiveType.None && _g1101._g1117(KnownType))
		{
			IsInteger = true;
		}
		else
		{
			switch (KnownType)
			{
				case PrimitiveType.Float:
					IsFloat = true;
					break;
				case PrimitiveType.Double:
					IsDouble = true;
					break;
				case PrimitiveType.Char:
					IsChar = true;
					break;
				case PrimitiveType.String:
					IsString = true;
					break;
				case PrimitiveType.Object:
					IsObject = true;
					break;
				case PrimitiveType.Boolean:
					IsBoolean = true;
					break;
				case PrimitiveType.Date:
					IsDate = true;
					break;
				case PrimitiveType.Decimal:
					IsDecimal = true;
					break;
				case PrimitiveType.IntPtr:
					IsIntPtr = true;
					break;
				case PrimitiveType.UIntPtr:
					IsUIntPtr = true;
					break;
				default:

					if (_g2102._g139(TypeName) == true)
					{
						IsEnum = true;
					}
					else
					{
						// Only the exact text System.Delegate sets the flag; a bare Delegate does
						// not.
						IsDelegate = TypeName == "System.Delegate";
					}

					break;
			}
		}


	}

	/// <summary>
	/// Returns true at the first rule that rewrites the expression. The order is: the _g1034 hook,
	/// null-default replacement, delegate wrapping, array rules, then one scalar helper chosen by
	/// flag. isOperand blocks the delegate, array-cast and object-conversion rules and is passed to
	/// FixInteger and FixEnum.
	/// </summary>
	public bool Fix(ref string expression, string sourceText, bool isOperand)
	{
		// Runs before every other rule, so a true result here overrides all type-specific
		// handling.
		if (_g1034.Copyright_LorriVik_g1035(this, ref expression, sourceText))
		{
			return true;
		}

		// String targets keep the token, and nullable or array targets have DefaultIsNull set. So
		// only value-like targets swap a bare null-default token for their own default text.
		if (!DefaultIsNull && KnownType != PrimitiveType.String && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = DefaultValue;
			return true;
		}

		if (IsDelegate && isOperand == false && FixLambdaForDelegate(ref expression) == true)
		{
			return true;
		}


		// Array targets are settled inside this block: it always returns, so no scalar helper runs
		// for them.
		if (ArraySuffix.Length > 0)
		{
			string exprTypeName;
			string exprGenericArguments;
			string exprArraySuffix;

			bool converted;

			// The expression's own type is known only when _g1101._g149 succeeds. A value typed
			// Array or System.Array gets a cast to the full declared type, e.g. "(int[])" +
			// expression, unless the target is Array itself.
			if (isOperand == false && _g1101._g149(expression, true, out exprTypeName, out exprGenericArguments, out exprArraySuffix) == true)
			{
				if (exprTypeName == "System.Array" || exprTypeName == "Array")
				{
					if (TypeName != "System.Array" && TypeName != "Array")
					{
						expression = "(" + TypeName + GenericArguments + ArraySuffix + ")" + expression;
						return true;
					}
				}


				// A non-array Object expression goes to VBSyntaxConverter._g1763 with the full
				// target type text, and its out flag decides whether the result is kept.
				if (_g1101._g1141(exprTypeName) == PrimitiveType.Object && exprArraySuffix.Length == 0)
				{
					string convertedExpression = VBSyntaxConverter._g1763(expression, TypeName + GenericArguments + ArraySuffix, KnownType, out converted);
					if (converted == true)
					{
						expression = convertedExpression;
						return true;
					}
				}
			}


			// An empty brace initializer becomes an empty array creation. With TypeName int and
			// ArrayDepth 2 it gives "new int[0][]". At depth 1 only the suffix "[]" is rewritten.
			if (expression == "{}")
			{
				if (ArraySuffix == "[]" || ArrayDepth > 1)
				{
					if (ArrayDepth > 1)
					{
						expression = "new " + TypeName + GenericArguments + "[0]" + StringTools.DupeString(ArrayDepth - 1, "[]");
					}
					else
					{
						expression = "new " + TypeName + GenericArguments + "[0]";
					}

					return true;
				}
			}


			// For integer arrays other than int, the element type is inserted before the first
			// bracket: "new[] {1, 2}" with long becomes "new long[] {1, 2}".
			if (IsInteger && TypeName != "int" && _g1444._g1448(expression, "new[]"))
			{
				int bracketPosition = (expression.IndexOf('['));
				expression = expression.Insert(bracketPosition, " " + TypeName);
				return true;
			}


			if (IsChar && ArraySuffix == "[]" && _g1101._g1112(expression))
			{
				if (_g1454._g1471(expression) == true && expression.Length == 3)
				{
					// A three-character string literal such as "a" becomes a one-element char
					// array; other string expressions become char arrays.
					expression = "new char[] {'" + expression[1] + "'}";
				}
				else
				{
					expression = expression + ".ToCharArray()";
				}

				return true;
			}

			// Any other expression for an array target is left as it is.
			return false;
		}


		if (IsDouble)
		{
			if (FixDouble(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsFloat)
		{
			if (FixFloat(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsString)
		{
			if (FixString(ref expression, false, false) == true)
			{
				return true;
			}
		}
		else if (IsChar)
		{
			// FixChar is skipped only when the expression both matches "\"[" through _g1444._g1448
			// and "]\"" through _g1444._g1449.
			if (_g1444._g1448(expression, "\"[") == false || _g1444._g1449(expression, "]\"") == false)
			{
				if (FixChar(ref expression, IsNullable) == true)
				{
					return true;
				}
			}
		}
		else if (IsInteger)
		{
			if (FixInteger(ref expression, TypeName, KnownType, isOperand, false, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsEnum)
		{
			if (FixEnum(ref expression, TypeName, isOperand, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsDate)
		{
			if (FixDate(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsDecimal)
		{
			if (FixDecimal(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsIntPtr)
		{
			if (FixIntPtr(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsUIntPtr)
		{
			if (FixUIntPtr(ref expression, IsNullable) == true)
			{
				return true;
			}
		}
		else if (IsBoolean)
		{
			if (FixBoolean(ref expression) == true)
			{
				return true;
			}

			// When FixBoolean declines, a non-nullable boolean target may still turn a
			// nullable-boolean expression into an explicit comparison.
			if (IsNullable == false && _g1323._g1327 == false)
			{
				if (FixNullableBooleanComparison(ref expression) == true)
				{
					return true;
				}
			}
		}
		else
		{
			// Any other type: with SuppressCasting on nothing is rewritten. Otherwise a
			// non-operand Object expression is passed to the same VBSyntaxConverter._g1763 call as
			// the array branch, unless the target is object or var.
			if (Options.ConversionOptions.SuppressCasting)
			{
				return false;
			}

			if (IsObject == false && isOperand == false && TypeName != "var")
			{
				string exprTypeName;
				string exprGenericArguments;
				string exprArraySuffix;
				_g1101._g149(expression, true, out exprTypeName, out exprGenericArguments, out exprArraySuffix);
				if (_g1101._g1141(exprTypeName) == PrimitiveType.Object && exprArraySuffix.Length == 0)
				{
					bool converted;
					string convertedExpression = VBSyntaxConverter._g1763(expression, TypeName + GenericArguments + ArraySuffix, KnownType, out converted);
					if (converted == true)
					{
						expression = convertedExpression;
						return true;
					}
				}
			}
		}


		return false;
	}

	private static string GetDefaultValue(PrimitiveType type)
	{
		return _g318._g321(type);
	}

	/// <summary>
	/// Wraps a parenthesised lambda in a cast to System.Func or System.Action, chosen by the
	/// signature's _g58 from _g2478. Parameter types are copied only when every parameter holds a
	/// space. Example: with body Foo(x) and an Action signature whose _g698 is 1, "(x) =&gt;
	/// Foo(x)" becomes "(System.Action)((x) =&gt; Foo(x))".
	/// </summary>
	public static bool FixLambdaForDelegate(ref string expression)
	{
		if (_g1444._g1446(expression.TrimStart(), '('))
		{
			int openPosition = (expression.IndexOf('('));
			int closePosition = (_g229._g234(expression, openPosition, BracketType.Round));
			// The lambda needs text after the closing parenthesis, and "=>" must follow it, or
			// nothing is rewritten.
			if (closePosition > -1 && closePosition + 1 < expression.Length)
			{
				if (_g1444._g1448(expression.Substring(closePosition + 1).TrimStart(), "=>"))
				{
					int arrowPosition = (_g1444._g1451(expression, "=>", closePosition + 1));
					string body = _g1036._g1077(expression, arrowPosition + 1, OperatorPrecedence.None).Trim();
					if (body.Length > 0)
					{
						_g2442 signature = _g2478.Copyright_LorriVik_g1020(body);
						// Without a signature for the body the lambda is left unchanged.
						if (signature != null)
						{
							string delegateType = "(" + (signature._g58 ? "System.Func" : "System.Action");
							string parameters = (_g229.Copyright_LorriVik_g230(expression, openPosition, closePosition)).Trim();
							bool hasUntypedParameter = false;
							if (parameters.Length > 0)
							{
								int bodyEnd = body.Length - 1;
								int argumentsStart = (_g229.Copyright_LorriVik_g235(body, body.Length - 1, BracketType.Round));
								string arguments = (_g229.Copyright_LorriVik_g230(body, argumentsStart, bodyEnd)).Trim();
								string[] argumentList = _g1454._g1489(arguments, ',', false);
								// The untyped-parameter check runs only when the body's trailing
								// call has as many arguments as _g698. Otherwise
								// hasUntypedParameter stays false and parameter types are copied.
								if (argumentList.Length == signature._g698)
								{
									string[] parameterList = _g1454._g1489(parameters, ',', false);
									foreach (string parameter in parameterList)
									{
										// IndexOf returns -1 when the trimmed parameter has no
										// space, i.e. a bare name with no type, so the sum is 0.
										if ((parameter.Trim().IndexOf(' ') + 1) == 0)
										{
											hasUntypedParameter = true;
											break;
										}
									}
								}
							}

							// An Action with no parameters or with an untyped one gets the bare
							// non-generic type, "(System.Action)".
							if (!signature._g58 && (parameters.Length == 0 || hasUntypedParameter))
							{
								delegateType = delegateType + ")";
							}
							else
							{
								delegateType = delegateType + "<";

								if (parameters.Length > 0 && hasUntypedParameter == false)
								{
									string[] parameterList = _g1454._g1489(parameters, ',', false);
									for (int i = 0; i < parameterList.Length; ++i)
									{
										if (i > 0)
										{
											delegateType = delegateType + ", ";
										}
										string parameter = parameterList[i].Trim();
										string parameterType = _g1036._g1077(parameter, -1, OperatorPrecedence.None);
										delegateType = delegateType + parameterType;
									}
								}

								if (signature._g58)
								{
									if (parameters.Length > 0 && hasUntypedParameter == false)
									{
										delegateType = delegateType + ", ";
									}
									// A Func's last type argument is its return type, built from
									// three parts of the signature's _g2447.
									delegateType = delegateType + signature._g2447.Copyright_LorriVik_g1175 + signature._g2447._g1177 + signature._g2447._g1176;
								}

								delegateType = delegateType + ">)";
							}

							int bodyPosition = (_g1444._g1451(expression, body, arrowPosition + 1));
							int bodyEndPosition = bodyPosition + body.Length;
							// The closing parenthesis goes in first, after the body, so
							// openPosition still holds. The later two inserts at openPosition
							// leave the delegate type before "(".
							expression = expression.Insert(bodyEndPosition, ")");
							expression = expression.Insert(openPosition, "(");
							expression = expression.Insert(openPosition, delegateType);
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Replaces the null-default token with the decimal default for non-nullable targets. Text that
	/// _g808._g809 accepts gets an M suffix, so " 1.5" becomes "1.5M". String, Object, Double and
	/// Float expressions are wrapped in System.Convert.ToDecimal.
	/// </summary>
	private static bool FixDecimal(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Decimal);
			return true;
		}

		if (_g808._g809(expression.Trim()))
		{
			expression = expression.Trim() + "M";
			return true;
		}
		else
		{
			// Both switches are tested only after the suffix rule, so literals still get their M
			// when either is set.
			if (_g1323._g1327)
			{
				return false;
			}

			if (Options.ConversionOptions.SuppressCasting)
			{
				return false;
			}

			PrimitiveType t = _g1101._g1147(expression);
			if (t == PrimitiveType.String)
			{
				expression = "System.Convert.ToDecimal(" + expression.Trim() + ")";
				return true;
			}
			else if (t == PrimitiveType.Object || t == PrimitiveType.Double || t == PrimitiveType.Float)
			{
				expression = "System.Convert.ToDecimal(" + expression + ")";
				return true;
			}
		}


		return false;
	}

	/// <summary>
	/// Picks the rewrite by the expression's type from _g1101._g1147. When _g1036._g1084 holds, the
	/// expression is parenthesised inside a cast, as in "(short)(" + expression + ")".
	/// </summary>
	public static bool FixInteger(ref string expression, string typeName, PrimitiveType targetType, bool isOperand, bool skipIntegerConversion, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Int);
			return true;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}

		// Expressions accepted by _g2102._g117 get a direct cast to typeName before the _g1327
		// check, so this cast happens even when that flag is set.
		if (_g2102._g117(expression))
		{
			if (_g1036._g1084(expression))
			{
				expression = "(" + typeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + typeName + ")" + expression;
			}
			return true;
		}

		if (_g1323._g1327)
		{
			return false;
		}

		PrimitiveType c = _g1101._g1147(expression);
		// "true" becomes "-1" and "false" becomes "0". Other boolean expressions become
		// conditionals, e.g. flag with a byte target gives "(byte)(flag ? -1 : 0)"; Int and Long
		// targets skip that outer cast.
		if (c == PrimitiveType.Boolean)
		{
			if (expression == "true")
			{
				expression = "-1";
			}
			else if (expression == "false")
			{
				expression = "0";
			}
			else
			{
				if (_g1036._g1084(expression))
				{
					expression = "(" + expression + ") ? -1 : 0";
				}
				else
				{
					expression = expression + " ? -1 : 0";
				}

				if (targetType != PrimitiveType.Int && targetType != PrimitiveType.Long)
				{
					expression = "(" + typeName + ")(" + expression + ")";
				}
			}

			return true;
		}

		// True is returned even when _g1323._g1357 gives an empty name and the text is left as it
		// was.
		if (c == PrimitiveType.Object)
		{

			string conversionMethod = _g1323._g1357(targetType);
			if (conversionMethod.Length > 0)
			{
				expression = conversionMethod + "(" + expression + ")";
			}
			return true;
		}
		else if (c == PrimitiveType.String)
		{
			string conversionMethod = _g1323._g1357(targetType);
			if (conversionMethod.Length > 0)
			{
				expression = conversionMethod + "(" + expression.Trim() + ")";
			}
			return true;
		}
		else if (c == PrimitiveType.Double || c == PrimitiveType.Float || c == PrimitiveType.Decimal)
		{
			if (!isOperand)
			{
				string conversionMethod = _g1323._g1357(targetType);
				if (conversionMethod.Length > 0)
				{
					expression = conversionMethod + "(" + expression + ")";
					return true;
				}
			}

			return false;
		}
		else if (_g1101._g1128(c) || _g1101._g1129(c))
		{
			if (_g1036._g1084(expression))
			{
				expression = "(" + typeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + typeName + ")" + expression;
			}
			return true;
		}
		else if (skipIntegerConversion == false && _g1101._g1117(c))
		{
			if (targetType == PrimitiveType.None)
			{
				return false;
			}

			// When neither side is Short, Byte or SByte, a whole-expression conversion call around
			// an argument accepted by _g1101._g1111 is unwrapped. Requiring the closing bracket to
			// be the last character keeps "Convert.ToInt32(a) + b" intact.
			if (c != PrimitiveType.Short && c != PrimitiveType.Byte && c != PrimitiveType.SByte && targetType != PrimitiveType.Short && targetType != PrimitiveType.Byte && targetType != PrimitiveType.SByte)
			{
				string conversionCall = expression;
				string innerExpression = "";

				if (_g1444._g1448(conversionCall, "Asc(") || _g1444._g1448(conversionCall, "AscW(") || _g1444._g1448(conversionCall, "System.Convert.ToUInt16(") || _g1444._g1448(conversionCall, "System.Convert.ToInt32(") || _g1444._g1448(conversionCall, "System.Convert.ToUInt32(") || _g1444._g1448(conversionCall, "System.Convert.ToInt64(") || _g1444._g1448(conversionCall, "System.Convert.ToUInt64(") || _g1444._g1448(conversionCall, "Convert.ToUInt16(") || _g1444._g1448(conversionCall, "Convert.ToInt32(") || _g1444._g1448(conversionCall, "Convert.ToUInt32(") || _g1444._g1448(conversionCall, "Convert.ToInt64(") || _g1444._g1448(conversionCall, "Convert.ToUInt64("))
				{
					int openPosition = (expression.IndexOf('('));
					int closePosition = (_g229._g234(expression, openPosition, BracketType.Round));
					if (closePosition > -1 && closePosition == expression.Length - 1)
					{
						string argument = (_g229.Copyright_LorriVik_g230(expression, openPosition, closePosition)).Trim();
						if (_g1101._g1111(argument))
						{
							innerExpression = argument;
						}
					}
				}

				if (innerExpression.Length > 0)
				{
					expression = innerExpression;
					return true;
				}
			}

			PrimitiveType literalType;
			bool literalNeedsCast;
			// A literal reported by _g808._g812 is cast only outside an operand and only when its
			// out flag asks for a cast.
			if (_g808._g812(expression, out literalType, out literalNeedsCast))
			{
				if (isOperand)
				{
					return false;
				}

				if (literalNeedsCast == false)
				{
					return false;
				}
			}

			// In operands, only UnsignedLong mixed with Int, Long or Short needs a cast, e.g. an
			// Int operand for an UnsignedLong target. Elsewhere a cast is added unless
			// _g1101._g1148 accepts the pair.
			bool needsCast = false;
			if (isOperand)
			{
				if (targetType == PrimitiveType.UnsignedLong)
				{
					needsCast = c == PrimitiveType.Int || c == PrimitiveType.Long || c == PrimitiveType.Short;
				}
				else if (c == PrimitiveType.UnsignedLong)
				{
					needsCast = targetType == PrimitiveType.Int || targetType == PrimitiveType.Long || targetType == PrimitiveType.Short;
				}
			}
			else
			{
				needsCast = !_g1101._g1148(c, targetType);
			}

			if (needsCast)
			{
				if (_g1036._g1084(expression))
				{
					expression = "(" + typeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + typeName + ")" + expression;
				}
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The null-default token becomes "0" for non-nullable targets. Numeric text is cast to the
	/// enum unless it is exactly "0". Strings go through System.Convert.ToInt32 and Object values
	/// get a direct cast.
	/// </summary>
	public static bool FixEnum(ref string expression, string typeName, bool isOperand, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = "0";
			return true;
		}

		if (_g1323._g1327)
		{
			return false;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}

		PrimitiveType c;
		if (_g1101._g1124(expression))
		{
			if (expression.Trim() == "0")
			{
				return false;
			}

			if (isOperand == false || (_g808.Copyright_LorriVik_g810(expression)))
			{
				if (_g1036._g1084(expression))
				{
					expression = "(" + typeName + ")(" + expression + ")";
				}
				else if (_g1444._g1446(expression, '-'))
				{
					expression = "(" + typeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + typeName + ")" + expression;
				}

				return true;
			}
		}

		// Expressions that already contain the enum's converted name followed by a dot are left
		// alone.
		if (! expression.Contains(Copyright_LorriVik_g645.Copyright_LorriVik_g650(typeName) + "."))
		{
			c = _g1101._g1147(expression);
			if (c == PrimitiveType.String)
			{
				expression = "(" + typeName + ")System.Convert.ToInt32(" + expression + ")";
				return true;
			}
			else if (c == PrimitiveType.Object)
			{
				if (_g1036._g1084(expression))
				{
					expression = "(" + typeName + ")(" + expression + ")";
				}
				else
				{
					expression = "(" + typeName + ")" + expression;
				}

				return true;
			}
		}


		return false;
	}

	/// <summary>
	/// Never touches the null-default token. Char arrays become "new string(...)", Object values
	/// use System.Convert.ToString, and booleans gain .ToString() only when convertBoolean is set.
	/// Numeric literals that _g808 accepts are quoted, so 5 becomes "\"5\"", and _g2102._g117
	/// expressions become "((int)e).ToString()".
	/// </summary>
	public static bool FixString(ref string expression, bool convertBoolean, bool isOperand)
	{
		if (expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			return false;
		}

		PrimitiveType c;
		string exprTypeName;
		string exprGenericArguments;
		string exprArraySuffix;
		if (_g1101._g149(expression, true, out exprTypeName, out exprGenericArguments, out exprArraySuffix))
		{
			c = _g1101._g1141(exprTypeName);
		}
		else
		{
			c = PrimitiveType.None;
		}


		if (c == PrimitiveType.Char && exprArraySuffix.Length > 0)
		{
			expression = "new string(" + expression + ")";
			return true;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}

		if (c == PrimitiveType.Object)
		{
			if (_g1323._g1327)
			{
				return false;
			}

			expression = "System.Convert.ToString(" + expression + ")";
			return true;
		}
		else if (c == PrimitiveType.Boolean)
		{
			if (_g1323._g1327)
			{
				return false;
			}

			if (convertBoolean)
			{
				expression = expression + ".ToString()";
				return true;
			}

			return false;
		}
		else if (_g1101._g1132(c))
		{
			if (_g1323._g1327)
			{
				return false;
			}

			if (_g808.Copyright_LorriVik_g810(expression))
			{
				expression = "\"" + expression + "\"";
			}
			else if (_g1036._g1084(expression))
			{
				expression = "(" + expression + ").ToString()";
			}
			else
			{
				expression = expression + ".ToString()";
			}

			return true;
		}
		else if (_g2102._g117(expression))
		{
			if (_g1323._g1327)
			{
				return false;
			}

			expression = "((int)" + expression + ").ToString()";
			return true;
		}

		// Scans a '+' chain term by term and rebuilds it in sb. Char terms become strings, and any
		// term of an unhandled type stops the scan with false. Char and string terms may not mix
		// in either order, and two numeric terms in a row combined with any string term fail, so
		// both "1 + 2 + \"s\"" and "\"s\" + 1 + 2" return false.
		bool allNumbers = true;
		byte constantCount = 0;
		bool cannotBeConstructor = false;
		bool cannotBeChar = false;
		bool cannotBeString = false;
		string sb = "";

		string[] items = _g1454._g1489(expression, '+', false);

		for (int i = 0; i < items.Length; ++i)
		{
			if (i > 0)
			{
				sb = sb + " + ";
			}

			string item = items[i].Trim();
			PrimitiveType otype = _g1101._g1147(item);

			if (otype == PrimitiveType.Char)
			{
				cannotBeString = true;
				allNumbers = false;
				if (cannotBeChar == true)
				{
					return false;
				}
				string temp1Char = item;
				// Same in-place char helper that FixChar applies; its flag follows the
				// VbCrLfConversion option.
				Copyright_LorriVik_g1785._g1806(ref temp1Char, ConversionOptions.VbCrLfConversion == VbCrLfConversionKind.CrLfToNewLine);
				if (_g1454._g1468(temp1Char))
				{
					sb = sb + "\"" + temp1Char.Substring(1, temp1Char.Length - 2) + "\"";
				}
				else if (_g1036._g1084(temp1Char))
				{
					sb = sb + "(" + temp1Char + ").ToString()";
				}
				else
				{
					sb = sb + temp1Char + ".ToString()";
				}
			}
			else if (otype == PrimitiveType.String)
			{
				if (cannotBeString == true)
				{
					return false;
				}
				if (cannotBeConstructor == true)
				{
					return false;
				}
				cannotBeChar = true;
				constantCount = 0;
				allNumbers = false;
				sb = sb + item;
			}
			else if (_g1101._g1132(otype))
			{
				if (constantCount == 1)
				{
					if (cannotBeChar == true)
					{
						return false;
					}
					cannotBeConstructor = true;
				}
				else
				{
					constantCount = 1;
				}
				sb = sb + item;
			}
			else
			{
				return false;
			}
		}

		// A chain of numeric terms alone is converted whole: one term gets .ToString(), several
		// are passed together to System.Convert.ToString.
		if (allNumbers == true)
		{
			if (_g1323._g1327)
			{
				return false;
			}


			if (items.Length == 1)
			{
				if (_g808.Copyright_LorriVik_g810(expression))
				{
					expression = expression + ".ToString()";
				}
				else if (_g1036._g1084(expression))
				{
					expression = "(" + expression + ").ToString()";
				}
				else
				{
					expression = expression + ".ToString()";
				}
			}
			else
			{
				expression = "System.Convert.ToString(" + expression + ")";
			}

			return true;
		}

		// Success is reported only when the rebuilt text differs, so "a + b" of two strings
		// returns false.
		if (expression != sb)
		{
			expression = sb;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Text accepted by the one-argument _g808._g812 returns false before the suffix rule. Other
	/// text accepted by _g808._g809 gets an F, e.g. "2.5" gives "2.5F". Double and Decimal values
	/// are cast to float even when _g1323._g1327 is set, as that flag is tested later.
	/// </summary>
	private static bool FixFloat(ref string expression, bool isNullable)
	{
		string trimmed = expression.Trim();

		if (!isNullable && trimmed == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Float);
			return true;
		}

		if (_g808._g812(trimmed))
		{
			return false;
		}

		if (_g808._g809(trimmed))
		{
			expression = trimmed + "F";
			return true;
		}
		else
		{
			if (Options.ConversionOptions.SuppressCasting)
			{
				return false;
			}


			PrimitiveType t = _g1101._g1147(trimmed);
			if (t == PrimitiveType.Double || t == PrimitiveType.Decimal)
			{
				if (_g1036._g1084(expression))
				{
					expression = "(float)(" + expression + ")";
				}
				else
				{
					expression = "(float)" + expression;
				}
				return true;
			}
			else
			{
				if (_g1323._g1327)
				{
					return false;
				}

				if (t == PrimitiveType.Object)
				{

					expression = "System.Convert.ToSingle(" + trimmed + ")";
					return true;
				}
				else if (t == PrimitiveType.String)
				{

					expression = "System.Convert.ToSingle(" + trimmed + ")";
					return true;
				}
			}
		}


		return false;
	}

	/// <summary>
	/// Decimal values are converted before the _g1327 check, so that conversion happens even when
	/// the flag is set. Object and string values are converted only when it is clear.
	/// </summary>
	private static bool FixDouble(ref string expression, bool isNullable)
	{
		string trimmed = expression.Trim();

		if (!isNullable && trimmed == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Double);
			return true;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}


		PrimitiveType t = _g1101._g1147(trimmed);
		if (t == PrimitiveType.Decimal)
		{
			expression = "System.Convert.ToDouble(" + trimmed + ")";
			return true;
		}
		else
		{
			if (_g1323._g1327)
			{
				return false;
			}

			if (t == PrimitiveType.Object)
			{

				expression = "System.Convert.ToDouble(" + trimmed + ")";
				return true;
			}
			else if (t == PrimitiveType.String)
			{

				expression = "System.Convert.ToDouble(" + trimmed + ")";
				return true;
			}
		}


		return false;
	}

	/// <summary>
	/// Text accepted by _g1454._g1469 without a trailing c or C gets one. An empty string literal
	/// or vbNullChar becomes the "\\0" char literal, and another _g1101._g1112 expression takes its
	/// first element with [0]. The last step counts as a fix only if the in-place helper changed
	/// the text.
	/// </summary>
	public static bool FixChar(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Char);
			return true;
		}

		if (_g1454._g1469(expression) && _g1444._g1447(expression.TrimEnd(), 'c') == false && _g1444._g1447(expression.TrimEnd(), 'C') == false)
		{
			expression = expression + "c";
			return true;
		}
		else
		{
			if (expression == "\"\"" || expression == "vbNullChar" || expression == "Microsoft.VisualBasic.Constants.vbNullChar")
			{
				expression = "\"\\0\"c";
				return true;
			}
			else if (_g1101._g1112(expression) && _g1454._g1469(expression) == false)
			{
				expression = expression + "[0]";
				return true;
			}
		}


		string temp1Char = expression;
		Copyright_LorriVik_g1785._g1806(ref expression, ConversionOptions.VbCrLfConversion == VbCrLfConversionKind.CrLfToNewLine);
		if (expression != temp1Char)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The literal "0" becomes false and another literal accepted by _g808._g812 becomes true.
	/// Every failing path restores temp1Str, so parentheses removed on the way never leak to the
	/// caller.
	/// </summary>
	public static bool FixBoolean(ref string expression)
	{
		if (_g1323._g1327)
		{
			return false;
		}

		if (expression.Trim() == "0")
		{
			expression = "false";
			return true;
		}
		else if (_g808._g812(expression))
		{
			expression = "true";
			return true;
		}

		string temp1Str = expression;
		string exprTypeName;
		string exprGenericArguments;
		string exprArraySuffix;
		if (_g1101._g149(expression, true, out exprTypeName, out exprGenericArguments, out exprArraySuffix) && exprArraySuffix.Length == 0)
		{
			PrimitiveType innerType = _g1101._g1141(exprTypeName);
			if (innerType == PrimitiveType.Boolean)
			{
				bool hasParentheses;
				if (_g1036._g1082(expression))
				{
					expression = expression.Substring(1, expression.Length - 2);
					hasParentheses = true;
				}
				else
				{
					hasParentheses = false;
				}

				bool boolIt2 = false;

				string op;
				int operatorPosition;
				// Splits at one && or || and fixes both sides recursively, so "x && 0" becomes "x
				// && false"; the right side's own recursion handles further operators.
				if ((operatorPosition = _g1444._g1452(expression, 0, LogicalOperators, out op)) > 0 && _g229.Copyright_LorriVik_g240(expression, operatorPosition) == 0)
				{
					string part1 = expression.Substring(0, operatorPosition).TrimEnd();
					if (FixBoolean(ref part1))
					{
						boolIt2 = true;
					}
					// Skipping two characters works because every entry of LogicalOperators is two
					// characters long.
					string part2 = expression.Substring(operatorPosition + 2).TrimStart();
					if (FixBoolean(ref part2))
					{
						boolIt2 = true;
					}

					if (boolIt2)
					{
						expression = part1 + " " + op + " " + part2;
					}
				}

				if (boolIt2)
				{
					if (hasParentheses)
					{
						expression = "(" + expression + ")";
					}
					return true;
				}
				else if (_g1444._g1446(expression.TrimStart(), '!'))
				{
					// A negated operand is fixed recursively and a resulting "!= 0" is folded:
					// "!n" with numeric n gives operand "n != 0", which becomes "n == 0".
					int bangPosition = expression.IndexOf('!');
					string operand = expression.Substring(bangPosition + 1).TrimStart();
					if (FixBoolean(ref operand))
					{
						if (_g1444._g1449(operand, "!= 0"))
						{
							int lastBangPosition = operand.LastIndexOf('!');
							expression = operand.Substring(0, lastBangPosition) + "== 0";
						}
						else
						{
							expression = "!" + operand;
						}

						if (hasParentheses)
						{
							expression = "(" + expression + ")";
						}
						return true;
					}
				}
			}
			else if (_g1101._g1132(innerType))
			{
				if (_g1036._g1084(expression))
				{
					expression = "(" + expression + ") != 0";
				}
				else
				{
					expression = expression + " != 0";
				}
				return true;
			}
			else if (innerType == PrimitiveType.None)
			{
				if (exprGenericArguments.Length > 0)
				{
					if (_g1101._g1123(exprTypeName, exprGenericArguments))
					{
						if (_g1036._g1084(expression))
						{
							expression = "(" + expression + ") != 0";
						}
						else
						{
							expression = expression + " != 0";
						}
						return true;
					}
					else
					{
						expression = temp1Str;
						return false;
					}
				}
				else if (_g2102._g139(exprTypeName))
				{
					if (_g1036._g1084(expression))
					{
						expression = "(int)(" + expression + ") != 0";
					}
					else
					{
						expression = "(int)" + expression + " != 0";
					}
					return true;
				}
			}
		}

		expression = temp1Str;
		return false;
	}

	/// <summary>
	/// Only string or Object expressions are converted, through System.Convert.ToDateTime; a
	/// non-nullable target turns the null-default token into the date default.
	/// </summary>
	private static bool FixDate(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.Date);
			return true;
		}


		if (_g1323._g1327)
		{
			return false;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}


		PrimitiveType t = _g1101._g1147(expression.Trim());
		if (t == PrimitiveType.String || t == PrimitiveType.Object)
		{
			expression = "System.Convert.ToDateTime(" + expression + ")";
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only expressions accepted by _g1101._g1114 get the cast, after both switches are checked.
	/// </summary>
	public static bool FixIntPtr(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.IntPtr);
			return true;
		}


		if (_g1323._g1327)
		{
			return false;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}


		if (_g1101._g1114(expression))
		{
			expression = "(System.IntPtr)" + expression;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same rule as FixIntPtr with the unsigned cast.
	/// </summary>
	public static bool FixUIntPtr(ref string expression, bool isNullable)
	{
		if (!isNullable && expression.Trim() == _g2229.Copyright_LorriVik_g2415)
		{
			expression = GetDefaultValue(PrimitiveType.UIntPtr);
			return true;
		}


		if (_g1323._g1327)
		{
			return false;
		}

		if (Options.ConversionOptions.SuppressCasting)
		{
			return false;
		}


		if (_g1101._g1114(expression))
		{
			expression = "(System.UIntPtr)" + expression;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Leading '!' and spaces are ignored only for the type lookup. A nullable Boolean gives
	/// "!flag" becoming "flag == false" and "flag" becoming "flag == true".
	/// </summary>
	public static bool FixNullableBooleanComparison(ref string expression)
	{
		string tempStr = expression;

		string exprTypeName;
		string exprGenericArguments;
		string exprArraySuffix;
		if (_g1101._g149(tempStr.TrimStart('!', ' '), true, out exprTypeName, out exprGenericArguments, out exprArraySuffix) && exprGenericArguments.Length > 0 && exprArraySuffix.Length == 0 && _g1101._g1119(exprTypeName) && _g1101._g1141(_g596._g613(exprGenericArguments)) == PrimitiveType.Boolean)
		{
			if (_g1444._g1446(expression.TrimStart(' '), '!'))
			{
				expression = expression.TrimStart('!', ' ') + " == false";
			}
			else
			{
				expression = expression + " == true";
			}
			return true;
		}

		return false;
	}

	/// <summary>
	/// FixBoolean skips two characters past a match, so every entry here must be two characters
	/// long.
	/// </summary>
	private static List<string> LogicalOperators = new List<string>() { "&&", "||" };

}
