/*
 * Keeps process-wide lookup state as static fields of a partial class: string-keyed dictionaries
 * of member and detail records, string lists, string sets and one flag. Each initialized
 * collection is created once when the type initializes and is shared by all callers, so entries
 * added anywhere stay visible until removed. Because the fields are readonly, the references are
 * fixed but the contents remain mutable.
 */
using System.Collections.Generic;
using ConverterCore;
using namespacetypes;

internal static partial class MemberTables
{
	/// <summary>
	/// The default comparer makes keys ordinal and case-sensitive. Add throws on a duplicate key,
	/// while the indexer overwrites the existing entry.
	/// </summary>
	private static readonly Dictionary<string, ClassMemberInfo> memberMap1 = new Dictionary<string, ClassMemberInfo>();
	private static readonly Dictionary<string, ClassMemberInfo> memberMap2 = new Dictionary<string, ClassMemberInfo>();
	/// <summary>
	/// memberMap3 and memberMap4 have no initializer, so they stay null unless a static constructor
	/// assigns them, the only place readonly allows it.
	/// </summary>
	private static readonly Dictionary<string, ClassMemberInfo> memberMap3;
	private static readonly Dictionary<string, ClassMemberInfo> memberMap4;
	private static readonly Dictionary<string, ClassMemberInfo> memberMap5 = new Dictionary<string, ClassMemberInfo>(),
		memberMap6 = new Dictionary<string, ClassMemberInfo>(), memberMap7 = new Dictionary<string, ClassMemberInfo>(), memberMap8 = new Dictionary<string, ClassMemberInfo>();

	private static readonly List<string> nameList1 = new List<string>();
	private static readonly List<ClassInfo> classInfos = new List<ClassInfo>();
	private static readonly List<string> nameList2 = new List<string>(), nameList3 = new List<string>(), nameList4 = new List<string>(), nameList5 = new List<string>(), nameList6 = new List<string>();

	/// <summary>
	/// Adding a name a set already holds returns false and leaves the set unchanged.
	/// </summary>
	private static readonly HashSet<string> nameSet1 = new HashSet<string>();
	private static readonly HashSet<string> nameSet2 = new HashSet<string>();
	private static readonly HashSet<string> nameSet3 = new HashSet<string>();
	private static readonly HashSet<string> nameSet4 = new HashSet<string>();
	private static readonly HashSet<string> nameSet5 = new HashSet<string>();
	private static readonly HashSet<string> nameSet6 = new HashSet<string>();

	private static readonly Dictionary<string, ClassMemberInfo> memberMap9 = new Dictionary<string, ClassMemberInfo>();
	private static readonly Dictionary<string, MemberDetailInfo> detailMap1 = new Dictionary<string, MemberDetailInfo>(), detailMap2 = new Dictionary<string, MemberDetailInfo>(), detailMap3 = new Dictionary<string, MemberDetailInfo>(),
		detailMap4 = new Dictionary<string, MemberDetailInfo>();

	/// <summary>
	/// This is the only reassignable field, and it starts false.
	/// </summary>
	private static bool stateFlag;
	private static readonly Dictionary<string, ClassMemberInfo> memberMap10 = new Dictionary<string, ClassMemberInfo>();
	private static readonly List<string> nameList7 = new List<string>(), nameList8 = new List<string>();
	private static readonly List<string> nameList9 = new List<string>();
	private static readonly List<string> nameList10 = new List<string>(), nameList11 = new List<string>(), nameList12 = new List<string>(), nameList13 = new List<string>();
	private static readonly List<string> nameList14 = new List<string>();
	private static readonly List<string> nameList15 = new List<string>(), nameList16 = new List<string>(), nameList17 = new List<string>();
	/// <summary>
	/// Holds one space character. Readonly fixes the array reference, but its element can still be
	/// changed.
	/// </summary>
	private static readonly char[] spaceSeparator = {' '};
}
