// SQL Server stand-in for Bomb The Boats, for a machine that has no Microsoft SQL Server.
// It listens on 127.0.0.1 and speaks the part of TDS 7.4 that the game's System.Data.SqlClient
// uses: PRELOGIN (no encryption), LOGIN7, SQL batches, sp_executesql calls and local
// transactions. Every statement is handed to SQLite through Microsoft.Data.Sqlite, which does
// the real work; SQLite errors go back as TDS errors, so the caller gets a SqlException.
// Usage: SqlServerStandIn <port> <database file> <schema .sql, run when the database is empty>

using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

if (args.Length != 3)
{
    Console.Error.WriteLine("usage: SqlServerStandIn <port> <database file> <schema.sql>");
    return 2;
}
string connectionString = new SqliteConnectionStringBuilder { DataSource = args[1], DefaultTimeout = 30 }.ToString();
using (var setup = new SqliteConnection(connectionString))
{
    setup.Open();
    var command = setup.CreateCommand();
    command.CommandText = "PRAGMA journal_mode = WAL";
    command.ExecuteNonQuery();
    command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table'";
    if ((long)command.ExecuteScalar() == 0)
    {
        command.CommandText = File.ReadAllText(args[2]);
        command.ExecuteNonQuery();
    }
}
// This stub listens on the loopback address only, so only clients on the same machine can connect,
// unlike SQL Server, which can accept network clients.
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1,{args[0]} ({args[1]})");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client, connectionString).Run());
}

/// <summary>One client connection: one SQLite connection, at most one open transaction.</summary>
class Session
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
    static long transactions;

    readonly TcpClient client;
    readonly NetworkStream net;
    readonly SqliteConnection db;
    readonly MemoryStream reply = new MemoryStream();
    readonly BinaryWriter w;
    SqliteTransaction tx;
    byte[] txDescriptor;
    byte[] msg;
    int pos;

    public Session(TcpClient client, string connectionString)
    {
        this.client = client;
        net = client.GetStream();
        db = new SqliteConnection(connectionString);
        w = new BinaryWriter(reply, Encoding.Unicode);
    }

    public void Run()
    {
        using (client)
        using (db)
        {
            db.Open();
            try
            {
                while (ReadMessage(out byte type, out byte status))
                {
                    // On a pool reset this stub only rolls back an open transaction, while SQL
                    // Server also resets the rest of the session state.
                    if ((status & 0x18) != 0)   // the client's pool hands the connection on: reset it
                    {
                        EndTransaction(false);
                    }
                    try
                    {
                        Handle(type);
                    }
                    catch (Exception ex) when (ex is not IOException)
                    {
                        reply.SetLength(0);
                        Error(ex.Message);
                        Done(0xFD, 0x02, 0, 0);
                    }
                    Send(0x04);
                }
            }
            catch (IOException)
            {
            }
            tx?.Dispose();
        }
    }

    void Handle(byte type)
    {
        switch (type)
        {
            case 0x12: PreLogin(); break;
            case 0x10: Login(); break;
            case 0x01: SkipAllHeaders(); Execute(Encoding.Unicode.GetString(msg, pos, msg.Length - pos), new List<(string, object)>(), false); break;
            case 0x03: Rpc(); break;
            case 0x0E: TransactionRequest(); break;
            case 0x06: Done(0xFD, 0x20, 0, 0); break;
            default: throw new NotSupportedException($"TDS message type 0x{type:X2}");
        }
    }

    bool ReadMessage(out byte type, out byte status)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        do
        {
            if (!ReadFully(header))
            {
                return false;
            }
            type = header[0];
            status = (byte)(status | header[1]);
            var part = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(part))
            {
                return false;
            }
            body.Write(part);
        } while ((header[1] & 0x01) == 0);
        msg = body.ToArray();
        pos = 0;
        return true;
    }

    bool ReadFully(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            if ((n = net.Read(buffer, read, buffer.Length - read)) == 0)
            {
                return false;
            }
        }
        return true;
    }

    void Send(byte type)
    {
        byte[] data = reply.ToArray();
        reply.SetLength(0);
        byte id = 1;
        for (int off = 0; off < data.Length;)
        {
            int n = Math.Min(PacketSize - 8, data.Length - off);
            byte last = (byte)(off + n == data.Length ? 1 : 0);
            net.Write(new byte[] { type, last, (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            net.Write(data, off, n);
            off += n;
        }
    }

    // ---- login ----

    void PreLogin()
    {
        // options VERSION, ENCRYPTION (not supported: nothing is TLS), INSTOPT, MARS, then their data
        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF });
        w.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
    }

    /// <summary>
    /// This stub accepts every login without reading the LOGIN7 packet, so the user name, password
    /// and requested database are ignored; SQL Server checks the credentials and fails the login
    /// when they are wrong. The database reported to the client is always BombTheBoats.
    /// </summary>
    void Login()
    {
        EnvChange(1, "BombTheBoats", "master");
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + Collation.Length));
        w.Write((byte)7);
        w.Write((byte)Collation.Length);
        w.Write(Collation);
        w.Write((byte)0);
        EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
        string name = "Microsoft SQL Server";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });   // TDS 7.4
        BVarChar(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(0xFD, 0, 0, 0);
    }

    void EnvChange(byte type, string newValue, string oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
        w.Write(type);
        BVarChar(newValue);
        BVarChar(oldValue);
    }

    // ---- requests ----

    void SkipAllHeaders()
    {
        pos += BitConverter.ToInt32(msg, pos);
    }

    void Rpc()
    {
        SkipAllHeaders();
        ushort nameLength = U16();
        pos += nameLength == 0xFFFF ? 2 : nameLength * 2;   // sp_executesql (procedure id 10)
        pos += 2;                                           // option flags
        string sql = null;
        var parameters = new List<(string, object)>();
        for (int index = 0; pos < msg.Length; index++)
        {
            string name = Encoding.Unicode.GetString(msg, pos + 1, msg[pos] * 2);
            pos += 1 + msg[pos] * 2 + 1;                    // name, status flags
            object value = ReadValue();
            if (index == 0)
            {
                sql = (string)value;                        // @stmt; then @params, the declarations
            }
            else if (index > 1)
            {
                parameters.Add((name, value));
            }
        }
        Execute(sql, parameters, true);
    }

    object ReadValue()
    {
        byte type = msg[pos++];
        switch (type)
        {
            case 0x26:   // INTN
            case 0x68:   // BITN
            case 0x6D:   // FLTN
            case 0x6F:   // DATETIMN
                {
                    pos++;
                    int length = msg[pos++];
                    pos += length;
                    return length == 0 ? DBNull.Value : Fixed(type, length, pos - length);
                }
            case 0xE7:   // NVARCHAR
            case 0xEF:   // NCHAR
            case 0xA5:   // BIGVARBINARY
                {
                    ushort max = U16();
                    if (type != 0xA5)
                    {
                        pos += 5;                           // collation
                    }
                    byte[] data = max == 0xFFFF ? Plp() : Short();
                    if (data == null)
                    {
                        return DBNull.Value;
                    }
                    return type == 0xA5 ? data : Encoding.Unicode.GetString(data);
                }
            default:
                throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
    }

    object Fixed(byte type, int length, int at)
    {
        if (type == 0x26 || type == 0x68)
        {
            return length == 1 ? msg[at] : length == 2 ? BitConverter.ToInt16(msg, at) : length == 4 ? BitConverter.ToInt32(msg, at) : BitConverter.ToInt64(msg, at);
        }
        if (type == 0x6D)
        {
            return length == 4 ? BitConverter.ToSingle(msg, at) : BitConverter.ToDouble(msg, at);
        }
        if (length == 4)   // smalldatetime: days and minutes
        {
            return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(msg, at)).AddMinutes(BitConverter.ToUInt16(msg, at + 2));
        }
        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(msg, at))
                                       .AddTicks((long)Math.Round(BitConverter.ToUInt32(msg, at + 4) * 10_000_000.0 / 300));
    }

    byte[] Short()
    {
        ushort length = U16();
        if (length == 0xFFFF)
        {
            return null;
        }
        pos += length;
        return msg[(pos - length)..pos];
    }

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(msg, pos);
        pos += 8;
        if (total == ulong.MaxValue)
        {
            return null;
        }
        var data = new MemoryStream();
        for (int chunk; (chunk = BitConverter.ToInt32(msg, pos)) != 0; pos += chunk)
        {
            pos += 4;
            data.Write(msg, pos, chunk);
        }
        pos += 4;
        return data.ToArray();
    }

    ushort U16()
    {
        pos += 2;
        return BitConverter.ToUInt16(msg, pos - 2);
    }

    void TransactionRequest()
    {
        SkipAllHeaders();
        ushort request = U16();
        if (request == 5)   // TM_BEGIN_XACT
        {
            tx = db.BeginTransaction();
            txDescriptor = BitConverter.GetBytes(Interlocked.Increment(ref transactions));
            TransactionChange(8, txDescriptor, Array.Empty<byte>());
        }
        else if (request == 7 || request == 8)   // TM_COMMIT_XACT, TM_ROLLBACK_XACT
        {
            byte[] old = txDescriptor;
            EndTransaction(request == 7);
            TransactionChange(request == 7 ? (byte)9 : (byte)10, Array.Empty<byte>(), old ?? new byte[8]);
        }
        else
        {
            throw new NotSupportedException($"transaction request {request}");
        }
        Done(0xFD, 0, 0, 0);
    }

    void TransactionChange(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write((byte)newValue.Length);
        w.Write(newValue);
        w.Write((byte)oldValue.Length);
        w.Write(oldValue);
    }

    void EndTransaction(bool commit)
    {
        if (tx != null)
        {
            if (commit)
            {
                tx.Commit();
            }
            else
            {
                tx.Rollback();
            }
            tx.Dispose();
            tx = null;
        }
    }

    // ---- statements and their results ----

    void Execute(string sql, List<(string, object)> parameters, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;   // DONEINPROC inside a procedure call
        using (var command = db.CreateCommand())
        {
            // The statement text goes to SQLite unchanged, so SQL Server syntax that SQLite lacks,
            // such as TOP, comes back as an error.
            command.CommandText = sql;
            command.Transaction = tx;
            foreach (var (name, value) in parameters)
            {
                command.Parameters.AddWithValue(name, value);
            }
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    bool resultSet = false;
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            resultSet = true;
                            ResultSet(reader, done);
                        }
                    } while (reader.NextResult());
                    if (!resultSet)
                    {
                        Done(done, 0x11, 0, Math.Max(0, reader.RecordsAffected));
                    }
                }
            }
            catch (SqliteException ex)
            {
                Error(ex.Message);
                Done(done, 0x03, 0, 0);
            }
        }
        if (rpc)
        {
            w.Write((byte)0x79);   // RETURNSTATUS
            w.Write(0);
            Done(0xFE, 0, 0, 0);
        }
        else
        {
            Done(0xFD, 0, 0, 0);
        }
    }

    void ResultSet(SqliteDataReader reader, byte done)
    {
        int count = reader.FieldCount;
        var declared = new string[count];
        for (int i = 0; i < count; i++)
        {
            try
            {
                declared[i] = reader.GetDataTypeName(i).ToUpperInvariant();
            }
            catch (InvalidOperationException)
            {
                declared[i] = "";
            }
        }
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[count];
            reader.GetValues(row);
            rows.Add(row);
        }
        var kinds = new char[count];
        w.Write((byte)0x81);   // COLMETADATA
        w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            // A column's type is taken from SQLite's declared type or from its first non-null
            // value, while SQL Server reports the real column type. Text columns therefore always
            // arrive as nvarchar(max), and a column with no declared type and only nulls is sent
            // as text.
            kinds[i] = Kind(declared[i], rows.Select(r => r[i]).FirstOrDefault(v => v is not DBNull));
            w.Write(0u);
            // Every column is marked nullable here, whatever the table defines, unlike SQL Server,
            // which reports each column's real nullability.
            w.Write((ushort)0x0001);   // nullable
            switch (kinds[i])
            {
                case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                case 'l': w.Write(new byte[] { 0x26, 8 }); break;
                case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                case 'b': w.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                default: w.Write(new byte[] { 0xE7, 0xFF, 0xFF }); w.Write(Collation); break;
            }
            BVarChar(reader.GetName(i));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);   // ROW
            for (int i = 0; i < count; i++)
            {
                Value(kinds[i], row[i]);
            }
        }
        Done(done, 0x11, 0xC1, rows.Count);
    }

    /// <summary>The TDS type for a column: its declared type, else the type of its first value.</summary>
    static char Kind(string declared, object sample)
    {
        if (declared == "")
        {
            return sample is long ? 'l' : sample is double ? 'f' : sample is byte[] ? 'b' : 's';
        }
        if (declared.Contains("BIGINT")) return 'l';
        if (declared.Contains("INT")) return 'i';
        if (declared.Contains("DATE") || declared.Contains("TIME")) return 'd';
        if (declared.Contains("BIN") || declared.Contains("IMAGE") || declared.Contains("BLOB")) return 'b';
        if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB")) return 'f';
        return 's';
    }

    void Value(char kind, object value)
    {
        if (value is DBNull)
        {
            if (kind == 's' || kind == 'b')
            {
                w.Write(ulong.MaxValue);
            }
            else
            {
                w.Write((byte)0);
            }
            return;
        }
        switch (kind)
        {
            case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(value, CultureInfo.InvariantCulture)); break;
            case 'l': w.Write((byte)8); w.Write(Convert.ToInt64(value, CultureInfo.InvariantCulture)); break;
            case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
            case 'd':
                {
                    DateTime at = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    w.Write((byte)8);
                    w.Write((at.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Min(25919999, Math.Round(at.TimeOfDay.Ticks * 300.0 / 10_000_000)));
                    break;
                }
            default:
                {
                    byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.Write((ulong)data.Length);
                    if (data.Length > 0)
                    {
                        w.Write(data.Length);
                        w.Write(data);
                    }
                    w.Write(0);
                    break;
                }
        }
    }

    // ---- tokens ----

    void Done(byte token, ushort status, ushort command, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    void Error(string message)
    {
        if (message.Length > 2000)
        {
            message = message.Substring(0, 2000);
        }
        string server = "BombTheBoats";
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // Every error carries the same number and severity, whatever SQLite reported, so
        // SqlException.Number does not match what SQL Server would give for the same failure.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(server);
        BVarChar("");
        w.Write(1);
    }

    void BVarChar(string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
