/// <summary>The file the conversion is working on, as the project conversion reads it.</summary>
internal sealed class _g4217
{
	public static readonly _g4217 _g3818 = new _g4217();

	/// <summary>The name (without folder) of the file being converted; "" for a snippet.</summary>
	public string _g602 => CurrentFile.Instance.FileName;
}
