/*
 * Rewrites VB conversion and cast expressions in a code string into C# forms. Each method takes
 * the text by ref and searches it again after every edit, so positions are recomputed from the
 * updated string. The Mod pass parenthesizes operands before swapping in %, and the
 * conversion-function pass picks a cast, ternary or conversion call from the argument's parsed
 * type. For string conversions that pass writes the m0 field's text, which only _g1741 later
 * resolves into a final form, so _g1741 matters only after it. Every loop returns at once when
 * App._g21 is set, leaving the text partly converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class VBSyntaxConverter
{

	/// <summary>
	/// Turns each " Mod " into " % ". Before each swap, operands taken at MultiplicativeOrHigher
	/// precedence are wrapped in parentheses when _g1036._g1084 holds for them.
	/// </summary>
	public static void _g1739(ref string code)
	{
		int modIndex = -1;
		// Each search starts one past the previous hit. A hit at 10 resumes at 11.
		while ((modIndex = _g1454._g1491(code, " Mod ", modIndex + 1, false, false)) > -1)
		{
			if (App._g21)
				return;
			// The start position is the trailing space of " Mod ". With modIndex 10 this is 10 + 5
			// - 1 = 14.
			string rightOperand = _g1036._g1077(code, modIndex + " Mod ".Length - 1, OperatorPrecedence.MultiplicativeOrHigher);
			int rightIndex;
			if (rightOperand.Length > 0 && _g1036._g1084(rightOperand))
			{
				// The right operand is wrapped first because it lies after the operator. Inserting
				// characters there leaves modIndex and the left operand's position unchanged.
				rightIndex = _g1444._g1451(code, rightOperand, modIndex);
				_g1454._g1484(ref code, rightIndex, rightOperand.Length, "(" + rightOperand + ")");
			}

			string leftOperand = _g1036._g1076(code, modIndex, OperatorPrecedence.MultiplicativeOrHigher);
			if (leftOperand.Length > 0 && _g1036._g1084(leftOperand))
			{
				// Wrapping the left operand adds one character before the operator, so modIndex is
				// stale. It is found again by searching from inside the wrapped span, which still
				// lies before " Mod ".
				int leftIndex = _g1444._g1453(code, leftOperand, modIndex);
				_g1454._g1484(ref code, leftIndex, leftOperand.Length, "(" + leftOperand + ")");
				modIndex = _g1454._g1491(code, " Mod ", leftIndex + leftOperand.Length, false, false);
			}

			// The five characters of " Mod " become the three of " % ", so text after this point
			// shifts left by two.
			_g1454._g1484(ref code, modIndex, " Mod ".Length, " % ");

			_g1454._g1493(ref code);
		}

	}

	/// <summary>
	/// Maps the VB conversion functions in _m11 to C# text. Rules are tried in order, and the first
	/// that writes a replacement continues to the next hit: Nothing-like argument, CBool literals,
	/// the argument type's own conversion set, numeric casts, Boolean ternaries, CStr forms, and
	/// finally a name-only replacement.
	/// </summary>
	public static void Copyright_LorriVik_g1740(ref string code)
	{
		// Text without '(' or without any letter C is left unchanged.
		if (code.IndexOf('(') == -1)
			return;
		if (code.IndexOf('C') == -1 && code.IndexOf('c') == -1)
			return;

		foreach (string function in _m11)
		{
			int index = -1;
			while ((index = _g1454._g1491(code, function + "(", index + 1, false, false)) > -1)
			{
				if (App._g21)
					return;
				// A member of that name (the helper class's VBCasting.CInt written here) is no conversion function.
				if (index > 0 && code[index - 1] == '.')
					continue;
				// The span passed for whole-call replacements is 1 + closeParen - index. For
				// "CInt(x)" at index 4, '(' is at 8, ')' at 10, and the length is 7, the whole
				// call.
				int openParen = code.IndexOf('(', index);
				int closeParen = _g229._g234(code, openParen, BracketType.Round);
				// An unmatched parenthesis ends the whole method, so the remaining names in _m11
				// are not processed.
				if (closeParen == -1)
					return;
				string argument = _g229.Copyright_LorriVik_g230(code, openParen, closeParen).Trim();
				// An empty argument list leaves the call as written.
				if (argument.Length != 0)
				{
					// When the argument equals the _g2229 field, the call is replaced by what
					// _g318._g321 builds from the C# name of the function's target type, with
					// empty type arguments.
					if (argument == _g2229.Copyright_LorriVik_g2415)
					{
						string typeName = _g1936._g1964(function);
						if (typeName.Length > 0)
						{
							string csTypeName = _g2102.Copyright_LorriVik_g2105(typeName);
							_g1454._g1484(ref code, index, 1 + closeParen - index, _g318._g321(csTypeName, "", true));
							continue;
						}
					}

					// Only the literals 0 and 1, bare or quoted, fold to false and true. Any other
					// CBool argument goes on to the later rules.
					if (function == "CBool")
					{
						if (argument == "0" || argument == "\"0\"")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "false");
							continue;
						}
						if (argument == "1" || argument == "\"1\"")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "true");
							continue;
						}
					}

					string argTypeName, argTypeArgs, argTypeRest;
					PrimitiveType argType;
					// _g149 splits the argument's type into a name, type arguments and a
					// remainder. If it fails, argType is None, and that routes the argument into
					// the conversion-set lookup below.
					if (_g1101._g149(argument, true, out argTypeName, out argTypeArgs, out argTypeRest))
					{
						argType = _g1101._g1141(argTypeName);
					}

					else
					{
						argType = PrimitiveType.None;
					}

					// The type is not a built-in one. The rule asks the type's known conversion
					// set (DeclarationLookup) whether it converts to the target directly.
					if (argType == PrimitiveType.None)
					{
						PrimitiveType targetType;
						// A function with no primitive target skips the lookup.
						targetType = _g1936.Copyright_LorriVik_g1965(function);
						if (targetType != PrimitiveType.None)
						{
							_g2448 conversions;
							conversions = DeclarationLookup._g119(argTypeName, _g596._g606(argTypeArgs));
							// A null set or an empty one falls through to the general rules.
							if (conversions != null && conversions._g2451 > 0)
							{
								// If the argument's type converts straight to the target, a plain
								// C# cast is written. The argument is parenthesized when
								// _g1036._g1084 holds for it.
								if (conversions.Copyright_LorriVik_g2450(targetType))
								{
									string targetName, csTargetName;
									targetName = _g1936._g1964(function);
									csTargetName = _g2102.Copyright_LorriVik_g2105(targetName);
									if (_g1036._g1084(argument))
									{
										_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csTargetName + ")(" + argument + ")");
										continue;
									}
									else
									{
										_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csTargetName + ")" + argument);
										continue;
									}
								}
								else if (conversions._g2451 == 1)
								{
									// Reached only when the type has exactly one conversion and it
									// is not to the target. The value is cast to that one type and
									// then passed to System.Convert. For a type whose only
									// conversion is to Long, CStr(v) becomes
									// System.Convert.ToString((T)v), where T is the name
									// TypeInference gives Long.
									if (targetType == PrimitiveType.String)
									{
										string intermediateType;
										if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Boolean))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Boolean);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Int))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Int);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Long))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Long);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Short))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Short);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Byte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Byte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.SByte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.SByte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Double))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Double);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Float))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Float);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Decimal))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Decimal);
										else
											intermediateType = "";

										// If no listed type matched, nothing is written here and
										// the general rules below run.
										if (intermediateType.Length > 0)
										{
											if (_g1036._g1084(argument))
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToString((" + intermediateType + ")(" + argument + "))");
												continue;
											}
											else
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToString((" + intermediateType + ")" + argument + ")");
												continue;
											}
										}
									}
									else if (targetType == PrimitiveType.Int)
									{
										// For an Int target, String is tried first, then Boolean,
										// then the numeric types. Int itself is not listed, since
										// a direct Int conversion was already handled above.
										string intermediateType;
										if (conversions.Copyright_LorriVik_g2450(PrimitiveType.String))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.String);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Boolean))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Boolean);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Long))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Long);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Short))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Short);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Byte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Byte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.SByte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.SByte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Double))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Double);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Float))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Float);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Decimal))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Decimal);
										else
											intermediateType = "";

										if (intermediateType.Length > 0)
										{
											if (_g1036._g1084(argument))
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToInt32((" + intermediateType + ")(" + argument + "))");
												continue;
											}
											else
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToInt32((" + intermediateType + ")" + argument + ")");
												continue;
											}
										}
									}
									else if (targetType == PrimitiveType.Boolean)
									{
										// For a Boolean target, String comes first. Boolean is
										// absent, since the direct case was handled above.
										string intermediateType;
										if (conversions.Copyright_LorriVik_g2450(PrimitiveType.String))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.String);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Int))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Int);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Long))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Long);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Short))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Short);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Byte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Byte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.SByte))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.SByte);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Double))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Double);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Float))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Float);
										else if (conversions.Copyright_LorriVik_g2450(PrimitiveType.Decimal))
											intermediateType = TypeInference.TypeKindName(PrimitiveType.Decimal);
										else
											intermediateType = "";

										if (intermediateType.Length > 0)
										{
											if (_g1036._g1084(argument))
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToBoolean((" + intermediateType + ")(" + argument + "))");
												continue;
											}
											else
											{
												_g1454._g1484(ref code, index, 1 + closeParen - index, "System.Convert.ToBoolean((" + intermediateType + ")" + argument + ")");
												continue;
											}
										}
									}
								}
							}
						}
					}
					// Numeric functions whose argument type allows it become C# casts instead of
					// calls.
					switch (function)
					{
						case "CSByte":
						case "CByte":
						case "CShort":
						case "CUShort":
						case "CInt":
						case "CUInt":
						case "CLng":
						case "CULng":
						case "CDec":
						case "CDbl":
						case "CSng":
							{

								// Types with type arguments or trailing parts are not cast here.
								if (argTypeArgs.Length != 0 || argTypeRest.Length != 0)
									break;
								// When _g1117 holds for the argument type, the call becomes a cast
								// to the function's C# target type.
								if (_g1101._g1117(argType))
								{
									string castTypeName, csCastTypeName;
									castTypeName = _g1936._g1964(function);
									csCastTypeName = _g2102.Copyright_LorriVik_g2105(castTypeName);
									if (_g1036._g1084(argument))
									{
										_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csCastTypeName + ")(" + argument + ")");
										continue;
									}
									else
									{
										_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csCastTypeName + ")" + argument);
										continue;
									}
								}
								else if (argType == PrimitiveType.Double || argType == PrimitiveType.Float || argType == PrimitiveType.Decimal)
								{
									// A floating-point argument is cast only by the floating-point
									// functions. Integer functions keep their argument list and
									// only have their name replaced by _g1323._g1359.
									if (function == "CDbl" || function == "CSng" || function == "CDec")
									{
										string castTypeName, csCastTypeName;
										castTypeName = _g1936._g1964(function);
										csCastTypeName = _g2102.Copyright_LorriVik_g2105(castTypeName);
										if (_g1036._g1084(argument))
										{
											_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csCastTypeName + ")(" + argument + ")");
											continue;
										}
										else
										{
											_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + csCastTypeName + ")" + argument);
											continue;
										}
									}
									else
									{
										_g1454._g1484(ref code, index, function.Length, _g1323._g1359(function));
										continue;
									}
								}
								// The break leads on to the Boolean rules below.
								break;
							}
					}

					// VB converts True to -1 and False to 0. Signed and floating targets therefore
					// get -1, and unsigned targets get their type's maximum, which is the all-ones
					// pattern of -1. A conversion note records which case was taken.
					if (argTypeArgs.Length == 0 && argTypeRest.Length == 0 && argType == PrimitiveType.Boolean)
					{
						if (function == "CShort" || function == "CInt" || function == "CLng" || function == "CDec" || function == "CSByte" || function == "CDbl" || function == "CSng")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " ? -1 : 0)");
							_g716._g732(ConversionNote.CastOfBooleanToSignedIntegerOrFloatingPoint);
							continue;
						}
						else if (function == "CUShort")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " ? ushort.MaxValue : 0)");
							_g716._g732(ConversionNote.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (function == "CUInt")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " ? uint.MaxValue : 0)");
							_g716._g732(ConversionNote.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (function == "CULng")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " ? ulong.MaxValue : 0)");
							_g716._g732(ConversionNote.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (function == "CByte")
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " ? byte.MaxValue : 0)");
							_g716._g732(ConversionNote.CastOfBooleanToUnsignedInteger);
							continue;
						}
					}
					// CStr of a bare type either calls ToString when _g1132 holds for the type,
					// or, for Object, writes a ternary. The ternary keeps the _g2229 field's value
					// when the argument equals it and otherwise calls _g1359's replacement.
					if (function == "CStr" && argTypeArgs.Length == 0 && argTypeRest.Length == 0)
					{
						if (_g1101._g1132(argType))
						{
							if (_g1036._g1084(argument))
							{
								_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + ").ToString()");
								continue;
							}
							else
							{
								_g1454._g1484(ref code, index, 1 + closeParen - index, argument + ".ToString()");
								continue;
							}
						}
						else if (argType == PrimitiveType.Object)
						{
							_g1454._g1484(ref code, index, 1 + closeParen - index, "(" + argument + " == " + _g2229.Copyright_LorriVik_g2415 + " ? " + _g2229.Copyright_LorriVik_g2415 + " : " + _g1323._g1359(function) + "(" + argument + "))");
							continue;
						}
					}
					// An empty replacement means no strict helper was chosen and the default
					// mapping below decides.
					string replacement = "";
					switch (function)
					{
						case "CDbl":
						case "CSng":
						case "CByte":
						case "CSByte":
						case "CInt":
						case "CLng":
						case "CShort":
						case "CUInt":
						case "CULng":
						case "CUShort":
							if (Options.ConversionOptions.ConvertVbNumericCastsStrictly)
							{
								// Strict mode writes the helper class name, a dot and the same
								// function name. The '.' check above makes later hits inside this
								// text be skipped.
								replacement = HelperClasses.VBCastingClassName + "." + function;
							}
							else
							{
								// In non-strict mode, an argument of this literal shape, whose
								// inner text _g808 accepts, is rebuilt as a quoted string with the
								// minus sign first and passed to _g1358's replacement.
								if (argument.Length > 1 && _g1454._g1471(argument) && _g1444._g1449(argument, "-\""))
								{
									string number = argument.Substring(1, argument.Length - 3);
									if (_g808.Copyright_LorriVik_g810(number))
									{
										argument = "\"-" + number + "\"";
										_g1454._g1484(ref code, index, 1 + closeParen - index, _g1323._g1358(function) + "(" + argument + ")");
										continue;
									}
								}
							}
							break;
					}
					if (replacement.Length == 0)
					{
						// CStr always takes _g1359's mapping. Other functions take _g1358's when
						// _g1112 holds for the argument.
						if (function != "CStr" && _g1101._g1112(argument))
							replacement = _g1323._g1358(function);
						else
							replacement = _g1323._g1359(function);
					}

					if (replacement.Length != 0)
					{
						if (function == "CChar")
						{
							// For CChar, when _g1469 holds, the whole call is replaced by the
							// argument itself. A c suffix is appended unless _g1467 finds one
							// already.
							if (_g1454._g1469(argument))
							{
								if (_g1454._g1467(argument, "c", false, false))
								{
									_g1454._g1484(ref code, index, 1 + closeParen - index, argument);
								}
								else
								{
									_g1454._g1484(ref code, index, 1 + closeParen - index, argument + "c");
								}
							}
							else
							{
								_g1454._g1484(ref code, index, function.Length, replacement);
							}
						}
						else if (replacement == "Convert.ToString" || replacement == "System.Convert.ToString")
						{
							// A string conversion gets the m0 field's text in place of its name,
							// which _g1741 resolves later.
							_g1454._g1484(ref code, index, function.Length, Copyright_LorriVik_m0);
						}
						else
						{
							// Only the function name is replaced, so the original argument list
							// stays in place.
							_g1454._g1484(ref code, index, function.Length, replacement);
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites System.Convert calls for each method in _m12 that _g1323 maps to a non-empty
	/// replacement. Unmapped methods and unmatched parentheses are left as written.
	/// </summary>
	private static void _m13(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;

		foreach (string method in _m12)
		{
			string qualifiedName = "System.Convert." + method;
			int index = -1;
			while ((index = _g1454._g1491(code, qualifiedName + "(", index + 1, false, false)) > -1)
			{
				if (App._g21)
					return;
				string replacement = _g1323.Copyright_LorriVik_g1360(method);
				if (replacement.Length > 0)
				{
					int openParen = index + qualifiedName.Length;
					int closeParen = _g229._g234(code, openParen, BracketType.Round);
					if (closeParen > -1)
					{
						string argument = _g229.Copyright_LorriVik_g230(code, openParen, closeParen).Trim();
						// The closing parenthesis is removed before the name is replaced. It lies
						// after index, so removing it first does not move index. The reverse order
						// would leave closeParen stale.
						if (Copyright_LorriVik_g645._g649(argument))
						{
							code = code.Remove(closeParen, 1);
							_g1454._g1484(ref code, index, qualifiedName.Length + 1, replacement);
						}
						else if (_g808._g812(argument))
						{
							// When _g808._g812 holds, the call is dropped and only its bare
							// argument remains.
							code = code.Remove(closeParen, 1);
							code = code.Remove(index, qualifiedName.Length + 1);
						}
						else
						{
							// The replaced length includes the '(' itself, which is written back
							// after the new name.
							_g1454._g1484(ref code, index, qualifiedName.Length + 1, replacement + "(");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Resolves the m0 text left by the conversion-function pass. It then rewrites the _m14 calls
	/// whose argument's type parses to Char with a non-empty remainder into constructor calls.
	/// </summary>
	public static void _g1741(ref string code)
	{
		if (code.IndexOf('(') == -1 || code.IndexOf('.') == -1)
			return;
		int index = -1;
		while ((index = _g1454._g1491(code, Copyright_LorriVik_m0 + "(", index + 1, false, true)) > -1)
		{
			if (App._g21)
				return;
			int openParen = code.IndexOf('(', index);
			int closeParen = _g229._g234(code, openParen, BracketType.Round);
			if (closeParen > -1)
			{
				string argument = _g229.Copyright_LorriVik_g230(code, openParen, closeParen).Trim();
				// When _g2102._g117 holds for the argument, the whole call becomes an int cast
				// followed by ToString. Otherwise only the m0 name is swapped for
				// System.Convert.ToString.
				if (_g2102._g117(argument))
				{
					_g1454._g1484(ref code, index, 1 + closeParen - index, "((int)" + argument + ").ToString()");
				}
				else
				{
					_g1454._g1484(ref code, index, Copyright_LorriVik_m0.Length, "System.Convert.ToString");
				}
			}
		}

		foreach (string name in _m14)
		{
			int nameIndex = -1;
			while ((nameIndex = _g1454._g1491(code, name + "(", nameIndex + 1, false, true)) > -1)
			{
				if (App._g21)
					return;
				int argsOpenParen = code.IndexOf('(', nameIndex);
				int argsCloseParen = _g229._g234(code, argsOpenParen, BracketType.Round);
				if (argsCloseParen > -1)
				{
					string arguments = _g229.Copyright_LorriVik_g230(code, argsOpenParen, argsCloseParen).Trim();
					string typeName;
					string typeArgs;
					string typeRest;
					// All three conditions must hold: the parse succeeds, the type name maps to
					// Char, and there is remaining text after the type.
					if (_g1101._g149(arguments, true, out typeName, out typeArgs, out typeRest) && _g1101._g1141(typeName) == PrimitiveType.Char && typeRest.Length > 0)
					{
						// Only the keyword's casing depends on App._g42. The argument list after
						// the name is kept.
						if (App._g42 == SourceLanguage.CSharpCode)
						{
							_g1454._g1484(ref code, nameIndex, name.Length, "new string");
						}

						else
						{
							_g1454._g1484(ref code, nameIndex, name.Length, "new String");
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites each CType call that has exactly two comma-separated parts. Calls with any other
	/// number of parts stay as written.
	/// </summary>
	public static void _g1742(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		int index = -1;
		while ((index = _g1454._g1491(code, "CType(", index + 1, false, false)) > -1)
		{
			if (App._g21)
				return;

			int openParen = index + "CType".Length;
			int closeParen = _g229._g234(code, openParen, BracketType.Round);
			string arguments = _g229.Copyright_LorriVik_g230(code, openParen, closeParen);
			if (arguments.Trim().Length != 0)
			{
				string[] parts = _g1454._g1489(arguments, ',', false);
				if (parts.Length == 2)
				{
					string expression = parts[0].Trim();
					string targetType = parts[1].Trim();

					var typeInfo = new Copyright_LorriVik_g590(targetType, "");
					// A target that the type info marks at either position only adds a conversion
					// note. The rewrite still goes ahead.
					if (typeInfo.Copyright_LorriVik_g360 > -1 || typeInfo._g591 > -1)
						_g716._g732(ConversionNote.CTypeTargetIsGenericTypeParameter);

					if (expression == _g2229.Copyright_LorriVik_g2415)
					{
						string baseName, typeArgs;
						// The target is split at "(Of ". For "List(Of Integer)" this gives the
						// base name "List" and the type arguments "(Of Integer)".
						int ofIndex = _g1454.Copyright_LorriVik_g1490(targetType, "(Of ", 0, false, true);
						if (ofIndex > -1)
						{
							typeArgs = targetType.Substring(ofIndex);
							baseName = targetType.Substring(0, ofIndex).TrimEnd();
						}
						else
						{
							typeArgs = "";
							baseName = targetType;
						}
						_g1454._g1484(ref code, index, 1 + closeParen - index, _g318._g321(baseName, typeArgs, false));
					}
					else
					{
						string conversion = _g1323._g1357(targetType);
						if (conversion.Length > 0)
						{
							// The argument list is cut down to the expression before the name is
							// replaced. It lies after index, so doing it second would leave
							// openParen and closeParen stale.
							_g1454._g1484(ref code, openParen + 1, closeParen - openParen - 1, expression);
							_g1454._g1484(ref code, index, "CType".Length, conversion);
						}
						else
						{
							// At least two characters must follow the closing parenthesis, so
							// there is a '.' and something after it.
							if (closeParen + 2 < code.Length)
							{
								if (code[closeParen + 1] == '.')
								{
									if (_g1101._g1141(targetType) == PrimitiveType.Object)
									{
										string member = Copyright_LorriVik_g645._g654(code.Substring(closeParen + 2));
										if (member.Length > 0)
										{
											// Casting to Object and then using a member outside
											// _g372._g404 is written as a dynamic cast instead, so
											// the member access is not bound against object.
											if (!_g372._g404.Contains(member))
											{
												_m17(ref code, "dynamic", expression, index, closeParen);
												continue;
											}
										}
									}
								}
							}
							// Every remaining case goes to _m17 with the written target type.
							_m17(ref code, targetType, expression, index, closeParen);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sends each two-part DirectCast straight to _m17. Unlike CType, there is no conversion lookup
	/// and no special handling of members.
	/// </summary>
	public static void _g1743(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		int index = -1;
		while ((index = _g1454._g1491(code, "DirectCast(", index + 1, false, false)) > -1)
		{
			if (App._g21)
				return;

			int openParen = index + "DirectCast".Length;
			int closeParen = _g229._g234(code, openParen, BracketType.Round);
			string arguments = _g229.Copyright_LorriVik_g230(code, openParen, closeParen);
			if (arguments.Trim().Length != 0)
			{
				string[] parts = _g1454._g1489(arguments, ',', false);
				if (parts.Length == 2)
				{
					string expression = parts[0].Trim();
					string targetType = parts[1].Trim();
					_m17(ref code, targetType, expression, index, closeParen);
				}
			}
		}
	}

}
