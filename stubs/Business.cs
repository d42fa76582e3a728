// Stand-in for the maker's business base Ixlelin.Framework.Business (not published).
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";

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
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
    }

    public class XEventArgs
    {
        private string _UDEF_CODE = "";
        private string _Events = "";
        private string _STATUS_CODE = "";
        private string _Sender = "";
        private int _Top = 0;
        private VContexts _Data = new VContexts();

        public string UDEF_CODE
        {
            get { return _UDEF_CODE; }
            set { _UDEF_CODE = value; }
        }
        public string Events
        {
            get { return _Events; }
            set { _Events = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }
        /// <summary>0 = all rows</summary>
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        public VContexts Data
        {
            get { return _Data; }
        }
    }
}
