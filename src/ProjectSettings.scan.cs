/// <summary>The project facts the declaration scan reads through ProjectSettings.</summary>
internal static partial class ProjectSettings
{
    public static string RootNamespace
    {
        get { return ProjectInfo.RootNamespace; }
    }
}
