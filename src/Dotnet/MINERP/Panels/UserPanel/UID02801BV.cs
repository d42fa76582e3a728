/*
 * Shows a paged grid of CQTDTLM detail rows and an edit form for one row, inside a Window. The
 * grid is filtered by the CQT_NO that panel UID02801A publishes in the shared WebPanels. OnInit
 * reads the request status and the logon block, opens Trans, and builds the panels, lookup, fixed
 * form boxes, custom-field boxes, permission-gated audit captions and the grid, then initializes
 * the window. Render builds the toolbar, pushes view status and stage into the status bag, window
 * and grid, applies any lookup filter, and writes the window. setValue and getValue copy values
 * between the boxes and the entity. OnInit must run before Render, because Trans, oXForm and the
 * real panels are only created there.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Web;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02801BV
    {
        /// <summary>
        /// Tag passed to every ZZTrace call, so debug and error output from this panel can be told
        /// apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02801BV";
		/// <summary>
		/// Handed to the grid as ZZMUKI_EDITION during OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
        
        /// <summary>
        /// Shared values keyed by panel code and name. Render reads the master CQT_NO from
        /// ("UID02801A","XCQT_NO"), and getValue publishes ("UID02801B","XCQT_DT"). OnInit replaces
        /// this instance with the panels built by dbTab.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        
        /// <summary>
        /// Handed to the window in Render; nothing in this class adds to it.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException> ();
        /// <summary>
        /// Created in OnInit and null until then; every fixed, custom and audit control is attached
        /// to it.
        /// </summary>
        private XForm oXForm;
        #region Buider
        private string _ATVT_CODE = "";
        /// <summary>
        /// Key passed to dbTab, captions, CDF, depends, permissions, toolbars, grid and window, so
        /// all of them resolve this panel's settings.
        /// </summary>
        private string UID_CODE = "UID02801B";
        private string _DbName = "";
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        /// <summary>
        /// Key into XLiveManagement for the logon id and language; also handed to _Convert and the
        /// window.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        /// <summary>
        /// Read from the status bag in OnInit and written back in Render, so a value set through
        /// ZZVIEW_STATUS_CODE between the two reaches the window and grid.
        /// </summary>
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        
        private string _ZZLOGON_ID = "";
        /// <summary>
        /// Created from DbName in OnInit and shared by every helper and by the grid, toolbars and
        /// window; null before OnInit.
        /// </summary>
        private StreamContext Trans;
		private XEventArgs objXEventArgs = new XEventArgs ();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission ();
		/// <summary>
		/// Per-request status bag; OnInit must initialize it before any value is read, and Render
		/// gives it to the window as WindowsStatus.
		/// </summary>
		private XStatus _STATUS_DATA  = new XStatus ();
		/// <summary>
		/// Search text for the grid; Render applies it only together with a non-empty _WebOption
		/// text.
		/// </summary>
		private WebLookup _WebLookup  = new WebLookup ();
		/// <summary>
		/// Selected search column or columns; OnInit fills the choices with table.column keys.
		/// </summary>
		private WebOption _WebOption  = new WebOption ();
		private XConvert _Convert = new XConvert ();
		private ZZCaptions _Captions = new ZZCaptions ();
		
		private	Window oWindow = new Window ();
		
		private WebBTNS objWebBTNS = new WebBTNS ();
	
        /// <summary>
        /// Grid "Wxf" over query QID02801B, 15 rows per page, filled in Render.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel ();
        /// <summary>
        /// One detail row; setValue fills it from the boxes, getValue shows it, and its PK_DATA
        /// becomes the grid pointer.
        /// </summary>
        private UID02801BE _UID02801BEntity = new UID02801BE ();
		
		#endregion Buider
        #region Entity
        private WebTextBox 	objCQTDTLM_CQT_NO 	= new WebTextBox ();
        private WebTextBox 	objCQTDTLM_CQT_DT 	= new WebTextBox ();
        private WebDigitBox 	objCQTDTLM_SERIAL_NO 	= new WebDigitBox ();
        private WebTextBox 	objCQTDTLM_ITEM_NO 	= new WebTextBox ();
		/// <summary>
		/// Item picker attached to the ITEM_NO box with UGET0176A in OnInit.
		/// </summary>
		private WebBrowser objCQTDTLM_ITEM_NOBrw = new WebBrowser ();
       
        private WebTextBox 	objCQTDTLM_CQT_ITEM_NAME01 	= new WebTextBox ();
        private WebTextBox 	objCQTDTLM_UOM_CODE 	= new WebTextBox ();
        private WebTextBox 	objCQTDTLM_CQT_ITEM_NAME02 	= new WebTextBox ();
        private WebFloatBox 	objCQTDTLM_CQT_REQ_QTY 	= new WebFloatBox ();
        private WebFloatBox 	objCQTDTLM_CQT_UNIT_PRICE 	= new WebFloatBox ();
        private WebDateBox 	objCQTDTLM_CQT_REQ_DATE 	= new WebDateBox ();
        private WebMemoBox 	objCQTDTLM_CQT_DT_RMKS 	= new WebMemoBox ();
       
        /// <summary>
        /// These captions join the form only when the SECURITY_CODE access check in OnInit passes,
        /// yet getValue always fills their text.
        /// </summary>
        private WebCaption objCQTDTLM_USECURITY_CODE1 = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_CODE2 = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_CODE3 = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_CODE4 = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_CODE5 = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_CODE6 = new WebCaption ();
        private WebCaption objCQTDTLM_UZADD_DATE = new WebCaption ();
        private WebCaption objCQTDTLM_UZADD_USER = new WebCaption ();
        private WebCaption objCQTDTLM_UZCHG_DATE = new WebCaption ();
        private WebCaption objCQTDTLM_UZCHG_USER = new WebCaption ();
        private WebCaption objCQTDTLM_USECURITY_RIGHT = new WebCaption ();
        private WebCaption objCQTDTLM_USTAGE_CODE = new WebCaption ();
        /// <summary>
        /// Hidden box added with Index 102002, placing it between the CQT_NO (102000) and CQT_DT
        /// (103000) values.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox ();
        /// <summary>
        /// Its text is fixed to UID_CODE in OnInit.
        /// </summary>
        private WebCaption objCQTDTLM_XUID_CODE = new WebCaption ();
        #endregion Entity
        #region Elements
        /// <summary>
        /// Controls built from the custom-field definitions in OnInit; each is also added to
        /// oXForm.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent> ();
        #endregion Elements
			
        /// <summary>
        /// Copies each editable box's Text into the entity through _Convert. SERIAL_NO becomes an
        /// int, the quantity and unit price become decimals, and the required date becomes a
        /// DateTime. All other values stay strings.
        /// </summary>
        public void setValue () {
            _UID02801BEntity.CQT_NO = _Convert.ToString(objCQTDTLM_CQT_NO.Text);
            _UID02801BEntity.CQT_DT = _Convert.ToString(objCQTDTLM_CQT_DT.Text);
			// On the first request (IsPostBack empty), a non-empty lnk_CQTDTLM_CQT_DT request
			// value replaces the date taken from the hidden box. On postbacks the box text is
			// kept.
			if (_STATUS_DATA["IsPostBack"] == "") {
				if (ZZGeneral.XRequest("lnk_CQTDTLM_CQT_DT") != "") {
					_UID02801BEntity.CQT_DT = ZZGeneral.XRequest("lnk_CQTDTLM_CQT_DT");
				}
			}
            _UID02801BEntity.SERIAL_NO = _Convert.ToInt(objCQTDTLM_SERIAL_NO.Text);
            _UID02801BEntity.ITEM_NO = _Convert.ToString(objCQTDTLM_ITEM_NO.Text);
            _UID02801BEntity.CQT_ITEM_NAME01 = _Convert.ToString(objCQTDTLM_CQT_ITEM_NAME01.Text);
            _UID02801BEntity.UOM_CODE = _Convert.ToString(objCQTDTLM_UOM_CODE.Text);
            _UID02801BEntity.CQT_ITEM_NAME02 = _Convert.ToString(objCQTDTLM_CQT_ITEM_NAME02.Text);
            _UID02801BEntity.CQT_REQ_QTY = _Convert.ToDecimal(objCQTDTLM_CQT_REQ_QTY.Text);
            _UID02801BEntity.CQT_UNIT_PRICE = _Convert.ToDecimal(objCQTDTLM_CQT_UNIT_PRICE.Text);
            _UID02801BEntity.CQT_REQ_DATE = _Convert.ToDateTime(objCQTDTLM_CQT_REQ_DATE.Text);
            _UID02801BEntity.CQT_DT_RMKS = _Convert.ToString(objCQTDTLM_CQT_DT_RMKS.Text);
		}
        
        /// <summary>
        /// Publishes CQT_DT into the shared panels before filling the boxes, so other panels can
        /// read this row's date. Then it writes each entity value back as text and copies the audit
        /// and security strings to their captions.
        /// </summary>
        public void getValue (){
            objWebPanels["UID02801B","XCQT_DT"] = _Convert.ToString(_UID02801BEntity.CQT_DT);

			objCQTDTLM_CQT_NO.Text = _Convert.ToString(_UID02801BEntity.CQT_NO);
			objCQTDTLM_CQT_DT.Text = _Convert.ToString(_UID02801BEntity.CQT_DT);
			objCQTDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02801BEntity.SERIAL_NO);
			objCQTDTLM_ITEM_NO.Text = _Convert.ToString(_UID02801BEntity.ITEM_NO);
			objCQTDTLM_CQT_ITEM_NAME01.Text = _Convert.ToString(_UID02801BEntity.CQT_ITEM_NAME01);
			objCQTDTLM_UOM_CODE.Text = _Convert.ToString(_UID02801BEntity.UOM_CODE);
			objCQTDTLM_CQT_ITEM_NAME02.Text = _Convert.ToString(_UID02801BEntity.CQT_ITEM_NAME02);
			objCQTDTLM_CQT_REQ_QTY.Text = _Convert.ToString(_UID02801BEntity.CQT_REQ_QTY);
			objCQTDTLM_CQT_UNIT_PRICE.Text = _Convert.ToString(_UID02801BEntity.CQT_UNIT_PRICE);
			objCQTDTLM_CQT_REQ_DATE.Text = _Convert.ToString(_UID02801BEntity.CQT_REQ_DATE);
			objCQTDTLM_CQT_DT_RMKS.Text = _Convert.ToString(_UID02801BEntity.CQT_DT_RMKS);
            
			objCQTDTLM_USECURITY_CODE1.Text = _UID02801BEntity.USECURITY_CODE1;
			objCQTDTLM_USECURITY_CODE2.Text = _UID02801BEntity.USECURITY_CODE2;
			objCQTDTLM_USECURITY_CODE3.Text = _UID02801BEntity.USECURITY_CODE3;
			objCQTDTLM_USECURITY_CODE4.Text = _UID02801BEntity.USECURITY_CODE4;
			objCQTDTLM_USECURITY_CODE5.Text = _UID02801BEntity.USECURITY_CODE5;
			objCQTDTLM_USECURITY_CODE6.Text = _UID02801BEntity.USECURITY_CODE6;
			objCQTDTLM_USECURITY_RIGHT.Text = _UID02801BEntity.USECURITY_RIGHT.ToString();
			objCQTDTLM_UZADD_DATE.Text = _UID02801BEntity.UZADD_DATE;
			objCQTDTLM_UZADD_USER.Text = _UID02801BEntity.UZADD_USER;
			objCQTDTLM_UZCHG_DATE.Text = _UID02801BEntity.UZCHG_DATE;
			objCQTDTLM_UZCHG_USER.Text = _UID02801BEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds everything Render needs, in dependency order: database name, then status, then
        /// Trans, then logon data, then captions, then panels, lookup, form controls, custom
        /// fields, audit captions, depends, grid, and finally the window's own OnInit.
        /// </summary>
        public void OnInit (System.Web.HttpContext objHttpContext){
            // Resolved first because Trans, the captions, the lookup, the form, the grid and the
            // window all take this name.
            DbName = ZZGeneral.DbName();
			
			// Must precede every _STATUS_DATA read below, since the bag is filled from this
			// HttpContext.
			_STATUS_DATA.OnInit(objHttpContext);
			
			// The panel and query codes are written into the status bag before its other values
			// are read.
			this._STATUS_DATA ["ZZXUID_CODE"] = this.UID_CODE;
			this._STATUS_DATA ["ZZUSQL_CODE"] = "QID02801B";
			_ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			_ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			// An empty language here is replaced below with the logon block's LOGON_LANG.
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			_ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			_ZZEventStage = _STATUS_DATA["ZZEventStage"];
			_ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            _ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            _ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            Trans = new StreamContext (DbName);

			ZZTrace.Debug (ZFILE_NAME,"...123456...---" + _ZZLiveBlock);
			
			// Its DbName is set before the indexer is used to read the logon block.
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance ();

			objXLiveManagement.DbName = this.DbName;
			
			// This logon id feeds the SECURITY_CODE access check that decides whether the audit
			// captions are shown.
			this._ZZLOGON_ID = objXLiveManagement[_ZZLiveBlock].getValue("LOGON_ID");
			
			if (this.LOGON_LANG == "") {
				this.LOGON_LANG = objXLiveManagement[_ZZLiveBlock].getValue("LOGON_LANG");
			}
			
            this._Convert.ZZLiveBlock = this._ZZLiveBlock;
            this._Convert.Trans = this.Trans;
            // A fresh ZZCaptions replaces the field's instance. LoadCaption must run after DbName
            // is set and before any Caption call.
            this._Captions = new ZZCaptions ();
            this._Captions.DbName = DbName;
			
			this._DocsPermission.Trans = Trans;
			
			// dbTab builds the panels for UID_CODE with Trans. Assigning its Panels discards any
			// WebPanels set through ZZPanels before OnInit.
			dbTab objdbTab = new dbTab ();
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
            objdbTab.Create();
            this.objWebPanels = objdbTab.Panels;
            this.oWindow.AddPanels (this.objWebPanels);
			this.oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			
			ZZSetting objZZSetting = new ZZSetting ();
			
			objZZSetting.Trans = Trans;
			
			this._Captions.LoadCaption();
			
			// By default the column choice is in VIEW state. When the ZZLOOKUP_ANY_COLUMN setting
			// is true, an any-column entry is added first and the choice is marked HIDDEN.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
			
			// Reads the ZZLOOKUP_ANY_COLUMN setting, passing "YES" as the second argument.
			bool _UZLOOKUP_ANY_COLUMN_IsYESNO = objZZSetting.getBoolean ("ZZLOOKUP_ANY_COLUMN","YES");
			
			if (_UZLOOKUP_ANY_COLUMN_IsYESNO) {
				this._WebOption.Add ("ZZLOOKUP_ANY_COLUMN", this._Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// These seven table.column keys match the list Render builds for an any-column search;
			// a column added here must also be added there.
			this._WebOption.Add ("CQTDTLM.CQT_NO", this._Captions.Caption(UID_CODE, "lbl_CQT_NO"));
			this._WebOption.Add ("CQTDTLM.CQT_DT", this._Captions.Caption(UID_CODE, "lbl_CQT_DT"));
			this._WebOption.Add ("CQTDTLM.ITEM_NO", this._Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
			this._WebOption.Add ("CQTDTLM.CQT_ITEM_NAME01", this._Captions.Caption(UID_CODE, "lbl_CQT_ITEM_NAME01"));
			this._WebOption.Add ("CQTDTLM.UOM_CODE", this._Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
			this._WebOption.Add ("CQTDTLM.CQT_ITEM_NAME02", this._Captions.Caption(UID_CODE, "lbl_CQT_ITEM_NAME02"));
			this._WebOption.Add ("CQTDTLM.CQT_DT_RMKS", this._Captions.Caption(UID_CODE, "lbl_CQT_DT_RMKS"));
			// Lookup QDD02801B uses _WebOption for its column choice and is registered with the
			// window.
			this._WebLookup.UGET_CODE = "QDD02801B";
			this._WebLookup.Trans = Trans;
			this._WebLookup.DbName = DbName;
			this._WebLookup.XWebOption = this._WebOption;
			oWindow.AddLookUp (this._WebLookup);
			
			XOption objXOption = new XOption ();
			
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			
			// Processed after all controls are added, then its Depends are attached to the form.
			XDepend objXDepend = new XDepend ();
			
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;

			// Processed before the custom-field loop below, which iterates its ZZCDFS.
			ZZCDF objZZCDF = new ZZCDF ();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			
			// Each fixed box block below sets the same properties before AddObject. Name is "Txt_"
			// plus table and column, STATUS_CODE is "" or "HIDDEN" or "ADDNEW,UPDATE", and Index
			// values rise in steps of 1000.
			oXForm = new XForm ();
        	oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			
 			objCQTDTLM_CQT_NO.Name = "Txt_CQTDTLM_CQT_NO";
 			objCQTDTLM_CQT_NO.OnBlurEvents = ""; 
			objCQTDTLM_CQT_NO.Length = 12;
			objCQTDTLM_CQT_NO.Height = 0;
			objCQTDTLM_CQT_NO.Decimal_Point = 0;
			objCQTDTLM_CQT_NO.STATUS_CODE = "";
			objCQTDTLM_CQT_NO.Compulsory = true;
			objCQTDTLM_CQT_NO.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_NO");
			objCQTDTLM_CQT_NO.COLSPAN = 1;
			objCQTDTLM_CQT_NO.ROWSPAN = 1;
			objCQTDTLM_CQT_NO.Index = 102000;
			objCQTDTLM_CQT_NO.NEW_LINE = true;
			objCQTDTLM_CQT_NO.NEW_CELL = true;
			objCQTDTLM_CQT_NO.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_NO);
            
 			objCQTDTLM_CQT_DT.Name = "Txt_CQTDTLM_CQT_DT";
 			objCQTDTLM_CQT_DT.OnBlurEvents = ""; 
			objCQTDTLM_CQT_DT.Length = 16;
			objCQTDTLM_CQT_DT.Height = 0;
			objCQTDTLM_CQT_DT.Decimal_Point = 0;
			// The date box is HIDDEN; its value comes from the entity or the request link read in
			// setValue.
			objCQTDTLM_CQT_DT.STATUS_CODE = "HIDDEN";
			objCQTDTLM_CQT_DT.Compulsory = false;
			objCQTDTLM_CQT_DT.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_DT");
			objCQTDTLM_CQT_DT.COLSPAN = 1;
			objCQTDTLM_CQT_DT.ROWSPAN = 1;
			objCQTDTLM_CQT_DT.Index = 103000;
			objCQTDTLM_CQT_DT.NEW_LINE = true;
			objCQTDTLM_CQT_DT.NEW_CELL = true;
			objCQTDTLM_CQT_DT.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_DT);
            
 			objCQTDTLM_SERIAL_NO.Name = "Txt_CQTDTLM_SERIAL_NO";
 			objCQTDTLM_SERIAL_NO.OnBlurEvents = ""; 
			objCQTDTLM_SERIAL_NO.Length = 5;
			objCQTDTLM_SERIAL_NO.Height = 0;
			objCQTDTLM_SERIAL_NO.Decimal_Point = 0;
			objCQTDTLM_SERIAL_NO.STATUS_CODE = "";
			objCQTDTLM_SERIAL_NO.Compulsory = false;
			objCQTDTLM_SERIAL_NO.Caption = this._Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
			objCQTDTLM_SERIAL_NO.COLSPAN = 1;
			objCQTDTLM_SERIAL_NO.ROWSPAN = 1;
			objCQTDTLM_SERIAL_NO.Index = 104000;
			objCQTDTLM_SERIAL_NO.NEW_LINE = false;
			objCQTDTLM_SERIAL_NO.NEW_CELL = true;
			objCQTDTLM_SERIAL_NO.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_SERIAL_NO);
            
 			objCQTDTLM_ITEM_NO.Name = "Txt_CQTDTLM_ITEM_NO";
 			objCQTDTLM_ITEM_NO.OnBlurEvents = ""; 
			objCQTDTLM_ITEM_NO.Length = 18;
			objCQTDTLM_ITEM_NO.Height = 0;
			objCQTDTLM_ITEM_NO.Decimal_Point = 0;
			objCQTDTLM_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objCQTDTLM_ITEM_NO.Compulsory = true;
			objCQTDTLM_ITEM_NO.Caption = this._Captions.Caption(UID_CODE,"lbl_ITEM_NO");
			objCQTDTLM_ITEM_NO.COLSPAN = 1;
			objCQTDTLM_ITEM_NO.ROWSPAN = 1;
			objCQTDTLM_ITEM_NO.Index = 105000;
			objCQTDTLM_ITEM_NO.NEW_LINE = true;
			objCQTDTLM_ITEM_NO.NEW_CELL = true;
			objCQTDTLM_ITEM_NO.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_ITEM_NO);
			// The blur script is first set to "" and then replaced. The += appends a second call,
			// so leaving the box runs RefreshData for UGET0176A (XREF) and then for BXD20082A
			// (VIEW), each with this box's id.
			objCQTDTLM_ITEM_NO.Browser = objCQTDTLM_ITEM_NOBrw;
			objCQTDTLM_ITEM_NOBrw.UGET_CODE = "UGET0176A";
			objCQTDTLM_ITEM_NOBrw.Data_Viewer = "";
			objCQTDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objCQTDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0176A','XREF','Txt_CQTDTLM_ITEM_NO');";
			objCQTDTLM_ITEM_NO.OnBlurEvents += "RefreshData('BXD20082A','VIEW','Txt_CQTDTLM_ITEM_NO');";
			objCQTDTLM_ITEM_NO.UGET_CODE = "UGET0176A";
 			objCQTDTLM_CQT_ITEM_NAME01.Name = "Txt_CQTDTLM_CQT_ITEM_NAME01";
 			objCQTDTLM_CQT_ITEM_NAME01.OnBlurEvents = ""; 
			objCQTDTLM_CQT_ITEM_NAME01.Length = 40;
			objCQTDTLM_CQT_ITEM_NAME01.Height = 0;
			objCQTDTLM_CQT_ITEM_NAME01.Decimal_Point = 0;
			objCQTDTLM_CQT_ITEM_NAME01.STATUS_CODE = "";
			objCQTDTLM_CQT_ITEM_NAME01.Compulsory = false;
			objCQTDTLM_CQT_ITEM_NAME01.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_ITEM_NAME01");
			objCQTDTLM_CQT_ITEM_NAME01.COLSPAN = 4;
			objCQTDTLM_CQT_ITEM_NAME01.ROWSPAN = 1;
			objCQTDTLM_CQT_ITEM_NAME01.Index = 107000;
			objCQTDTLM_CQT_ITEM_NAME01.NEW_LINE = false;
			objCQTDTLM_CQT_ITEM_NAME01.NEW_CELL = true;
			objCQTDTLM_CQT_ITEM_NAME01.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_ITEM_NAME01);
            
 			objCQTDTLM_UOM_CODE.Name = "Txt_CQTDTLM_UOM_CODE";
 			objCQTDTLM_UOM_CODE.OnBlurEvents = ""; 
			objCQTDTLM_UOM_CODE.Length = 6;
			objCQTDTLM_UOM_CODE.Height = 0;
			objCQTDTLM_UOM_CODE.Decimal_Point = 0;
			objCQTDTLM_UOM_CODE.STATUS_CODE = "";
			objCQTDTLM_UOM_CODE.Compulsory = false;
			objCQTDTLM_UOM_CODE.Caption = this._Captions.Caption(UID_CODE,"lbl_UOM_CODE");
			objCQTDTLM_UOM_CODE.COLSPAN = 1;
			objCQTDTLM_UOM_CODE.ROWSPAN = 1;
			objCQTDTLM_UOM_CODE.Index = 108000;
			objCQTDTLM_UOM_CODE.NEW_LINE = true;
			objCQTDTLM_UOM_CODE.NEW_CELL = true;
			objCQTDTLM_UOM_CODE.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_UOM_CODE);
            
 			objCQTDTLM_CQT_ITEM_NAME02.Name = "Txt_CQTDTLM_CQT_ITEM_NAME02";
 			objCQTDTLM_CQT_ITEM_NAME02.OnBlurEvents = ""; 
			objCQTDTLM_CQT_ITEM_NAME02.Length = 40;
			objCQTDTLM_CQT_ITEM_NAME02.Height = 0;
			objCQTDTLM_CQT_ITEM_NAME02.Decimal_Point = 0;
			objCQTDTLM_CQT_ITEM_NAME02.STATUS_CODE = "";
			objCQTDTLM_CQT_ITEM_NAME02.Compulsory = false;
			objCQTDTLM_CQT_ITEM_NAME02.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_ITEM_NAME02");
			objCQTDTLM_CQT_ITEM_NAME02.COLSPAN = 4;
			objCQTDTLM_CQT_ITEM_NAME02.ROWSPAN = 1;
			objCQTDTLM_CQT_ITEM_NAME02.Index = 110000;
			objCQTDTLM_CQT_ITEM_NAME02.NEW_LINE = false;
			objCQTDTLM_CQT_ITEM_NAME02.NEW_CELL = true;
			objCQTDTLM_CQT_ITEM_NAME02.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_ITEM_NAME02);
            
 			objCQTDTLM_CQT_REQ_QTY.Name = "Txt_CQTDTLM_CQT_REQ_QTY";
 			objCQTDTLM_CQT_REQ_QTY.OnBlurEvents = ""; 
			objCQTDTLM_CQT_REQ_QTY.Length = 12;
			objCQTDTLM_CQT_REQ_QTY.Height = 0;
			// The quantity keeps 2 decimals and the unit price below keeps 4.
			objCQTDTLM_CQT_REQ_QTY.Decimal_Point = 2;
			objCQTDTLM_CQT_REQ_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objCQTDTLM_CQT_REQ_QTY.Compulsory = true;
			objCQTDTLM_CQT_REQ_QTY.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_REQ_QTY");
			objCQTDTLM_CQT_REQ_QTY.COLSPAN = 1;
			objCQTDTLM_CQT_REQ_QTY.ROWSPAN = 1;
			objCQTDTLM_CQT_REQ_QTY.Index = 111000;
			objCQTDTLM_CQT_REQ_QTY.NEW_LINE = true;
			objCQTDTLM_CQT_REQ_QTY.NEW_CELL = true;
			objCQTDTLM_CQT_REQ_QTY.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_REQ_QTY);
            
 			objCQTDTLM_CQT_UNIT_PRICE.Name = "Txt_CQTDTLM_CQT_UNIT_PRICE";
 			objCQTDTLM_CQT_UNIT_PRICE.OnBlurEvents = ""; 
			objCQTDTLM_CQT_UNIT_PRICE.Length = 18;
			objCQTDTLM_CQT_UNIT_PRICE.Height = 0;
			objCQTDTLM_CQT_UNIT_PRICE.Decimal_Point = 4;
			objCQTDTLM_CQT_UNIT_PRICE.STATUS_CODE = "ADDNEW,UPDATE";
			objCQTDTLM_CQT_UNIT_PRICE.Compulsory = true;
			objCQTDTLM_CQT_UNIT_PRICE.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_UNIT_PRICE");
			objCQTDTLM_CQT_UNIT_PRICE.COLSPAN = 1;
			objCQTDTLM_CQT_UNIT_PRICE.ROWSPAN = 1;
			objCQTDTLM_CQT_UNIT_PRICE.Index = 112000;
			objCQTDTLM_CQT_UNIT_PRICE.NEW_LINE = false;
			objCQTDTLM_CQT_UNIT_PRICE.NEW_CELL = true;
			objCQTDTLM_CQT_UNIT_PRICE.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_UNIT_PRICE);
            
 			objCQTDTLM_CQT_REQ_DATE.Name = "Txt_CQTDTLM_CQT_REQ_DATE";
 			objCQTDTLM_CQT_REQ_DATE.OnBlurEvents = ""; 
			objCQTDTLM_CQT_REQ_DATE.Length = 0;
			objCQTDTLM_CQT_REQ_DATE.Height = 0;
			objCQTDTLM_CQT_REQ_DATE.Decimal_Point = 0;
			objCQTDTLM_CQT_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objCQTDTLM_CQT_REQ_DATE.Compulsory = true;
			objCQTDTLM_CQT_REQ_DATE.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_REQ_DATE");
			objCQTDTLM_CQT_REQ_DATE.COLSPAN = 1;
			objCQTDTLM_CQT_REQ_DATE.ROWSPAN = 1;
			objCQTDTLM_CQT_REQ_DATE.Index = 113000;
			objCQTDTLM_CQT_REQ_DATE.NEW_LINE = false;
			objCQTDTLM_CQT_REQ_DATE.NEW_CELL = true;
			objCQTDTLM_CQT_REQ_DATE.LINE_REVEAL = false;
			// The date title uses the Caption overload without UID_CODE.
			objCQTDTLM_CQT_REQ_DATE.Title = this._Captions.Caption("lbl_Date_Column_Title");
			this.oXForm.AddObject (objCQTDTLM_CQT_REQ_DATE);
            
 			objCQTDTLM_CQT_DT_RMKS.Name = "Txt_CQTDTLM_CQT_DT_RMKS";
 			objCQTDTLM_CQT_DT_RMKS.OnBlurEvents = ""; 
			objCQTDTLM_CQT_DT_RMKS.Length = 80;
			objCQTDTLM_CQT_DT_RMKS.Height = 0;
			objCQTDTLM_CQT_DT_RMKS.Decimal_Point = 0;
			objCQTDTLM_CQT_DT_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objCQTDTLM_CQT_DT_RMKS.Compulsory = false;
			objCQTDTLM_CQT_DT_RMKS.Caption = this._Captions.Caption(UID_CODE,"lbl_CQT_DT_RMKS");
			objCQTDTLM_CQT_DT_RMKS.COLSPAN = 4;
			objCQTDTLM_CQT_DT_RMKS.ROWSPAN = 1;
			objCQTDTLM_CQT_DT_RMKS.Index = 114000;
			objCQTDTLM_CQT_DT_RMKS.NEW_LINE = true;
			objCQTDTLM_CQT_DT_RMKS.NEW_CELL = true;
			objCQTDTLM_CQT_DT_RMKS.LINE_REVEAL = false;
			this.oXForm.AddObject (objCQTDTLM_CQT_DT_RMKS);

			// Must run before ZZCDFS is read in the loop.
			objZZCDF.Process ();

			AComponent	_AComponent;

			// Type by CDF_TP_CODE: "D" gives a WebDateBox, "L" a WebCheckBox, "N" a WebFloatBox,
			// and any other value, empty included, a WebTextBox. Compulsory is the inverse of
			// COLUMN_NULLABLE, and Index comes from ORDINAL. Height is 1, unlike the fixed boxes'
			// 0.
			foreach (VContexts _VContexts in objZZCDF.ZZCDFS) {

				if (_VContexts.getValue ("CDF_TP_CODE") == "D") {
					_AComponent = new WebDateBox ();
				} else if (_VContexts.getValue ("CDF_TP_CODE") == "L") {
					_AComponent = new WebCheckBox ();
				} else if (_VContexts.getValue ("CDF_TP_CODE") == "N") {
					_AComponent = new WebFloatBox ();
				} else {
					_AComponent = new WebTextBox ();
				}

				// The id is built from CDF_CODE, for example "X1" gives "Txt_CDF_X1".
				_AComponent.Name = "Txt_CDF_" + _VContexts.getValue ("CDF_CODE");
				_AComponent.Length = _VContexts.getInteger ("CDF_LENGTH");
				_AComponent.Height = 1;
				_AComponent.Decimal_Point = _VContexts.getInteger ("DECIMAL_POINT");
				_AComponent.STATUS_CODE = _VContexts.getValue ("STATUS_CODE");
				_AComponent.Compulsory = !_VContexts.getBoolean ("COLUMN_NULLABLE");
				
				// A non-empty LABEL_ID is looked up as a caption for this panel; otherwise
				// CDF_NAME01 is shown as is.
				if (_VContexts.getValue ("LABEL_ID") != "") {
					_AComponent.Caption = this._Captions.Caption(UID_CODE,_VContexts.getValue ("LABEL_ID"));
				} else {
					_AComponent.Caption = _VContexts.getValue ("CDF_NAME01");
				}
				
				_AComponent.COLSPAN = 1;
				_AComponent.ROWSPAN = 1;
				_AComponent.Index = _VContexts.getInteger ("ORDINAL");
				_AComponent.NEW_LINE = true;
				_AComponent.NEW_CELL = true;
				_AComponent.LINE_REVEAL = false;

				_ZZCDFElect.Add (_AComponent);
				this.oXForm.AddObject (_AComponent);
			}

			// The security codes, security right, stage and add/change audit captions are attached
			// through AuthObject only when this logon id has SECURITY_CODE access. NEW_LINE on
			// every other caption places them two per line.
			if (_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE")) {
			
 				objCQTDTLM_USECURITY_CODE1.NEW_LINE = true;
				objCQTDTLM_USECURITY_CODE1.Name = "Txt_CQTDTLM_USECURITY_CODE1";
				objCQTDTLM_USECURITY_CODE1.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE1);
 				objCQTDTLM_USECURITY_CODE2.Name = "Txt_CQTDTLM_USECURITY_CODE2";
				objCQTDTLM_USECURITY_CODE2.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE2);
 				objCQTDTLM_USECURITY_CODE3.NEW_LINE = true;
				objCQTDTLM_USECURITY_CODE3.Name = "Txt_CQTDTLM_USECURITY_CODE3";
				objCQTDTLM_USECURITY_CODE3.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE3);
 				objCQTDTLM_USECURITY_CODE4.Name = "Txt_CQTDTLM_USECURITY_CODE4";
				objCQTDTLM_USECURITY_CODE4.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE4);
 				objCQTDTLM_USECURITY_CODE5.NEW_LINE = true;
				objCQTDTLM_USECURITY_CODE5.Name = "Txt_CQTDTLM_USECURITY_CODE5";
				objCQTDTLM_USECURITY_CODE5.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE5);
 				objCQTDTLM_USECURITY_CODE6.Name = "Txt_CQTDTLM_USECURITY_CODE6";
				objCQTDTLM_USECURITY_CODE6.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject (objCQTDTLM_USECURITY_CODE6);
 				objCQTDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objCQTDTLM_USECURITY_RIGHT.Name = "Txt_CQTDTLM_USECURITY_RIGHT";
				objCQTDTLM_USECURITY_RIGHT.Caption = this._Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject (objCQTDTLM_USECURITY_RIGHT);
 				objCQTDTLM_USTAGE_CODE.NEW_LINE = false;
				objCQTDTLM_USTAGE_CODE.Name = "Txt_CQTDTLM_USTAGE_CODE";
				objCQTDTLM_USTAGE_CODE.Caption = this._Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject (objCQTDTLM_USTAGE_CODE);
 				objCQTDTLM_UZADD_DATE.NEW_LINE = true;
				objCQTDTLM_UZADD_DATE.Name = "Txt_CQTDTLM_UZADD_DATE";
				objCQTDTLM_UZADD_DATE.Caption = this._Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject (objCQTDTLM_UZADD_DATE);
 				objCQTDTLM_UZADD_USER.Name = "Txt_CQTDTLM_UZADD_USER";
				objCQTDTLM_UZADD_USER.Caption = this._Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject (objCQTDTLM_UZADD_USER);
 				objCQTDTLM_UZCHG_DATE.NEW_LINE = true;
				objCQTDTLM_UZCHG_DATE.Name = "Txt_CQTDTLM_UZCHG_DATE";
				objCQTDTLM_UZCHG_DATE.Caption = this._Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject (objCQTDTLM_UZCHG_DATE);
 				objCQTDTLM_UZCHG_USER.Name = "Txt_CQTDTLM_UZCHG_USER";
				objCQTDTLM_UZCHG_USER.Caption = this._Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject (objCQTDTLM_UZCHG_USER);
				
			}

 			// Added to the form whatever the access check returns, as HIDDEN.
 			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = this._Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			this.oXForm.AddObject (objDATA_VFS_UXDIR_CODE);
 			// Attached whatever the access check returns, showing UID_CODE.
 			objCQTDTLM_XUID_CODE.NEW_LINE = true;
			objCQTDTLM_XUID_CODE.Name = "Txt_CQTDTLM_XUID_CODE";
			objCQTDTLM_XUID_CODE.Caption = this._Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objCQTDTLM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject (objCQTDTLM_XUID_CODE);
			// Depends are processed after every control is on the form, and the form is added to
			// the window only after that.
			objXDepend.Process ();
			oXForm.AddXDepend (objXDepend.Depends);
			oWindow.AddWebForm (oXForm);
            
			this._WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			this._WebCellsPanel.Name = "Wxf";
			this._WebCellsPanel.UID_CODE = UID_CODE;
			this._WebCellsPanel.USQL_CODE = "QID02801B";
			this._WebCellsPanel.STATUS_CODE = "VIEW";
			this._WebCellsPanel.IsRender = true;
			this._WebCellsPanel.DbName = DbName;
			this._WebCellsPanel.PageSize = 15;
			// The grid's OnInit runs after its codes, DbName and page size are set. WxfLook_Up is
			// set afterwards.
			this._WebCellsPanel.OnInit (objHttpContext);
            
			this._WebCellsPanel.WxfLook_Up = true;


			// USQL_CODE was set to QID02801B just above; the grid joins the window only if it is
			// still non-empty.
			if (_WebCellsPanel.USQL_CODE != "") {
                oWindow.AddWxfPanel (this._WebCellsPanel);
			}
			
			this.oWindow.DbName = DbName;
			// The window is initialized last, after its panels, lookup, form and grid have all
			// been added.
			this.oWindow.OnInit (objHttpContext);
		}
		
        /// <summary>
        /// Needs OnInit to have run. Publishes grid state, builds buttons, syncs view status and
        /// stage, filters and processes the grid, then writes the window.
        /// </summary>
        public void Render (System.Web.UI.HtmlTextWriter objTextWriter) {
            // The grid's VIEW_STATUS and the view stage are published under UID02801B before the
            // toolbars are built.
            this.objWebPanels.setValue("UID02801B","view_status",this._WebCellsPanel.VIEW_STATUS);
            this.objWebPanels["UID02801B","stage"] = this._ZZVIEW_STAGEU_CODE;

			// The BASIC buttons depend on the entity's DATA_STATUS_CODE; their XWebBTNS are what
			// the window gets as toolbar.
			dbToolbar	objdbToolbar = new dbToolbar ();
			objdbToolbar.BTNS_CODE = "BASIC;";
			objdbToolbar.UID_CODE = UID_CODE;
			objdbToolbar.Trans = this.Trans;
			objdbToolbar.DATA_STATUS_CODE = _UID02801BEntity.DATA_STATUS_CODE;
            objdbToolbar.Process();
            this.objWebBTNS = objdbToolbar.XWebBTNS;

            // The FUNS and PRINT sets are processed, but only the dbToolbar buttons are passed to
            // AddToolBar.
            ZZBTNS objZZBTNS = new ZZBTNS ();
            objZZBTNS.BTNS_CODE = "UID02801B_FUNS;Basic_VFS";
            objZZBTNS.UID_CODE = this.UID_CODE;
            objZZBTNS.BTN_CLASS_CODE = "FUNS";
            objZZBTNS.Trans = Trans;
			objZZBTNS.DATA_STATUS_CODE = _UID02801BEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();
            if (objZZBTNS.BTNS != null) {
            }

            ZZBTNS objZZBTNP = new ZZBTNS ();
            objZZBTNP.BTNS_CODE = "ADVANCE;UID02801B";
            objZZBTNP.UID_CODE = this.UID_CODE;
            objZZBTNP.BTN_CLASS_CODE = "PRINT";
            objZZBTNP.VIEW_STAGEU_CODE = this._ZZVIEW_STAGEU_CODE;
            objZZBTNP.Trans = Trans;
			objZZBTNP.DATA_STATUS_CODE = _UID02801BEntity.DATA_STATUS_CODE;
            objZZBTNP.Process();
            if (objZZBTNP.BTNS != null) {
            }
			this.oWindow.AddToolBar (objWebBTNS);

            objCQTDTLM_USTAGE_CODE.Text = this._ZZVIEW_STAGEU_CODE;
    	
			// Writes the current view status and stage back, so the bag given to the window holds
			// any values set through the properties after OnInit.
			this._STATUS_DATA["ZZVIEW_STATUS_CODE"] = this._ZZVIEW_STATUS_CODE;
			this._STATUS_DATA["ZZVIEW_STAGEU_CODE"] = this._ZZVIEW_STAGEU_CODE;
            this.oWindow.VIEW_STATUS_CODE = this._ZZVIEW_STATUS_CODE;
            this.oWindow.VIEW_STAGEU_CODE = this._ZZVIEW_STAGEU_CODE;
            
			this._WebCellsPanel.Trans = Trans;
 			this._WebCellsPanel.VIEW_STATUS_CODE = this._ZZVIEW_STATUS_CODE;
 			this._WebCellsPanel.VIEW_STAGEU_CODE = this._ZZVIEW_STAGEU_CODE;
			this._WebCellsPanel.ZZEventArgs = this._ZZEventArgs;

			// The current entity's key becomes the grid pointer.
			this._WebCellsPanel.Pointer_Value = _UID02801BEntity.PK_DATA;

			if (this._WebCellsPanel.USQL_CODE != "") {
				// Master-detail filter: only rows whose CQT_NO equals the value panel UID02801A
				// published as XCQT_NO.
				this._WebCellsPanel.AddSimpleWhereClause ("CQTDTLM","CQT_NO",this.objWebPanels["UID02801A","XCQT_NO"]);

				// The search runs only when both a column choice and search text exist. A choice
				// containing ";" is sent as an any-column list. Exactly ZZLOOKUP_ANY_COLUMN sends
				// the seven fixed columns. Any other choice is one column, for example
				// "CQTDTLM.ITEM_NO" with "A1" becomes AddXWhereClause("", "CQTDTLM.ITEM_NO",
				// "A1").
				if (this._WebOption.Text != "" && this._WebLookup.Text != "") {
				
					// Built with a leading separator, giving
					// ";CQTDTLM.CQT_NO;CQTDTLM.CQT_DT;...;CQTDTLM.CQT_DT_RMKS".
					string _lookfds = "";
					
					_lookfds += ";CQTDTLM.CQT_NO";
					_lookfds += ";CQTDTLM.CQT_DT";
					_lookfds += ";CQTDTLM.ITEM_NO";
					_lookfds += ";CQTDTLM.CQT_ITEM_NAME01";
					_lookfds += ";CQTDTLM.UOM_CODE";
					_lookfds += ";CQTDTLM.CQT_ITEM_NAME02";
					_lookfds += ";CQTDTLM.CQT_DT_RMKS";


					// Logs the chosen column text through the error channel whenever a search is
					// applied.
					ZZTrace.Error (ZFILE_NAME,"lookup_xxxxxx" + this._WebOption.Text);
					
					if (this._WebOption.Text.IndexOf (";") >= 0) {
						this._WebCellsPanel.AddXWhereClause ("ZZLOOKUP_ANY_COLUMN",this._WebOption.Text,this._WebLookup.Text);
					} else if (this._WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
						this._WebCellsPanel.AddXWhereClause ("ZZLOOKUP_ANY_COLUMN",_lookfds,this._WebLookup.Text);
					} else {
						this._WebCellsPanel.AddXWhereClause ("",this._WebOption.Text,this._WebLookup.Text);
					}
				}
			}
			
      		// Runs after the pointer and every where clause are set, so the page reflects them.
      		this._WebCellsPanel.Process ();
			
			// The window gets the status bag, Exceptions and an empty template before writing its
			// output.
			this.oWindow.WindowsStatus = this._STATUS_DATA;
			this.oWindow.UID_CODE = UID_CODE;
			this.oWindow.Template = "";
			this.oWindow.Trans = Trans;
			this.oWindow.Exceptions = Exceptions;
			this.oWindow.Render(objTextWriter);
        }
        #region ParamGet
        /// <summary>
        /// Replacing the entity changes what getValue shows, what setValue fills and the grid
        /// pointer used by Render.
        /// </summary>
        public UID02801BE Entity{
			set {
				this._UID02801BEntity = value;
			}
            get {
       			return this._UID02801BEntity;
     		}
     	}

		/// <summary>
		/// Search text that Render applies to the grid when ZZWebOption is also set.
		/// </summary>
		public string ZZLookup {
			set {
				this._WebLookup.Text = value;
			}
			get {
				return this._WebLookup.Text;
			}
		}

		/// <summary>
		/// Column choice that picks one of the three search forms in Render.
		/// </summary>
		public string ZZWebOption {
			set {
				this._WebOption.Text = value;
			}
			get {
				return this._WebOption.Text;
			}
		}

     	/// <summary>
     	/// OnInit overwrites these panels with dbTab's, so set this after OnInit for Render to use
     	/// it.
     	/// </summary>
     	public WebPanels ZZPanels {
			set {
				this.objWebPanels = value;
     		}
     		get {
       			return this.objWebPanels;
     		}
   		}
		
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName().
		/// </summary>
		public string DbName {
			set {
				this._DbName = value;
			}
			
			get {
				return this._DbName;
			}
		}
		
		/// <summary>
		/// OnInit overwrites this with the status bag's ZZLiveBlock.
		/// </summary>
		public string ZZLiveBlock {
			set {
				this._ZZLiveBlock = value;
			}
			
			get {
				return this._ZZLiveBlock;
			}
		}
		
		/// <summary>
		/// OnInit overwrites this from the logon block; the security caption check uses it.
		/// </summary>
		public string ZZLOGON_ID {
			set {
				this._ZZLOGON_ID = value;
			}
			
			get {
				return this._ZZLOGON_ID;
			}
		}

		/// <summary>
		/// Read from the status bag in OnInit; only stored here.
		/// </summary>
		public string ZZEventOpts {
			set {
				this._ZZEventOpts = value;
			}
			
			get {
				return this._ZZEventOpts;
			}
		}
		
        /// <summary>
        /// Setting this after OnInit changes what Render writes to the status bag, window and grid.
        /// </summary>
        public string ZZVIEW_STATUS_CODE {
            set {
                this._ZZVIEW_STATUS_CODE = value;
            }

            get {
                return this._ZZVIEW_STATUS_CODE;
            }
        }
		
        /// <summary>
        /// Also shown in the stage caption and given to the PRINT button set in Render.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE {
            set {
                this._ZZVIEW_STAGEU_CODE = value;
            }

            get {
                return this._ZZVIEW_STAGEU_CODE;
            }
        }
		
		public string ZZEventStatus {
			set {
				this._ZZEventStatus = value;
			}

			get {
				return this._ZZEventStatus;
			}
		}
		
		public string ZZEventStage {
			set {
				this._ZZEventStage = value;
			}

			get {
				return this._ZZEventStage;
			}
		}
		
		/// <summary>
		/// Read from the status bag in OnInit and passed to the grid in Render.
		/// </summary>
		public string ZZEventArgs {
			set {
				this._ZZEventArgs = value;
			}

			get {
				return this._ZZEventArgs;
			}
		}

		/// <summary>
		/// An empty value after the status read is filled from the logon block in OnInit.
		/// </summary>
		public string LOGON_LANG {
			set {
				this._LOGON_LANG = value;
			}
			
			get {
				return this._LOGON_LANG;
			}
		}

		public string ATVT_CODE {
			set {
				this._ATVT_CODE = value;
			}
			
			get {
				return this._ATVT_CODE;
			}
		}

		/// <summary>
		/// Exposes this class's own status field, which starts as "NONE"; Render's buttons read the
		/// entity's DATA_STATUS_CODE instead.
		/// </summary>
		public string DATA_STATUS_CODE {
			set {
				this._DATA_STATUS_CODE = value;
			}
			
			get {
				return this._DATA_STATUS_CODE;
			}
		}
        #endregion ParamGet
	}
}
