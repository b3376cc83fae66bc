internal static partial class ConversionSettings
{
	/// <summary>
	/// Each setting has two nullable layers: the override field is checked first, then this one,
	/// and only when both are null is the value computed.
	/// </summary>
	private static bool? _langCS = null;
	private static bool? _useNamespace = null;
	private static bool? _extraOption = null;
	private static bool? _langCSOverride = null;
	private static bool? _useNamespaceOverride = null;
	private static bool? _extraOptionOverride = null;

	internal static bool LangCS
	{
		get
		{
			if (_langCSOverride != null)
			{
				return _langCSOverride.Value;
			}

			if (_langCS != null)
			{
				return _langCS.Value;
			}

			// While App.isLoading the stored option is returned; afterwards the value depends on
			// the current file being C# and on a flag.
			if (App.isLoading)
			{
				return Options.CS.LangCS;
			}
			else
			{
				return FileService.Instance.IsCSharpFile && Module1.LanguageFlag != 0;
			}
		}
	}

	internal static bool UseNamespace
	{
		get
		{
			if (_useNamespaceOverride != null)
			{
				return _useNamespaceOverride.Value;
			}

			if (_useNamespace != null)
			{
				return _useNamespace.Value;
			}

			if (App.isLoading)
			{
				return Options.CS.UseNamespace;
			}
			else
			{
				return FileService.Instance.IsCSharpFile && Module1.NamespaceFlag != 0;
			}
		}
	}

	internal static bool ExtraOption
	{
		get
		{
			if (_extraOptionOverride != null)
			{
				return _extraOptionOverride.Value;
			}

			if (_extraOption != null)
			{
				return _extraOption.Value;
			}

			// Unlike the other two settings, this one has no loading branch.
			return Module1.ExtraFlag != 0;
		}
	}

	/// <summary>
	/// Clears only the middle layer; override values survive until ResetOverrides.
	/// </summary>
	internal static void ResetDefaults()
	{
		_langCS = null;
		_useNamespace = null;
		_extraOption = null;
	}

	internal static void ResetOverrides()
	{
		_langCSOverride = null;
		_useNamespaceOverride = null;
		_extraOptionOverride = null;
	}
}
