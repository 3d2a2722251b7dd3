-- Local database of the program (BARSISERP.sdf), created by DBClass when the file is missing.
-- Plain CREATE TABLE / INSERT statements in SQL CE column types, each ending with a semicolon at the end of its line.

-- Start and sign-in
CREATE TABLE DBCONFIG_S (RFIRMNR smallint, RDEPTNR smallint, USERREF int, MACADDRESS nvarchar(50), FIRMDB nvarchar(50));
CREATE TABLE DBLICENSE_S (VERSNO int, VERSREV int);
CREATE TABLE YBITAKIP_S (BITREV smallint NOT NULL DEFAULT 3);
CREATE TABLE ONLINETABLE (tranname nvarchar(30), webservs nvarchar(30), conndef nvarchar(50), enabled nvarchar(1), contr nvarchar(20));
CREATE TABLE Applocale (MenuId int, AuthRead smallint, LanguageTR nvarchar(100));
CREATE TABLE MOD_TEXT (MOD_NO smallint, MOD_TEXT_ACTIVE nvarchar(100), LANGUAGE_TEXT_ACTIVE_TR nvarchar(100));
CREATE TABLE LANGUAGES_S (RECORD_ID int, PAGE_NAME nvarchar(50), LTR nvarchar(100));
CREATE TABLE BT_PDA (ID smallint);
CREATE TABLE USERS (ID int, USER_NAME nvarchar(50), USER_PASS nvarchar(50), S_REC_ID smallint, USER_STATUS smallint, USER_GROUP smallint);
CREATE TABLE USERRIGHTS (USERCODE nvarchar(50), AUTHORITY smallint, RIGHTLEVEL smallint);
CREATE TABLE MESSAGES (MSGNO smallint, LANGID nvarchar(10), MSGTEXT nvarchar(255));
CREATE TABLE CAPIDRIGHT (USERREF int, RIGHTITEM smallint, SEARCHKEY nvarchar(25));
CREATE TABLE STOREDSQL (NAME nvarchar(50), SEQNO int, SQLTEXT ntext);
CREATE TABLE YINVFIRM (FIRMNR smallint, YRNR nvarchar(10), YRDESCR nvarchar(50), APPROVE smallint);
CREATE TABLE YINVFRL (FIRMNR smallint, DEPTNR smallint, ACTIVE nvarchar(1), BEGDATE datetime, ENDDATE datetime, LOCALCTYPE smallint, REPCURR smallint, SETTRAN nvarchar(20));
CREATE TABLE APPLIST (ECRANAD nvarchar(50), ISLEMNO int, NETSONUCTIP nvarchar(20), NETSONUCREF int, KULANICI nvarchar(50), LANGID smallint, LANGINDEX smallint, FIRMNR int);
CREATE TABLE L_CAPIFIRM (NR smallint, NAME nvarchar(50));
CREATE TABLE L_CAPIDIV (NR smallint, FORMATOUTPUT nvarchar(50));

-- Sync
CREATE TABLE MIL_INFO (INIT_CODE nvarchar(50), INIT_TYPE nvarchar(50), INIT_DATE datetime, RDCNT int);
CREATE TABLE MIL_DATUP (BUSINESS int, SUBPROC nvarchar(50), SEQNO int, TYPE nchar(1), HTTP nvarchar(255), SQLCE nvarchar(50));
CREATE TABLE Varchar (Name nvarchar(50), Data nvarchar(255));
CREATE TABLE businput (nr int, mobile int, datasql int, time int, message nvarchar(255), viewed smallint);
CREATE TABLE CLMINFO (USRIDEN nvarchar(50), GRDNME nvarchar(50), FMODUL smallint, DOCIDEN smallint, CLMINFO image);
CREATE TABLE STINVTOT (invenno smallint, itemref int, onhand float);
CREATE TABLE CLTRANS (ref int, transstat smallint, debit float, credit float, branch smallint);
CREATE TABLE SLTRANS (itemref int, invenno smallint, iocode smallint, unit1 float, unit2 float, amount float);
CREATE TABLE TUSERS (USERREF int, FIRMNR smallint, L_BRANCHS nvarchar(100), L_DEPARTS nvarchar(100), L_WHOUSES nvarchar(100));
CREATE TABLE DAILYEXCHANGES (CRTYPE smallint, EDATE datetime, RATE float);

-- Cards
CREATE TABLE CLCARD (LOGICALREF int, CODE nvarchar(25), DEFINITION_ nvarchar(50), ADDR1 nvarchar(50), ADDR2 nvarchar(50), CITY nvarchar(20), TOWN nvarchar(20), TELCODES1 nvarchar(20), TELCODES2 nvarchar(20), FAXCODE1 nvarchar(20), INTERNETADDR nvarchar(50), PAYMENTREF int, SPECODE nvarchar(20), FIRMADNMNR smallint, LINENO_ smallint, BIRIMPB float, OPPOSTYPE smallint, ORIGFICHEREF int, PAYMENTORDER smallint, TRCURR smallint, FTIME int, COLLECTIONREF int);
CREATE TABLE SLSCLREL (SALESMANREF int, CLIENTREF int);
CREATE TABLE SHIPINFO (LOGICALREF int, CLIENTREF int, CODE nvarchar(25), NAME nvarchar(50));
CREATE TABLE ROUTE (LOGICALREF int, SALESMANREF int, CODE nvarchar(25), NAME nvarchar(50));
CREATE TABLE PAYPLANS (LOGICALREF int, CODE nvarchar(25));
CREATE TABLE SPECODES (SPECODE nvarchar(20), DEFINITION_ nvarchar(50));
CREATE TABLE CLRNUMS (CLCARDREF int, ACCOUNTREF int);
CREATE TABLE CLFLINE (CLIENTREF int, SIGN smallint, AMOUNT float, TRCURR smallint, CANCELLED smallint);
CREATE TABLE ITEMS (LOGICALREF int, CODE nvarchar(25), NAME nvarchar(50), MAINUNIT nvarchar(10), UNITSETREF int, MAINGROUP int, SUBGROUP int, USEF int, ATTRIBUTEREF int, ATTRIBUTETYPE smallint, BARCODE nvarchar(25), GRPCODE1 nvarchar(20), GRPCODE2 nvarchar(20), GRPCODE3 nvarchar(20), GRPCODE4 nvarchar(20), VATEXT float);
CREATE TABLE UNITSETF (LOGICALREF int, CODE nvarchar(25), DEPRSTORE int);
CREATE TABLE UNITSETL (LOGICALREF int, UNITSETREF int, CODE nvarchar(25), LINENR smallint, CONVFACT1 float, CONVFACT2 float);
CREATE TABLE UNITBARCODE (ITEMREF int, BARCODE nvarchar(25));
CREATE TABLE PRCLIST (LOGICALREF int, CARDREF int, UOMREF int, PTYPE smallint, CLIENTREF int, PRIORITY nvarchar(10), PRICE float);
CREATE TABLE CSATPRLTE (LOGICALREF int, CODE nvarchar(25));
CREATE TABLE ATTRIBSVAL (LOGICALREF int, ATTRIBTYP smallint, ATTRNAME nvarchar(50));
CREATE TABLE GRPCODE (LOGICALREF int, CODE nvarchar(25), CARDTYPE smallint, SPECODE nvarchar(20));
CREATE TABLE GROUPCODES (LOGICALREF int, CODE nvarchar(25), DEFINITION_ nvarchar(50), SPECODE nvarchar(20), CYPHERCODE smallint, CODETYPE smallint, SPECODE2 nvarchar(20), SPECODE3 nvarchar(20), SPECODE4 nvarchar(20), SPECODE5 nvarchar(20));
CREATE TABLE EMPLOYEE (LOGICALREF int, CODE nvarchar(25), NAME nvarchar(50), SURNAME nvarchar(50), DEPARTMENTREF int);
CREATE TABLE DEPARTMENT (LOGICALREF int, NAME nvarchar(50));
CREATE TABLE EMPLOYEELINES (EMPLOYEEREF int);
CREATE TABLE CAMPAIGNCARD (DEPARTMENT int);
CREATE TABLE XREPORTPARAMS (DEPARTMENT int);
CREATE TABLE ORDPLANNERPARAMS (DEPARTMENT int);
CREATE TABLE BARSISDEVICEUSERS (USERTYPE smallint, USERREF int);
CREATE TABLE BARSISROLEUSERS (USERTYPE smallint, USERREF int);
CREATE TABLE BARSISROLEAUTH (ROLETYPE smallint, ROLEREF int);

-- Documents
CREATE TABLE INVOICE (LOGICALREF int, GROSSTOTAL float, NETTOTAL float, TOTALDISCOUNTS float, TOTALVAT float, DATE_ datetime, FICHENO nvarchar(20), DOCODE nvarchar(30), SPECODE nvarchar(20), GENEXP1 nvarchar(50), GENEXP2 nvarchar(50), CLIENTREF int, FIRMADNMNR smallint);
CREATE TABLE STFICHE (LOGICALREF int, GROSSTOTAL float, NETTOTAL float, TOTALDISCOUNTS float, TOTALVAT float, DATE_ datetime, FICHENO nvarchar(20), DOCODE nvarchar(30), SPECODE nvarchar(20), GENEXP1 nvarchar(50), GENEXP2 nvarchar(50), CLIENTREF int, FIRMADNMNR smallint);
CREATE TABLE ORFICHE (LOGICALREF int, GROSSTOTAL float, NETTOTAL float, TOTALDISCOUNTS float, TOTALVAT float, DATE_ datetime, FICHENO nvarchar(20), DOCODE nvarchar(30), SPECODE nvarchar(20), GENEXP1 nvarchar(50), GENEXP2 nvarchar(50), CLIENTREF int, FIRMADNMNR smallint);
CREATE TABLE INVOICE_EXTENSION (INVOICEREF int, EDOCNO nvarchar(30), PAYMENTTYPE smallint, PAYMENTDATE datetime);
CREATE TABLE STFICHE_EXTENSION (INVOICEREF int, SHIPINFO nvarchar(50), PAYMENTTYPE smallint, PAYMENTDATE datetime);
CREATE TABLE ORFICHE_EXTENSION (INVOICEREF int, SHIPINFO nvarchar(50), PAYMENTTYPE smallint, PAYMENTDATE datetime);
CREATE TABLE INVOICE_TRANSACTIONS (INVOICEREF int, STOCKREF int, USREF int, VAT float, TOTAL float, DISTDISC float, CANCELLED smallint, LINETYPE smallint, BILLED smallint, LINENO_ smallint, RENDERNO smallint);
CREATE TABLE STFICHE_TRANSACTIONS (INVOICEREF int, STOCKREF int, USREF int, VAT float, TOTAL float, DISTDISC float, CANCELLED smallint, LINETYPE smallint, BILLED smallint, LINENO_ smallint, RENDERNO smallint);
CREATE TABLE ORFICHE_TRANSACTIONS (INVOICEREF int, STOCKREF int, USREF int, VAT float, TOTAL float, DISTDISC float, CANCELLED smallint, LINETYPE smallint, BILLED smallint, LINENO_ smallint, RENDERNO smallint);
-- Records queued for upload (MIL_DATUP.SQLCE names the table; ourTable reads the row by REF).
CREATE TABLE STRFIS (REF int);
CREATE TABLE STODEM (REF int);
CREATE TABLE STINVOI (REF int);
CREATE TABLE STLINE (REF int);
CREATE TABLE STXRAY (REF int);
CREATE TABLE COLLECTIONS (REF int);
CREATE TABLE STXRAYLINE (HEADERREF int, LINENO_ smallint);
CREATE TABLE WORKORDER (REF int, LOGICALREF int, FICHETYPE smallint);
CREATE TABLE WORKORDER_ACTION (workorder_ref int, OPERTYPE smallint, FICHENO nvarchar(20), CHECKUPREF int, IOLINENO_ smallint);
CREATE TABLE WORKORDER_CHECKUPS (REF int);
CREATE TABLE VISIT (VISIT_NO int, post_status smallint, status nchar(1));
CREATE TABLE VISIT_DET (VISIT_NO int);

-- Printing and layout
CREATE TABLE LABELLER (LOGICALREF int, LABELCODE nvarchar(50), PORTNAME nvarchar(50), TURKISHFONT smallint);
CREATE TABLE LABELSSET (LOGICALREF int, DOCUMENTNAME nvarchar(50), LABELSWIDTH smallint, LABELSHEIGHT smallint, MODULENR smallint, DOCIDENTIFIER smallint);
CREATE TABLE LABELSELEMENTS (LOGICALREF int, LABELSREF int, SEQUENCE smallint, LINENR smallint, DEVICEX smallint, DEVICEY smallint, DEVICEFONTSIZE smallint, FORBOLD smallint, FIELDID nchar(1), DATATYPE smallint, FORMATED nvarchar(50), FIELDNAME nvarchar(50));
CREATE TABLE zon_selectiongroup (LayoutGrupID int, layoutGrupNo nvarchar(20), layoutGrupName nvarchar(50), Orderint smallint, select_begindate nchar(10), select_begintime nchar(8), select_enddate nchar(10), select_endTime nchar(8), rowpos smallint, colpos smallint);
CREATE TABLE zon_selection (LayoutGrupID int, zone nchar(10), type nchar(10), startUnder nchar(10), startx smallint, starty smallint, stopx smallint, stopy nchar(10), zon_name nchar(30), zon_enName nchar(30), colpos smallint, rowpos smallint);

-- Rows
INSERT INTO DBLICENSE_S (VERSNO, VERSREV) VALUES (2, 16);

-- Start, sign-in and menu
-- The device's firm/period; MACADDRESS stays empty until the first start binds this device (RFIRMNR 0).
INSERT INTO DBCONFIG_S (RFIRMNR, RDEPTNR, USERREF, MACADDRESS, FIRMDB) VALUES (0, 1, 1, NULL, NULL);
INSERT INTO ONLINETABLE (tranname, webservs, conndef, enabled, contr) VALUES ('INVOICE', 'TEXT', '', '', '');
INSERT INTO ONLINETABLE (tranname, webservs, conndef, enabled, contr) VALUES ('GETINVPRM', 'X', '', '', '');
INSERT INTO ONLINETABLE (tranname, webservs, conndef, enabled, contr) VALUES ('GPS', '', '', 'X', '');
INSERT INTO ONLINETABLE (tranname, webservs, conndef, enabled, contr) VALUES ('APPMENUINDEX', '', '', '', 'ICON');
INSERT INTO ONLINETABLE (tranname, webservs, conndef, enabled, contr) VALUES ('OFFORON', '', '', 'X', '');
-- Menu captions (MenuId = the menu's Langnr; a module's entry carries its MOD_NO and, in AuthRead, its authority).
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (1, 1, 'Stoklar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (2, 2, 'Satış Faturası');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (3, 3, 'Sevk Siparişi');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (4, 4, 'İrsaliye');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (6, 6, 'Alış Siparişi');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (7, 7, 'Alış Faturası');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (8, 8, 'Ambar Fişi');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (9, 9, 'Cariler');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (11, 11, 'Ödeme Makbuzu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (12, 12, 'Tahsilat Makbuzu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (13, 13, 'Fiyat Sorgu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (15, 15, 'Teslimat Emri');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (16, 16, 'Teslimat Fişi');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (18, 18, 'Şirket Çıkışı');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (19, 19, 'Z Raporu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (20, 20, 'Servis Formu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (22, 22, 'Ayarlar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (23, 23, 'Ambalaj Boşaltma');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (24, 24, 'Ambalaj Yükleme');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (25, 25, 'Yazıcılar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (26, 26, 'Varsayılan Tasarım');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (27, 27, 'Bölge Tasarımı');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (28, 28, 'Kullanıcı Değiştir');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (30, 30, 'Bilgi Gönder');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (31, 31, 'Bilgi Al');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (32, 32, 'Konum');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (34, 38, 'Satış Raporu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (35, 39, 'Cari Ekstre');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (36, 40, 'Stok Raporu');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (37, 42, 'Rotalar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (38, 43, 'Mesajlar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (50, 0, 'Satış');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (51, 0, 'Belgeler');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (52, 0, 'Stok');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (53, 0, 'Raporlar');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (54, 0, 'Sistem');
INSERT INTO Applocale (MenuId, AuthRead, LanguageTR) VALUES (55, 0, 'Servis');
-- One row per module OpenModule opens, found by its menu caption.
INSERT INTO MOD_TEXT (MOD_NO, MOD_TEXT_ACTIVE, LANGUAGE_TEXT_ACTIVE_TR) SELECT MenuId, LanguageTR, LanguageTR FROM Applocale WHERE MenuId < 50;
-- Captions of the sign-in screen.
INSERT INTO LANGUAGES_S (RECORD_ID, PAGE_NAME, LTR) VALUES (1, 'GİRİŞ', 'Kullanıcı Girişi');
INSERT INTO LANGUAGES_S (RECORD_ID, PAGE_NAME, LTR) VALUES (2, 'KURBAN', 'Kullanıcı');
INSERT INTO LANGUAGES_S (RECORD_ID, PAGE_NAME, LTR) VALUES (3, 'PROGRAM', 'Şifre');
INSERT INTO LANGUAGES_S (RECORD_ID, PAGE_NAME, LTR) VALUES (4, 'ŞEBEKE', 'Şebeke');
-- This device (user group 1) and its user satis / 1234, with every module's right at every level (0 open, 1 new, 2 print, 3 delete) and 35 (sales link).
INSERT INTO BT_PDA (ID) VALUES (1);
INSERT INTO USERS (ID, USER_NAME, USER_PASS, S_REC_ID, USER_STATUS, USER_GROUP) VALUES (1, 'satis', '1234', 1, 1, 1);
INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) SELECT DISTINCT 'satis', AuthRead, 0 FROM Applocale WHERE AuthRead <> 0;
INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) VALUES ('satis', 35, 0);
INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) SELECT USERCODE, AUTHORITY, 1 FROM USERRIGHTS WHERE RIGHTLEVEL = 0 AND AUTHORITY <> 35;
INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) SELECT USERCODE, AUTHORITY, 2 FROM USERRIGHTS WHERE RIGHTLEVEL = 1;
INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) SELECT USERCODE, AUTHORITY, 3 FROM USERRIGHTS WHERE RIGHTLEVEL = 1;
-- Messages of the start and the menu.
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (23, 'TR', 'Aktivasyon okunamadı: ');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (24, 'TR', 'Demo kullanıcısı bu modülü açamaz.');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (25, 'TR', 'Yetkiniz yok');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (26, 'TR', 'Ayar bulunamadı, ayarları kontrol ediniz.');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (27, 'TR', 'Bilgiler gönderildi.');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (29, 'TR', 'Konum sorgulansın mı?');
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (30, 'TR', 'Büyük dosya alımı açıldı.');
-- The financial period of firm 0, period 1.
INSERT INTO YINVFIRM (FIRMNR, YRNR, YRDESCR, APPROVE) VALUES (0, '2026', '2026 Dönemi', 1);
INSERT INTO YINVFRL (FIRMNR, DEPTNR, ACTIVE, BEGDATE, ENDDATE, LOCALCTYPE, REPCURR, SETTRAN) VALUES (0, 1, 'X', '2026-01-01', '2026-12-31', 160, 160, '');

-- Printing
-- Form14 matches the items of order slips (module 15) through these two, for the barcode fields.
ALTER TABLE ITEMS ADD ORIGCASEREF int;
ALTER TABLE ITEMS ADD LINKTYPE smallint;

-- Screens: stock, price check, customers, routes, reports
-- The route screen's message when no customer row is selected.
INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (31, 'TR', 'Listeden bir müşteri seçiniz.');

-- Screens: settings, messages, document list and editor
-- Line types of the firm (FormVar reads <firm>_TURTIPLERI; this device's firm is 0).
CREATE TABLE [0_TURTIPLERI] (ID int, KODU nvarchar(25), ADI nvarchar(50), SATIRTIPI smallint);
