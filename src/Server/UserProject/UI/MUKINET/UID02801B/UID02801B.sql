-- UID02801B, the lines of a customer quotation: its tables, the rows the framework
-- keeps for this screen, and sample data for a try (load after stubs/schema.sql).
CREATE TABLE PARTBLM (
    ITEM_NO         TEXT PRIMARY KEY,
    ITEM_NAME01     TEXT NOT NULL DEFAULT '',
    ITEM_NAME02     TEXT NOT NULL DEFAULT '',
    UOM_CODE        TEXT NOT NULL DEFAULT ''
);
CREATE TABLE CQTDTLM (
    CQT_DT          TEXT PRIMARY KEY,
    CQT_NO          TEXT NOT NULL,
    SERIAL_NO       INTEGER NOT NULL DEFAULT 0,
    ITEM_NO         TEXT NOT NULL,
    CQT_ITEM_NAME01 TEXT,
    UOM_CODE        TEXT,
    CQT_ITEM_NAME02 TEXT,
    CQT_REQ_QTY     DECIMAL(12,2),
    CQT_UNIT_PRICE  DECIMAL(18,4),
    CQT_REQ_DATE    DATETIME,
    CQT_DT_RMKS     TEXT,
    ZADD_DATE       DATETIME,
    ZADD_USER       TEXT,
    ZCHG_DATE       DATETIME,
    ZCHG_USER       TEXT,
    ZSECURITY_CODE1 TEXT,
    ZSECURITY_CODE2 TEXT,
    ZSECURITY_CODE3 TEXT,
    ZSECURITY_CODE4 TEXT,
    ZSECURITY_CODE5 TEXT,
    ZSECURITY_CODE6 TEXT,
    ZSECURITY_RIGHT INTEGER NOT NULL DEFAULT 0
);

INSERT INTO TLUSQLM VALUES ('QID02801B',
    'CQTDTLM.CQT_NO;CQTDTLM.CQT_DT;CQTDTLM.ITEM_NO;CQTDTLM.CQT_ITEM_NAME01;CQTDTLM.UOM_CODE;CQTDTLM.CQT_ITEM_NAME02;CQTDTLM.CQT_DT_RMKS',
    'CQTDTLM', 'CQTDTLM.CQT_DT');

INSERT INTO TLFLAGM VALUES ('UID02801B', 'CQT_REQ_QTY', '1');

INSERT INTO TLCAPTION VALUES
    ('', 'lbl_Date_Column_Title', 'Date as YYYY-MM-DD'),
    ('UID02801B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
    ('UID02801B', 'lbl_CQT_NO', 'Quotation No.'),
    ('UID02801B', 'lbl_CQT_DT', 'Line Key'),
    ('UID02801B', 'lbl_SERIAL_NO', 'Line No.'),
    ('UID02801B', 'lbl_ITEM_NO', 'Item No.'),
    ('UID02801B', 'lbl_CQT_ITEM_NAME01', 'Item Name'),
    ('UID02801B', 'lbl_UOM_CODE', 'Unit'),
    ('UID02801B', 'lbl_CQT_ITEM_NAME02', 'Specification'),
    ('UID02801B', 'lbl_CQT_REQ_QTY', 'Quantity'),
    ('UID02801B', 'lbl_CQT_UNIT_PRICE', 'Unit Price'),
    ('UID02801B', 'lbl_CQT_REQ_DATE', 'Required Date'),
    ('UID02801B', 'lbl_CQT_DT_RMKS', 'Remarks'),
    ('UID02801B', 'lbl_USECURITY_CODE1', 'Security Code 1'),
    ('UID02801B', 'lbl_USECURITY_CODE2', 'Security Code 2'),
    ('UID02801B', 'lbl_USECURITY_CODE3', 'Security Code 3'),
    ('UID02801B', 'lbl_USECURITY_CODE4', 'Security Code 4'),
    ('UID02801B', 'lbl_USECURITY_CODE5', 'Security Code 5'),
    ('UID02801B', 'lbl_USECURITY_CODE6', 'Security Code 6'),
    ('UID02801B', 'lbl_USECURITY_RIGHT', 'Security Right'),
    ('UID02801B', 'lbl_USTAGE_CODE', 'Stage'),
    ('UID02801B', 'lbl_UZADD_DATE', 'Added On'),
    ('UID02801B', 'lbl_UZADD_USER', 'Added By'),
    ('UID02801B', 'lbl_UZCHG_DATE', 'Changed On'),
    ('UID02801B', 'lbl_UZCHG_USER', 'Changed By'),
    ('UID02801B', 'lbl_UXDIR_CODE', 'Folder'),
    ('UID02801B', 'lbl_XUID_CODE', 'Screen');

-- sample: one signed-in user with every right on this screen
INSERT INTO TLLIVEBLOCK VALUES ('LB-SAMPLE-0001', 'SALES01', 'EN');
INSERT INTO TLDOCSAUTH VALUES
    ('SALES01', 'UID02801B', 'ACCESS'), ('SALES01', 'UID02801B', 'ADDNEW'), ('SALES01', 'UID02801B', 'UPDATE'),
    ('SALES01', 'UID02801B', 'DELETE'), ('SALES01', 'UID02801B', 'SECURITY_CODE');
INSERT INTO TLACCESSAUTH VALUES ('SALES01', 'CQTDTLM', 'HQ', 'SALES', '', '', '', '', 50);

INSERT INTO PARTBLM VALUES
    ('P-1001', 'Hex bolt M8x30', 'Zinc plated, DIN 933', 'EA'),
    ('P-1002', 'Flat washer M8', 'Stainless A2', 'EA'),
    ('P-2001', 'Hydraulic oil ISO VG 46', '20 L can', 'CAN'),
    ('P-3001', 'Ball bearing 6204', '2RS sealed', 'PCS');

INSERT INTO CQTDTLM VALUES
    ('UID02801B0000001', 'Q2026001', 1, 'P-1001', 'Hex bolt M8x30', 'EA', 'Zinc plated, DIN 933', 100, 0.35, '2027-01-15 00:00:00',
     'urgent, partial delivery allowed', '2026-12-01 09:00:00', 'SALES01', NULL, NULL, 'HQ', 'SALES', '', '', '', '', 50),
    ('UID02801B0000002', 'Q2026001', 2, 'P-2001', 'Hydraulic oil ISO VG 46', 'CAN', '20 L can', 4, 89.5, '2027-01-20 00:00:00',
     'deliver to site', '2026-12-01 09:05:00', 'SALES01', NULL, NULL, 'HQ', 'SALES', '', '', '', '', 50);
