/*
 * Shows the coin, Bp and gem balances and animates them when they change. Start records the
 * current values, fills the labels and starts a loop that checks the user data every 0.7 s. On
 * each difference the loop starts a counting animation from the recorded value, plays that
 * currency's particles and sound, and updates the recorded value. Release, which OnDestroy also
 * calls, clears the labels and has CoroutineMgr stop coroutines for this component.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Effect;

namespace UISystem.Lobby {
    public class uMoneyBar : MonoBehaviour {
        [SerializeField]
        UILabel labCoin_;
        [SerializeField]
        UILabel labBp_;
        [SerializeField]
        UILabel labGem_;
        [SerializeField]
        Ani_Particles EF_Coin;
        [SerializeField]
        Ani_Particles EF_Bp;
        [SerializeField]
        Ani_Particles EF_Gem;
        int nowCoin;
        int nowBp;
        int nowGem;

        void Start()
        {
            nowCoin = GameManager.Instance.UserData.Coin;
            nowBp = GameManager.Instance.UserData.Bp;
            nowGem = GameManager.Instance.UserData.Gem;

            // The labels are optional and checked for null, but the particle effects are used
            // without a check.
            if (labCoin_ != null)
            {
                labCoin_.text = GameManager.Instance.UserData.Coin.ToString("#,0");
            }
            if (labBp_ != null)
            {
                labBp_.text = GameManager.Instance.UserData.Bp.ToString("#,0");
            }
            if (labGem_ != null)
            {
                labGem_.text = GameManager.Instance.UserData.Gem.ToString("#,0");
            }

            CoroutineMgr.StartCoroutine(this, CorSetCoin());
        }

        IEnumerator CorSetCoin()
        {
            while (true)
            {
                if (nowCoin != GameManager.Instance.UserData.Coin)
                {
                    CoroutineMgr.StartCoroutine(this, CorUpdateCounting(nowCoin, GameManager.Instance.UserData.Coin, labCoin_));
                    EF_Coin.Play();
                    SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
                    nowCoin = GameManager.Instance.UserData.Coin;
                }

                if (nowBp != GameManager.Instance.UserData.Bp)
                {
                    CoroutineMgr.StartCoroutine(this, CorUpdateCounting(nowBp, GameManager.Instance.UserData.Bp, labBp_));
                    EF_Bp.Play();
                    SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
                    nowBp = GameManager.Instance.UserData.Bp;
                }

                if (nowGem != GameManager.Instance.UserData.Gem)
                {
                    CoroutineMgr.StartCoroutine(this, CorUpdateCounting(nowGem, GameManager.Instance.UserData.Gem, labGem_));
                    EF_Gem.Play();
                    SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
                    nowGem = GameManager.Instance.UserData.Gem;
                }

                yield return new WaitForSeconds(0.7f);
            }
        }

        IEnumerator CorUpdateCounting(int iCurrVal, int iGoalVal, UILabel cLabel, int iUpdateCount = 40)
        {
            bool isInc = iGoalVal > iCurrVal;
            // The step is an integer share of the gap over 40 updates, with a minimum of ±1. For
            // example, 100 to 1100 steps by 25, which is 40 ticks of 0.01 s. 100 to 130 gives 30 /
            // 40 = 0, so it steps by 1 across 30 ticks.
            int iIncVal = (iGoalVal - iCurrVal) / iUpdateCount;


            if (iIncVal.Equals(0))
            {
                iIncVal = isInc ? 1 : -1;
            }

            bool isUpdate = true;
            while (isUpdate)
            {
                iCurrVal += iIncVal;

                // Overshoot is clamped to the goal. For 0 to 1010 the step is 25, so the 41st step
                // reaches 1025 and is cut back to 1010, which ends the loop.
                if (isInc == true)
                {
                    if (iCurrVal >= iGoalVal) { iCurrVal = iGoalVal; }
                }
                else
                {
                    if (iCurrVal <= iGoalVal) { iCurrVal = iGoalVal; }
                }

                if (iCurrVal.Equals(iGoalVal)) { isUpdate = false; }

                // With no label the loop does not yield, so it reaches the goal within one frame.
                if (cLabel != null)
                {
                    cLabel.text = iCurrVal.ToString("#,0");
                    yield return new WaitForSeconds(0.01f);
                }
            }

            if (cLabel != null)
            {
                cLabel.text = iCurrVal.ToString("#,0");
            }
            yield return null;
        }

        /// <summary>
        /// Clears the label fields and asks CoroutineMgr to stop this component's coroutines, so
        /// the polling loop does not outlive the object.
        /// </summary>
        public void Release()
        {
            labCoin_ = null;
            labBp_ = null;
            labGem_ = null;

            CoroutineMgr.StopCoroutine(this);
        }
        void OnDestroy()
        {
            Release();
        }
    }
}
