namespace Revolt3.Library
{
	/// <summary> A set of up to 32 flags, each named by its bit index. </summary>
	public class BitFlag
	{
		private int flags_;

		/// <summary> Starts with the flag _bit set. </summary>
		public BitFlag(int _bit)
		{
			Set(_bit);
		}

		public bool IsSet(int _bit)
		{
			return (flags_ & (1 << _bit)) != 0;
		}

		public void Set(int _bit)
		{
			flags_ |= 1 << _bit;
		}

		public void Reset(int _bit)
		{
			flags_ &= ~(1 << _bit);
		}

		public void SetFlag(int _bit, bool _value)
		{
			if (_value) Set(_bit);
			else Reset(_bit);
		}
	}
}
