using System;

/// <summary>
/// Server clock: local Unix time in milliseconds plus the offset learnt at the last sync. Without a
/// time answer from the server the offset stays 0, so the local clock is used.
/// </summary>
public class ServerTime
{
    private long mOffsetMS = 0;

    private static long LocalUnixMS()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public void Sync()
    {
    }

    public long GetServerUnixTime()
    {
        return LocalUnixMS() + mOffsetMS;
    }
}
