/*
 * Ad subclass whose Init and Show only forward to AdsBase, which resets state and stores the
 * callbacks.
 */
using UnityEngine;

public class AdsGoogle : AdsBase
{
    

    //-------------------------------------------

    public override void Init()
    {
        base.Init();
    }

    public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
    {
        base.Show(finish, skip, fail);
    }
}
