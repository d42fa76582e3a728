/*
 * Holds one row of table CQTDTLM as an EntityObject subclass. Each public property wraps a private
 * field and carries an AttributeMapping naming the table and a column spelled the same as the
 * property. Accessors only read and write their field, so no value is checked, trimmed or
 * converted here. A new instance holds empty strings, zero numbers and DateTime.MinValue dates
 * until something assigns them. Every attribute repeats the table name CQTDTLM, so pointing these
 * properties at another table means editing each attribute.
 */
using Dot.StreamObject;
using System;


namespace Ixlelin.Entity
{
    public class CQTDTLMEntity : EntityObject
    {
        /// <summary>
        /// String fields start as an empty string, so a fresh instance never returns null for them;
        /// the setters assign without any check, though, so a caller can still store null.
        /// </summary>
        private string _CQT_NO = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_NO")]
        public string CQT_NO
        {
            get { return _CQT_NO; }
            set { _CQT_NO = value; }
        }

        private string _CQT_DT = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_DT")]
        public string CQT_DT
        {
            get { return _CQT_DT; }
            set { _CQT_DT = value; }
        }

        /// <summary>
        /// Integer and decimal fields start at 0, which reads back the same as a zero that was set
        /// on purpose.
        /// </summary>
        private int _SERIAL_NO = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get { return _SERIAL_NO; }
            set { _SERIAL_NO = value; }
        }

        /// <summary>
        /// ITEM_NO and UOM_CODE use the same column names as the matching properties of
        /// PARTBLMEntity; both are plain strings, and neither class looks anything up in the other.
        /// </summary>
        private string _ITEM_NO = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get { return _ITEM_NO; }
            set { _ITEM_NO = value; }
        }

        private string _CQT_ITEM_NAME01 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_ITEM_NAME01")]
        public string CQT_ITEM_NAME01
        {
            get { return _CQT_ITEM_NAME01; }
            set { _CQT_ITEM_NAME01 = value; }
        }

        private string _UOM_CODE = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }

        private string _CQT_ITEM_NAME02 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_ITEM_NAME02")]
        public string CQT_ITEM_NAME02
        {
            get { return _CQT_ITEM_NAME02; }
            set { _CQT_ITEM_NAME02 = value; }
        }

        private decimal _CQT_REQ_QTY = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_REQ_QTY")]
        public decimal CQT_REQ_QTY
        {
            get { return _CQT_REQ_QTY; }
            set { _CQT_REQ_QTY = value; }
        }

        /// <summary>
        /// Quantity and unit price are kept as separate decimals; nothing in this class multiplies
        /// them, so any line amount has to be computed by the caller.
        /// </summary>
        private decimal _CQT_UNIT_PRICE = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_UNIT_PRICE")]
        public decimal CQT_UNIT_PRICE
        {
            get { return _CQT_UNIT_PRICE; }
            set { _CQT_UNIT_PRICE = value; }
        }

        /// <summary>
        /// DateTime fields have no initializer, so until set they hold default(DateTime), which is
        /// DateTime.MinValue (0001-01-01 00:00:00, Kind Unspecified); unlike the string fields,
        /// there is no empty value to test for.
        /// </summary>
        private DateTime _CQT_REQ_DATE;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_REQ_DATE")]
        public DateTime CQT_REQ_DATE
        {
            get { return _CQT_REQ_DATE; }
            set { _CQT_REQ_DATE = value; }
        }

        private string _CQT_DT_RMKS = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "CQT_DT_RMKS")]
        public string CQT_DT_RMKS
        {
            get { return _CQT_DT_RMKS; }
            set { _CQT_DT_RMKS = value; }
        }

        /// <summary>
        /// Same default as CQT_REQ_DATE: MinValue until assigned, because nothing in this class
        /// fills the date automatically.
        /// </summary>
        private DateTime _ZADD_DATE;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        private string _ZADD_USER = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        private DateTime _ZCHG_DATE;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        private string _ZCHG_USER = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        /// <summary>
        /// The six ZSECURITY_CODE properties are independent strings with identical handling; this
        /// class enforces no order or relation among them.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        private string _ZSECURITY_CODE2 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        private string _ZSECURITY_CODE3 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        private string _ZSECURITY_CODE4 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        private string _ZSECURITY_CODE5 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        private string _ZSECURITY_CODE6 = "";

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        /// <summary>
        /// Unlike the code fields above, this one is an int and defaults to 0.
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;

        [AttributeMapping(TableName = "CQTDTLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
