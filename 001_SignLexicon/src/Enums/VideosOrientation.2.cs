namespace SignLexicon.Enums
{
	/// <summary>
	/// None is the default value, and with it no video bounds are applied.
	/// </summary>
	public enum VideosOrientation
	{
		None,
		Left,
		Center,
		Right
	}
}
