/*
 * Sets up the body-type entries, disabling each one whose type differs from the given type.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem.Lobby
{
	public class uSetBodyType : MonoBehaviour
	{
		[SerializeField] private uCarBodyType[] carBodyType_;

		public void Init(Data.eBodyType _type)
		{
			for(int i=0;i< carBodyType_.Length;i++)
			{
				// Index i maps to enum value i+1; with _type at value 2, only index 1 skips
				// Disable.
				Data.eBodyType l_now = (Data.eBodyType)(i+1);
				carBodyType_[i].Init(l_now);
				if(_type != l_now) carBodyType_[i].Disable();
			}
		}
	}
}
