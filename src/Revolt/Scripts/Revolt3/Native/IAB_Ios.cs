/*
 * iOS billing backend whose calls all do nothing, and GetItemID returns null, so Init never
 * reports completion through it.
 */
using UnityEngine;
using Revolt3;

namespace Revolt3
{
    public class IAB_Ios : IAB_Base
    {

        public override void Init()
        {
        }

        public override void BillingStart(int _itemID, string _payload)
        {
        }

        public override void BillingResult(string _msg)
        {
        }

        public override void BillingError(string _msg)
        {
        }

        public override string GetItemID(int _itemID)
        {
            return null;
        }
    }
}
