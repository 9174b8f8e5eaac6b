namespace Revolt3.Race
{
	/// <summary> A race mode's rule (SpeedRule, GPRule, MultiRule), which RaceManager runs. </summary>
	public interface IRule
	{
		void Release();
		int GetMaxLap();
		int GetMaxPlayer();
		float GetCurrentLapTime();
		int GetCurrentLapTimeToServer();
		bool IsSendGoalIn();
		eRuleStep GetCurrentStep();
		RaceInfo GetRaceInfo(int _Slot);
		bool IsRaceStart();
		bool IsRaceFinished();
		bool IsRetire();
		void SetRuleStep(eRuleStep _Set);
		void ReadyRace();
		void Retire();
		void Update();
		void Restart();
	}
}
