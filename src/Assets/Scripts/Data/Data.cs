using System;

using UnityEngine;

namespace MyData
{
	/// <summary>
	/// DataBase에 정의된 Data Table들의 Record 정보에 대한 최상위 부모 클래스
	/// </summary>
	public abstract class AData
	{
		protected AData()
		{}

		/// <summary>
		/// Public entry that hands the row to OnSetData. The base OnSetData is empty, so a subclass
		/// that does not override it keeps its default values.
		/// </summary>
		public void SetData(SQLiteQuery _query)
		{
			OnSetData(_query);
		}
		
		/// <summary>
		/// Query내용을 바탕으로 Data를 생성한다.
		/// 리턴값으로 Data Class의 Instance를 넘길 수 없는 이유는, 
		/// 상속된 모든 Data Class에서 자신의 Instance를 생성하는 방식을 통해
		/// TableClass를 생성하는 과정에서 
		/// C++과는 달리 글로벌 함수인 Instance을 반드시 C# Class에 Static함수로 정의해주도록 강제하는 
		/// 인터페이스가 제공되지 않기 때문에 해당 방식의 코드는 사용될 수 없다.
		/// </summary>
		/// <param name="_query"></param>
		protected virtual void OnSetData(SQLiteQuery _query)
		{}
	}
	
	public abstract class ATripleKeyData : AData
	{
		protected ATripleKeyData()
		{}

		/// <summary>
		/// These key type getters return null unless a subclass overrides them with the type of its
		/// key column.
		/// </summary>
		public virtual Type GetKey1Type()
		{
			return null;
		}
		
		public virtual Type GetKey2Type()
		{
			return null;
		}
		
		public virtual Type GetKey3Type()
		{
			return null;
		}
	}
	
	public abstract class ADoubleKeyData : AData
	{
		protected ADoubleKeyData()
		{}

		public virtual Type GetKey1Type()
		{
			return null;
		}
		
		public virtual Type GetKey2Type()
		{
			return null;
		}
	}
	
	public abstract class ASingleKeyData : AData
	{
		protected ASingleKeyData()
		{}

		public virtual Type GetKey1Type()
		{
			return null;
		}
	}
}
