/*
 * Shows a random tip from the tip table; once PlayToolTip is called it repeats every 10 seconds
 * until the object is destroyed. A tip whose string ID is zero or less leaves the previous text in
 * place.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem
{
	public class uToolTip : MonoBehaviour {

		[SerializeField]
		UILabel				labTooltip_;

		void Awake()
		{
			labTooltip_.text	= string.Empty;
		}

		void OnDestroy()
		{
			CancelInvoke();
		}

		public void PlayToolTip()
		{
			SetToolTip();
			Invoke("PlayToolTip", 10);
		} 

		void SetToolTip()
		{
			int index	= 0;

			Data.RV3_TipTable[] tbTip		= Data.DataManager.GetRV3_TipTables();

			if (tbTip != null && tbTip.Length > 0)
			{
				int randomIndex		= UnityEngine.Random.Range(0, tbTip.Length);

				index			= tbTip[randomIndex].TipStringID;

				if (index > 0)
				{
					labTooltip_.text	= Revolt3.GameManager.GetString(index);
				}
			}
		}
	}
}
