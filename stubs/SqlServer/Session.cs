// A stand-in for Microsoft SQL Server, for the tests and the example: a TDS endpoint on 127.0.0.1 that Mono's
// System.Data.SqlClient connects to. It runs no SQL and answers each request with what the caller registered for it.
//
// This file: one client connection, from PRELOGIN and LOGIN7 to its requests and their answers (MS-TDS 2.2.1-2.2.6).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one client connection. Run reads each whole message and dispatches it by packet type
    /// to the prelogin, login, batch or RPC, and transaction handlers. Send splits each answer into
    /// packets of the size agreed at login. Every batch, RPC and transaction request goes to
    /// TdsServer.Receive, and the reply registered there makes up the answer.
    /// </summary>
    sealed class Session
    {
        /// <summary>The server collation announced at login, Chinese_PRC_CI_AS: varchar values are in its code page, 936.</summary>
        internal static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        internal static readonly Encoding CodePage = Encoding.GetEncoding(936);

        const byte Batch = 0x01, Rpc = 0x03, Answer = 0x04, Attention = 0x06, TransactionManager = 0x0E, Login7 = 0x10, PreLogin = 0x12;
        const byte DoneToken = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        readonly TdsServer _server;
        readonly Stream _stream;
        readonly int _port;
        int _packetSize = 4096;
        byte _packetId;
        string _database, _user;
        long _transaction;

        public Session(TdsServer server, Stream stream, int port) { _server = server; _stream = stream; _port = port; }

        public void Run()
        {
            for (byte[] message = Read(out byte type); message != null; message = Read(out type))
            {
                try
                {
                    switch (type)
                    {
                        case PreLogin: Send(PreLoginAnswer()); break;
                        case Login7: Send(Login(message)); break;
                        case Batch: case Rpc: Send(Execute(type, new TdsReader(message))); break;
                        case TransactionManager: Send(Transaction(new TdsReader(message))); break;
                        case Attention: Send(new TdsWriter().Done(DoneToken, TdsWriter.Attention)); break;
                        default: return;
                    }
                }
                catch (NotSupportedException e)
                {
                    Send(Error(new TdsWriter(), e.Message, 50000, "").Done(DoneToken, TdsWriter.Error));
                }
            }
        }

        /// <summary>One message: packets (an 8-byte header, big-endian length) up to the one with the end-of-message bit.</summary>
        byte[] Read(out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                type = header[0];
                byte[] data = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (data == null) return null;
                message.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        byte[] ReadExactly(int n)
        {
            var b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = _stream.Read(b, got, n - got)) == 0) return null;
            return b;
        }

        /// <summary>Sends an answer as tabular-result packets of the negotiated size.</summary>
        void Send(TdsWriter answer)
        {
            byte[] data = answer.ToArray();
            int chunk = _packetSize - 8;
            for (int at = 0; at == 0 || at < data.Length; at += chunk)
            {
                int n = Math.Min(chunk, data.Length - at);
                bool last = at + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = Answer;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[5] = 51; // SPID
                packet[6] = ++_packetId;
                Buffer.BlockCopy(data, at, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
            }
        }

        /// <summary>PRELOGIN: version 15.0, encryption not supported (so no TLS), instance ok, no MARS.</summary>
        static TdsWriter PreLoginAnswer()
        {
            var w = new TdsWriter();
            // option, big-endian offset and length; 4 options and the terminator take 21 bytes
            w.Byte(0x00).Byte(0).Byte(21).Byte(0).Byte(6)
             .Byte(0x01).Byte(0).Byte(27).Byte(0).Byte(1)
             .Byte(0x02).Byte(0).Byte(28).Byte(0).Byte(1)
             .Byte(0x04).Byte(0).Byte(29).Byte(0).Byte(1)
             .Byte(0xFF);
            return w.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }).Byte(0x02 /* ENCRYPT_NOT_SUP */).Byte(0).Byte(0);
        }

        /// <summary>LOGIN7: keeps the user, database and packet size; answers LOGINACK (TDS 7.4), the ENVCHANGEs and DONE.</summary>
        TdsWriter Login(byte[] m)
        {
            // Any user and password are accepted here, and the password is never read; SQL Server
            // checks them and refuses a bad login.
            string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            int requested = BitConverter.ToInt32(m, 8);
            if (requested >= 512) _packetSize = Math.Min(requested, 32767);
            _user = Field(40);
            _database = Field(68);
            if (_database.Length == 0) _database = "master";
            string size = _packetSize.ToString();
            return new TdsWriter()
                .Token(0xE3, b => b.Byte(1).BVarChar(_database).BVarChar("master"))
                .Token(0xE3, b => b.Byte(7).Byte(5).Bytes(Collation).Byte(0))
                .Token(0xAD, b => b.Byte(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 15, 0, 0x07, 0xD0 }))
                .Token(0xE3, b => b.Byte(4).BVarChar(size).BVarChar(size))
                .Done(DoneToken, 0);
        }

        Request NewRequest(RequestKind kind, long transaction) =>
            new Request { Kind = kind, Database = _database, User = _user, Port = _port, Transaction = transaction };

        /// <summary>An SQL batch (UCS-2 text) or an RPC (a procedure by name or id, then its parameters), and its answer.</summary>
        TdsWriter Execute(byte type, TdsReader r)
        {
            Request q = NewRequest(type == Batch ? RequestKind.Batch : RequestKind.Rpc, r.AllHeaders());
            var all = new List<Param>();
            if (type == Batch)
            {
                q.Text = r.Unicode(r.Remaining / 2);
            }
            else
            {
                int nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    int id = r.UShort();
                    q.Procedure = id == 10 ? "sp_executesql" : "procedure id " + id;
                }
                else q.Procedure = r.Unicode(nameLength);
                r.UShort(); // option flags
                while (r.More)
                {
                    var p = new Param { Name = r.Unicode(r.Byte()), Ordinal = all.Count };
                    byte status = r.Byte();
                    p.Output = (status & 0x01) != 0;
                    p.Default = (status & 0x02) != 0;
                    int start = r.Pos;
                    p.Value = r.Value(out string sqlType);
                    p.Type = sqlType;
                    p.Raw = r.Since(start);
                    all.Add(p);
                }
                q.Params = all;
                if (q.Procedure == "sp_executesql")
                {
                    q.Text = (string)all[0].Value;
                    q.Declarations = all.Count > 1 ? (string)all[1].Value : null;
                    q.Params = all.Skip(2).ToList();
                }
            }
            Reply reply = _server.Receive(q);

            bool rpc = type == Rpc;
            byte inner = rpc ? DoneInProc : DoneToken;
            var w = new TdsWriter();
            if (reply != null)
                foreach (var t in reply.Tables) w.ResultSet(t.Columns, t.Types, t.Rows, inner);
            bool failed = reply?.ErrorMessage != null;
            if (failed) Error(w, reply.ErrorMessage, reply.ErrorNumber, q.Procedure ?? "");
            else if (reply == null || reply.RowsAffected != null || reply.Tables.Count == 0)
                w.Done(inner, TdsWriter.More | TdsWriter.Count, TdsWriter.Insert, reply?.RowsAffected ?? 0);
            if (!rpc) return w.Done(DoneToken, failed ? TdsWriter.Error : (ushort)0);

            if (!failed)
            {
                w.Byte(0x79).Int(reply?.Status ?? 0); // RETURNSTATUS
                foreach (Param p in all.Where(p => p.Output))
                {
                    w.Byte(0xAC).UShort(p.Ordinal).BVarChar(p.Name).Byte(0x01).Int(0).UShort(0); // RETURNVALUE: ordinal, name, status, user type, flags
                    // An output parameter with no registered value is sent back with the value the
                    // caller passed in. SQL Server returns what the procedure set.
                    if (reply != null && reply.Outputs.TryGetValue(p.Name, out var o)) { o.Type.WriteTypeInfo(w); o.Type.WriteValue(w, o.Value); }
                    else w.Bytes(p.Raw);
                }
            }
            return w.Done(DoneProc, failed ? TdsWriter.Error : (ushort)0);
        }

        /// <summary>A transaction manager request: BEGIN, COMMIT or ROLLBACK of a local transaction, answered with its ENVCHANGE.</summary>
        TdsWriter Transaction(TdsReader r)
        {
            Request q = NewRequest(RequestKind.Transaction, r.AllHeaders());
            int request = r.UShort();
            var w = new TdsWriter();
            long ended = _transaction;
            switch (request)
            {
                case 5:
                    q.Text = "BEGIN TRANSACTION";
                    _transaction = _server.NewTransaction();
                    w.Token(0xE3, b => b.Byte(8).Byte(8).Long(_transaction).Byte(0));
                    break;
                case 7:
                case 8:
                    q.Text = request == 7 ? "COMMIT TRANSACTION" : "ROLLBACK TRANSACTION";
                    _transaction = 0;
                    w.Token(0xE3, b => b.Byte((byte)(request == 7 ? 9 : 10)).Byte(0).Byte(8).Long(ended));
                    break;
                case 9:
                    q.Text = "SAVE TRANSACTION";
                    break;
                default:
                    throw new NotSupportedException($"the stand-in does not do distributed transactions (transaction manager request {request})");
            }
            _server.Receive(q);
            return w.Done(DoneToken, 0);
        }

        static TdsWriter Error(TdsWriter w, string message, int number, string procedure) =>
            w.Token(0xAA, b => b.Int(number).Byte(1).Byte(16).UsVarChar(message).BVarChar("stand-in").BVarChar(procedure).Int(1));
    }
}
