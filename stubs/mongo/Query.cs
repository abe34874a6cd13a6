// Stand-in for a MongoDB server (part 2): query filters, aggregation pipelines and expressions, update documents,
// as far as the driver's LINQ and builder translations of the project's queries use them.
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace Velvidor.Stubs.Mongo;

public static class Query
{
    // ---------- values, paths and ordering (a C# null stands for a missing field) ----------

    static int Bracket(BsonValue v) => v switch
    {
        null => 0, BsonMinKey => -1, BsonNull or BsonUndefined => 1, BsonInt32 or BsonInt64 or BsonDouble or BsonDecimal128 => 2,
        BsonString or BsonSymbol => 3, BsonDocument => 4, BsonArray => 5, BsonBinaryData => 6, BsonObjectId => 7, BsonBoolean => 8,
        BsonDateTime => 9, BsonTimestamp => 10, BsonRegularExpression => 11, _ => 12
    };

    /// <summary>The server's order: by type bracket, then by value (numbers of any type together).</summary>
    public static int Compare(BsonValue a, BsonValue b)
    {
        // A missing field (C# null) has its own bracket below null, so sorts put missing before
        // null and never tie the two; the server sorts a missing field as if it were null.
        int ba = Bracket(a), bb = Bracket(b);
        if (ba != bb) return ba.CompareTo(bb);
        return a switch
        {
            null or BsonNull or BsonUndefined => 0,
            BsonString s => string.CompareOrdinal(s.Value, b.AsString),
            BsonDocument da => CompareSeq(da.Elements.Select(e => (e.Name, e.Value)).ToList(), b.AsBsonDocument.Elements.Select(e => (e.Name, e.Value)).ToList()),
            BsonArray aa => CompareSeq(aa.Select(x => ("", x)).ToList(), b.AsBsonArray.Select(x => ("", x)).ToList()),
            _ when ba == 2 => a.ToDouble().CompareTo(b.ToDouble()),
            _ => a.CompareTo(b)
        };
    }

    static int CompareSeq(List<(string, BsonValue)> a, List<(string, BsonValue)> b)
    {
        for (var i = 0; i < Math.Min(a.Count, b.Count); i++)
        {
            // Each field pair compares by value first, type bracket included, and only then by
            // name; the server compares type, then field name, then value, so {a: 2} ranks above
            // {b: 1} here but below it on the server.
            var c = Compare(a[i].Item2, b[i].Item2);
            if (c == 0) c = string.CompareOrdinal(a[i].Item1, b[i].Item1);
            if (c != 0) return c;
        }
        return a.Count.CompareTo(b.Count);
    }

    /// <summary>Every value that a dotted path reaches, going through arrays (null: the field is missing).</summary>
    public static List<BsonValue> Values(BsonValue doc, string path)
    {
        var result = new List<BsonValue>();
        void Walk(BsonValue v, string[] parts, int i)
        {
            if (i == parts.Length) { result.Add(v); return; }
            if (v is BsonDocument d) Walk(d.TryGetValue(parts[i], out var c) ? c : null, parts, i + 1);
            else if (v is BsonArray a)
            {
                if (int.TryParse(parts[i], out var idx)) { if (idx < a.Count) Walk(a[idx], parts, i + 1); }
                else foreach (var e in a.OfType<BsonDocument>()) Walk(e, parts, i);
            }
            else if (i < parts.Length) result.Add(null);
        }
        Walk(doc, path.Split('.'), 0);
        if (result.Count == 0) result.Add(null);
        return result;
    }

    static bool Truthy(BsonValue v) => v switch
    {
        null or BsonNull or BsonUndefined => false, BsonBoolean b => b.Value,
        BsonInt32 or BsonInt64 or BsonDouble or BsonDecimal128 => v.ToDouble() != 0, _ => true
    };

    // ---------- query filters ----------

    public static bool Matches(BsonDocument doc, BsonDocument filter)
    {
        foreach (var e in filter)
        {
            var ok = e.Name switch
            {
                "$and" => e.Value.AsBsonArray.All(f => Matches(doc, f.AsBsonDocument)),
                "$or" => e.Value.AsBsonArray.Any(f => Matches(doc, f.AsBsonDocument)),
                "$nor" => !e.Value.AsBsonArray.Any(f => Matches(doc, f.AsBsonDocument)),
                "$expr" => Truthy(Eval(e.Value, doc, new())),
                "$comment" => true,
                _ => FieldMatches(Values(doc, e.Name), e.Value)
            };
            if (!ok) return false;
        }
        return true;
    }

    static bool IsOperatorDoc(BsonValue v) => v is BsonDocument d && d.ElementCount > 0 && d.GetElement(0).Name.StartsWith('$');

    static bool FieldMatches(List<BsonValue> values, BsonValue cond)
    {
        if (cond is BsonRegularExpression rx) return Any(values, v => v is BsonString s && ToRegex(rx).IsMatch(s.Value));
        if (!IsOperatorDoc(cond)) return EqualsAny(values, cond);
        var d = cond.AsBsonDocument;
        foreach (var op in d)
        {
            var arg = op.Value;
            var ok = op.Name switch
            {
                "$eq" => EqualsAny(values, arg),
                "$ne" => !EqualsAny(values, arg),
                "$gt" => Any(values, v => Bracket(v) == Bracket(arg) && Compare(v, arg) > 0),
                "$gte" => Any(values, v => Bracket(v) == Bracket(arg) && Compare(v, arg) >= 0),
                "$lt" => Any(values, v => Bracket(v) == Bracket(arg) && Compare(v, arg) < 0),
                "$lte" => Any(values, v => Bracket(v) == Bracket(arg) && Compare(v, arg) <= 0),
                "$in" => arg.AsBsonArray.Any(x => FieldMatches(values, x is BsonRegularExpression ? x : new BsonDocument("$eq", x))),
                "$nin" => !arg.AsBsonArray.Any(x => FieldMatches(values, x is BsonRegularExpression ? x : new BsonDocument("$eq", x))),
                "$exists" => values.Any(v => v != null) == Truthy(arg),
                "$not" => !FieldMatches(values, arg),
                "$regex" => Any(values, v => v is BsonString s && ToRegex(arg, d.GetValue("$options", "").ToString()).IsMatch(s.Value)),
                "$options" => true,
                "$size" => values.Any(v => v is BsonArray a && a.Count == arg.ToInt32()),
                "$all" => arg.AsBsonArray.All(x => EqualsAny(values, x)),
                "$elemMatch" => values.Any(v => v is BsonArray a && a.Any(e => IsOperatorDoc(arg) && !arg.AsBsonDocument.GetElement(0).Name.StartsWith("$and") && !arg.AsBsonDocument.GetElement(0).Name.StartsWith("$or")
                    ? FieldMatches(new List<BsonValue> { e }, arg) : e is BsonDocument ed && Matches(ed, arg.AsBsonDocument))),
                "$type" => (arg is BsonArray ta ? ta : new BsonArray { arg }).Any(t => values.Any(v => v != null && TypeIs(v, t))),
                _ => throw new NotSupportedException("query operator " + op.Name)
            };
            if (!ok) return false;
        }
        return true;
    }

    static bool Any(List<BsonValue> values, Func<BsonValue, bool> test)
        => values.Any(v => test(v) || (v is BsonArray a && a.Any(test)));

    static bool EqualsAny(List<BsonValue> values, BsonValue x)
        => x.IsBsonNull ? values.Any(v => v == null || v.IsBsonNull) : Any(values, v => v != null && Compare(v, x) == 0);

    static bool TypeIs(BsonValue v, BsonValue t)
    {
        // Aliases not listed, such as decimal, timestamp or regex, never match here, though the
        // server accepts them; a misspelled alias also just fails to match, where the server
        // rejects the query.
        if (t.IsString) return t.AsString switch
        {
            "number" => Bracket(v) == 2, "string" => v.IsString, "object" => v.IsBsonDocument, "array" => v.IsBsonArray, "bool" => v.IsBoolean,
            "null" => v.IsBsonNull, "objectId" => v.IsObjectId, "date" => v.IsValidDateTime, "int" => v.IsInt32, "long" => v.IsInt64, "double" => v.IsDouble,
            _ => false
        };
        var code = t.ToInt32();
        return code == -1 ? v is BsonMinKey : code == 127 ? v is BsonMaxKey : (int)v.BsonType == code;
    }

    static Regex ToRegex(BsonValue v, string options = "")
    {
        var (pattern, opts) = v is BsonRegularExpression r ? (r.Pattern, r.Options) : (v.AsString, options);
        var o = RegexOptions.None;
        // Only i, m and s take effect; the server also accepts x, which is ignored here, and the
        // pattern runs on .NET's regex engine rather than PCRE.
        if (opts.Contains('i')) o |= RegexOptions.IgnoreCase;
        if (opts.Contains('m')) o |= RegexOptions.Multiline;
        if (opts.Contains('s')) o |= RegexOptions.Singleline;
        return new Regex(pattern, o);
    }

    // ---------- aggregation ----------

    public static List<BsonDocument> Aggregate(IEnumerable<BsonDocument> source, BsonArray pipeline, Func<string, List<BsonDocument>> collection)
    {
        IEnumerable<BsonDocument> docs = source.ToList();
        foreach (var stage in pipeline.Select(s => s.AsBsonDocument.GetElement(0)))
        {
            var arg = stage.Value;
            docs = stage.Name switch
            {
                "$match" => docs.Where(d => Matches(d, arg.AsBsonDocument)).ToList(),
                "$project" => docs.Select(d => Project(d, arg.AsBsonDocument, d)).ToList(),
                "$addFields" or "$set" => docs.Select(d => { var c = d.DeepClone().AsBsonDocument; foreach (var e in arg.AsBsonDocument) SetPath(c, e.Name, Eval(e.Value, d, new())); return c; }).ToList(),
                "$unset" => docs.Select(d => { var c = d.DeepClone().AsBsonDocument; foreach (var f in arg is BsonArray a ? a : new BsonArray { arg }) UnsetPath(c, f.AsString); return c; }).ToList(),
                "$limit" => docs.Take(arg.ToInt32()).ToList(),
                "$skip" => docs.Skip(arg.ToInt32()).ToList(),
                "$sort" => Sort(docs, arg.AsBsonDocument),
                "$count" => docs.Any() ? new List<BsonDocument> { new(arg.AsString, docs.Count()) } : new(),
                "$group" => Group(docs, arg.AsBsonDocument),
                "$unwind" => Unwind(docs, arg),
                "$lookup" => docs.Select(d => Lookup(d, arg.AsBsonDocument, collection)).ToList(),
                "$replaceRoot" => docs.Select(d => Eval(arg["newRoot"], d, new()).AsBsonDocument).ToList(),
                "$replaceWith" => docs.Select(d => Eval(arg, d, new()).AsBsonDocument).ToList(),
                _ => throw new NotSupportedException("pipeline stage " + stage.Name)
            };
        }
        return docs.ToList();
    }

    static List<BsonDocument> Sort(IEnumerable<BsonDocument> docs, BsonDocument spec)
    {
        var list = docs.ToList();
        var keyed = list.Select((d, i) => (d, i)).ToList();
        keyed.Sort((x, y) =>
        {
            foreach (var k in spec)
            {
                // A field holding an array is compared element by element through Compare; the
                // server sorts such a field by its smallest element ascending and its largest
                // descending.
                var c = Compare(Eval("$" + k.Name, x.d, new()), Eval("$" + k.Name, y.d, new()));
                if (c != 0) return k.Value.ToInt32() < 0 ? -c : c;
            }
            return x.i.CompareTo(y.i);
        });
        return keyed.Select(k => k.d).ToList();
    }

    static List<BsonDocument> Group(IEnumerable<BsonDocument> docs, BsonDocument spec)
    {
        var groups = new List<(BsonValue Key, List<BsonDocument> Docs)>();
        foreach (var d in docs)
        {
            var key = Eval(spec["_id"], d, new()) ?? BsonNull.Value;
            var g = groups.FindIndex(x => Compare(x.Key, key) == 0);
            if (g < 0) groups.Add((key, new() { d })); else groups[g].Docs.Add(d);
        }
        return groups.Select(g =>
        {
            var result = new BsonDocument("_id", g.Key);
            foreach (var acc in spec.Where(e => e.Name != "_id"))
            {
                var op = acc.Value.AsBsonDocument.GetElement(0);
                var vals = g.Docs.Select(d => Eval(op.Value, d, new())).ToList();
                // Here $sum in $group adds the elements of array values; the server treats an
                // array operand of $group's $sum as non-numeric and ignores it.
                var v = op.Name switch
                {
                    "$sum" => Sum(vals.SelectMany(Flat)),
                    "$count" => g.Docs.Count,
                    "$avg" => vals.Where(IsNumber).Select(x => x.ToDouble()).DefaultIfEmpty(double.NaN).Average() is var avg && double.IsNaN(avg) ? BsonNull.Value : avg,
                    "$min" => vals.Where(x => x != null && !x.IsBsonNull).OrderBy(x => x, Comparer<BsonValue>.Create(Compare)).FirstOrDefault() ?? BsonNull.Value,
                    "$max" => vals.Where(x => x != null && !x.IsBsonNull).OrderBy(x => x, Comparer<BsonValue>.Create(Compare)).LastOrDefault() ?? BsonNull.Value,
                    "$first" => vals.FirstOrDefault() ?? BsonNull.Value,
                    "$last" => vals.LastOrDefault() ?? BsonNull.Value,
                    "$push" => new BsonArray(vals.Where(x => x != null)),
                    "$addToSet" => new BsonArray(vals.Where(x => x != null).Aggregate(new List<BsonValue>(), (l, x) => { if (!l.Any(y => Compare(x, y) == 0)) l.Add(x); return l; })),
                    _ => throw new NotSupportedException("accumulator " + op.Name)
                };
                result[acc.Name] = v;
            }
            return result;
        }).ToList();
    }

    static IEnumerable<BsonValue> Flat(BsonValue v) => v is BsonArray a ? a : new[] { v };
    static bool IsNumber(BsonValue v) => v != null && Bracket(v) == 2;

    static BsonValue Sum(IEnumerable<BsonValue> values)
    {
        var nums = values.Where(IsNumber).ToList();
        // Any double or Decimal128 makes the result a double, where the server keeps Decimal128;
        // an Int64 total beyond long range makes LINQ's checked Sum throw, where the server
        // returns a double.
        if (nums.Any(x => x.IsDouble || x.IsDecimal128)) return nums.Sum(x => x.ToDouble());
        var total = nums.Sum(x => x.ToInt64());
        return nums.All(x => x.IsInt32) && total is >= int.MinValue and <= int.MaxValue ? (BsonValue)(int)total : total;
    }

    static List<BsonDocument> Unwind(IEnumerable<BsonDocument> docs, BsonValue arg)
    {
        var spec = arg is BsonDocument d ? d : new BsonDocument("path", arg);
        var path = spec["path"].AsString.TrimStart('$');
        var keep = spec.GetValue("preserveNullAndEmptyArrays", false).ToBoolean();
        var indexField = spec.GetValue("includeArrayIndex", BsonNull.Value);
        var result = new List<BsonDocument>();
        foreach (var doc in docs)
        {
            // A non-array value passes through without the includeArrayIndex field, and so does a
            // kept null, missing or empty-array document; the server sets that field to null in
            // these cases.
            var v = Values(doc, path)[0];
            if (v is BsonArray a && a.Count > 0)
                for (var i = 0; i < a.Count; i++)
                {
                    var c = doc.DeepClone().AsBsonDocument;
                    SetPath(c, path, a[i]);
                    if (indexField.IsString) c[indexField.AsString] = (long)i;
                    result.Add(c);
                }
            else if (v != null && !v.IsBsonNull && v is not BsonArray) result.Add(doc);
            else if (keep) result.Add(doc);
        }
        return result;
    }

    static BsonDocument Lookup(BsonDocument doc, BsonDocument spec, Func<string, List<BsonDocument>> collection)
    {
        var foreign = collection(spec["from"].AsString);
        List<BsonDocument> matches;
        if (spec.Contains("localField"))
        {
            var local = Values(doc, spec["localField"].AsString).SelectMany(v => v is BsonArray a ? a : new BsonArray { v ?? BsonNull.Value }).ToList();
            matches = foreign.Where(f => local.Any(l => EqualsAny(Values(f, spec["foreignField"].AsString), l))).ToList();
        }
        else matches = foreign;
        if (spec.Contains("pipeline"))
        {
            var vars = spec.GetValue("let", new BsonDocument()).AsBsonDocument.ToDictionary(e => e.Name, e => Eval(e.Value, doc, new()));
            var stages = spec["pipeline"].AsBsonArray;
            matches = matches.Where(m => stages.TakeWhile(s => s.AsBsonDocument.Contains("$match")).All(s =>
            {
                var f = s["$match"].AsBsonDocument;
                return f.Contains("$expr") ? Truthy(Eval(f["$expr"], m, vars)) && Matches(m, new BsonDocument(f.Where(e => e.Name != "$expr"))) : Matches(m, f);
            })).ToList();
            // Only the leading $match stages see the let variables; later stages are evaluated
            // with none, whereas the server makes them available throughout the sub-pipeline.
            matches = Aggregate(matches, new BsonArray(stages.SkipWhile(s => s.AsBsonDocument.Contains("$match"))), collection);
        }
        var c = doc.DeepClone().AsBsonDocument;
        SetPath(c, spec["as"].AsString, new BsonArray(matches));
        return c;
    }

    static BsonDocument Project(BsonDocument doc, BsonDocument spec, BsonDocument root)
    {
        bool IsFlag(BsonValue v) => v.IsBoolean || IsNumber(v);
        var fields = spec.Where(e => e.Name != "_id").ToList();
        if (fields.Count > 0 && fields.All(e => IsFlag(e.Value) && !Truthy(e.Value)) || fields.Count == 0 && spec.Contains("_id") && IsFlag(spec["_id"]) && !Truthy(spec["_id"]))
        {
            var c = doc.DeepClone().AsBsonDocument;
            foreach (var e in spec) if (!Truthy(e.Value)) UnsetPath(c, e.Name);
            return c;
        }
        var result = new BsonDocument();
        if (!spec.Contains("_id") && doc.Contains("_id")) result["_id"] = doc["_id"];
        foreach (var e in spec)
        {
            if (IsFlag(e.Value))
            {
                if (!Truthy(e.Value)) continue;
                var v = Values(doc, e.Name);
                // An inclusion path that runs through an array and reaches several values yields
                // nothing here; the server projects the field from each array element.
                if (v.Count == 1 && v[0] != null) SetPath(result, e.Name, v[0]);
            }
            else if (e.Value is BsonDocument nested && !IsOperatorDoc(nested))
            {
                // A nested projection on a field holding an array of documents gives an empty
                // document here; the server applies it to each element.
                var inner = doc.GetValue(e.Name, null) as BsonDocument ?? new BsonDocument();
                result[e.Name] = Project(inner, nested, root);
            }
            else
            {
                var v = Eval(e.Value, root, new());
                if (v != null) SetPath(result, e.Name, v);
            }
        }
        return result;
    }

    static void SetPath(BsonDocument doc, string path, BsonValue value)
    {
        var parts = path.Split('.');
        for (var i = 0; i < parts.Length - 1; i++)
        {
            // A path through a scalar overwrites that scalar with a new document; an update such
            // as $set fails with an error on the server there.
            if (doc.GetValue(parts[i], null) is not BsonDocument next) doc[parts[i]] = next = new BsonDocument();
            doc = next;
        }
        doc[parts[^1]] = value ?? BsonNull.Value;
    }

    static void UnsetPath(BsonDocument doc, string path)
    {
        var parts = path.Split('.');
        for (var i = 0; i < parts.Length - 1; i++) if ((doc = doc.GetValue(parts[i], null) as BsonDocument) == null) return;
        doc.Remove(parts[^1]);
    }

    // ---------- expressions ----------

    public static BsonValue Eval(BsonValue expr, BsonDocument root, Dictionary<string, BsonValue> vars)
    {
        switch (expr)
        {
            case BsonString s when s.Value.StartsWith("$$"):
            {
                var parts = s.Value[2..].Split('.', 2);
                var v = parts[0] is "ROOT" or "CURRENT" ? root : vars.TryGetValue(parts[0], out var x) ? x : null;
                return parts.Length == 1 ? v : PathValue(v, parts[1]);
            }
            case BsonString s when s.Value.StartsWith('$'):
                return PathValue(root, s.Value[1..]);
            case BsonArray a:
                return new BsonArray(a.Select(x => Eval(x, root, vars) ?? BsonNull.Value));
            case BsonDocument d when IsOperatorDoc(d):
                return Operator(d.GetElement(0).Name, d[0], root, vars);
            case BsonDocument d:
            {
                var result = new BsonDocument();
                foreach (var e in d) { var v = Eval(e.Value, root, vars); if (v != null) result[e.Name] = v; }
                return result;
            }
            default:
                return expr;
        }
    }

    static BsonValue PathValue(BsonValue v, string path)
    {
        foreach (var (p, i) in path.Split('.').Select((p, i) => (p, i)))
        {
            if (v is BsonArray a)
            {
                var rest = string.Join('.', path.Split('.').Skip(i));
                return new BsonArray(a.OfType<BsonDocument>().Select(e => PathValue(e, rest)).Where(x => x != null));
            }
            if (v is not BsonDocument d || !d.TryGetValue(p, out v)) return null;
        }
        return v;
    }

    static BsonValue Operator(string op, BsonValue arg, BsonDocument root, Dictionary<string, BsonValue> vars)
    {
        BsonValue E(BsonValue x) => Eval(x, root, vars);
        List<BsonValue> Args() => arg is BsonArray a ? a.Select(E).ToList() : new List<BsonValue> { E(arg) };
        BsonValue Arg(string name, int index) => arg is BsonDocument d ? (d.TryGetValue(name, out var v) ? E(v) : null) : E(arg[index]);
        double D(BsonValue v) => v.IsValidDateTime && v is BsonDateTime dt ? dt.MillisecondsSinceEpoch : v.ToDouble();
        BsonValue Num(double r, List<BsonValue> xs) => xs.All(x => x.IsInt32 || x.IsInt64) ? (xs.All(x => x.IsInt32) && r is >= int.MinValue and <= int.MaxValue ? (BsonValue)(int)r : (long)r) : r;
        switch (op)
        {
            case "$literal": return arg;
            case "$cond": return Truthy(Arg("if", 0)) ? Arg("then", 1) : Arg("else", 2);
            case "$ifNull": { var a = Args(); return a.FirstOrDefault(x => x != null && !x.IsBsonNull) ?? a[^1]; }
            case "$eq": case "$ne": case "$gt": case "$gte": case "$lt": case "$lte": case "$cmp":
            {
                var a = Args();
                var c = Compare(a[0], a[1]);
                return op switch { "$eq" => c == 0, "$ne" => c != 0, "$gt" => c > 0, "$gte" => c >= 0, "$lt" => c < 0, "$lte" => c <= 0, _ => (BsonValue)Math.Sign(c) };
            }
            case "$and": return Args().All(Truthy);
            case "$or": return Args().Any(Truthy);
            case "$not": return !Truthy(Args()[0]);
            case "$add":
            {
                var a = Args();
                if (a.Any(x => x == null || x.IsBsonNull)) return BsonNull.Value;
                var sum = a.Sum(D);
                return a.Any(x => x.IsValidDateTime) ? new BsonDateTime((long)sum) : Num(sum, a);
            }
            case "$subtract":
            {
                var a = Args();
                if (a.Any(x => x == null || x.IsBsonNull)) return BsonNull.Value;
                var r = D(a[0]) - D(a[1]);
                return a[0].IsValidDateTime && !a[1].IsValidDateTime ? new BsonDateTime((long)r) : a[0].IsValidDateTime ? (long)r : Num(r, a);
            }
            case "$multiply": { var a = Args(); return a.Any(x => x == null || x.IsBsonNull) ? BsonNull.Value : Num(a.Aggregate(1.0, (p, x) => p * x.ToDouble()), a); }
            // A zero divisor gives infinity or NaN here; the server's $divide raises an error for
            // it.
            case "$divide": { var a = Args(); return a.Any(x => x == null || x.IsBsonNull) ? BsonNull.Value : a[0].ToDouble() / a[1].ToDouble(); }
            case "$mod": { var a = Args(); return Num(a[0].ToDouble() % a[1].ToDouble(), a); }
            case "$concat": { var a = Args(); return a.Any(x => x == null || x.IsBsonNull) ? BsonNull.Value : string.Concat(a.Select(x => x.AsString)); }
            case "$toLower": return (Args()[0]?.ToString() ?? "").ToLowerInvariant();
            case "$toUpper": return (Args()[0]?.ToString() ?? "").ToUpperInvariant();
            // Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
            // counts as 2, where the server's $strLenCP counts it as 1.
            case "$strLenCP": return Args()[0].AsString.Length;
            case "$size": return Args()[0].AsBsonArray.Count;
            case "$arrayElemAt": { var a = Args(); var arr = a[0].AsBsonArray; var i = a[1].ToInt32(); if (i < 0) i += arr.Count; return i >= 0 && i < arr.Count ? arr[i] : null; }
            case "$first": { var v = Args()[0]; return v is BsonArray a && a.Count > 0 ? a[0] : null; }
            case "$last": { var v = Args()[0]; return v is BsonArray a && a.Count > 0 ? a[^1] : null; }
            case "$in": { var a = Args(); return a[1].AsBsonArray.Any(x => Compare(x, a[0]) == 0); }
            case "$sum": { var a = Args(); return Sum(a.Count == 1 ? Flat(a[0]) : a); }
            case "$max": case "$min":
            {
                var a = Args();
                var vals = (a.Count == 1 ? Flat(a[0]) : a).Where(x => x != null && !x.IsBsonNull).OrderBy(x => x, Comparer<BsonValue>.Create(Compare)).ToList();
                return vals.Count == 0 ? BsonNull.Value : op == "$max" ? vals[^1] : vals[0];
            }
            case "$avg": { var a = Args(); var n = (a.Count == 1 ? Flat(a[0]) : a).Where(IsNumber).ToList(); return n.Count == 0 ? BsonNull.Value : n.Average(x => x.ToDouble()); }
            case "$map": case "$filter":
            {
                var d = arg.AsBsonDocument;
                var input = E(d["input"]);
                if (input == null || input.IsBsonNull) return BsonNull.Value;
                var name = d.GetValue("as", "this").AsString;
                var result = new BsonArray();
                foreach (var item in input.AsBsonArray)
                {
                    var inner = new Dictionary<string, BsonValue>(vars) { [name] = item };
                    if (op == "$map") result.Add(Eval(d["in"], root, inner) ?? BsonNull.Value);
                    else if (Truthy(Eval(d["cond"], root, inner))) result.Add(item);
                }
                return result;
            }
            case "$let":
            {
                var inner = new Dictionary<string, BsonValue>(vars);
                foreach (var e in arg["vars"].AsBsonDocument) inner[e.Name] = E(e.Value);
                return Eval(arg["in"], root, inner);
            }
            case "$getField":
                return arg is BsonDocument g ? PathValue(g.Contains("input") ? E(g["input"]) : root, E(g["field"]).AsString) : PathValue(root, E(arg).AsString);
            // Names are the driver's BsonType enum lowercased (int32, int64, document, datetime,
            // boolean, objectid), not the server's aliases (int, long, object, date, bool,
            // objectId).
            case "$type": { var v = Args()[0]; return v == null ? "missing" : v.BsonType.ToString().ToLowerInvariant(); }
            case "$toString": { var v = Args()[0]; return v == null || v.IsBsonNull ? BsonNull.Value : v.IsValidDateTime ? v.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ") : v.ToString(); }
            case "$toInt": { var v = Args()[0]; return v == null || v.IsBsonNull ? BsonNull.Value : v.IsString ? int.Parse(v.AsString) : v.ToInt32(); }
            case "$toLong": { var v = Args()[0]; return v == null || v.IsBsonNull ? BsonNull.Value : v.IsString ? long.Parse(v.AsString) : v.ToInt64(); }
            case "$toDouble": { var v = Args()[0]; return v == null || v.IsBsonNull ? BsonNull.Value : v.IsString ? double.Parse(v.AsString, System.Globalization.CultureInfo.InvariantCulture) : v.ToDouble(); }
            case "$toBool": return Truthy(Args()[0]);
            default: throw new NotSupportedException("expression operator " + op);
        }
    }

    // ---------- updates ----------

    /// <summary>Applies an update (operators, a replacement or a pipeline) to a copy of the document; _id stays.</summary>
    public static BsonDocument Update(BsonDocument doc, BsonValue update, bool inserting)
    {
        if (update is BsonArray pipeline) return Aggregate(new[] { doc }, pipeline, null)[0];
        var u = update.AsBsonDocument;
        if (!IsOperatorDoc(u))
        {
            var replaced = new BsonDocument("_id", doc.GetValue("_id", ObjectId.GenerateNewId()));
            foreach (var e in u) if (e.Name != "_id") replaced[e.Name] = e.Value;
            return replaced;
        }
        var c = doc.DeepClone().AsBsonDocument;
        foreach (var op in u)
            foreach (var f in op.Value.AsBsonDocument)
            {
                var current = Values(c, f.Name)[0];
                switch (op.Name)
                {
                    case "$set": SetPath(c, f.Name, f.Value); break;
                    case "$setOnInsert": if (inserting) SetPath(c, f.Name, f.Value); break;
                    case "$unset": UnsetPath(c, f.Name); break;
                    // Sum drops a non-numeric current value, so the increment replaces it; the
                    // server refuses $inc on a non-numeric field.
                    case "$inc": SetPath(c, f.Name, current == null ? f.Value : Sum(new[] { current, f.Value })); break;
                    case "$min": if (current == null || Compare(f.Value, current) < 0) SetPath(c, f.Name, f.Value); break;
                    case "$max": if (current == null || Compare(f.Value, current) > 0) SetPath(c, f.Name, f.Value); break;
                    // This always writes a date, and a $type of timestamp is ignored, whereas the
                    // server writes a timestamp for it.
                    case "$currentDate": SetPath(c, f.Name, new BsonDateTime(DateTime.UtcNow)); break;
                    case "$rename": if (current != null) { UnsetPath(c, f.Name); SetPath(c, f.Value.AsString, current); } break;
                    case "$push": case "$addToSet":
                    {
                        // An existing non-array field is replaced by a new array here; the server
                        // rejects $push or $addToSet on it.
                        var arr = current as BsonArray ?? new BsonArray();
                        // $each is honoured, but $position, $slice and $sort are ignored, though
                        // the server applies them to $push.
                        var items = f.Value is BsonDocument each && each.Contains("$each") ? each["$each"].AsBsonArray : new BsonArray { f.Value };
                        foreach (var item in items) if (op.Name == "$push" || !arr.Any(x => Compare(x, item) == 0)) arr.Add(item);
                        SetPath(c, f.Name, arr);
                        break;
                    }
                    case "$pull":
                        if (current is BsonArray pa)
                            SetPath(c, f.Name, new BsonArray(pa.Where(x => !(f.Value is BsonDocument pd && !IsOperatorDoc(pd) && x is BsonDocument xd ? Matches(xd, pd) : FieldMatches(new() { x }, f.Value)))));
                        break;
                    default: throw new NotSupportedException("update operator " + op.Name);
                }
            }
        return c;
    }

    /// <summary>The document an upsert inserts: the query's equality fields, then the update.</summary>
    public static BsonDocument Upsert(BsonDocument query, BsonValue update)
    {
        var seed = new BsonDocument();
        // Equality fields are taken only from the top level; the server also seeds an upsert from
        // equality clauses inside a top-level $and.
        foreach (var e in query)
            if (!e.Name.StartsWith('$')) { if (!IsOperatorDoc(e.Value)) SetPath(seed, e.Name, e.Value); else if (e.Value.AsBsonDocument.Contains("$eq")) SetPath(seed, e.Name, e.Value["$eq"]); }
        var doc = update is BsonDocument u && !IsOperatorDoc(u) ? Update(seed, u, true) : Update(seed, update, true);
        if (!doc.Contains("_id")) doc.InsertAt(0, new BsonElement("_id", seed.GetValue("_id", ObjectId.GenerateNewId())));
        return doc;
    }
}
