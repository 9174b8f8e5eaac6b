using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// What TCPClient and UDPClient share: connecting to the address the server handed out, the receive thread that
/// cuts the bytes into packets with ProtocolParser, and handing packets and the close to NetEventHandler on the
/// main thread (from the client component's Update), where the dispatcher table and the peer queues live.
/// </summary>
internal static class SocketClient
{
	internal static StateObject Connect(List<StateObject> _peers, SocketType _type, ProtocolType _protocol, string _ip, int _port)
	{
		StateObject peer = new StateObject();
		peer.socket_ = new Socket(_type, _protocol);
		if (_type == SocketType.Stream)
			peer.socket_.NoDelay = true;

		_peers.Add(peer);
		Task.Run(() => Open(peer, _ip, _port));

		return peer;
	}

	static async Task Open(StateObject _peer, string _ip, int _port)
	{
		ResultConnectStream result = new ResultConnectStream();
		result.peer = _peer;

		try
		{
			await _peer.socket_.ConnectAsync(_ip, _port);
			_peer.state = PeerState.PEER_STATE_CONNECTED;
		}
		catch (Exception e)
		{
			result.result = e is SocketException se ? (int)se.SocketErrorCode : (int)SocketError.SocketError;
		}

		// The connect result goes first, then whatever the thread receives.
		_peer.arrived_.Enqueue(result);

		if (result.result == 0)
			new Thread(() => Receive(_peer)) { IsBackground = true, Name = "SocketClient " + _ip + ":" + _port }.Start();
	}

	static void Receive(StateObject _peer)
	{
		bool datagram = _peer.socket_.SocketType == SocketType.Dgram;
		ProtocolParser parser = new ProtocolParser();
		byte[] buff = new byte[datagram ? 65536 : 10240];

		try
		{
			while (true)
			{
				int read = datagram ? _peer.socket_.Receive(buff) : _peer.socket_.Receive(buff, 0, Math.Min(buff.Length, parser.RemainBuffSize()), SocketFlags.None);
				if (read <= 0)
					break;
				if (read > parser.RemainBuffSize())
					continue;

				parser.CopyBuff(buff, read);

				SocketStream stream;
				while (parser.execute(out stream) == ParserResult.PARSER_OK)
				{
					if (stream.GetHeader().type != (int)NetEvent.RES_CONNACT)
						_peer.arrived_.Enqueue(stream);
				}

				// A datagram holds whole packets: drop what is left of a broken one.
				if (datagram && parser.GetBuffSize() > 0)
					parser = new ProtocolParser();
			}
		}
		catch (SocketException)
		{
		}
		catch (ObjectDisposedException)
		{
		}

		_peer.lost_ = true;
	}

	/// <summary>Main thread: hands on what arrived. Returns true once the peer is finished (closed or never connected).</summary>
	internal static bool Dispatch(StateObject _peer)
	{
		bool lost = _peer.lost_;
		SocketStream stream;

		while (_peer.arrived_.TryDequeue(out stream))
		{
			if ((stream.flags_ & SocketStream.FLAG_ACK) != 0)
			{
				_peer.window_.Acknowledge(stream.seq_);
				continue;
			}

			if ((stream.flags_ & SocketStream.FLAG_RELIABLE) != 0)
			{
				SocketStream ack = new SocketStream((NetEvent)stream.GetHeader().type);
				ack.flags_ = SocketStream.FLAG_ACK;
				ack.seq_ = stream.seq_;
				Transmit(_peer, ack.ToBytes());

				if (!_peer.seenSeq_.Add(stream.seq_))
					continue;
			}

			if (stream is ResultConnectStream connect && connect.result != 0)
				_peer.closeReported_ = true;

			try
			{
				NetEventHandler.OnRecv(_peer, stream);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		if (lost && !_peer.closeReported_)
		{
			_peer.closeReported_ = true;
			_peer.state = PeerState.PEER_STATE_DISCONNECTED;
			NetEventHandler.OnClose(_peer);
		}

		return _peer.closeReported_ && _peer.arrived_.IsEmpty;
	}

	internal static void Transmit(StateObject _peer, byte[] _buff)
	{
		if (_peer == null || _peer.state != PeerState.PEER_STATE_CONNECTED)
		{
			Debug.LogWarning("Not Connected..");
			return;
		}

		try
		{
			_peer.socket_.Send(_buff);
		}
		catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
		{
			Debug.LogWarning("Send failed: " + e.Message);
			_peer.lost_ = true;
		}
	}

	internal static void Close(StateObject _peer, bool _notify)
	{
		if (_peer == null || _peer.socket_ == null)
			return;

		if (!_notify || _peer.state != PeerState.PEER_STATE_CONNECTED)
			_peer.closeReported_ = true;

		_peer.state = PeerState.PEER_STATE_DISCONNECTED;

		try
		{
			_peer.socket_.Shutdown(SocketShutdown.Both);
		}
		catch (Exception)
		{
		}

		_peer.socket_.Close();
	}
}
