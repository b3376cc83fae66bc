using System;

namespace csConvert
{
	/// <summary>
	/// The two choices SaveWatchedFilesForm stores: whether saved watched files go to a folder and
	/// whether they get a suffix. This program watches no files, so nothing reads them.
	/// </summary>
	internal static class WatchedFilesSettings
	{
		private const string UseFolderKey = "Watched Files Use Folder";
		private const string UseSuffixKey = "Watched Files Use Suffix";

		public static bool UseFolder
		{
			get { return Convert.ToBoolean(TorbeLio.GetOptionValue(UseFolderKey, "false")); }
			set { TorbeLio.SetOptionValue(UseFolderKey, value.ToString().ToLower()); }
		}

		public static bool UseSuffix
		{
			get { return Convert.ToBoolean(TorbeLio.GetOptionValue(UseSuffixKey, "false")); }
			set { TorbeLio.SetOptionValue(UseSuffixKey, value.ToString().ToLower()); }
		}
	}
}
