/*
 * Holds a reinforcement step's coin cost, experience gain and material slots, along with the five
 * display stats it inherits from UIState. Each constructor fills the display stats, either by
 * zeroing them or by copying them from an operation, control or tire step.
 */
using UnityEngine;

using Revolt3.Car;
using MyData.Data;

namespace Revolt3.Car
{
    public class Reinforce : UIState
    {
        #region public function

        public int CoinCost;
        public int GetExp;
        /// <summary>
        /// MaterialType and MaterialCost are parallel arrays indexed by material slot, and both
        /// start zero-filled.
        /// </summary>
        public int[] MaterialType = new int[Constants.Table.MaxReinforceMaterial];
        public int[] MaterialCost = new int[Constants.Table.MaxReinforceMaterial];

        public Reinforce()
        {
            SetData();
        }
        /// <summary>
        /// The step constructors copy only the display stats, so CoinCost, GetExp and the material
        /// arrays keep their defaults.
        /// </summary>
        public Reinforce(CarOperationStep _Data)
        {
            SetData(_Data);
        }
        public Reinforce(CarControlStep _Data)
        {
            SetData(_Data);
        }
        public Reinforce(CarTireStep _Data)
        {
            SetData(_Data);
        }

        public void SetData()
        {
            // Indices 0 to 2 are written here, so MaxReinforceMaterial must be at least three.
            MaterialType[0] = 0;
            MaterialCost[0] = 0;

            MaterialType[1] = 0;
            MaterialCost[1] = 0;

            MaterialType[2] = 0;
            MaterialCost[2] = 0;

            GetExp = 0;
            UITopSpeed      = 0.0f;
            UIAccelerator   = 0.0f;
            UIHandling      = 0.0f;
            UINitro         = 0.0f;
            TotalScore      = 0.0f;
        }
        /// <summary>
        /// The three step overloads copy the same five fields.
        /// </summary>
        public void SetData(CarOperationStep _Data)
        {
            UITopSpeed      = _Data.UITopSpeed;
            UIAccelerator   = _Data.UIAccelerator;
            UIHandling      = _Data.UIHandling;
            UINitro         = _Data.UINitro;
            TotalScore      = _Data.TotalScore;
        }
        public void SetData(CarControlStep _Data)
        {
            UITopSpeed      = _Data.UITopSpeed;
            UIAccelerator   = _Data.UIAccelerator;
            UIHandling      = _Data.UIHandling;
            UINitro         = _Data.UINitro;
            TotalScore      = _Data.TotalScore;
        }
        public void SetData(CarTireStep _Data)
        {
            UITopSpeed      = _Data.UITopSpeed;
            UIAccelerator   = _Data.UIAccelerator;
            UIHandling      = _Data.UIHandling;
            UINitro         = _Data.UINitro;
            TotalScore      = _Data.TotalScore;
        }
        #endregion // public function
    }
}
