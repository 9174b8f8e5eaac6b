/*
 * Shows a car's drive type by tinting a background sprite and building the icon's sprite name from
 * a fixed prefix and a per-type suffix.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem.Lobby
{
	public class uSetDriveType : MonoBehaviour
	{
		[SerializeField] private UISprite iconBg_;
		[SerializeField] private UISprite iconValue_;

		/// <summary>
		/// Background tints, one for each drive type.
		/// </summary>
		Color colorFWD = new Color32(5,166,250,255);
		Color colorRWD = new Color32(9,227,78,255);
		Color color4WD = new Color32(255,57,0,255);

		public void Init(Data.eCarDriveType _type)
		{
			const string l_Name = "name_";
			if(_type == Data.eCarDriveType.FrontWheelDrive)
			{
				iconBg_.color = colorFWD;
				iconValue_.spriteName = Values.MakeString(new string[]{l_Name, "Fwd"});
			}
			else if(_type == Data.eCarDriveType.RealWheelDrive) 
			{
				iconBg_.color = colorRWD;
				iconValue_.spriteName = Values.MakeString(new string[]{l_Name, "Rwd"});
			}
			else 
			{
				// Every value other than the two checked above lands here and gets the 4wd colour
				// and icon.
				iconBg_.color = color4WD;
				iconValue_.spriteName = Values.MakeString(new string[]{l_Name, "4wd"});
			}
		}
	}
}
