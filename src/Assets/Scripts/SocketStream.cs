using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Base of every room-server packet. On the wire: a 32-byte header, then the payload.
/// Header (little-endian): int32 type (NetEvent), int32 size (payload bytes), int32 flags, uint32 seq, 16 bytes zero
/// (flags and seq serve UDP only: 1 = reliable, 2 = acknowledges seq).
/// Payload: the fields in the order pack/unpack call Set/GetParam*: int32, int64, float32 little-endian, bool 1 byte,
/// string = int32 byte count + UTF-8 bytes.
/// </summary>
public class SocketStream
{
	public struct Header
	{
		public int type;
		public int size;
	}

	public const int HeaderSize = 32;
	internal const int FLAG_RELIABLE = 1;
	internal const int FLAG_ACK = 2;

	Header header_;
	internal int flags_;
	internal uint seq_;
	byte[] data_ = new byte[0];
	readonly List<byte> write_ = new List<byte>();

	public SocketStream()
	{
	}

	public SocketStream(NetEvent _type)
	{
		header_.type = (int)_type;
	}

	public Header GetHeader()
	{
		return header_;
	}

	#region Receive
	/// <summary>Reads the header from the start of the buffer; returns the header length.</summary>
	public int SetHeaderFromBuff(ref byte[] _buff)
	{
		ReadOnlySpan<byte> span = _buff;
		header_.type = BinaryPrimitives.ReadInt32LittleEndian(span);
		header_.size = BinaryPrimitives.ReadInt32LittleEndian(span.Slice(4));
		flags_ = BinaryPrimitives.ReadInt32LittleEndian(span.Slice(8));
		seq_ = BinaryPrimitives.ReadUInt32LittleEndian(span.Slice(12));
		return HeaderSize;
	}

	public void SetData(ref byte[] _buff, int _offset, int _size)
	{
		data_ = new byte[_size];
		Array.Copy(_buff, _offset, data_, 0, _size);
		header_.size = _size;
	}

	/// <summary>Turns a received raw stream into this packet type.</summary>
	public SocketStream Recv(ref SocketStream _stream)
	{
		byte[] recv = _stream.data_;
		return unpack(ref recv);
	}

	public virtual SocketStream unpack(ref byte[] _recv)
	{
		return this;
	}

	public int GetParamInt(ref byte[] _recv)
	{
		return BinaryPrimitives.ReadInt32LittleEndian(Take(ref _recv, 4));
	}

	public long GetParamInt64(ref byte[] _recv)
	{
		return BinaryPrimitives.ReadInt64LittleEndian(Take(ref _recv, 8));
	}

	public float GetParamFloat(ref byte[] _recv)
	{
		return BinaryPrimitives.ReadSingleLittleEndian(Take(ref _recv, 4));
	}

	public bool GetParamBool(ref byte[] _recv)
	{
		return Take(ref _recv, 1)[0] != 0;
	}

	public string GetParamString(ref byte[] _recv)
	{
		int length = GetParamInt(ref _recv);
		return Encoding.UTF8.GetString(Take(ref _recv, length));
	}

	// Cuts the next field off the front of the received payload.
	static ReadOnlySpan<byte> Take(ref byte[] _recv, int _count)
	{
		if (_count < 0 || _count > _recv.Length)
			throw new ArgumentOutOfRangeException("recv");

		byte[] all = _recv;
		_recv = all[_count..];
		return new ReadOnlySpan<byte>(all, 0, _count);
	}
	#endregion

	#region Send
	public virtual void pack()
	{
	}

	public void SetParamInt(int _value)
	{
		Span<byte> b = stackalloc byte[4];
		BinaryPrimitives.WriteInt32LittleEndian(b, _value);
		write_.AddRange(b);
	}

	public void SetParamInt64(long _value)
	{
		Span<byte> b = stackalloc byte[8];
		BinaryPrimitives.WriteInt64LittleEndian(b, _value);
		write_.AddRange(b);
	}

	public void SetParamFloat(float _value)
	{
		Span<byte> b = stackalloc byte[4];
		BinaryPrimitives.WriteSingleLittleEndian(b, _value);
		write_.AddRange(b);
	}

	public void SetParamBool(bool _value)
	{
		write_.Add(_value ? (byte)1 : (byte)0);
	}

	public void SetParamString(string _value)
	{
		byte[] b = Encoding.UTF8.GetBytes(_value ?? string.Empty);
		SetParamInt(b.Length);
		write_.AddRange(b);
	}

	/// <summary>Header and payload as they go on the wire (pack fills the payload).</summary>
	internal byte[] ToBytes()
	{
		write_.Clear();
		pack();
		header_.size = write_.Count;

		byte[] buff = new byte[HeaderSize + write_.Count];
		Span<byte> span = buff;
		BinaryPrimitives.WriteInt32LittleEndian(span, header_.type);
		BinaryPrimitives.WriteInt32LittleEndian(span.Slice(4), header_.size);
		BinaryPrimitives.WriteInt32LittleEndian(span.Slice(8), flags_);
		BinaryPrimitives.WriteUInt32LittleEndian(span.Slice(12), seq_);
		write_.CopyTo(buff, HeaderSize);
		return buff;
	}
	#endregion
}
