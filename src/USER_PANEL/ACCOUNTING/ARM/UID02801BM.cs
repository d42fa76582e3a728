/*
 * Validates, fills in defaults for, looks up, steps through, inserts, updates and deletes CQTDTLM
 * records keyed by CQT_DT, and fills a grid from the stored query QID02801B. Initialize must run
 * first, because it hands the inherited transaction, live block and logon id to the helper objects
 * that every later method uses. Each public method reports problems by adding LogisticException
 * entries to the entity's Exceptions list and returning that same entity, so callers test
 * Exceptions.Count rather than catching. The query fields and the shared
 * _DataPermission.TABLE_NAME are rewritten by each method. A PARTBLM lookup by ITEM_NO recurs in
 * Verify, Default, Retrieves, AddNew and Update to confirm the item and copy master values back.
 */
using System;
using System.Collections.Generic;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Trans, ZZLiveBlock and ZZLOGON_ID are not declared here and are inherited; every method
    /// depends on them being set before Initialize copies them into the helpers.
    /// </summary>
    public class UID02801BM : Ixlelin.Framework.Business.BLogic
    {
        /// <summary>
        /// Passed as the tag to every ZZTrace.Debug call so log lines from this class can be picked
        /// out.
        /// </summary>
        private const string ZFILE_NAME = "UID02801BM";
        private const string IXLELIN_EDITION = "MIN"; 

        /// <summary>
        /// Shared query object that Verify, Default, AddNew, Update and Delete each rebuild before
        /// use, so its value between calls carries no meaning; Retrieves declares a local of the
        /// same name that hides this field for the whole method.
        /// </summary>
        private Dot.StreamObject.CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Holds the result list of the most recent PARTBLM lookup; only element [0] is ever read,
        /// and the lookups set Top to 1.
        /// </summary>
        private List<Dot.StreamObject.EntityObject> objEntityContainer;

        /// <summary>
        /// The WHERE condition of whatever query object was built last; it is taken from
        /// NewCondition, so it must be fetched again every time objRetrieveEntity is replaced, or
        /// filters would land on the old query.
        /// </summary>
        private Dot.StreamObject.Condition objCondition;

        /// <summary>
        /// DEFAULT 처리루틴입니다.
        /// </summary>
        private Ixlelin.Framework.ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();

        /// <summary>
        /// ACCESS 권한 처리 루틴입니다.
        /// </summary>
        private Ixlelin.Framework.ZZDataPermission _DataPermission = new Ixlelin.Framework.ZZDataPermission();

        /// <summary>
        /// DOCUMENT 권한 처리 루틴입니다.
        /// </summary>
        private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();

        /// <summary>
        /// SD_SETTING 시스템 처리 루틴입니다.
        /// </summary>
        private Ixlelin.Framework.ZZSetting _Setting = new Ixlelin.Framework.ZZSetting();

        /// <summary>
        /// Convert 처리 루틴입니다.
        /// </summary>
        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();


        #region 생성자 : UID02801BM()
        /// <summary>
        /// Sets UID_CODE on objDefault before Initialize wires up its transaction; the value is the
        /// same code used in all the document permission checks, not the class name.
        /// </summary>
        public UID02801BM()
        {
            objDefault.UID_CODE = "UID02801B";
        }
        #endregion 


        /// <summary>
        /// Business Logic이 시작시점
        /// </summary>
        public void Initialize()
        {
            // Must be called before any other method: each helper keeps its own reference to the
            // live block, transaction and logon id, and a helper left unset here would run without
            // them.
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            // The table name must be set before DataAccessRight runs; AddNew repeats this same
            // pair before it reads ACCESS_AUTH, because later lookups switch TABLE_NAME to
            // PARTBLM.
            _DataPermission.TABLE_NAME = "CQTDTLM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;

            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }

        #region Verify(UID02801BE _Entity)
        /// <summary>
        /// Trims CQT_DT, checks five required fields, then confirms ITEM_NO against PARTBLM. All
        /// errors are gathered rather than stopping at the first, so missing CQT_NO and ITEM_NO
        /// give two DataMiss entries. CQT_DT itself is not among the required fields here; Update
        /// and Delete check it on their own. CQT_DT must not be null on entry, since Trim is called
        /// on it directly.
        /// </summary>
        public UID02801BE Verify(UID02801BE _Entity)
        {
            //----------------------------------------------------------
            // 입력처리 부분 문자앞 공백을 제거한다.
            //----------------------------------------------------------
            _Entity.CQT_DT = _Entity.CQT_DT.Trim();

            //----------------------------------------------------------
            // 필수입력부분을 점검한다.
            //----------------------------------------------------------
            if (Util.IsNullOrEmpty(_Entity.CQT_NO))
            {
                // For DataMiss the third argument is empty; the DataNotFd errors below carry the
                // rejected value there instead.
                _Entity.Exceptions.Add(new LogisticException("CQT_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.CQT_REQ_QTY))
            {
                _Entity.Exceptions.Add(new LogisticException("CQT_REQ_QTY", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.CQT_UNIT_PRICE))
            {
                _Entity.Exceptions.Add(new LogisticException("CQT_UNIT_PRICE", "DataMiss", ""));
            }

            if (Util.IsNullOrEmpty(_Entity.CQT_REQ_DATE))
            {
                _Entity.Exceptions.Add(new LogisticException("CQT_REQ_DATE", "DataMiss", ""));
            }

            //----------------------------------------------------------
            // 데이터 존재여부를 점검한다.
            //----------------------------------------------------------    
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                // Runs only when ITEM_NO is non-empty, so a missing item produces just the
                // DataMiss above and no DataNotFd as well.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                
                _DataPermission.TABLE_NAME = "PARTBLM";
                // TABLE_NAME is switched to PARTBLM before AccessCondition so the permission rules
                // applied are those for PARTBLM; the helper keeps that table name after this
                // method returns.
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // Zero rows means no PARTBLM record matched the item under the current permission
                // condition, and the entered value is kept in the error.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    // A row can come back without being Verified, and that counts as not found
                    // too; on success ITEM_NO is replaced with the value stored in PARTBLM.
                    PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    //----------------------------------------------------------
                    // 데이터 유효여부를 점검한다.
                    //----------------------------------------------------------
                    if (PARTBLMEntity.Verified)
                    {
                        //----------------------------------------------------------
                        // 필수로 입력되어야 하는 부분을 점검한다.
                        //----------------------------------------------------------
                        _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }

            //----------------------------------------------------------
            // 데이터 존재여부를 점검한다.
            //----------------------------------------------------------    
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                // Repeats the PARTBLM lookup using the ITEM_NO as left by the block above.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    //----------------------------------------------------------
                    // 데이터 유효여부를 점검한다.
                    //----------------------------------------------------------
                    if (PARTBLMEntity.Verified)
                    {
                        //----------------------------------------------------------
                        // 필수로 입력되어야 하는 부분을 점검한다.
                        //----------------------------------------------------------
                        _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }

            // Returns the same instance it was given, now trimmed and possibly carrying errors.
            return _Entity;
        }


        /// <summary>
        /// 데이터 무결성(Business Rules Checks)을 점검한다.
        /// </summary>
        /// <example>
        /// <code>
        /// public List<UID02801BE> Verify(List<UID02801BE> _Entitys)
        /// {
        /// }
        /// </code>
        /// </example>
        public List<UID02801BE> Verify(List<UID02801BE> _Entitys)
        {
            // Builds a new list in input order; each element is the object single Verify returned,
            // which is the input object itself, and an empty input gives an empty list.
            List<UID02801BE> objList = new List<UID02801BE>();
            foreach (UID02801BE _Entity in _Entitys)
            {
                objList.Add(this.Verify(_Entity));
            }

            return objList;
        }
        #endregion

        #region Default(UID02801BE _Entity)
        /// <summary>
        /// 데이터 디폴트처리 로직
        /// </summary>
        public UID02801BE Default(UID02801BE _Entity)
        {
            //--------------------------------------------------------------
            // TLFLAGM에 의한 DEFAULT 값정리
            //--------------------------------------------------------------
            _Entity.CQT_DT = objDefault.getDefault("CQT_DT", _Entity.CQT_DT);
            // Each field is passed with its current value to objDefault.getDefault and replaced by
            // what comes back; the names and UOM_CODE set here can be overwritten by the PARTBLM
            // lookup below.
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
            _Entity.CQT_ITEM_NAME01 = objDefault.getDefault("CQT_ITEM_NAME01", _Entity.CQT_ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.CQT_ITEM_NAME02 = objDefault.getDefault("CQT_ITEM_NAME02", _Entity.CQT_ITEM_NAME02);
            _Entity.CQT_REQ_QTY = objDefault.getDefault("CQT_REQ_QTY", _Entity.CQT_REQ_QTY);
            _Entity.CQT_UNIT_PRICE = objDefault.getDefault("CQT_UNIT_PRICE", _Entity.CQT_UNIT_PRICE);
            _Entity.CQT_REQ_DATE = objDefault.getDefault("CQT_REQ_DATE", _Entity.CQT_REQ_DATE);
            _Entity.CQT_DT_RMKS = objDefault.getDefault("CQT_DT_RMKS", _Entity.CQT_DT_RMKS);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            // When the item is found and Verified, both item names and UOM_CODE are taken from
            // PARTBLM, replacing any defaults; when it is not found nothing changes and, unlike
            // Verify, no error is added.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (PARTBLMEntity.Verified)
                    {
                        _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;                        
                        _Entity.CQT_ITEM_NAME01 = PARTBLMEntity.ITEM_NAME01;                     
                        _Entity.CQT_ITEM_NAME02 = PARTBLMEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = PARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            // Default never adds exceptions, so callers cannot tell from the result whether the
            // item lookup matched.
            return _Entity;
        }
        /// <summary>
        /// 데이터 디폴트처리 로직
        /// </summary>
        public List<UID02801BE> Default(List<UID02801BE> _Entitys)
        {
            // Same pattern as the list Verify: one Default call per element, results kept in input
            // order.
            List<UID02801BE> objList = new List<UID02801BE>();
            foreach (UID02801BE _Entity in _Entitys)
            {
                objList.Add(this.Default(_Entity));
            }
            return objList;
        }
        #endregion


        #region Search
        /// <summary>
        /// 검색조건으로 마스터 대상을 검색한다.
        /// </summary>
        public UID02801BE Search(XEventArgs objEventArgs, UID02801BE _Entity)
        {
            //----------------------------------------------------------
            // 접근권한을 참조한다.
            //----------------------------------------------------------
            if (!_DocsPermission.AccessRight("UID02801B", ZZLOGON_ID, "ACCESS"))
            {
                // Without ACCESS right the method returns at once and leaves Wxf unassigned on the
                // entity.
                _Entity.Exceptions.Add(new LogisticException("UID02801B", "NotAccessRight", ""));
                return _Entity;
            }
            //----------------------------------------------------------
            // SQL 처리기를 적용한다.
            //----------------------------------------------------------
            ZZSQLStatement oZZSQLStatement01 = new ZZSQLStatement();
            oZZSQLStatement01.Trans = Trans;
            oZZSQLStatement01.UID_CODE = "UID02801B";
            oZZSQLStatement01.ZZLiveBlock = ZZLiveBlock;
            // One more row than requested is fetched, for example Top 50 gives a limit of 51, and
            // the same value caps quRows at the Top assignment below.
            oZZSQLStatement01.Restrict = objEventArgs.Top + 1;
            oZZSQLStatement01.Process("QID02801B");
            ZZQLite oZZQLite = oZZSQLStatement01.oZZQLite;

            // The three type and value pairs are read from the event data as given and passed on
            // with an empty first argument.
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make must follow every AddXWhereClause call, since SQLStatement is read from it
            // right after.
            oZZQLite.Make();

            QueryRows quRows = new QueryRows(Trans);
            quRows.CommandText = oZZQLite.SQLStatement;
            quRows.Top = oZZSQLStatement01.Restrict;
            quRows.Open();


            // The grid's columns are declared once, in AttributeMappings order, before any row is
            // added; rows are later filled in that same order.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();

            foreach (AttributeMapping objAttribute in oZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttribute);
            }
            objWxf.XDeclareFinal();

            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;

            string pkdata = "";
            object objValue;
            while (!quRows.EOF)
            {
                // Reset for each row so key text from the previous row does not carry over.
                pkdata = "";
                objWxf.AddNew();
                // Columns are read by position, so this relies on the query's column order
                // matching the order of AttributeMappings.
                int Index = 0;
                foreach (AttributeMapping objAttribute in oZZQLite.AttributeMappings)
                {
                    objValue = quRows[Index];
                    objWxf[objAttribute.Name] = objValue;
                    // getDefault loads the column description for this table and column, and
                    // PK_COLUMN_BIT is then read from it to decide whether the value is part of
                    // the row key.
                    objZZCOLUMN.getDefault(objAttribute.TableName, objAttribute.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (pkdata != "")
                        {
                            pkdata += "|";
                        }
                        // Each key column becomes the encoded text of "COLUMN=value", and pieces
                        // are joined with "|"; for key columns CQT_NO=A1 and CQT_DT=5 the result
                        // is Encoded("CQT_NO=A1")|Encoded("CQT_DT=5"), with no separator before
                        // the first piece.
                        pkdata += ZZGeneral.Base64Encoder(objAttribute.ColumnName + "=" + objValue);
                    }
                    Index++;
                }
                objWxf.PK_DATA = pkdata;
                // AddNew, then the field assignments, then Update is the order each grid row
                // needs; MoveNext then advances the reader until EOF.
                objWxf.Update();
                quRows.MoveNext();
            }
            // The reader is closed only after every row has been copied into the grid.
            quRows.Close();

            // The filled grid travels back on the entity; the entity's own fields are not changed
            // by Search.
            _Entity.Wxf = objWxf;

            return _Entity;
        }


        /// <summary>
        /// 데이터를 검색조건에 의하여 가져오는 부분입니다.
        /// </summary>
        public UID02801BE Retrieves(XEventArgs objEventArgs, UID02801BE _Entity)
        {
            //----------------------------------------------------------
            // 접근권한을 참조한다.
            //----------------------------------------------------------
            if (!_DocsPermission.AccessRight("UID02801B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02801B", "NotAccessRight", ""));
                return _Entity;
            }
            //----------------------------------------------------------
            // 조회 작업을 준비한다.
            //----------------------------------------------------------
            List<UID02801BE> objSaveList = new List<UID02801BE>();

            //----------------------------------------------------------
            // [1] 질의 조건(Condition)을 작성한다.
            //     Condition 개체는 DBMS에서 다루는 질의 구문을 모두 통칭하는
            //     Class입니다.
            //----------------------------------------------------------
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(CQTDTLMEntity));
            //----------------------------------------------------------
            // [10]읽어올 행의 상한(Top) 값을 일시적으로 ORDER BY  조합의 정렬(ORDER BY)일회적으로 지정할 수 있는 Propery입니다.
            //----------------------------------------------------------
            objRetrieveEntity.Top = objEventArgs.Top;
            
            //----------------------------------------------------------
            // [30]질의 조건(WHERE Clauser) 부분은 newCondition() Method로 작성하는 부분이다.
            //----------------------------------------------------------
            objCondition = objRetrieveEntity.NewCondition();
                        
            // The setting is read with "YES" as its second argument and decides the direction of
            // every mode below. With true, FIRST sorts CQT_DT ascending, LAST descending, NEXT
            // keeps keys greater than the current one in ascending order, and PREV keeps smaller
            // keys in descending order so the nearest earlier record comes first; with false each
            // direction flips.
            bool ZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

            // UDEF_CODE picks the navigation mode, and only the first row of the result is used,
            // so sort order decides which record is returned.
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST adds no filter and returns the lowest CQT_DT when ZZOrderByAsc is true.
                case "FIRST" :
                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);      // 정순
                    break;
                // LAST reverses the sort so the highest CQT_DT comes first when ZZOrderByAsc is
                // true.
                case "LAST":
                    objRetrieveEntity.OrderBy("CQT_DT", !ZZOrderByAsc);     // 역순
                    break;
                case "NEXT":
                    // When P_DATA is exactly empty the step starts from CQT_DT, otherwise from
                    // P_DATA; a null P_DATA is not equal to "" and takes the P_DATA branch.
                    // Example with ascending order: CQT_DT 100 and empty P_DATA give CQT_DT > 100
                    // sorted upward, so 101 comes back if it exists.
                    if (_Entity.P_DATA == "")
                    {
                        // _Entity.DATAKEYS 정보가 넘어오는 경우  
                        if (ZZOrderByAsc)
                        {
                            objCondition.GreaterThan("CQT_DT", _Entity.CQT_DT);
                        }
                        else
                        {
                            objCondition.LessThan("CQT_DT", _Entity.CQT_DT);
                        }
                    }
                    else
                    {
                        if (ZZOrderByAsc)
                        {
                            objCondition.GreaterThan("CQT_DT", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("CQT_DT", _Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);       // 정순
                    break;
                case "PREV" :
                    // PREV always steps from CQT_DT and ignores P_DATA; with ascending order and
                    // CQT_DT 100 it keeps CQT_DT < 100 sorted downward, so 99 comes back first.
                    if (ZZOrderByAsc)
                    {
                        objCondition.LessThan("CQT_DT", _Entity.CQT_DT);
                    }
                    else
                    {
                        objCondition.GreaterThan("CQT_DT", _Entity.CQT_DT);
                    }
                    objRetrieveEntity.OrderBy("CQT_DT", !ZZOrderByAsc);      // 역순
                    break;
                // CANCEL adds no filter of its own, so it returns the first record in the
                // configured order unless the CQT_NO filter below narrows it.
                case "CANCEL":
                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);       // 정순
                    break;
                case "LOOKUP" :
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    // LOOKUP_COLUMN_NAME is a semicolon-separated list of column names, and every
                    // name is matched against the same LOOKUP_DATA.
                    string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    LOOKUP_COLUMN_NAME += ";";
                    // The appended semicolon makes Split produce an empty last element, for
                    // example "A;B" becomes "A;B;" and splits into "A", "B" and "", so the loop
                    // calls Expression once more with an empty name.
                    string[] ColumnName = LOOKUP_COLUMN_NAME.Split(';');

                    for (int Index = 0; Index < ColumnName.Length; Index++)
                    {
                        string xdata = ColumnName[Index];

                        // With more than one entry in the event data each column's expression goes
                        // into its own nested condition under objCondition; with one entry or
                        // fewer they go straight onto objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition lub_con01 = objCondition.NewCondition();
                            lub_con01.Expression(xdata, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(xdata, LOOKUP_DATA);
                        }
                    }

                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);

                    break;
                case "ACTIVETAB" :
                    // ACTIVETAB and every unmatched code behave the same: an exact CQT_DT match
                    // when one is given, otherwise no filter, so an empty CQT_DT returns the first
                    // record in the configured order.
                    if (_Entity.CQT_DT != "")
                    {
                        objCondition.Equals("CQT_DT", _Entity.CQT_DT);
                    }
                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);     // 오름차순으로 정리
                    break;
                default :
                    if (_Entity.CQT_DT != "")
                    {
                        objCondition.Equals("CQT_DT", _Entity.CQT_DT);
                    }
                    objRetrieveEntity.OrderBy("CQT_DT", ZZOrderByAsc);     // 오름차순으로 정리
                    break;
            }
            //----------------------------------------------------------
            // 권한(TLACCESSAUTH)을 참조한다.
            //----------------------------------------------------------
            _DataPermission.AccessCondition(objCondition);


            //----------------------------------------------------------
            // [50]추가적인 질의 조건은 Condition개체에 정의 한다.
            //     정의하고자 하는 Column과 정의하고자 하는 값을 인수로 정의한다.
            //----------------------------------------------------------
            if (!Util.IsNullOrEmpty(_Entity.CQT_NO))
            {
                // Applied after the switch, so it narrows every mode; NEXT and PREV then only step
                // among records with the same CQT_NO.
                objCondition.Equals("CQT_NO", _Entity.CQT_NO);
            }
          
            //----------------------------------------------------------
            // [70]정보(Retrieve) 질의(Condition) 실행한다.
            //              query문으로 실행하여 데이타 몇행(Top)까지 정보를 받아 List로 만든다..
            //              여러행의 정보를 저장하는 List는 List이다.
            //----------------------------------------------------------
            List<CQTDTLMEntity> objList = Trans.RetrieveEntitys<CQTDTLMEntity>(objRetrieveEntity);
            // Logs the row count of the main query under this class's trace tag.
            ZZTrace.Debug(ZFILE_NAME,"...123456..."+"["+objList.Count);
            //----------------------------------------------------------
            // [90]주어진 조건의 데이터가 존재 하지 않을 경우 다음과 같이 처리.
            //----------------------------------------------------------
            if (objList.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                // An empty NEXT result means there is no later record and reports DataEOF, leaving
                // the entity's fields as they were.
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objList.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                // An empty PREV result means there is no earlier record and reports DataBOF.
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objList.Count == 0 &&
                    (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                // An empty FIRST or LAST result means there are no reachable records at all and
                // reports DataBlank.
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else
            {
                // An empty LOOKUP or ACTIVETAB result is not an error: the entity comes back
                // unchanged and DATA_STATUS_CODE is not touched.
                if (objList.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") { }
                else if (objList.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") { }
                else
                {
                    // For the remaining codes an empty result is also silent, except that CANCEL
                    // still marks the entity Verified even though no fields were copied.
                    if (objList.Count == 0)
                    {
                        if (objEventArgs.UDEF_CODE == "CANCEL")
                        {
                            _Entity.DATA_STATUS_CODE = "Verified";
                        }
                    }
                    else
                    {
                        //----------------------------------------------------------
                        // [110]레코드셋(List)에 담겨진 1行의 정보를 개체에 전송합니다.                 
                        //----------------------------------------------------------
                        CQTDTLMEntity objCQTDTLMEntity = objList[0];
                        ZZTrace.IXLELIN_DEBUG_LOG = true;

                        // Every stored field of the first row is copied onto the entity, replacing
                        // what the caller sent, including the CQT_DT key used for the next step.
                        _Entity.CQT_NO = objCQTDTLMEntity.CQT_NO;
                        _Entity.CQT_DT = objCQTDTLMEntity.CQT_DT;
                        _Entity.SERIAL_NO = objCQTDTLMEntity.SERIAL_NO;
                        _Entity.ITEM_NO = objCQTDTLMEntity.ITEM_NO;
                        _Entity.CQT_ITEM_NAME01 = objCQTDTLMEntity.CQT_ITEM_NAME01;
                        _Entity.UOM_CODE = objCQTDTLMEntity.UOM_CODE;
                        _Entity.CQT_ITEM_NAME02 = objCQTDTLMEntity.CQT_ITEM_NAME02;
                        _Entity.CQT_REQ_QTY = objCQTDTLMEntity.CQT_REQ_QTY;
                        _Entity.CQT_UNIT_PRICE = objCQTDTLMEntity.CQT_UNIT_PRICE;
                        _Entity.CQT_REQ_DATE = objCQTDTLMEntity.CQT_REQ_DATE;
                        _Entity.CQT_DT_RMKS = objCQTDTLMEntity.CQT_DT_RMKS;

                        // Audit dates are turned into strings through _Convert, and the audit
                        // users and security codes are copied into the U-prefixed fields returned
                        // to the screen.
                        _Entity.UZADD_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZADD_DATE);
                        _Entity.UZADD_USER = objCQTDTLMEntity.ZADD_USER;
                        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZCHG_DATE);
                        _Entity.UZCHG_USER = objCQTDTLMEntity.ZCHG_USER;
                        _Entity.USECURITY_CODE1 = objCQTDTLMEntity.ZSECURITY_CODE1;
                        _Entity.USECURITY_CODE2 = objCQTDTLMEntity.ZSECURITY_CODE2;
                        _Entity.USECURITY_CODE3 = objCQTDTLMEntity.ZSECURITY_CODE3;
                        _Entity.USECURITY_CODE4 = objCQTDTLMEntity.ZSECURITY_CODE4;
                        _Entity.USECURITY_CODE5 = objCQTDTLMEntity.ZSECURITY_CODE5;
                        _Entity.USECURITY_CODE6 = objCQTDTLMEntity.ZSECURITY_CODE6;

                        ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                        if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                        {
                            // This assigns the local query object declared at the top of
                            // Retrieves, not the class field, while objCondition is the field and
                            // is replaced here, so the CQTDTLM condition is no longer reachable
                            // after this point.
                            objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.NewCondition();
                            objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                            _DataPermission.TABLE_NAME = "PARTBLM";
                            _DataPermission.AccessCondition(objCondition);

                            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                            ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                            if (objEntityContainer.Count > 0)
                            {
                                PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                                if (PARTBLMEntity.Verified)
                                {
                                    // Only ITEM_NO and UOM_CODE are refreshed from PARTBLM; the
                                    // item names keep the values stored on the CQTDTLM row, unlike
                                    // in Default.
                                    _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
                                    _Entity.UOM_CODE = PARTBLMEntity.UOM_CODE;
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }

                        //----------------------------------------------------------
                        // [130]조회된 Data임으로 Verified 선언한다.
                        //----------------------------------------------------------
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
                }
                // DATA_STATUS_CODE is set to Verified only when a row was copied or when CANCEL
                // found nothing.
                return _Entity;
            }
        }
        #endregion

        #region AddNew
        /// <summary>
        /// 데이터 추가루틴 처리
        /// </summary>
        public UID02801BE AddNew(UID02801BE _Entity)
        {
            //----------------------------------------------------------
            // 신규생성 권한을 참조한다.
            //----------------------------------------------------------
            if (!_DocsPermission.AccessRight("UID02801B", ZZLOGON_ID, "ADDNEW"))
            {
                // Without ADDNEW right nothing is validated or generated, and the entity returns
                // with this single error.
                _Entity.Exceptions.Add(new LogisticException("UID02801B", "NotAddnewRight", ""));
                return _Entity;
            }

            //----------------------------------------------------------
            // Data 적합성을 점검한다.
            //----------------------------------------------------------
            _Entity.ATVT_CODE = "ADDNEW";
            // Verify runs on the incoming values before any key is generated, and any error it
            // adds stops the insert here.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }


            //----------------------------------------------------------
            // [40] 사용자 지정부분
            //          PK ~ BK 부분등을 참조하여.
            //          중복 ENTITY 여부를 점검한다.
            //----------------------------------------------------------
            CQTDTLMEntity objCQTDTLMEntity = new CQTDTLMEntity();

            // The serial is requested for CQTDTLM, linked to the CQT_NO column and its value, with
            // UID02801B as prefix code; LAST_NO becomes SERIAL_NO and DT_NO becomes the new
            // CQT_DT.
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            objZZHDKeyLib.Trans = Trans;
            objZZHDKeyLib.LNK_COLUMN("CQT_NO", _Entity.CQT_NO);
			objZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.CQT_NO;
            objZZHDKeyLib.PREFIX_CODE = "UID02801B";
            objZZHDKeyLib.getSerial("CQTDTLM");
            int SERIAL_NO = objZZHDKeyLib.LAST_NO;
            // Any CQT_DT the caller sent is overwritten by the generated value.
            _Entity.CQT_DT = objZZHDKeyLib.DT_NO;

            objCQTDTLMEntity.CQT_DT = _Entity.CQT_DT;
            // The new object, with only CQT_DT set, is filled from the database; Verified then
            // means a row with that key already exists, and the insert stops with DataExist.
            Trans.RetrieveEntity(objCQTDTLMEntity);
            if (objCQTDTLMEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataExist", _Entity.CQT_DT));
                return _Entity;
            }

            //----------------------------------------------------------
            // 입력변경자(*USER_ID) 정보 및 시간을 참조한다.
            //----------------------------------------------------------
            objCQTDTLMEntity.ZADD_DATE = DateTime.Now;
            objCQTDTLMEntity.ZADD_USER = ZZLOGON_ID;

            //----------------------------------------------------------
            // 데이터 접근권한점검(Security Codes)을 적용한다.
            //----------------------------------------------------------
            _DataPermission.TABLE_NAME = "CQTDTLM";
            // TABLE_NAME has to be set back to CQTDTLM because the PARTBLM lookup in Verify
            // changed it, and DataAccessRight must run again before ACCESS_AUTH is read for the
            // six security codes and the security right.
            _DataPermission.DataAccessRight();
            objCQTDTLMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objCQTDTLMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objCQTDTLMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objCQTDTLMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objCQTDTLMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objCQTDTLMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objCQTDTLMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // 화면에 리턴해주는 값들을,UZ******* 처리
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objCQTDTLMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objCQTDTLMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objCQTDTLMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objCQTDTLMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objCQTDTLMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objCQTDTLMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objCQTDTLMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objCQTDTLMEntity.ZSECURITY_CODE6;

            //------------------------------------------
            //품명 가져오기
            //------------------------------------------
			QueryRows objQueryRows = new QueryRows(Trans);
			
			// Single quotes in ITEM_NO are doubled before it is placed inside the SQL literal, so
			// A'B is sent as 'A''B'; when no row comes back the item names keep the caller's
			// values.
			objQueryRows.CommandText = "SELECT * FROM PARTBLM WHERE ITEM_NO='"+_Entity.ITEM_NO.Replace("'", "''")+"'";
			objQueryRows.Top = 1;
			objQueryRows.Open();
			
			if (!objQueryRows.EOF)
			{
				_Entity.CQT_ITEM_NAME01 = objQueryRows.getValue("ITEM_NAME01");
				_Entity.CQT_ITEM_NAME02 = objQueryRows.getValue("ITEM_NAME02");
			}
			
			// The reader is closed before the entity is bound and saved.
			objQueryRows.Close();
			
            //----------------------------------------------------------
            // [50] Entity바인딩 부분을 진행합니다.
            //----------------------------------------------------------
                        objCQTDTLMEntity.CQT_NO = _Entity.CQT_NO;
                        // Fields are copied from the entity after the generated CQT_DT and the
                        // looked-up item names were set on it, so those values are what gets
                        // saved.
                        objCQTDTLMEntity.CQT_DT = _Entity.CQT_DT;
            objCQTDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
            objCQTDTLMEntity.CQT_ITEM_NAME01 = _Entity.CQT_ITEM_NAME01;
            objCQTDTLMEntity.UOM_CODE = _Entity.UOM_CODE;
            objCQTDTLMEntity.CQT_ITEM_NAME02 = _Entity.CQT_ITEM_NAME02;
            objCQTDTLMEntity.CQT_REQ_QTY = _Entity.CQT_REQ_QTY;
            objCQTDTLMEntity.CQT_UNIT_PRICE = _Entity.CQT_UNIT_PRICE;
            objCQTDTLMEntity.CQT_REQ_DATE = _Entity.CQT_REQ_DATE;
            objCQTDTLMEntity.CQT_DT_RMKS = _Entity.CQT_DT_RMKS;

            // The serial comes from the key library, not from the caller, and is also written back
            // to the entity.
            objCQTDTLMEntity.SERIAL_NO = SERIAL_NO;
            _Entity.SERIAL_NO = SERIAL_NO;        
            //----------------------------------------------------------
            // [90] DBMS Stored Data적용
            //----------------------------------------------------------
            Trans.SaveChanges(objCQTDTLMEntity);
            
            // This lookup runs after SaveChanges, so any ITEM_NO or UOM_CODE it refreshes appears
            // only on the returned entity, not in the saved row.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (PARTBLMEntity.Verified)
                    {
                        _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
                        _Entity.UOM_CODE = PARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            //----------------------------------------------------------
            // [110]조회된 Data임으로 Verified 선언한다.
            //----------------------------------------------------------
            _Entity.DATA_STATUS_CODE = "Verified";
            // Marks the returned entity Verified after the save, whether or not the item lookup
            // matched.
            return _Entity;

        }
        #endregion

    #region Update
    /// <summary>
    /// 데이터 수정루틴 처리
    /// </summary>
    public UID02801BE Update(UID02801BE _Entity)
    {
        //----------------------------------------------------------
        // 수정 권한을 참조한다.
        //----------------------------------------------------------
        if (!_DocsPermission.AccessRight("UID02801B", ZZLOGON_ID, "UPDATE"))
        {
            // Without UPDATE right nothing is checked or changed.
            _Entity.Exceptions.Add(new LogisticException("UID02801B", "NotUpdateRight", ""));
            return _Entity;
        }

        //----------------------------------------------------------
        // Data 적합성을 점검한다.
        //----------------------------------------------------------
        _Entity.ATVT_CODE = "UPDATE";
        // The CQT_DT check is added before Verify runs, so a missing key and any field errors are
        // reported together in one pass.
        if (_Entity.CQT_DT == "")
        {
            _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataMiss", ""));
        }
        _Entity = Verify(_Entity);
        if (_Entity.Exceptions.Count > 0)
        {
            return _Entity;
        }

        //----------------------------------------------------------
        // 데이터 수정을 위해 엔티티 개체의 Retrieve 작업을 시행.
        //----------------------------------------------------------
        objRetrieveEntity = new CriteriaRetrieve(typeof(CQTDTLMEntity));
        objCondition = objRetrieveEntity.NewCondition();
        // CQT_DT alone selects the record to change.
        objCondition.Equals("CQT_DT", _Entity.CQT_DT);

        //----------------------------------------------------------
        // 데이터 접근권한 점검(Security Codes)을 적용한다.
        //----------------------------------------------------------
        _DataPermission.TABLE_NAME = "CQTDTLM";
        // TABLE_NAME is set back to CQTDTLM because Verify left it on PARTBLM, and UpdateCondition
        // adds the update permission rules to the key condition.
        _DataPermission.UpdateCondition(objCondition);

        // 데이터 리트리브
        EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
        // A null result and a result that is not Verified both end in DataNotFd with an empty
        // value, and nothing is saved.
        if (objEntityObject != null)
        {
            CQTDTLMEntity objCQTDTLMEntity = (CQTDTLMEntity)objEntityObject;
            //----------------------------------------------------------
            // 데이터 유효여부를 점검한다.
            //----------------------------------------------------------
            if (objCQTDTLMEntity.Verified)
            {
                //----------------------------------------------------------
                // 입력변경자(*USER_ID) 정보 및 시간을 참조한다.
                //----------------------------------------------------------
                objCQTDTLMEntity.ZCHG_DATE = DateTime.Now;
                // Only the change date and user are stamped; the stored creation date, creator and
                // security codes are kept.
                objCQTDTLMEntity.ZCHG_USER = ZZLOGON_ID;

                //------------------------------------------
                //품명 가져오기
                //------------------------------------------
    			QueryRows objQueryRows = new QueryRows(Trans);

    			// Same quoting and fallback as in AddNew: without a PARTBLM row the item names
    			// stay as the caller sent them.
    			objQueryRows.CommandText = "SELECT * FROM PARTBLM WHERE ITEM_NO='"+_Entity.ITEM_NO.Replace("'", "''")+"'";
    			objQueryRows.Top = 1;
    			objQueryRows.Open();

    			if (!objQueryRows.EOF)
    			{
    				_Entity.CQT_ITEM_NAME01 = objQueryRows.getValue("ITEM_NAME01");
    				_Entity.CQT_ITEM_NAME02 = objQueryRows.getValue("ITEM_NAME02");
    			}

    			objQueryRows.Close();

                //----------------------------------------------------------       
                // [50] Entity바인딩 부분을 진행합니다.
                //----------------------------------------------------------
                objCQTDTLMEntity.CQT_NO = _Entity.CQT_NO;
                // CQT_DT is written back with the value it was matched on; SERIAL_NO is not among
                // the bound fields, so the stored serial stays as it was.
                objCQTDTLMEntity.CQT_DT = _Entity.CQT_DT;
            objCQTDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
            objCQTDTLMEntity.CQT_ITEM_NAME01 = _Entity.CQT_ITEM_NAME01;
            objCQTDTLMEntity.UOM_CODE = _Entity.UOM_CODE;
            objCQTDTLMEntity.CQT_ITEM_NAME02 = _Entity.CQT_ITEM_NAME02;
            objCQTDTLMEntity.CQT_REQ_QTY = _Entity.CQT_REQ_QTY;
            objCQTDTLMEntity.CQT_UNIT_PRICE = _Entity.CQT_UNIT_PRICE;
            objCQTDTLMEntity.CQT_REQ_DATE = _Entity.CQT_REQ_DATE;
            objCQTDTLMEntity.CQT_DT_RMKS = _Entity.CQT_DT_RMKS;

                //----------------------------------------------------------
                // [90] DBMS Stored Data적용
                //----------------------------------------------------------
                Trans.SaveChanges(objCQTDTLMEntity);
                
                // As in AddNew, this refresh happens after the save and affects only the returned
                // entity.
                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                    _DataPermission.TABLE_NAME = "PARTBLM";
                    _DataPermission.AccessCondition(objCondition);

                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        PARTBLMEntity PARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                        if (PARTBLMEntity.Verified)
                        {
                            _Entity.ITEM_NO = PARTBLMEntity.ITEM_NO;
                            _Entity.UOM_CODE = PARTBLMEntity.UOM_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }

                // 화면에 리턴해주는 값들을,UZ******* 처리
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZADD_DATE);
                // Creation values come from the stored row and change values from the stamp set
                // above.
                _Entity.UZADD_USER = objCQTDTLMEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objCQTDTLMEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objCQTDTLMEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objCQTDTLMEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objCQTDTLMEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objCQTDTLMEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objCQTDTLMEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objCQTDTLMEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objCQTDTLMEntity.ZSECURITY_CODE6;

                //----------------------------------------------------------
                // [110]조회된 Data임으로 Verified 선언한다.
                //----------------------------------------------------------
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            else
            {
                //----------------------------------------------------------
                // 에러사항처리 : 데이타가 존재하지 않을 경우 
                //----------------------------------------------------------
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataNotFd", ""));
            }
        }
        else
        {
            //----------------------------------------------------------
            // 에러사항처리 : 데이타가 존재하지 않을 경우 
            //----------------------------------------------------------
            _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataNotFd", ""));
        }
            // On success DATA_STATUS_CODE is Verified; on failure the entity carries DataNotFd and
            // its status is untouched.
            return _Entity;
        }
    #endregion

    #region Delete
    /// <summary>
    /// 데이터 삭제루틴 처리
    /// </summary>
    public UID02801BE Delete(UID02801BE _Entity)
    {
        //----------------------------------------------------------
        // 삭제 권한을 참조한다.
        //----------------------------------------------------------
        if (!_DocsPermission.AccessRight("UID02801B", ZZLOGON_ID, "DELETE"))
        {
            // Without DELETE right nothing is looked up or removed.
            _Entity.Exceptions.Add(new LogisticException("UID02801B", "NotDeleteRight", ""));
            return _Entity;
        }

        //----------------------------------------------------------
        // Data 적합성을 점검한다.
        //----------------------------------------------------------
        _Entity.ATVT_CODE = "DELETE";
        // Delete checks only CQT_DT and does not call Verify, so ITEM_NO and the other fields play
        // no part.
        if (_Entity.CQT_DT == "")
        {
             _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataMiss", ""));
             return _Entity;
        }

        //----------------------------------------------------------
        // 데이터 삭제를 위해 엔티티 개체의 Retrieve 작업을 시행.
        //----------------------------------------------------------
        objRetrieveEntity = new CriteriaRetrieve(typeof(CQTDTLMEntity));
        objCondition = objRetrieveEntity.NewCondition();
        // CQT_DT alone selects the record, and the delete permission rules are then added to this
        // same condition.
        objCondition.Equals("CQT_DT", _Entity.CQT_DT);

        //----------------------------------------------------------
        // 데이터 접근권한 점검(Security Codes)을 적용한다.
        //----------------------------------------------------------
        _DataPermission.DeleteCondition(objCondition);

        // 데이터 리트리브
        EntityObject objRetrieveEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
        // A null result falls to DataNotFd below; a row that is not Verified also reports
        // DataNotFd and returns at once.
        if (objRetrieveEntityObject != null)
        {
            //----------------------------------------------------------
            // 데이터 유효여부를 점검한다.
            //----------------------------------------------------------
            if (objRetrieveEntityObject.Verified)
            {
                // After a successful delete the entity comes back with no errors and its
                // DATA_STATUS_CODE unchanged.
                Trans.DeleteEntity(objRetrieveEntityObject);
            }
            else
            {
                //----------------------------------------------------------
                // 에러사항처리 : 데이타가 존재하지 않을 경우 
                //----------------------------------------------------------
                _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataNotFd", ""));
                return _Entity;
            }
        }
        else
        {
            //----------------------------------------------------------
            // 에러사항처리 : 데이타가 존재하지 않을 경우 
            //----------------------------------------------------------
            _Entity.Exceptions.Add(new LogisticException("CQT_DT", "DataNotFd", ""));
        }
            return _Entity;
    }
    #endregion

    #region UserDefine(XEventArgs cMethod, UID02801BE _Entity)
    /// <summary>
    /// Business영역에서 Custom 정의부분을 처리하는 부분입니다.
    /// </summary>
    public UID02801BE UserDefine(XEventArgs cMethod, UID02801BE _Entity)
    {
        // Returns the entity unchanged; the event arguments are not read.
        return _Entity;
    }
    #endregion
    }
}
