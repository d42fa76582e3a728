/*
 * Runs the UID02801B screen through UID02801BUI.ProcessRequest with a built HttpContext, then
 * checks the rendered HTML and the SQLite database. Before each test, the constructor deletes the
 * database file named by ZZGeneral.DbName() and rebuilds it from schema.sql and UID02801B.sql, so
 * each test sees the same two seeded lines of quotation Q2026001. Page sends a query string and
 * returns the output, Event adds an event to it, Line supplies the posted fields of a line, Field
 * reads an input's value back out of the page, and Sql runs a statement directly. Parallel runs
 * are disabled because every test uses the one database file and HttpContext.Current.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
    /// <summary>
    /// UID02801B as the host runs it: a request handed to UID02801BUI, then the page
    /// and the database (made anew from the start's schema and data files) checked.
    /// </summary>
    public class UID02801BTests
    {
        /// <summary>
        /// A postback for live block LB-SAMPLE-0001 on quotation Q2026001. Tests drop IsPostBack to
        /// open the page fresh, swap the quotation number, or let Event swap the live block to test
        /// another user's rights.
        /// </summary>
        private const string SAMPLE = "ZZLiveBlock=LB-SAMPLE-0001&IsPostBack=YES&UID02801A.XCQT_NO=Q2026001";
        /// <summary>
        /// CQT_DT keys of the two seeded lines, in ascending order. A new line gets the next
        /// number, UID02801B0000003.
        /// </summary>
        private const string LINE1 = "UID02801B0000001";
        private const string LINE2 = "UID02801B0000002";

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Deleting the
        /// file first keeps rows, settings and triggers written by one test out of the next.
        /// </summary>
        public UID02801BTests()
        {
            File.Delete(ZZGeneral.DbName());
            // The schema script comes first so the data script's inserts find their tables. Both
            // run as one batch through a single command.
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"))
                + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID02801B.sql")));
        }

        /// <summary>
        /// The query string is the only input, and output is captured in the StringWriter.
        /// HttpContext.Current is set as well as passed, and stays set until the next call replaces
        /// it.
        /// </summary>
        private static string Page(string cQuery)
        {
            StringWriter objWriter = new StringWriter();
            HttpContext objHttpContext = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02801B.aspx", cQuery), new HttpResponse(objWriter));
            HttpContext.Current = objHttpContext;
            new UID02801BUI().ProcessRequest(objHttpContext);
            return objWriter.ToString();
        }

        /// <summary>
        /// The event status is always UPDATE here; the event itself travels in ZZEventArgs. For
        /// example, Event("RETRIEVE|NEXT", "&amp;Txt_CQTDTLM_CQT_DT=" + LINE1) appends
        /// "&amp;ZZEventStatus=UPDATE&amp;ZZEventArgs=RETRIEVE%7cNEXT&amp;Txt_CQTDTLM_CQT_DT=UID02801B0000001".
        /// cFields is appended unencoded, so it must start with "&amp;" and hold URL-safe values.
        /// </summary>
        private static string Event(string cEventArgs, string cFields, string cLiveBlock = "LB-SAMPLE-0001")
        {
            return Page(SAMPLE.Replace("LB-SAMPLE-0001", cLiveBlock) + "&ZZEventStatus=UPDATE&ZZEventArgs=" + HttpUtility.UrlEncode(cEventArgs) + cFields);
        }

        /// <summary>the posted fields of a line as the page holds them</summary>
        private static string Line(string cCQT_DT, string cITEM_NO, string cQTY)
        {
            // Only the key, item and quantity vary. An empty cCQT_DT posts a new line, the
            // quotation is fixed at Q2026001, and price and required date are constants.
            return "&Txt_CQTDTLM_CQT_DT=" + cCQT_DT + "&Txt_CQTDTLM_CQT_NO=Q2026001&Txt_CQTDTLM_ITEM_NO=" + cITEM_NO
                + "&Txt_CQTDTLM_CQT_REQ_QTY=" + cQTY + "&Txt_CQTDTLM_CQT_UNIT_PRICE=2.5&Txt_CQTDTLM_CQT_REQ_DATE=2027-03-01";
        }

        /// <summary>
        /// Matches only the first input whose name attribute is directly followed by a
        /// double-quoted value attribute. cName goes into the pattern unescaped, so its "." matches
        /// any character. HtmlDecode undoes the page's entity encoding, and a missing field fails
        /// the test.
        /// </summary>
        private static string Field(string cHtml, string cName)
        {
            Match objMatch = Regex.Match(cHtml, "name=\"" + cName + "\" value=\"([^\"]*)\"");
            Assert.True(objMatch.Success, cName + " not on the page");
            return HttpUtility.HtmlDecode(objMatch.Groups[1].Value);
        }

        /// <summary>
        /// Opens a fresh connection for each call and disposes it. ExecuteScalar gives the first
        /// column of the first row, and Convert.ToString turns no result or NULL into "", so
        /// writing statements return "".
        /// </summary>
        private static string Sql(string cSql)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + ZZGeneral.DbName()))
            {
                objConnection.Open();
                return Convert.ToString(new SqliteCommand(cSql, objConnection).ExecuteScalar());
            }
        }

        [Fact]
        public void OpenShowsCaptionsToolbarAndTheQuotationsLines()
        {
            // Without IsPostBack, the request is a first open rather than an event.
            string cHtml = Page(SAMPLE.Replace("&IsPostBack=YES", ""));

            Assert.Contains("<th>Quotation No. *</th>", cHtml);
            Assert.Contains("<th>Required Date *</th>", cHtml);
            Assert.Contains(">Save</button>", cHtml);
            Assert.Contains("<td>" + LINE1 + "</td>", cHtml);
            Assert.Contains("<td>" + LINE2 + "</td>", cHtml);
            Assert.Equal("Q2026001", Field(cHtml, "UID02801A.XCQT_NO"));
        }

        [Fact]
        public void FirstNextPreviousLastCancelWalkTheLines()
        {
            // FIRST and LAST need no position. NEXT, PREV and CANCEL take the current line from
            // the posted CQT_DT, and CANCEL with LINE2 posted is expected to come back on LINE1.
            Assert.Equal(LINE1, Field(Event("RETRIEVE|FIRST", ""), "Txt_CQTDTLM_CQT_DT"));
            string cHtml = Event("RETRIEVE|NEXT", "&Txt_CQTDTLM_CQT_DT=" + LINE1);
            Assert.Equal(LINE2, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
            Assert.Equal("Hydraulic oil ISO VG 46", Field(cHtml, "Txt_CQTDTLM_CQT_ITEM_NAME01"));
            Assert.Equal("UPDATE", Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(LINE1, Field(Event("RETRIEVE|PREV", "&Txt_CQTDTLM_CQT_DT=" + LINE2), "Txt_CQTDTLM_CQT_DT"));
            Assert.Equal(LINE2, Field(Event("RETRIEVE|LAST", ""), "Txt_CQTDTLM_CQT_DT"));
            Assert.Equal(LINE1, Field(Event("RETRIEVE|CANCEL", "&Txt_CQTDTLM_CQT_DT=" + LINE2), "Txt_CQTDTLM_CQT_DT"));
        }

        [Fact]
        public void LookupByOneColumnAndByAnyColumn()
        {
            // A lookup on column ITEM_NO loads the matching line and also filters the grid. The
            // any-column lookup echoes its text in the UID02801B.lookup field.
            string cHtml = Event("RETRIEVE|LOOKUP", "&Txt_Quick_Field=CQTDTLM.ITEM_NO&Txt_Quick_Data=P-2001");
            Assert.Equal(LINE2, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
            Assert.DoesNotContain("<td>" + LINE1 + "</td>", cHtml);

            cHtml = Event("RETRIEVE|LOOKUP", "&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Data=partial");
            Assert.Equal(LINE1, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
            Assert.DoesNotContain("<td>" + LINE2 + "</td>", cHtml);
            Assert.Equal("partial", Field(cHtml, "UID02801B.lookup"));
        }

        [Fact]
        public void PickLoadsTheLineOfTheGridRow()
        {
            // Takes the ZZEventOpts value of the Pick button in the grid row showing Q2026001 then
            // LINE2. With no match, Value is "" and the asserts below fail.
            string cPK_DATA = Regex.Match(Page(SAMPLE), "ZZEventOpts=([^\"]*)\">Pick</button></td><td>Q2026001</td><td>" + LINE2).Groups[1].Value;
            string cHtml = Page(SAMPLE + "&ZZEventStatus=UPDATE&ZZEventArgs=RETRIEVE%7CPICKUP&ZZEventOpts=" + cPK_DATA);

            Assert.Equal(LINE2, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
            // The page writes the button's URL HTML-encoded, with "&amp;" between parameters and
            // "|" as lowercase %7c.
            Assert.Contains("<tr class=\"pointer\"><td><button formaction=\"/UID02801B.aspx?ZZEventArgs=RETRIEVE%7cPICKUP&amp;ZZEventStatus=UPDATE&amp;ZZEventOpts=" + cPK_DATA, cHtml);
        }

        [Fact]
        public void ActiveTabRestoresTheLookup()
        {
            // ACTIVETAB takes the saved lookup text and column, refills the quick-search fields
            // and filters the grid again.
            string cHtml = Event("RETRIEVE|ACTIVETAB", "&UID02801B.lookup=site&UID02801B.column=ZZLOOKUP_ANY_COLUMN");

            Assert.Equal("site", Field(cHtml, "Txt_Quick_Data"));
            Assert.Contains("<td>" + LINE2 + "</td>", cHtml);
            Assert.DoesNotContain("<td>" + LINE1 + "</td>", cHtml);

            // A round trip: an empty-column lookup, then its saved fields fed back through
            // ACTIVETAB, then the restored quick fields fed back into LOOKUP, which must still
            // land on LINE2.
            cHtml = Event("RETRIEVE|LOOKUP", "&Txt_Quick_Field=&Txt_Quick_Data=" + LINE2);
            cHtml = Event("RETRIEVE|ACTIVETAB", "&UID02801B.lookup=" + Field(cHtml, "UID02801B.lookup") + "&UID02801B.column=" + Field(cHtml, "UID02801B.column"));
            cHtml = Event("RETRIEVE|LOOKUP", "&Txt_Quick_Field=" + Field(cHtml, "Txt_Quick_Field") + "&Txt_Quick_Data=" + Field(cHtml, "Txt_Quick_Data"));
            Assert.Equal(LINE2, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
        }

        [Fact]
        public void DefaultFillsTheItemsNamesUnitAndTheScreensDefaults()
        {
            // DEFAULT under ADDNEW status with only an item posted; the item's names and unit and
            // a quantity of 1 come back.
            string cHtml = Page(SAMPLE + "&ZZEventStatus=ADDNEW&ZZEventArgs=DEFAULT&Txt_CQTDTLM_ITEM_NO=P-3001");

            Assert.Equal("Ball bearing 6204", Field(cHtml, "Txt_CQTDTLM_CQT_ITEM_NAME01"));
            Assert.Equal("2RS sealed", Field(cHtml, "Txt_CQTDTLM_CQT_ITEM_NAME02"));
            Assert.Equal("PCS", Field(cHtml, "Txt_CQTDTLM_UOM_CODE"));
            Assert.Equal("1", Field(cHtml, "Txt_CQTDTLM_CQT_REQ_QTY"));
            Assert.Equal("ADDNEW", Field(cHtml, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void AddStoresNumberedLinesOfANewQuotation()
        {
            // A line for a new quotation Q2026009 with no key, so one is assigned. The second add
            // for P-1002 goes to the same quotation.
            string cFields = Line("", "P-3001", "2").Replace("Q2026001", "Q2026009") + "&Txt_CQTDTLM_UOM_CODE=PCS";
            string cHtml = Event("ADDNEW", cFields);
            string cCQT_DT = Field(cHtml, "Txt_CQTDTLM_CQT_DT");
            Event("ADDNEW", cFields.Replace("P-3001", "P-1002"));

            Assert.Equal("UID02801B0000003", cCQT_DT);
            // Names come from the item, and the add user and security columns come from the logon
            // of the sample live block. SERIAL_NO counts from 1 within the quotation, so the
            // second line gets 2.
            Assert.Equal("1|Ball bearing 6204|2RS sealed|PCS|SALES01|HQ|SALES|50",
                Sql("SELECT SERIAL_NO || '|' || CQT_ITEM_NAME01 || '|' || CQT_ITEM_NAME02 || '|' || UOM_CODE || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_CODE2 || '|' || ZSECURITY_RIGHT FROM CQTDTLM WHERE CQT_DT = '" + cCQT_DT + "'"));
            Assert.Equal("2", Sql("SELECT SERIAL_NO FROM CQTDTLM WHERE CQT_NO = 'Q2026009' AND ITEM_NO = 'P-1002'"));
        }

        [Fact]
        public void SaveUpdatesTheLine()
        {
            // A saved change records SALES01 as the changing user and shows that user on the page.
            string cHtml = Event("UPDATE", Line(LINE2, "P-2001", "6"));

            Assert.Equal("6", Sql("SELECT CQT_REQ_QTY FROM CQTDTLM WHERE CQT_DT = '" + LINE2 + "'"));
            Assert.Equal("SALES01", Sql("SELECT ZCHG_USER FROM CQTDTLM WHERE CQT_DT = '" + LINE2 + "'"));
            Assert.Contains("<span id=\"Txt_CQTDTLM_UZCHG_USER\">SALES01</span>", cHtml);

            // The trigger aborts every update of CQTDTLM. The quantity stays 6 and the database's
            // message reaches the page.
            Sql("CREATE TRIGGER CQTDTLM_CLOSED BEFORE UPDATE ON CQTDTLM BEGIN SELECT RAISE(ABORT, 'quotation is closed'); END");
            cHtml = Event("UPDATE", Line(LINE2, "P-2001", "7"));
            Assert.Equal("6", Sql("SELECT CQT_REQ_QTY FROM CQTDTLM WHERE CQT_DT = '" + LINE2 + "'"));
            Assert.Contains("quotation is closed", cHtml);
        }

        [Fact]
        public void DeleteRemovesTheLineAndShowsTheNext()
        {
            // After the delete, the page moves on to the following line.
            string cHtml = Event("DELETE", Line(LINE1, "P-1001", "100"));

            Assert.Equal("0", Sql("SELECT COUNT(*) FROM CQTDTLM WHERE CQT_DT = '" + LINE1 + "'"));
            Assert.Equal(LINE2, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
        }

        [Fact]
        public void UserDefinedEventKeepsTheLineAndTakesItsStatus()
        {
            // A user-defined event keeps the posted line and the posted status VIEW without
            // rendering an exceptions block.
            string cHtml = Page(SAMPLE + "&ZZEventStatus=VIEW&ZZEventArgs=USERDEF%7CPRINT%7CQUOTE" + Line(LINE1, "P-1001", "100"));

            Assert.Equal("VIEW", Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(LINE1, Field(cHtml, "Txt_CQTDTLM_CQT_DT"));
            Assert.DoesNotContain("class=\"exceptions\"", cHtml);
        }

        [Fact]
        public void SearchReturnsTheMatchingLinesWithTheirKeys()
        {
            // Calls the model directly on the same database file. Trans and the logon must be set
            // before Initialize, and Initialize before Search; T1 and V1 carry the column and
            // value.
            UID02801BM objUID02801BM = new UID02801BM();
            objUID02801BM.Trans = new StreamContext(ZZGeneral.DbName());
            objUID02801BM.ZZLOGON_ID = "SALES01";
            objUID02801BM.Initialize();
            XEventArgs objXEventArgs = new XEventArgs();
            objXEventArgs.Data["T1"] = "CQTDTLM.ITEM_NO";
            objXEventArgs.Data["V1"] = "P-2001";

            Wxf objWxf = objUID02801BM.Search(objXEventArgs, new UID02801BE()).Wxf;

            Assert.Single(objWxf.Rows);
            // PK_DATA is Base64-encoded, so DecodeBase64 must be set before Split to read CQT_DT.
            Spliter objSpliter = new Spliter(objWxf.Rows[0]["PK_DATA"]);
            objSpliter.DecodeBase64 = true;
            objSpliter.Split();
            Assert.Equal(LINE2, objSpliter["CQT_DT"]);
        }

        [Fact]
        public void VerifyNamesMissingFieldsAndAnUnknownItem()
        {
            // Missing fields are listed in order, each with DataMiss.
            Assert.Contains("<li>ITEM_NO DataMiss </li><li>CQT_REQ_QTY DataMiss </li><li>CQT_UNIT_PRICE DataMiss </li><li>CQT_REQ_DATE DataMiss </li>",
                Event("ADDNEW", "&Txt_CQTDTLM_CQT_NO=Q2026001"));
            Assert.Contains("<li>ITEM_NO DataNotFd P-9999</li>", Event("ADDNEW", Line("", "P-9999", "1")));
            // A count of 2 shows that neither refused add wrote a row.
            Assert.Equal("2", Sql("SELECT COUNT(*) FROM CQTDTLM"));
        }

        [Fact]
        public void WalkingPastTheEndsOrAnEmptyQuotationSaysSo()
        {
            // Stepping past either end gives DataEOF or DataBOF, and FIRST on a quotation with no
            // lines gives DataBlank.
            Assert.Contains("<li>CQT_DT DataEOF DataEOF</li>", Event("RETRIEVE|NEXT", "&Txt_CQTDTLM_CQT_DT=" + LINE2));
            Assert.Contains("<li>CQT_DT DataBOF DataBOF</li>", Event("RETRIEVE|PREV", "&Txt_CQTDTLM_CQT_DT=" + LINE1));
            Assert.Contains("<li>CQT_DT DataBlank DataBlank</li>", Page(SAMPLE.Replace("Q2026001", "Q2026404") + "&ZZEventArgs=RETRIEVE%7CFIRST"));
        }

        [Fact]
        public void RightsRefuseAndWriteNothing()
        {
            // LB-VIEW maps to user VIEWER with only ACCESS on UID02801B. LB-UNKNOWN has no row, so
            // even access is refused.
            Sql("INSERT INTO TLLIVEBLOCK VALUES ('LB-VIEW', 'VIEWER', 'EN'); INSERT INTO TLDOCSAUTH VALUES ('VIEWER', 'UID02801B', 'ACCESS');");

            Assert.Contains("<li>UID02801B NotAccessRight </li>", Event("RETRIEVE|FIRST", "", "LB-UNKNOWN"));
            Assert.Contains("<li>UID02801B NotAddnewRight </li>", Event("ADDNEW", Line("", "P-1001", "1"), "LB-UNKNOWN"));
            Assert.Contains("<li>UID02801B NotUpdateRight </li>", Event("UPDATE", Line(LINE1, "P-1001", "7"), "LB-VIEW"));
            Assert.Contains("<li>UID02801B NotDeleteRight </li>", Event("DELETE", Line(LINE1, "P-1001", "7"), "LB-VIEW"));
            // Still the seeded 2 lines totalling 104, so no refused event wrote.
            Assert.Equal("2|104", Sql("SELECT COUNT(*) || '|' || SUM(CQT_REQ_QTY) FROM CQTDTLM"));

            // The Security Code 1 row is left out for the access-only user and shown for the
            // sample user.
            Assert.DoesNotContain("Security Code 1", Event("RETRIEVE|FIRST", "", "LB-VIEW"));
            Assert.Contains("<th>Security Code 1</th><td colspan=\"1\"><span id=\"Txt_CQTDTLM_USECURITY_CODE1\">HQ</span>", Event("RETRIEVE|FIRST", ""));
        }

        [Fact]
        public void ALineAboveTheUsersSecurityRightIsNotFound()
        {
            // Raising one line's ZSECURITY_RIGHT above the user's makes that line invisible: NEXT
            // reaches the end, update and delete get DataNotFd, and the table is unchanged.
            Sql("UPDATE CQTDTLM SET ZSECURITY_RIGHT = 90 WHERE CQT_DT = '" + LINE2 + "'");

            string cHtml = Event("RETRIEVE|NEXT", "&Txt_CQTDTLM_CQT_DT=" + LINE1);
            Assert.Contains("<li>CQT_DT DataEOF DataEOF</li>", cHtml);
            Assert.DoesNotContain("<td>" + LINE2 + "</td>", cHtml);
            Assert.Contains("<li>CQT_DT DataNotFd </li>", Event("UPDATE", Line(LINE2, "P-2001", "9")));
            Assert.Contains("<li>CQT_DT DataNotFd </li>", Event("DELETE", Line(LINE2, "P-2001", "9")));
            Assert.Equal("2|104", Sql("SELECT COUNT(*) || '|' || SUM(CQT_REQ_QTY) FROM CQTDTLM"));
        }

        [Fact]
        public void OrderByAscNoReversesTheOrder()
        {
            // With ZZOrderByAsc set to NO, FIRST starts at the highest key and NEXT walks
            // downward.
            Sql("INSERT INTO SD_SETTING VALUES ('ZZOrderByAsc', 'NO')");

            Assert.Equal(LINE2, Field(Event("RETRIEVE|FIRST", ""), "Txt_CQTDTLM_CQT_DT"));
            Assert.Equal(LINE1, Field(Event("RETRIEVE|NEXT", "&Txt_CQTDTLM_CQT_DT=" + LINE2), "Txt_CQTDTLM_CQT_DT"));
        }
    }
}
