/*
 * Previews scenario chapters from the keyboard. Start loads every chapter table; PageDown and
 * PageUp step index_ within the table bounds and open the new entry; Return reopens the current
 * one. Instance is the last ScenarioViewer to run Awake.
 */
using UnityEngine;

public class ScenarioViewer : MonoBehaviour
{
	private MyData.Data.RV3_ScenarioChapterTable[] tables = null;			// @@ 테이블
	[SerializeField] private int index_ = 0;								// @@ 인덱스
	private static ScenarioViewer instance_ = null;							// @@ 인스턴스
	public static ScenarioViewer Instance
	{
		get{ return instance_; }
	}
	private UISystem.ScenarioUIValue value_ = new UISystem.ScenarioUIValue(0, null);						// @@ 시나리오 UI 값
	private UISystem.ScenarioRaceUIValue raceUIValue_ = new UISystem.ScenarioRaceUIValue(0, UISystem.ScenarioRaceUIValue.eNextAction.NONE);			// @@ 시나리오 레이스 UI 값

	// @@ 각성
	void Awake()
	{
		instance_ = this;
	}

	// @@ 시작
	void Start()
	{
		tables = MyData.Data.DataManager.GetRV3_ScenarioChapterTables();
	}

	// @@ 업데이트
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.PageDown))
		{
			if(index_ < tables.Length - 1)
			{
				index_++;
				OpenScenario(index_);
			}
		}
		else if(Input.GetKeyDown(KeyCode.PageUp))
		{
			if(index_ > 0)
			{
				index_--;
				OpenScenario(index_);
			}
		}

		if(Input.GetKeyDown(KeyCode.Return))
		{
			// Return is ignored while a scenario sub-UI is already current, so it only opens a
			// scenario from other screens.
			if(UISystem.UIManager.Instance.GetCurSubUIType() == eSubUI.SU_SCENARIO_LOBBY ||
			   UISystem.UIManager.Instance.GetCurSubUIType() == eSubUI.SU_SCENARIO_CHAPTER ||
			   UISystem.UIManager.Instance.GetCurSubUIType() == eSubUI.SU_SCENARIO_RACE)
			{
				return;
			}

			OpenScenario(index_);
		}
	}

	// @@ 시나리오 열기.
	void OpenScenario(int _index)
	{
		MyData.Data.RV3_ScenarioChapterTable table = tables[_index];
		// The same two value objects are reused on every call; only their scenario ID changes
		// before one of them is passed to OpenSubUI.
		raceUIValue_.scenarioID_ = value_.scenarioID_ = table.ScenarioID;

		// RaceStart and RaceEnd share the race sub-UI; any other position opens nothing.
		switch (table.ScenarioPosition)
		{
			case MyData.Data.eScenarioPosition.Lobby:
			{
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, value_);
			}
			break;
		case MyData.Data.eScenarioPosition.Chapter:
			{
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER, value_);
			}
			break;
		case MyData.Data.eScenarioPosition.RaceStart:
			case MyData.Data.eScenarioPosition.RaceEnd:
			{
				UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_RACE, raceUIValue_);
			}
			break;
		}
	}
}
