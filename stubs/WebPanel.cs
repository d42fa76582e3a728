// Plain stand-in for the maker's web panel toolkit Ixlelin.Framework.UI (not
// rebuilt): the handler, the page with its form, lookup, toolbar and grid, as plain
// HTML forms that need no script. Panel and status values live in hidden fields.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>the IHttpHandler of a screen: OnInit, Process, Render on a new instance a request</summary>
    public class BaseAction : IHttpHandler
    {
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZEventArgs = "";
        private string _ZZVIEW_STATUS_CODE = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            objHttpContext.Response.ContentType = "text/html";
            objHttpContext.Response.Charset = "utf-8";
            OnInit(objHttpContext);
            Process();
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        /// <summary>runs the event of ZZEventArgs: RETRIEVE|code, DEFAULT, ADDNEW, UPDATE, DELETE, USERDEF|action|code</summary>
        public virtual void Process()
        {
            string[] cArgs = (_ZZEventArgs + "||").Split('|');
            switch (cArgs[0])
            {
                case "RETRIEVE": OnRetrieve(cArgs[1]); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "USERDEF": OnUserDef(cArgs[1], cArgs[2]); break;
            }
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }
        public virtual void OnRetrieve(string cDefined_Code)
        {
        }
        public virtual void OnDefault()
        {
        }
        public virtual void OnAddNew()
        {
        }
        public virtual void OnUpdate()
        {
        }
        public virtual void OnDelete()
        {
        }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }
    }

    /// <summary>the request's values, "" when absent; what is set goes back into the page</summary>
    public class XStatus
    {
        private HttpRequest _Request;
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public void OnInit(HttpContext objHttpContext)
        {
            _Request = objHttpContext.Request;
        }

        public string this[string cName]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cName, out cValue) ? cValue : ZZGeneral.XRequest(_Request, cName) ?? "";
            }
            set { _Values[cName] = value; }
        }

        internal Dictionary<string, string> Values
        {
            get { return _Values; }
        }
    }

    /// <summary>values of the screen's tabs, as fields named UID.KEY</summary>
    public class WebPanels
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cUID_CODE, string cKey]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cUID_CODE + "." + cKey, out cValue) ? cValue : "";
            }
            set { _Values[cUID_CODE + "." + cKey] = value; }
        }

        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            VContexts objVContexts = new VContexts();
            NameValueCollection objValues = HttpUtility.ParseQueryString(this[cUID_CODE, cKey]);
            foreach (string cName in objValues.AllKeys) objVContexts[cName] = objValues[cName];
            return objVContexts;
        }

        public void setValue(string cUID_CODE, string cKey, VContexts objVContexts)
        {
            this[cUID_CODE, cKey] = Window.Query(objVContexts.Keys.Select(cName => new KeyValuePair<string, string>(cName, objVContexts[cName])));
        }

        internal Dictionary<string, string> Values
        {
            get { return _Values; }
        }
    }

    public class dbTab
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private WebPanels _Panels = new WebPanels();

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
        public WebPanels Panels
        {
            get { return _Panels; }
        }

        /// <summary>the panel values that the request carries</summary>
        public void Create()
        {
            HttpRequest objRequest = HttpContext.Current.Request;
            foreach (NameValueCollection objValues in new NameValueCollection[] { objRequest.QueryString, objRequest.Form })
            {
                foreach (string cName in objValues.AllKeys)
                {
                    if (cName != null && cName.IndexOf('.') > 0) _Panels.Values[cName] = objValues[cName];
                }
            }
        }
    }

    public class AComponent
    {
        private string _Name = "";
        private string _Text = "";
        private string _OnBlurEvents = "";
        private int _Length = 0;
        private int _Height = 0;
        private int _Decimal_Point = 0;
        private string _STATUS_CODE = "";
        private bool _Compulsory = false;
        private string _Caption = "";
        private int _COLSPAN = 1;
        private int _ROWSPAN = 1;
        private int _Index = 0;
        private bool _NEW_LINE = false;
        private bool _NEW_CELL = false;
        private bool _LINE_REVEAL = false;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string OnBlurEvents
        {
            get { return _OnBlurEvents; }
            set { _OnBlurEvents = value; }
        }
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public int Decimal_Point
        {
            get { return _Decimal_Point; }
            set { _Decimal_Point = value; }
        }
        /// <summary>HIDDEN, or the view statuses (ADDNEW,UPDATE) that may edit it; "" any</summary>
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public bool Compulsory
        {
            get { return _Compulsory; }
            set { _Compulsory = value; }
        }
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }
        public int COLSPAN
        {
            get { return _COLSPAN; }
            set { _COLSPAN = value; }
        }
        public int ROWSPAN
        {
            get { return _ROWSPAN; }
            set { _ROWSPAN = value; }
        }
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        public bool NEW_LINE
        {
            get { return _NEW_LINE; }
            set { _NEW_LINE = value; }
        }
        public bool NEW_CELL
        {
            get { return _NEW_CELL; }
            set { _NEW_CELL = value; }
        }
        public bool LINE_REVEAL
        {
            get { return _LINE_REVEAL; }
            set { _LINE_REVEAL = value; }
        }

        internal virtual string Html(bool bReadOnly)
        {
            return "<input type=\"text\"" + Window.Attr("name", _Name) + Window.Attr("value", _Text)
                + (_Length > 0 ? Window.Attr("size", _Length.ToString()) + Window.Attr("maxlength", _Length.ToString()) : "")
                + (bReadOnly ? " readonly" : "") + ">";
        }
    }

    public class WebTextBox : AComponent
    {
        private WebBrowser _Browser;
        private string _UGET_CODE = "";

        public WebBrowser Browser
        {
            get { return _Browser; }
            set { _Browser = value; }
        }
        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
        private string _Title = "";

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        internal override string Html(bool bReadOnly)
        {
            return "<span" + Window.Attr("title", _Title) + ">" + base.Html(bReadOnly) + "</span>";
        }
    }

    public class WebMemoBox : AComponent
    {
        internal override string Html(bool bReadOnly)
        {
            return "<textarea" + Window.Attr("name", Name) + " cols=\"60\"" + (bReadOnly ? " readonly" : "") + ">" + HttpUtility.HtmlEncode(Text) + "</textarea>";
        }
    }

    /// <summary>text shown, not posted</summary>
    public class WebCaption : AComponent
    {
        internal override string Html(bool bReadOnly)
        {
            return "<span" + Window.Attr("id", Name) + ">" + HttpUtility.HtmlEncode(Text) + "</span>";
        }
    }

    public class WebHideBox : AComponent
    {
    }

    public class WebCheckBox : AComponent
    {
        internal override string Html(bool bReadOnly)
        {
            return "<input type=\"checkbox\"" + Window.Attr("name", Name) + " value=\"Y\"" + (Text == "Y" ? " checked" : "") + (bReadOnly ? " disabled" : "") + ">";
        }
    }

    public class WebBrowser
    {
        private string _UGET_CODE = "";
        private string _Data_Viewer = "";
        private string _ACTIVE_FIELD = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public string Data_Viewer
        {
            get { return _Data_Viewer; }
            set { _Data_Viewer = value; }
        }
        public string ACTIVE_FIELD
        {
            get { return _ACTIVE_FIELD; }
            set { _ACTIVE_FIELD = value; }
        }
    }

    /// <summary>the lookup's column choice; a HIDDEN one posts its value</summary>
    public class WebOption
    {
        private string _Name = "";
        private string _Text = "";
        private string _STATUS_CODE = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private List<string[]> _Options = new List<string[]>();

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new string[] { cValue, cCaption });
        }

        internal string Html()
        {
            if (_STATUS_CODE == "HIDDEN")
            {
                return Window.Hidden(_Name, _Text != "" || _Options.Count == 0 ? _Text : _Options[0][0]);
            }
            StringBuilder objHtml = new StringBuilder("<select" + Window.Attr("name", _Name) + ">");
            foreach (string[] cOption in _Options)
            {
                objHtml.Append("<option" + Window.Attr("value", cOption[0]) + (cOption[0] == _Text ? " selected" : "") + ">" + HttpUtility.HtmlEncode(cOption[1]) + "</option>");
            }
            return objHtml.Append("</select>").ToString();
        }
    }

    public class WebLookup
    {
        private string _Text = "";
        private string _UGET_CODE = "";
        private StreamContext _Trans;
        private string _DbName = "";
        private WebOption _XWebOption = new WebOption();

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public WebOption XWebOption
        {
            get { return _XWebOption; }
            set { _XWebOption = value; }
        }

        internal string Html(string cPath)
        {
            return "<p class=\"lookup\">" + _XWebOption.Html() + "<input type=\"text\" name=\"Txt_Quick_Data\"" + Window.Attr("value", _Text) + ">"
                + Window.Button("Find", cPath, "RETRIEVE|LOOKUP", "UPDATE", "") + "</p>";
        }
    }

    public class XForm
    {
        private string _UID_CODE = "";
        private string _DbName = "";
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<string> _Depends = new List<string>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void AddObject(AComponent objComponent)
        {
            _Objects.Add(objComponent);
        }
        /// <summary>shown read-only, to users with the SECURITY_CODE right</summary>
        public void AuthObject(AComponent objComponent)
        {
            _AuthObjects.Add(objComponent);
        }
        public void AddXDepend(List<string> objDepends)
        {
            _Depends.AddRange(objDepends);
        }

        internal List<AComponent> Objects
        {
            get { return _Objects; }
        }

        /// <summary>the controls in Index order, then the read-only ones; HIDDEN ones as hidden fields</summary>
        internal string Html(string cVIEW_STATUS_CODE)
        {
            StringBuilder objHtml = new StringBuilder("<table class=\"form\"><tr>");
            StringBuilder objHidden = new StringBuilder();
            foreach (AComponent objComponent in _Objects.OrderBy(objObject => objObject.Index).Concat(_AuthObjects))
            {
                if (objComponent.STATUS_CODE == "HIDDEN")
                {
                    objHidden.Append(Window.Hidden(objComponent.Name, objComponent.Text));
                    continue;
                }
                bool bReadOnly = _AuthObjects.Contains(objComponent)
                    || (objComponent.STATUS_CODE != "" && ("," + objComponent.STATUS_CODE + ",").IndexOf("," + cVIEW_STATUS_CODE + ",") < 0);
                if (objComponent.NEW_LINE) objHtml.Append("</tr><tr>");
                objHtml.Append("<th>" + HttpUtility.HtmlEncode(objComponent.Caption) + (objComponent.Compulsory ? " *" : "") + "</th><td"
                    + Window.Attr("colspan", objComponent.COLSPAN.ToString()) + ">" + objComponent.Html(bReadOnly) + "</td>");
            }
            return objHtml.Append("</tr></table>").Append(objHidden).ToString();
        }
    }

    public class XOption
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;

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
    }

    /// <summary>the dependencies between the screen's fields; this stand-in knows none</summary>
    public class XDepend
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<string> _Depends = new List<string>();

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
        public List<string> Depends
        {
            get { return _Depends; }
        }

        public void Process()
        {
        }
    }

    /// <summary>a button set: caption, ZZEventArgs, the ZZEventStatus on success ("" keeps the view's)</summary>
    public class ZZBTNS
    {
        private static readonly string[][] BASIC = new string[][]
        {
            new string[] { "First", "RETRIEVE|FIRST", "UPDATE" },
            new string[] { "Previous", "RETRIEVE|PREV", "UPDATE" },
            new string[] { "Next", "RETRIEVE|NEXT", "UPDATE" },
            new string[] { "Last", "RETRIEVE|LAST", "UPDATE" },
            new string[] { "New", "DEFAULT", "ADDNEW", "EMPTY" },
            new string[] { "Default", "DEFAULT", "" },
            new string[] { "Add", "ADDNEW", "UPDATE" },
            new string[] { "Save", "UPDATE", "UPDATE" },
            new string[] { "Delete", "DELETE", "UPDATE" },
            new string[] { "Cancel", "RETRIEVE|CANCEL", "UPDATE" },
        };

        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private string _BTN_CLASS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private StreamContext _Trans;
        private string _DATA_STATUS_CODE = "";
        private List<string[]> _BTNS = new List<string[]>();

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string BTN_CLASS_CODE
        {
            get { return _BTN_CLASS_CODE; }
            set { _BTN_CLASS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public List<string[]> BTNS
        {
            get { return _BTNS; }
        }

        /// <summary>the buttons of the ';'-separated sets; this stand-in knows BASIC</summary>
        public void Process()
        {
            _BTNS = new List<string[]>();
            foreach (string cCode in _BTNS_CODE.Split(';'))
            {
                if (cCode == "BASIC") _BTNS.AddRange(BASIC);
            }
        }
    }

    public class dbToolbar
    {
        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private string _DATA_STATUS_CODE = "";
        private WebBTNS _XWebBTNS = new WebBTNS();

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }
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
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public WebBTNS XWebBTNS
        {
            get { return _XWebBTNS; }
        }

        public void Process()
        {
            ZZBTNS objZZBTNS = new ZZBTNS();
            objZZBTNS.BTNS_CODE = _BTNS_CODE;
            objZZBTNS.UID_CODE = _UID_CODE;
            objZZBTNS.Trans = _Trans;
            objZZBTNS.DATA_STATUS_CODE = _DATA_STATUS_CODE;
            objZZBTNS.Process();
            _XWebBTNS = new WebBTNS();
            _XWebBTNS.Buttons.AddRange(objZZBTNS.BTNS);
        }
    }

    public class WebBTNS
    {
        private List<string[]> _Buttons = new List<string[]>();

        internal List<string[]> Buttons
        {
            get { return _Buttons; }
        }

        /// <summary>buttons posting the form; an EMPTY one is a link that carries only the page's state</summary>
        internal string Html(string cPath, string cVIEW_STATUS_CODE, List<KeyValuePair<string, string>> objState)
        {
            StringBuilder objHtml = new StringBuilder("<p class=\"toolbar\">");
            foreach (string[] cButton in _Buttons)
            {
                string cStatus = cButton[2] != "" ? cButton[2] : cVIEW_STATUS_CODE;
                if (cButton.Length > 3)
                {
                    List<KeyValuePair<string, string>> objQuery = Window.Event(cButton[1], cStatus, "");
                    objQuery.AddRange(objState);
                    objHtml.Append("<a" + Window.Attr("href", cPath + "?" + Window.Query(objQuery)) + ">" + cButton[0] + "</a> ");
                }
                else
                {
                    objHtml.Append(Window.Button(cButton[0], cPath, cButton[1], cStatus, "") + " ");
                }
            }
            return objHtml.Append("</p>").ToString();
        }
    }

    /// <summary>the grid: a stored query's rows, PageSize a page, each with a Pick button</summary>
    public class WebCellsPanel
    {
        private string _ZZMUKI_EDITION = "";
        private string _Name = "";
        private string _UID_CODE = "";
        private string _USQL_CODE = "";
        private string _STATUS_CODE = "";
        private bool _IsRender = false;
        private string _DbName = "";
        private int _PageSize = 15;
        private bool _WxfLook_Up = false;
        private StreamContext _Trans;
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _ZZEventArgs = "";
        private string _Pointer_Value = "";
        private string _ZZLiveBlock = "";
        private int _Page = 1;
        private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
        private Wxf _Wxf = new Wxf();

        /// <summary>PAGE: the grid's page</summary>
        public VContexts VIEW_STATUS
        {
            get
            {
                VContexts objVContexts = new VContexts();
                objVContexts["PAGE"] = _Page.ToString();
                return objVContexts;
            }
            set { _Page = Math.Max(1, value.getInteger("PAGE")); }
        }
        public string ZZMUKI_EDITION
        {
            get { return _ZZMUKI_EDITION; }
            set { _ZZMUKI_EDITION = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string USQL_CODE
        {
            get { return _USQL_CODE; }
            set { _USQL_CODE = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public bool IsRender
        {
            get { return _IsRender; }
            set { _IsRender = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        public bool WxfLook_Up
        {
            get { return _WxfLook_Up; }
            set { _WxfLook_Up = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        /// <summary>the PK_DATA of the row to mark</summary>
        public string Pointer_Value
        {
            get { return _Pointer_Value; }
            set { _Pointer_Value = value; }
        }

        /// <summary>the posted page: NAME_GOTO (a pager button), else NAME_PAGE; and the signed-in live block</summary>
        public void OnInit(HttpContext objHttpContext)
        {
            _ZZLiveBlock = ZZGeneral.XRequest(objHttpContext.Request, "ZZLiveBlock") ?? "";
            string cPage = ZZGeneral.XRequest(objHttpContext.Request, _Name + "_GOTO") ?? ZZGeneral.XRequest(objHttpContext.Request, _Name + "_PAGE") ?? "";
            _Page = Math.Max(1, new XConvert().ToInt(cPage));
        }

        /// <summary>TABLE.COLUMN equals the value</summary>
        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            _Clauses.Add(objZZQLite => objZZQLite.AddEquals(cTable + "." + cColumn, cValue));
        }

        public void AddXWhereClause(string cKind, string cColumns, string cValue)
        {
            _Clauses.Add(objZZQLite => objZZQLite.AddXWhereClause(cKind, cColumns, cValue));
        }

        /// <summary>runs the stored query with the where clauses into rows with their PK_DATA</summary>
        public void Process()
        {
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = _Trans;
            objZZSQLStatement.UID_CODE = _UID_CODE;
            objZZSQLStatement.ZZLiveBlock = _ZZLiveBlock;
            objZZSQLStatement.Process(_USQL_CODE);
            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            foreach (Action<ZZQLite> objClause in _Clauses) objClause(objZZQLite);
            objZZQLite.Make();

            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = _Trans;
            List<bool> objKeys = new List<bool>();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                _Wxf.XDeclare(objAttributeMapping);
                objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                objKeys.Add(objZZCOLUMN.PK_COLUMN_BIT);
            }
            _Wxf.XDeclareFinal();

            QueryRows objQueryRows = new QueryRows(_Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Open();
            while (!objQueryRows.EOF)
            {
                List<string> objPK = new List<string>();
                _Wxf.AddNew();
                for (int Index = 0; Index < objKeys.Count; Index++)
                {
                    AttributeMapping objAttributeMapping = objZZQLite.AttributeMappings[Index];
                    _Wxf[objAttributeMapping.Name] = objQueryRows[Index];
                    if (objKeys[Index]) objPK.Add(ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + _Wxf[objAttributeMapping.Name]));
                }
                _Wxf.PK_DATA = string.Join("|", objPK.ToArray());
                _Wxf.Update();
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();
        }

        internal string Html(string cPath)
        {
            if (!_IsRender) return "";
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = _DbName;
            objCaptions.LoadCaption();
            int nPages = Math.Max(1, (_Wxf.Rows.Count + _PageSize - 1) / _PageSize);
            _Page = Math.Min(_Page, nPages);

            StringBuilder objHtml = new StringBuilder("<table class=\"grid\"" + Window.Attr("id", _Name) + "><tr><th></th>");
            foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
            {
                objHtml.Append("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objAttributeMapping.ColumnName)) + "</th>");
            }
            objHtml.Append("</tr>");
            foreach (VContexts objRow in _Wxf.Rows.Skip((_Page - 1) * _PageSize).Take(_PageSize))
            {
                objHtml.Append("<tr" + (objRow["PK_DATA"] == _Pointer_Value ? " class=\"pointer\"" : "") + "><td>"
                    + Window.Button("Pick", cPath, "RETRIEVE|PICKUP", "UPDATE", objRow["PK_DATA"]) + "</td>");
                foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
                {
                    objHtml.Append("<td>" + HttpUtility.HtmlEncode(objRow[objAttributeMapping.Name]) + "</td>");
                }
                objHtml.Append("</tr>");
            }
            objHtml.Append("</table><p class=\"pager\">" + Window.Hidden(_Name + "_PAGE", _Page.ToString()) + "Page " + _Page + " of " + nPages);
            if (_Page > 1) objHtml.Append(" <button" + Window.Attr("name", _Name + "_GOTO") + Window.Attr("value", (_Page - 1).ToString()) + ">&lt;</button>");
            if (_Page < nPages) objHtml.Append(" <button" + Window.Attr("name", _Name + "_GOTO") + Window.Attr("value", (_Page + 1).ToString()) + ">&gt;</button>");
            return objHtml.Append("</p>").ToString();
        }
    }

    /// <summary>the page: exceptions, toolbar, lookup, form, grid and the hidden state, in one form</summary>
    public class Window
    {
        private List<WebPanels> _Panels = new List<WebPanels>();
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";
        private string _LOGON_LANG = "";
        private List<WebLookup> _LookUps = new List<WebLookup>();
        private List<XForm> _WebForms = new List<XForm>();
        private List<WebCellsPanel> _WxfPanels = new List<WebCellsPanel>();
        private List<WebBTNS> _ToolBars = new List<WebBTNS>();
        private string _DbName = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private XStatus _WindowsStatus = new XStatus();
        private string _UID_CODE = "";
        private string _Template = "";
        private List<LogisticException> _Exceptions = new List<LogisticException>();
        private string _Path = "";

        public void AddPanels(WebPanels objWebPanels)
        {
            _Panels.Add(objWebPanels);
        }
        public void AddLookUp(WebLookup objWebLookup)
        {
            _LookUps.Add(objWebLookup);
        }
        public void AddWebForm(XForm objXForm)
        {
            _WebForms.Add(objXForm);
        }
        public void AddWxfPanel(WebCellsPanel objWebCellsPanel)
        {
            _WxfPanels.Add(objWebCellsPanel);
        }
        public void AddToolBar(WebBTNS objWebBTNS)
        {
            _ToolBars.Add(objWebBTNS);
        }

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
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        public XStatus WindowsStatus
        {
            get { return _WindowsStatus; }
            set { _WindowsStatus = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }
        public List<LogisticException> Exceptions
        {
            get { return _Exceptions; }
            set { _Exceptions = value; }
        }

        /// <summary>loads the posted values into the controls by Name</summary>
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest objRequest = objHttpContext.Request;
            _Path = objRequest.Path;
            foreach (XForm objXForm in _WebForms)
            {
                foreach (AComponent objComponent in objXForm.Objects)
                {
                    objComponent.Text = ZZGeneral.XRequest(objRequest, objComponent.Name) ?? objComponent.Text;
                }
            }
            foreach (WebLookup objWebLookup in _LookUps)
            {
                objWebLookup.Text = ZZGeneral.XRequest(objRequest, "Txt_Quick_Data") ?? "";
                objWebLookup.XWebOption.Text = ZZGeneral.XRequest(objRequest, objWebLookup.XWebOption.Name) ?? "";
            }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            List<KeyValuePair<string, string>> objState = new List<KeyValuePair<string, string>>();
            objState.Add(new KeyValuePair<string, string>("ZZLiveBlock", _ZZLiveBlock));
            objState.Add(new KeyValuePair<string, string>("LOGON_LANG", _LOGON_LANG));
            objState.Add(new KeyValuePair<string, string>("IsPostBack", "YES"));
            objState.AddRange(_WindowsStatus.Values);
            foreach (WebPanels objWebPanels in _Panels) objState.AddRange(objWebPanels.Values);

            StringBuilder objHtml = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + _UID_CODE
                + "</title></head><body><h1>" + _UID_CODE + "</h1>");
            if (_Exceptions.Count > 0)
            {
                objHtml.Append("<ul class=\"exceptions\">");
                foreach (LogisticException objException in _Exceptions)
                {
                    objHtml.Append("<li>" + HttpUtility.HtmlEncode(objException.Name + " " + objException.Logistic + " " + objException.Refx) + "</li>");
                }
                objHtml.Append("</ul>");
            }
            objHtml.Append("<form method=\"post\"" + Attr("action", _Path) + ">");
            foreach (WebBTNS objWebBTNS in _ToolBars) objHtml.Append(objWebBTNS.Html(_Path, _VIEW_STATUS_CODE, objState));
            foreach (WebLookup objWebLookup in _LookUps) objHtml.Append(objWebLookup.Html(_Path));
            foreach (XForm objXForm in _WebForms) objHtml.Append(objXForm.Html(_VIEW_STATUS_CODE));
            foreach (WebCellsPanel objWebCellsPanel in _WxfPanels) objHtml.Append(objWebCellsPanel.Html(_Path));
            foreach (KeyValuePair<string, string> objPair in objState) objHtml.Append(Hidden(objPair.Key, objPair.Value));
            objTextWriter.Write(objHtml.Append("</form></body></html>").ToString());
        }

        internal static string Attr(string cName, string cValue)
        {
            return " " + cName + "=\"" + HttpUtility.HtmlAttributeEncode(cValue) + "\"";
        }

        internal static string Hidden(string cName, string cValue)
        {
            return "<input type=\"hidden\"" + Attr("name", cName) + Attr("value", cValue) + ">";
        }

        /// <summary>a button that posts the form with the event, its status on success and its options</summary>
        internal static string Button(string cCaption, string cPath, string cEventArgs, string cEventStatus, string cEventOpts)
        {
            return "<button" + Attr("formaction", cPath + "?" + Query(Event(cEventArgs, cEventStatus, cEventOpts))) + ">" + cCaption + "</button>";
        }

        internal static List<KeyValuePair<string, string>> Event(string cEventArgs, string cEventStatus, string cEventOpts)
        {
            List<KeyValuePair<string, string>> objQuery = new List<KeyValuePair<string, string>>();
            objQuery.Add(new KeyValuePair<string, string>("ZZEventArgs", cEventArgs));
            objQuery.Add(new KeyValuePair<string, string>("ZZEventStatus", cEventStatus));
            if (cEventOpts != "") objQuery.Add(new KeyValuePair<string, string>("ZZEventOpts", cEventOpts));
            return objQuery;
        }

        internal static string Query(IEnumerable<KeyValuePair<string, string>> objPairs)
        {
            return string.Join("&", objPairs.Select(objPair => HttpUtility.UrlEncode(objPair.Key) + "=" + HttpUtility.UrlEncode(objPair.Value)).ToArray());
        }
    }
}
