using System;
using System.Collections.Generic;

/// <summary>
/// The items chosen for one reference of ConversionSettingsForm, and where the reference comes
/// from (the catalog gives the items a reference offers by its name and source).
/// </summary>
internal class ReferenceSettings
{
    public String Source = "";
    public readonly List<String> Items = new List<String>();
}

/// <summary>
/// The items chosen for one import of ConversionSettingsForm.
/// </summary>
internal class ImportSettings
{
    public readonly List<String> Items = new List<String>();
}

/// <summary>
/// The items ConversionSettingsForm offers for a reference and for every import, sorted. Which
/// items a reference or an import offers is known nowhere in this program, so the catalog offers
/// none.
/// </summary>
internal static class ReferenceCatalog
{
    public static List<String> GetSortedValues(String reference, String source) => new List<String>();

    public static List<String> SortedImportValues => new List<String>();
}

/// <summary>
/// Keeps the choices of ConversionSettingsForm in the settings store: the framework assemblies as
/// a semicolon-separated list, the .NET Core version, and the items of each reference and import
/// as a list under its name.
/// </summary>
internal static class ReferenceSettingsStore
{
    private const string FrameworkAssembliesKey = "framework_assemblies";
    private const string CoreVersionKey = "core_version";
    private const string ReferenceItemsKeyPrefix = "reference_items_";
    private const string ImportItemsKeyPrefix = "import_items_";

    public static void SaveFrameworkAssemblies(List<String> assemblies) => TorbeLio.SetString(FrameworkAssembliesKey, String.Join(";", assemblies));

    public static void SaveCoreVersion(String version) => TorbeLio.SetString(CoreVersionKey, version);

    public static void SaveReferenceSettings(Dictionary<String, ReferenceSettings> settings)
    {
        foreach (var entry in settings)
        {
            TorbeLio.SetString(ReferenceItemsKeyPrefix + entry.Key, String.Join(";", entry.Value.Items));
        }
    }

    public static void SaveImportSettings(Dictionary<String, ImportSettings> settings)
    {
        foreach (var entry in settings)
        {
            TorbeLio.SetString(ImportItemsKeyPrefix + entry.Key, String.Join(";", entry.Value.Items));
        }
    }
}
