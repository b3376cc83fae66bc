namespace Options
{
	/// <summary>
	/// Naming convention options of the converted code.
	/// </summary>
	internal static class Naming
	{
		private const string RenameFieldsKey = "rename_fields";

		/// <summary>Off by default: fields keep their VB names unless the user asks for the naming conventions.</summary>
		public static bool RenameFields
		{
			get { return TorbeLio.GetBoolean(RenameFieldsKey, false); }
			set { TorbeLio.SetBoolean(RenameFieldsKey, value); }
		}
	}
}
