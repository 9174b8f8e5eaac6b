/*
 * Contract that lets IABMgr initialise, buy and map shop ids through any platform's billing
 * backend.
 */
using UnityEngine;

namespace Revolt3
{
    public abstract class IAB_Base : MonoBehaviour
    {
        public abstract void Init();

        public abstract void BillingStart(int _itemID, string _payload);
        public abstract void BillingResult(string _msg);
        public abstract void BillingError(string _msg);

        public abstract string GetItemID(int _itemID);
    }
}
