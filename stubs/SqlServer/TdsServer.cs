// A stand-in for Microsoft SQL Server, for the tests and the example: a TDS endpoint on 127.0.0.1 that Mono's
// System.Data.SqlClient connects to. It runs no SQL and answers each request with what the caller registered for it.
//
// This file: what a caller uses. Start it on ports, register replies with On(...), read what it received.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Listens on 127.0.0.1 at the given ports. Each request (an SQL batch, a procedure call, a parameterized statement
    /// sent as sp_executesql) is logged and answered with the latest reply registered for it, or with no result set
    /// and 0 rows. Transactions are acknowledged and logged; nothing is stored.
    /// </summary>
    public sealed class TdsServer : IDisposable
    {
        readonly List<TcpListener> _listeners = new List<TcpListener>();
        readonly HashSet<TcpClient> _clients = new HashSet<TcpClient>();
        readonly List<Reply> _replies = new List<Reply>();
        readonly List<Request> _requests = new List<Request>();
        long _lastTransaction;

        /// <summary>Starts listening on 127.0.0.1 at each port.</summary>
        public TdsServer Start(params int[] ports)
        {
            foreach (int port in ports)
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                lock (_listeners) _listeners.Add(listener);
                new Thread(() => Accept(listener, port)) { IsBackground = true, Name = "stand-in SQL Server :" + port }.Start();
            }
            return this;
        }

        /// <summary>Stops listening and closes every open connection.</summary>
        public void Stop()
        {
            lock (_listeners) { foreach (var l in _listeners) l.Stop(); _listeners.Clear(); }
            lock (_clients) { foreach (var c in _clients) c.Close(); _clients.Clear(); }
        }

        public void Dispose() => Stop();

        /// <summary>
        /// Registers the reply for the requests that <paramref name="key"/> matches: a procedure of that name (any case),
        /// or a batch or parameterized statement whose text contains it (any case). The latest matching registration wins.
        /// </summary>
        public Reply On(string key)
        {
            var reply = new Reply(key);
            lock (_replies) _replies.Add(reply);
            return reply;
        }

        /// <summary>Every request received so far, oldest first.</summary>
        public IReadOnlyList<Request> Requests { get { lock (_requests) return _requests.ToList(); } }

        /// <summary>The latest request that <paramref name="key"/> matches (as in <see cref="On"/>; null: any request), or null.</summary>
        public Request Last(string key = null) => Requests.LastOrDefault(r => key == null || r.Matches(key));

        /// <summary>Forgets the registered replies and the log.</summary>
        public void Reset()
        {
            lock (_replies) _replies.Clear();
            lock (_requests) _requests.Clear();
        }

        internal long NewTransaction() => Interlocked.Increment(ref _lastTransaction);

        /// <summary>Logs the request and finds its reply (null when none is registered).</summary>
        internal Reply Receive(Request request)
        {
            lock (_requests) _requests.Add(request);
            lock (_replies) return _replies.LastOrDefault(r => request.Matches(r.Key));
        }

        void Accept(TcpListener listener, int port)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; } // stopped
                client.NoDelay = true;
                lock (_clients) _clients.Add(client);
                new Thread(() =>
                {
                    try { new Session(this, client.GetStream(), port).Run(); }
                    catch (Exception) { } // the client went away, or the server was stopped
                    finally { lock (_clients) _clients.Remove(client); client.Close(); }
                }) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>What the stand-in answers to the requests that its key matches. Each method returns the reply, to chain.</summary>
    public sealed class Reply
    {
        internal readonly string Key;
        internal readonly List<(string[] Columns, SqlType[] Types, object[][] Rows)> Tables = new List<(string[], SqlType[], object[][])>();
        internal readonly Dictionary<string, (SqlType Type, object Value)> Outputs = new Dictionary<string, (SqlType, object)>(StringComparer.OrdinalIgnoreCase);
        internal int Status;
        internal int? RowsAffected;
        internal string ErrorMessage;
        internal int ErrorNumber;

        internal Reply(string key) { Key = key; }

        /// <summary>
        /// Adds a result set. Each column's SQL type follows the CLR type of its values (int, long, string, double,
        /// decimal, DateTime, bool; null or DBNull for NULL; a column of nulls is nvarchar), so the client reads the same
        /// CLR types back. Call it again for a further result set.
        /// </summary>
        public Reply Table(string[] columns, params object[][] rows)
        {
            if (rows.Any(r => r.Length != columns.Length)) throw new ArgumentException("every row needs one value per column");
            var types = columns.Select((c, i) => SqlType.Of(rows.Select(r => r[i]), "column " + c)).ToArray();
            Tables.Add((columns, types, rows));
            return this;
        }

        /// <summary>The value of an output parameter (name with or without @), of the CLR type given. Output parameters not named keep their NULL or the value sent.</summary>
        public Reply Output(string name, object value)
        {
            Outputs[name.StartsWith("@") ? name : "@" + name] = (SqlType.Of(new[] { value }, "output " + name), value);
            return this;
        }

        /// <summary>The procedure's return status, which a RETURN_VALUE parameter receives (default 0).</summary>
        public Reply Return(int status) { Status = status; return this; }

        /// <summary>The rows-affected count that ExecuteNonQuery returns. Default: 0 for a reply without tables, none (-1) with tables.</summary>
        public Reply Rows(int count) { RowsAffected = count; return this; }

        /// <summary>Answers with an error of severity 16 after any tables: the client throws a SqlException with this message.</summary>
        public Reply Error(string message, int number = 50000) { ErrorMessage = message; ErrorNumber = number; return this; }
    }

    public enum RequestKind { Batch, Rpc, Transaction }

    /// <summary>One request as the stand-in received it.</summary>
    public sealed class Request
    {
        public RequestKind Kind { get; internal set; }
        /// <summary>The procedure of an RPC ("sp_executesql" for a statement with parameters); null for a batch.</summary>
        public string Procedure { get; internal set; }
        /// <summary>The SQL text of a batch or of sp_executesql's statement; for a transaction request "BEGIN TRANSACTION", "COMMIT TRANSACTION" or "ROLLBACK TRANSACTION".</summary>
        public string Text { get; internal set; }
        /// <summary>The parameters, in the order sent (for sp_executesql, those after the statement and its declarations).</summary>
        public IReadOnlyList<Param> Params { get; internal set; } = new Param[0];
        /// <summary>sp_executesql's @params declarations, e.g. "@id int,@name nvarchar(4000)".</summary>
        public string Declarations { get; internal set; }
        /// <summary>The database, user and port of the connection's login.</summary>
        public string Database { get; internal set; }
        public string User { get; internal set; }
        public int Port { get; internal set; }
        /// <summary>The transaction the request ran in (its id from BEGIN TRANSACTION), 0 for none.</summary>
        public long Transaction { get; internal set; }

        /// <summary>The value of the parameter of this name (with or without @; any case).</summary>
        public object this[string name] => Param(name).Value;

        public Param Param(string name)
        {
            string n = name.StartsWith("@") ? name : "@" + name;
            return Params.FirstOrDefault(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase))
                   ?? throw new KeyNotFoundException($"no parameter {n} in {Procedure ?? Text}; sent: {string.Join(", ", Params.Select(p => p.Name))}");
        }

        internal bool Matches(string key) =>
            Kind == RequestKind.Rpc && Text == null ? string.Equals(Procedure, key, StringComparison.OrdinalIgnoreCase)
                                                    : Text != null && Text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;

        public override string ToString() => $"{Kind} {Procedure ?? Text} ({string.Join(", ", Params)}) on {Database} as {User} at :{Port}";
    }

    /// <summary>One parameter of a request.</summary>
    public sealed class Param
    {
        public string Name { get; internal set; }
        /// <summary>The value decoded to its CLR type (int, long, string, double, decimal, DateTime, bool, …); null for NULL.</summary>
        public object Value { get; internal set; }
        /// <summary>Sent as an output (Output or InputOutput direction).</summary>
        public bool Output { get; internal set; }
        /// <summary>Sent with the default flag: the SqlParameter's Value was null (not DBNull). A real server then uses the procedure's default, or fails for sp_executesql.</summary>
        public bool Default { get; internal set; }
        /// <summary>The SQL type as sent, e.g. "int", "nvarchar(4000)", "varchar(100)", "decimal(18,2)", "datetime".</summary>
        public string Type { get; internal set; }

        internal byte[] Raw; // TYPE_INFO and value as sent: echoed back for an output parameter the reply does not name
        internal int Ordinal;

        public override string ToString() => $"{Name}{(Output ? " out" : "")}={Value ?? "NULL"}";
    }
}
