/// <summary>
/// Search scopes: local, class level or global.
/// </summary>
internal enum Scope
{
    Local,
    ClassLevel,
    Global
}
