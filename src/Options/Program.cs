/*
 * Exposes two conversion settings as static properties that read and write through OptionsStore
 * under fixed string keys, mapping the multiline string style between stored names and enum
 * values.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Options
{
	internal static partial class ConversionOptions
	{
		#region Fields

		private const string MultilineStringConversionKey = "multiline_string_conversion";

		private const string UseTargetTypedNewKey = "use_target_typed_new";

		/// <summary>
		/// Pairs each stored name with its enum value; the getter hands this table to GetEnum for
		/// reading.
		/// </summary>
		private static readonly Dictionary<string, MultilineStringConversionStyle> MultilineStringConversionValues = new Dictionary<string, MultilineStringConversionStyle>
		{
			{"VerbatimString", MultilineStringConversionStyle.VerbatimString},
			{"RawStringLiteral", MultilineStringConversionStyle.RawStringLiteral}
		};

		#endregion

		#region Properties

		public static bool UseTargetTypedNew
		{
			// Passes false as the default argument.
			get => OptionsStore.GetBool(UseTargetTypedNewKey, false);
			set => OptionsStore.SetBool(UseTargetTypedNewKey, value);
		}

		public static MultilineStringConversionStyle MultilineStringConversion
		{
			// The default name "VerbatimString" is one of the table's keys.
			get => OptionsStore.GetEnum(MultilineStringConversionKey, "VerbatimString", MultilineStringConversionValues);
			set => OptionsStore.SetEnum(MultilineStringConversionKey, value);
		}

		#endregion
	}
}
