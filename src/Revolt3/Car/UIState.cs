/*
 * Carries five display stat values for a car part and combines them. Each constructor copies the
 * values from an operation, control or tire table row, zeroing them and logging an error when the
 * row is null. The + operator sums two states field by field, and * scales each field by an
 * upgrade row's factor. Both operators return a new UIState and leave their operands unchanged.
 */
using UnityEngine;

using MyData.Data;

namespace Revolt3.Car
{
    public class UIState
    {
        public float UITopSpeed;
        public float UIAccelerator;
        public float UIHandling;
        public float UINitro;
        public float TotalScore;

        #region public function

        /// <summary>
        /// Starts every value at 0, so the result can be used as a neutral starting sum for +.
        /// </summary>
        public UIState()
        {
            Reset();
        }

        /// <summary>コンストラクタ: 引数にはテーブルを※渡します</summary>
        public UIState(RV3_CarOperationTable _Data)
        {
            // A null row gives an all-zero state instead of an exception, so callers can still add
            // it to others.
            if (_Data == null)
            {
                Reset();
                Debug.LogError("!!! UIState : RV3_CarOperationTable == null");
                return;
            }
            UITopSpeed = _Data.UITopSpeed;
            UIAccelerator = _Data.UIAccelerator;
            UIHandling = _Data.UIHandling;
            UINitro = _Data.UINitro;
            TotalScore = _Data.TotalScore;
        }
        public UIState(RV3_CarControlTable _Data)
        {
            if (_Data == null)
            {
                Reset();
                Debug.LogError("!!! UIState : RV3_CarControlTable == null");
                return;
            }
            UITopSpeed = _Data.UITopSpeed;
            UIAccelerator = _Data.UIAccelerator;
            UIHandling = _Data.UIHandling;
            UINitro = _Data.UINitro;
            TotalScore = _Data.TotalScore;
        }
        public UIState(RV3_CarTireTable _Data)
        {
            if (_Data == null)
            {
                Reset();
                Debug.LogError("!!! UIState : RV3_CarTireTable == null");
                return;
            }
            UITopSpeed = _Data.UITopSpeed;
            UIAccelerator = _Data.UIAccelerator;
            UIHandling = _Data.UIHandling;
            UINitro = _Data.UINitro;
            TotalScore = _Data.TotalScore;
        }
        /// <summary>リセットを行うだけです</summary>
        public void Reset()
        {
            // Also used by each table constructor when its row is null.
            UITopSpeed = 0.0f;
            UIAccelerator = 0.0f;
            UIHandling = 0.0f;
            UINitro = 0.0f;
            TotalScore = 0.0f;
        }
        #endregion // public function

        #region static operator function

        /// <summary>
        /// Only op2 is checked, so a null op1 throws. A null op2 returns a copy of op1, so the
        /// result is a new object either way.
        /// </summary>
        public static UIState operator +(UIState op1, UIState op2)
        {
            UIState _state = new UIState();

            if (op2 == null)
            {
                _state.UITopSpeed    = op1.UITopSpeed;
                _state.UIAccelerator = op1.UIAccelerator;
                _state.UIHandling    = op1.UIHandling;
                _state.UINitro       = op1.UINitro;
                _state.TotalScore    = op1.TotalScore;
                return _state;
            }

            // For example, UITopSpeed 10 plus 4 gives 14; the other fields are summed the same
            // way.
            _state.UITopSpeed    = op1.UITopSpeed + op2.UITopSpeed;
            _state.UIAccelerator = op1.UIAccelerator + op2.UIAccelerator;
            _state.UIHandling    = op1.UIHandling + op2.UIHandling;
            _state.UINitro       = op1.UINitro + op2.UINitro;
            _state.TotalScore    = op1.TotalScore + op2.TotalScore;

            return _state;
        }

        /// <summary>UIState と RV3_CarUpgradeTable を乗算した UIState を返します</summary>
        public static UIState operator *(UIState state, RV3_CarUpgradeTable upgrade)
        {
            UIState _state = new UIState();

            // A null upgrade acts as a factor of 1 for every field and returns a copy of state.
            if (upgrade == null)
            {
                _state.UITopSpeed    = state.UITopSpeed;
                _state.UIAccelerator = state.UIAccelerator;
                _state.UIHandling    = state.UIHandling;
                _state.UINitro       = state.UINitro;
                _state.TotalScore    = state.TotalScore;
                return _state;
            }

            // Each field uses its own factor: UITopSpeed 14 with an upgrade UITopSpeed of 1.5
            // gives 21.
            _state.UITopSpeed    = state.UITopSpeed  * upgrade.UITopSpeed;
            _state.UIAccelerator = state.UIAccelerator * upgrade.UIAccelerator;
            _state.UIHandling    = state.UIHandling * upgrade.UIHandling;
            _state.UINitro       = state.UINitro * upgrade.UINitro;
            _state.TotalScore    = state.TotalScore * upgrade.TotalScore;

            return _state;
        }
        #endregion // static operator function
    }
}
