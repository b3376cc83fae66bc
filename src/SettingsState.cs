/// <summary>
/// Reports a setting: in silent mode it returns a private static field, otherwise a flag read from
/// _g2973.Current.
/// </summary>
public static class SettingsState
{
    private static bool _consoleSetting;

    internal static bool IsSettingEnabled
    {
        get
        {
            if (App.IsSilent)
            {
                return _consoleSetting;
            }
            return _g2973.Current.ElvaLin_g511;
        }
    }
}
