/*
 * Keeps a label reference and a message list created in Awake, together with a 40-entry limit and
 * a delimiter string.
 */
using UnityEngine;
using System.Collections.Generic;

public class OutputText : MonoBehaviour
{
	private const int MAX_LOG_COUNT = 40;
	[SerializeField] private UILabel label_ = null;									// @@ 라벨
	private List<string> m_LogList;													// @@ 기록 리스트
	private readonly string m_Delimiter = "\n! ";									// @@ 구분기호
	
	// @@ 각성
	void Awake()
	{
		m_LogList = new List<string>();
	}
	
	// @@ 설정 텍스트
	public void SetText(string msg)
	{
	}
}
