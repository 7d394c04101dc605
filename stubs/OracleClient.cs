// Stand-in for System.Data.OracleClient: no Oracle server can be had here, so the connection,
// command and reader hand the work on to SQLite through Mono.Data.Sqlite. Before a statement
// runs, the Oracle dialect that this program writes is turned into SQLite's (OracleDialect).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection
    {
        internal readonly SqliteConnection mcnnSqlite;

        /// <summary>strConnectionString: "Data Source=the SQLite file".</summary>
        public OracleConnection(string strConnectionString)
        {
            // In this stub the connection string names a SQLite file and the class derives from
            // nothing. System.Data.OracleClient's OracleConnection takes an Oracle connection
            // string and derives from DbConnection.
            mcnnSqlite = new SqliteConnection(strConnectionString);
        }

        public void Open() { mcnnSqlite.Open(); }
        public void Close() { mcnnSqlite.Close(); }
    }

    public sealed class OracleParameterCollection
    {
        internal readonly Dictionary<string, object> mdicParameters = new Dictionary<string, object>();

        /// <summary>A value for ":NAME" in the statement.</summary>
        public void AddWithValue(string strName, object objValue)
        {
            // In this stub the value is only stored under ":NAME" and nothing is returned.
            // "KAISYA" and ":KAISYA" both become ":KAISYA", and adding a name again overwrites its
            // value. The library's AddWithValue returns the OracleParameter it adds.
            mdicParameters[":" + strName.TrimStart(':')] = objValue;
        }
    }

    public sealed class OracleCommand
    {
        /// <summary>
        /// In this stub CommandType is stored but never read, so the text always runs as plain SQL;
        /// the library honours it.
        /// </summary>
        public CommandType CommandType { get; set; } = CommandType.Text;
        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        /// <summary>
        /// This stub offers only ExecuteReader and runs the text after OracleDialect.ToSqlite has
        /// rewritten it. The library sends the text to Oracle unchanged and also offers
        /// ExecuteNonQuery and ExecuteScalar.
        /// </summary>
        public OracleDataReader ExecuteReader()
        {
            SqliteCommand cmd = new SqliteCommand(OracleDialect.ToSqlite(CommandText), Connection.mcnnSqlite);
            foreach (KeyValuePair<string, object> kv in Parameters.mdicParameters)
            {
                cmd.Parameters.Add(new SqliteParameter(kv.Key, kv.Value));
            }
            return new OracleDataReader(cmd.ExecuteReader());
        }
    }

    /// <summary>The reader of SQLite's result, as a DbDataReader so that DataTable.Load reads it.</summary>
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly SqliteDataReader mdrSqlite;

        internal OracleDataReader(SqliteDataReader dr) { mdrSqlite = dr; }

        public override void Close() { mdrSqlite.Close(); }
        public override int Depth => mdrSqlite.Depth;
        public override int FieldCount => mdrSqlite.FieldCount;
        public override bool HasRows => mdrSqlite.HasRows;
        public override bool IsClosed => mdrSqlite.IsClosed;
        public override int RecordsAffected => mdrSqlite.RecordsAffected;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool GetBoolean(int ordinal) => mdrSqlite.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => mdrSqlite.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => mdrSqlite.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => mdrSqlite.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => mdrSqlite.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => mdrSqlite.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => mdrSqlite.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => mdrSqlite.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => mdrSqlite.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override Type GetFieldType(int ordinal) => mdrSqlite.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => mdrSqlite.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => mdrSqlite.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => mdrSqlite.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => mdrSqlite.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => mdrSqlite.GetInt64(ordinal);
        public override string GetName(int ordinal) => mdrSqlite.GetName(ordinal);
        public override int GetOrdinal(string name) => mdrSqlite.GetOrdinal(name);
        public override DataTable GetSchemaTable() => mdrSqlite.GetSchemaTable();
        public override string GetString(int ordinal) => mdrSqlite.GetString(ordinal);
        public override object GetValue(int ordinal) => mdrSqlite.GetValue(ordinal);
        public override int GetValues(object[] values) => mdrSqlite.GetValues(values);
        public override bool IsDBNull(int ordinal) => mdrSqlite.IsDBNull(ordinal);
        public override bool NextResult() => mdrSqlite.NextResult();
        public override bool Read() => mdrSqlite.Read();
    }

    /// <summary>
    /// Turns the Oracle dialect of this program's SQL into SQLite's: drops "--" comments, reads
    /// NVL( as IFNULL(, and rewrites each query block whose WHERE holds "x.col(+)" conditions
    /// into CROSS JOINs of its other FROM items and LEFT OUTER JOINs of the (+) ones.
    /// </summary>
    internal static class OracleDialect
    {
        private const string OUTER = "(+)";
        private static readonly Regex rgxKeyword = new Regex(@"\b(FROM|WHERE|GROUP|ORDER|UNION|HAVING)\b", RegexOptions.IgnoreCase);
        private static readonly Regex rgxOuterAlias = new Regex(@"(\w+)\.\w+\s*\(\+\)");
        private static readonly Regex rgxComma = new Regex(",");
        private static readonly Regex rgxAnd = new Regex(@"\b(AND|BETWEEN)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Oracle runs NVL and (+) itself, but here each (+) is rewritten until none is left.
        /// Example: "FROM A a, B b WHERE a.K = b.K(+) AND a.X = 1" becomes "FROM A a LEFT OUTER
        /// JOIN B b ON (a.K = b.K) WHERE a.X = 1", because only the condition holding "b.K(+)"
        /// names the outer alias b.
        /// </summary>
        public static string ToSqlite(string strSQL)
        {
            strSQL = Regex.Replace(strSQL, "--[^\r\n]*", "");
            strSQL = Regex.Replace(strSQL, @"\bNVL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            int intPos;
            while ((intPos = strSQL.IndexOf(OUTER, StringComparison.Ordinal)) >= 0)
            {
                strSQL = fncOuterJoin(strSQL, intPos);
            }
            return strSQL;
        }

        /// <summary>The paren depth before each character, "(+)" not counted.</summary>
        private static int[] fncDepth(string strSQL)
        {
            int[] intDepth = new int[strSQL.Length + 1];
            int d = 0;
            for (int i = 0; i < strSQL.Length; i++)
            {
                intDepth[i] = d;
                if (string.CompareOrdinal(strSQL, i, OUTER, 0, OUTER.Length) == 0)
                {
                    intDepth[i + 1] = intDepth[i + 2] = d;
                    i += 2;
                }
                else if (strSQL[i] == '(') d++;
                else if (strSQL[i] == ')') d--;
            }
            intDepth[strSQL.Length] = d;
            return intDepth;
        }

        private static string fncOuterJoin(string strSQL, int intPos)
        {
            int[] intDepth = fncDepth(strSQL);
            int d = intDepth[intPos];
            // The block around (+): no shallower character between its ends.
            int intStart = intPos, intEnd = intPos;
            while (intStart > 0 && intDepth[intStart - 1] >= d) intStart--;
            while (intEnd < strSQL.Length && intDepth[intEnd + 1] >= d) intEnd++;
            // Its WHERE and FROM are the nearest before (+); WHERE ends where GROUP, ORDER, UNION,
            // HAVING or the block's end comes.
            int intWhere = -1, intFrom = -1;
            foreach (Match m in rgxKeyword.Matches(strSQL.Substring(0, intEnd), intStart))
            {
                if (intDepth[m.Index] != d) continue;
                string strWord = m.Value.ToUpperInvariant();
                if (m.Index < intPos)
                {
                    if (strWord == "FROM") intFrom = m.Index;
                    else if (strWord == "WHERE") intWhere = m.Index;
                }
                else if (strWord != "FROM" && strWord != "WHERE")
                {
                    intEnd = m.Index;
                    break;
                }
            }
            if (intFrom < 0 || intWhere < intFrom) throw new InvalidOperationException("(+) outside a FROM ... WHERE block");

            List<string> lstFrom = fncSplit(strSQL.Substring(intFrom + 4, intWhere - intFrom - 4), rgxComma);
            List<string> lstWhere = fncSplit(strSQL.Substring(intWhere + 5, intEnd - intWhere - 5), rgxAnd);
            // Conditions of each outer-joined alias, in their order.
            Dictionary<string, List<string>> dicOn = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            List<string> lstRest = new List<string>();
            foreach (string strCond in lstWhere)
            {
                Match m = rgxOuterAlias.Match(strCond);
                if (!m.Success) { lstRest.Add(strCond); continue; }
                if (!dicOn.ContainsKey(m.Groups[1].Value)) dicOn[m.Groups[1].Value] = new List<string>();
                dicOn[m.Groups[1].Value].Add(strCond.Replace(OUTER, ""));
            }

            StringBuilder sb = new StringBuilder();
            foreach (string strItem in lstFrom)
            {
                if (dicOn.ContainsKey(fncAlias(strItem))) continue;
                sb.Append(sb.Length == 0 ? " " : " CROSS JOIN ").Append(strItem);
            }
            foreach (string strItem in lstFrom)
            {
                List<string> lstOn;
                if (!dicOn.TryGetValue(fncAlias(strItem), out lstOn)) continue;
                sb.Append(" LEFT OUTER JOIN ").Append(strItem).Append(" ON (").Append(string.Join(" AND ", lstOn)).Append(")");
            }
            if (lstRest.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", lstRest));
            sb.Append(" ");
            return strSQL.Substring(0, intFrom + 4) + sb + strSQL.Substring(intEnd);
        }

        private static string fncAlias(string strItem)
        {
            Match m = Regex.Match(strItem, @"(\w+)\s*$");
            return m.Groups[1].Value;
        }

        /// <summary>Splits at the separator outside parentheses; "BETWEEN a AND b" stays whole.</summary>
        private static List<string> fncSplit(string strText, Regex rgxSep)
        {
            List<string> lst = new List<string>();
            int[] intDepth = fncDepth(strText);
            int intStart = 0;
            bool blnBetween = false;
            foreach (Match m in rgxSep.Matches(strText))
            {
                if (intDepth[m.Index] != 0) continue;
                if (m.Value.ToUpperInvariant() == "BETWEEN") { blnBetween = true; continue; }
                if (blnBetween) { blnBetween = false; continue; }
                lst.Add(strText.Substring(intStart, m.Index - intStart).Trim());
                intStart = m.Index + m.Length;
            }
            lst.Add(strText.Substring(intStart).Trim());
            return lst;
        }
    }
}
