/// <summary>
/// Holds one entry's name, kind, scope and value text, and derives an integer Value from non-empty
/// text; after construction, only the marked flag can change.
/// </summary>
internal class MemoryEntry {
	public readonly string Name;
	public readonly string Kind;
	public readonly string Scope;
	public readonly string ValueText;
	public readonly bool HasValue;
	public readonly int Value;
	public bool IsMarked { get; private set; }
	public MemoryEntry(string name, string kind, string scope, string valueText) {
		this.Name = name;
		this.Kind = kind;
		this.Scope = scope;
		// For empty text, Value keeps its default 0, so HasValue separates that case from a real
		// zero; a null text throws here.
		this.HasValue = valueText.Length > 0;
		this.ValueText = valueText;
		if(valueText.Length > 0) {
			this.Value = _g1873._g1882(valueText);
		}
	}
	public void SetMarked(bool marked) {
		this.IsMarked = marked;
	}
}
