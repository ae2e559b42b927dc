-- VELBEZA CPOS schema for MariaDB (10.11): the tables and the stored procedure
-- USP_PurchaseOrder_Operation used by PurchaseOrderApporovalRepository.
-- Loaded into the CPOS database by scripts/mariadb.sh. No sample data.
--
-- In a MariaDB procedure a parameter shadows a column of the same name (case
-- does not matter: PO_key vs Po_Key), so every column below is qualified with
-- a table alias; an unqualified name always means the parameter.

SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS MedicineMaster (
    Id             bigint        NOT NULL AUTO_INCREMENT,
    Mm_Code        varchar(50)   NOT NULL,
    Mm_Name        varchar(250)  NULL,
    MM_GenericName varchar(250)  NULL,
    Mm_PurRate     decimal(18,2) NULL,
    Mm_MRP         decimal(18,2) NULL,
    Mm_IsActive    tinyint(1)    NOT NULL DEFAULT 1,
    PRIMARY KEY (Id),
    UNIQUE KEY UX_MedicineMaster_Mm_Code (Mm_Code),
    KEY IX_MedicineMaster_GenericName (MM_GenericName)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Stock per warehouse: 1 = Surat, 2 = Bilaspur.
CREATE TABLE IF NOT EXISTS WarehouseStock (
    Ws_WarehouseId int           NOT NULL,
    Mm_Code        varchar(50)   NOT NULL,
    Ws_Qty         decimal(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (Ws_WarehouseId, Mm_Code)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Draft purchase order (what the approval works on).
CREATE TABLE IF NOT EXISTS PoHeader_Draft (
    Po_DraftId     bigint       NOT NULL AUTO_INCREMENT,
    Po_Store_Code  varchar(50)  NULL,
    Po_Date        datetime     NULL,
    Po_Remarks     varchar(500) NULL,
    CposPO_status  int          NULL,
    CposPO_Remark  varchar(500) NULL,
    Po_UpdatedBy   int          NULL,
    Po_UpdatedDt   datetime     NULL,
    PRIMARY KEY (Po_DraftId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS PoItemDetail_Draft (
    Pid_Draftkey     bigint        NOT NULL AUTO_INCREMENT,
    Po_DraftId       bigint        NOT NULL,
    Pi_SrNo          int           NULL,
    Mm_Code          varchar(50)   NULL,
    Pi_ItemName      varchar(250)  NULL,
    Pi_Qty           decimal(18,3) NULL,
    Pi_Rate          decimal(18,2) NULL,
    suratstkqty      decimal(18,3) NULL,
    bilaspurstkqty   decimal(18,3) NULL,
    BehalfofMedicine varchar(50)   NULL,
    PRIMARY KEY (Pid_Draftkey),
    KEY IX_PoItemDetail_Draft_DraftId (Po_DraftId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Quantity of a draft line allocated to a warehouse (Po_VendorId 1/2).
CREATE TABLE IF NOT EXISTS PoDraft_WHMapping (
    Id                bigint        NOT NULL AUTO_INCREMENT,
    Po_DraftId        bigint        NOT NULL,
    Pid_Draftkey      bigint        NOT NULL,
    Mm_Code           varchar(50)   NULL,
    Po_VendorId       int           NOT NULL,
    Po_WH_AllocateQty decimal(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (Id),
    KEY IX_PoDraft_WHMapping_DraftId (Po_DraftId),
    KEY IX_PoDraft_WHMapping_Line (Pid_Draftkey)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Purchase order, one per warehouse (Po_VenId 1/2) made from an approved draft.
CREATE TABLE IF NOT EXISTS PoHeader (
    Id            bigint        NOT NULL AUTO_INCREMENT,
    Po_Key        decimal(18,0) NULL,
    Po_No         decimal(18,0) NULL,
    Po_Date       datetime      NULL,
    Po_Store_Code varchar(50)   NULL,
    Po_VenId      bigint        NULL,
    Po_BasicVal   decimal(18,2) NULL,
    Po_TotVal     decimal(18,2) NULL,
    Po_Remarks    varchar(500)  NULL,
    Po_CreatedBy  int           NULL,
    Po_CreatedDt  datetime      NULL,
    Po_DraftId    bigint        NULL,
    PRIMARY KEY (Id),
    KEY IX_PoHeader_Po_Key (Po_Key),
    KEY IX_PoHeader_DraftId (Po_DraftId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS PoItemDetail (
    Id               bigint        NOT NULL AUTO_INCREMENT,
    Pi_Key           decimal(18,0) NULL,
    Pi_PoKey         decimal(18,0) NOT NULL,
    Pi_SrNo          int           NULL,
    Mm_Code          varchar(50)   NULL,
    Pi_ItemName      varchar(250)  NULL,
    Pi_Qty           decimal(18,3) NULL,
    Pi_Rate          decimal(18,2) NULL,
    Pi_Amt           decimal(18,2) NULL,
    Pi_Net_Amt       decimal(18,2) NULL,
    Pi_Remarks       varchar(500)  NULL,
    BehalfofMedicine varchar(50)   NULL,
    PRIMARY KEY (Id),
    KEY IX_PoItemDetail_PoKey (Pi_PoKey)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP PROCEDURE IF EXISTS USP_PurchaseOrder_Operation;

DELIMITER //

CREATE PROCEDURE USP_PurchaseOrder_Operation(
    IN SP_Status         varchar(100),
    IN UserId            int,
    IN Po_DraftId        bigint,
    IN CposPO_status     int,
    IN CposPO_Remark     varchar(500),
    IN PO_key            decimal(18,0),
    IN Pid_Draftkey      bigint,
    IN Po_item_code      varchar(50),
    IN Po_WH_StkQty      decimal(18,3),
    IN Po_WH_AllocateQty decimal(18,3),
    IN Po_VendorId       int,
    IN BehalfofMedicine  varchar(50)
)
BEGIN
    DECLARE v_id   bigint;
    DECLARE v_srno int;
    DECLARE v_name varchar(250);
    DECLARE v_rate decimal(18,2);
    DECLARE v_msg  varchar(200);

    IF SP_Status = 'GetPoById' THEN
        -- PO_key = draft id. 1: draft header; 2: its lines with the allocated quantities.
        SELECT h.Po_DraftId, h.Po_Store_Code, h.Po_Date, h.Po_Remarks,
               h.CposPO_status, h.CposPO_Remark, h.Po_UpdatedBy, h.Po_UpdatedDt
          FROM PoHeader_Draft h
         WHERE h.Po_DraftId = PO_key;

        SELECT d.Pid_Draftkey, d.Po_DraftId, d.Pi_SrNo, d.Mm_Code, d.Pi_ItemName,
               d.Pi_Qty, d.Pi_Rate, d.suratstkqty, d.bilaspurstkqty, d.BehalfofMedicine,
               (SELECT COALESCE(SUM(w.Po_WH_AllocateQty), 0) FROM PoDraft_WHMapping w
                 WHERE w.Pid_Draftkey = d.Pid_Draftkey AND w.Po_VendorId = 1) AS suratwhqty,
               (SELECT COALESCE(SUM(w.Po_WH_AllocateQty), 0) FROM PoDraft_WHMapping w
                 WHERE w.Pid_Draftkey = d.Pid_Draftkey AND w.Po_VendorId = 2) AS bilaspurwhqty
          FROM PoItemDetail_Draft d
         WHERE d.Po_DraftId = PO_key
         ORDER BY d.Pi_SrNo, d.Pid_Draftkey;

    ELSEIF SP_Status = 'GetAlterProduct' THEN
        -- Active products with the same generic name as Po_item_code, other than it,
        -- with at least Po_WH_AllocateQty in stock in warehouse Po_VendorId.
        -- NULL warehouse or quantity: no stock filter.
        SELECT m.Mm_Code, m.Mm_Name, m.MM_GenericName, m.Mm_PurRate, m.Mm_MRP,
               s.Ws_Qty
          FROM MedicineMaster o
          JOIN MedicineMaster m
            ON m.MM_GenericName = o.MM_GenericName
           AND m.Mm_Code <> o.Mm_Code
           AND m.Mm_IsActive = 1
          LEFT JOIN WarehouseStock s
            ON s.Mm_Code = m.Mm_Code
           AND s.Ws_WarehouseId = Po_VendorId
         WHERE o.Mm_Code = Po_item_code
           AND (Po_VendorId IS NULL OR Po_WH_AllocateQty IS NULL
                OR COALESCE(s.Ws_Qty, 0) >= Po_WH_AllocateQty)
         ORDER BY m.Mm_Name, m.Mm_Code;

    ELSEIF SP_Status = 'PoStatusUpdateInDraftTable' THEN
        UPDATE PoHeader_Draft h
           SET h.CposPO_status = CposPO_status,
               h.CposPO_Remark = CposPO_Remark,
               h.Po_UpdatedBy  = UserId,
               h.Po_UpdatedDt  = NOW()
         WHERE h.Po_DraftId = Po_DraftId;
        -- Rows matched, not ROW_COUNT(): without the client flag CLIENT_FOUND_ROWS an
        -- update that changes nothing (same values within the same second) counts 0,
        -- and the caller treats 0 as "no such draft".
        SELECT COUNT(*) FROM PoHeader_Draft h WHERE h.Po_DraftId = Po_DraftId;

    ELSEIF SP_Status = 'DeletePoDraftMapping' THEN
        -- PO_key = draft id.
        DELETE w FROM PoDraft_WHMapping AS w WHERE w.Po_DraftId = PO_key;
        SELECT ROW_COUNT();

    ELSEIF SP_Status = 'UpdateWHPOdetails' THEN
        -- Po_WH_StkQty = Surat stock, Po_WH_AllocateQty = Bilaspur stock.
        UPDATE PoItemDetail_Draft d
           SET d.suratstkqty    = Po_WH_StkQty,
               d.bilaspurstkqty = Po_WH_AllocateQty
         WHERE d.Po_DraftId = Po_DraftId
           AND d.Pid_Draftkey = Pid_Draftkey;
        SELECT ROW_COUNT();

    ELSEIF SP_Status = 'InsertAlterPOProductDetail' THEN
        -- New draft line for the alternate product Po_item_code, standing in for BehalfofMedicine.
        SELECT m.Mm_Name, m.Mm_PurRate INTO v_name, v_rate
          FROM MedicineMaster m WHERE m.Mm_Code = Po_item_code LIMIT 1;
        SET v_srno = (SELECT COALESCE(MAX(d.Pi_SrNo), 0) + 1 FROM PoItemDetail_Draft d
                       WHERE d.Po_DraftId = Po_DraftId);
        INSERT INTO PoItemDetail_Draft
               (Po_DraftId, Pi_SrNo, Mm_Code, Pi_ItemName, Pi_Qty, Pi_Rate,
                suratstkqty, BehalfofMedicine)
        VALUES (Po_DraftId, v_srno, Po_item_code, v_name, Po_WH_AllocateQty, v_rate,
                Po_WH_StkQty, NULLIF(BehalfofMedicine, ''));
        SELECT LAST_INSERT_ID();

    ELSEIF SP_Status = 'SeveWhMapping' THEN
        INSERT INTO PoDraft_WHMapping
               (Po_DraftId, Pid_Draftkey, Mm_Code, Po_VendorId, Po_WH_AllocateQty)
        VALUES (Po_DraftId, Pid_Draftkey, Po_item_code, Po_VendorId, Po_WH_AllocateQty);
        SELECT LAST_INSERT_ID();

    ELSEIF SP_Status = 'InsertInPoheder' THEN
        -- PO_key = draft id, Po_VendorId = warehouse. Result: the new PO's key (0: no such draft).
        INSERT INTO PoHeader
               (Po_Date, Po_Store_Code, Po_VenId, Po_Remarks, Po_CreatedBy, Po_CreatedDt, Po_DraftId)
        SELECT NOW(), h.Po_Store_Code, Po_VendorId, h.Po_Remarks,
               COALESCE(UserId, h.Po_UpdatedBy), NOW(), h.Po_DraftId
          FROM PoHeader_Draft h
         WHERE h.Po_DraftId = PO_key;
        IF ROW_COUNT() > 0 THEN
            SET v_id = LAST_INSERT_ID();
            UPDATE PoHeader p SET p.Po_Key = v_id, p.Po_No = v_id WHERE p.Id = v_id;
            SELECT v_id AS Po_Key;
        ELSE
            SELECT 0 AS Po_Key;
        END IF;

    ELSEIF SP_Status = 'SevePOdetails' THEN
        -- PO_key = the PO; Po_WH_AllocateQty = quantity; rate from the draft line,
        -- else the product's purchase rate.
        SET v_name = COALESCE(
              (SELECT d.Pi_ItemName FROM PoItemDetail_Draft d
                WHERE d.Pid_Draftkey = Pid_Draftkey LIMIT 1),
              (SELECT m.Mm_Name FROM MedicineMaster m WHERE m.Mm_Code = Po_item_code LIMIT 1));
        SET v_rate = COALESCE(
              (SELECT d.Pi_Rate FROM PoItemDetail_Draft d
                WHERE d.Pid_Draftkey = Pid_Draftkey LIMIT 1),
              (SELECT m.Mm_PurRate FROM MedicineMaster m WHERE m.Mm_Code = Po_item_code LIMIT 1));
        SET v_srno = (SELECT COALESCE(MAX(i.Pi_SrNo), 0) + 1 FROM PoItemDetail i
                       WHERE i.Pi_PoKey = PO_key);
        INSERT INTO PoItemDetail
               (Pi_PoKey, Pi_SrNo, Mm_Code, Pi_ItemName, Pi_Qty, Pi_Rate, Pi_Amt, Pi_Net_Amt,
                BehalfofMedicine)
        VALUES (PO_key, v_srno, Po_item_code, v_name, Po_WH_AllocateQty, v_rate,
                ROUND(Po_WH_AllocateQty * v_rate, 2), ROUND(Po_WH_AllocateQty * v_rate, 2),
                NULLIF(BehalfofMedicine, ''));
        SET v_id = LAST_INSERT_ID();
        UPDATE PoItemDetail i SET i.Pi_Key = v_id WHERE i.Id = v_id;
        SELECT v_id AS Id;

    ELSEIF SP_Status = 'UpdatePohederTotal' THEN
        -- PO_key = the PO.
        UPDATE PoHeader p
           SET p.Po_BasicVal = (SELECT COALESCE(SUM(i.Pi_Amt), 0) FROM PoItemDetail i
                                 WHERE i.Pi_PoKey = p.Po_Key),
               p.Po_TotVal   = p.Po_BasicVal  -- assignments run left to right: the new basic value
         WHERE p.Po_Key = PO_key;
        SELECT ROW_COUNT();

    ELSE
        SET v_msg = CONCAT('USP_PurchaseOrder_Operation: unknown SP_Status ''',
                           COALESCE(SP_Status, 'NULL'), '''');
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = v_msg;
    END IF;
END //

DELIMITER ;
