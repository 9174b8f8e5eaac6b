/*
 * Holds one car's part levels, steps, paint and decal data, inherited from CarParts, and resolves
 * them into table rows and combined stats. It can be built from a joint table row, copied from
 * another CarParts, or read from JSON, and ToJsonObject writes the same keys back. ResetTable is
 * the hub: setting CarJointID and calling ResetData both end in it. It looks up the joint, body,
 * decal, paint and upgrade rows, fills zero levels from joint defaults, rebuilds step and
 * reinforce data, then sums everything into MajorStatWithReinforce. GetStat and GetMaxStat compute
 * the same sum for other levels without assigning this object's fields.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using MyData.Data;


namespace Revolt3
{
	namespace Car
	{
		[Serializable]
		public class CarTableData : CarParts {

			public enum eBasePartType { OPERATION, CONTROL, TIRE, MAX }

			public bool NewCar_ = false;

			#region 	Base Table Data
			public RV3_CarJointTable JointTable { get; private set; }
			public RV3_CarBodyTable BodyTable { get; private set; }
			public RV3_CarDecalGroupTable DecalGroupTable { get; private set; }
			public RV3_CarDecalTable BodyDecalTable { get; private set; }
			public RV3_CarBodyPaintTable BodyPaintTable { get; private set; }
			public RV3_CarUpgradeTable UpgradeTable { get; private set; }
			#endregion

			#region 	Changeble Table Data
			public CarOperationStep OperationStepData { get; private set; }
			public CarControlStep ControlStepData { get; private set; }
			public CarTireStep TireStepData { get; private set; }

			/// <summary>
			/// Base stats of the operation, control and tire rows, indexed by eBasePartType.
			/// </summary>
			[HideInInspector]
			public UIState[] UIStatData = new UIState[(int)eBasePartType.MAX];
			[HideInInspector]
			public Reinforce[] ReinforceData = new Reinforce[(int)eBasePartType.MAX];
			/// <summary>
			/// Holds the sum of base and reinforce stats, scaled by the upgrade table. It is
			/// rebuilt only through ResetTable.
			/// </summary>
			public UIState MajorStatWithReinforce = new UIState();
			#endregion

			#region 	Get / Set
			/// <summary>
			/// Assigning an ID triggers a full ResetTable.
			/// </summary>
			public int CarJointID{
				get {return jointid;}
				set { jointid = value; ResetTable();}
			}

			/// <summary>
			/// A level setter rebuilds only its own step data from JointTable. ReinforceData and
			/// MajorStatWithReinforce keep their old values until ResetTable runs, and JointTable
			/// must already be loaded.
			/// </summary>
			public int OperationLV {
				get{ return operationLevel;}
				set{ operationLevel = value; OperationStepData = new CarOperationStep( operationLevel, operationStep, JointTable.OperationLV);}}
			public int ControlLV {
				get{ return controlLevel ;}
				set{ controlLevel = value; ControlStepData = new CarControlStep( controlLevel, controlStep, JointTable.ControlLV);}}
			public int TireLV {
				get{ return tireLevel ;}
				set{ tireLevel = value; TireStepData = new CarTireStep( tireLevel, tireStep, JointTable.TireLV);}}

			/// <summary>
			/// Refreshes UpgradeTable only; MajorStatWithReinforce is not recalculated.
			/// </summary>
			public int UpgradeLV {
				get{ return upgradeLevel;}
				set{ upgradeLevel = value; UpgradeTable = MyData.Data.DataManager.GetRV3_CarUpgradeTable( upgradeLevel);}}

			/// <summary>
			/// Refreshes BodyDecalTable only. BodyPaintTable, which depends on the decal's Color,
			/// is updated only in ResetTable.
			/// </summary>
			public int BodyDecalSlot {
				get { return decalSlot;}
				set { decalSlot = value; SetBodyDecalTable();}
			}

			#endregion

			#region Constructors			
			public CarTableData(){
			}
			public CarTableData( int v_Index, RV3_CarJointTable v_JointTable){
				index = v_Index;

				operationLevel = v_JointTable.OperationLV;
				controlLevel = v_JointTable.ControlLV;
				tireLevel = v_JointTable.TireLV;
				upgradeLevel = v_JointTable.UpgradeLV;

				decalSlot = 0;
				useQty = 0;

				// Assigned last because the setter runs ResetTable, which needs the levels above
				// already in place.
				CarJointID = v_JointTable.ID;
			}
			public CarTableData( CarParts _carParts){
				operationLevel = _carParts.operationLevel;
				controlLevel = _carParts.controlLevel;
				tireLevel = _carParts.tireLevel;
				upgradeLevel = _carParts.upgradeLevel;

				// The step arrays are cloned, so later edits do not reach the source. decalBuyInfo
				// and paintInfo are assigned by reference and stay shared with it.
				operationStep = (int[])_carParts.operationStep.Clone();
				controlStep = (int[])_carParts.controlStep.Clone();
				tireStep = (int[])_carParts.tireStep.Clone();

				decalSlot = _carParts.decalSlot;
				decalBuyInfo = _carParts.decalBuyInfo;
				paintInfo = _carParts.paintInfo;
				useQty = _carParts.useQty;

				CarJointID = _carParts.jointid;
			}
			public CarTableData( JSONObject json)
			{
				ResetData(json);
			}
			#endregion
			
			/// <summary>
			/// Key layout example: paintInfo[0][0] is written as "paintSlot" and paintInfo[0][1] as
			/// "paintSlot_2". paintInfo[2][3] becomes "paintSlot_2_4", decalBuyInfo[3] becomes
			/// "decalSlotBuy_3", and tireStep[0] becomes "tireslot_1".
			/// </summary>
			public JSONObject ToJsonObject()
			{
				var			jsonObject = new JSONObject();
				jsonObject.Add("index", index);

				jsonObject.Add("id", jointid);

				jsonObject.Add("operationLevel", operationLevel);

				jsonObject.Add("controlLevel", controlLevel);

				jsonObject.Add("tireLevel", tireLevel);

				jsonObject.Add("upgradeLevel", upgradeLevel);

				jsonObject.Add("decalSlot", decalSlot);

				jsonObject.Add("paintSlot", paintInfo[0][0]);

				for( int i = 1; i < paintInfo.Length; ++i) {
					jsonObject.Add(Values.MakeString("paintSlot_", (i + 1).ToString()), paintInfo[0][i]);
				}

				for( int i = 1; i < 3; ++i) {
					for( int j = 0; j < 4; ++j) {
						jsonObject.Add(Values.MakeString("paintSlot_", i.ToString(), "_", (j + 1).ToString()), paintInfo[i][j]);
					}
				}

				// This modifies the object itself, marking decal slot 0 as bought. Slot 0 is never
				// written as a key.
				decalBuyInfo[0] = 1;
				for( int i = 1; i < decalBuyInfo.Length; ++i) {
					jsonObject.Add(Values.MakeString("decalSlotBuy_", (i).ToString()), decalBuyInfo[i]);
				}

				// Exactly four steps per part are written, so every step array needs at least four
				// entries.
				for(int i = 0; i < 4; ++i) {
					jsonObject.Add(Values.MakeString("tireslot_", (i + 1).ToString()), tireStep[i]);
					jsonObject.Add(Values.MakeString("controlslot_", (i + 1).ToString()), controlStep[i]);
					jsonObject.Add(Values.MakeString("operationslot_", (i + 1).ToString()), operationStep[i]);
				}
				jsonObject.Add("use_qty", useQty);
				return jsonObject;
			}

			/// <summary>
			/// Resets the data.
			/// </summary>
			/// <param name="json">Json.</param>
			public void ResetData(JSONObject json)
			{
				// These keys are read without ContainsKey checks. The optional slot keys below
				// keep their previous values when absent, except use_qty, which falls back to 0.
				index = (int)json.GetNumber("index");

				jointid = (int)json.GetNumber("id");

				operationLevel = (int)json.GetNumber("operationLevel");
				// Only operationStep is replaced with a fresh zero array. controlStep and tireStep
				// are reused, so missing control or tire keys leave the earlier values.
				operationStep = new int[4];

				controlLevel = (int)json.GetNumber("controlLevel");

				tireLevel = (int)json.GetNumber("tireLevel");

				upgradeLevel = (int)json.GetNumber("upgradeLevel");
				decalSlot = (int)json.GetNumber("decalSlot");

				paintInfo[0][0] = (int)json.GetNumber("paintSlot");

				for( int i = 1; i < paintInfo.Length; ++i) {
					var			slot_num = Values.MakeString("paintSlot_", (i + 1).ToString());
					if(json.ContainsKey(slot_num))
						paintInfo[0][i] = (int)json.GetNumber(slot_num);
				}

				for( int i = 1; i < 3; ++i) {
					for( int j = 0; j < 4; ++j) {
						var			slot_num = Values.MakeString("paintSlot_", i.ToString(), "_", (j + 1).ToString());
						if(json.ContainsKey(slot_num))
							paintInfo[i][j] = (int)json.GetNumber(slot_num);
					}
				}

				decalBuyInfo[0] = 1;
				for( int i = 1; i < decalBuyInfo.Length; ++i) {
					var			buy_slot = Values.MakeString("decalSlotBuy_", (i).ToString());
					if(json.ContainsKey(buy_slot))
						decalBuyInfo[i] = (int)json.GetNumber(buy_slot);
				}

				for(int i = 0; i < 4; ++i) {
					var			tireslot = Values.MakeString("tireslot_", (i + 1).ToString());
					var			controlslot = Values.MakeString("controlslot_", (i + 1).ToString());
					var			operationslot = Values.MakeString("operationslot_", (i + 1).ToString());
					if(json.ContainsKey(tireslot))
						tireStep[i] = (int)json.GetNumber(tireslot);
					if(json.ContainsKey(controlslot))
						controlStep[i] = (int)json.GetNumber(controlslot);
					if(json.ContainsKey(operationslot))
						operationStep[i] = (int)json.GetNumber(operationslot);
				}

				if(json.ContainsKey("use_qty"))
					useQty = (int)json.GetNumber("use_qty");
				else
					useQty = 0;

				// Rebuilds all rows and stats from the values just read.
				ResetTable();
			}

			public void SetBodyDecalTable()
			{
				// Picks the decal row from the decal group and current slot, so DecalGroupTable
				// must already be set.
				BodyDecalTable = MyData.Data.DataManager.GetRV3_CarDecalTable(GameManager.GetBodyDecalTableIndex(DecalGroupTable, decalSlot));
			}

			void SetBodyPaintTable()
			{
				// The paint row is keyed by the decal row's Color, so SetBodyDecalTable must run
				// first.
				BodyPaintTable = MyData.Data.DataManager.GetRV3_CarBodyPaintTable(BodyDecalTable.Color);
			}

			public void ResetTable()
			{
				// A jointid of 0 clears every row. UIStatData, ReinforceData, the step data and
				// MajorStatWithReinforce are left as they were.
				if (jointid == 0){
					JointTable = null;
					BodyTable = null;
					DecalGroupTable = null;
					BodyDecalTable = null;
					BodyPaintTable = null;
					UpgradeTable = null;
				}
				else {
					// A cached JointTable with the same ID is reused, avoiding a lookup.
					if ( JointTable != null) {
						if ( JointTable.ID != jointid)
							JointTable = DataManager.GetRV3_CarJointTable(jointid);}
					else 
						JointTable = DataManager.GetRV3_CarJointTable(jointid);

					if ( JointTable != null) {
						UIStatData[(int)eBasePartType.OPERATION] = new UIState( DataManager.GetRV3_CarOperationTable( JointTable.OperationID));
						UIStatData[(int)eBasePartType.CONTROL] = new UIState( DataManager.GetRV3_CarControlTable( JointTable.ControlID));
						UIStatData[(int)eBasePartType.TIRE] = new UIState( DataManager.GetRV3_CarTireTable( JointTable.TireID));

						BodyTable = DataManager.GetRV3_CarBodyTable( JointTable.BodyID);
						DecalGroupTable = DataManager.GetRV3_CarDecalGroupTable( BodyTable.DecalGroup);
						SetBodyDecalTable();
						SetBodyPaintTable();

						// Zero means unset. For example, operationLevel 0 with
						// JointTable.OperationLV 3 becomes 3 before the step data are built.
						if ( operationLevel == 0) operationLevel = JointTable.OperationLV;
						if ( controlLevel == 0) controlLevel = JointTable.ControlLV;
						if ( tireLevel == 0) tireLevel = JointTable.TireLV;
						if ( upgradeLevel == 0) upgradeLevel = JointTable.UpgradeLV;

						OperationStepData = new CarOperationStep(operationLevel, operationStep, JointTable.OperationLV);
						ControlStepData = new CarControlStep(controlLevel, controlStep, JointTable.ControlLV);
						TireStepData = new CarTireStep(tireLevel, tireStep, JointTable.TireLV);

						UpgradeTable = DataManager.GetRV3_CarUpgradeTable(upgradeLevel);

						// An existing Reinforce is updated through SetData; otherwise a new one is
						// created.
						if ( ReinforceData[(int)eBasePartType.OPERATION] == null)
							ReinforceData[(int)eBasePartType.OPERATION] = new Reinforce( OperationStepData);
						else
							ReinforceData[(int)eBasePartType.OPERATION].SetData( OperationStepData);

						if ( ReinforceData[(int)eBasePartType.CONTROL] == null)
							ReinforceData[(int)eBasePartType.CONTROL] = new Reinforce( ControlStepData);
						else
							ReinforceData[(int)eBasePartType.CONTROL].SetData( ControlStepData);

						if ( ReinforceData[(int)eBasePartType.TIRE] == null)
							ReinforceData[(int)eBasePartType.TIRE] = new Reinforce( TireStepData);
						else
							ReinforceData[(int)eBasePartType.TIRE].SetData( TireStepData);

						// Runs last because it needs UIStatData, ReinforceData and UpgradeTable
						// all current.
						CalculateMajorStat();
					}
					else {
						// After a failed lookup, the other rows, stats and step data keep their
						// previous values.
						Debug.LogError("Not Load CarJointTable : "+jointid);
					}
				}
			}

			void CalculateMajorStat()
			{
				// Sums the three base stats and then the three reinforce stats before multiplying.
				// The upgrade factor therefore scales both parts.
				MajorStatWithReinforce.Reset();
				for( int i = 0; i < (int)eBasePartType.MAX; ++i)
					MajorStatWithReinforce += UIStatData[i];

				for( int i = 0; i < (int)eBasePartType.MAX; ++i)
					MajorStatWithReinforce += (UIState)ReinforceData[i];

				MajorStatWithReinforce *= UpgradeTable;
			}

			/// <summary>
			/// 파츠 강화포함 최대 부품 스텟을 얻어옴
			/// </summary>
			/// <returns>파츠 강화 포함 최대 부품 스텟.</returns>
			public UIState GetMaxStat()
			{
				// The maximum is computed with every step at 0, and this one zero array serves all
				// three parts.
				int[] tempOperStep = new int[4];
				// Top level is the joint's starting level plus PartsMaxLevel - 1. For example, a
				// start of 1 with PartsMaxLevel 10 gives 10.
				int maxOperation = JointTable.OperationLV + Constants.GlobalWeight_INT.PartsMaxLevel - 1;
				int maxControl = JointTable.ControlLV + Constants.GlobalWeight_INT.PartsMaxLevel - 1;
				int maxTire = JointTable.TireLV + Constants.GlobalWeight_INT.PartsMaxLevel - 1;
				// Adds the body's grade span to the starting upgrade level. For example, grades 2
				// to 5 with a start of 1 give 4.
				int maxUpgrade = BodyTable.BodyEndGrade - BodyTable.BodyStartGrade + JointTable.UpgradeLV;

				return GetStat(maxOperation, tempOperStep, maxControl, tempOperStep, maxTire, tempOperStep, maxUpgrade);
			}

			/// <summary>
			/// 레벨 및 스텝에 따른 스텟을 얻어옴
			/// </summary>
			/// <returns>주어진 레벨, 스텝에 따른 스텟</returns>
			/// <param name="_operationLV">Operation LV.</param>
			/// <param name="_operationStep">Operation step.</param>
			/// <param name="_controlLV">Control LV.</param>
			/// <param name="_controlStep">Control step.</param>
			/// <param name="_tireLV">Tire LV.</param>
			/// <param name="_tireStep">Tire step.</param>
			/// <param name="_upgradeLV">Upgrade LV.</param>
			public UIState GetStat(int _operationLV, int[] _operationStep, int _controlLV, int[] _controlStep, int _tireLV, int[] _tireStep, int _upgradeLV)
			{
				// Follows the same steps as CalculateMajorStat, but with temporary step and
				// reinforce objects built from the given levels.
				UIState tempUIState = new UIState();
				tempUIState.Reset();
				for( int i = 0; i < (int)CarTableData.eBasePartType.MAX; ++i)
					tempUIState += UIStatData[i];

				CarOperationStep operationStepData = new CarOperationStep(_operationLV, _operationStep, JointTable.OperationLV);
				Reinforce operationReinforceData = new Reinforce(operationStepData);

				CarControlStep controlStepData = new CarControlStep(_controlLV, _controlStep, JointTable.ControlLV);
				Reinforce controlReinforceData = new Reinforce(controlStepData);

				CarTireStep tireStepData = new CarTireStep(_tireLV, _tireStep, JointTable.TireLV);
				Reinforce tireReinforceData = new Reinforce(tireStepData);

				tempUIState += (UIState)operationReinforceData;
				tempUIState += (UIState)controlReinforceData;
				tempUIState += (UIState)tireReinforceData;

				// The upgrade row is looked up for the given level rather than taken from the
				// stored UpgradeTable.
				RV3_CarUpgradeTable upgrade = DataManager.GetRV3_CarUpgradeTable(_upgradeLV);

				tempUIState *= upgrade;

				return tempUIState;
			}
		}
	}
}
