/*
 * Holds one car's saved customization state as a Unity-serializable record: the track levels,
 * unlock flags per step, paint data and decal data. The only logic is in the constructor, which
 * fills the paint rows with -1.
 */
using UnityEngine;
using Revolt3.Car;
using MyData.Data;

namespace Revolt3.Car
{
    [System.Serializable]
    public class CarParts
    {
        #region use UnityEngine.Inspector

        [HideInInspector]
        public int index;
        public int jointid;
        public int operationLevel; // operation ステップ値
        public int controlLevel;   // control ステップ値
        public int tireLevel;      // tire ステップ値
        public int upgradeLevel;

        public int decalSlot;

        public int useQty;
        public int[] operationStep = new int[4];        // アンロックしたか; if 1 is unlock
        public int[] controlStep = new int[4];
        public int[] tireStep = new int[4];

        public int[][] paintInfo = new int[3][];         // 0:ペイント番号 1~3ペイントの色情報
        public int[] decalBuyInfo = new int[3];         // デカールの購入状態

        public CarParts()
        {
            for (int i = 0; i < paintInfo.Length; i++)
            {
                // Each of the three paint rows starts as four -1 entries, so a row reads as unset
                // until a value is written into it.
                paintInfo[i] = new int[4]{-1,-1,-1,-1};
            }
        }
        #endregion // use UnityEngine.Inspector

    }
}
