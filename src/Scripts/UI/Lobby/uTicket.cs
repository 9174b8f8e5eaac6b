/*
 * Coordinates three uTicketSet widgets for battery, ticket and token. Either exactly one widget is
 * shown in large form, or any subset is shown in small form. Reset refreshes all three counts.
 */
using UnityEngine;
using Revolt3;
using Data = MyData.Data;

namespace UISystem.Lobby
{
	public class uTicket :MonoBehaviour
	{
		[SerializeField] uTicketSet battery_;
		[SerializeField] uTicketSet ticket_;
		[SerializeField] uTicketSet token_;

		void Start()
		{
			Reset(true);
		}

		public void OnClick_Ticket(){}
		Data.eTicketType[] activeSmallType_;
		/// <summary>
		/// eTicketType.max means no large display, and it restores the most recently stored small
		/// layout instead. Any type other than Battery or Ticket shows the token widget large.
		/// </summary>
		public void SetActiveBigObj(Data.eTicketType _type)
		{
			if(_type == Data.eTicketType.max)
			{
				SetActiveSmallObj();
				return;
			}
			if(_type == Data.eTicketType.Battery)
			{
				battery_.SetActive_Big(true);
				ticket_.SetActive_Big(false);
				token_.SetActive_Big(false);
			}
			else if(_type == Data.eTicketType.Ticket)
			{
				battery_.SetActive_Big(false);
				ticket_.SetActive_Big(true);
				token_.SetActive_Big(false);
			}
			else
			{
				battery_.SetActive_Big(false);
				ticket_.SetActive_Big(false);
				token_.SetActive_Big(true);
			}
		}

		/// <summary>
		/// Each SetActive_Small call also hides that set's big object, so every widget ends up
		/// small or fully hidden. The list is kept for the parameterless overload.
		/// </summary>
		public void SetActiveSmallObj(params Data.eTicketType[] _type)
		{
			activeSmallType_ = _type;

			battery_.SetActive_Small(false);
			ticket_.SetActive_Small(false);
			token_.SetActive_Small(false);

			for(int i=0;i<_type.Length;i++)
			{
				if(_type[i] == Data.eTicketType.Battery) battery_.SetActive_Small(true);
				else if(_type[i] == Data.eTicketType.Ticket) ticket_.SetActive_Small(true);
				else if(_type[i] == Data.eTicketType.Token) token_.SetActive_Small(true);
			}
		}
		/// <summary>
		/// Replays the last list passed to the params overload, as used by the max case above.
		/// </summary>
		public void SetActiveSmallObj(){ SetActiveSmallObj(activeSmallType_); }

		public void Reset(bool _IsInit=false)
		{
			battery_.SetCount(_IsInit);
			ticket_.SetCount(_IsInit);
			token_.SetCount(_IsInit);
		}
	}
}
