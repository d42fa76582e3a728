// Stand-in for the maker's framework services Ixlelin.Framework (not published):
// settings, defaults, captions, user-defined fields, stored queries and keys, each
// read from its table in the screen's SQLite database (stubs/schema.sql).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>SD_SETTING</summary>
    public class ZZSetting
    {
        private StreamContext _Trans;
        private string _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        /// <summary>the setting's YES or NO, else cDefault</summary>
        public bool getBoolean(string cSetting, string cDefault)
        {
            List<VContexts> objRows = _Trans.Rows("SELECT SETTING_VALUE FROM SD_SETTING WHERE SETTING_CODE = @p0", cSetting);
            string cValue = objRows.Count > 0 ? objRows[0].getValue("SETTING_VALUE") : "";
            if (cValue != "YES" && cValue != "NO") cValue = cDefault;
            return cValue == "YES";
        }
    }

    /// <summary>TLFLAGM: an empty value takes the screen's default for the column</summary>
    public class ZZDefault
    {
        private string _UID_CODE = "";
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;
        private string _ZZLOGON_ID = "";
        private XConvert _Convert = new XConvert();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public string getDefault(string cColumn, string cValue)
        {
            return Util.Util.IsNullOrEmpty(cValue) ? Flag(cColumn) : cValue;
        }
        public int getDefault(string cColumn, int nValue)
        {
            return nValue == 0 ? _Convert.ToInt(Flag(cColumn)) : nValue;
        }
        public decimal getDefault(string cColumn, decimal nValue)
        {
            return Util.Util.IsNullOrEmpty(nValue) ? _Convert.ToDecimal(Flag(cColumn)) : nValue;
        }
        public DateTime getDefault(string cColumn, DateTime dValue)
        {
            return Util.Util.IsNullOrEmpty(dValue) ? _Convert.ToDateTime(Flag(cColumn)) : dValue;
        }

        private string Flag(string cColumn)
        {
            List<VContexts> objRows = _Trans.Rows("SELECT DEFAULT_VALUE FROM TLFLAGM WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", _UID_CODE, cColumn);
            return objRows.Count > 0 ? objRows[0].getValue("DEFAULT_VALUE") : "";
        }
    }

    /// <summary>TLCAPTION: a label with no caption shows as itself</summary>
    public class ZZCaptions
    {
        private string _DbName = "";
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void LoadCaption()
        {
            foreach (VContexts objRow in new StreamContext(_DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM TLCAPTION"))
            {
                _Captions[objRow.getValue("UID_CODE") + "/" + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
            }
        }

        public string Caption(string cUID_CODE, string cLabel)
        {
            string cCaption;
            return _Captions.TryGetValue(cUID_CODE + "/" + cLabel, out cCaption) ? cCaption : cLabel;
        }

        /// <summary>a caption common to all screens</summary>
        public string Caption(string cLabel)
        {
            return Caption("", cLabel);
        }
    }

    /// <summary>TLCDFM: the screen's user-defined fields</summary>
    public class ZZCDF
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            _ZZCDFS = _Trans.Rows("SELECT * FROM TLCDFM WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
        }
    }

    /// <summary>TLUSQLM: loads a stored query by its code</summary>
    public class ZZSQLStatement
    {
        private StreamContext _Trans;
        private string _UID_CODE = "";
        private string _ZZLiveBlock = "";
        private int _Restrict = 0;
        private ZZQLite _oZZQLite;

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        /// <summary>the row limit, 0 = all</summary>
        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }
        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
        }

        public void Process(string cUSQL_CODE)
        {
            VContexts objRow = _Trans.Rows("SELECT * FROM TLUSQLM WHERE USQL_CODE = @p0", cUSQL_CODE)[0];
            _oZZQLite = new ZZQLite(objRow.getValue("USQL_COLUMNS"), objRow.getValue("USQL_FROM"), objRow.getValue("USQL_ORDER"), _Restrict);

            // the rows of the query's table that the live block's user may not see are left out
            ZZDataPermission objDataPermission = new ZZDataPermission();
            objDataPermission.Trans = _Trans;
            objDataPermission.ZZLiveBlock = _ZZLiveBlock;
            objDataPermission.TABLE_NAME = objRow.getValue("USQL_FROM");
            objDataPermission.ZZLOGON_ID = XLiveManagement.LiveBlock(_Trans, _ZZLiveBlock).getValue("LOGON_ID");
            Condition objCondition = new Condition();
            objDataPermission.AccessCondition(objCondition);
            _oZZQLite.AddCondition(objCondition);
        }
    }

    /// <summary>a stored query: its columns, where clauses and SQL text</summary>
    public class ZZQLite
    {
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<string> _Wheres = new List<string>();
        private string _From;
        private string _Order;
        private int _Restrict;
        private string _SQLStatement = "";

        internal ZZQLite(string cColumns, string cFrom, string cOrder, int nRestrict)
        {
            foreach (string cColumn in cColumns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                AttributeMapping objAttributeMapping = new AttributeMapping();
                objAttributeMapping.TableName = cColumn.Split('.')[0];
                objAttributeMapping.ColumnName = cColumn.Split('.')[1];
                objAttributeMapping.Name = objAttributeMapping.ColumnName;
                _AttributeMappings.Add(objAttributeMapping);
            }
            _From = cFrom;
            _Order = cOrder;
            _Restrict = nRestrict;
        }

        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }
        public string SQLStatement
        {
            get { return _SQLStatement; }
        }

        /// <summary>"": the column contains the value; "ZZLOOKUP_ANY_COLUMN": any of the ';'-separated columns does</summary>
        public void AddXWhereClause(string cKind, string cColumns, string cValue)
        {
            if (cValue == "" || cColumns == "") return;
            List<string> objOrs = new List<string>();
            foreach (string cColumn in cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
            {
                if (cColumn != "") objOrs.Add(StreamContext.QuoteName(cColumn) + " LIKE '%' || " + Quote(cValue) + " || '%'");
            }
            if (objOrs.Count > 0) _Wheres.Add("(" + string.Join(" OR ", objOrs.ToArray()) + ")");
        }

        /// <summary>TABLE.COLUMN equals the value</summary>
        internal void AddEquals(string cColumn, string cValue)
        {
            _Wheres.Add(StreamContext.QuoteName(cColumn) + " = " + Quote(cValue));
        }

        /// <summary>the rows that the condition keeps, its values written in</summary>
        internal void AddCondition(Condition objCondition)
        {
            List<object> objValues = new List<object>();
            string cSql = Regex.Replace(objCondition.ToSql(objValues), "@p([0-9]+)",
                objMatch => Quote(Convert.ToString(objValues[int.Parse(objMatch.Groups[1].Value)], CultureInfo.InvariantCulture)));
            if (cSql != "") _Wheres.Add(cSql);
        }

        public void Make()
        {
            List<string> objColumns = new List<string>();
            foreach (AttributeMapping objAttributeMapping in _AttributeMappings)
            {
                objColumns.Add(StreamContext.QuoteName(objAttributeMapping.TableName + "." + objAttributeMapping.ColumnName));
            }
            _SQLStatement = "SELECT " + string.Join(", ", objColumns.ToArray()) + " FROM " + _From;
            if (_Wheres.Count > 0) _SQLStatement += " WHERE " + string.Join(" AND ", _Wheres.ToArray());
            if (_Order != "") _SQLStatement += " ORDER BY " + _Order;
            if (_Restrict > 0) _SQLStatement += " LIMIT " + _Restrict;
        }

        private static string Quote(string cValue)
        {
            return "'" + cValue.Replace("'", "''") + "'";
        }
    }

    /// <summary>whether a column is part of its table's key, from the schema</summary>
    public class ZZCOLUMN
    {
        private StreamContext _Trans;
        private bool _PK_COLUMN_BIT = false;

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
        }

        public void getDefault(string cTable, string cColumn)
        {
            _PK_COLUMN_BIT = _Trans.KeyColumns(cTable).Contains(cColumn);
        }
    }

    /// <summary>the next SERIAL_NO of the rows linked to a value, and a new line key</summary>
    public class ZZHDKeyLib
    {
        private StreamContext _Trans;
        private string _LNK_COLUMN = "";
        private string _LNK_COLUMN_VALUE = "";
        private string _PREFIX_CODE = "";
        private int _LAST_NO = 0;
        private string _DT_NO = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string LNK_COLUMN_VALUE
        {
            get { return _LNK_COLUMN_VALUE; }
            set { _LNK_COLUMN_VALUE = value; }
        }
        public string PREFIX_CODE
        {
            get { return _PREFIX_CODE; }
            set { _PREFIX_CODE = value; }
        }
        public int LAST_NO
        {
            get { return _LAST_NO; }
        }
        /// <summary>PREFIX_CODE and a 7-digit number, unique in the table</summary>
        public string DT_NO
        {
            get { return _DT_NO; }
        }

        public void LNK_COLUMN(string cColumn, string cValue)
        {
            _LNK_COLUMN = cColumn;
            _LNK_COLUMN_VALUE = cValue;
        }

        public void getSerial(string cTable)
        {
            string cTableName = StreamContext.QuoteName(cTable);
            string cKey = StreamContext.QuoteName(_Trans.KeyColumns(cTable)[0]);
            _LAST_NO = _Trans.Rows("SELECT MAX(SERIAL_NO) AS NO FROM " + cTableName + " WHERE " + StreamContext.QuoteName(_LNK_COLUMN) + " = @p0",
                _LNK_COLUMN_VALUE)[0].getInteger("NO") + 1;
            int nLast = _Trans.Rows("SELECT MAX(CAST(substr(" + cKey + ", @p1) AS INTEGER)) AS NO FROM " + cTableName + " WHERE substr(" + cKey + ", 1, @p2) = @p0",
                _PREFIX_CODE, _PREFIX_CODE.Length + 1, _PREFIX_CODE.Length)[0].getInteger("NO");
            _DT_NO = _PREFIX_CODE + (nLast + 1).ToString("0000000");
        }
    }
}
