using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;
using Revolt3.Effect;
using Revolt3.Library;
using Revolt3.Race.Item;
using Revolt3.UI.Stage;

namespace Revolt3
{
	/// <summary>
	/// The cars of the race, as CarManager loads them (Add, SetLocalPlayer): the rules, items and HUD reach them here.
	/// A car's place in the HUD and minimap lists is its start slot.
	/// </summary>
	public class PlayerManager : Singleton<PlayerManager>
	{
		#region Values
		private readonly List<CarController> players_ = new List<CarController>();

		public CarController LocalPlayer { get; private set; }
		#endregion

		#region Registry
		public void Clear()
		{
			players_.Clear();
			LocalPlayer = null;
		}

		public void Add(GameObject _car)
		{
			CarController car = _car.GetComponent<CarController>();
			if (car != null && !players_.Contains(car))
				players_.Add(car);
		}

		public void SetLocalPlayer(GameObject _car)
		{
			LocalPlayer = _car.GetComponent<CarController>();
		}

		public bool IsLocalPlayer(GameObject _obj)
		{
			return _obj != null && LocalPlayer != null && _obj.GetComponentInParent<CarController>() == LocalPlayer;
		}

		/// <summary> The car now at _ranking (1 = leader), or null. </summary>
		public CarController GetPlayer(int _ranking)
		{
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] != null && players_[i].RaceInfo != null && players_[i].RaceInfo.Ranking == _ranking)
					return players_[i];
			}
			return null;
		}

		public GameObject GetPlayerObj(int _ranking)
		{
			CarController car = GetPlayer(_ranking);
			return car != null ? car.gameObject : null;
		}

		public Transform GetPlayerTransform(int _ranking)
		{
			CarController car = GetPlayer(_ranking);
			return car != null ? car.transform : null;
		}

		/// <summary> The component T of every car, added where it is missing. </summary>
		public List<T> AddComponentToPlayers_List<T>() where T : Component
		{
			List<T> list = new List<T>();
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] == null) continue;
				T component = players_[i].GetComponent<T>();
				if (component == null) component = players_[i].gameObject.AddComponent<T>();
				list.Add(component);
			}
			return list;
		}
		#endregion

		#region Control
		public void ChangeLocalPlayerControllerToAI(bool _toAI)
		{
			if (LocalPlayer != null)
				LocalPlayer.ChangeController(_toAI);
		}

		public void ActivateAll(bool _active)
		{
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] != null) players_[i].Activate(_active);
			}
		}

		public void Restart()
		{
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] != null) players_[i].Restart();
			}
		}
		#endregion

		#region Items
		/// <summary> _list gets the cars whose centre is within _range of _pos (emptied first if _clear). </summary>
		public void GetCarsInRange(Vector3 _pos, float _range, ref List<CarController> _list, bool _clear)
		{
			if (_clear) _list.Clear();
			float sqrRange = _range * _range;
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] != null && (players_[i].transform.position - _pos).sqrMagnitude <= sqrRange)
					_list.Add(players_[i]);
			}
		}

		/// <summary> Whether the local player is within _range of _pos. </summary>
		public bool ExplosionRangeCheck(Vector3 _pos, float _range)
		{
			return LocalPlayer != null && (LocalPlayer.transform.position - _pos).sqrMagnitude <= _range * _range;
		}

		/// <summary> Blows every car within _range of _pos but _except's; a shield takes the hit instead. </summary>
		public void Explosion(GameObject _except, float _power, Vector3 _pos, float _range, float _upward)
		{
			List<CarController> cars = new List<CarController>();
			GetCarsInRange(_pos, _range, ref cars, true);
			for (int i = 0; i < cars.Count; ++i)
			{
				if (_except != null && cars[i].gameObject == _except) continue;
				if (cars[i].UseShield)
					GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, cars[i].transform);
				else
					cars[i].Explosion(_power, _pos, _range, _upward);
			}
		}

		/// <summary> The star of the car ranked _ranking falls on the cars ahead of it, or on every other car if the item says so. </summary>
		public void PlayEvent_StarDown(CarEvent_Star _star, Star.TableData _data, int _ranking)
		{
			CarController owner = _star.GetComponentInParent<CarController>();
			for (int i = 0; i < players_.Count; ++i)
			{
				CarController car = players_[i];
				if (car == null || car == owner || car.Event_Star == null) continue;
				if (_data.IsAllPlayer != 0 || (car.RaceInfo != null && car.RaceInfo.Ranking < _ranking))
					car.Event_Star.PlayDown(_data);
			}
		}
		#endregion

		#region HUD
		public void GetPlayersPosition(ref HudIconHandler.INFO[] _list)
		{
			int[] slots = GetListSlots(_list.Length);
			for (int i = 0; i < _list.Length; ++i)
			{
				CarController car = slots[i] < 0 ? null : players_[slots[i]];
				_list[i].IsUse = car != null;
				_list[i].IsLocalPlayer = car != null && car == LocalPlayer;
				_list[i].CarCtrl = car;
			}
		}

		public void GetPlayersPosition(ref MinimapHandler.Info[] _list)
		{
			int[] slots = GetListSlots(_list.Length);
			for (int i = 0; i < _list.Length; ++i)
			{
				CarController car = slots[i] < 0 ? null : players_[slots[i]];
				_list[i].IsVisible = car != null;
				_list[i].IsLocalPlayer = car != null && car == LocalPlayer;
				_list[i].Tran = car != null ? car.transform : null;
			}
		}

		/// <summary>
		/// For each list index, the index in players_ of the car shown there (-1: none). A car goes to its start slot
		/// (it stays a child of its start point), else to the first free index.
		/// </summary>
		private int[] GetListSlots(int _length)
		{
			int[] slots = new int[_length];
			for (int i = 0; i < _length; ++i) slots[i] = -1;
			List<int> unplaced = new List<int>();
			for (int i = 0; i < players_.Count; ++i)
			{
				if (players_[i] == null) continue;
				StartLine startLine = players_[i].GetComponentInParent<StartLine>();
				int slot = startLine != null ? System.Array.IndexOf(startLine.GetStartTransArray(), players_[i].transform.parent) : -1;
				if (slot >= 0 && slot < _length && slots[slot] < 0) slots[slot] = i;
				else unplaced.Add(i);
			}
			for (int i = 0, j = 0; i < _length && j < unplaced.Count; ++i)
			{
				if (slots[i] < 0) slots[i] = unplaced[j++];
			}
			return slots;
		}
		#endregion
	}
}
