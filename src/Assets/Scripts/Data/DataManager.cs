using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Revolt3;
using AssetBundles;
using static Revolt3.Constants;
using Object = UnityEngine.Object;
#if UNITY_EDITOR
using UnityEditor;
#endif



namespace MyData.Data
{
	public class DataManager : MonoBehaviour
	{
        #region FIELD
		public static List<string> List = new List<string>();
        private static DataManager instance_;
        private static bool isUpdateDB_ = false;

        private static Dictionary<string, string> m_QueryDic = new Dictionary<string, string>();

        private static List<string> m_TextFileList = new List<string>();

        private static int LoadedCount = 0;

        private static SQESelect selectSqliteQeuryExcuter_ = null;
        private static SQESelectSingleKey sqliteQeuryExcuter_SingleKey_ = null;
        private static SQESelectDoubleKey sqliteQeuryExcuter_DoubleKey_ = null;
        private static SQESelectTripleKey sqliteQeuryExcuter_TripleKey_ = null;

        private static SQLiteDB db_ = null;
        private static SQLiteDB updateDB_ = null;
        #endregion


		#region PROPERTY
		/// <summary>
		/// DataManager의 instance
		/// </summary>
		public static DataManager Instance {
			get {
                return instance_;
            }
		}

        public static bool IsUpdateDB {
			get {
                return isUpdateDB_;
            }
		}
        #endregion


        #region MONOBEHAVIOR METHOD
        private void Awake()
        {
            instance_ = this;
        }
        #endregion

        

        #region COMMA STRING SPLIT METHOD
        public static string[] Split(string l_strs)
        {
            List.Clear();

            bool IsSkip = false;
            while (true)
            {
                int l_comma_postion = l_strs.IndexOf("\"");
                if (l_comma_postion < 0)
                {
                    var l_values = l_strs.Split(',');
                    for (var i = 0; i < l_values.Length; i++)
                    {
                        if (l_values[i].Length < 1) continue;

                        List.Add(l_values[i]);
                    }
                    break;
                }

                if (!IsSkip)
                {
                    var l_left = l_strs.Substring(0, l_comma_postion);
                    var l_values = l_left.Split(',');
                    for (var i = 0; i < l_values.Length; i++)
                    {
                        if (l_values[i].Length < 1) continue;

                        List.Add(l_values[i]);
                    }
                }
                else
                {
                    while(true)
                    {
                        int l_count = l_comma_postion + 1;
                        if (l_count < l_strs.Length )
                        {
                            if (l_strs[l_count] == ',') break;
                            else
                            {
                                string l_String = l_strs.Substring(l_count, l_strs.Length - l_count);
                                int l_FindQotation = l_String.IndexOf("\"");

                                if (l_FindQotation < 0) break;
                                else
                                {
                                    l_comma_postion = l_count + l_FindQotation;
                                }
                            }
                        }
                        else break;
                    }
                    var l_text = l_strs.Substring(0, l_comma_postion);
                    l_text = l_text.Replace("\"\"", "\"");
                    List.Add(l_text);
                }

                int l_next = l_comma_postion + 1;
                if (l_next >= l_strs.Length)
                    break;
                else
                {
                    l_strs = l_strs.Substring(l_next, l_strs.Length - l_next);
                    IsSkip = !IsSkip;
                }
            }
            return List.ToArray();
        }
        #endregion


        #region TABLE DATA METHOD
//##MakeFunction--Start

		public static RV3_ADTable[] GetRV3_ADTables()
		{
            AData[] datas = GetDatas("RV3_ADTable", RV3_ADTable.GetInstance);
            RV3_ADTable[] selectTable = new RV3_ADTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ADTable GetRV3_ADTable(int _ID)
		{
            AData data = GetData("RV3_ADTable", RV3_ADTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ADTable);
		}

		public static RV3_AICarGroupTable[] GetRV3_AICarGroupTables()
		{
            AData[] datas = GetDatas("RV3_AICarGroupTable", RV3_AICarGroupTable.GetInstance);
            RV3_AICarGroupTable[] selectTable = new RV3_AICarGroupTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_AICarGroupTable GetRV3_AICarGroupTable(int _ID)
		{
            AData data = GetData("RV3_AICarGroupTable", RV3_AICarGroupTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_AICarGroupTable);
		}

		public static RV3_AICarSettingTable[] GetRV3_AICarSettingTables()
		{
            AData[] datas = GetDatas("RV3_AICarSettingTable", RV3_AICarSettingTable.GetInstance);
            RV3_AICarSettingTable[] selectTable = new RV3_AICarSettingTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_AICarSettingTable GetRV3_AICarSettingTable(int _ID)
		{
            AData data = GetData("RV3_AICarSettingTable", RV3_AICarSettingTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_AICarSettingTable);
		}

		public static RV3_AIItemUseProbTable[] GetRV3_AIItemUseProbTables()
		{
            AData[] datas = GetDatas("RV3_AIItemUseProbTable", RV3_AIItemUseProbTable.GetInstance);
            RV3_AIItemUseProbTable[] selectTable = new RV3_AIItemUseProbTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_AIItemUseProbTable GetRV3_AIItemUseProbTable(int _ID)
		{
            AData data = GetData("RV3_AIItemUseProbTable", RV3_AIItemUseProbTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_AIItemUseProbTable);
		}

		public static RV3_AchieveTable[] GetRV3_AchieveTables()
		{
            AData[] datas = GetDatas("RV3_AchieveTable", RV3_AchieveTable.GetInstance);
            RV3_AchieveTable[] selectTable = new RV3_AchieveTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_AchieveTable GetRV3_AchieveTable(int _ID)
		{
            AData data = GetData("RV3_AchieveTable", RV3_AchieveTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_AchieveTable);
		}

		public static RV3_AttendanceTable[] GetRV3_AttendanceTables()
		{
            AData[] datas = GetDatas("RV3_AttendanceTable", RV3_AttendanceTable.GetInstance);
            RV3_AttendanceTable[] selectTable = new RV3_AttendanceTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_AttendanceTable GetRV3_AttendanceTable(int _ID)
		{
            AData data = GetData("RV3_AttendanceTable", RV3_AttendanceTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_AttendanceTable);
		}

		public static RV3_BoosterTable[] GetRV3_BoosterTables()
		{
            AData[] datas = GetDatas("RV3_BoosterTable", RV3_BoosterTable.GetInstance);
            RV3_BoosterTable[] selectTable = new RV3_BoosterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_BoosterTable GetRV3_BoosterTable(int _ID)
		{
            AData data = GetData("RV3_BoosterTable", RV3_BoosterTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_BoosterTable);
		}

		public static RV3_CampaignModeTable[] GetRV3_CampaignModeTables()
		{
            AData[] datas = GetDatas("RV3_CampaignModeTable", RV3_CampaignModeTable.GetInstance);
            RV3_CampaignModeTable[] selectTable = new RV3_CampaignModeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CampaignModeTable GetRV3_CampaignModeTable(int _StageID)
		{
            AData data = GetData("RV3_CampaignModeTable", RV3_CampaignModeTable.GetInstance, _StageID);
            if (data == null)
                return null;
            else
                return (data as RV3_CampaignModeTable);
		}

		public static RV3_CarBodyCameraTable[] GetRV3_CarBodyCameraTables()
		{
            AData[] datas = GetDatas("RV3_CarBodyCameraTable", RV3_CarBodyCameraTable.GetInstance);
            RV3_CarBodyCameraTable[] selectTable = new RV3_CarBodyCameraTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarBodyCameraTable GetRV3_CarBodyCameraTable(int _ID)
		{
            AData data = GetData("RV3_CarBodyCameraTable", RV3_CarBodyCameraTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarBodyCameraTable);
		}

		public static RV3_CarBodyDefaultPaintTable[] GetRV3_CarBodyDefaultPaintTables()
		{
            AData[] datas = GetDatas("RV3_CarBodyDefaultPaintTable", RV3_CarBodyDefaultPaintTable.GetInstance);
            RV3_CarBodyDefaultPaintTable[] selectTable = new RV3_CarBodyDefaultPaintTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarBodyDefaultPaintTable GetRV3_CarBodyDefaultPaintTable(int _ID)
		{
            AData data = GetData("RV3_CarBodyDefaultPaintTable", RV3_CarBodyDefaultPaintTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarBodyDefaultPaintTable);
		}

		public static RV3_CarBodyPaintTable[] GetRV3_CarBodyPaintTables()
		{
            AData[] datas = GetDatas("RV3_CarBodyPaintTable", RV3_CarBodyPaintTable.GetInstance);
            RV3_CarBodyPaintTable[] selectTable = new RV3_CarBodyPaintTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarBodyPaintTable GetRV3_CarBodyPaintTable(int _ID)
		{
            AData data = GetData("RV3_CarBodyPaintTable", RV3_CarBodyPaintTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarBodyPaintTable);
		}

		public static RV3_CarBodyTable[] GetRV3_CarBodyTables()
		{
            AData[] datas = GetDatas("RV3_CarBodyTable", RV3_CarBodyTable.GetInstance);
            RV3_CarBodyTable[] selectTable = new RV3_CarBodyTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarBodyTable GetRV3_CarBodyTable(int _ID)
		{
            AData data = GetData("RV3_CarBodyTable", RV3_CarBodyTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarBodyTable);
		}

		public static RV3_CarControlPaintTable[] GetRV3_CarControlPaintTables()
		{
            AData[] datas = GetDatas("RV3_CarControlPaintTable", RV3_CarControlPaintTable.GetInstance);
            RV3_CarControlPaintTable[] selectTable = new RV3_CarControlPaintTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarControlPaintTable GetRV3_CarControlPaintTable(int _ID)
		{
            AData data = GetData("RV3_CarControlPaintTable", RV3_CarControlPaintTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarControlPaintTable);
		}

		public static RV3_CarControlStepTable[] GetRV3_CarControlStepTables()
		{
            AData[] datas = GetDatas("RV3_CarControlStepTable", RV3_CarControlStepTable.GetInstance);
            RV3_CarControlStepTable[] selectTable = new RV3_CarControlStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarControlStepTable GetRV3_CarControlStepTable(int _ID, ePartsPostion _PartsPosition)
		{
            AData data = GetData("RV3_CarControlStepTable", RV3_CarControlStepTable.GetInstance, _ID, _PartsPosition);
            if (data == null)
                return null;
            else
                return (data as RV3_CarControlStepTable);
		}

		public static RV3_CarControlStepTable[] GetRV3_CarControlStepTable_ID(int _ID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_CarControlStepTable", RV3_CarControlStepTable.GetInstance, _ID);
            RV3_CarControlStepTable[] selectTable = new RV3_CarControlStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarControlStepTable[] GetRV3_CarControlStepTable_PartsPosition(ePartsPostion _PartsPosition)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_CarControlStepTable", RV3_CarControlStepTable.GetInstance, _PartsPosition);
            RV3_CarControlStepTable[] selectTable = new RV3_CarControlStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarControlTable[] GetRV3_CarControlTables()
		{
            AData[] datas = GetDatas("RV3_CarControlTable", RV3_CarControlTable.GetInstance);
            RV3_CarControlTable[] selectTable = new RV3_CarControlTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarControlTable GetRV3_CarControlTable(int _ID)
		{
            AData data = GetData("RV3_CarControlTable", RV3_CarControlTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarControlTable);
		}

		public static RV3_CarDecalGroupTable[] GetRV3_CarDecalGroupTables()
		{
            AData[] datas = GetDatas("RV3_CarDecalGroupTable", RV3_CarDecalGroupTable.GetInstance);
            RV3_CarDecalGroupTable[] selectTable = new RV3_CarDecalGroupTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarDecalGroupTable GetRV3_CarDecalGroupTable(int _ID)
		{
            AData data = GetData("RV3_CarDecalGroupTable", RV3_CarDecalGroupTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarDecalGroupTable);
		}

		public static RV3_CarDecalTable[] GetRV3_CarDecalTables()
		{
            AData[] datas = GetDatas("RV3_CarDecalTable", RV3_CarDecalTable.GetInstance);
            RV3_CarDecalTable[] selectTable = new RV3_CarDecalTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarDecalTable GetRV3_CarDecalTable(int _ID)
		{
            AData data = GetData("RV3_CarDecalTable", RV3_CarDecalTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarDecalTable);
		}

		public static RV3_CarJointTable[] GetRV3_CarJointTables()
		{
            AData[] datas = GetDatas("RV3_CarJointTable", RV3_CarJointTable.GetInstance);
            RV3_CarJointTable[] selectTable = new RV3_CarJointTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarJointTable GetRV3_CarJointTable(int _ID)
		{
            AData data = GetData("RV3_CarJointTable", RV3_CarJointTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarJointTable);
		}

		public static RV3_CarOperationPaintTable[] GetRV3_CarOperationPaintTables()
		{
            AData[] datas = GetDatas("RV3_CarOperationPaintTable", RV3_CarOperationPaintTable.GetInstance);
            RV3_CarOperationPaintTable[] selectTable = new RV3_CarOperationPaintTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarOperationPaintTable GetRV3_CarOperationPaintTable(int _ID)
		{
            AData data = GetData("RV3_CarOperationPaintTable", RV3_CarOperationPaintTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarOperationPaintTable);
		}

		public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTables()
		{
            AData[] datas = GetDatas("RV3_CarOperationStepTable", RV3_CarOperationStepTable.GetInstance);
            RV3_CarOperationStepTable[] selectTable = new RV3_CarOperationStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarOperationStepTable GetRV3_CarOperationStepTable(int _ID, ePartsPostion _PartsPosition)
		{
            AData data = GetData("RV3_CarOperationStepTable", RV3_CarOperationStepTable.GetInstance, _ID, _PartsPosition);
            if (data == null)
                return null;
            else
                return (data as RV3_CarOperationStepTable);
		}

		public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTable_ID(int _ID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_CarOperationStepTable", RV3_CarOperationStepTable.GetInstance, _ID);
            RV3_CarOperationStepTable[] selectTable = new RV3_CarOperationStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarOperationStepTable[] GetRV3_CarOperationStepTable_PartsPosition(ePartsPostion _PartsPosition)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_CarOperationStepTable", RV3_CarOperationStepTable.GetInstance, _PartsPosition);
            RV3_CarOperationStepTable[] selectTable = new RV3_CarOperationStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarOperationTable[] GetRV3_CarOperationTables()
		{
            AData[] datas = GetDatas("RV3_CarOperationTable", RV3_CarOperationTable.GetInstance);
            RV3_CarOperationTable[] selectTable = new RV3_CarOperationTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarOperationTable GetRV3_CarOperationTable(int _ID)
		{
            AData data = GetData("RV3_CarOperationTable", RV3_CarOperationTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarOperationTable);
		}

		public static RV3_CarPackageTable[] GetRV3_CarPackageTables()
		{
            AData[] datas = GetDatas("RV3_CarPackageTable", RV3_CarPackageTable.GetInstance);
            RV3_CarPackageTable[] selectTable = new RV3_CarPackageTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarPackageTable GetRV3_CarPackageTable(int _PackageID, int _Num)
		{
            AData data = GetData("RV3_CarPackageTable", RV3_CarPackageTable.GetInstance, _PackageID, _Num);
            if (data == null)
                return null;
            else
                return (data as RV3_CarPackageTable);
		}

		public static RV3_CarPackageTable[] GetRV3_CarPackageTable_PackageID(int _PackageID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_CarPackageTable", RV3_CarPackageTable.GetInstance, _PackageID);
            RV3_CarPackageTable[] selectTable = new RV3_CarPackageTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarPackageTable[] GetRV3_CarPackageTable_Num(int _Num)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_CarPackageTable", RV3_CarPackageTable.GetInstance, _Num);
            RV3_CarPackageTable[] selectTable = new RV3_CarPackageTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarTireStepTable[] GetRV3_CarTireStepTables()
		{
            AData[] datas = GetDatas("RV3_CarTireStepTable", RV3_CarTireStepTable.GetInstance);
            RV3_CarTireStepTable[] selectTable = new RV3_CarTireStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarTireStepTable GetRV3_CarTireStepTable(int _ID, ePartsPostion _PartsPosition)
		{
            AData data = GetData("RV3_CarTireStepTable", RV3_CarTireStepTable.GetInstance, _ID, _PartsPosition);
            if (data == null)
                return null;
            else
                return (data as RV3_CarTireStepTable);
		}

		public static RV3_CarTireStepTable[] GetRV3_CarTireStepTable_ID(int _ID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_CarTireStepTable", RV3_CarTireStepTable.GetInstance, _ID);
            RV3_CarTireStepTable[] selectTable = new RV3_CarTireStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarTireStepTable[] GetRV3_CarTireStepTable_PartsPosition(ePartsPostion _PartsPosition)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_CarTireStepTable", RV3_CarTireStepTable.GetInstance, _PartsPosition);
            RV3_CarTireStepTable[] selectTable = new RV3_CarTireStepTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarTireTable[] GetRV3_CarTireTables()
		{
            AData[] datas = GetDatas("RV3_CarTireTable", RV3_CarTireTable.GetInstance);
            RV3_CarTireTable[] selectTable = new RV3_CarTireTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarTireTable GetRV3_CarTireTable(int _ID)
		{
            AData data = GetData("RV3_CarTireTable", RV3_CarTireTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarTireTable);
		}

		public static RV3_CarUpgradeTable[] GetRV3_CarUpgradeTables()
		{
            AData[] datas = GetDatas("RV3_CarUpgradeTable", RV3_CarUpgradeTable.GetInstance);
            RV3_CarUpgradeTable[] selectTable = new RV3_CarUpgradeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CarUpgradeTable GetRV3_CarUpgradeTable(int _ID)
		{
            AData data = GetData("RV3_CarUpgradeTable", RV3_CarUpgradeTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CarUpgradeTable);
		}

		public static RV3_CashFXList[] GetRV3_CashFXLists()
		{
            AData[] datas = GetDatas("RV3_CashFXList", RV3_CashFXList.GetInstance);
            RV3_CashFXList[] selectTable = new RV3_CashFXList[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_CashFXList GetRV3_CashFXList(int _ID)
		{
            AData data = GetData("RV3_CashFXList", RV3_CashFXList.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_CashFXList);
		}

		public static RV3_DailyChallangeTable[] GetRV3_DailyChallangeTables()
		{
            AData[] datas = GetDatas("RV3_DailyChallangeTable", RV3_DailyChallangeTable.GetInstance);
            RV3_DailyChallangeTable[] selectTable = new RV3_DailyChallangeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_DailyChallangeTable GetRV3_DailyChallangeTable(int _ID)
		{
            AData data = GetData("RV3_DailyChallangeTable", RV3_DailyChallangeTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_DailyChallangeTable);
		}

		public static RV3_DrawingTable[] GetRV3_DrawingTables()
		{
            AData[] datas = GetDatas("RV3_DrawingTable", RV3_DrawingTable.GetInstance);
            RV3_DrawingTable[] selectTable = new RV3_DrawingTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_DrawingTable GetRV3_DrawingTable(int _ID)
		{
            AData data = GetData("RV3_DrawingTable", RV3_DrawingTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_DrawingTable);
		}

		public static RV3_EmblemTable[] GetRV3_EmblemTables()
		{
            AData[] datas = GetDatas("RV3_EmblemTable", RV3_EmblemTable.GetInstance);
            RV3_EmblemTable[] selectTable = new RV3_EmblemTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_EmblemTable GetRV3_EmblemTable(int _ID)
		{
            AData data = GetData("RV3_EmblemTable", RV3_EmblemTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_EmblemTable);
		}

		public static RV3_EnterResourceTable[] GetRV3_EnterResourceTables()
		{
            AData[] datas = GetDatas("RV3_EnterResourceTable", RV3_EnterResourceTable.GetInstance);
            RV3_EnterResourceTable[] selectTable = new RV3_EnterResourceTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_EnterResourceTable GetRV3_EnterResourceTable(eTicketType _ERType)
		{
            AData data = GetData("RV3_EnterResourceTable", RV3_EnterResourceTable.GetInstance, _ERType);
            if (data == null)
                return null;
            else
                return (data as RV3_EnterResourceTable);
		}

		public static RV3_EventChallangeTable[] GetRV3_EventChallangeTables()
		{
            AData[] datas = GetDatas("RV3_EventChallangeTable", RV3_EventChallangeTable.GetInstance);
            RV3_EventChallangeTable[] selectTable = new RV3_EventChallangeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_EventChallangeTable GetRV3_EventChallangeTable(int _ID)
		{
            AData data = GetData("RV3_EventChallangeTable", RV3_EventChallangeTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_EventChallangeTable);
		}

		public static RV3_FilterLanguage[] GetRV3_FilterLanguages()
		{
            AData[] datas = GetDatas("RV3_FilterLanguage", RV3_FilterLanguage.GetInstance);
            RV3_FilterLanguage[] selectTable = new RV3_FilterLanguage[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_FilterLanguage GetRV3_FilterLanguage(int _ID)
		{
            AData data = GetData("RV3_FilterLanguage", RV3_FilterLanguage.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_FilterLanguage);
		}

		public static RV3_GlobalWeightTable_INT[] GetRV3_GlobalWeightTable_INTs()
		{
            AData[] datas = GetDatas("RV3_GlobalWeightTable_INT", RV3_GlobalWeightTable_INT.GetInstance);
            RV3_GlobalWeightTable_INT[] selectTable = new RV3_GlobalWeightTable_INT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_GlobalWeightTable_INT GetRV3_GlobalWeightTable_INT(int _ID)
		{
            AData data = GetData("RV3_GlobalWeightTable_INT", RV3_GlobalWeightTable_INT.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_GlobalWeightTable_INT);
		}

		public static RV3_GlobalWeightTable_REAL[] GetRV3_GlobalWeightTable_REALs()
		{
            AData[] datas = GetDatas("RV3_GlobalWeightTable_REAL", RV3_GlobalWeightTable_REAL.GetInstance);
            RV3_GlobalWeightTable_REAL[] selectTable = new RV3_GlobalWeightTable_REAL[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_GlobalWeightTable_REAL GetRV3_GlobalWeightTable_REAL(int _ID)
		{
            AData data = GetData("RV3_GlobalWeightTable_REAL", RV3_GlobalWeightTable_REAL.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_GlobalWeightTable_REAL);
		}

		public static RV3_GlobalWeightTable_TEXT[] GetRV3_GlobalWeightTable_TEXTs()
		{
            AData[] datas = GetDatas("RV3_GlobalWeightTable_TEXT", RV3_GlobalWeightTable_TEXT.GetInstance);
            RV3_GlobalWeightTable_TEXT[] selectTable = new RV3_GlobalWeightTable_TEXT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_GlobalWeightTable_TEXT GetRV3_GlobalWeightTable_TEXT(int _ID)
		{
            AData data = GetData("RV3_GlobalWeightTable_TEXT", RV3_GlobalWeightTable_TEXT.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_GlobalWeightTable_TEXT);
		}

		public static RV3_GroundMaterial[] GetRV3_GroundMaterials()
		{
            AData[] datas = GetDatas("RV3_GroundMaterial", RV3_GroundMaterial.GetInstance);
            RV3_GroundMaterial[] selectTable = new RV3_GroundMaterial[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_GroundMaterial GetRV3_GroundMaterial(int _ID)
		{
            AData data = GetData("RV3_GroundMaterial", RV3_GroundMaterial.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_GroundMaterial);
		}

		public static RV3_ItemProbTable[] GetRV3_ItemProbTables()
		{
            AData[] datas = GetDatas("RV3_ItemProbTable", RV3_ItemProbTable.GetInstance);
            RV3_ItemProbTable[] selectTable = new RV3_ItemProbTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemProbTable GetRV3_ItemProbTable(int _ID)
		{
            AData data = GetData("RV3_ItemProbTable", RV3_ItemProbTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ItemProbTable);
		}

		public static RV3_ItemSET[] GetRV3_ItemSETs()
		{
            AData[] datas = GetDatas("RV3_ItemSET", RV3_ItemSET.GetInstance);
            RV3_ItemSET[] selectTable = new RV3_ItemSET[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemSET GetRV3_ItemSET(int _ID)
		{
            AData data = GetData("RV3_ItemSET", RV3_ItemSET.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ItemSET);
		}

		public static RV3_ItemStatTable[] GetRV3_ItemStatTables()
		{
            AData[] datas = GetDatas("RV3_ItemStatTable", RV3_ItemStatTable.GetInstance);
            RV3_ItemStatTable[] selectTable = new RV3_ItemStatTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemStatTable GetRV3_ItemStatTable(int _ID, int _ItemLevel)
		{
            AData data = GetData("RV3_ItemStatTable", RV3_ItemStatTable.GetInstance, _ID, _ItemLevel);
            if (data == null)
                return null;
            else
                return (data as RV3_ItemStatTable);
		}

		public static RV3_ItemStatTable[] GetRV3_ItemStatTable_ID(int _ID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ItemStatTable", RV3_ItemStatTable.GetInstance, _ID);
            RV3_ItemStatTable[] selectTable = new RV3_ItemStatTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemStatTable[] GetRV3_ItemStatTable_ItemLevel(int _ItemLevel)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ItemStatTable", RV3_ItemStatTable.GetInstance, _ItemLevel);
            RV3_ItemStatTable[] selectTable = new RV3_ItemStatTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemTable[] GetRV3_ItemTables()
		{
            AData[] datas = GetDatas("RV3_ItemTable", RV3_ItemTable.GetInstance);
            RV3_ItemTable[] selectTable = new RV3_ItemTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ItemTable GetRV3_ItemTable(int _ID)
		{
            AData data = GetData("RV3_ItemTable", RV3_ItemTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ItemTable);
		}

		public static RV3_LanguageTable[] GetRV3_LanguageTables()
		{
            AData[] datas = GetDatas("RV3_LanguageTable", RV3_LanguageTable.GetInstance);
            RV3_LanguageTable[] selectTable = new RV3_LanguageTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_LanguageTable GetRV3_LanguageTable(int _ID)
		{
            AData data = GetData("RV3_LanguageTable", RV3_LanguageTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_LanguageTable);
		}

		public static RV3_LimitGroupTable[] GetRV3_LimitGroupTables()
		{
            AData[] datas = GetDatas("RV3_LimitGroupTable", RV3_LimitGroupTable.GetInstance);
            RV3_LimitGroupTable[] selectTable = new RV3_LimitGroupTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_LimitGroupTable GetRV3_LimitGroupTable(int _StageID)
		{
            AData data = GetData("RV3_LimitGroupTable", RV3_LimitGroupTable.GetInstance, _StageID);
            if (data == null)
                return null;
            else
                return (data as RV3_LimitGroupTable);
		}

		public static RV3_ModeTable[] GetRV3_ModeTables()
		{
            AData[] datas = GetDatas("RV3_ModeTable", RV3_ModeTable.GetInstance);
            RV3_ModeTable[] selectTable = new RV3_ModeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ModeTable GetRV3_ModeTable(int _ID)
		{
            AData data = GetData("RV3_ModeTable", RV3_ModeTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ModeTable);
		}

		public static RV3_MultiplayLPRewardTable[] GetRV3_MultiplayLPRewardTables()
		{
            AData[] datas = GetDatas("RV3_MultiplayLPRewardTable", RV3_MultiplayLPRewardTable.GetInstance);
            RV3_MultiplayLPRewardTable[] selectTable = new RV3_MultiplayLPRewardTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_MultiplayLPRewardTable GetRV3_MultiplayLPRewardTable(int _ID)
		{
            AData data = GetData("RV3_MultiplayLPRewardTable", RV3_MultiplayLPRewardTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_MultiplayLPRewardTable);
		}

		public static RV3_MultiplayRaceRewardTable[] GetRV3_MultiplayRaceRewardTables()
		{
            AData[] datas = GetDatas("RV3_MultiplayRaceRewardTable", RV3_MultiplayRaceRewardTable.GetInstance);
            RV3_MultiplayRaceRewardTable[] selectTable = new RV3_MultiplayRaceRewardTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_MultiplayRaceRewardTable GetRV3_MultiplayRaceRewardTable(int _ID)
		{
            AData data = GetData("RV3_MultiplayRaceRewardTable", RV3_MultiplayRaceRewardTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_MultiplayRaceRewardTable);
		}

		public static RV3_MultiplayRankRewardTable[] GetRV3_MultiplayRankRewardTables()
		{
            AData[] datas = GetDatas("RV3_MultiplayRankRewardTable", RV3_MultiplayRankRewardTable.GetInstance);
            RV3_MultiplayRankRewardTable[] selectTable = new RV3_MultiplayRankRewardTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_MultiplayRankRewardTable GetRV3_MultiplayRankRewardTable(int _ID)
		{
            AData data = GetData("RV3_MultiplayRankRewardTable", RV3_MultiplayRankRewardTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_MultiplayRankRewardTable);
		}

		public static RV3_MultiplaySeasonTable[] GetRV3_MultiplaySeasonTables()
		{
            AData[] datas = GetDatas("RV3_MultiplaySeasonTable", RV3_MultiplaySeasonTable.GetInstance);
            RV3_MultiplaySeasonTable[] selectTable = new RV3_MultiplaySeasonTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_MultiplaySeasonTable GetRV3_MultiplaySeasonTable(string _TrackStart)
		{
            AData data = GetData("RV3_MultiplaySeasonTable", RV3_MultiplaySeasonTable.GetInstance, _TrackStart);
            if (data == null)
                return null;
            else
                return (data as RV3_MultiplaySeasonTable);
		}

		public static RV3_NationTable[] GetRV3_NationTables()
		{
            AData[] datas = GetDatas("RV3_NationTable", RV3_NationTable.GetInstance);
            RV3_NationTable[] selectTable = new RV3_NationTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_NationTable GetRV3_NationTable(eNationType _ID)
		{
            AData data = GetData("RV3_NationTable", RV3_NationTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_NationTable);
		}

		public static RV3_NitroChargeSpeedTable[] GetRV3_NitroChargeSpeedTables()
		{
            AData[] datas = GetDatas("RV3_NitroChargeSpeedTable", RV3_NitroChargeSpeedTable.GetInstance);
            RV3_NitroChargeSpeedTable[] selectTable = new RV3_NitroChargeSpeedTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_NitroChargeSpeedTable GetRV3_NitroChargeSpeedTable(int _ID)
		{
            AData data = GetData("RV3_NitroChargeSpeedTable", RV3_NitroChargeSpeedTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_NitroChargeSpeedTable);
		}

		public static RV3_NitroChargeTimeTable[] GetRV3_NitroChargeTimeTables()
		{
            AData[] datas = GetDatas("RV3_NitroChargeTimeTable", RV3_NitroChargeTimeTable.GetInstance);
            RV3_NitroChargeTimeTable[] selectTable = new RV3_NitroChargeTimeTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_NitroChargeTimeTable GetRV3_NitroChargeTimeTable(int _ID)
		{
            AData data = GetData("RV3_NitroChargeTimeTable", RV3_NitroChargeTimeTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_NitroChargeTimeTable);
		}

		public static RV3_NitroUseTable[] GetRV3_NitroUseTables()
		{
            AData[] datas = GetDatas("RV3_NitroUseTable", RV3_NitroUseTable.GetInstance);
            RV3_NitroUseTable[] selectTable = new RV3_NitroUseTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_NitroUseTable GetRV3_NitroUseTable(int _ID)
		{
            AData data = GetData("RV3_NitroUseTable", RV3_NitroUseTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_NitroUseTable);
		}

		public static RV3_SalePackageTable[] GetRV3_SalePackageTables()
		{
            AData[] datas = GetDatas("RV3_SalePackageTable", RV3_SalePackageTable.GetInstance);
            RV3_SalePackageTable[] selectTable = new RV3_SalePackageTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_SalePackageTable GetRV3_SalePackageTable(int _ID)
		{
            AData data = GetData("RV3_SalePackageTable", RV3_SalePackageTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_SalePackageTable);
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTables()
		{
            AData[] datas = GetDatas("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable GetRV3_ScenarioChapterTable(int _ChapterID, int _StageID, eScenarioPosition _ScenarioPosition)
		{
            AData data = GetData("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _ChapterID, _StageID, _ScenarioPosition);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioChapterTable);
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID(int _ChapterID)
		{
            AData[] datas = GetSingleKeyData_1_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _ChapterID);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_StageID(int _StageID)
		{
            AData[] datas = GetSingleKeyData_2_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _StageID);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ScenarioPosition(eScenarioPosition _ScenarioPosition)
		{
            AData[] datas = GetSingleKeyData_3_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _ScenarioPosition);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID_StageID(int _ChapterID, int _StageID)
		{
            AData[] datas = GetDoubleKeyData_1_2_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _ChapterID, _StageID);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_ChapterID_ScenarioPosition(int _ChapterID, eScenarioPosition _ScenarioPosition)
		{
            AData[] datas = GetDoubleKeyData_1_3_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _ChapterID, _ScenarioPosition);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioChapterTable[] GetRV3_ScenarioChapterTable_StageID_ScenarioPosition(int _StageID, eScenarioPosition _ScenarioPosition)
		{
            AData[] datas = GetDoubleKeyData_2_3_of_3("RV3_ScenarioChapterTable", RV3_ScenarioChapterTable.GetInstance, _StageID, _ScenarioPosition);
            RV3_ScenarioChapterTable[] selectTable = new RV3_ScenarioChapterTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioLevelTable[] GetRV3_ScenarioLevelTables()
		{
            AData[] datas = GetDatas("RV3_ScenarioLevelTable", RV3_ScenarioLevelTable.GetInstance);
            RV3_ScenarioLevelTable[] selectTable = new RV3_ScenarioLevelTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioLevelTable GetRV3_ScenarioLevelTable(int _LevelID)
		{
            AData data = GetData("RV3_ScenarioLevelTable", RV3_ScenarioLevelTable.GetInstance, _LevelID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioLevelTable);
		}

		public static RV3_ScenarioTable[] GetRV3_ScenarioTables()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable", RV3_ScenarioTable.GetInstance);
            RV3_ScenarioTable[] selectTable = new RV3_ScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable GetRV3_ScenarioTable(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable", RV3_ScenarioTable.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable);
		}

		public static RV3_ScenarioTable[] GetRV3_ScenarioTable_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable", RV3_ScenarioTable.GetInstance, _ScenarioID);
            RV3_ScenarioTable[] selectTable = new RV3_ScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable[] GetRV3_ScenarioTable_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable", RV3_ScenarioTable.GetInstance, _TalkID);
            RV3_ScenarioTable[] selectTable = new RV3_ScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CNs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_CN", RV3_ScenarioTable_CN.GetInstance);
            RV3_ScenarioTable_CN[] selectTable = new RV3_ScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_CN GetRV3_ScenarioTable_CN(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_CN", RV3_ScenarioTable_CN.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_CN);
		}

		public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CN_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_CN", RV3_ScenarioTable_CN.GetInstance, _ScenarioID);
            RV3_ScenarioTable_CN[] selectTable = new RV3_ScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_CN[] GetRV3_ScenarioTable_CN_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_CN", RV3_ScenarioTable_CN.GetInstance, _TalkID);
            RV3_ScenarioTable_CN[] selectTable = new RV3_ScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DEs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_DE", RV3_ScenarioTable_DE.GetInstance);
            RV3_ScenarioTable_DE[] selectTable = new RV3_ScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_DE GetRV3_ScenarioTable_DE(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_DE", RV3_ScenarioTable_DE.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_DE);
		}

		public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DE_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_DE", RV3_ScenarioTable_DE.GetInstance, _ScenarioID);
            RV3_ScenarioTable_DE[] selectTable = new RV3_ScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_DE[] GetRV3_ScenarioTable_DE_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_DE", RV3_ScenarioTable_DE.GetInstance, _TalkID);
            RV3_ScenarioTable_DE[] selectTable = new RV3_ScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_ENs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_EN", RV3_ScenarioTable_EN.GetInstance);
            RV3_ScenarioTable_EN[] selectTable = new RV3_ScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_EN GetRV3_ScenarioTable_EN(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_EN", RV3_ScenarioTable_EN.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_EN);
		}

		public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_EN_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_EN", RV3_ScenarioTable_EN.GetInstance, _ScenarioID);
            RV3_ScenarioTable_EN[] selectTable = new RV3_ScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_EN[] GetRV3_ScenarioTable_EN_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_EN", RV3_ScenarioTable_EN.GetInstance, _TalkID);
            RV3_ScenarioTable_EN[] selectTable = new RV3_ScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ESs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_ES", RV3_ScenarioTable_ES.GetInstance);
            RV3_ScenarioTable_ES[] selectTable = new RV3_ScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_ES GetRV3_ScenarioTable_ES(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_ES", RV3_ScenarioTable_ES.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_ES);
		}

		public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ES_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_ES", RV3_ScenarioTable_ES.GetInstance, _ScenarioID);
            RV3_ScenarioTable_ES[] selectTable = new RV3_ScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_ES[] GetRV3_ScenarioTable_ES_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_ES", RV3_ScenarioTable_ES.GetInstance, _TalkID);
            RV3_ScenarioTable_ES[] selectTable = new RV3_ScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FRs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_FR", RV3_ScenarioTable_FR.GetInstance);
            RV3_ScenarioTable_FR[] selectTable = new RV3_ScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_FR GetRV3_ScenarioTable_FR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_FR", RV3_ScenarioTable_FR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_FR);
		}

		public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_FR", RV3_ScenarioTable_FR.GetInstance, _ScenarioID);
            RV3_ScenarioTable_FR[] selectTable = new RV3_ScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_FR[] GetRV3_ScenarioTable_FR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_FR", RV3_ScenarioTable_FR.GetInstance, _TalkID);
            RV3_ScenarioTable_FR[] selectTable = new RV3_ScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_ITs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_IT", RV3_ScenarioTable_IT.GetInstance);
            RV3_ScenarioTable_IT[] selectTable = new RV3_ScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_IT GetRV3_ScenarioTable_IT(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_IT", RV3_ScenarioTable_IT.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_IT);
		}

		public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_IT_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_IT", RV3_ScenarioTable_IT.GetInstance, _ScenarioID);
            RV3_ScenarioTable_IT[] selectTable = new RV3_ScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_IT[] GetRV3_ScenarioTable_IT_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_IT", RV3_ScenarioTable_IT.GetInstance, _TalkID);
            RV3_ScenarioTable_IT[] selectTable = new RV3_ScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JPs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_JP", RV3_ScenarioTable_JP.GetInstance);
            RV3_ScenarioTable_JP[] selectTable = new RV3_ScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_JP GetRV3_ScenarioTable_JP(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_JP", RV3_ScenarioTable_JP.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_JP);
		}

		public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JP_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_JP", RV3_ScenarioTable_JP.GetInstance, _ScenarioID);
            RV3_ScenarioTable_JP[] selectTable = new RV3_ScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_JP[] GetRV3_ScenarioTable_JP_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_JP", RV3_ScenarioTable_JP.GetInstance, _TalkID);
            RV3_ScenarioTable_JP[] selectTable = new RV3_ScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KRs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_KR", RV3_ScenarioTable_KR.GetInstance);
            RV3_ScenarioTable_KR[] selectTable = new RV3_ScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_KR GetRV3_ScenarioTable_KR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_KR", RV3_ScenarioTable_KR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_KR);
		}

		public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_KR", RV3_ScenarioTable_KR.GetInstance, _ScenarioID);
            RV3_ScenarioTable_KR[] selectTable = new RV3_ScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_KR[] GetRV3_ScenarioTable_KR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_KR", RV3_ScenarioTable_KR.GetInstance, _TalkID);
            RV3_ScenarioTable_KR[] selectTable = new RV3_ScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PTs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_PT", RV3_ScenarioTable_PT.GetInstance);
            RV3_ScenarioTable_PT[] selectTable = new RV3_ScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_PT GetRV3_ScenarioTable_PT(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_PT", RV3_ScenarioTable_PT.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_PT);
		}

		public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PT_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_PT", RV3_ScenarioTable_PT.GetInstance, _ScenarioID);
            RV3_ScenarioTable_PT[] selectTable = new RV3_ScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_PT[] GetRV3_ScenarioTable_PT_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_PT", RV3_ScenarioTable_PT.GetInstance, _TalkID);
            RV3_ScenarioTable_PT[] selectTable = new RV3_ScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RUs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_RU", RV3_ScenarioTable_RU.GetInstance);
            RV3_ScenarioTable_RU[] selectTable = new RV3_ScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_RU GetRV3_ScenarioTable_RU(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_RU", RV3_ScenarioTable_RU.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_RU);
		}

		public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RU_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_RU", RV3_ScenarioTable_RU.GetInstance, _ScenarioID);
            RV3_ScenarioTable_RU[] selectTable = new RV3_ScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_RU[] GetRV3_ScenarioTable_RU_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_RU", RV3_ScenarioTable_RU.GetInstance, _TalkID);
            RV3_ScenarioTable_RU[] selectTable = new RV3_ScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TRs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_TR", RV3_ScenarioTable_TR.GetInstance);
            RV3_ScenarioTable_TR[] selectTable = new RV3_ScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TR GetRV3_ScenarioTable_TR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_TR", RV3_ScenarioTable_TR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_TR);
		}

		public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_TR", RV3_ScenarioTable_TR.GetInstance, _ScenarioID);
            RV3_ScenarioTable_TR[] selectTable = new RV3_ScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TR[] GetRV3_ScenarioTable_TR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_TR", RV3_ScenarioTable_TR.GetInstance, _TalkID);
            RV3_ScenarioTable_TR[] selectTable = new RV3_ScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TWs()
		{
            AData[] datas = GetDatas("RV3_ScenarioTable_TW", RV3_ScenarioTable_TW.GetInstance);
            RV3_ScenarioTable_TW[] selectTable = new RV3_ScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TW GetRV3_ScenarioTable_TW(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_ScenarioTable_TW", RV3_ScenarioTable_TW.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_ScenarioTable_TW);
		}

		public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TW_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_ScenarioTable_TW", RV3_ScenarioTable_TW.GetInstance, _ScenarioID);
            RV3_ScenarioTable_TW[] selectTable = new RV3_ScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ScenarioTable_TW[] GetRV3_ScenarioTable_TW_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_ScenarioTable_TW", RV3_ScenarioTable_TW.GetInstance, _TalkID);
            RV3_ScenarioTable_TW[] selectTable = new RV3_ScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ShopGoodsTable[] GetRV3_ShopGoodsTables()
		{
            AData[] datas = GetDatas("RV3_ShopGoodsTable", RV3_ShopGoodsTable.GetInstance);
            RV3_ShopGoodsTable[] selectTable = new RV3_ShopGoodsTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ShopGoodsTable GetRV3_ShopGoodsTable(int _ID)
		{
            AData data = GetData("RV3_ShopGoodsTable", RV3_ShopGoodsTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ShopGoodsTable);
		}

		public static RV3_ShopRandomTable[] GetRV3_ShopRandomTables()
		{
            AData[] datas = GetDatas("RV3_ShopRandomTable", RV3_ShopRandomTable.GetInstance);
            RV3_ShopRandomTable[] selectTable = new RV3_ShopRandomTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ShopRandomTable GetRV3_ShopRandomTable(int _ID)
		{
            AData data = GetData("RV3_ShopRandomTable", RV3_ShopRandomTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ShopRandomTable);
		}

		public static RV3_ShopTable[] GetRV3_ShopTables()
		{
            AData[] datas = GetDatas("RV3_ShopTable", RV3_ShopTable.GetInstance);
            RV3_ShopTable[] selectTable = new RV3_ShopTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_ShopTable GetRV3_ShopTable(int _ID)
		{
            AData data = GetData("RV3_ShopTable", RV3_ShopTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_ShopTable);
		}

		public static RV3_StringEnumTable[] GetRV3_StringEnumTables()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable", RV3_StringEnumTable.GetInstance);
            RV3_StringEnumTable[] selectTable = new RV3_StringEnumTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable GetRV3_StringEnumTable(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable", RV3_StringEnumTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable);
		}

		public static RV3_StringEnumTable_CN[] GetRV3_StringEnumTable_CNs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_CN", RV3_StringEnumTable_CN.GetInstance);
            RV3_StringEnumTable_CN[] selectTable = new RV3_StringEnumTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_CN GetRV3_StringEnumTable_CN(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_CN", RV3_StringEnumTable_CN.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_CN);
		}

		public static RV3_StringEnumTable_DE[] GetRV3_StringEnumTable_DEs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_DE", RV3_StringEnumTable_DE.GetInstance);
            RV3_StringEnumTable_DE[] selectTable = new RV3_StringEnumTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_DE GetRV3_StringEnumTable_DE(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_DE", RV3_StringEnumTable_DE.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_DE);
		}

		public static RV3_StringEnumTable_EN[] GetRV3_StringEnumTable_ENs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_EN", RV3_StringEnumTable_EN.GetInstance);
            RV3_StringEnumTable_EN[] selectTable = new RV3_StringEnumTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_EN GetRV3_StringEnumTable_EN(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_EN", RV3_StringEnumTable_EN.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_EN);
		}

		public static RV3_StringEnumTable_ES[] GetRV3_StringEnumTable_ESs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_ES", RV3_StringEnumTable_ES.GetInstance);
            RV3_StringEnumTable_ES[] selectTable = new RV3_StringEnumTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_ES GetRV3_StringEnumTable_ES(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_ES", RV3_StringEnumTable_ES.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_ES);
		}

		public static RV3_StringEnumTable_FR[] GetRV3_StringEnumTable_FRs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_FR", RV3_StringEnumTable_FR.GetInstance);
            RV3_StringEnumTable_FR[] selectTable = new RV3_StringEnumTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_FR GetRV3_StringEnumTable_FR(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_FR", RV3_StringEnumTable_FR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_FR);
		}

		public static RV3_StringEnumTable_IT[] GetRV3_StringEnumTable_ITs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_IT", RV3_StringEnumTable_IT.GetInstance);
            RV3_StringEnumTable_IT[] selectTable = new RV3_StringEnumTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_IT GetRV3_StringEnumTable_IT(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_IT", RV3_StringEnumTable_IT.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_IT);
		}

		public static RV3_StringEnumTable_JP[] GetRV3_StringEnumTable_JPs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_JP", RV3_StringEnumTable_JP.GetInstance);
            RV3_StringEnumTable_JP[] selectTable = new RV3_StringEnumTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_JP GetRV3_StringEnumTable_JP(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_JP", RV3_StringEnumTable_JP.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_JP);
		}

		public static RV3_StringEnumTable_KR[] GetRV3_StringEnumTable_KRs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_KR", RV3_StringEnumTable_KR.GetInstance);
            RV3_StringEnumTable_KR[] selectTable = new RV3_StringEnumTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_KR GetRV3_StringEnumTable_KR(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_KR", RV3_StringEnumTable_KR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_KR);
		}

		public static RV3_StringEnumTable_PO[] GetRV3_StringEnumTable_POs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_PO", RV3_StringEnumTable_PO.GetInstance);
            RV3_StringEnumTable_PO[] selectTable = new RV3_StringEnumTable_PO[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_PO GetRV3_StringEnumTable_PO(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_PO", RV3_StringEnumTable_PO.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_PO);
		}

		public static RV3_StringEnumTable_RU[] GetRV3_StringEnumTable_RUs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_RU", RV3_StringEnumTable_RU.GetInstance);
            RV3_StringEnumTable_RU[] selectTable = new RV3_StringEnumTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_RU GetRV3_StringEnumTable_RU(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_RU", RV3_StringEnumTable_RU.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_RU);
		}

		public static RV3_StringEnumTable_TR[] GetRV3_StringEnumTable_TRs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_TR", RV3_StringEnumTable_TR.GetInstance);
            RV3_StringEnumTable_TR[] selectTable = new RV3_StringEnumTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_TR GetRV3_StringEnumTable_TR(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_TR", RV3_StringEnumTable_TR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_TR);
		}

		public static RV3_StringEnumTable_TW[] GetRV3_StringEnumTable_TWs()
		{
            AData[] datas = GetDatas("RV3_StringEnumTable_TW", RV3_StringEnumTable_TW.GetInstance);
            RV3_StringEnumTable_TW[] selectTable = new RV3_StringEnumTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringEnumTable_TW GetRV3_StringEnumTable_TW(string _ID)
		{
            AData data = GetData("RV3_StringEnumTable_TW", RV3_StringEnumTable_TW.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringEnumTable_TW);
		}

		public static RV3_StringTable[] GetRV3_StringTables()
		{
            AData[] datas = GetDatas("RV3_StringTable", RV3_StringTable.GetInstance);
            RV3_StringTable[] selectTable = new RV3_StringTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable GetRV3_StringTable(int _ID)
		{
            AData data = GetData("RV3_StringTable", RV3_StringTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable);
		}

		public static RV3_StringTable_CN[] GetRV3_StringTable_CNs()
		{
            AData[] datas = GetDatas("RV3_StringTable_CN", RV3_StringTable_CN.GetInstance);
            RV3_StringTable_CN[] selectTable = new RV3_StringTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_CN GetRV3_StringTable_CN(int _ID)
		{
            AData data = GetData("RV3_StringTable_CN", RV3_StringTable_CN.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_CN);
		}

		public static RV3_StringTable_DE[] GetRV3_StringTable_DEs()
		{
            AData[] datas = GetDatas("RV3_StringTable_DE", RV3_StringTable_DE.GetInstance);
            RV3_StringTable_DE[] selectTable = new RV3_StringTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_DE GetRV3_StringTable_DE(int _ID)
		{
            AData data = GetData("RV3_StringTable_DE", RV3_StringTable_DE.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_DE);
		}

		public static RV3_StringTable_EN[] GetRV3_StringTable_ENs()
		{
            AData[] datas = GetDatas("RV3_StringTable_EN", RV3_StringTable_EN.GetInstance);
            RV3_StringTable_EN[] selectTable = new RV3_StringTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_EN GetRV3_StringTable_EN(int _ID)
		{
            AData data = GetData("RV3_StringTable_EN", RV3_StringTable_EN.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_EN);
		}

		public static RV3_StringTable_ES[] GetRV3_StringTable_ESs()
		{
            AData[] datas = GetDatas("RV3_StringTable_ES", RV3_StringTable_ES.GetInstance);
            RV3_StringTable_ES[] selectTable = new RV3_StringTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_ES GetRV3_StringTable_ES(int _ID)
		{
            AData data = GetData("RV3_StringTable_ES", RV3_StringTable_ES.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_ES);
		}

		public static RV3_StringTable_FR[] GetRV3_StringTable_FRs()
		{
            AData[] datas = GetDatas("RV3_StringTable_FR", RV3_StringTable_FR.GetInstance);
            RV3_StringTable_FR[] selectTable = new RV3_StringTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_FR GetRV3_StringTable_FR(int _ID)
		{
            AData data = GetData("RV3_StringTable_FR", RV3_StringTable_FR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_FR);
		}

		public static RV3_StringTable_IT[] GetRV3_StringTable_ITs()
		{
            AData[] datas = GetDatas("RV3_StringTable_IT", RV3_StringTable_IT.GetInstance);
            RV3_StringTable_IT[] selectTable = new RV3_StringTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_IT GetRV3_StringTable_IT(int _ID)
		{
            AData data = GetData("RV3_StringTable_IT", RV3_StringTable_IT.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_IT);
		}

		public static RV3_StringTable_JP[] GetRV3_StringTable_JPs()
		{
            AData[] datas = GetDatas("RV3_StringTable_JP", RV3_StringTable_JP.GetInstance);
            RV3_StringTable_JP[] selectTable = new RV3_StringTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_JP GetRV3_StringTable_JP(int _ID)
		{
            AData data = GetData("RV3_StringTable_JP", RV3_StringTable_JP.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_JP);
		}

		public static RV3_StringTable_KR[] GetRV3_StringTable_KRs()
		{
            AData[] datas = GetDatas("RV3_StringTable_KR", RV3_StringTable_KR.GetInstance);
            RV3_StringTable_KR[] selectTable = new RV3_StringTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_KR GetRV3_StringTable_KR(int _ID)
		{
            AData data = GetData("RV3_StringTable_KR", RV3_StringTable_KR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_KR);
		}

		public static RV3_StringTable_PT[] GetRV3_StringTable_PTs()
		{
            AData[] datas = GetDatas("RV3_StringTable_PT", RV3_StringTable_PT.GetInstance);
            RV3_StringTable_PT[] selectTable = new RV3_StringTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_PT GetRV3_StringTable_PT(int _ID)
		{
            AData data = GetData("RV3_StringTable_PT", RV3_StringTable_PT.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_PT);
		}

		public static RV3_StringTable_RU[] GetRV3_StringTable_RUs()
		{
            AData[] datas = GetDatas("RV3_StringTable_RU", RV3_StringTable_RU.GetInstance);
            RV3_StringTable_RU[] selectTable = new RV3_StringTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_RU GetRV3_StringTable_RU(int _ID)
		{
            AData data = GetData("RV3_StringTable_RU", RV3_StringTable_RU.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_RU);
		}

		public static RV3_StringTable_TR[] GetRV3_StringTable_TRs()
		{
            AData[] datas = GetDatas("RV3_StringTable_TR", RV3_StringTable_TR.GetInstance);
            RV3_StringTable_TR[] selectTable = new RV3_StringTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_TR GetRV3_StringTable_TR(int _ID)
		{
            AData data = GetData("RV3_StringTable_TR", RV3_StringTable_TR.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_TR);
		}

		public static RV3_StringTable_TW[] GetRV3_StringTable_TWs()
		{
            AData[] datas = GetDatas("RV3_StringTable_TW", RV3_StringTable_TW.GetInstance);
            RV3_StringTable_TW[] selectTable = new RV3_StringTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_StringTable_TW GetRV3_StringTable_TW(int _ID)
		{
            AData data = GetData("RV3_StringTable_TW", RV3_StringTable_TW.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_StringTable_TW);
		}

		public static RV3_TipTable[] GetRV3_TipTables()
		{
            AData[] datas = GetDatas("RV3_TipTable", RV3_TipTable.GetInstance);
            RV3_TipTable[] selectTable = new RV3_TipTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TipTable GetRV3_TipTable(int _ID)
		{
            AData data = GetData("RV3_TipTable", RV3_TipTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_TipTable);
		}

		public static RV3_TrackTable[] GetRV3_TrackTables()
		{
            AData[] datas = GetDatas("RV3_TrackTable", RV3_TrackTable.GetInstance);
            RV3_TrackTable[] selectTable = new RV3_TrackTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TrackTable GetRV3_TrackTable(int _ID)
		{
            AData data = GetData("RV3_TrackTable", RV3_TrackTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_TrackTable);
		}

		public static RV3_TrialRaceTable[] GetRV3_TrialRaceTables()
		{
            AData[] datas = GetDatas("RV3_TrialRaceTable", RV3_TrialRaceTable.GetInstance);
            RV3_TrialRaceTable[] selectTable = new RV3_TrialRaceTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TrialRaceTable GetRV3_TrialRaceTable(int _ID)
		{
            AData data = GetData("RV3_TrialRaceTable", RV3_TrialRaceTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_TrialRaceTable);
		}

		public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTables()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable", RV3_TutorialScenarioTable.GetInstance);
            RV3_TutorialScenarioTable[] selectTable = new RV3_TutorialScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable GetRV3_TutorialScenarioTable(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable", RV3_TutorialScenarioTable.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable);
		}

		public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTable_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable", RV3_TutorialScenarioTable.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable[] selectTable = new RV3_TutorialScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable[] GetRV3_TutorialScenarioTable_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable", RV3_TutorialScenarioTable.GetInstance, _TalkID);
            RV3_TutorialScenarioTable[] selectTable = new RV3_TutorialScenarioTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CNs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_CN", RV3_TutorialScenarioTable_CN.GetInstance);
            RV3_TutorialScenarioTable_CN[] selectTable = new RV3_TutorialScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_CN GetRV3_TutorialScenarioTable_CN(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_CN", RV3_TutorialScenarioTable_CN.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_CN);
		}

		public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CN_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_CN", RV3_TutorialScenarioTable_CN.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_CN[] selectTable = new RV3_TutorialScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_CN[] GetRV3_TutorialScenarioTable_CN_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_CN", RV3_TutorialScenarioTable_CN.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_CN[] selectTable = new RV3_TutorialScenarioTable_CN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DEs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_DE", RV3_TutorialScenarioTable_DE.GetInstance);
            RV3_TutorialScenarioTable_DE[] selectTable = new RV3_TutorialScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_DE GetRV3_TutorialScenarioTable_DE(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_DE", RV3_TutorialScenarioTable_DE.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_DE);
		}

		public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DE_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_DE", RV3_TutorialScenarioTable_DE.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_DE[] selectTable = new RV3_TutorialScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_DE[] GetRV3_TutorialScenarioTable_DE_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_DE", RV3_TutorialScenarioTable_DE.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_DE[] selectTable = new RV3_TutorialScenarioTable_DE[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_ENs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_EN", RV3_TutorialScenarioTable_EN.GetInstance);
            RV3_TutorialScenarioTable_EN[] selectTable = new RV3_TutorialScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_EN GetRV3_TutorialScenarioTable_EN(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_EN", RV3_TutorialScenarioTable_EN.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_EN);
		}

		public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_EN_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_EN", RV3_TutorialScenarioTable_EN.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_EN[] selectTable = new RV3_TutorialScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_EN[] GetRV3_TutorialScenarioTable_EN_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_EN", RV3_TutorialScenarioTable_EN.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_EN[] selectTable = new RV3_TutorialScenarioTable_EN[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ESs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_ES", RV3_TutorialScenarioTable_ES.GetInstance);
            RV3_TutorialScenarioTable_ES[] selectTable = new RV3_TutorialScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_ES GetRV3_TutorialScenarioTable_ES(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_ES", RV3_TutorialScenarioTable_ES.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_ES);
		}

		public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ES_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_ES", RV3_TutorialScenarioTable_ES.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_ES[] selectTable = new RV3_TutorialScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_ES[] GetRV3_TutorialScenarioTable_ES_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_ES", RV3_TutorialScenarioTable_ES.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_ES[] selectTable = new RV3_TutorialScenarioTable_ES[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FRs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_FR", RV3_TutorialScenarioTable_FR.GetInstance);
            RV3_TutorialScenarioTable_FR[] selectTable = new RV3_TutorialScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_FR GetRV3_TutorialScenarioTable_FR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_FR", RV3_TutorialScenarioTable_FR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_FR);
		}

		public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_FR", RV3_TutorialScenarioTable_FR.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_FR[] selectTable = new RV3_TutorialScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_FR[] GetRV3_TutorialScenarioTable_FR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_FR", RV3_TutorialScenarioTable_FR.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_FR[] selectTable = new RV3_TutorialScenarioTable_FR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_ITs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_IT", RV3_TutorialScenarioTable_IT.GetInstance);
            RV3_TutorialScenarioTable_IT[] selectTable = new RV3_TutorialScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_IT GetRV3_TutorialScenarioTable_IT(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_IT", RV3_TutorialScenarioTable_IT.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_IT);
		}

		public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_IT_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_IT", RV3_TutorialScenarioTable_IT.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_IT[] selectTable = new RV3_TutorialScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_IT[] GetRV3_TutorialScenarioTable_IT_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_IT", RV3_TutorialScenarioTable_IT.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_IT[] selectTable = new RV3_TutorialScenarioTable_IT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JPs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_JP", RV3_TutorialScenarioTable_JP.GetInstance);
            RV3_TutorialScenarioTable_JP[] selectTable = new RV3_TutorialScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_JP GetRV3_TutorialScenarioTable_JP(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_JP", RV3_TutorialScenarioTable_JP.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_JP);
		}

		public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JP_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_JP", RV3_TutorialScenarioTable_JP.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_JP[] selectTable = new RV3_TutorialScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_JP[] GetRV3_TutorialScenarioTable_JP_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_JP", RV3_TutorialScenarioTable_JP.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_JP[] selectTable = new RV3_TutorialScenarioTable_JP[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KRs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_KR", RV3_TutorialScenarioTable_KR.GetInstance);
            RV3_TutorialScenarioTable_KR[] selectTable = new RV3_TutorialScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_KR GetRV3_TutorialScenarioTable_KR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_KR", RV3_TutorialScenarioTable_KR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_KR);
		}

		public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_KR", RV3_TutorialScenarioTable_KR.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_KR[] selectTable = new RV3_TutorialScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_KR[] GetRV3_TutorialScenarioTable_KR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_KR", RV3_TutorialScenarioTable_KR.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_KR[] selectTable = new RV3_TutorialScenarioTable_KR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PTs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_PT", RV3_TutorialScenarioTable_PT.GetInstance);
            RV3_TutorialScenarioTable_PT[] selectTable = new RV3_TutorialScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_PT GetRV3_TutorialScenarioTable_PT(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_PT", RV3_TutorialScenarioTable_PT.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_PT);
		}

		public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PT_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_PT", RV3_TutorialScenarioTable_PT.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_PT[] selectTable = new RV3_TutorialScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_PT[] GetRV3_TutorialScenarioTable_PT_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_PT", RV3_TutorialScenarioTable_PT.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_PT[] selectTable = new RV3_TutorialScenarioTable_PT[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RUs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_RU", RV3_TutorialScenarioTable_RU.GetInstance);
            RV3_TutorialScenarioTable_RU[] selectTable = new RV3_TutorialScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_RU GetRV3_TutorialScenarioTable_RU(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_RU", RV3_TutorialScenarioTable_RU.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_RU);
		}

		public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RU_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_RU", RV3_TutorialScenarioTable_RU.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_RU[] selectTable = new RV3_TutorialScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_RU[] GetRV3_TutorialScenarioTable_RU_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_RU", RV3_TutorialScenarioTable_RU.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_RU[] selectTable = new RV3_TutorialScenarioTable_RU[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TRs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_TR", RV3_TutorialScenarioTable_TR.GetInstance);
            RV3_TutorialScenarioTable_TR[] selectTable = new RV3_TutorialScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TR GetRV3_TutorialScenarioTable_TR(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_TR", RV3_TutorialScenarioTable_TR.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_TR);
		}

		public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TR_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_TR", RV3_TutorialScenarioTable_TR.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_TR[] selectTable = new RV3_TutorialScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TR[] GetRV3_TutorialScenarioTable_TR_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_TR", RV3_TutorialScenarioTable_TR.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_TR[] selectTable = new RV3_TutorialScenarioTable_TR[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TWs()
		{
            AData[] datas = GetDatas("RV3_TutorialScenarioTable_TW", RV3_TutorialScenarioTable_TW.GetInstance);
            RV3_TutorialScenarioTable_TW[] selectTable = new RV3_TutorialScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TW GetRV3_TutorialScenarioTable_TW(int _ScenarioID, int _TalkID)
		{
            AData data = GetData("RV3_TutorialScenarioTable_TW", RV3_TutorialScenarioTable_TW.GetInstance, _ScenarioID, _TalkID);
            if (data == null)
                return null;
            else
                return (data as RV3_TutorialScenarioTable_TW);
		}

		public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TW_ScenarioID(int _ScenarioID)
		{
            AData[] datas = GetSingleKeyData_1_of_2("RV3_TutorialScenarioTable_TW", RV3_TutorialScenarioTable_TW.GetInstance, _ScenarioID);
            RV3_TutorialScenarioTable_TW[] selectTable = new RV3_TutorialScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_TutorialScenarioTable_TW[] GetRV3_TutorialScenarioTable_TW_TalkID(int _TalkID)
		{
            AData[] datas = GetSingleKeyData_2_of_2("RV3_TutorialScenarioTable_TW", RV3_TutorialScenarioTable_TW.GetInstance, _TalkID);
            RV3_TutorialScenarioTable_TW[] selectTable = new RV3_TutorialScenarioTable_TW[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_UserLevelUpTable[] GetRV3_UserLevelUpTables()
		{
            AData[] datas = GetDatas("RV3_UserLevelUpTable", RV3_UserLevelUpTable.GetInstance);
            RV3_UserLevelUpTable[] selectTable = new RV3_UserLevelUpTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_UserLevelUpTable GetRV3_UserLevelUpTable(int _ID)
		{
            AData data = GetData("RV3_UserLevelUpTable", RV3_UserLevelUpTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_UserLevelUpTable);
		}

		public static RV3_VIPTable[] GetRV3_VIPTables()
		{
            AData[] datas = GetDatas("RV3_VIPTable", RV3_VIPTable.GetInstance);
            RV3_VIPTable[] selectTable = new RV3_VIPTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_VIPTable GetRV3_VIPTable(int _VIPLevel)
		{
            AData data = GetData("RV3_VIPTable", RV3_VIPTable.GetInstance, _VIPLevel);
            if (data == null)
                return null;
            else
                return (data as RV3_VIPTable);
		}

		public static RV3_WGPRewardTable[] GetRV3_WGPRewardTables()
		{
            AData[] datas = GetDatas("RV3_WGPRewardTable", RV3_WGPRewardTable.GetInstance);
            RV3_WGPRewardTable[] selectTable = new RV3_WGPRewardTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_WGPRewardTable GetRV3_WGPRewardTable(int _ID)
		{
            AData data = GetData("RV3_WGPRewardTable", RV3_WGPRewardTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_WGPRewardTable);
		}

		public static RV3_WGPTable[] GetRV3_WGPTables()
		{
            AData[] datas = GetDatas("RV3_WGPTable", RV3_WGPTable.GetInstance);
            RV3_WGPTable[] selectTable = new RV3_WGPTable[datas.Length];
            Array.Copy(datas, selectTable, datas.Length);
            return selectTable;
		}

		public static RV3_WGPTable GetRV3_WGPTable(int _ID)
		{
            AData data = GetData("RV3_WGPTable", RV3_WGPTable.GetInstance, _ID);
            if (data == null)
                return null;
            else
                return (data as RV3_WGPTable);
		}

//##MakeFunction--End
        #endregion


        #region INSERT TABLE DATA METHOD
		#endregion
        

        #region EDITOR METHOD
        
        /// <summary>
        /// 에디터상에서 DB를 생성
        /// </summary>
        public static void ForEditorCreateUpdateDB()
        {
            isUpdateDB_ = true;

            ForEditorDropAllTables();
            ForEditorCreateAllTables();
            ForEditorInsertAllDatas();

            isUpdateDB_ = false;
        }
        #endregion

        #region TEXT METHOD
        private static string LoadText(string _filePath)
        {
            if (!m_QueryDic.ContainsKey(_filePath))
            {
                #region FIX
                Object assetObject = Resources.Load(_filePath, typeof(TextAsset));
                if (assetObject == null)
                {
                    Debug.LogError("Not found textAsset. path : " + _filePath);
                    return null;
                }

                var textAsset = assetObject as TextAsset;
                #endregion

                m_QueryDic.Add(_filePath, textAsset.text);
                Resources.UnloadAsset(assetObject);
            }

            return m_QueryDic[_filePath];
        }

        private static List<string> LoadAllTextFiles(string _directoryPath)
        {
            Object[] assetObjectArr = Resources.LoadAll(_directoryPath, typeof(TextAsset));
            if (assetObjectArr == null || assetObjectArr.Length.Equals(0))
            {
                Debug.LogWarning("DataManager: No Text Files. path : " + _directoryPath);
                return null;
            }

            m_TextFileList.Clear();

            for (int i = 0; i < assetObjectArr.Length; i++)
            {
                if (!(assetObjectArr[i].name.Contains("StringTable")
                    || assetObjectArr[i].name.Contains("StringEnumTable")
                    || assetObjectArr[i].name.Contains("ScenarioTable")
                    || assetObjectArr[i].name.Contains("TutorialScenarioTable")))
                {
                    m_TextFileList.Add(((TextAsset)assetObjectArr[i]).text);
                }                
                Resources.UnloadAsset(assetObjectArr[i]);
            }
            return m_TextFileList;
        }

        private static string LoadTextFile(string _directoryPath)
        {
            string text = string.Empty;

            #region FIX
            var textAsset = Resources.Load(_directoryPath, typeof(TextAsset)) as TextAsset;
            #endregion

            if (textAsset == null)
            {
				Debug.LogWarning("DataManager: No Text Files. path : " + _directoryPath);
                return text;
            }

            text = textAsset.text;
            Resources.UnloadAsset(textAsset);

            return text;
        }
        #endregion

        #region EDITOR METHOD
        /// <summary>
        /// 에디터상에서 테이블을 생성
        /// </summary>
        public static void ForEditorCreateAllTables()
        {
            var sqliteQeuryExcuter = new SQECreateTable();
            var queryList = LoadAllTextFiles(Common.CreateTableQueryResourcesDirectoryPath);
            if (queryList == null)
                return;
            for (int i = 0; i < queryList.Count; i++)
            {
                sqliteQeuryExcuter.Execute(queryList[i]);
            }
        }


        /// <summary>
        /// 에디터상에서 테이블을 Drop
        /// </summary>
        public static void ForEditorDropAllTables()
        {
            var sqliteQeuryExcuter = new SQEDropTable();
            var queryList = LoadAllTextFiles(Common.DropTableQueryResourcesDirectoryPath);
            if (queryList == null)
                return;
            for (int i = 0; i < queryList.Count; i++)
            {
                sqliteQeuryExcuter.Execute(queryList[i]);
            }
        }


        /// <summary>
        /// 에디터상에서 테이블에 데이터를 Insert
        /// </summary>
        public static void ForEditorInsertAllDatas()
        {
            float t = Time.realtimeSinceStartup;
            var insertSqliteQeuryExcuter = new SQEInsert();

            Object[] queryResourcesObjects = Resources.LoadAll(Common.InsertQueryResourcesDirectoryPath);
            if (queryResourcesObjects == null || queryResourcesObjects.Length.Equals(0))
            {
                Debug.LogWarning("DataManager: No Text Files. path : " + Common.InsertQueryResourcesDirectoryPath);
                return;
            }

            TextAsset queryTextAsset = null;
            for (int i = 0; i < queryResourcesObjects.Length; i++)
            {
                TextAsset queryText = (TextAsset)queryResourcesObjects[i];
                if (!queryText.name.Contains("StringTable")
                    && !queryText.name.Contains("StringEnumTable")
                    && !queryText.name.Contains("_ScenarioTable")
                    && !queryText.name.Contains("_TutorialScenarioTable"))
                {
                    Object dataResourcesObject = Resources.Load(Values.MakeString(Common.DataResourcesDirectoryPath, queryText.name));
                    if (dataResourcesObject == null) continue;

                    queryTextAsset = dataResourcesObject as TextAsset;
                    insertSqliteQeuryExcuter.Execute(queryText.text, queryTextAsset.text);
                    Resources.UnloadAsset(dataResourcesObject);
                }

                Resources.UnloadAsset(queryResourcesObjects[i]);
            }
            Debug.Log("InsertAllDatas Insert Time :: " + (Time.realtimeSinceStartup - t).ToString("0.00") + " :: " + queryResourcesObjects.Length);
        }
        #endregion

        #region SET MY LANGUAGE METHOD
        public static void SetMyLanguage(SystemLanguage _language)
        {
            if (_language != SystemLanguage.Korean && _language != SystemLanguage.English)
            {
                _language = SystemLanguage.English;
            }

            RV3_LanguageTable lanTable = DataManager.GetRV3_LanguageTable((int)_language);
            if (lanTable == null)
            {
                _language = SystemLanguage.English;
                lanTable = DataManager.GetRV3_LanguageTable((int)_language);
            }

            InserStringTable(lanTable.Alpha2);
            UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, (int)_language);
        }

        public static IEnumerator SetMyLanguage_Async(SystemLanguage _language)
        {
            if (_language != SystemLanguage.Korean && _language != SystemLanguage.English)
            {
                _language = SystemLanguage.English;
            }

            RV3_LanguageTable lanTable = DataManager.GetRV3_LanguageTable((int)_language);
            if (lanTable == null)
            {
                _language = SystemLanguage.English;
                lanTable = DataManager.GetRV3_LanguageTable((int)_language);
            }
            Debug.Log("STRING TYPE1 : " + _language + ", " + Application.systemLanguage + " -> " + lanTable.Alpha2);

            yield return GameManager.Instance.StartCoroutine(InserStringTable_Async(lanTable.Alpha2));
            UnityEngine.PlayerPrefs.SetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, (int)_language);
        }
        #endregion

        #region INSERT STRING TABLE METHOD
        public static void InserStringTable(eLanguageType _lang)
        {
            float t = Time.realtimeSinceStartup;

            ASqliteQueryExecuter sqliteQeuryExcuter = new SQEDropTable();
            string query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_StringTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            sqliteQeuryExcuter = null;

            sqliteQeuryExcuter = new SQECreateTable();
            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            sqliteQeuryExcuter = null;

            SQEInsert insertSqliteQeuryExcuter = new SQEInsert();

            var textAsset = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString("RV3_StringTable_", _lang.ToString()), typeof(TextAsset)) as TextAsset;

            query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_StringTable"));

            string queryArg2 = textAsset.text;
            insertSqliteQeuryExcuter.Execute(query, queryArg2);


            textAsset = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString("RV3_StringEnumTable_", _lang.ToString()), typeof(TextAsset)) as TextAsset;

            query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
            queryArg2 = textAsset.text;
            insertSqliteQeuryExcuter.Execute(query, queryArg2);


            textAsset = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString("RV3_ScenarioTable_", _lang.ToString()), typeof(TextAsset)) as TextAsset;

            query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
            queryArg2 = textAsset.text;
            insertSqliteQeuryExcuter.Execute(query, queryArg2);

            textAsset = BundleMgr.Ins.LoadAsset(ResourcePath.String, Values.MakeString("RV3_TutorialScenarioTable_", _lang.ToString()), typeof(TextAsset)) as TextAsset;

            query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
            queryArg2 = textAsset.text;
            insertSqliteQeuryExcuter.Execute(query, queryArg2);

            Debug.Log("InserStringTable :: " + (Time.realtimeSinceStartup - t).ToString("0.00"));
        }


        public static IEnumerator InserStringTable_Async(eLanguageType _lang)
        {
            var startTime = Time.realtimeSinceStartup;

            #region DROP TABLE
            ASqliteQueryExecuter sqliteQeuryExcuter = new SQEDropTable();
            string query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_StringTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.DropTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            sqliteQeuryExcuter = null;
            #endregion


            #region CREATE TABLE
            sqliteQeuryExcuter = new SQECreateTable();
            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            query = LoadTextFile(Values.MakeString(Common.CreateTableQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
            sqliteQeuryExcuter.Execute(query);

            sqliteQeuryExcuter = null;
            #endregion


            SQEInsert insertSqliteQeuryExcuter = new SQEInsert();

            LoadedCount = 0;

            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString("RV3_StringTable_", _lang.ToString()),
                (Object _go) =>
                {
                    string _query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_StringTable"));
                    TextAsset textAsset = _go as TextAsset;
                    string _queryArg2 = textAsset.text;
                    insertSqliteQeuryExcuter.Execute(_query, _queryArg2);

                    BundleMgr.UnloadAssetBundle(ResourcePath.String, false);

                    LoadedCount++;
                }, typeof(TextAsset)));


            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString("RV3_StringEnumTable_", _lang.ToString()),
                (Object _go) =>
                {
                    string _query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_StringEnumTable"));
                    TextAsset textAsset = _go as TextAsset;
                    string _queryArg2 = textAsset.text;
                    insertSqliteQeuryExcuter.Execute(_query, _queryArg2);

                    BundleMgr.UnloadAssetBundle(ResourcePath.String, false);

                    LoadedCount++;
                }, typeof(TextAsset)));


            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString("RV3_ScenarioTable_", _lang.ToString()),
                (Object _go) =>
                {
                    string _query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_ScenarioTable"));
                    TextAsset textAsset = _go as TextAsset;
                    string queryArg2 = textAsset.text;
                    insertSqliteQeuryExcuter.Execute(_query, queryArg2);

                    BundleMgr.UnloadAssetBundle(ResourcePath.String, false);

                    LoadedCount++;
                }, typeof(TextAsset)));


            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(ResourcePath.String, Values.MakeString("RV3_TutorialScenarioTable_", _lang.ToString()),
                (Object _go) =>
                {
                    string _query = LoadTextFile(Values.MakeString(Common.InsertQueryResourcesDirectoryPath, "RV3_TutorialScenarioTable"));
                    TextAsset textAsset = _go as TextAsset;
                    string queryArg2 = textAsset.text;
                    insertSqliteQeuryExcuter.Execute(_query, queryArg2);

                    BundleMgr.UnloadAssetBundle(ResourcePath.String, false);

                    LoadedCount++;
                }, typeof(TextAsset)));


            while (LoadedCount < 4)
            {
                yield return new WaitForEndOfFrame();
            }

            Debug.Log("InserStringTable :: " + (Time.realtimeSinceStartup - startTime).ToString("0.00"));
        }
        #endregion


        #region SELECT DATA METHOD
        /// <summary>
        /// 쿼리 파일을 읽어 해당 쿼리를 해당 데이터테이블에 적용시킴
        /// </summary>
        /// <param name="_dataName">쿼리명</param>
        /// <param name="_getDataInstanceDelegate">실행할 쿼리가 속해있는 데이터 테이블의 클래스 O클래스의 GetInstance Delegate Ex)OPC_CharTable.GetInstance</param>
        /// <returns>쿼리를 적용시킨 데이터 AData[], O클래스[]를 받으면 형변환 시켜 사용 가능</returns>
        public static AData[] GetDatas(string _dataName, SQESelect.GetDataInstanceDelegate _getDataInstanceDelegate)
        {
            if (selectSqliteQeuryExcuter_ == null)
            {
                selectSqliteQeuryExcuter_ = new SQESelect();
            }

            string query = LoadText(Values.MakeString(Common.SelectQueryResourcesDirectoryPath, _dataName));
            AData[] retData = selectSqliteQeuryExcuter_.Execute(query, _getDataInstanceDelegate);

            return retData;
        }

        public static AData GetData(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyData(Common.SelectSingleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        public static AData[] GetSingleKeyData_1_of_2(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyDataForMulti(Common.SelectSingleKey_1_of_2_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        public static AData[] GetSingleKeyData_2_of_2(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyDataForMulti(Common.SelectSingleKey_2_of_2_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        #region aaa
        public static AData[] GetSingleKeyData_1_of_3(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyDataForMulti(Common.SelectSingleKey_1_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        public static AData[] GetSingleKeyData_2_of_3(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyDataForMulti(Common.SelectSingleKey_2_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        public static AData[] GetSingleKeyData_3_of_3(string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1)
        {
            return GetSingleKeyDataForMulti(Common.SelectSingleKey_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1);
        }

        public static AData[] GetDoubleKeyData_1_2_of_3(string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_1_2_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
        }

        public static AData[] GetDoubleKeyData_1_3_of_3(string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_1_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
        }

        public static AData[] GetDoubleKeyData_2_3_of_3(string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            return GetDoubleKeyDataForMulti(Common.SelectDoubleKey_2_3_of_3_QueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
        }
        #endregion


        public static AData GetData(string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            return GetDoubleKeyData(Common.SelectDoubleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2);
        }

        public static AData GetData(string _dataName, SQESelectTripleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2, object _key3)
        {
            return GetTripleKeyData(Common.SelectTripleKeyQueryResourcesDirectoryPath, _dataName, _getDataInstanceDelegate, _key1, _key2, _key3);
        }

        public static ASingleKeyData GetSingleKeyData(string _queryResourcesDirectoryPath, string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key)
        {
            if (sqliteQeuryExcuter_SingleKey_ == null)
            {
                sqliteQeuryExcuter_SingleKey_ = new SQESelectSingleKey();
            }

            string query = LoadText(Values.MakeString(_queryResourcesDirectoryPath, _dataName));
            ASingleKeyData retData = sqliteQeuryExcuter_SingleKey_.Execute(query, _getDataInstanceDelegate, _key);

            return retData;
        }

        public static AData[] GetSingleKeyDataForMulti(string _queryResourcesDirectoryPath, string _dataName, SQESelectSingleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key)
        {
            if (sqliteQeuryExcuter_SingleKey_ == null)
            {
                sqliteQeuryExcuter_SingleKey_ = new SQESelectSingleKey();
            }

            string query = LoadText(Values.MakeString(_queryResourcesDirectoryPath, _dataName));
            AData[] retData = sqliteQeuryExcuter_SingleKey_.ExecuteForMulti(query, _getDataInstanceDelegate, _key);

            return retData;
        }

        public static ADoubleKeyData GetDoubleKeyData(string _queryResourcesDirectoryPath, string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            if (sqliteQeuryExcuter_DoubleKey_ == null)
            {
                sqliteQeuryExcuter_DoubleKey_ = new SQESelectDoubleKey();
            }

            string query = LoadText(Values.MakeString(_queryResourcesDirectoryPath, _dataName));
            ADoubleKeyData retData = sqliteQeuryExcuter_DoubleKey_.Execute(query, _getDataInstanceDelegate, _key1, _key2);

            return retData;
        }

        public static AData[] GetDoubleKeyDataForMulti(string _queryResourcesDirectoryPath, string _dataName, SQESelectDoubleKey.GetDataInstanceDelegate _getDataInstanceDelegate, object _key1, object _key2)
        {
            if (sqliteQeuryExcuter_DoubleKey_ == null)
            {
                sqliteQeuryExcuter_DoubleKey_ = new SQESelectDoubleKey();
            }

            string query = LoadText(Values.MakeString(_queryResourcesDirectoryPath, _dataName));
            AData[] retData = sqliteQeuryExcuter_DoubleKey_.ExecuteForMulti(query, _getDataInstanceDelegate, _key1, _key2);

            return retData;
        }

        public static ATripleKeyData GetTripleKeyData(string _queryResourcesDirectoryPath, string _dataName, SQESelectTripleKey.GetDataInstanceDelegate _getDataInstanceDelegate,
            object _key1, object _key2, object _key3)
        {
            if (sqliteQeuryExcuter_TripleKey_ == null)
            {
                sqliteQeuryExcuter_TripleKey_ = new SQESelectTripleKey();
            }

            string query = LoadText(Values.MakeString(_queryResourcesDirectoryPath, _dataName));
            ATripleKeyData retData = sqliteQeuryExcuter_TripleKey_.Execute(query, _getDataInstanceDelegate, _key1, _key2, _key3);

            return retData;
        }

        #endregion

        #region DATA BASE METHOD
        public static SQLiteDB OpenDB()
        {
            if (db_ == null)
            {
                db_ = new SQLiteDB();
                try
                {
                    db_.Open(Common.DbFilePath);
                    Debug.Log(Values.MakeString("OPenDB :: ", Common.DbFilePath));
                }
                catch (Exception _e)
                {
                    Debug.LogError(_e);
                    Debug.Log("OPenDB");
                    db_.Close();
                    db_ = null;
                }
            }

            return db_;
        }

        public static SQLiteDB OpenUpdateDB()
        {
            if (updateDB_ == null)
            {
                updateDB_ = new SQLiteDB();
                try
                {
                    updateDB_.Open(Common.DbFilePath);
                }
                catch (Exception _e)
                {
                    Debug.LogError(_e);
                    Debug.Log("OpenUpdateDB");
                    updateDB_.Close();
                    updateDB_ = null;
                }
            }

            return updateDB_;
        }

        public static void CloseDB()
        {
            if (db_ != null)
            {
                db_.Close();
                db_ = null;
            }
            
            if (updateDB_ != null)
            {
                updateDB_.Close();
                updateDB_ = null;
            }
        }

        void OnDestroy()
        {
            CloseDB();
        }
		public static void CopyDBFile()
		{
		}

        private static byte[] GetUpdateDBStream()
        {
            FileStream fs = File.Open(Common.UpdateDBFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader br = new BinaryReader(fs);

            byte[] bytes = br.ReadBytes((int)fs.Length);

            fs.Close();
            fs = null;
            br.Close();
            br = null;

            return bytes;
        }

        private static void WriteDB(byte[] _bytes)
        {
            FileStream fs = File.Open(Common.WriteDbFilePath, FileMode.Create, FileAccess.Write, FileShare.Write);
            BinaryWriter bw = new BinaryWriter(fs);

            fs.Position = 0;

            bw.Write(_bytes);

            bw.Close();
            bw = null;

            fs.Close();
            fs = null;
        }
        #endregion
    }
}
