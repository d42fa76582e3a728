// Stand-in for the maker's data layer Dot.StreamObject (not published): a small
// working replacement, written from its callers, that hands on to Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Ixlelin.Framework.Util;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _TableName = "";
        private string _ColumnName = "";
        private string _Name = "";

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }

    public class EntityObject
    {
        private bool _Verified = false;

        /// <summary>true once the row was read from the database</summary>
        public bool Verified
        {
            get { return _Verified; }
            internal set { _Verified = value; }
        }

        internal string TableName()
        {
            return StreamContext.TableOf(GetType());
        }
    }

    public class Condition
    {
        private List<string> _Terms = new List<string>();
        private List<object> _Values = new List<object>();
        private List<Condition> _Conditions = new List<Condition>();

        public void Equals(string cColumn, object objValue)
        {
            Add(cColumn, " = {0}", objValue);
        }
        public void GreaterThan(string cColumn, object objValue)
        {
            Add(cColumn, " > {0}", objValue);
        }
        public void LessThan(string cColumn, object objValue)
        {
            Add(cColumn, " < {0}", objValue);
        }
        /// <summary>the column contains the text; an empty column adds nothing</summary>
        public void Expression(string cColumn, string cText)
        {
            if (cColumn == "") return;
            Add(cColumn, " LIKE '%' || {0} || '%'", cText);
        }
        /// <summary>a sub-condition: the sub-conditions of one parent are OR-ed</summary>
        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Conditions.Add(objCondition);
            return objCondition;
        }

        private void Add(string cColumn, string cOperator, object objValue)
        {
            _Terms.Add(StreamContext.QuoteName(cColumn) + cOperator);
            _Values.Add(objValue);
        }

        internal string ToSql(List<object> objValues)
        {
            List<string> objParts = new List<string>();
            for (int Index = 0; Index < _Terms.Count; Index++)
            {
                objParts.Add(string.Format(_Terms[Index], "@p" + objValues.Count));
                objValues.Add(_Values[Index]);
            }
            List<string> objOrs = new List<string>();
            foreach (Condition objCondition in _Conditions)
            {
                string cSql = objCondition.ToSql(objValues);
                if (cSql != "") objOrs.Add(cSql);
            }
            if (objOrs.Count > 0) objParts.Add("(" + string.Join(" OR ", objOrs.ToArray()) + ")");
            return objParts.Count == 0 ? "" : "(" + string.Join(" AND ", objParts.ToArray()) + ")";
        }
    }

    public class CriteriaRetrieve
    {
        private Type _EntityType;
        private int _Top = 0;
        private Condition _Condition = new Condition();
        private List<string> _OrderBy = new List<string>();

        public CriteriaRetrieve(Type objType)
        {
            _EntityType = objType;
        }

        internal Type EntityType
        {
            get { return _EntityType; }
        }
        /// <summary>0 = all rows</summary>
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        public Condition NewCondition()
        {
            return _Condition;
        }
        public void OrderBy(string cColumn, bool bAscending)
        {
            _OrderBy.Add(StreamContext.QuoteName(cColumn) + (bAscending ? " ASC" : " DESC"));
        }

        internal string ToSql(List<object> objValues)
        {
            string cSql = "SELECT * FROM " + StreamContext.QuoteName(StreamContext.TableOf(_EntityType));
            string cWhere = _Condition.ToSql(objValues);
            if (cWhere != "") cSql += " WHERE " + cWhere;
            if (_OrderBy.Count > 0) cSql += " ORDER BY " + string.Join(", ", _OrderBy.ToArray());
            if (_Top > 0) cSql += " LIMIT " + _Top;
            return cSql;
        }
    }

    public class StreamContext
    {
        private string _DbName = "";
        private SqliteConnection _Connection = null;
        private SqliteTransaction _Transaction = null;

        public StreamContext(string DbName)
        {
            _DbName = DbName;
        }

        /// <summary>true: one connection with a transaction until Commit; else each call reads on its own</summary>
        public bool Writeable
        {
            get { return _Transaction != null; }
            set
            {
                if (value && _Transaction == null)
                {
                    _Connection = OpenConnection();
                    _Transaction = _Connection.BeginTransaction();
                }
            }
        }

        public void Commit()
        {
            if (_Transaction == null) return;
            _Transaction.Commit();
            _Transaction = _Connection.BeginTransaction();
        }

        public void RollBack()
        {
            if (_Transaction == null) return;
            _Transaction.Rollback();
            _Transaction = _Connection.BeginTransaction();
        }

        /// <summary>what was not committed is not written</summary>
        public void Close()
        {
            if (_Transaction != null) _Transaction.Dispose();
            if (_Connection != null) _Connection.Close();
            _Transaction = null;
            _Connection = null;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            List<object> objValues = new List<object>();
            List<string> objNames = new List<string>();
            List<EntityObject> objList = new List<EntityObject>();
            foreach (object[] objRow in Query(objCriteria.ToSql(objValues), objValues, objNames))
            {
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Fill(objEntity, objNames, objRow);
                objList.Add(objEntity);
            }
            return objList;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            return RetrieveEntitys(objCriteria).ConvertAll(delegate(EntityObject objEntity) { return (T)objEntity; });
        }

        /// <summary>the first row, or null</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            List<EntityObject> objList = RetrieveEntitys(objCriteria);
            return objList.Count == 0 ? null : objList[0];
        }

        /// <summary>fills the entity by its key</summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            List<string> objNames = new List<string>();
            string cSql = "SELECT * FROM " + QuoteName(objEntity.TableName()) + " WHERE " + KeyWhere(objEntity, KeyColumns(objEntity.TableName()), objValues);
            List<object[]> objRows = Query(cSql, objValues, objNames);
            if (objRows.Count > 0) Fill(objEntity, objNames, objRows[0]);
        }

        /// <summary>inserts an entity not read from the database, updates one that was</summary>
        public void SaveChanges(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            List<string> objKeys = KeyColumns(objEntity.TableName());
            List<string> objColumns = new List<string>();
            foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()))
            {
                string cColumn = Mapping(objProperty).ColumnName;
                if (objEntity.Verified && objKeys.Contains(cColumn)) continue;
                objColumns.Add(objEntity.Verified ? QuoteName(cColumn) + " = @p" + objValues.Count : QuoteName(cColumn));
                objValues.Add(objProperty.GetValue(objEntity, null));
            }
            string cSql;
            if (objEntity.Verified)
            {
                cSql = "UPDATE " + QuoteName(objEntity.TableName()) + " SET " + string.Join(", ", objColumns.ToArray())
                    + " WHERE " + KeyWhere(objEntity, objKeys, objValues);
            }
            else
            {
                List<string> objParams = new List<string>();
                for (int Index = 0; Index < objValues.Count; Index++) objParams.Add("@p" + Index);
                cSql = "INSERT INTO " + QuoteName(objEntity.TableName()) + " (" + string.Join(", ", objColumns.ToArray())
                    + ") VALUES (" + string.Join(", ", objParams.ToArray()) + ")";
            }
            Execute(cSql, objValues);
            objEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            Execute("DELETE FROM " + QuoteName(objEntity.TableName()) + " WHERE " + KeyWhere(objEntity, KeyColumns(objEntity.TableName()), objValues), objValues);
        }

        /// <summary>the key columns of a table, from the schema</summary>
        internal List<string> KeyColumns(string cTable)
        {
            List<string> objNames = new List<string>();
            List<string> objKeys = new List<string>();
            foreach (object[] objRow in Query("PRAGMA table_info(" + QuoteName(cTable) + ")", new List<object>(), objNames))
            {
                if (Convert.ToInt32(objRow[objNames.IndexOf("pk")]) > 0) objKeys.Add(Convert.ToString(objRow[objNames.IndexOf("name")]));
            }
            return objKeys;
        }

        /// <summary>the rows of a query with parameters @p0, @p1, ...</summary>
        internal List<VContexts> Rows(string cSql, params object[] objValues)
        {
            List<string> objNames = new List<string>();
            List<VContexts> objList = new List<VContexts>();
            foreach (object[] objRow in Query(cSql, new List<object>(objValues), objNames))
            {
                VContexts objVContexts = new VContexts();
                for (int Index = 0; Index < objNames.Count; Index++) objVContexts[objNames[Index]] = new XConvert().ToString(objRow[Index]);
                objList.Add(objVContexts);
            }
            return objList;
        }

        internal List<object[]> Query(string cSql, List<object> objValues, List<string> objNames)
        {
            List<object[]> objRows = new List<object[]>();
            SqliteConnection objConnection = _Connection ?? OpenConnection();
            try
            {
                using (SqliteCommand objCommand = NewCommand(objConnection, cSql, objValues))
                using (SqliteDataReader objReader = objCommand.ExecuteReader())
                {
                    for (int Index = 0; Index < objReader.FieldCount; Index++) objNames.Add(objReader.GetName(Index));
                    while (objReader.Read())
                    {
                        object[] objRow = new object[objReader.FieldCount];
                        objReader.GetValues(objRow);
                        objRows.Add(objRow);
                    }
                }
            }
            finally
            {
                if (objConnection != _Connection) objConnection.Close();
            }
            return objRows;
        }

        private void Execute(string cSql, List<object> objValues)
        {
            SqliteConnection objConnection = _Connection ?? OpenConnection();
            try
            {
                using (SqliteCommand objCommand = NewCommand(objConnection, cSql, objValues)) objCommand.ExecuteNonQuery();
            }
            finally
            {
                if (objConnection != _Connection) objConnection.Close();
            }
        }

        private SqliteConnection OpenConnection()
        {
            SqliteConnection objConnection = new SqliteConnection("Data Source=" + _DbName + ";Version=3");
            objConnection.Open();
            return objConnection;
        }

        private SqliteCommand NewCommand(SqliteConnection objConnection, string cSql, List<object> objValues)
        {
            SqliteCommand objCommand = new SqliteCommand(cSql, objConnection, _Transaction);
            for (int Index = 0; Index < objValues.Count; Index++)
            {
                object objValue = objValues[Index];
                if (objValue is DateTime)
                {
                    objValue = (DateTime)objValue == DateTime.MinValue ? null : ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (objValue is decimal)
                {
                    objValue = ((decimal)objValue).ToString(CultureInfo.InvariantCulture);
                }
                objCommand.Parameters.AddWithValue("@p" + Index, objValue ?? DBNull.Value);
            }
            return objCommand;
        }

        private static string KeyWhere(EntityObject objEntity, List<string> objKeys, List<object> objValues)
        {
            List<string> objParts = new List<string>();
            foreach (string cKey in objKeys)
            {
                foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()))
                {
                    if (Mapping(objProperty).ColumnName != cKey) continue;
                    objParts.Add(QuoteName(cKey) + " = @p" + objValues.Count);
                    objValues.Add(objProperty.GetValue(objEntity, null));
                }
            }
            return string.Join(" AND ", objParts.ToArray());
        }

        private static void Fill(EntityObject objEntity, List<string> objNames, object[] objRow)
        {
            foreach (PropertyInfo objProperty in Mapped(objEntity.GetType()))
            {
                int Index = objNames.IndexOf(Mapping(objProperty).ColumnName);
                if (Index < 0 || objRow[Index] == null || objRow[Index] is DBNull) continue;
                object objValue = objRow[Index];
                if (objProperty.PropertyType == typeof(DateTime) && !(objValue is DateTime))
                {
                    objValue = DateTime.Parse(Convert.ToString(objValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                }
                objProperty.SetValue(objEntity, Convert.ChangeType(objValue, objProperty.PropertyType, CultureInfo.InvariantCulture), null);
            }
            objEntity.Verified = true;
        }

        private static List<PropertyInfo> Mapped(Type objType)
        {
            List<PropertyInfo> objList = new List<PropertyInfo>();
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                if (Mapping(objProperty) != null) objList.Add(objProperty);
            }
            return objList;
        }

        private static AttributeMapping Mapping(PropertyInfo objProperty)
        {
            return (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
        }

        internal static string TableOf(Type objType)
        {
            return Mapping(Mapped(objType)[0]).TableName;
        }

        /// <summary>a column or TABLE.COLUMN as a quoted SQL name</summary>
        internal static string QuoteName(string cName)
        {
            string[] objParts = cName.Split('.');
            for (int Index = 0; Index < objParts.Length; Index++) objParts[Index] = "\"" + objParts[Index].Replace("\"", "\"\"") + "\"";
            return string.Join(".", objParts);
        }
    }

    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private List<string> _Names = new List<string>();
        private List<object[]> _Rows = new List<object[]>();
        private int _Position = 0;

        public QueryRows(StreamContext Trans)
        {
            _Trans = Trans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }
        /// <summary>0 = all rows</summary>
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public void Open()
        {
            string cSql = _Top > 0 ? "SELECT * FROM (" + _CommandText + ") LIMIT " + _Top : _CommandText;
            _Names.Clear();
            _Rows = _Trans.Query(cSql, new List<object>(), _Names);
            _Position = 0;
        }

        public bool EOF
        {
            get { return _Position >= _Rows.Count; }
        }

        public void MoveNext()
        {
            _Position++;
        }

        public object this[int Index]
        {
            get { return _Rows[_Position][Index]; }
        }

        public string getValue(string cColumn)
        {
            return Convert.ToString(_Rows[_Position][_Names.IndexOf(cColumn)], CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }
}
