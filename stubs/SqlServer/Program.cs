// Stand-in for SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1 (port SITE_DB_PORT,
// default 14330) that speaks as much of the protocol as Mono's SqlClient uses and hands every statement to
// SQLite (database file SITE_DB, default data/site.db; a new file gets db/schema.sql first), after rewriting
// the few T-SQL forms that the site's SQL uses.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

string dbFile = Environment.GetEnvironmentVariable("SITE_DB") ?? "data/site.db";
int port = int.Parse(Environment.GetEnvironmentVariable("SITE_DB_PORT") ?? "14330");
string connectionString = "Data Source=" + dbFile;
// Text columns and the login answer all use this one collation, whereas SQL Server reports each
// column's own collation.
byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS
if (!File.Exists(dbFile))
{
    using SqliteConnection db = new SqliteConnection(connectionString);
    db.Open();
    using SqliteCommand schema = db.CreateCommand();
    schema.CommandText = Rewrite(File.ReadAllText("db/schema.sql"));
    schema.ExecuteNonQuery();
}
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", database " + dbFile);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)).Start();
}

void Serve(TcpClient client)
{
    using (client)
    using (SqliteConnection db = new SqliteConnection(connectionString))
    {
        db.Open();
        NetworkStream stream = client.GetStream();
        try
        {
            while (true)
            {
                (byte type, byte[] data) = Receive(stream);
                // Packet types other than pre-login, login, batch and RPC, such as attention, get
                // no answer here, whereas SQL Server answers them.
                switch (type)
                {
                    case 0x12: Send(stream, PreLogin()); break;
                    case 0x10: Send(stream, LoginAck()); break;
                    case 0x01:
                        int headers = BitConverter.ToInt32(data, 0);
                        Send(stream, Execute(db, Encoding.Unicode.GetString(data, headers, data.Length - headers), new List<SqliteParameter>(), false));
                        break;
                    case 0x03: Send(stream, Rpc(db, data)); break;
                }
            }
        }
        catch (Exception e) when (e is EndOfStreamException || e is IOException)
        {
        }
    }
}

// A whole message: 8-byte packet headers (type, status with bit 0x01 on the last packet, big-endian length).
(byte, byte[]) Receive(Stream stream)
{
    MemoryStream message = new MemoryStream();
    byte[] header = new byte[8];
    while (true)
    {
        stream.ReadExactly(header);
        byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(body);
        message.Write(body);
        if ((header[1] & 0x01) != 0)
        {
            return (header[0], message.ToArray());
        }
    }
}

// The answer as type-0x04 packets of at most 4096 bytes, the size that LoginAck announces.
void Send(Stream stream, MemoryStream answer)
{
    byte[] data = answer.ToArray();
    int offset = 0;
    byte packetId = 1;
    do
    {
        int length = Math.Min(4088, data.Length - offset);
        byte[] packet = new byte[length + 8];
        packet[0] = 0x04;
        packet[1] = (byte)(offset + length == data.Length ? 1 : 0);
        packet[2] = (byte)((length + 8) >> 8);
        packet[3] = (byte)(length + 8);
        packet[6] = packetId++;
        Array.Copy(data, offset, packet, 8, length);
        stream.Write(packet);
        offset += length;
    } while (offset < data.Length);
}

// Always answers that encryption is not supported and MARS is off, whereas SQL Server can offer
// both.
MemoryStream PreLogin()
{
    // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
    byte[][] options = { new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
    MemoryStream answer = new MemoryStream();
    int offset = options.Length * 5 + 1;
    for (int i = 0; i < options.Length; i++)
    {
        answer.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
        offset += options[i].Length;
    }
    answer.WriteByte(0xFF);
    foreach (byte[] option in options)
    {
        answer.Write(option);
    }
    return answer;
}

MemoryStream LoginAck()
{
    MemoryStream answer = new MemoryStream();
    BinaryWriter w = new BinaryWriter(answer);
    Token(w, 0xAD, t => { t.Write((byte)1); t.Write(new byte[] { 0x74, 0, 0, 0x04 }); BVarChar(t, "SQL Server"); t.Write(new byte[] { 12, 0, 0x07, 0xD0 }); });
    Token(w, 0xE3, t => { t.Write((byte)4); BVarChar(t, "4096"); BVarChar(t, "4096"); });
    Token(w, 0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(collation); t.Write((byte)0); });
    Done(w, 0xFD, 0, 0, 0);
    return answer;
}

// sp_executesql: ALL_HEADERS, proc id, flags, then @stmt, @params and the values.
MemoryStream Rpc(SqliteConnection db, byte[] data)
{
    int pos = BitConverter.ToInt32(data, 0);
    // The procedure name or id is skipped, so every RPC runs as sp_executesql, unlike SQL Server,
    // which calls the procedure it names.
    pos += BitConverter.ToUInt16(data, pos) == 0xFFFF ? 4 : 2 + 2 * BitConverter.ToUInt16(data, pos);
    pos += 2;
    List<SqliteParameter> values = new List<SqliteParameter>();
    while (pos < data.Length)
    {
        string name = Encoding.Unicode.GetString(data, pos + 1, 2 * data[pos]);
        pos += 1 + 2 * data[pos] + 1;
        byte type = data[pos++];
        object value;
        if (type == 0x26 || type == 0x6D)
        {
            int length = data[pos + 1];
            pos += 2;
            value = length == 0 ? null : type == 0x6D ? (length == 8 ? BitConverter.ToDouble(data, pos) : BitConverter.ToSingle(data, pos))
                : length == 8 ? BitConverter.ToInt64(data, pos) : length == 4 ? BitConverter.ToInt32(data, pos) : length == 2 ? BitConverter.ToInt16(data, pos) : data[pos];
            pos += length;
        }
        else if (type == 0xE7)
        {
            bool plp = BitConverter.ToUInt16(data, pos) == 0xFFFF;
            pos += 7;
            MemoryStream text = new MemoryStream();
            if (plp)
            {
                bool isNull = BitConverter.ToUInt64(data, pos) == ulong.MaxValue;
                pos += 8;
                for (int chunk; !isNull && (chunk = BitConverter.ToInt32(data, pos)) > 0; pos += 4 + chunk)
                {
                    text.Write(data, pos + 4, chunk);
                }
                pos += isNull ? 0 : 4;
                value = isNull ? null : Encoding.Unicode.GetString(text.ToArray());
            }
            else
            {
                int length = BitConverter.ToUInt16(data, pos);
                value = length == 0xFFFF ? null : Encoding.Unicode.GetString(data, pos + 2, length);
                pos += 2 + (length == 0xFFFF ? 0 : length);
            }
        }
        else
        {
            // Any parameter type other than integer, float or nvarchar ends the connection,
            // whereas SQL Server accepts many more types.
            throw new IOException("unsupported parameter type 0x" + type.ToString("X2"));
        }
        values.Add(new SqliteParameter(name, value ?? DBNull.Value));
    }
    return Execute(db, (string)values[0].Value, values.Skip(2).ToList(), true);
}

// Runs the statement on SQLite; the answer is its rows (COLMETADATA, ROW) or its count, or an ERROR.
MemoryStream Execute(SqliteConnection db, string sql, List<SqliteParameter> parameters, bool rpc)
{
    MemoryStream answer = new MemoryStream();
    BinaryWriter w = new BinaryWriter(answer);
    ushort status = 0x10, command = 0xC1;
    long count;
    try
    {
        using SqliteCommand cmd = db.CreateCommand();
        cmd.CommandText = Rewrite(sql);
        cmd.Parameters.AddRange(parameters);
        using SqliteDataReader reader = cmd.ExecuteReader();
        List<object[]> rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        count = rows.Count;
        if (reader.FieldCount == 0)
        {
            count = reader.RecordsAffected;
            command = 0xC3;
        }
        else
        {
            // a column is an integer (INTN 8) or a real (FLTN 8) when all its values are, else text (NVARCHAR(MAX))
            byte[] types = new byte[reader.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)types.Length);
            for (int c = 0; c < types.Length; c++)
            {
                // Each column's type is chosen from its values, unlike SQL Server, which sends the
                // declared column type; a result with no rows sends every column as bigint.
                types[c] = rows.All(r => r[c] is long || r[c] is DBNull) ? (byte)0x26 : rows.All(r => r[c] is long || r[c] is double || r[c] is DBNull) ? (byte)0x6D : (byte)0xE7;
                w.Write(0);
                w.Write((ushort)1);
                w.Write(types[c]);
                if (types[c] == 0xE7)
                {
                    w.Write((ushort)0xFFFF);
                    w.Write(collation);
                }
                else
                {
                    w.Write((byte)8);
                }
                BVarChar(w, reader.GetName(c));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < types.Length; c++)
                {
                    if (types[c] != 0xE7)
                    {
                        w.Write((byte)(row[c] is DBNull ? 0 : 8));
                        if (row[c] is long number && types[c] == 0x26) w.Write(number);
                        else if (!(row[c] is DBNull)) w.Write(Convert.ToDouble(row[c]));
                    }
                    else if (row[c] is DBNull)
                    {
                        w.Write(ulong.MaxValue);
                    }
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[c], CultureInfo.InvariantCulture));
                        w.Write((long)text.Length);
                        if (text.Length > 0)
                        {
                            w.Write(text.Length);
                            w.Write(text);
                        }
                        w.Write(0);
                    }
                }
            }
        }
    }
    catch (SqliteException e)
    {
        // Every error goes out as number 50000, state 1, severity 16 with SQLite's message,
        // whereas SQL Server sends the real error number.
        Token(w, 0xAA, t => { t.Write(50000); t.Write((byte)1); t.Write((byte)16); t.Write((ushort)e.Message.Length); t.Write(Encoding.Unicode.GetBytes(e.Message)); BVarChar(t, "SQL Server"); BVarChar(t, ""); t.Write(1); });
        status = 0x02;
        count = 0;
    }
    if (rpc)
    {
        Done(w, 0xFF, status, command, count);
        w.Write((byte)0x79);
        w.Write(0);
        Done(w, 0xFE, (ushort)(status & 0x02), 0, 0);
    }
    else
    {
        Done(w, 0xFD, status, command, count);
    }
    return answer;
}

// The T-SQL forms that the site's SQL uses, in SQLite's words.
static string Rewrite(string sql)
{
    // Only these forms are translated, and TOP only at the very start of a statement; any other
    // T-SQL reaches SQLite as written and may fail where SQL Server would run it.
    sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
    sql = Regex.Replace(sql, @"convert\(\s*varchar\(10\)\s*,\s*(\w+)\s*,\s*120\s*\)", "date($1)", RegexOptions.IgnoreCase);
    sql = Regex.Replace(sql, @"INT\s+IDENTITY\(1,\s*1\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
    Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
    return top.Success ? "select " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
}

static void Token(BinaryWriter w, byte type, Action<BinaryWriter> write)
{
    MemoryStream body = new MemoryStream();
    write(new BinaryWriter(body));
    w.Write(type);
    w.Write((ushort)body.Length);
    w.Write(body.ToArray());
}

static void BVarChar(BinaryWriter w, string s)
{
    w.Write((byte)s.Length);
    w.Write(Encoding.Unicode.GetBytes(s));
}

static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
{
    w.Write(token);
    w.Write(status);
    w.Write(command);
    w.Write(count);
}
