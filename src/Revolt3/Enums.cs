namespace Revolt3
{
	// The rules step through these in order ((int)step + 1).
	public enum eRuleStep
	{
		StartCountDown,
		Start,
		Race,
		EndCountDown,
		Result,
		End,
	}
}
