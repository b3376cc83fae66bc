/// <summary>
/// A class a XAML file declares (x:Class), with its access modifier and the control type its
/// root element names; the code-behind file's class is looked up by name.
/// </summary>
internal sealed class NavigationItem
{
	private readonly string className;
	private readonly string modifier;
	private readonly string controlType;

	public NavigationItem(string className, string modifier, string controlType)
	{
		this.className = className;
		this.modifier = modifier;
		this.controlType = controlType;
	}

	/// <summary>True when name is the class, by its full name or by its last part; gives the class and its control type.</summary>
	public bool Copyright_LorriVik_g3786(string name, out string fullClassName, out string type)
	{
		if (name == className || className.EndsWith("." + name))
		{
			fullClassName = className;
			type = controlType;
			return true;
		}
		fullClassName = "";
		type = "";
		return false;
	}
}
