// SQL Server stand-in for the library's tests and example: a test double, not SQL Server.
// It listens on 127.0.0.1, speaks the part of TDS 7.4 (MS-TDS) and MARS (MC-SMP) that SqlClient
// uses with this library, and hands every request on to PostgreSQL through Npgsql.
// Usage: TdsServer <port> <Npgsql connection string>
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace TdsServer;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        var dataSource = NpgsqlDataSource.Create(args[1]);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("TdsServer listening on 127.0.0.1:" + port);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsConnection(client, dataSource).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>
/// One client connection: PRELOGIN and LOGIN7 in plain TDS, then either plain TDS messages or,
/// when the client asked for MARS, SMP sessions each carrying their own TDS messages. Requests are
/// run one at a time on one PostgreSQL connection, and their replies are built whole, so a reader
/// left open on one session never blocks a request on another.
/// </summary>
public sealed class TdsConnection
{
    readonly TcpClient _client;
    readonly Stream _stream;
    readonly NpgsqlDataSource _dataSource;
    readonly Dictionary<ushort, SmpSession> _sessions = new();
    readonly TdsMessages _plain = new();
    Executor _executor;
    int _packetSize = 4096;
    bool _mars;

    public TdsConnection(TcpClient client, NpgsqlDataSource dataSource)
    {
        _client = client;
        _stream = client.GetStream();
        _dataSource = dataSource;
    }

    public void Run()
    {
        try
        {
            var (type, _, payload) = ReadMessage();
            if (type != Tds.PreLogin) return;
            WritePackets(PreLoginReply(payload), s => _stream.Write(s));
            (type, _, payload) = ReadMessage();
            if (type != Tds.Login7) return;
            _packetSize = Math.Max(512, (int)BitConverter.ToUInt32(payload, 8));
            var npgsql = _dataSource.OpenConnection();
            _executor = new Executor(npgsql);
            WritePackets(LoginReply(), s => _stream.Write(s));
            if (_mars) RunSmp(); else RunPlain();
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            _executor?.Dispose();
            _client.Dispose();
        }
    }

    void RunPlain()
    {
        while (true)
        {
            var (type, status, payload) = ReadMessage();
            WritePackets(_executor.Handle(type, status, payload), s => _stream.Write(s));
        }
    }

    /// <summary>Reads one TDS message, which may span several packets, from the raw stream.</summary>
    (byte type, byte status, byte[] payload) ReadMessage()
    {
        while (true)
        {
            var header = ReadExactly(8);
            _plain.Write(header);
            _plain.Write(ReadExactly(((header[2] << 8) | header[3]) - 8));
            var messages = _plain.TakeMessages();
            if (messages.Count > 0) return messages[0];
        }
    }

    byte[] ReadExactly(int count)
    {
        var buffer = new byte[count];
        _stream.ReadExactly(buffer, 0, count);
        return buffer;
    }

    /// <summary>Splits a reply into tabular-result packets of the negotiated size.</summary>
    void WritePackets(byte[] payload, Action<byte[]> send)
    {
        int max = _packetSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int chunk = Math.Min(max, payload.Length - offset);
            var packet = new byte[chunk + 8];
            packet[0] = Tds.Reply;
            packet[1] = (byte)(offset + chunk >= payload.Length ? Tds.StatusEom : 0);
            packet[2] = (byte)((chunk + 8) >> 8);
            packet[3] = (byte)(chunk + 8);
            packet[5] = 0x33;
            packet[6] = packetId++;
            Buffer.BlockCopy(payload, offset, packet, 8, chunk);
            send(packet);
            offset += chunk;
        } while (offset < payload.Length);
    }

    byte[] PreLoginReply(byte[] request)
    {
        // The client's options: token, offset and length (big-endian) until 0xFF.
        for (int i = 0; request[i] != 0xFF; i += 5)
        {
            if (request[i] == 0x04)
            {
                int offset = (request[i + 1] << 8) | request[i + 2];
                _mars = request[offset] == 1;
            }
        }
        var data = new List<byte[]>
        {
            new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, // VERSION 11.0.3128
            new byte[] { 2 },                      // ENCRYPTION: not supported, no TLS
            new byte[] { 0 },                      // INSTOPT
            new byte[4],                           // THREADID
            new byte[] { (byte)(_mars ? 1 : 0) },  // MARS, as the client asks
        };
        var w = new TdsWriter();
        int position = data.Count * 5 + 1;
        for (int i = 0; i < data.Count; i++)
        {
            w.Byte((byte)i);
            w.Byte((byte)(position >> 8)); w.Byte((byte)position);
            w.Byte(0); w.Byte((byte)data[i].Length);
            position += data[i].Length;
        }
        w.Byte(0xFF);
        foreach (var d in data) w.Bytes(d);
        return w.ToArray();
    }

    byte[] LoginReply()
    {
        var w = new TdsWriter();
        w.EnvChange(1, Tds.Unicode("brazilFootballGame"), Tds.Unicode("master"), true);
        w.EnvChange(2, Tds.Unicode("us_english"), Array.Empty<byte>(), true);
        w.EnvChange(7, Tds.Collation, Array.Empty<byte>(), false);
        w.EnvChange(4, Tds.Unicode(_packetSize.ToString()), Tds.Unicode("4096"), true);
        var ack = new TdsWriter();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0, 0, 4 });
        ack.BVarChar("TdsServer");
        ack.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        w.Byte(0xAD);
        w.UShort((ushort)ack.Length);
        w.Bytes(ack.ToArray());
        w.Done(Tds.Done, 0, 0, 0);
        return w.ToArray();
    }

    void RunSmp()
    {
        while (true)
        {
            var header = ReadExactly(Smp.HeaderLength);
            byte flags = header[1];
            ushort sid = BitConverter.ToUInt16(header, 2);
            int length = BitConverter.ToInt32(header, 4);
            uint seq = BitConverter.ToUInt32(header, 8);
            uint window = BitConverter.ToUInt32(header, 12);
            var payload = ReadExactly(length - Smp.HeaderLength);
            if (flags == Smp.Syn)
            {
                _sessions[sid] = new SmpSession { PeerWindow = window };
                continue;
            }
            if (!_sessions.TryGetValue(sid, out var session)) continue;
            session.PeerWindow = window;
            if (flags == Smp.Fin)
            {
                _sessions.Remove(sid);
                SendSmp(Smp.Fin, sid, session.SendSeq, session.ReceiveWindow, Array.Empty<byte>());
                continue;
            }
            if (flags == Smp.Data)
            {
                session.ReceiveSeq = seq;
                session.Incoming.Write(payload);
                foreach (var (type, status, message) in session.Incoming.TakeMessages())
                {
                    WritePackets(_executor.Handle(type, status, message), p => session.Pending.Enqueue(p));
                }
            }
            if (!Flush(sid, session)) SendSmp(Smp.Ack, sid, session.SendSeq, session.ReceiveWindow, Array.Empty<byte>());
        }
    }

    /// <summary>Sends what the peer's window allows; true when a DATA packet went out.</summary>
    bool Flush(ushort sid, SmpSession session)
    {
        bool sent = false;
        while (session.Pending.Count > 0 && session.SendSeq + 1 <= session.PeerWindow)
        {
            session.SendSeq++;
            SendSmp(Smp.Data, sid, session.SendSeq, session.ReceiveWindow, session.Pending.Dequeue());
            sent = true;
        }
        return sent;
    }

    void SendSmp(byte flags, ushort sid, uint seq, uint window, byte[] payload)
    {
        var packet = new byte[Smp.HeaderLength + payload.Length];
        packet[0] = 0x53;
        packet[1] = flags;
        BitConverter.TryWriteBytes(packet.AsSpan(2), sid);
        BitConverter.TryWriteBytes(packet.AsSpan(4), packet.Length);
        BitConverter.TryWriteBytes(packet.AsSpan(8), seq);
        BitConverter.TryWriteBytes(packet.AsSpan(12), window);
        payload.CopyTo(packet, Smp.HeaderLength);
        _stream.Write(packet);
    }
}

static class Smp
{
    public const int HeaderLength = 16;
    public const byte Syn = 0x01, Ack = 0x02, Fin = 0x04, Data = 0x08;
}

/// <summary>One MARS session: its sequence numbers, windows, and TDS bytes not yet a whole message.</summary>
sealed class SmpSession
{
    public uint SendSeq, PeerWindow, ReceiveSeq;
    public uint ReceiveWindow => ReceiveSeq + 4;
    public readonly TdsMessages Incoming = new();
    public readonly Queue<byte[]> Pending = new();
}

/// <summary>Gathers TDS packets, as they arrive, into whole messages (up to the packet marked EOM).</summary>
sealed class TdsMessages
{
    readonly MemoryStream _incoming = new();
    readonly MemoryStream _message = new();
    byte _type, _status;
    bool _started;

    public void Write(byte[] bytes) => _incoming.Write(bytes);

    public List<(byte, byte, byte[])> TakeMessages()
    {
        var buffer = _incoming.ToArray();
        int offset = 0;
        var messages = new List<(byte, byte, byte[])>();
        while (buffer.Length - offset >= 8)
        {
            int length = (buffer[offset + 2] << 8) | buffer[offset + 3];
            if (buffer.Length - offset < length) break;
            if (!_started) { _type = buffer[offset]; _status = buffer[offset + 1]; _started = true; }
            _message.Write(buffer, offset + 8, length - 8);
            if ((buffer[offset + 1] & Tds.StatusEom) != 0)
            {
                messages.Add((_type, _status, _message.ToArray()));
                _message.SetLength(0);
                _started = false;
            }
            offset += length;
        }
        _incoming.SetLength(0);
        _incoming.Write(buffer, offset, buffer.Length - offset);
        return messages;
    }
}
