/*
 * Exposes two migration settings as static properties that read and write through OptionStorage
 * under fixed key names, each with a default for reads.
 */
using System.Collections.Generic;
using static Options.APIMigrationOption;
using static Options.OptionStorage;

namespace Options
{
    public static class APIMigrationOption
    {
        private const string UseTargetTypedNewOptionName = "use_target_typed_new";
        public static bool UseTargetTypedNew
        {
            // Reads with default false, then casts the returned object to bool.
            get => (bool)ReadOption(UseTargetTypedNewOptionName, false);
            set => WriteOption(UseTargetTypedNewOptionName, value);
        }
        private const string MultilineStringConversionOptionName = "multiline_string_conversion";
        public static string_syntax MultilineStringConversion
        {
            // The default is given by name, and that name is also a key in
            // multiline_string_conversion_options, which is passed as the name-to-value table.
            get =>
                ReadOption<string_syntax>(MultilineStringConversionOptionName,
                    nameof(string_syntax.VerbatimString), multiline_string_conversion_options);
            set => WriteOption<string_syntax>(MultilineStringConversionOptionName, value);
        }
        /// <summary>
        /// Keys come from nameof, so renaming an enum member changes its key.
        /// </summary>
        private static readonly Dictionary<string, string_syntax> multiline_string_conversion_options
            = new Dictionary<string, string_syntax>()
            {
                { nameof(string_syntax.VerbatimString), string_syntax.VerbatimString },
                { nameof(string_syntax.RawStringLiteral), string_syntax.RawStringLiteral },
            };
    }
}
