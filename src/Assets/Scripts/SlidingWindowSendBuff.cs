/*
 * Keeps reliable UDP payloads until acknowledged and times resends. Push stores each payload with
 * its sequence number and a Unix-seconds timestamp. Acknowledge removes the first entry with a
 * matching number. IsUpdate reports when pending entries have waited past the 0.5 s interval.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlidingWindowSendBuff
{
    public struct UDPBuff
    {
        public uint reliableSequenceNumber;
        public byte[] stream;
        public long timeStamp;
    }

    private float delta;
    private float time = 0.5f;

    private List<UDPBuff> reliableStreamList = new List<UDPBuff>();

    public List<UDPBuff> ReliableStreamList { get { return reliableStreamList; } }

    /// <summary>
    /// Accumulates frame time only while entries are pending. Crossing 0.5 s returns true and sets
    /// delta to 0.5 minus the total, so 0.6 becomes -0.1.
    /// </summary>
    public bool IsUpdate(float timeDelta)
    {
        if (reliableStreamList.Count > 0)
        {
            this.delta += timeDelta;

            if (delta > this.time)
            {
                delta = 0.5f - delta;

                Debug.Log("time out");
                return true;
            }
        }

        return false;
    }

    private long UnixTimeNow()
    {
        return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
    }

    public void Acknowledge(uint seq)
    {
        for (int i = 0; i < reliableStreamList.Count; i++)
        {
            UDPBuff buff = reliableStreamList[i];

            if (buff.reliableSequenceNumber.Equals(seq))
            {
                reliableStreamList.Remove(buff);

                break;
            }
        }
    }

    public void Push(uint reliableSequenceNumber, ref byte[] stream)
    {
        UDPBuff buff = new UDPBuff();
        buff.reliableSequenceNumber = reliableSequenceNumber;
        buff.stream = stream;
        buff.timeStamp = UnixTimeNow();

        reliableStreamList.Add(buff);
    }

    public void protocol_send_reliable_outgoing()
    {

    }
}
