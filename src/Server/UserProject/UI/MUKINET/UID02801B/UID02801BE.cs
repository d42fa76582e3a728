/*
 * Holds one row of the CQTDTLM table as a property bag: each property carrying AttributeMapping
 * names a column of that table, and the rest carry status, security and audit values with no
 * mapping attribute. Every getter and setter reads or writes its backing field directly, with no
 * checks or conversion, so callers own any validation. The only computed member is PK_DATA,
 * rebuilt from CQT_DT on each read. Strings start empty and numbers at zero, so an unset value
 * looks the same as a stored empty string or zero.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using System;


namespace Ixlelin.UserPanel
{
    using CQT_DT_DataType = System.String;
    using CQT_ITEM_NAME01_DataType = System.String;
    using CQT_ITEM_NAME02_DataType = System.String;
    using CQT_NO_DataType = System.String;
    using CQT_DT_RMKS_DataType = System.String;
    using CQT_REQ_DATE_DataType = System.DateTime;
    using CQT_REQ_QTY_DataType = System.Decimal;
    using CQT_UNIT_PRICE_DataType = System.Decimal;
    using ITEM_NO_DataType = System.String;
    using SERIAL_NO_DataType = System.Int32;
    using UOM_CODE_DataType = System.String;


    /// <summary>
    /// The ColumnName given in each AttributeMapping, not the property name, states the column a
    /// property is tagged with.
    /// </summary>
    public class UID02801BE : EntityObject
    {
        private CQT_NO_DataType _CQT_NO = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_NO")]
        public string CQT_NO
        {
            get { return _CQT_NO; }
            set { _CQT_NO = value; }
        }

        private CQT_DT_DataType _CQT_DT = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_DT")]
        public string CQT_DT
        {
            get { return _CQT_DT; }
            set { _CQT_DT = value; }
        }

        /// <summary>
        /// Starts at zero, so a row whose serial was never assigned carries 0.
        /// </summary>
        private SERIAL_NO_DataType _SERIAL_NO = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get { return _SERIAL_NO; }
            set { _SERIAL_NO = value; }
        }

        private ITEM_NO_DataType _ITEM_NO = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get { return _ITEM_NO; }
            set { _ITEM_NO = value; }
        }

        private CQT_ITEM_NAME01_DataType _CQT_ITEM_NAME01 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_ITEM_NAME01")]
        public string CQT_ITEM_NAME01
        {
            get { return _CQT_ITEM_NAME01; }
            set { _CQT_ITEM_NAME01 = value; }
        }

        private UOM_CODE_DataType _UOM_CODE = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }

        private CQT_ITEM_NAME02_DataType _CQT_ITEM_NAME02 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_ITEM_NAME02")]
        public string CQT_ITEM_NAME02
        {
            get { return _CQT_ITEM_NAME02; }
            set { _CQT_ITEM_NAME02 = value; }
        }

        private CQT_REQ_QTY_DataType _CQT_REQ_QTY = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_REQ_QTY")]
        public decimal CQT_REQ_QTY
        {
            get { return _CQT_REQ_QTY; }
            set { _CQT_REQ_QTY = value; }
        }

        private CQT_UNIT_PRICE_DataType _CQT_UNIT_PRICE = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_UNIT_PRICE")]
        public decimal CQT_UNIT_PRICE
        {
            get { return _CQT_UNIT_PRICE; }
            set { _CQT_UNIT_PRICE = value; }
        }
        /// <summary>
        /// Has no initializer, so it holds default(DateTime), which is DateTime.MinValue, until a
        /// value is set.
        /// </summary>
        private CQT_REQ_DATE_DataType _CQT_REQ_DATE;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_REQ_DATE")]
        public System.DateTime CQT_REQ_DATE
        {
            get { return _CQT_REQ_DATE; }
            set { _CQT_REQ_DATE = value; }
        }
        private CQT_DT_RMKS_DataType _CQT_DT_RMKS = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_DT_RMKS")]
        public string CQT_DT_RMKS
        {
            get { return _CQT_DT_RMKS; }
            set { _CQT_DT_RMKS = value; }
        }

        /// <summary>
        /// A public field rather than a property, created empty for each instance and not tagged
        /// with AttributeMapping.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// Unlike the other status strings, this one starts as "Unproven" instead of empty.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }


        private string _P_DATA = "";
        /// <summary>
        /// Each instance gets its own Wxf object; the setter below can replace it, and nothing here
        /// stops it from being set to null.
        /// </summary>
        private Wxf _Wxf = new Wxf();

        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }
        /// <summary>
        /// Read-only and not tagged with AttributeMapping; it is recomputed on every get, so later
        /// changes to CQT_DT show up at once.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                // Only CQT_DT feeds the key, after the literal prefix "CQT_DT="; CQT_DT "A1"
                // passes "CQT_DT=A1", and an empty or null CQT_DT passes just "CQT_DT=", since C#
                // concatenation treats null as empty.
                return ZZGeneral.Base64Encoder("CQT_DT=" + CQT_DT);
            }
        }
        /// <summary>
        /// Six security code strings, all starting empty, held beside the mapped columns with no
        /// mapping attribute.
        /// </summary>
        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";

        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        /// <summary>
        /// Defaults to 50; nothing in this class limits the range of values the setter accepts.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        /// <summary>
        /// Creation and change stamps are kept as strings, not DateTime, and no format is enforced
        /// here.
        /// </summary>
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
