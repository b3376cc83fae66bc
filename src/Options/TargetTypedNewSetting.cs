/*
 * Exposes a boolean setting under key use_target_typed_new, stored through DorbevoSettings,
 * defaulting to false.
 */
namespace Options
{
    static class TargetTypedNewSetting
	{
		private const string SettingKey = "use_target_typed_new";

		public static bool UseTargetTypedNew
        {
			get { return DorbevoSettings.GetBool(SettingKey, false);
			}
			set {
				DorbevoSettings.SetBool(SettingKey, value);
			}
		}
	}
}
