/*
 * Lists filter kinds; None is first, so it is the default value.
 */
namespace SignLexicon.Enums
{
	public enum FilterType
	{
		None,
		Glossary,
		Search,
		DidacticUnits,
		Dialogues
	}
}
