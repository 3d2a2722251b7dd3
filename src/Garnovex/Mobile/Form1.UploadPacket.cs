/*
 * Builds a dictionary packet for one record of a source table, found by alref, for upload. It
 * reads the header row and copies every column through cellValueReader. For reference columns it
 * adds a code, found by formatting the codeLookup template and passing it to firstValueQuery.
 * Depending on the table, it then collects line rows, discount rows or counter lines into lists
 * under their own keys. The four mapper and reader delegates are shared fields, filled with
 * defaults on first use, so whatever is assigned to them beforehand decides how names are mapped
 * and cells are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Strings;

namespace Garnovex.Mobile
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Returns null when no header row exists for alref, otherwise the packet. Keys are taken from
    /// column names, so a column already named like an added code key, such as CLIENTCODE, makes
    /// Dictionary.Add throw an ArgumentException.
    /// </summary>
    public Dictionary<string, object> ourTableForCode(int alref, string tblName)
    {
      // tableCode is read from this query once tblName is set; it later filters the KSLINES and
      // BNFLINES queries.
      TableQuery tableQuery = new TableQuery();
      tableQuery.tblName = tblName;
      // Each delegate gets a default only while it is null, so a mapper assigned before the first
      // call stays in use for every later call.
      if (archiveNameMapper == null)
        archiveNameMapper = new Func<string, string>(WrapValue);
      if (tableNameMapper == null)
        tableNameMapper = new Func<string, string>(Identity);
      if (enumNameFormatter == null)
        enumNameFormatter = new Func<string, bool, string>(PassThrough);
      if (firstValueQuery == null)
        firstValueQuery = new Func<string, string>(QueryFirstValue);
      if (cellValueReader == null)
        cellValueReader = new Func<DataRow, DataColumn, object>(GetFormattedCellValue);
      // Every code lookup below formats its query and its ref value into this one template before
      // passing it to firstValueQuery.
      string codeLookup = ResourceDecryptor.DecryptResourceString(8214);
      List<string> additionalMessages = new List<string>();
      additionalMessages.Add("METHOD: ourTableForCode START @ " + DateTime.Now);
      additionalMessages.Add("QUERY MAIN TABLE: " + tableNameMapper(tblName) + " WHERE ALREF=" + alref);
      bool hasHeader = true;
      Dictionary<string, object> pkt = new Dictionary<string, object>();
      // alref is concatenated straight into the SQL text, and tableNameMapper decides the physical
      // table name used here and in every later query.
      DataTable headerTable = Database.GetDataTable("SELECT * FROM " + tableNameMapper(tblName) + " WHERE ALREF=" + alref);
      if (headerTable.Rows.Count.Equals(0))
      {
        hasHeader = false;
        // With no live header row, the matching row under the archive name from archiveNameMapper
        // is removed, and no packet is built.
        Database.PutDataTable("DELETE FROM " + archiveNameMapper(tblName) + " WHERE ALREF=" + alref);
        return null;
      }
      pkt.Add("MACHINE_ID", machineId);
      // The trimmed name is stored, but every branch below compares the untrimmed tblName, so a
      // name with trailing spaces matches no branch and yields a packet with only these two keys.
      pkt.Add("TBL_SOURCE", tblName.Trim());
      short tableCode = tableQuery.GetTableCode();
      if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE") || tblName.Equals("PRFICHE"))
      {
        DataRow headerRow = headerTable.Rows[0];
        foreach (DataColumn column in headerTable.Columns)
        {
          // The raw column value is copied first, and the derived code key is added right after
          // it.
          pkt.Add(column.ColumnName, cellValueReader(headerRow, column));
          if (column.ColumnName.Equals("CLIENTREF") || column.ColumnName.Equals("SUPPREF") || column.ColumnName.Equals("ACCOUNTREF"))
          {
            // The cast expects a boxed int; a reference of zero adds no code key. For CLIENTREF
            // 57, the template is formatted with enumNameFormatter("CLCARD", false) and 57, and
            // the query result is stored as CLIENTCODE.
            if ((int) headerRow[column] != 0)
            {
              if (column.ColumnName.Equals("CLIENTREF"))
                pkt.Add("CLIENTCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
              // SUPPREF and ACCOUNTREF are resolved against the same CLCARD name as CLIENTREF, and
              // only the key they are stored under differs.
              if (column.ColumnName.Equals("SUPPREF"))
                pkt.Add("SUPPCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
              if (column.ColumnName.Equals("ACCOUNTREF"))
                pkt.Add("ACCCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
            }
          }
          else if (column.ColumnName.Equals("PROJECTREF") && (int) headerRow[column] != 0)
            pkt.Add("PROJECTCODE", firstValueQuery(string.Format(codeLookup, "SELECT CODE FROM PROJECT WHERE ALREF={0}", (int) headerRow[column])));
          else if (column.ColumnName.Equals("PAYTERMREF") && (int) headerRow[column] != 0)
            pkt.Add("PAYTERMCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.PAYPLANS.ToString(), false), (int) headerRow[column])));
        }
        // lineTableName names the line table, linkColumn the column linking a line to this header,
        // extraWhereClause an extra column to filter on, and lineMarker an extra marker put into the
        // line query.
        string lineTableName = string.Empty;
        string linkColumn = string.Empty;
        string extraWhereClause = string.Empty;
        string lineMarker = string.Empty;
        // CLFICHE and ORFICHE both read ORFLINE but swap the link and filter columns. An ORFICHE
        // header whose DISPTYPE, read as short, equals 25 also sets lineMarker to EDITORDER.
        if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE"))
        {
          lineTableName = "ORFLINE";
          if (tblName.Equals("CLFICHE"))
          {
            linkColumn = "CLIENTORDER";
            extraWhereClause = "ORFICHEREF";
          }
          if (tblName.Equals("ORFICHE"))
          {
            linkColumn = "ORFICHEREF";
            extraWhereClause = "CLIENTORDER";
            if ((short) headerRow["DISPTYPE"] == 25)
              lineMarker = "EDITORDER";
          }
        }
        // Only these three table names reach this point, so lineTableName is never left empty when
        // the line query runs.
        if (tblName.Equals("PRFICHE"))
        {
          lineTableName = "PRFLINE";
          linkColumn = "PRFICHEREF";
          extraWhereClause = "DISPTYPE";
        }
        List<Dictionary<string, object>> lines = new List<Dictionary<string, object>>();
        // The query is assembled from ResourceDecryptor segments around the mapped table, link
        // column, alref and lineMarker. An empty extraWhereClause appends 4000; otherwise, for
        // example for CLFICHE, it appends " AND ORFICHEREF=2".
        DataTable lineTable = Database.GetDataTable(ResourceDecryptor.DecryptResourceString(9366) + tableNameMapper(lineTableName) + ResourceDecryptor.DecryptResourceString(9398) + linkColumn + ResourceDecryptor.DecryptResourceString(9444) + alref + ResourceDecryptor.DecryptResourceString(9450) + lineMarker + ResourceDecryptor.DecryptResourceString(9456) + (string.IsNullOrEmpty(extraWhereClause) ? "4000" : " AND " + extraWhereClause + "=2"));
        foreach (DataRow lineRow in lineTable.Rows)
        {
          Dictionary<string, object> lineValues = new Dictionary<string, object>();
          foreach (DataColumn column in lineTable.Columns)
          {
            lineValues.Add(column.ColumnName, cellValueReader(lineRow, column));
            // STOCKCODE is added only when the short column named by the ResourceDecryptor string
            // is zero.
            if (column.ColumnName.Equals("STOCKREF") && (short) lineRow[ResourceDecryptor.DecryptResourceString(9516)] == 0)
              lineValues.Add("STOCKCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.ITEMS.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("SOURCEINDEX") && (short) lineRow[ResourceDecryptor.DecryptResourceString(9582)] == 2 && (int) lineRow[ResourceDecryptor.DecryptResourceString(9602)] != 0)
              lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.DECARDS.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("SOURCEINDEX") && (short) lineRow[ResourceDecryptor.DecryptResourceString(9668)] == 4 && (int) lineRow[ResourceDecryptor.DecryptResourceString(9688)] != 0)
              lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.SRVCARD.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("SOURCEINDEX") && (int) lineRow[ResourceDecryptor.DecryptResourceString(9760)] != 0)
              lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, "UNKNOWN SOURCE, SOURCEREF={0}", (int) lineRow[column])));
            else if (column.ColumnName.Equals("UNITREF"))
              lineValues.Add("UNITCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter("UNITSETF", false), (int) lineRow[column])));
          }
          lines.Add(lineValues);
        }
        // The line list is added even when it is empty, so the receiver always finds the key named
        // by lineTableName.
        pkt.Add(lineTableName, lines);
        if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE"))
        {
          List<Dictionary<string, object>> discounts = new List<Dictionary<string, object>>();
          // Discount rows are matched by SOURCEINDEX equal to alref, not by a header link column.
          DataTable discountTable = Database.GetDataTable("SELECT DOCODE, ACCSIGN, TOTAL, CLRTOTAL, REPORTRATE FROM " + tableNameMapper("ORFDISDOC") + " WHERE SOURCEINDEX=" + alref);
          // Unlike the line list, ORFDISDOC is added only when at least one discount row exists,
          // so the receiver may find no such key.
          if (discountTable.Rows.Count > 0)
          {
            foreach (DataRow discountRow in discountTable.Rows)
            {
              Dictionary<string, object> lineValues = new Dictionary<string, object>();
              foreach (DataColumn column in discountTable.Columns)
              {
                lineValues.Add(column.ColumnName, cellValueReader(discountRow, column));
                if (column.ColumnName.Equals("DOCODE"))
                {
                  // A DOCODE is resolved only when ACCSIGN is 1 or 2 and the code reference is
                  // nonzero. The template argument here is the mapped DOCDEFINIT table name, not
                  // an enumNameFormatter result.
                  if ((short) discountRow["ACCSIGN"] == 2 || (short) discountRow["ACCSIGN"] == 1)
                  {
                    if ((int) discountRow[column] != 0)
                      lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, tableNameMapper("DOCDEFINIT"), (int) discountRow[column])));
                  }
                }
              }
              discounts.Add(lineValues);
            }
            pkt.Add("ORFDISDOC", discounts);
          }
        }
      }
      else if (tblName.Equals("KSFICHE"))
      {
        DataRow headerRow = headerTable.Rows[0];
        foreach (DataColumn column in headerTable.Columns)
        {
          pkt.Add(column.ColumnName, cellValueReader(headerRow, column));
          // AUXIL resolves against the KSCARD name, and AUTHCODE is turned into a first and last
          // name joined by a space.
          if (column.ColumnName.Equals("AUXIL") && (int) headerRow[column] != 0)
            pkt.Add("AUXILCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.KSCARD.ToString(), false), (int) headerRow[column])));
          else if (column.ColumnName.Equals("AUTHCODE") && (int) headerRow[column] != 0)
            pkt.Add("AUTHNAME", firstValueQuery(string.Format(codeLookup, "SELECT FIRSTNAME || ' ' || LASTNAME FROM MERGRP WHERE ALREF={0}", (int) headerRow[column])));
        }
        List<Dictionary<string, object>> lines = new List<Dictionary<string, object>>();
        // The query selects only CLCARDEX columns, joining KSLINES through ResourceDecryptor
        // segments around alref and tableCode.
        DataTable lineTable = Database.GetDataTable("SELECT CLCARDEX.* FROM " + tableNameMapper("KSLINES") + ResourceDecryptor.DecryptResourceString(10334) + alref + ResourceDecryptor.DecryptResourceString(10402) + tableCode);
        foreach (DataRow lineRow in lineTable.Rows)
        {
          Dictionary<string, object> lineValues = new Dictionary<string, object>();
          foreach (DataColumn column in lineTable.Columns)
          {
            lineValues.Add(column.ColumnName, cellValueReader(lineRow, column));
            // Here LOGICALREF is treated as a CLCARD reference and its code is stored as
            // BOXOFFICECODE.
            if (column.ColumnName.Equals("LOGICALREF") && (int) lineRow[column] != 0)
              lineValues.Add("BOXOFFICECODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("SOURCECARD") && (int) lineRow[column] != 0)
              lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, "UNKNOWN", (int) lineRow[column])));
          }
          lines.Add(lineValues);
        }
        pkt.Add("KSLINES", lines);
      }
      else if (tblName.Equals("BANKSLIP"))
      {
        DataRow headerRow = headerTable.Rows[0];
        foreach (DataColumn column in headerTable.Columns)
        {
          pkt.Add(column.ColumnName, cellValueReader(headerRow, column));
          if (column.ColumnName.Equals("CLIENTREF") && (int) headerRow[column] != 0)
            pkt.Add("CLIENTCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
          else if (column.ColumnName.Equals("BOXOFFREF") && (int) headerRow[column] != 0)
            pkt.Add("BOXOFFCODE", firstValueQuery(string.Format(codeLookup, "SELECT CODE FROM BOXOFF WHERE ALREF={0}", (int) headerRow[column])));
          else if (column.ColumnName.Equals(ResourceDecryptor.DecryptResourceString(10710)) && (int) headerRow[column] != 0)
            pkt.Add(ResourceDecryptor.DecryptResourceString(10734), firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.BANKACC.ToString(), false), (int) headerRow[column])));
        }
        List<Dictionary<string, object>> lines = new List<Dictionary<string, object>>();
        // Lines are limited to those whose SIGN equals tableCode, so lines of another sign for the
        // same slip are left out.
        DataTable lineTable = Database.GetDataTable("SELECT * FROM " + tableNameMapper("BNFLINES") + " WHERE BNFICHEREF=" + alref + " AND SIGN=" + tableCode);
        foreach (DataRow lineRow in lineTable.Rows)
        {
          Dictionary<string, object> lineValues = new Dictionary<string, object>();
          foreach (DataColumn column in lineTable.Columns)
          {
            lineValues.Add(column.ColumnName, cellValueReader(lineRow, column));
            if (column.ColumnName.Equals("CLIENTREF") && (int) lineRow[column] != 0)
              lineValues.Add("CLIENTCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("BOXOFFREF") && (int) lineRow[column] != 0)
              lineValues.Add("BOXOFFCODE", firstValueQuery(string.Format(codeLookup, "SELECT CODE FROM BOXOFF WHERE ALREF={0}", (int) lineRow[column])));
            else if (column.ColumnName.Equals("BANKACCREF") && (int) lineRow[column] != 0)
              lineValues.Add("BANKACCCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.BANKACC.ToString(), false), (int) lineRow[column])));
          }
          lines.Add(lineValues);
        }
        pkt.Add("BNFLINES", lines);
        // A fresh list is made because the previous one is already stored under BNFLINES.
        lines = new List<Dictionary<string, object>>();
        // The first matching line supplies CRREF, which selects the counter lines sent as
        // EXCHLINES. A bank slip with no lines for this SIGN sends an empty EXCHLINES.
        DataTable crTable = Database.GetDataTable("SELECT CRREF FROM " + tableNameMapper("BNFLINES") + " WHERE BNFICHEREF=" + alref + " AND SIGN=" + tableCode);
        int crRef = crTable.Rows.Count == 0 ? 0 : (int) crTable.Rows[0][0];
        // An empty DataTable stands in when no CRREF was found, so the loop below adds nothing and
        // EXCHLINES is still added as an empty list.
        DataTable exchangeTable = crTable.Rows.Count == 0 ? new DataTable() : Database.GetDataTable("SELECT * FROM " + tableNameMapper("BNFLINES") + ResourceDecryptor.DecryptResourceString(11294) + crRef + ResourceDecryptor.DecryptResourceString(11358) + tableCode);
        foreach (DataRow lineRow in exchangeTable.Rows)
        {
          Dictionary<string, object> lineValues = new Dictionary<string, object>();
          foreach (DataColumn column in exchangeTable.Columns)
          {
            lineValues.Add(column.ColumnName, cellValueReader(lineRow, column));
            if (column.ColumnName.Equals("BANKACCREF") && (int) lineRow[column] != 0)
              lineValues.Add("BANKACCCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.BANKACC.ToString(), false), (int) lineRow[column])));
            else if (column.ColumnName.Equals("SOURCEINDEX") && (int) lineRow[column] != 0)
              lineValues.Add("SOURCECODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) lineRow[column])));
          }
          lines.Add(lineValues);
        }
        pkt.Add("EXCHLINES", lines);
      }
      else if (tblName.Equals("POSTFICHE"))
      {
        foreach (DataColumn column in headerTable.Columns)
        {
          // The header row is fetched again on each column, but it is always row zero, so the
          // result matches the other branches.
          pkt.Add(column.ColumnName, cellValueReader(headerTable.Rows[0], column));
          DataRow headerRow = headerTable.Rows[0];
          if (column.ColumnName.Equals("CLIENTREF") && (int) headerRow[column] != 0)
            pkt.Add("CLIENTCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
          else if (column.ColumnName.Equals("PROJECTREF") && (int) headerRow[column] != 0)
            pkt.Add("PROJECTCODE", firstValueQuery(string.Format(codeLookup, "SELECT CODE FROM PROJECT WHERE ALREF={0}", (int) headerRow[column])));
        }
        List<Dictionary<string, object>> lines = new List<Dictionary<string, object>>();
        // Lines are joined through a ResourceDecryptor segment to a second mapped table and
        // returned in ascending LINENO_ order. They are copied as is, with no code lookups.
        DataTable lineTable = Database.GetDataTable("SELECT * FROM " + tableNameMapper("POSTFLINE") + ResourceDecryptor.DecryptResourceString(11680) + tableNameMapper(ResourceDecryptor.DecryptResourceString(11792)) + " WHERE POSTFICHEREF=" + alref + " ORDER BY LINENO_ ASC");
        foreach (DataRow lineRow in lineTable.Rows)
        {
          Dictionary<string, object> lineValues = new Dictionary<string, object>();
          foreach (DataColumn column in lineTable.Columns)
            lineValues.Add(column.ColumnName, cellValueReader(lineRow, column));
          lines.Add(lineValues);
        }
        pkt.Add("POSTFLINE", lines);
      }
      else if (tblName.Equals("INVOICE"))
      {
        // INVOICE sends header columns with CLIENTCODE and PROJECTCODE only; no line key is added.
        foreach (DataColumn column in headerTable.Columns)
        {
          pkt.Add(column.ColumnName, cellValueReader(headerTable.Rows[0], column));
          DataRow headerRow = headerTable.Rows[0];
          if (column.ColumnName.Equals("CLIENTREF") && (int) headerRow[column] != 0)
            pkt.Add("CLIENTCODE", firstValueQuery(string.Format(codeLookup, enumNameFormatter(enumTables.CLCARD.ToString(), false), (int) headerRow[column])));
          else if (column.ColumnName.Equals("PROJECTREF") && (int) headerRow[column] != 0)
            pkt.Add("PROJECTCODE", firstValueQuery(string.Format(codeLookup, "SELECT CODE FROM PROJECT WHERE ALREF={0}", (int) headerRow[column])));
        }
      }
      // The log is written only when more than the two start messages were collected. The messages
      // are joined with CR LF line breaks.
      if (additionalMessages.Count > 2)
      {
        string log = "";
        foreach (string message in additionalMessages)
          log = log + message + "\r\n";
        // The file sits beside the executing assembly, and the true argument appends to it instead
        // of overwriting it.
        string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\AppLOGS.txt";
        using (StreamWriter streamWriter = new StreamWriter(path, true))
        {
          streamWriter.WriteLine(log);
          streamWriter.Close();
        }
      }
      // hasHeader is cleared only on the early return above, so here null comes only from the
      // collected-message check.
      if (!hasHeader || additionalMessages.Count > 2)
        return null;
      // The packet now holds MACHINE_ID, TBL_SOURCE, the header columns with their code keys, and
      // whatever line lists the branch for tblName added.
      return pkt;
    }
  }
}
