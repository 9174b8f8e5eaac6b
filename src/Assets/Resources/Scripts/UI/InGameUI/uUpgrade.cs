/*
 * Shows the upgrade main UI and answers whether a car has an upgrade the player can afford now.
 * Awake copies the serialized parts panels into static fields, so the static SetUpgradeInfo
 * refresh works only after an instance has woken. OnOpen subscribes that refresh to inventory
 * material changes and OnClose removes it. CheckUpgradeParts compares a part's step table, or the
 * body's class-up cost, with inventory counts through CheckUpgradeItem. CheckUpgrade builds on it
 * for a single car and CheckUpgradeCars for the whole owned list.
 */
using UnityEngine;
using System.Collections;
using UISystem.Upgrade;
using Revolt3;
using Revolt3.UI;
using MyData.Data;
using Revolt3.Car;

namespace UISystem
{
	public class uUpgrade : MainUIBase
	{
		public static uUpgradeItem OperationItem_;
		public static uUpgradeItem ControlItem_;
		public static uUpgradeItem TireItem_;
		public static uCollectedPieces CollectedInfo_;
		public static GameObject UI_;

		[SerializeField]
		public GameObject objUI_;


		[SerializeField]
		uUpgradeItem operationItem_;
		[SerializeField]
		uUpgradeItem controlItem_;
		[SerializeField]
		uUpgradeItem tireItem_;
		[SerializeField]
		uCollectedPieces collectedInfo_;

		[SerializeField]
		MySpinMouse spinMouse_;

		public AudioClip bgm_ = null;
		
		void Awake()
		{		
			OperationItem_ = operationItem_;
			ControlItem_ = controlItem_;
			TireItem_ = tireItem_;
			CollectedInfo_ = collectedInfo_;
			UI_ = objUI_;
		}
		
		override public eMainUI GetUIType() { return eMainUI.MU_UPGRADE; }
		
		/// <summary>
		/// bgm_ is cleared after it is handed to SetBgm, so later opens pass a null clip.
		/// SetUpgradeInfo is also called once directly, because the subscription fires only on
		/// later changes.
		/// </summary>
		override public IEnumerator OnOpen(UIValueBase _value)
		{
			SoundMgr.Instance.SetBgm(bgm_);
			bgm_ = null;
			SoundMgr.Instance.PlayBgm();
			
			LobbyManager.Instance.OutGameUISetting();
			
			if(UIMainCar.Ins != null)
			{
				UIMainCar.Ins.OpenCarBody(true);
			}

			GameManager.Instance.UserData.OnChangeInventoryMaterials += SetUpgradeInfo;
			SetUpgradeInfo();

			return base.OnOpen(_value);
		}

		/// <summary>
		/// On returning to this UI it looks for a newly obtained car, unless the main UI is locked.
		/// </summary>
		override public IEnumerator OnReopen()
		{
			if(!UIManager.Instance.IsMainUILock)
			{
				LobbyManager.Instance.GetNewCar();
			}

			return base.OnReopen();
		}
		
		override public IEnumerator OnClose()
		{
			LightManager.Intance.ChangeLight(eLightType.LT_NONE);
			
			if(UIMainCar.Ins != null)
			{
				UIMainCar.Ins.OpenCarBody(false);
			}

			GameManager.Instance.UserData.OnChangeInventoryMaterials -= SetUpgradeInfo;

			return base.OnClose();
		}

		public override void OnKeyEscape()
		{
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY);
		}

		public static void SetUpgradeInfo()
		{
			OperationItem_.Init();
			ControlItem_.Init();
			TireItem_.Init();
			CollectedInfo_.Set();
		}

		/// <summary>
		/// Only the class-up path is checked here, so affordable part steps do not count.
		/// </summary>
		public static bool CheckUpgrade(CarTableData _table)
		{		
			if(CheckUpgradeParts(_table, ePartsType.ClassUp) == true)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true as soon as any owned car has an affordable class-up, and false for an empty
		/// list.
		/// </summary>
		public static bool CheckUpgradeCars()
		{
			for(int i = 0; i < GameManager.Instance.UserData.CargoDataList.Count; i++)
			{
				if(CheckUpgrade(GameManager.Instance.UserData.CargoDataList[i]) == true)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Operation, control and tire parts at PartsMaxLevel are never upgradable. Slot i-1 of the
		/// car's step array pairs with table row i, starting from row 1. An empty slot adds 1 when
		/// its material is affordable, and a filled slot among the first three rows adds to _step.
		/// For example, with MaxStepCount 3 and the first three slots filled, _step reaches 3 and
		/// the result is true even with no materials.
		/// </summary>
		public static bool CheckUpgradeParts(CarTableData _table, ePartsType _type)
		{
            int _itemCount = 0;
            int _allStep = 0;
            int _step = -1;
            if (_type == ePartsType.Operation)
            {
                if (_table.OperationStepData.Step >= Constants.GlobalWeight_INT.PartsMaxLevel)
                    return false;

                _allStep = _table.OperationStepData.MaxStepCount;
                _step = 0;
                RV3_CarOperationStepTable[] _operationStepTable = DataManager.GetRV3_CarOperationStepTable_ID(_table.OperationLV);
                for (int i = 1; i < _operationStepTable.Length; i++)
                {
                    if (_table.operationStep[i - 1] == 0)
                        _itemCount += CheckUpgradeItem(_operationStepTable[i].MaterialType, _operationStepTable[i].MaterialCost);
                    else if(i < 4)
                        _step++;
                }
            }
            else if (_type == ePartsType.Control)
            {
                if (_table.ControlStepData.Step >= Constants.GlobalWeight_INT.PartsMaxLevel)
                    return false;

                _allStep = _table.ControlStepData.MaxStepCount;
                _step = 0;
                RV3_CarControlStepTable[] _controlStepTable = DataManager.GetRV3_CarControlStepTable_ID(_table.ControlLV);
                for (int i = 1; i < _controlStepTable.Length; i++)
                {
                    if (_table.controlStep[i - 1] == 0)
                        _itemCount += CheckUpgradeItem(_controlStepTable[i].MaterialType, _controlStepTable[i].MaterialCost);
                    else if (i < 4)
                        _step++;
                }
            }
            else if (_type == ePartsType.Tire)
            {
                if (_table.TireStepData.Step >= Constants.GlobalWeight_INT.PartsMaxLevel)
                    return false;

                _allStep = _table.TireStepData.MaxStepCount;
                _step = 0;
                RV3_CarTireStepTable[] _tireStepTable = DataManager.GetRV3_CarTireStepTable_ID(_table.TireLV);
                for (int i = 1; i < _tireStepTable.Length; i++)
                {
                    if (_table.tireStep[i - 1] == 0)
                        _itemCount += CheckUpgradeItem(_tireStepTable[i].MaterialType, _tireStepTable[i].MaterialCost);
                    else if (i < 4)
                        _step++;
                }
            }
            else
            {
                // Any other type, including ClassUp, checks the body kit cost while the upgrade
                // level is below 2. Here _step stays -1 and _allStep stays 0, so only an
                // affordable kit returns true.
                var _carBodyTable = _table.BodyTable;

                int cargoIndex = GameManager.Instance.UserData.GetUpgradeLevel(_table);
                if (cargoIndex < 2)
                {
                    _itemCount += CheckUpgradeItem(_carBodyTable.CarKitID, _table.UpgradeTable.CarUpgradeValue);
                }
            }

            if (_itemCount > 0 || _step >= _allStep)
                return true;

            return false;
		}

        /// <summary>
        /// Returns 1 when the inventory holds the item with at least the required count, and 0
        /// otherwise. Needing 5 while holding 3 gives 0, and an item never held also gives 0.
        /// </summary>
        private static int CheckUpgradeItem(int _id, int _count)
        {
            if (GameManager.Instance.UserData.Inven.ContainsKey(_id))
            {
                if (GameManager.Instance.UserData.GetInvenCount(_id) >= _count)
                    return 1;
                else
                    return 0;
            }

            return 0;
        }
	}
}
