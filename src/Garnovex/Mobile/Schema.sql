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
CREATE TABLE STXRAYLINE (HEADERREF int, LINENO_ smallint);
CREATE TABLE WORKORDER (LOGICALREF int, FICHETYPE smallint);
CREATE TABLE WORKORDER_ACTION (workorder_ref int, OPERTYPE smallint, FICHENO nvarchar(20), CHECKUPREF int, IOLINENO_ smallint);
CREATE TABLE WORKORDER_CHECKUPS (REF int);
CREATE TABLE VISIT (VISIT_NO int, post_status smallint, status nchar(1));
CREATE TABLE VISIT_DET (VISIT_NO int);

-- Printing and layout
CREATE TABLE LABELLER (LOGICALREF int, LABELCODE nvarchar(50), PORTNAME nvarchar(50), TURKISHFONT smallint);
CREATE TABLE LABELSSET (LOGICALREF int, DOCUMENTNAME nvarchar(50), LABELSWIDTH smallint, LABELSHEIGHT smallint, MODULENR smallint, DOCIDENTIFIER smallint);
CREATE TABLE LABELSELEMENTS (LOGICALREF int, LABELSREF int, SEQUENCE smallint, LINENR smallint, DEVICEX smallint, DEVICEY smallint, DEVICEFONTSIZE smallint, FORBOLD smallint, FIELDID nchar(1), DATATYPE smallint, FORMATED nvarchar(50), FIELDNAME nvarchar(50));
CREATE TABLE zon_selectiongroup (LayoutGrupID int, layoutGrupNo nvarchar(20), layoutGrupName nvarchar(50), Orderint smallint, select_begindate nchar(10), select_begintime nchar(8), select_enddate nchar(10), select_endTime smallint, rowpos smallint, colpos smallint);
CREATE TABLE zon_selection (LayoutGrupID int, zone nchar(10), type nchar(10), startUnder nchar(10), startx smallint, starty smallint, stopx smallint, stopy nchar(10), zon_name nchar(30), zon_enName nchar(30), colpos smallint, rowpos smallint);

-- Rows
INSERT INTO DBLICENSE_S (VERSNO, VERSREV) VALUES (2, 16);
