using UnityEngine;
using MyData.Data;

namespace Revolt3.UI.Ranking
{
	/// <summary>
	/// 랭킹에서 보고 있는 등급(D, C, B) 표시.
	/// </summary>
	public class uSelectCarRank : MonoBehaviour
	{
		[SerializeField] UILabel labSelected_;

		public void SetSelectedLabel(eCarRankType _rank)
		{
			switch (_rank)
			{
				case eCarRankType.B: labSelected_.text = Constants.STR.WGPRank_B; break;
				case eCarRankType.C: labSelected_.text = Constants.STR.WGPRank_C; break;
				case eCarRankType.D: labSelected_.text = Constants.STR.WGPRank_D; break;
			}
		}
	}
}
