using MyData.Data;

// GameManager.CurrentRaceMode is an ePlayType; these older names of its values are compared with it.
// uPopupSelectLanguage: RR_NONE = not in a race.
public static class RaceMode
{
	public const ePlayType RR_NONE = ePlayType.None;
}

// SoundMgr: CHAPTER = the campaign's chapter screens outside a race (BGM low, no car sounds).
public static class eRaceMode
{
	public const ePlayType CHAPTER = ePlayType.None;
}
