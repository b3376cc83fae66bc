
namespace Options
{
	/// <summary>
	/// Conversion options that ConversionOptions.Designer.cs lacks but the project options read,
	/// and the names other versions of the code use for its options.
	/// </summary>
	internal static partial class ConversionOptions
	{
		private const string AddRootNamespaceAsFileScopedIfPossibleKey = "add_root_namespace_as_file_scoped_if_possible";

		/// <summary>Off by default, so the root namespace is added in block form.</summary>
		public static bool AddRootNamespaceAsFileScopedIfPossible
		{
			get { return TorbeLio.GetBoolean(AddRootNamespaceAsFileScopedIfPossibleKey, false); }
			set { TorbeLio.SetBoolean(AddRootNamespaceAsFileScopedIfPossibleKey, value); }
		}

		private const string IncludeProjectsOutsideOfSolutionFolderKey = "include_projects_outside_of_solution_folder";

		public static bool IncludeProjectsOutsideOfSolutionFolder
		{
			get { return TorbeLio.GetBoolean(IncludeProjectsOutsideOfSolutionFolderKey, true); }
			set { TorbeLio.SetBoolean(IncludeProjectsOutsideOfSolutionFolderKey, value); }
		}

		private const string ConvertVbCollectionKey = "convert_vb_collection";

		/// <summary>Off by default: the VB Collection is kept unless the user asks for the helper class.</summary>
		public static bool ConvertVbCollection
		{
			get { return TorbeLio.GetBoolean(ConvertVbCollectionKey, false); }
			set { TorbeLio.SetBoolean(ConvertVbCollectionKey, value); }
		}

		private const string RemoveUnneededByRefKey = "change_byref_params_to_byval";

		/// <summary>Off by default: ByRef parameters are kept unless the user asks to change unneeded ones to ByVal.</summary>
		public static bool RemoveUnneededByRef
		{
			get { return TorbeLio.GetBoolean(RemoveUnneededByRefKey, false); }
			set { TorbeLio.SetBoolean(RemoveUnneededByRefKey, value); }
		}

		public static bool KeepOriginalCase => SuppressCaseAdjustments;
		public static bool LeaveCaseAsIs => SuppressCaseAdjustments;
		public static bool PreserveCase => SuppressCaseAdjustments;
		public static string ToNullSafe(string expression, bool isComparison) => AddNullCoalescing(expression, isComparison);

		/// <summary>
		/// Clears what an earlier conversion left behind (a project's root namespace, imports and
		/// Option statements), so the next run starts from the user's stored options alone; the
		/// stored options themselves stay.
		/// </summary>
		public static void Reset() => global::Project.Instance.Reset();
	}
}
