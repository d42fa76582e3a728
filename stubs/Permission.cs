// Plain stand-ins for the product's sign-in and authorisation services (not
// rebuilt): who is signed in on a live block, and what that user may do, read from
// the tables TLLIVEBLOCK, TLDOCSAUTH and TLACCESSAUTH (stubs/schema.sql).
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        private string _DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        /// <summary>LOGON_ID and LOGON_LANG of a live block; an unknown one: empty values</summary>
        public VContexts this[string cLiveBlock]
        {
            get { return LiveBlock(new StreamContext(_DbName), cLiveBlock); }
        }

        internal static VContexts LiveBlock(StreamContext objTrans, string cLiveBlock)
        {
            List<VContexts> objRows = objTrans.Rows("SELECT LOGON_ID, LOGON_LANG FROM TLLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
            return objRows.Count > 0 ? objRows[0] : new VContexts();
        }
    }

    /// <summary>rights ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE of a user on a screen</summary>
    public class ZZDocsPermission
    {
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
        {
            return _Trans.Rows("SELECT 1 FROM TLDOCSAUTH WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID_CODE, cLOGON_ID, cRight).Count > 0;
        }
    }

    /// <summary>TLACCESSAUTH: the user's security codes and right on a table</summary>
    public class ZZDataPermission
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;
        private string _TABLE_NAME = "";
        private string _ZZLOGON_ID = "";
        private VContexts _ACCESS_AUTH = new VContexts();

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
        public string TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
        /// <summary>SECURITY_CODE1..6, SECURITY_RIGHT; empty when the user has no row</summary>
        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
        }

        public void DataAccessRight()
        {
            List<VContexts> objRows = _Trans.Rows("SELECT * FROM TLACCESSAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", _ZZLOGON_ID, _TABLE_NAME);
            _ACCESS_AUTH = objRows.Count > 0 ? objRows[0] : new VContexts();
        }

        public void AccessCondition(Condition objCondition)
        {
            RightCondition(objCondition);
        }
        public void UpdateCondition(Condition objCondition)
        {
            RightCondition(objCondition);
        }
        public void DeleteCondition(Condition objCondition)
        {
            RightCondition(objCondition);
        }

        /// <summary>rows whose ZSECURITY_RIGHT is not above the user's SECURITY_RIGHT for TABLE_NAME</summary>
        private void RightCondition(Condition objCondition)
        {
            DataAccessRight();
            if (_ACCESS_AUTH.Count > 0) objCondition.LessThan("ZSECURITY_RIGHT", _ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
        }
    }
}
