// Stand-in for Microsoft SQL Server, which can't be had on these machines: a small TDS 7.4 listener on
// 127.0.0.1 for Mono's SqlClient. It answers prelogin (encryption not supported), login7 (a login
// acknowledgement) and SQL batches; each batch is run by SQLite (Mono.Data.Sqlite) on a database file
// made from the .sql files on the command line. No RPC, transactions or TLS.
// Usage: mono TdsServer.exe PORT DATABASE-FILE SCHEMA.sql [MORE.sql ...]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

class TdsServer
{
    static string connectionString;

    static void Main(string[] args)
    {
        File.Delete(args[1]);
        connectionString = "Data Source=" + args[1];
        using (SqliteConnection db = new SqliteConnection(connectionString))
        {
            db.Open();
            for (int i = 2; i < args.Length; i++)
                new SqliteCommand(File.ReadAllText(args[i]), db).ExecuteNonQuery();
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream net = client.GetStream())
        using (SqliteConnection db = new SqliteConnection(connectionString))
        {
            db.Open();
            byte type;
            byte[] request;
            try
            {
                while ((request = ReadMessage(net, out type)) != null)
                {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
                    if (type == 0x12)
                        PreloginReply(w);
                    else if (type == 0x10)
                        LoginAck(w);
                    else if (type == 0x01) // skip ALL_HEADERS, whose length comes first
                        Batch(db, Encoding.Unicode.GetString(request, BitConverter.ToInt32(request, 0), request.Length - BitConverter.ToInt32(request, 0)), w);
                    else
                        Done(w, 0, 0);
                    SendMessage(net, reply.ToArray());
                }
            }
            catch (IOException)
            {
                // the client reset the connection; the others go on
            }
        }
    }

    // A TDS message: packets of an 8-byte header (type, status, big-endian length, ...) until status has EOM.
    static byte[] ReadMessage(Stream net, out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFully(net, header, 8))
                return null;
            type = header[0];
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(net, body, body.Length))
                return null;
            message.Write(body, 0, body.Length);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
    }

    static bool ReadFully(Stream net, byte[] buffer, int count)
    {
        for (int read = 0, n; read < count; read += n)
            if ((n = net.Read(buffer, read, count - read)) <= 0)
                return false;
        return true;
    }

    // Replies go as tabular-result packets (type 0x04) of at most 4096 bytes, the default packet size.
    static void SendMessage(Stream net, byte[] data)
    {
        int offset = 0;
        do
        {
            int length = Math.Min(4088, data.Length - offset);
            bool last = offset + length == data.Length;
            net.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, 1, 0 }, 0, 8);
            net.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
        net.Flush();
    }

    static void PreloginReply(BinaryWriter w)
    {
        // VERSION at offset 11 (6 bytes), ENCRYPTION at offset 17 (1 byte: 2 = not supported), terminator.
        w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 12, 0, 0, 0, 0, 0, 0x02 });
    }

    static void LoginAck(BinaryWriter w)
    {
        string name = "TdsServer";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4, high byte first
        BVarChar(w, name);
        w.Write(new byte[] { 12, 0, 0, 0 });
        Done(w, 0, 0);
    }

    static void Batch(SqliteConnection db, string sql, BinaryWriter w)
    {
        MemoryStream result = new MemoryStream();
        BinaryWriter r = new BinaryWriter(result, Encoding.Unicode);
        try
        {
            // The batch runs as SQLite SQL rather than Transact-SQL, so syntax that only SQL
            // Server accepts fails here.
            using (SqliteCommand command = new SqliteCommand(sql, db))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount > 0)
                        ResultSet(reader, r);
                } while (reader.NextResult());
                Done(r, reader.RecordsAffected >= 0 ? 0x10 : 0, Math.Max(reader.RecordsAffected, 0));
            }
            w.Write(result.ToArray());
        }
        catch (SqliteException ex)
        {
            // ERROR token (number 50000, state 1, class 16) and a DONE with its error bit.
            string server = "TdsServer";
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + ex.Message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            // Every error goes out as number 50000, unlike SQL Server, which gives each error its
            // own number.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)ex.Message.Length);
            w.Write(Encoding.Unicode.GetBytes(ex.Message));
            BVarChar(w, server);
            BVarChar(w, "");
            w.Write(1);
            Done(w, 0x02, 0);
        }
    }

    // COLMETADATA, then a ROW token a row, then DONE with the row count. Integer columns go as INTN(8),
    // all others as NVARCHAR(4000).
    static void ResultSet(SqliteDataReader reader, BinaryWriter w)
    {
        int columns = reader.FieldCount;
        bool[] integer = new bool[columns];
        w.Write((byte)0x81);
        w.Write((ushort)columns);
        for (int i = 0; i < columns; i++)
        {
            Type t = reader.GetFieldType(i);
            // Unlike SQL Server, which sends each column's declared type, this sends an int column
            // as bigint and a date column as text.
            integer[i] = t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(byte);
            w.Write(0);
            w.Write((ushort)0x0001);
            if (integer[i])
                w.Write(new byte[] { 0x26, 8 });
            else
                w.Write(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
            BVarChar(w, reader.GetName(i));
        }
        long rows = 0;
        while (reader.Read())
        {
            rows++;
            w.Write((byte)0xD1);
            for (int i = 0; i < columns; i++)
            {
                object value = reader.GetValue(i);
                if (integer[i])
                {
                    if (value is DBNull)
                        w.Write((byte)0);
                    else
                    {
                        w.Write((byte)8);
                        w.Write(Convert.ToInt64(value));
                    }
                }
                else if (value is DBNull)
                    w.Write((ushort)0xFFFF);
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ushort)text.Length);
                    w.Write(text);
                }
            }
        }
        Done(w, 0x10 | 0x01, rows);
    }

    static void Done(BinaryWriter w, int status, long rows)
    {
        w.Write((byte)0xFD);
        w.Write((ushort)status);
        w.Write((ushort)((status & 0x01) != 0 ? 0xC1 : 0)); // the current command: SELECT for a result set
        w.Write(rows);
    }

    static void BVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }
}
