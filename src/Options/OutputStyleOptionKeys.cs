/*
 * Holds private keys for output style options and a map from short names to MultilineStringStyle
 * values.
 */
using System.Collections.Generic;

namespace Options
{
    public static class OutputStyleOptionKeys
    {
        const string UseTargetTypedNew = "use_target_typed_new";
        /// <summary>
        /// Unlike the assembly source map, keys here are the literals verbatim and raw rather than
        /// enum member names; lookups are case-sensitive.
        /// </summary>
        static readonly Dictionary<string, MultilineStringStyle> MultilineStringStyles = new Dictionary<string, MultilineStringStyle>() { { "verbatim", MultilineStringStyle.VerbatimString }, { "raw", MultilineStringStyle.RawStringLiteral } };
        const string MultilineStringConversion = "multiline_string_conversion";
    }
}
