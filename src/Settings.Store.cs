/// <summary>
/// Options read by key, such as whether a kind of conversion comment is written.
/// </summary>
static partial class Settings {

/// <summary>The option stored under key as "true" or "false", or defaultValue when none is stored.</summary>
public static bool GetBoolean(string key, bool defaultValue) {
return DorbevoSettings.GetBool(key, defaultValue);
}
}
