/*
 * Keeps two private static tables of method signature strings: a list of 27 signatures and a
 * dictionary mapping 14 signatures to replacement signatures. Both are built once when the class
 * is first initialized. With the default comparers, both tables match strings exactly and
 * case-sensitively.
 */
using System.Collections.Generic;

internal static class KnownOperatorMethods
{
    /// <summary>
    /// Entries carry their parameter types in parentheses, except Convert.DBNull and
    /// Convert.ToString, which have none; each of the 12 System numeric Equals(object) entries also
    /// has a key in methodReplacements.
    /// </summary>
    static readonly List<string> knownMethods = new List<string> {
        "String.CompareTo(String)",
        "String.CompareTo(object)",
        "IComparable.CompareTo(object)",
        "Type.Is(Type)",
        "LorriVik_g_Visualization_Helper.ExplicitConvert(double, double)",
        "Convert.ToDouble(object)",
        "Convert.ToSingle(object)",
        "LorriVik_g_Visualization_Helper.ExplicitConvert(int, long)",
        "Convert.ToInt64(object)",
        "Convert.ToInt32(object)",
        "LorriVik_g_Visualization_Helper.ExplicitConvert(long, int)",
        "Convert.ToInt32(long)",
        "Convert.DBNull",
        "System.SByte.Equals(object)",
        "System.Byte.Equals(object)",
        "System.Char.Equals(object)",
        "System.Int16.Equals(object)",
        "System.UInt16.Equals(object)",
        "System.Int32.Equals(object)",
        "System.UInt32.Equals(object)",
        "System.Int64.Equals(object)",
        "System.UInt64.Equals(object)",
        "System.Single.Equals(object)",
        "System.Double.Equals(object)",
        "System.Decimal.Equals(object)",
        "LorriVik_g_Visualization_Helper.ImplicitConvert(object, string)",
        "Convert.ToString",
    };

    /// <summary>
    /// A duplicate key in this initializer makes Add throw when the class initializes, which
    /// surfaces as a TypeInitializationException on first use. Example: looking up
    /// System.Int32.Equals(object) returns System.Int32.Equals(Integer). Several values use Visual
    /// Basic type spellings such as Short, UInteger and ULong.
    /// </summary>
    static readonly Dictionary<string, string> methodReplacements = new Dictionary<string, string>()
    {
        { "System.SByte.Equals(object)", "System.SByte.Equals(SByte)" },
        { "System.Byte.Equals(object)", "System.Byte.Equals(Byte)" },
        { "System.Char.Equals(object)", "System.Char.Equals(Character)" },
        { "System.Int16.Equals(object)", "System.Int16.Equals(Short)" },
        { "System.UInt16.Equals(object)", "System.UInt16.Equals(UShort)" },
        { "System.Int32.Equals(object)", "System.Int32.Equals(Integer)" },
        { "System.UInt32.Equals(object)", "System.UInt32.Equals(UInteger)" },
        { "System.Int64.Equals(object)", "System.Int64.Equals(Long)" },
        { "System.UInt64.Equals(object)", "System.UInt64.Equals(ULong)" },
        { "System.Single.Equals(object)", "System.Single.Equals(Single)" },
        { "System.Double.Equals(object)", "System.Double.Equals(Double)" },
        { "System.Decimal.Equals(object)", "System.Decimal.Equals(Decimal)" },
        { "String.CompareTo(Object)", "String.CompareTo(String)" },
        { "IComparable.CompareTo(object)", "??.CompareTo(??)" },
    };
}
