/*
 * Routes network traffic between one TCP or UDP client component and game code. Outgoing packets
 * are SocketStream subclasses whose pack writes fields in a fixed order. Incoming bytes are cut
 * into header-plus-body streams by ProtocolParser and passed to OnRecv, which turns each into a
 * typed packet through the prototype registered with AddDispatcher and queues it on the peer. The
 * UpdateQueue coroutine then drains those queues on the main loop and calls the registered
 * callbacks; connect results go to the callback given to OnConnect. The dispatch table, peer list
 * and result callbacks are static, so every instance shares them.
 */
#define NO_DEBUG

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Compression;
using Revolt3.Car;

public class NetEventHandler : MonoBehaviour
{
    /// <summary>
    /// Shared by all peers. OnConnect overwrites it, so the callback from the latest connect
    /// receives every RES_CONNACT result.
    /// </summary>
    public static NetEventHandler.resultConnect ConnectResult;
    /// <summary>
    /// Invoked by OnClose. While it is null, OnClose also leaves the peer's state unchanged.
    /// </summary>
    public static NetEventHandler.resultClose CloseResult;

    public delegate void callback(StateObject peer, SocketStream recv);
    public delegate void resultConnect(StateObject peer, int error);
    public delegate void resultClose();

    /// <summary>
    /// Keyed by the header type of each registered prototype. OnRecv drops packets whose type has
    /// no entry here.
    /// </summary>
    private static Dictionary<int, Handler> handler = new Dictionary<int, Handler>();
    /// <summary>
    /// Holds every peer returned by OnConnect. UpdateQueue polls their receive queues, and
    /// OnApplicationQuit closes them and empties the list.
    /// </summary>
    private static List<StateObject> peerList = new List<StateObject>();
    
    /// <summary>
    /// Pairs a prototype, whose Recv turns a raw stream into its typed packet, with the callback
    /// that receives the result.
    /// </summary>
    private struct Handler
    {
        public callback recvCallback;
        public SocketStream proto;
    }

    public struct Event
    {
        public StateObject peer;
        public SocketStream stream;
    }

    private enum SocketType
    {
        TCP,
        UDP,
    }

    /// <summary>
    /// Chosen in the Inspector. It decides which client component Awake adds and which client sends
    /// and closes go through. An instance created by Instance keeps the default, TCP, the enum's
    /// first value.
    /// </summary>
    [SerializeField]SocketType socketType;

    private static NetEventHandler s_instance = null;
    /// <summary>
    /// Returns the first NetEventHandler found in the scene, or else creates a GameObject named
    /// EventHandler with a fresh one. The result is cached in s_instance for later calls.
    /// </summary>
    public static NetEventHandler Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType(typeof(NetEventHandler)) as NetEventHandler;
            }

            if (s_instance == null)
            {
                GameObject go = new GameObject("EventHandler");
                s_instance = go.AddComponent(typeof(NetEventHandler)) as NetEventHandler;
            }

            return s_instance;
        }
    }

    /// <summary>
    /// Starts the queue-draining coroutine and adds the transport component matching socketType, so
    /// socketType must be set before this component awakes.
    /// </summary>
    void Awake()
    {
        StartCoroutine(UpdateQueue());

        if (socketType == SocketType.TCP)
        {
            gameObject.AddComponent<TCPClient>();
        }
        else if (socketType == SocketType.UDP)
        {
            gameObject.AddComponent<UDPClient>();
        }
    }

    void OnDestroy()
    {
        StopCoroutine(UpdateQueue());
    }

    // Use this for initialization
    void Start()
    {
    }
    
    /// <summary>
    /// TCP peers are closed whatever their state. UDP peers are closed only when connected, with
    /// false as the second argument.
    /// </summary>
    void OnApplicationQuit()
    {
        for (int i =0; i <  peerList.Count; i++)
        {
            StateObject client = peerList[i];

            switch(socketType)
            {
                case SocketType.TCP:
                    TCPClient.ClosePeer(client);
                    break;
                case SocketType.UDP:
                    if(client.state.Equals(PeerState.PEER_STATE_CONNECTED))
                        UDPClient.ClosePeer(client, false);
                    break;
            }
            
        }

        peerList.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Main-loop dispatcher. For each peer it dequeues at most four streams per pass, so a burst of
    /// ten streams takes three passes to drain. RES_CONNACT goes to ConnectResult; other types go
    /// to their registered callback, and types without one are dropped.
    /// </summary>
    IEnumerator UpdateQueue()
    {
        while (true)
        {
            for (int i = 0; i < peerList.Count; i++ )
            {
                StateObject peer = peerList[i];
                for (int j = 0; j < 4; j++ )
                {
                    if (peer.recvQueue.Count > 0)
                    {
                        SocketStream stream = peer.recvQueue.Dequeue();
                        SocketStream.Header header = stream.GetHeader();

                        // OnRecv queues this type unconverted, so the stream must already be a
                        // ResultConnectStream or the cast throws.
                        if(header.type == (int)NetEvent.RES_CONNACT)
                        {
                            ResultConnectStream result = (ResultConnectStream)stream;
                            // ConnectResult must be set, which OnConnect does. result.result is
                            // passed on as the error code.
                            ConnectResult(peer, result.result);
                        }
                        else
                        {
                            Handler h;
                            if (handler.TryGetValue(header.type, out h))
                                h.recvCallback((StateObject)peer, stream);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Polls every 0.01 s in multiplayer and every 0.1 s otherwise; together with the
            // four-per-pass limit this caps how fast queues drain.
            if (Revolt3.GameManager.Instance.CurrentGameMode.Equals(eGameMode.MULTIPLAY))
                yield return new WaitForSeconds(0.01f);
            else
                yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Marks the peer disconnected and notifies CloseResult, but only when a close callback is
    /// registered.
    /// </summary>
    public static void OnClose(StateObject client)
    {
        Debug.Log ("Close");
        if(CloseResult != null)
        {
            client.state = PeerState.PEER_STATE_DISCONNECTED;
            CloseResult();
        }
    }

    /// <summary>
    /// Called with each parsed stream. RES_CONNACT is queued as it is. Any other type is converted
    /// by its registered prototype's Recv before queuing, and unregistered types are discarded, so
    /// dispatchers must be added before their packets arrive.
    /// </summary>
    public static void OnRecv(StateObject peer, SocketStream stream)
    {
        SocketStream.Header header = stream.GetHeader();

        if (header.type == (int)NetEvent.RES_CONNACT)
        {
            Event e = new Event();
            e.peer = peer;
            e.stream = stream;

            peer.recvQueue.Enqueue(stream);

            return;
        }

        if (handler.ContainsKey(header.type))
        {
            Event e = new Event();
            e.peer = peer;
            e.stream = handler [header.type].proto.Recv (ref stream);

            peer.recvQueue.Enqueue (e.stream);
        }
    }

    /// <summary>
    /// Registers prototype and callback under the prototype's header type. The first registration
    /// for a type wins and later ones are ignored; call ClearDispatcher to replace them.
    /// </summary>
    public static void AddDispatcher(SocketStream proto, callback cb)
    {
        SocketStream.Header header = proto.GetHeader();

        if (!handler.ContainsKey(header.type))
        {
            Handler h = new Handler();
            h.recvCallback = cb;
            h.proto = proto;

            handler[header.type] = h;
        }
    }

    public static void ClearDispatcher()
    {
        handler.Clear();
    }

    /// <summary>
    /// Closes the peer through TCPClient when socketType is TCP.
    /// </summary>
    public void Close(StateObject peer)
    {
        if(socketType == SocketType.TCP)
        {
            TCPClient.ClosePeer(peer);
        }
        else if(socketType == SocketType.UDP)
        {
        }
    }
    /// <summary>
    /// Connects through the client matching socketType, records the peer for polling and returns
    /// it. The callback replaces ConnectResult for all peers and later receives the RES_CONNACT
    /// result.
    /// </summary>
    public StateObject OnConnect(string ip, int port, resultConnect callback)
    {
        ConnectResult = callback;

        StateObject client = null;

        if (socketType == SocketType.TCP)
        {
            client = TCPClient.Connect(ip, port);

            peerList.Add(client);
        }
        else if (socketType == SocketType.UDP)
        {
            client = UDPClient.Connect(ip, port);

            peerList.Add(client);
        }

        return client;
    }
    /// <summary>
    /// With TCP this is identical to Send. With UDP it passes false where Send passes true.
    /// </summary>
    public void SendUnreliable(StateObject peer, SocketStream stream)
    {
        if (peer != null)
        {
            if(socketType == SocketType.TCP)
            {
                TCPClient.Send(peer, stream);
            } 
            else
            {
                UDPClient.Send(peer, stream, false);
            }
        }
        else
        {
            Debug.LogWarning("Not Connected..");
        }
    }

    /// <summary>
    /// Under UDP it passes true as the third argument, the flag SendUnreliable clears. A null peer
    /// only logs a warning and nothing is sent.
    /// </summary>
    public void Send(StateObject peer, SocketStream stream)
    {
        if (peer != null)
        {
            
            if (socketType == SocketType.TCP)
            {
                TCPClient.Send(peer, stream);
            }
            else
            {
                UDPClient.Send(peer, stream, true);
            }
        }
        else
        {
            Debug.LogWarning("Not Connected..");
        }
    }

    public void OnSend()
    {
        ReqJoinRoomProtocol proto = new ReqJoinRoomProtocol();
        proto.roomkey = 1;
    }
}

/// <summary>
/// Carries the connection outcome consumed by UpdateQueue, which forwards result as the error code
/// to ConnectResult.
/// </summary>
public class ResultConnectStream : SocketStream
{
    public int result;
    public StateObject peer;

    public ResultConnectStream() : base(NetEvent.RES_CONNACT)
    {
    }
}

public class ReqComeinGame : SocketStream
{
    public ReqComeinGame()
        : base(NetEvent.REQ_COMEIN_GAME)
    {
    }

    /// <summary>
    /// Empty body, so only the header type identifies the request.
    /// </summary>
    public override void pack()
    {
    }
}
public class NotiUserComein : SocketStream
{
    public ulong uuid;
    public string pic_url;
    public string _NationFlag;
    public string _Name;


    public NotiUserComein() : base(NetEvent.NOTI_USER_COME_IN)
    {
    }

    /// <summary>
    /// Builds a new packet rather than filling this prototype, reading uuid, picture URL, flag and
    /// name in the sender's order. Any reordering shifts every later field.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        NotiUserComein packet = new NotiUserComein();
        packet.uuid = (ulong)packet.GetParamInt64(ref recv);
        packet.pic_url = packet.GetParamString(ref recv);
        packet._NationFlag = packet.GetParamString(ref recv);
        packet._Name = packet.GetParamString(ref recv);

        return packet;
    }

    public override string ToString()
    {
        string s = string.Format("[type] : {0},  uuid: {1}", NetEvent.NOTI_USER_COME_IN, uuid);

        return s;
    }
}

public class NotiUserComeout : SocketStream
{
    public int idx;
    public ulong uuid;

    public NotiUserComeout() : base(NetEvent.NOTI_USER_COME_OUT)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiUserComeout packet = new NotiUserComeout();
        // Index is read before uuid, and this order must match the sender.
        packet.idx = packet.GetParamInt(ref recv);
        packet.uuid = (ulong)packet.GetParamInt64(ref recv);

        return packet;
    }

    public override string ToString()
    {
        string s = string.Format("[type] : {0},  uuid: {1}", NetEvent.NOTI_USER_COME_OUT, uuid);

        return s;
    }
}

public class NotiRoomReadyProtocol : SocketStream
{
    public NotiRoomReadyProtocol()
        : base(NetEvent.NOTI_ROOM_READY)
    {
    }

    /// <summary>
    /// The notification has no body. A fresh instance is returned so the shared prototype is never
    /// handed to callbacks.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        NotiRoomReadyProtocol packet = new NotiRoomReadyProtocol();

        return packet;
    }

    public override string ToString()
    {
        string s = string.Format("[type] : {0}",NetEvent.NOTI_ROOM_READY);

        return s;
    }
}

public class ReqExitRoomProtocol : SocketStream
{
    public ReqExitRoomProtocol()
        : base(NetEvent.REQ_EXIT_ROOM)
    {
    }

    /// <summary>
    /// Empty body, so only the header type identifies the request.
    /// </summary>
    public override void pack()
    {
    }
}

public class ResExitRoomProtocol : SocketStream
{
    public ResExitRoomProtocol()
        : base(NetEvent.RES_EXIT_ROOM)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        ResExitRoomProtocol packet = new ResExitRoomProtocol();

        return packet;
    }

    public override void pack()
    {
    }
}

public class ReqJoinRoomProtocol : SocketStream
{
    public int roomkey;
    public ulong uuid;
    public string nickname;
    public long totalmoney;
    public int roomType;
    public CarParts carinfo = new CarParts();
    public string pic_url;
    public string _NationFlag;
    

    public ReqJoinRoomProtocol() : base(NetEvent.REQ_JOIN_ROOM)
    {
    }

    /// <summary>
    /// Writes room key, uuid, nickname, money and room type, then seven car fields, then the paint
    /// table as 3 rows of 4 ints (12 in all), then picture URL and flag. paintInfo must hold at
    /// least 3 rows of 4 values or indexing throws. NotiGameStart reads car data in this same
    /// order.
    /// </summary>
    public override void pack()
    {
        SetParamInt(roomkey);
        SetParamInt64((long)uuid);
        SetParamString(nickname);
        SetParamInt64(totalmoney);
        SetParamInt(roomType);

        SetParamInt(carinfo.index);
        SetParamInt(carinfo.jointid);
        SetParamInt(carinfo.operationLevel);
        SetParamInt(carinfo.controlLevel);
        SetParamInt(carinfo.tireLevel);
        SetParamInt(carinfo.upgradeLevel);
        SetParamInt(carinfo.decalSlot);

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                SetParamInt(carinfo.paintInfo[i][j]);
            }
        }

        SetParamString(pic_url);
        SetParamString(_NationFlag);

    }
}

public class ResJoinRoomProtocol : SocketStream
{
    public int error;
    public string roomkey;      // Real roomkey

    public struct user
    {
        public ulong uuid;
        public string pic_url;
        public string _NationFlag;
        public string _NickName;

    }
    public user[] users;

    public ResJoinRoomProtocol() : base(NetEvent.RES_JOIN_ROOM)
    {
        
    }

    /// <summary>
    /// Reads error, a string room key and a user count, then that many entries of uuid, picture
    /// URL, flag and nickname.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        ResJoinRoomProtocol packet = new ResJoinRoomProtocol();
        packet.error = packet.GetParamInt(ref recv);

        packet.roomkey = packet.GetParamString(ref recv);
        int count = packet.GetParamInt(ref recv);
        // Rejects a negative count or one larger than recv's length before allocating, throwing
        // ArgumentOutOfRangeException instead of sizing an array from an unchecked value.
        if (count < 0 || count > recv.Length)
            throw new ArgumentOutOfRangeException("recv");

        packet.users = new user[count];
        for (int i = 0; i < count; i++)
        {
           
            packet.users[i].uuid = (ulong)packet.GetParamInt64(ref recv);
            packet.users[i].pic_url = packet.GetParamString(ref recv);
            packet.users[i]._NationFlag = packet.GetParamString(ref recv);
            packet.users[i]._NickName = packet.GetParamString(ref recv);

        }

        return packet;
	}

	/// <summary>
	/// Writes only error, unlike unpack, which also reads the room key and user list.
	/// </summary>
	public override void pack()
	{
        SetParamInt(error);
	}

	public override string ToString()
	{
        string s = string.Format("[type] : {0} ,[error] : {1}", NetEvent.RES_JOIN_ROOM, error);

		return s;
	}
}

public class NotiMove : SocketStream
{
    public ulong _uuid;

    public float _steering;
    public float _accel;
    public float _footBrake;
    public bool _booster;
    public bool _Drift;
    public Vector3 Position;
    public Vector3 EulerAngles;
    public Vector3 Velocity;
    public Vector3 AngularVelocity;
    public int rank;
    public int laptime;

    public NotiMove() : base(NetEvent.NOTI_MOVE) 
    {
    }

    /// <summary>
    /// Wire order: uuid, steering, accel, foot brake, booster, drift, then position, Euler angles,
    /// velocity and angular velocity as x, y, z floats, then rank and lap time. That is 20 values,
    /// and unpack reads the same sequence.
    /// </summary>
    public override void pack()
    {
        SetParamInt64((long)_uuid);
        SetParamFloat(_steering);
        SetParamFloat(_accel);
        SetParamFloat(_footBrake);
        SetParamBool(_booster);
        SetParamBool(_Drift);
        SetParamFloat(Position.x);
        SetParamFloat(Position.y);
        SetParamFloat(Position.z);
        SetParamFloat(EulerAngles.x);
        SetParamFloat(EulerAngles.y);
        SetParamFloat(EulerAngles.z);
        SetParamFloat(Velocity.x);
        SetParamFloat(Velocity.y);
        SetParamFloat(Velocity.z);
        SetParamFloat(AngularVelocity.x);
        SetParamFloat(AngularVelocity.y);
        SetParamFloat(AngularVelocity.z);
        SetParamInt(rank);
        SetParamInt(laptime);
    }

    /// <summary>
    /// Reuses x, y and z for each vector, so each triple is read in full before the next vector is
    /// built.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        NotiMove packet = new NotiMove();
        packet._uuid = (ulong)packet.GetParamInt64(ref recv);
        packet._steering = packet.GetParamFloat(ref recv);
        packet._accel = packet.GetParamFloat(ref recv);
        packet._footBrake = packet.GetParamFloat(ref recv);
        packet._booster = packet.GetParamBool(ref recv);
        packet._Drift = packet.GetParamBool(ref recv);

        float x = packet.GetParamFloat(ref recv);
        float y = packet.GetParamFloat(ref recv);
        float z = packet.GetParamFloat(ref recv);

        packet.Position = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.EulerAngles = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.Velocity = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.AngularVelocity = new Vector3(x, y, z);

        packet.rank = packet.GetParamInt(ref recv);
        packet.laptime = packet.GetParamInt(ref recv);

        return packet;
    }
}

public class NotiItemUse : SocketStream
{
    public ulong _uuid;
    public int ItemType;
    public ulong TargetSlot;
    public Vector3 Position;
    public Vector3 EulerAngles;
    public int ItemLevel;

    public NotiItemUse():base(NetEvent.NOTI_USE_ITEM)
    {
    }

    /// <summary>
    /// uuid and target slot go out through a long cast, which keeps the bit pattern in the default
    /// unchecked context; unpack casts them back to ulong.
    /// </summary>
    public override void pack()
    {
        SetParamInt64((long)_uuid);
        SetParamInt(ItemType);
        SetParamInt64((long)TargetSlot);
        SetParamFloat(Position.x);
        SetParamFloat(Position.y);
        SetParamFloat(Position.z);
        SetParamFloat(EulerAngles.x);
        SetParamFloat(EulerAngles.y);
        SetParamFloat(EulerAngles.z);
        SetParamInt(ItemLevel);
	}

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiItemUse packet = new NotiItemUse();

		packet._uuid = (ulong)packet.GetParamInt64(ref recv);
		packet.ItemType = packet.GetParamInt(ref recv);
		packet.TargetSlot = (ulong)packet.GetParamInt64(ref recv);

		float x = packet.GetParamFloat(ref recv);
		float y = packet.GetParamFloat(ref recv);
		float z = packet.GetParamFloat(ref recv);

		packet.Position = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.EulerAngles = new Vector3(x, y, z);

        packet.ItemLevel = packet.GetParamInt(ref recv);
        return packet;
    }
}

public class NotiItemGet : SocketStream
{
    public ulong _uuid;
    public int itemPos;
    public int type;
    public Vector3 Position;
    public Vector3 EulerAngles;

    public NotiItemGet()
        : base(NetEvent.NOTI_GET_ITEM)
    {
    }
    /// <summary>
    /// Same layout as NotiItemUse without a level: uuid, item position index, type, then position
    /// and Euler angles.
    /// </summary>
    public override void pack()
    {
        SetParamInt64((long)_uuid);
        SetParamInt(itemPos);
        SetParamInt(type);
        SetParamFloat(Position.x);
        SetParamFloat(Position.y);
        SetParamFloat(Position.z);
        SetParamFloat(EulerAngles.x);
        SetParamFloat(EulerAngles.y);
        SetParamFloat(EulerAngles.z);
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiItemGet packet = new NotiItemGet();

		packet._uuid = (ulong)packet.GetParamInt64(ref recv);
		packet.itemPos = packet.GetParamInt(ref recv);
        packet.type = packet.GetParamInt(ref recv);

		float x = packet.GetParamFloat(ref recv);
		float y = packet.GetParamFloat(ref recv);
		float z = packet.GetParamFloat(ref recv);

		packet.Position = new Vector3(x, y, z);

		x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

		packet.EulerAngles = new Vector3(x, y, z);

        return packet;
    }
}

public class NotiItemUseNitro : SocketStream
{
    public ulong _uuid;
    public float CurrentCapacity;
    public Vector3 Position;
    public Vector3 EulerAngles;


    public NotiItemUseNitro()
        : base(NetEvent.NOTI_USE_ITEM_NITRO)
    {
    }
    /// <summary>
    /// Writes uuid, remaining capacity, then position and Euler angles; unpack reads them in this
    /// order.
    /// </summary>
    public override void pack()
    {
        SetParamInt64((long)_uuid);
        SetParamFloat(CurrentCapacity);
        SetParamFloat(Position.x);
        SetParamFloat(Position.y);
        SetParamFloat(Position.z);
        SetParamFloat(EulerAngles.x);
        SetParamFloat(EulerAngles.y);
        SetParamFloat(EulerAngles.z);
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiItemUseNitro packet = new NotiItemUseNitro();

        packet._uuid = (ulong)packet.GetParamInt64(ref recv);
        packet.CurrentCapacity = packet.GetParamFloat(ref recv);
        float x = packet.GetParamFloat(ref recv);
        float y = packet.GetParamFloat(ref recv);
        float z = packet.GetParamFloat(ref recv);

        packet.Position = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.EulerAngles = new Vector3(x, y, z);

        return packet;
    }


}

public class NotiGameStart : SocketStream
{
    public int gamemode;
    public int error;

    public struct UserInfo
	{
        public int idx;
		public ulong uuid;
        public string user_pic_url;
        public string name;
        public long money;
        public CarParts carinfo;
    }
	public UserInfo[] userinfo;

    public NotiGameStart() :
        base(NetEvent.NOTI_GAME_START)
    {
    }

    /// <summary>
    /// Reads error, game mode and user count, then for each user index, uuid, picture URL, name,
    /// money and the car data in the order ReqJoinRoomProtocol writes it.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        Debug.LogWarning("NotiGameStart");
        NotiGameStart packet = new NotiGameStart();

        packet.error = packet.GetParamInt(ref recv);
        packet.gamemode = packet.GetParamInt(ref recv);
        int count = packet.GetParamInt(ref recv);
        if (count < 0 || count > recv.Length)
            throw new ArgumentOutOfRangeException("recv");
        packet.userinfo = new UserInfo[count];

        for (int i = 0; i < count; i++)
        {
            // The struct array starts with carinfo null, so each entry needs a new CarParts before
            // its fields are set.
            packet.userinfo[i].carinfo = new CarParts();
            packet.userinfo[i].idx = packet.GetParamInt(ref recv);
            packet.userinfo[i].uuid = (ulong)packet.GetParamInt64(ref recv);
            packet.userinfo[i].user_pic_url = packet.GetParamString(ref recv);
            packet.userinfo[i].name = packet.GetParamString(ref recv);
            packet.userinfo[i].money = packet.GetParamInt64(ref recv);

            packet.userinfo[i].carinfo.index = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.jointid = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.operationLevel = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.controlLevel = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.tireLevel = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.upgradeLevel = packet.GetParamInt(ref recv);
            packet.userinfo[i].carinfo.decalSlot = packet.GetParamInt(ref recv);
            for (int j = 0; j < 3; j++)
            {
                for (int k = 0; k < 4; k++)
                {
                    // Fills a 3 by 4 paint table, so paintInfo of a new CarParts must already have
                    // at least 3 rows of 4.
                    packet.userinfo[i].carinfo.paintInfo[j][k] = packet.GetParamInt(ref recv);
                }
            }
        }

        return packet;
    }
}



public class ReqLoadCompleted : SocketStream
{
    public ReqLoadCompleted() : base(NetEvent.REQ_LOAD_COMPLETED)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {

        ReqLoadCompleted packet = new ReqLoadCompleted();

        return packet;
    }

}

public class NotiRaceStart : SocketStream
{
    public int count;
    public NotiRaceStart() : base(NetEvent.NOTI_RACE_START)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {

        NotiRaceStart packet = new NotiRaceStart();

        // The count is the only field in this packet.
        packet.count = packet.GetParamInt(ref recv);

        return packet;
    }

}

public class ReqGoal : SocketStream
{
    public ulong uuid;
    public int rank;
    public int lapTime;

    public ReqGoal() : base(NetEvent.REQ_GOAL)
    {
    }
    public override void pack()
    {
        SetParamInt64((long)uuid);
        SetParamInt(rank);
        SetParamInt(lapTime);
    }

}
public class NotiGoal : SocketStream
{
    public ulong uuid;
    public int rank;
    public int lapTime;


    public NotiGoal() : base(NetEvent.NOTI_GOAL)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiGoal packet = new NotiGoal();

        packet.uuid = (ulong)packet.GetParamInt64(ref recv);
        packet.rank = packet.GetParamInt(ref recv);
        packet.lapTime = packet.GetParamInt(ref recv);

        return packet;
    }

}

public class NotiFinishTime : SocketStream
{
    public int tick;
    public NotiFinishTime() : base(NetEvent.NOTI_FINISH_TIME)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiFinishTime packet = new NotiFinishTime();

        packet.tick = packet.GetParamInt(ref recv);

        return packet;
    }

}

public class NotiRaceResult : SocketStream
{
    public struct ResultInfo
    {
        public ulong uuid;
        public int rank;
        public int lapTime;
    }
    public ResultInfo[] info;

    public NotiRaceResult ()
        : base(NetEvent.NOTI_RACE_RESULT)
    {
    
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiRaceResult packet = new NotiRaceResult();

        // The entry count is validated as in ResJoinRoomProtocol before the array is sized.
        int infoCount = GetParamInt(ref recv);
        if (infoCount < 0 || infoCount > recv.Length)
            throw new ArgumentOutOfRangeException("recv");
        packet.info = new ResultInfo[infoCount];

        for (int i = 0; i < infoCount; i++)
        {
            packet.info[i].uuid = (ulong)packet.GetParamInt64(ref recv);
            packet.info[i].rank = packet.GetParamInt(ref recv);
            packet.info[i].lapTime = packet.GetParamInt(ref recv);
        }

        return packet;
    }

}

public class NotiItemHit : SocketStream
{
    /// <summary>
    /// Fixed number of float values in every item-hit packet. pack writes the literal 8, so the two
    /// must stay equal.
    /// </summary>
    private const int VALUE_MAX = 8;

    public ulong _uuid;
    public ulong _target;
    public int ItemType;
    public Vector3 Position;
    public Vector3 EulerAngles;

    /// <summary>
    /// pack needs at least VALUE_MAX elements here; unpack always allocates exactly VALUE_MAX.
    /// </summary>
    public float[] value;

    public NotiItemHit()
        : base(NetEvent.NOTI_ITEM_HIT)
    {
    }

    /// <summary>
    /// Reads sender, target, item type, position and angles, then exactly eight floats.
    /// </summary>
    public override SocketStream unpack(ref byte[] recv)
    {
        NotiItemHit packet = new NotiItemHit();

        packet._uuid = (ulong)packet.GetParamInt64(ref recv);
        packet._target = (ulong)packet.GetParamInt64(ref recv);
        packet.ItemType = packet.GetParamInt(ref recv);

        float x = packet.GetParamFloat(ref recv);
        float y = packet.GetParamFloat(ref recv);
        float z = packet.GetParamFloat(ref recv);

        packet.Position = new Vector3(x, y, z);

        x = packet.GetParamFloat(ref recv);
        y = packet.GetParamFloat(ref recv);
        z = packet.GetParamFloat(ref recv);

        packet.EulerAngles = new Vector3(x, y, z);

        packet.value = new float[VALUE_MAX];

        for (int i = 0; i < VALUE_MAX; i++)
            packet.value[i] = packet.GetParamFloat(ref recv);

        return packet;
    }

    public override void pack()
    {
        SetParamInt64((long)_uuid);
        SetParamInt64((long)_target);
        SetParamInt(ItemType);

        SetParamFloat(Position.x);
        SetParamFloat(Position.y);
        SetParamFloat(Position.z);

        SetParamFloat(EulerAngles.x);
        SetParamFloat(EulerAngles.y);
        SetParamFloat(EulerAngles.z);

        for (int i = 0; i < 8; i++)
            SetParamFloat(value[i]);
    }



}


public class NotiAlramItemHit : SocketStream
{
    public ulong _uuid;

    public NotiAlramItemHit() : base(NetEvent.NOTI_ALRAM_ITEM_HIT)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotiAlramItemHit packet = new NotiAlramItemHit();

        packet._uuid = (ulong)packet.GetParamInt64(ref recv);

        return packet;
    }

    public override void pack()
    {
        SetParamInt64((long)_uuid);
    }



}

public class NotifyPeerPing : SocketStream
{
    public NotifyPeerPing()
        : base(NetEvent.NOTIFY_PEER_PING)
    {
    }

    public override SocketStream unpack(ref byte[] recv)
    {
        NotifyPeerPing packet = new NotifyPeerPing();

        return packet;
    }

    /// <summary>
    /// Ping has no body in either direction.
    /// </summary>
    public override void pack()
    {

    }
}








/// <summary>
/// Reassembles packets from a byte stream in a fixed 10240-byte buffer. CopyBuff appends received
/// bytes at buffPtrBack. execute returns one complete stream when the buffered bytes hold a full
/// header and body, and PARSER_WAIT_FROM_NET otherwise. After each packet the unread tail is moved
/// to the buffer start, so headers are read from index 0.
/// </summary>
public class ProtocolParser
{
    public enum ParserStep
    {
        PARSER_START,
        PARSER_DATA,
        PARSER_FINISH,
    }

    /// <summary>
    /// Capacity of data. A declared packet size larger than this minus the header length is treated
    /// as invalid.
    /// </summary>
    private const int TotalBufferSize = 10240;
    /// <summary>
    /// Minimum number of buffered bytes before a header is decoded.
    /// </summary>
    private const int headerSize = 32;

    ParserStep mStep;
    /// <summary>
    /// Index one past the last received byte.
    /// </summary>
    int buffPtrBack;
    /// <summary>
    /// Index of the first byte not yet consumed; GetBuffSize is the gap between the two indices.
    /// </summary>
    int buffPtrFront;

    SocketStream stream;
    byte[] data = new byte[TotalBufferSize];

	public  ProtocolParser()
	{
	}

    /// <summary>
    /// Appends size bytes at buffPtrBack. Array.Copy throws if they exceed RemainBuffSize, so
    /// callers must check space first.
    /// </summary>
    public void CopyBuff(byte[] buff, int size)
    {
        Array.Copy(buff, 0, data, buffPtrBack, size);
        buffPtrBack += size;
    }

    /// <summary>
    /// Consumes at most one packet per call and leaves leftover bytes buffered, so draining several
    /// packets from one receive needs repeated calls until the result is no longer PARSER_OK.
    /// </summary>
    public ParserResult execute(out SocketStream outStream)
    {
        switch (mStep)
        {
            case ParserStep.PARSER_START:
                ParserResult res = parserHeadr();
                if (res == ParserResult.PARSER_OK)
                {
                    // Header and body are read in the same call, and mStep is then reset to
                    // PARSER_START.
                    outStream = parserData();
                    mStep = ParserStep.PARSER_START;

                    return ParserResult.PARSER_OK;
                }
                else
                {
                    outStream = null;
                    return res;
                }
            case ParserStep.PARSER_DATA:
                outStream = parserData();
                mStep = ParserStep.PARSER_START;

                return ParserResult.PARSER_OK;
        }
        outStream = null;
        return ParserResult.PARSER_NOT_YET;
    }

    /// <summary>
    /// Hands the body to the header's stream, advances past it and compacts the buffer. Example:
    /// with back 100, front 32 and size 50, front becomes 82, then the 18 remaining bytes move to
    /// index 0 with front 0 and back 18.
    /// </summary>
    private SocketStream parserData()
    {
        SocketStream.Header header = stream.GetHeader();
        stream.SetData(ref data, buffPtrFront, header.size);
        buffPtrFront += header.size;

        int remainBuffSize = GetBuffSize();
        if (remainBuffSize > 0)
        {
            Array.Copy(data, buffPtrFront, data, 0, remainBuffSize);
            buffPtrFront = 0;
            buffPtrBack = remainBuffSize;
        }
        else
        {
            buffPtrBack = 0;
            buffPtrFront = 0;
        }


        return stream;
    }

    /// <summary>
    /// Free space after buffPtrBack. Bytes before buffPtrFront are reclaimed only by parserData's
    /// compaction.
    /// </summary>
    public int RemainBuffSize()
    {
        return TotalBufferSize - buffPtrBack;
    }

    public int GetBuffSize()
    {
        return buffPtrBack - buffPtrFront;
    }


    /// <summary>
    /// Needs headerSize bytes buffered, decodes the header from the start of data, and returns OK
    /// only when the whole body has arrived, then moves buffPtrFront past the header. Example: with
    /// 60 bytes buffered, a 20-byte header declaring size 50 leaves 40 body bytes, fewer than 50,
    /// so it waits and leaves the pointers unchanged.
    /// </summary>
    private ParserResult parserHeadr()
    {
        int remainBufferSize = GetBuffSize();

        if (remainBufferSize >= headerSize)
        {
            int offset = 0;

            // A new stream per header, so a stream returned earlier is not overwritten by the next
            // packet.
            stream = new SocketStream();
            offset = stream.SetHeaderFromBuff(ref data);

            int remainDataSize = remainBufferSize - offset;
            int packetSize = stream.GetHeader().size;

            // An offset or size outside the buffered data or the buffer discards everything
            // buffered and reports waiting; parsing restarts with the next bytes appended.
            if (offset < 0 || offset > remainBufferSize || packetSize < 0 || packetSize > TotalBufferSize - offset)
            {
                buffPtrBack = 0;
                buffPtrFront = 0;
                return ParserResult.PARSER_WAIT_FROM_NET;
            }

            // header.size is the body length that parserData later copies after the header.
            if (packetSize <= remainDataSize)
            {
                buffPtrFront += offset;
            }
            else
            {
                // 전체 데이터가 오지 않았음.
                return ParserResult.PARSER_WAIT_FROM_NET;
            }
        }
        else
        {
            return ParserResult.PARSER_WAIT_FROM_NET;
        }

        return  ParserResult.PARSER_OK;
    }
}
