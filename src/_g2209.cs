/// <summary>The kind of a NamedItem (NamedItem.cs); nothing creates one, so no kind is named anywhere.</summary>
public enum _g2209
{
}
