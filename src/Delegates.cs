public delegate void DelegateDefault();
public delegate void DelegateInt(int _value);
public delegate void DelegateBool(bool _value);
public delegate void DelegateCallback<T>(T _value);

namespace AssetBundles
{
	public delegate void DelegateObject(UnityEngine.Object _obj);
}
