/*
 * Ad provider whose Init and Show only forward to AdsBase, passing the finish, skip and fail
 * callbacks through unchanged.
 */
using Revolt3;
using static Revolt3.Constants;

using UISystem;

using UnityEngine;
using System.Collections.Generic;


public class AdsVungle : AdsBase
{

    Dictionary<string, object> m_Opt;

    public AdsVungle()
            : base()
    {

    }

    public override void Init() {
        base.Init();
    }


	public override void Show( DelegateDefault finish = null, 
							   DelegateDefault skip = null, 
							   DelegateDefault fail = null )
    {
        base.Show(finish, skip, fail);
	}

}
