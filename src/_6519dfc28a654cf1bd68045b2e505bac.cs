static partial class Language {
/// <summary>
/// Leading whitespace is ignored. A marker counts only when a space follows it, so a marker
/// standing alone is left to IsLoneCommentPunctuation.
/// </summary>
public static bool IsComment(string Text) {
string Trimmed = Text.TrimStart();
return Trimmed.StartsWith(Syntax.OneLineCommentOp + " ") || Trimmed.StartsWith(Syntax.MultiLineCommentStart + " ") || Trimmed.StartsWith(Syntax.MultiLineCommentEnd + " ") || Trimmed.StartsWith(Syntax.XMLCommentOp + " ");
}
/// <summary>
/// Exact matches only: no trimming is done, so surrounding spaces make the result false.
/// </summary>
public static bool IsLoneCommentPunctuation(string Text) {
return Text == Syntax.MultiLineCommentEnd || Text == Syntax.MultiLineCommentStart || Text == Syntax.XMLCommentOp || Text == Syntax.OneLineCommentOp || Text == Syntax.MultiLineCommentStart + " " + Syntax.OneLineCommentOp || Text == Syntax.OneLineCommentOp + " " + Syntax.XMLCommentOp || Text == Syntax.XMLCommentOp + " " + Syntax.OneLineCommentOp;
}
/// <summary>
/// Numeric types are answered before the switch. Types with no case fall through to Syntax.Null.
/// </summary>
public static string DefaultValueForDataType(DataType Type) {
if (Types.IsNumeric(Type)) {
return "0";
}
switch (Type) {
case DataType.String:
return Syntax.Null;
case DataType.Double:
return "0";
case DataType.Float:
return "0";
case DataType.Boolean:
return "false";
case DataType.Object:
return Syntax.Null;
case DataType.Char:
return "'\\0'";
case DataType.Decimal:
return "0";
case DataType.Date:
return "default(System.DateTime)";
case DataType.IntPtr:
return "System.IntPtr.Zero";
case DataType.UIntPtr:
return "System.UIntPtr.Zero";
default:
return Syntax.Null;}
}
/// <summary>
/// Maps a type name to default-value text. The checks run in order: numeric; a known keyword or its
/// System-qualified name; an early Syntax.Null for unknown names when UseNullForUnknownTypes is
/// set; then indexed collection, enum, array, and finally Syntax.Null.
/// </summary>
public static string DefaultValueForDataType(string Type, string ArgListForArrays, bool UseNullForUnknownTypes) {
if (Types.IsNumeric(Type)) {
return "0";
}
switch (Type) {
case "string":
case "System.String":
return DefaultValueForDataType(DataType.String);
case "bool":
case "System.Boolean":
return DefaultValueForDataType(DataType.Boolean);
case "double":
case "System.Double":
return DefaultValueForDataType(DataType.Double);
case "object":
case "System.Object":
return DefaultValueForDataType(DataType.Object);
case "decimal":
case "System.Decimal":
return DefaultValueForDataType(DataType.Decimal);
case "float":
case "System.Single":
return DefaultValueForDataType(DataType.Float);
case "char":
case "System.Char":
return DefaultValueForDataType(DataType.Char);
case "DateTime":
case "System.DateTime":
return DefaultValueForDataType(DataType.Date);
case "IntPtr":
case "System.IntPtr":
return DefaultValueForDataType(DataType.IntPtr);
case "UIntPtr":
case "System.UIntPtr":
return DefaultValueForDataType(DataType.UIntPtr);
default: if (UseNullForUnknownTypes) {
return Syntax.Null;
}
break;}
// The type name "Nullable" is excluded, so it never gets a "new Nullable...()" constructor call
// here.
if (Conversions.IsIndexedCollection(Type) && Type != "Nullable") {
return "new " + Type + ArgListForArrays + "()";
}
if (Enums.IsEnum(Type)) {
// Enums get the literal 0 rather than a named member.
return "0";
}
Arr Info = new Arr(Type, ArgListForArrays);
// A value of -1 in both Dimensions and Brackets means Arr found no array syntax in the type.
if (Info.Dimensions > -1 || Info.Brackets > -1) {
return Syntax.ArrayInitWord + "(" + Type + ")";
}
return Syntax.Null;
}
}
