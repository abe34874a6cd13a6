// Stand-in for a MongoDB server: wire protocol (OP_QUERY handshake, OP_MSG) and the commands that MongoDB.Driver 2.x
// sends (hello, find, aggregate, count, distinct, insert, update, delete, findAndModify, collection and index admin, compact and repairDatabase),
// with every database kept in memory. Query, aggregation and update work is in Query.cs.
using System.Net;
using System.Net.Sockets;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace Velvidor.Stubs.Mongo;

public sealed class MongoStub : IDisposable
{
    readonly TcpListener listener;
    readonly CancellationTokenSource cts = new();
    int connections;

    /// <summary>Databases by name, collections by name; every access holds the lock on this dictionary.</summary>
    public Dictionary<string, Dictionary<string, List<BsonDocument>>> Databases { get; } = new();
    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
    public string ConnectionString => $"mongodb://127.0.0.1:{Port}";

    MongoStub(int port) { listener = new TcpListener(IPAddress.Loopback, port); }

    /// <summary>Starts listening on 127.0.0.1 (port 0 picks a free port).</summary>
    public static MongoStub Start(int port = 27017)
    {
        var stub = new MongoStub(port);
        stub.listener.Start();
        _ = stub.AcceptLoop();
        return stub;
    }

    public void Dispose() { cts.Cancel(); listener.Stop(); }

    async Task AcceptLoop()
    {
        while (!cts.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(cts.Token); } catch { return; }
            _ = Serve(client, Interlocked.Increment(ref connections));
        }
    }

    async Task Serve(TcpClient client, int connectionId)
    {
        using var _ = client;
        var stream = client.GetStream();
        try
        {
            while (!cts.IsCancellationRequested)
            {
                var head = new byte[16];
                await stream.ReadExactlyAsync(head, cts.Token);
                int length = BitConverter.ToInt32(head, 0), requestId = BitConverter.ToInt32(head, 4), opCode = BitConverter.ToInt32(head, 12);
                var body = new byte[length - 16];
                await stream.ReadExactlyAsync(body, cts.Token);
                byte[] reply;
                if (opCode == 2004) // OP_QUERY: only the handshake and legacy commands on <db>.$cmd
                {
                    int pos = 4, end = Array.IndexOf(body, (byte)0, pos);
                    var ns = System.Text.Encoding.UTF8.GetString(body, pos, end - pos);
                    var query = ReadDoc(body, end + 9);
                    if (query.Contains("$query")) query = query["$query"].AsBsonDocument;
                    var result = Run(ns.Split('.')[0], query, connectionId);
                    var doc = result.ToBson();
                    reply = Frame(requestId, 1, w => { w.Write(0); w.Write(0L); w.Write(0); w.Write(1); w.Write(doc); });
                }
                else if (opCode == 2013) // OP_MSG
                {
                    var flags = BitConverter.ToUInt32(body, 0);
                    int pos = 4, end = body.Length - ((flags & 1) != 0 ? 4 : 0);
                    BsonDocument command = null;
                    while (pos < end)
                    {
                        var kind = body[pos++];
                        if (kind == 0) { command = ReadDoc(body, pos); pos += BitConverter.ToInt32(body, pos); continue; }
                        int size = BitConverter.ToInt32(body, pos), stop = pos + size, idEnd = Array.IndexOf(body, (byte)0, pos + 4);
                        var id = System.Text.Encoding.UTF8.GetString(body, pos + 4, idEnd - pos - 4);
                        var docs = new BsonArray();
                        for (var p = idEnd + 1; p < stop; p += BitConverter.ToInt32(body, p)) docs.Add(ReadDoc(body, p));
                        pos = stop;
                        (command ??= new BsonDocument())[id] = docs;
                    }
                    var result = Run(command.GetValue("$db", "admin").AsString, command, connectionId);
                    if ((flags & 2) != 0) continue; // moreToCome: no reply
                    var doc = result.ToBson();
                    reply = Frame(requestId, 2013, w => { w.Write(0); w.Write((byte)0); w.Write(doc); });
                }
                else return;
                await stream.WriteAsync(reply, cts.Token);
            }
        }
        catch (Exception) { }
    }

    static BsonDocument ReadDoc(byte[] buffer, int pos)
        => BsonSerializer.Deserialize<BsonDocument>(buffer.AsSpan(pos, BitConverter.ToInt32(buffer, pos)).ToArray());

    static int nextId;
    static byte[] Frame(int responseTo, int opCode, Action<BinaryWriter> write)
    {
        using var ms = new MemoryStream();
        using var w = new BinaryWriter(ms);
        w.Write(0); w.Write(Interlocked.Increment(ref nextId)); w.Write(responseTo); w.Write(opCode);
        write(w);
        w.Flush();
        var bytes = ms.ToArray();
        BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 0);
        return bytes;
    }

    static BsonDocument Ok(BsonDocument doc = null) { doc ??= new BsonDocument(); doc["ok"] = 1.0; return doc; }
    static BsonDocument Cursor(string ns, IEnumerable<BsonDocument> docs)
        => Ok(new BsonDocument("cursor", new BsonDocument { { "firstBatch", new BsonArray(docs) }, { "id", 0L }, { "ns", ns } }));

    List<BsonDocument> Coll(string db, string name, bool create = true)
    {
        if (!Databases.TryGetValue(db, out var d)) { if (!create) return new(); Databases[db] = d = new(); }
        if (!d.TryGetValue(name, out var c)) { if (!create) return new(); d[name] = c = new(); }
        return c;
    }

    BsonDocument Run(string db, BsonDocument cmd, int connectionId)
    {
        var name = cmd.GetElement(0).Name;
        var arg = cmd[0];
        try
        {
            lock (Databases) return Execute(db, name, arg, cmd, connectionId);
        }
        catch (Exception ex)
        {
            return new BsonDocument { { "ok", 0.0 }, { "errmsg", ex.Message }, { "code", 2 }, { "codeName", "BadValue" } };
        }
    }

    BsonDocument Execute(string db, string name, BsonValue arg, BsonDocument cmd, int connectionId)
    {
        switch (name.ToLowerInvariant())
        {
            case "hello":
            case "ismaster":
                return Ok(new BsonDocument
                {
                    { name == "hello" ? "isWritablePrimary" : "ismaster", true }, { "helloOk", true },
                    { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 }, { "maxWriteBatchSize", 100000 },
                    { "localTime", DateTime.UtcNow }, { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", connectionId },
                    { "minWireVersion", 0 }, { "maxWireVersion", 13 }, { "readOnly", false },
                });
            case "buildinfo":
                return Ok(new BsonDocument { { "version", "5.0.0" }, { "versionArray", new BsonArray { 5, 0, 0, 0 } }, { "maxBsonObjectSize", 16 * 1024 * 1024 } });
            case "ping": case "endsessions": case "getlasterror": case "createindexes": case "dropindexes": case "killcursors":
                return Ok();
            case "dropdatabase":
                Databases.Remove(db);
                return Ok();
            case "create":
                Coll(db, arg.AsString);
                return Ok();
            case "drop":
                if (Databases.TryGetValue(db, out var dbs)) dbs.Remove(arg.AsString);
                return Ok();
            case "compact":
                if (!Databases.TryGetValue(db, out var cdb) || !cdb.ContainsKey(arg.AsString))
                    return new BsonDocument { { "ok", 0.0 }, { "errmsg", $"collection does not exist: {db}.{arg}" }, { "code", 26 }, { "codeName", "NamespaceNotFound" } };
                return Ok(new BsonDocument("bytesFreed", 0));
            case "repairdatabase":
                return Ok();
            case "listdatabases":
                return Ok(new BsonDocument { { "databases", new BsonArray(Databases.Keys.Select(k => new BsonDocument { { "name", k }, { "sizeOnDisk", 0 }, { "empty", false } })) }, { "totalSize", 0 } });
            case "listcollections":
                var colls = Databases.TryGetValue(db, out var d) ? d.Keys : Enumerable.Empty<string>();
                var list = colls.Select(c => new BsonDocument { { "name", c }, { "type", "collection" }, { "options", new BsonDocument() }, { "info", new BsonDocument("readOnly", false) } });
                if (cmd.GetValue("filter", null) is BsonDocument lf) list = list.Where(c => Query.Matches(c, lf));
                return Cursor(db + ".$cmd.listCollections", list.ToList());
            case "listindexes":
                return Cursor($"{db}.{arg}", new[] { new BsonDocument { { "v", 2 }, { "key", new BsonDocument("_id", 1) }, { "name", "_id_" } } });
            case "insert":
            {
                var coll = Coll(db, arg.AsString);
                var errors = new BsonArray();
                var n = 0;
                foreach (var doc in cmd["documents"].AsBsonArray.Select(x => x.AsBsonDocument))
                {
                    if (!doc.Contains("_id")) doc.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
                    if (coll.Any(x => Query.Compare(x["_id"], doc["_id"]) == 0))
                    {
                        errors.Add(new BsonDocument { { "index", n }, { "code", 11000 }, { "errmsg", $"E11000 duplicate key error collection: {db}.{arg} index: _id_ dup key: {{ _id: {doc["_id"]} }}" } });
                        if (cmd.GetValue("ordered", true).ToBoolean()) break;
                        continue;
                    }
                    coll.Add(doc);
                    n++;
                }
                var res = Ok(new BsonDocument("n", n));
                if (errors.Count > 0) res["writeErrors"] = errors;
                return res;
            }
            case "update":
            {
                var coll = Coll(db, arg.AsString);
                int n = 0, modified = 0, index = 0;
                var upserted = new BsonArray();
                foreach (var u in cmd["updates"].AsBsonArray.Select(x => x.AsBsonDocument))
                {
                    var q = u.GetValue("q", new BsonDocument()).AsBsonDocument;
                    var matches = coll.Where(x => Query.Matches(x, q)).ToList();
                    if (!u.GetValue("multi", false).ToBoolean()) matches = matches.Take(1).ToList();
                    foreach (var m in matches)
                    {
                        var updated = Query.Update(m, u["u"], false);
                        n++;
                        if (!updated.Equals(m)) { coll[coll.IndexOf(m)] = updated; modified++; }
                    }
                    if (matches.Count == 0 && u.GetValue("upsert", false).ToBoolean())
                    {
                        var doc = Query.Upsert(q, u["u"]);
                        coll.Add(doc);
                        n++;
                        upserted.Add(new BsonDocument { { "index", index }, { "_id", doc["_id"] } });
                    }
                    index++;
                }
                var res = Ok(new BsonDocument { { "n", n }, { "nModified", modified } });
                if (upserted.Count > 0) res["upserted"] = upserted;
                return res;
            }
            case "delete":
            {
                var coll = Coll(db, arg.AsString);
                var n = 0;
                foreach (var del in cmd["deletes"].AsBsonArray.Select(x => x.AsBsonDocument))
                {
                    var matches = coll.Where(x => Query.Matches(x, del["q"].AsBsonDocument)).ToList();
                    if (del.GetValue("limit", 0).ToInt32() == 1) matches = matches.Take(1).ToList();
                    foreach (var m in matches) coll.Remove(m);
                    n += matches.Count;
                }
                return Ok(new BsonDocument("n", n));
            }
            case "find":
            {
                var pipeline = new BsonArray();
                if (cmd.GetValue("filter", null) is BsonDocument f) pipeline.Add(new BsonDocument("$match", f));
                if (cmd.GetValue("sort", null) is BsonDocument s) pipeline.Add(new BsonDocument("$sort", s));
                if (cmd.GetValue("skip", 0).ToInt32() is var skip and > 0) pipeline.Add(new BsonDocument("$skip", skip));
                if (Math.Abs(cmd.GetValue("limit", 0).ToInt64()) is var limit and > 0) pipeline.Add(new BsonDocument("$limit", limit));
                if (cmd.GetValue("projection", null) is BsonDocument p && p.ElementCount > 0) pipeline.Add(new BsonDocument("$project", p));
                return Cursor($"{db}.{arg}", Query.Aggregate(Coll(db, arg.AsString, false), pipeline, c => Coll(db, c, false)));
            }
            case "aggregate":
            {
                var source = arg.IsString ? Coll(db, arg.AsString, false) : new List<BsonDocument>();
                return Cursor($"{db}.{arg}", Query.Aggregate(source, cmd["pipeline"].AsBsonArray, c => Coll(db, c, false)));
            }
            case "count":
            {
                var docs = Coll(db, arg.AsString, false).Where(x => Query.Matches(x, cmd.GetValue("query", new BsonDocument()).AsBsonDocument))
                    .Skip(cmd.GetValue("skip", 0).ToInt32());
                if (cmd.GetValue("limit", 0).ToInt32() is var limit and > 0) docs = docs.Take(limit);
                return Ok(new BsonDocument("n", docs.Count()));
            }
            case "distinct":
            {
                var values = new List<BsonValue>();
                foreach (var doc in Coll(db, arg.AsString, false).Where(x => Query.Matches(x, cmd.GetValue("query", new BsonDocument()).AsBsonDocument)))
                    foreach (var v in Query.Values(doc, cmd["key"].AsString).Where(v => v != null).SelectMany(v => v is BsonArray a ? a : new BsonArray { v }))
                        if (!values.Any(x => Query.Compare(x, v) == 0)) values.Add(v);
                return Ok(new BsonDocument("values", new BsonArray(values)));
            }
            case "findandmodify":
            {
                var coll = Coll(db, arg.AsString);
                var q = cmd.GetValue("query", new BsonDocument()).AsBsonDocument;
                var found = Query.Aggregate(coll, new BsonArray { new BsonDocument("$match", q), new BsonDocument("$sort", cmd.GetValue("sort", new BsonDocument())) }, null).FirstOrDefault();
                var original = found == null ? null : coll.First(x => ReferenceEquals(x, found));
                BsonDocument value = original;
                var last = new BsonDocument { { "n", original == null ? 0 : 1 }, { "updatedExisting", original != null } };
                if (cmd.GetValue("remove", false).ToBoolean()) { if (original != null) coll.Remove(original); }
                else if (original != null)
                {
                    var updated = Query.Update(original, cmd["update"], false);
                    coll[coll.IndexOf(original)] = updated;
                    if (cmd.GetValue("new", false).ToBoolean()) value = updated;
                }
                else if (cmd.GetValue("upsert", false).ToBoolean())
                {
                    var doc = Query.Upsert(q, cmd["update"]);
                    coll.Add(doc);
                    last["n"] = 1;
                    last["upserted"] = doc["_id"];
                    if (cmd.GetValue("new", false).ToBoolean()) value = doc;
                }
                if (value != null && cmd.GetValue("fields", null) is BsonDocument fields && fields.ElementCount > 0)
                    value = Query.Aggregate(new List<BsonDocument> { value }, new BsonArray { new BsonDocument("$project", fields) }, null)[0];
                return Ok(new BsonDocument { { "lastErrorObject", last }, { "value", (BsonValue)value ?? BsonNull.Value } });
            }
            default:
                return new BsonDocument { { "ok", 0.0 }, { "errmsg", $"no such command: '{name}'" }, { "code", 59 }, { "codeName", "CommandNotFound" } };
        }
    }
}
