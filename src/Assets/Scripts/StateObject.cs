using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>One connection to a room server (TCPClient or UDPClient makes it).</summary>
public class StateObject
{
	public string id;
	public PeerState state = PeerState.PEER_STATE_DISCONNECTED;
	// Packets NetEventHandler has unpacked, waiting for its UpdateQueue (main thread only).
	public Queue<SocketStream> recvQueue = new Queue<SocketStream>();

	internal Socket socket_;
	// What the socket thread received (and the local connect result), until the client component hands it on.
	internal readonly ConcurrentQueue<SocketStream> arrived_ = new ConcurrentQueue<SocketStream>();
	internal volatile bool lost_;
	internal bool closeReported_;

	// UDP reliable sends: resent until acknowledged; sequence numbers already delivered.
	internal readonly SlidingWindowSendBuff window_ = new SlidingWindowSendBuff();
	internal uint nextSeq_;
	internal readonly HashSet<uint> seenSeq_ = new HashSet<uint>();
}
