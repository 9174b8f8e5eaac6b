using UnityEngine;

namespace UISystem.Login
{
	/// <summary>
	/// free reward popup message display
	/// </summary>
	public class uFreeMsg : MonoBehaviour
	{
		[SerializeField] private uWidgetWithLabel wwlFreeMsg_;
		// Use this for initialization
		void Start()
		{
			// The bonus is shown with a leading plus, e.g. 100 becomes "+100".
			wwlFreeMsg_.text_ = string.Format( "+{0}", Revolt3.Constants.GlobalWeight_INT.AccountCreateBonus );
		}

		public void SetActive( bool _active )
		{
			gameObject.SetActive(_active);
		}
	}
}
