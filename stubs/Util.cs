// Stand-in for the maker's helpers Ixlelin.Framework.Util (not published): written
// from the screen's calls, doing the real work.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class LogisticException : Exception
    {
        private string _Name;
        private string _Logistic;
        private string _Refx;

        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + " " + cLogistic + " " + cRefx)
        {
            _Name = cName;
            _Logistic = cLogistic;
            _Refx = cRefx;
        }

        public string Name
        {
            get { return _Name; }
        }
        public string Logistic
        {
            get { return _Logistic; }
        }
        public string Refx
        {
            get { return _Refx; }
        }
    }

    public class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }

        /// <summary>the current request's posted or query value, "" when absent</summary>
        public static string XRequest(string cName)
        {
            return XRequest(HttpContext.Current.Request, cName) ?? "";
        }

        /// <summary>the posted or query value, null when absent</summary>
        internal static string XRequest(HttpRequest objRequest, string cName)
        {
            return objRequest.Form[cName] ?? objRequest.QueryString[cName];
        }

        private static string _DbName;

        /// <summary>web.config's DbName, relative to the application; read once, as a test's request hides it</summary>
        public static string DbName()
        {
            return _DbName ?? (_DbName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"]));
        }
    }

    public class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return string.IsNullOrEmpty(cValue);
        }
        public static bool IsNullOrEmpty(decimal nValue)
        {
            return nValue == 0;
        }
        public static bool IsNullOrEmpty(DateTime dValue)
        {
            return dValue == DateTime.MinValue;
        }
    }

    /// <summary>form text and entity values: "" is 0 or DateTime.MinValue, and back</summary>
    public class XConvert
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;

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

        public string ToString(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime dValue = (DateTime)objValue;
                if (dValue == DateTime.MinValue) return "";
                return dValue.ToString(dValue == dValue.Date ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (objValue is decimal || objValue is int || objValue is long || objValue is double)
            {
                if (Convert.ToDecimal(objValue) == 0) return "";
            }
            return Convert.ToString(objValue, CultureInfo.InvariantCulture) ?? "";
        }

        public int ToInt(string cText)
        {
            int nValue;
            int.TryParse(cText, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        public decimal ToDecimal(string cText)
        {
            decimal nValue;
            decimal.TryParse(cText, NumberStyles.Number, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        public DateTime ToDateTime(string cText)
        {
            DateTime dValue;
            if (!DateTime.TryParse(cText, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue)) return DateTime.MinValue;
            return dValue;
        }

        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>reads PK_DATA: parts split by Separator, each maybe base64, then NAME Separatorb VALUE</summary>
    public class Spliter
    {
        private string _Text;
        private char _Separator = '|';
        private char _Separatorb = '=';
        private bool _DecodeBase64 = false;
        private VContexts _Values = new VContexts();

        public Spliter(string cText)
        {
            _Text = cText;
        }

        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }
        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }
        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        public void Split()
        {
            foreach (string cPart in _Text.Split(new char[] { _Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cPair = _DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPart)) : cPart;
                int Index = cPair.IndexOf(_Separatorb);
                if (Index > 0) _Values[cPair.Substring(0, Index)] = cPair.Substring(Index + 1);
            }
        }

        /// <summary>"" when absent</summary>
        public string this[string cName]
        {
            get { return _Values[cName]; }
        }
    }

    /// <summary>a log beside the database: errors always, debug lines while IXLELIN_DEBUG_LOG</summary>
    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG) Write("DEBUG", cFile, cText);
        }

        public static void Error(string cFile, string cText)
        {
            Write("ERROR", cFile, cText);
        }

        public static void Error(string cFile, Exception objException)
        {
            Write("ERROR", cFile, objException.ToString());
        }

        private static void Write(string cLevel, string cFile, string cText)
        {
            lock (typeof(ZZTrace))
            {
                File.AppendAllText(Path.ChangeExtension(ZZGeneral.DbName(), ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ", CultureInfo.InvariantCulture) + cLevel + " " + cFile + " " + cText + Environment.NewLine);
            }
        }
    }

    /// <summary>one row of named values, "" when absent</summary>
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cName]
        {
            get { return getValue(cName); }
            set { _Values[cName] = value; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        internal IEnumerable<string> Keys
        {
            get { return _Values.Keys; }
        }

        public string getValue(string cName)
        {
            string cValue;
            return _Values.TryGetValue(cName, out cValue) ? cValue : "";
        }

        public int getInteger(string cName)
        {
            return new XConvert().ToInt(getValue(cName));
        }

        /// <summary>Y, YES, 1 and TRUE are true</summary>
        public bool getBoolean(string cName)
        {
            string cValue = getValue(cName).ToUpperInvariant();
            return cValue == "Y" || cValue == "YES" || cValue == "1" || cValue == "TRUE";
        }
    }

    /// <summary>the rows of a result grid, each with its PK_DATA</summary>
    public class Wxf
    {
        private List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private List<VContexts> _Rows = new List<VContexts>();
        private VContexts _Row = new VContexts();

        internal List<AttributeMapping> Columns
        {
            get { return _Columns; }
        }
        public List<VContexts> Rows
        {
            get { return _Rows; }
        }

        public void XDeclareStart()
        {
            _Columns.Clear();
            _Rows.Clear();
        }
        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            _Columns.Add(objAttributeMapping);
        }
        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new VContexts();
        }
        public object this[string cName]
        {
            get { return _Row[cName]; }
            set { _Row[cName] = new XConvert().ToString(value); }
        }
        public string PK_DATA
        {
            get { return _Row["PK_DATA"]; }
            set { _Row["PK_DATA"] = value; }
        }
        public void Update()
        {
            _Rows.Add(_Row);
        }
    }
}
