// Part of the SQL Server stand-in (a test double): runs SQL batches, RPCs (stored procedures and
// sp_executesql) and transaction requests on PostgreSQL and writes their results as TDS tokens.
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace TdsServer;

sealed class Executor : IDisposable
{
    readonly NpgsqlConnection _connection;
    NpgsqlTransaction _transaction;
    long _transactionId;

    public Executor(NpgsqlConnection connection) { _connection = connection; }

    public void Dispose() => _connection.Dispose();

    public byte[] Handle(byte type, byte status, byte[] payload)
    {
        var w = new TdsWriter();
        if ((status & (Tds.StatusResetConnection | Tds.StatusResetSkipTran)) != 0 && _transaction != null)
        {
            _transaction.Rollback();
            _transaction = null;
        }
        var reader = new TdsReader(payload);
        try
        {
            switch (type)
            {
                case Tds.SqlBatch:
                    reader.SkipAllHeaders();
                    Execute(TSql.ToPostgres(reader.Rest(), null), new List<NpgsqlParameter>(), w, false);
                    w.Done(Tds.Done, 0, 0, 0);
                    break;
                case Tds.Rpc:
                    reader.SkipAllHeaders();
                    Rpc(reader, w);
                    break;
                case Tds.TransactionManager:
                    reader.SkipAllHeaders();
                    Transaction(reader, w);
                    break;
                case Tds.Attention:
                    w.Done(Tds.Done, Tds.DoneAttention, 0, 0);
                    break;
                default:
                    // Message types not handled here, such as bulk load, get an error reply, where
                    // SQL Server would carry them out.
                    throw new NotSupportedException("TDS message type 0x" + type.ToString("X2"));
            }
        }
        catch (Exception e) when (e is NpgsqlException || e is NotSupportedException || e is InvalidOperationException)
        {
            w = new TdsWriter();
            w.Error(e.Message);
            w.Done(type == Tds.Rpc ? Tds.DoneProc : Tds.Done, Tds.DoneError, 0, 0);
        }
        return w.ToArray();
    }

    void Rpc(TdsReader reader, TdsWriter w)
    {
        ushort nameLength = reader.UShort();
        // Only procedure id 10 is known, as sp_executesql; any other id becomes "?", which
        // PostgreSQL cannot call, where SQL Server would run that system procedure.
        string procedure = nameLength == 0xFFFF ? (reader.UShort() == 10 ? "sp_executesql" : "?") : reader.Unicode(nameLength);
        reader.UShort();
        var parameters = new List<(string name, object value, NpgsqlTypes.NpgsqlDbType type)>();
        while (!reader.AtEnd) parameters.Add(reader.Parameter());

        procedure = procedure.Replace("[", "").Replace("]", "");
        procedure = procedure.Substring(procedure.LastIndexOf('.') + 1);
        // sp_executesql: the statement, then its declarations, then the declared parameters by name.
        bool executeSql = procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase);
        var declared = executeSql ? parameters.Skip(2).ToList() : parameters;
        var values = declared.Select(p => new NpgsqlParameter { Value = p.value, NpgsqlDbType = p.type }).ToList();
        string sql = executeSql
            ? TSql.ToPostgres((string)parameters[0].value, declared.Select(p => p.name).ToList())
            : "SELECT * FROM \"" + procedure.Replace("\"", "\"\"") + "\"(" + string.Join(", ", declared.Select((p, i) => p.name + " => $" + (i + 1))) + ")";
        Execute(sql, values, w, true);
        // RETURNSTATUS is always 0 and no output parameter values follow, unlike SQL Server, which
        // reports what the procedure returned and sends output parameters back.
        w.Byte(0x79); w.Int(0);
        w.Done(Tds.DoneProc, 0, 0, 0);
    }

    /// <summary>
    /// Only begin, commit and rollback are handled, and the isolation level and name that a begin
    /// request carries are not read; other transaction manager requests, such as save points, end
    /// in an error here though SQL Server carries them out.
    /// </summary>
    void Transaction(TdsReader reader, TdsWriter w)
    {
        ushort request = reader.UShort();
        var descriptor = BitConverter.GetBytes(_transactionId);
        switch (request)
        {
            case 5: // begin
                _transaction = _connection.BeginTransaction();
                descriptor = BitConverter.GetBytes(++_transactionId);
                w.EnvChange(8, descriptor, Array.Empty<byte>(), false);
                break;
            case 7: // commit
                _transaction?.Commit();
                _transaction = null;
                w.EnvChange(9, Array.Empty<byte>(), descriptor, false);
                break;
            case 8: // rollback
                _transaction?.Rollback();
                _transaction = null;
                w.EnvChange(10, Array.Empty<byte>(), descriptor, false);
                break;
            default:
                throw new NotSupportedException("transaction request " + request);
        }
        w.Done(Tds.Done, 0, 0, 0);
    }

    /// <summary>
    /// Runs the SQL and writes each result set as COLMETADATA, ROWs and a DONE (DONEINPROC inside an
    /// RPC) that counts its rows, and the rows that a statement without results touched.
    /// </summary>
    void Execute(string sql, List<NpgsqlParameter> parameters, TdsWriter w, bool rpc)
    {
        byte done = rpc ? Tds.DoneInProc : Tds.Done;
        using var command = new NpgsqlCommand(sql, _connection, _transaction);
        command.Parameters.AddRange(parameters.ToArray());
        using var reader = command.ExecuteReader();
        bool results = false;
        do
        {
            if (reader.FieldCount == 0) continue;
            results = true;
            var schema = reader.GetColumnSchema();
            var columns = schema.Select(c => (c.ColumnName, c.DataType, c.NumericScale ?? 10)).ToList();
            w.ColumnMetadata(columns);
            long rows = 0;
            while (reader.Read())
            {
                w.Byte(0xD1);
                for (int i = 0; i < columns.Count; i++) w.Value(reader.GetValue(i), columns[i].DataType, columns[i].Item3);
                rows++;
            }
            w.Done(done, Tds.DoneMore | Tds.DoneCount, Tds.CmdSelect, rows);
        } while (reader.NextResult());
        if (!results && reader.RecordsAffected >= 0)
        {
            w.Done(done, Tds.DoneMore | Tds.DoneCount, TSql.Command(sql), reader.RecordsAffected);
        }
    }
}

/// <summary>
/// Rewrites the T-SQL that EF's SQL Server provider writes for this model into PostgreSQL:
/// bracketed names, TOP (n), insert/delete without INTO/FROM, the scope_identity() read of a new
/// key, and named parameters as positional ones. Values stay parameters.
/// </summary>
static class TSql
{
    static readonly Regex IdentityRead = new(
        @"\s*select\s+(\[\w+\])\s+from\s+\[\w+\]\.\[\w+\]\s+where\s+@@ROWCOUNT\s*>\s*0\s+and\s+\[\w+\]\s*=\s*scope_identity\(\)\s*;?\s*$",
        RegexOptions.IgnoreCase);
    static readonly Regex Top = new(@"\bTOP\s*\(\s*(\d+|@\w+)\s*\)\s*", RegexOptions.IgnoreCase);
    static readonly Regex InsertOrDelete = new(@"^\s*(insert|delete)\s+(?!into\b|from\b)", RegexOptions.IgnoreCase);

    public static string ToPostgres(string sql, List<string> parameterNames)
    {
        sql = IdentityRead.Replace(sql, " returning $1");
        sql = InsertOrDelete.Replace(sql, m => m.Groups[1].Value + (m.Groups[1].Value.Equals("insert", StringComparison.OrdinalIgnoreCase) ? " into " : " from "));
        for (var m = Top.Match(sql); m.Success; m = Top.Match(sql))
        {
            string count = m.Groups[1].Value;
            sql = sql.Remove(m.Index, m.Length);
            int end = EndOfScope(sql, m.Index);
            sql = sql.Insert(end, " LIMIT " + count + " ");
        }
        var result = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'')
            {
                int close = sql.IndexOf('\'', i + 1);
                while (close >= 0 && close + 1 < sql.Length && sql[close + 1] == '\'') close = sql.IndexOf('\'', close + 2);
                if (close < 0) close = sql.Length - 1;
                result.Append(sql, i, close - i + 1);
                i = close;
            }
            else if (c == '[')
            {
                int close = sql.IndexOf(']', i);
                result.Append('"').Append(sql, i + 1, close - i - 1).Append('"');
                i = close;
            }
            else if (c == '@' && i + 1 < sql.Length && sql[i + 1] != '@' && parameterNames != null)
            {
                int j = i + 1;
                while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
                int index = parameterNames.FindIndex(n => n.Equals(sql.Substring(i + 1, j - i - 1), StringComparison.OrdinalIgnoreCase));
                result.Append(index < 0 ? sql.Substring(i, j - i) : "$" + (index + 1));
                i = j - 1;
            }
            else result.Append(c);
        }
        return result.ToString();
    }

    /// <summary>Where the parenthesised query that holds this position ends (or the text's end).</summary>
    static int EndOfScope(string sql, int from)
    {
        int depth = 0;
        bool quoted = false;
        for (int i = from; i < sql.Length; i++)
        {
            if (sql[i] == '\'') quoted = !quoted;
            else if (quoted) continue;
            else if (sql[i] == '(') depth++;
            else if (sql[i] == ')' && depth-- == 0) return i;
        }
        return sql.TrimEnd().TrimEnd(';').Length;
    }

    public static ushort Command(string sql)
    {
        var first = sql.TrimStart().Split(' ', 2)[0].ToLowerInvariant();
        return first switch { "insert" => Tds.CmdInsert, "update" => Tds.CmdUpdate, "delete" => Tds.CmdDelete, _ => Tds.CmdSelect };
    }
}
