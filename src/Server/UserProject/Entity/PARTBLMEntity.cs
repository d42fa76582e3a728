/*
 * Holds one row of table PARTBLM as an EntityObject. Its four string properties each pass straight
 * through to a private field that starts as an empty string. Each carries an AttributeMapping
 * naming the table and a same-named column. No property validates, trims or converts its value,
 * and none is computed from another.
 */
using Dot.StreamObject;
using System;


namespace Ixlelin.Entity
{
    public class PARTBLMEntity : EntityObject
    {
        private string _ITEM_NO = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get { return _ITEM_NO; }
            set { _ITEM_NO = value; }
        }

        private string _ITEM_NAME01 = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01
        {
            get { return _ITEM_NAME01; }
            set { _ITEM_NAME01 = value; }
        }

        private string _ITEM_NAME02 = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02
        {
            get { return _ITEM_NAME02; }
            set { _ITEM_NAME02 = value; }
        }

        private string _UOM_CODE = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }
    }
}
