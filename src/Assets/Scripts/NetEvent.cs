// Packet types of the multiplayer room protocol, in the order NetEventHandler lists them (the number is the
// header's type field). RES_CONNACT never travels: the socket clients make it locally for a connect result.
public enum NetEvent
{
	RES_CONNACT,
	REQ_COMEIN_GAME,
	NOTI_USER_COME_IN,
	NOTI_USER_COME_OUT,
	NOTI_ROOM_READY,
	REQ_EXIT_ROOM,
	RES_EXIT_ROOM,
	REQ_JOIN_ROOM,
	RES_JOIN_ROOM,
	NOTI_MOVE,
	NOTI_USE_ITEM,
	NOTI_GET_ITEM,
	NOTI_USE_ITEM_NITRO,
	NOTI_GAME_START,
	REQ_LOAD_COMPLETED,
	NOTI_RACE_START,
	REQ_GOAL,
	NOTI_GOAL,
	NOTI_FINISH_TIME,
	NOTI_RACE_RESULT,
	NOTI_ITEM_HIT,
	NOTI_ALRAM_ITEM_HIT,
	NOTIFY_PEER_PING,
}

public enum PeerState
{
	PEER_STATE_CONNECTED,
	PEER_STATE_DISCONNECTED,
}

public enum ParserResult
{
	PARSER_OK,
	PARSER_NOT_YET,
	PARSER_WAIT_FROM_NET,
}
