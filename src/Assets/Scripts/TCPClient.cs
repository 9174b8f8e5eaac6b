using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>TCP transport of the room protocol (NetEventHandler adds it when its socketType is TCP).</summary>
public class TCPClient : MonoBehaviour
{
	static readonly List<StateObject> peers_ = new List<StateObject>();

	public static StateObject Connect(string _ip, int _port)
	{
		return SocketClient.Connect(peers_, SocketType.Stream, ProtocolType.Tcp, _ip, _port);
	}

	public static void Send(StateObject _peer, SocketStream _stream)
	{
		SocketClient.Transmit(_peer, _stream.ToBytes());
	}

	public static void ClosePeer(StateObject _peer)
	{
		SocketClient.Close(_peer, true);
	}

	void Update()
	{
		foreach (StateObject peer in peers_.ToArray())
		{
			if (SocketClient.Dispatch(peer))
				peers_.Remove(peer);
		}
	}
}
