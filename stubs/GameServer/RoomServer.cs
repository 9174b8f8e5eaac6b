// Stand-in for the game's multiplayer room server: a TCP listener on the loopback address that NetEventHandler's
// TCPClient connects to (GameRequests.MultiJoin hands out its address). It speaks the game's SocketStream packets: a
// 32-byte header (int32 type as the game's NetEvent order, int32 payload size, the rest zero), then the fields in the
// order the game packs and unpacks them (int32, int64, float32 little-endian, bool one byte, string = int32 byte count +
// UTF-8). It runs one room at a time for the players who join: ready when full (4) or after ReadyWait with no one new,
// game start when all came in, the race start countdown when all loaded, relays, goals, the finish time and the result,
// which it reports to the game server (GameRequests.MultiRaceResult) for MutilRaceEnd to pay.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Revolt3.GameServer
{
	public sealed class RoomServer : IDisposable
	{
		// NetEvent, in the game's order.
		internal enum Packet
		{
			RES_CONNACT, REQ_COMEIN_GAME, NOTI_USER_COME_IN, NOTI_USER_COME_OUT, NOTI_ROOM_READY, REQ_EXIT_ROOM, RES_EXIT_ROOM,
			REQ_JOIN_ROOM, RES_JOIN_ROOM, NOTI_MOVE, NOTI_USE_ITEM, NOTI_GET_ITEM, NOTI_USE_ITEM_NITRO, NOTI_GAME_START,
			REQ_LOAD_COMPLETED, NOTI_RACE_START, REQ_GOAL, NOTI_GOAL, NOTI_FINISH_TIME, NOTI_RACE_RESULT, NOTI_ITEM_HIT,
			NOTI_ALRAM_ITEM_HIT, NOTIFY_PEER_PING,
		}

		const int HeaderSize = 32, MaxUsers = 4, MultiMode = 3, StartCount = 5, PayloadLimit = 10240 - HeaderSize;

		/// <summary>How long a room that is not full waits for one more player before it starts with those it has
		/// (REVOLT3_ROOM_WAIT seconds, default 10).</summary>
		public static TimeSpan ReadyWait = TimeSpan.FromSeconds(double.TryParse(Environment.GetEnvironmentVariable("REVOLT3_ROOM_WAIT"), out double s) ? s : 10);
		/// <summary>The time the others have to finish once the first player reached the goal.</summary>
		public static int FinishSeconds = 10;

		readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
		readonly Action<string, IReadOnlyList<(ulong uuid, int rank, int lapTime)>> m_Report;
		readonly object m_Lock = new object();
		readonly List<Room> m_Rooms = new List<Room>();
		readonly Timer m_Clock;
		int m_RoomCount;

		public IPEndPoint EndPoint => (IPEndPoint)m_Listener.LocalEndpoint;

		/// <summary>Starts listening on a free loopback port; _report gets each finished race (rank from 1).</summary>
		public RoomServer(Action<string, IReadOnlyList<(ulong uuid, int rank, int lapTime)>> _report)
		{
			m_Report = _report;
			m_Listener.Start();
			Task.Run(Accept);
			m_Clock = new Timer(_ => Tick(), null, 100, 100);
		}

		#region Connections
		sealed class Player
		{
			public Socket Socket;
			public Room Room;
			public int Idx;
			public ulong Uuid;
			public string Nickname, Pic, Nation;
			public long Money;
			public int[] Car;				// index, joint, operation, control, tire, upgrade level, decal slot, 3 x 4 paints
			public bool CameIn, Loaded, Finished;
			public int Rank, LapTime, MoveRank;
		}

		async Task Accept()
		{
			while (true)
			{
				Socket socket;
				try { socket = await m_Listener.AcceptSocketAsync(); }
				catch (Exception) { return; }
				socket.NoDelay = true;
				new Thread(() => Receive(new Player { Socket = socket })) { IsBackground = true, Name = "RoomServer peer" }.Start();
			}
		}

		void Receive(Player _player)
		{
			var buffer = new List<byte>();
			var chunk = new byte[4096];
			try
			{
				while (true)
				{
					int read = _player.Socket.Receive(chunk);
					if (read <= 0)
						break;
					buffer.AddRange(chunk.AsSpan(0, read).ToArray());
					while (buffer.Count >= HeaderSize)
					{
						byte[] head = buffer.GetRange(0, HeaderSize).ToArray();
						int type = BinaryPrimitives.ReadInt32LittleEndian(head);
						int size = BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
						if (size < 0 || size > PayloadLimit)
							throw new InvalidOperationException("bad packet size " + size);
						if (buffer.Count < HeaderSize + size)
							break;
						byte[] payload = buffer.GetRange(HeaderSize, size).ToArray();
						buffer.RemoveRange(0, HeaderSize + size);
						lock (m_Lock)
							Handle(_player, (Packet)type, payload);
					}
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException || e is ArgumentOutOfRangeException)
			{
			}
			lock (m_Lock)
				Leave(_player);
			_player.Socket.Close();
		}

		static void Send(Player _player, Packet _type, Writer _fields = null)
		{
			byte[] payload = _fields?.Bytes ?? Array.Empty<byte>();
			byte[] packet = new byte[HeaderSize + payload.Length];
			BinaryPrimitives.WriteInt32LittleEndian(packet, (int)_type);
			BinaryPrimitives.WriteInt32LittleEndian(packet.AsSpan(4), payload.Length);
			payload.CopyTo(packet, HeaderSize);
			try { _player.Socket.Send(packet); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
		}
		#endregion

		#region Room
		enum Step { Waiting, Ready, Loading, Countdown, Race, Finishing, Over }

		sealed class Room
		{
			public string Key;
			public Step Step;
			public readonly List<Player> Players = new List<Player>();
			public DateTime LastJoin, NextTick;
			public int Count;				// race start count sent, or finish seconds left
		}

		void Handle(Player _player, Packet _type, byte[] _payload)
		{
			var read = new Reader(_payload);
			Room room = _player.Room;
			switch (_type)
			{
				case Packet.REQ_JOIN_ROOM: Join(_player, read); break;
				case Packet.REQ_COMEIN_GAME:
					if (room?.Step == Step.Ready) { _player.CameIn = true; CheckGameStart(room); }
					break;
				case Packet.REQ_LOAD_COMPLETED:
					if (room?.Step == Step.Loading) { _player.Loaded = true; CheckLoaded(room); }
					break;
				case Packet.NOTI_MOVE:
					if (room == null) break;
					read.Long(); read.Float(); read.Float(); read.Float(); read.Bool(); read.Bool();
					for (int i = 0; i < 12; i++) read.Float();
					_player.MoveRank = read.Int();
					Relay(room, _player, _type, _payload, false);
					break;
				// Taking a box and using an item happen on the echo, for the user too; the rest go to the others.
				case Packet.NOTI_GET_ITEM:
				case Packet.NOTI_USE_ITEM:
					if (room != null) Relay(room, _player, _type, _payload, true);
					break;
				case Packet.NOTI_USE_ITEM_NITRO:
				case Packet.NOTI_ITEM_HIT:
				case Packet.NOTI_ALRAM_ITEM_HIT:
					if (room != null) Relay(room, _player, _type, _payload, false);
					break;
				case Packet.REQ_GOAL:
					if (room != null && (room.Step == Step.Race || room.Step == Step.Finishing) && !_player.Finished)
						Goal(room, _player, read);
					break;
				case Packet.REQ_EXIT_ROOM:
					Send(_player, Packet.RES_EXIT_ROOM);
					Leave(_player);
					break;
				case Packet.NOTIFY_PEER_PING:
					break;
			}
		}

		void Join(Player _player, Reader _read)
		{
			if (_player.Room != null)
				return;
			_read.Int();
			_player.Uuid = (ulong)_read.Long();
			_player.Nickname = _read.Str();
			_player.Money = _read.Long();
			_read.Int();
			_player.Car = Enumerable.Range(0, 19).Select(_ => _read.Int()).ToArray();
			_player.Pic = _read.Str();
			_player.Nation = _read.Str();

			Room room = m_Rooms.FirstOrDefault(r => r.Step == Step.Waiting && r.Players.Count < MaxUsers);
			if (room == null)
				m_Rooms.Add(room = new Room { Key = DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + ++m_RoomCount });

			var answer = new Writer().Int(0).Str(room.Key).Int(room.Players.Count);
			foreach (Player other in room.Players)
				answer.Long((long)other.Uuid).Str(other.Pic).Str(other.Nation).Str(other.Nickname);
			Send(_player, Packet.RES_JOIN_ROOM, answer);
			foreach (Player other in room.Players)
				Send(other, Packet.NOTI_USER_COME_IN, new Writer().Long((long)_player.Uuid).Str(_player.Pic).Str(_player.Nation).Str(_player.Nickname));

			_player.Room = room;
			room.Players.Add(_player);
			room.LastJoin = DateTime.UtcNow;
			if (room.Players.Count == MaxUsers)
				Ready(room);
		}

		void Ready(Room _room)
		{
			_room.Step = Step.Ready;
			foreach (Player player in _room.Players)
				Send(player, Packet.NOTI_ROOM_READY);
		}

		void CheckGameStart(Room _room)
		{
			if (_room.Players.Count == 0 || _room.Players.Any(p => !p.CameIn))
				return;
			_room.Step = Step.Loading;
			var start = new Writer().Int(1).Int(MultiMode).Int(_room.Players.Count);
			for (int i = 0; i < _room.Players.Count; i++)
			{
				Player player = _room.Players[i];
				player.Idx = i;
				start.Int(i).Long((long)player.Uuid).Str(player.Pic).Str(player.Nickname).Long(player.Money);
				foreach (int value in player.Car)
					start.Int(value);
			}
			foreach (Player player in _room.Players)
				Send(player, Packet.NOTI_GAME_START, start);
		}

		void CheckLoaded(Room _room)
		{
			if (_room.Players.Count == 0 || _room.Players.Any(p => !p.Loaded))
				return;
			_room.Step = Step.Countdown;
			_room.Count = 0;
			_room.NextTick = DateTime.UtcNow;
		}

		static void Relay(Room _room, Player _from, Packet _type, byte[] _payload, bool _echo)
		{
			var fields = new Writer().Raw(_payload);
			foreach (Player player in _room.Players)
				if (_echo || player != _from)
					Send(player, _type, fields);
		}

		void Goal(Room _room, Player _player, Reader _read)
		{
			_read.Long();
			_read.Int();
			_player.LapTime = _read.Int();
			_player.Finished = true;
			_player.Rank = _room.Players.Count(p => p.Finished);
			foreach (Player player in _room.Players)
				Send(player, Packet.NOTI_GOAL, new Writer().Long((long)_player.Uuid).Int(_player.Rank).Int(_player.LapTime));
			if (_room.Step == Step.Race)
			{
				_room.Step = Step.Finishing;
				_room.Count = FinishSeconds;
				_room.NextTick = DateTime.UtcNow;
			}
			CheckOver(_room);
		}

		void CheckOver(Room _room)
		{
			if (_room.Step != Step.Finishing || (_room.Count > 0 && _room.Players.Any(p => !p.Finished)))
				return;
			_room.Step = Step.Over;
			// Those still on the track follow the finishers in the order their last move reported.
			int rank = _room.Players.Count(p => p.Finished);
			foreach (Player player in _room.Players.Where(p => !p.Finished).OrderBy(p => p.MoveRank == 0 ? int.MaxValue : p.MoveRank))
			{
				player.Rank = ++rank;
				player.LapTime = 0;
			}
			var result = _room.Players.OrderBy(p => p.Rank).Select(p => (p.Uuid, p.Rank, p.LapTime)).ToList();
			m_Report?.Invoke(_room.Key, result);
			var fields = new Writer().Int(result.Count);
			foreach (var (uuid, rank_, lapTime) in result)
				fields.Long((long)uuid).Int(rank_).Int(lapTime);
			foreach (Player player in _room.Players)
				Send(player, Packet.NOTI_RACE_RESULT, fields);
		}

		void Leave(Player _player)
		{
			Room room = _player.Room;
			if (room == null)
				return;
			_player.Room = null;
			int idx = room.Players.IndexOf(_player);
			room.Players.Remove(_player);
			foreach (Player other in room.Players)
				Send(other, Packet.NOTI_USER_COME_OUT, new Writer().Int(idx).Long((long)_player.Uuid));
			if (room.Players.Count == 0)
				m_Rooms.Remove(room);
			else if (room.Step == Step.Ready)
				CheckGameStart(room);
			else if (room.Step == Step.Loading)
				CheckLoaded(room);
			else
				CheckOver(room);
		}

		/// <summary>The clock: rooms that waited long enough get ready, the race start count and the finish time run,
		/// and every 5 s each player gets a ping to echo.</summary>
		void Tick()
		{
			lock (m_Lock)
			{
				DateTime now = DateTime.UtcNow;
				foreach (Room room in m_Rooms.ToList())
				{
					if (room.Step == Step.Waiting && room.Players.Count > 0 && now - room.LastJoin >= ReadyWait)
						Ready(room);
					else if ((room.Step == Step.Countdown || room.Step == Step.Finishing) && now >= room.NextTick)
					{
						room.NextTick = now.AddSeconds(1);
						if (room.Step == Step.Countdown)
						{
							room.Count++;
							foreach (Player player in room.Players)
								Send(player, Packet.NOTI_RACE_START, new Writer().Int(room.Count));
							if (room.Count == StartCount)
								room.Step = Step.Race;
						}
						else
						{
							foreach (Player player in room.Players)
								Send(player, Packet.NOTI_FINISH_TIME, new Writer().Int(room.Count));
							room.Count--;
							CheckOver(room);
						}
					}
					if (room.Step == Step.Over && room.Players.Count == 0)
						m_Rooms.Remove(room);
				}
				if (now.Second % 5 == 0 && now.Millisecond < 100)
					foreach (Player player in m_Rooms.SelectMany(r => r.Players))
						Send(player, Packet.NOTIFY_PEER_PING);
			}
		}
		#endregion

		#region Fields
		sealed class Writer
		{
			readonly List<byte> m_Bytes = new List<byte>();
			public byte[] Bytes => m_Bytes.ToArray();

			public Writer Int(int _value) { var b = new byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, _value); m_Bytes.AddRange(b); return this; }
			public Writer Long(long _value) { var b = new byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, _value); m_Bytes.AddRange(b); return this; }
			public Writer Str(string _value) { byte[] b = Encoding.UTF8.GetBytes(_value ?? string.Empty); Int(b.Length); m_Bytes.AddRange(b); return this; }
			public Writer Raw(byte[] _bytes) { m_Bytes.AddRange(_bytes); return this; }
		}

		sealed class Reader
		{
			readonly byte[] m_Bytes;
			int m_At;
			public Reader(byte[] _bytes) { m_Bytes = _bytes; }

			ReadOnlySpan<byte> Take(int _count)
			{
				if (_count < 0 || m_At + _count > m_Bytes.Length)
					throw new ArgumentOutOfRangeException(nameof(_count));
				m_At += _count;
				return m_Bytes.AsSpan(m_At - _count, _count);
			}

			public int Int() => BinaryPrimitives.ReadInt32LittleEndian(Take(4));
			public long Long() => BinaryPrimitives.ReadInt64LittleEndian(Take(8));
			public float Float() => BinaryPrimitives.ReadSingleLittleEndian(Take(4));
			public bool Bool() => Take(1)[0] != 0;
			public string Str() => Encoding.UTF8.GetString(Take(Int()));
		}
		#endregion

		public void Dispose()
		{
			m_Clock.Dispose();
			m_Listener.Stop();
		}
	}
}
