using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// UDP transport of the room protocol (NetEventHandler adds it when its socketType is UDP): one packet per datagram.
/// A reliable send carries a sequence number and is resent until the other side acknowledges it (SlidingWindowSendBuff).
/// </summary>
public class UDPClient : MonoBehaviour
{
	static readonly List<StateObject> peers_ = new List<StateObject>();

	public static StateObject Connect(string _ip, int _port)
	{
		return SocketClient.Connect(peers_, SocketType.Dgram, ProtocolType.Udp, _ip, _port);
	}

	public static void Send(StateObject _peer, SocketStream _stream, bool _reliable)
	{
		if (_peer == null)
			return;

		_stream.flags_ = _reliable ? SocketStream.FLAG_RELIABLE : 0;
		_stream.seq_ = _reliable ? ++_peer.nextSeq_ : 0;

		byte[] buff = _stream.ToBytes();
		if (_reliable)
			_peer.window_.Push(_stream.seq_, ref buff);

		SocketClient.Transmit(_peer, buff);
	}

	/// <summary>_notify: whether NetEventHandler hears of the close.</summary>
	public static void ClosePeer(StateObject _peer, bool _notify)
	{
		SocketClient.Close(_peer, _notify);
	}

	void Update()
	{
		foreach (StateObject peer in peers_.ToArray())
		{
			if (peer.state == PeerState.PEER_STATE_CONNECTED && peer.window_.IsUpdate(Time.unscaledDeltaTime))
			{
				foreach (SlidingWindowSendBuff.UDPBuff buff in peer.window_.ReliableStreamList.ToArray())
					SocketClient.Transmit(peer, buff.stream);
			}

			if (SocketClient.Dispatch(peer))
				peers_.Remove(peer);
		}
	}
}
