/*
 * Serves one web screen over quotation records. OnInit loads the request into the view object,
 * then copies its database name, event arguments, status and logon id onto this action and the
 * model. Process opens a writable StreamContext, shares it with the model, initializes the model
 * and runs base.Process. Each handler below calls one model method and commits only when no
 * exceptions come back. On success it copies the returned entity and the event status and stage
 * into the view, and it always hands the exceptions to the view. Render writes the view's values
 * back out as HTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02801BUI : BaseAction
    {
        /// <summary>
        /// Tag passed to every ZZTrace call in this class, so all of its debug and error lines can
        /// be filtered together.
        /// </summary>
        private const string ZFILE_NAME = "UID02801BC";
        private const string IXLELIN_EDITION = "MIN";

        /*** DELCARE **************************************************************/
        //Event Objects////////////////
        private XEventArgs _XEventArgs = new XEventArgs();
        //UI Objects///////////////////
        private UID02801BM _UID02801BM = new UID02801BM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        /// <summary>
        /// Only the ACTIVETAB branch of OnRetrieve uses this panel, to receive the saved view
        /// status.
        /// </summary>
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// View object shared by all handlers. It holds the request values, the current entity, the
        /// panel context store and the exception list shown to the user.
        /// </summary>
        private UID02801BV _UID02801BV = new UID02801BV();

        public UID02801BUI()
        {
        }

        /// <summary>
        /// Builds _XEventArgs according to the mode in cDefined_Code and fills the search entity.
        /// It then calls the model's Retrieves and adopts the result only when it comes back
        /// "Verified". Any mode other than LOOKUP, PICKUP or ACTIVETAB, such as the "NEXT" sent by
        /// OnDelete, skips the setup and searches by CQT_NO alone.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            UID02801BE objToEntity = _UID02801BV.Entity;

            if (cDefined_Code == "LOOKUP")
            { // Get for Lookup
                // The chosen combo option decides which column the lookup text is matched against.
                // Each path also stores the text and column in the UID02801B panel context so
                // ACTIVETAB can restore them later.
                if (_UID02801BV.ZZWebOption != "")
                { //Get from Combo Select Option
                    if (_UID02801BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    { //Lookup on Spec Column Combo
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02801BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02801BV.ZZWebOption;

                        _UID02801BV.ZZPanels["UID02801B", "lookup"] = _UID02801BV.ZZLookup;
                        _UID02801BV.ZZPanels["UID02801B", "column"] = _UID02801BV.ZZWebOption;
                    }
                    else
                    { //Lookup on ALL Columns Combo
                        // For "any column", the column name becomes a list of seven qualified
                        // columns, each led by a semicolon:
                        // ";CQTDTLM.CQT_NO;CQTDTLM.CQT_DT;...;CQTDTLM.CQT_DT_RMKS".
                        String zzLookup = "";
                        zzLookup += ";CQTDTLM.CQT_NO";
                        zzLookup += ";CQTDTLM.CQT_DT";
                        zzLookup += ";CQTDTLM.ITEM_NO";
                        zzLookup += ";CQTDTLM.CQT_ITEM_NAME01";
                        zzLookup += ";CQTDTLM.UOM_CODE";
                        zzLookup += ";CQTDTLM.CQT_ITEM_NAME02";
                        zzLookup += ";CQTDTLM.CQT_DT_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02801BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = zzLookup;

                        _UID02801BV.ZZPanels["UID02801B", "lookup"] = _UID02801BV.ZZLookup;
                        // The marker is stored rather than the column list, so a restored combo
                        // shows the "any column" choice again.
                        _UID02801BV.ZZPanels["UID02801B", "column"] = "ZZLOOKUP_ANY_COLUMN";

                    }
                }
                else
                { //Lookup on Primary Key Combo
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02801BV.ZZLookup;
                    // An empty option falls back to matching on CQT_DT.
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "CQT_DT"; // by Primary Key

                    _UID02801BV.ZZPanels["UID02801B", "lookup"] = _UID02801BV.ZZLookup;
                    _UID02801BV.ZZPanels["UID02801B", "column"] = _UID02801BV.ZZWebOption;

                }
            }
            else if (cDefined_Code == "PICKUP")
            { // Pickup
                // ZZEventOpts is split into name=value pairs separated by '|', with Base64
                // decoding switched on. Only the CQT_DT pair is read into the entity.
                Ixlelin.Framework.Util.Spliter _ZZEventOpts = new Spliter(_UID02801BV.ZZEventOpts);
                _ZZEventOpts.Separator = '|';
                _ZZEventOpts.Separatorb = '=';
                _ZZEventOpts.DecodeBase64 = true;
                _ZZEventOpts.Split();
                objToEntity.CQT_DT = _ZZEventOpts["CQT_DT"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            { //Request by Panel
                // Restores the lookup text, column and stage saved by an earlier LOOKUP when this
                // panel's tab is activated.
                _UID02801BV.ZZLookup = _UID02801BV.ZZPanels["UID02801B", "lookup"];
                _UID02801BV.ZZWebOption = _UID02801BV.ZZPanels["UID02801B", "column"];
                _UID02801BV.ZZEventStage = _UID02801BV.ZZPanels["UID02801B", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02801BV.ZZPanels.getVContexts("UID02801B", "view_status");

                objToEntity.CQT_NO = _UID02801BV.ZZPanels["UID02801A", "XCQT_NO"];
            }

            // Runs for every mode, so the CQT_NO selected on the UID02801A panel always keys the
            // search.
            objToEntity.CQT_NO = _UID02801BV.ZZPanels["UID02801A", "XCQT_NO"];
            // Invoke UI Method
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // Trace lines around this call log the returned status, each exception and the
            // exception count.
            UID02801BE ret = _UID02801BM.Retrieves(_XEventArgs, objToEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ret.DATA_STATUS_CODE);
            foreach (LogisticException _ex in ret.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _ex.Name + " - " + _ex.Logistic + " - " + _ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ret.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, ret.CQT_DT);

            // Only a "Verified" result replaces the view's entity and status. Otherwise the view
            // keeps its previous entity, while the exceptions are still passed on below.
            if (cDefined_Code == "LOOKUP")
            { // Get for Lookup
                if (ret.DATA_STATUS_CODE == "Verified")
                {
                    _UID02801BV.Entity = ret;
                    _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                    _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
                }
            }
            else
            {
                if (ret.DATA_STATUS_CODE == "Verified")
                {
                    _UID02801BV.Entity = ret;
                    _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                    _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
                }
            }
            // Assigned whatever the outcome, so the page shows any errors from the retrieve.
            _UID02801BV.Exceptions = ret.Exceptions;
        }

        /// <summary>
        /// Asks the model to fill default values into the current entity. It commits and adopts the
        /// result only when no exceptions are returned.
        /// </summary>
        public override void OnDefault()
        {

            UID02801BE ret = _UID02801BM.Default(_UID02801BV.Entity);
            if (ret.Exceptions.Count == 0)
            {
                // Commits on the shared Trans created in Process, so this handler must run while
                // Process holds that context open.
                Trans.Commit();
                _UID02801BV.Entity = ret;
                _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
            }
            _UID02801BV.Exceptions = ret.Exceptions;

        }

        /// <summary>
        /// Saves changes to the current entity and logs the result. It commits and refreshes the
        /// view only when the model reports no exceptions.
        /// </summary>
        public override void OnUpdate()
        {

            UID02801BE ret = _UID02801BM.Update(_UID02801BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ret.DATA_STATUS_CODE);
            foreach (LogisticException _ex in ret.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _ex.Name + " - " + _ex.Logistic + " - " + _ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ret.Exceptions.Count);
            if (ret.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02801BV.Entity = ret;
                _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
            }
            _UID02801BV.Exceptions = ret.Exceptions;

        }

        /// <summary>
        /// Inserts the current entity, using the same log, commit-on-no-exceptions and view-refresh
        /// steps as OnUpdate.
        /// </summary>
        public override void OnAddNew()
        {

            UID02801BE ret = _UID02801BM.AddNew(_UID02801BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + ret.DATA_STATUS_CODE);
            foreach (LogisticException _ex in ret.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + _ex.Name + " - " + _ex.Logistic + " - " + _ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + ret.Exceptions.Count);
            if (ret.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02801BV.Entity = ret;
                _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
            }
            _UID02801BV.Exceptions = ret.Exceptions;
        }

        /// <summary>
        /// Deletes the current entity, commits, then reloads the view through OnRetrieve.
        /// </summary>
        public override void OnDelete()
        {

            UID02801BE ret = _UID02801BM.Delete(_UID02801BV.Entity);
            if (ret.Exceptions.Count == 0)
            {
                Trans.Commit();
                // "NEXT" matches none of OnRetrieve's modes, so the reload searches only by the
                // CQT_NO from the UID02801A panel.
                OnRetrieve("NEXT");
                _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;
            }
            _UID02801BV.Exceptions = ret.Exceptions;
        }

        /// <summary>
        /// Passes a custom action to the model, tagging the event args with the action, the defined
        /// code, the current view status and sender "UID02801B". Unlike the other handlers it never
        /// commits.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02801BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02801B";

            UID02801BE ret = _UID02801BM.UserDefine(_XEventArgs, _UID02801BV.Entity);
            if (ret.Exceptions.Count == 0)
            {
                _UID02801BV.Entity = ret;
                _UID02801BV.ZZVIEW_STATUS_CODE = _UID02801BV.ZZEventStatus;
                _UID02801BV.ZZVIEW_STAGEU_CODE = _UID02801BV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02801BV.Exceptions = ret.Exceptions;
        }

        public override void Process()
        {
            try
            {
                // DbName comes from OnInit, so OnInit must run before Process. The model gets this
                // same context, so its work and the handlers' commit share one transaction.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID02801BM.Trans = Trans;
                _UID02801BM.ZZLiveBlock = _UID02801BV.ZZLiveBlock;

                _UID02801BM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException _ex)
            {
                // A LogisticException is shown as is. Any other exception is wrapped below with
                // the screen id, its type name and message so the view can list it the same way.
                _UID02801BV.Exceptions.Add(_ex);
                ZZTrace.Error(ZFILE_NAME, _ex);

                try
                {
                    // A failed rollback is only logged, so the original error stays the one
                    // reported to the view.
                    Trans.RollBack();
                }
                catch (Exception ex)
                {
                    ZZTrace.Error(ZFILE_NAME, ex);
                }
            }
            catch (Exception ex)
            {
                _UID02801BV.Exceptions.Add(new LogisticException("UID02801B", ex.GetType().Name, ex.Message));
                ZZTrace.Error(ZFILE_NAME, ex);

                try
                {
                    Trans.RollBack();
                }
                catch (Exception _ex)
                {
                    ZZTrace.Error(ZFILE_NAME, _ex);
                }
            }
            finally
            {
                // Runs on success and on failure alike, so the context is closed even after a
                // commit or rollback.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        /// <summary>
        /// Initial and Load from Context.request
        /// </summary>
        /// <param name="objHttpContext"></param>
        public override void OnInit(HttpContext objHttpContext)
        {
            // The view parses the request first, since every value copied below is read from it.
            _UID02801BV.OnInit(objHttpContext);
            DbName = _UID02801BV.DbName;
            ZZEventArgs = _UID02801BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02801BV.ZZVIEW_STATUS_CODE;
            //Pass User Info
            _UID02801BM.ZZLOGON_ID = _UID02801BV.ZZLOGON_ID;

            // Pushes the loaded request values into the view's state before any handler runs.
            _UID02801BV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // Collects the view's current values before they are written out as HTML.
            _UID02801BV.getValue();
            _UID02801BV.Render(objTextWriter);
        }
    }
}
