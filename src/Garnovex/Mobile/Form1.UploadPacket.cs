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
    /// Builds the upload packet for the document with key alref in tblName. It returns null when
    /// the header row is missing, and also when more than the two opening log messages were
    /// collected. Otherwise the packet holds the header columns, the resolved codes, and one list
    /// of line dictionaries per line table.
    /// </summary>
    public Dictionary<string, object> ourTableForCode(int alref, string tblName)
    {
      Form1.TableQuery tableQuery = new Form1.TableQuery();
      tableQuery.tblName = tblName;
      // These static delegates are assigned only when still null, so the first call fixes them for
      // every later call and every table.
      if (Form1.archiveNameMapper == null)
        Form1.archiveNameMapper = new Func<string, string>(WrapValue);
      if (Form1.tableNameMapper == null)
        Form1.tableNameMapper = new Func<string, string>(Identity);
      if (Form1.enumNameFormatter == null)
        Form1.enumNameFormatter = new Func<string, bool, string>(PassThrough);
      if (Form1.textEncoder == null)
        Form1.textEncoder = new Func<string, string>(QueryFirstValue);
      if (Form1.cellValueReader == null)
        Form1.cellValueReader = new Func<DataRow, DataColumn, object>(GetFormattedCellValue);
      // Every code lookup below formats its query and its ref value into this one template before
      // passing it to textEncoder.
      string source = ResourceDecryptor.DecryptResourceString(8214);
      List<string> additionalMessages = new List<string>();
      // The list always starts with these two entries, and the checks near the end compare against
      // that count of 2.
      additionalMessages.Add("METHOD: ourTableForCode START @ " + (object) DateTime.Now);
      additionalMessages.Add("QUERY MAIN TABLE: " + Form1.tableNameMapper(tblName) + " WHERE ALREF=" + (object) alref);
      bool flag = true;
      Dictionary<string, object> pkt = new Dictionary<string, object>();
      DataTable dataTable1 = Form1.Database.GetDataTable("SELECT * FROM " + Form1.tableNameMapper(tblName) + " WHERE ALREF=" + (object) alref);
      // With no header row there is nothing to send, so any archived copy under the same ALREF is
      // deleted and the caller gets null.
      if (dataTable1.Rows.Count.Equals(0))
      {
        flag = false;
        Form1.Database.PutDataTable("DELETE FROM " + Form1.archiveNameMapper(tblName) + " WHERE ALREF=" + (object) alref);
        return (Dictionary<string, object>) null;
      }
      // MACHINE_ID and TBL_SOURCE are added before the columns. Dictionary.Add throws
      // ArgumentException if a column or code key repeats a key already present.
      pkt.Add("MACHINE_ID", (object) Form1.machineId);
      pkt.Add("TBL_SOURCE", (object) tblName.Trim());
      // The table code is later used as the SIGN filter for cash and bank lines.
      short num1 = tableQuery.GetTableCode();
      DataRow dataRow1;
      // Order, client and production slips share one header loop. The other slip types each have
      // their own branch below.
      if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE") || tblName.Equals("PRFICHE"))
      {
        dataRow1 = dataTable1.Rows[0];
        foreach (DataColumn dc1 in (InternalDataCollectionBase) dataTable1.Columns)
        {
          pkt.Add(dc1.ColumnName, Form1.cellValueReader(dataRow1, dc1));
          if (dc1.ColumnName.Equals("CLIENTREF") || dc1.ColumnName.Equals("SUPPREF") || dc1.ColumnName.Equals("ACCOUNTREF"))
          {
            // A ref of 0 means no linked record, so no code is looked up. The cast throws
            // InvalidCastException if the column holds DBNull or a non-int value.
            if ((int) dataRow1[dc1] != 0)
            {
              // CLIENTREF, SUPPREF and ACCOUNTREF are all resolved through the same CLCARD lookup
              // and differ only in the output key.
              if (dc1.ColumnName.Equals("CLIENTREF"))
                pkt.Add("CLIENTCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow1[dc1])));
              if (dc1.ColumnName.Equals("SUPPREF"))
                pkt.Add("SUPPCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow1[dc1])));
              if (dc1.ColumnName.Equals("ACCOUNTREF"))
                pkt.Add("ACCCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow1[dc1])));
            }
          }
          else if (dc1.ColumnName.Equals("PROJECTREF") && (int) dataRow1[dc1] != 0)
            pkt.Add("PROJECTCODE", (object) Form1.textEncoder(string.Format(source, (object) "SELECT CODE FROM PROJECT WHERE ALREF={0}", (object) (int) dataRow1[dc1])));
          else if (dc1.ColumnName.Equals("PAYTERMREF") && (int) dataRow1[dc1] != 0)
            pkt.Add("PAYTERMCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.PAYPLANS.ToString(), false), (object) (int) dataRow1[dc1])));
        }
        // str2 names the line table, str3 the column linking a line to this header,
        // extraWhereClause an extra column to filter on, and str4 an extra marker put into the
        // line query.
        string str2 = string.Empty;
        string str3 = string.Empty;
        string extraWhereClause = string.Empty;
        string str4 = string.Empty;
        if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE"))
        {
          str2 = "ORFLINE";
          // CLFICHE and ORFICHE use swapped roles: each links lines through one column and filters
          // on the other.
          if (tblName.Equals("CLFICHE"))
          {
            str3 = "CLIENTORDER";
            extraWhereClause = "ORFICHEREF";
          }
          if (tblName.Equals("ORFICHE"))
          {
            str3 = "ORFICHEREF";
            extraWhereClause = "CLIENTORDER";
            // Only an ORFICHE with DISPTYPE 25 gets the EDITORDER marker in its line query. The
            // cast requires DISPTYPE to be stored as short.
            if ((short) dataRow1["DISPTYPE"] == (short) 25)
              str4 = "EDITORDER";
          }
        }
        if (tblName.Equals("PRFICHE"))
        {
          str2 = "PRFLINE";
          str3 = "PRFICHEREF";
          extraWhereClause = "DISPTYPE";
        }
        List<Dictionary<string, object>> dictionaryList1 = new List<Dictionary<string, object>>();
        // When extraWhereClause is empty, "4000" is appended instead of an extra " AND <column>=2"
        // condition.
        DataTable dataTable2 = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(9366) + Form1.tableNameMapper(str2) + ResourceDecryptor.DecryptResourceString(9398) + str3 + ResourceDecryptor.DecryptResourceString(9444) + (object) alref + ResourceDecryptor.DecryptResourceString(9450) + str4 + ResourceDecryptor.DecryptResourceString(9456) + (string.IsNullOrEmpty(extraWhereClause) ? "4000" : " AND " + extraWhereClause + "=2"));
        // Each line becomes its own dictionary holding every column plus any resolved codes.
        foreach (DataRow dataRow2 in (InternalDataCollectionBase) dataTable2.Rows)
        {
          Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
          foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable2.Columns)
          {
            dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow2, dc2));
            // SOURCEINDEX is tested against 2, then 4, then any other nonzero value. The first
            // match wins, so at most one SOURCECODE is added per column.
            if (dc2.ColumnName.Equals("STOCKREF") && (short) dataRow2[ResourceDecryptor.DecryptResourceString(9516)] == (short) 0)
              dictionary1.Add("STOCKCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.ITEMS.ToString(), false), (object) (int) dataRow2[dc2])));
            else if (dc2.ColumnName.Equals("SOURCEINDEX") && (short) dataRow2[ResourceDecryptor.DecryptResourceString(9582)] == (short) 2 && (int) dataRow2[ResourceDecryptor.DecryptResourceString(9602)] != 0)
              dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.DECARDS.ToString(), false), (object) (int) dataRow2[dc2])));
            else if (dc2.ColumnName.Equals("SOURCEINDEX") && (short) dataRow2[ResourceDecryptor.DecryptResourceString(9668)] == (short) 4 && (int) dataRow2[ResourceDecryptor.DecryptResourceString(9688)] != 0)
              dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.SRVCARD.ToString(), false), (object) (int) dataRow2[dc2])));
            else if (dc2.ColumnName.Equals("SOURCEINDEX") && (int) dataRow2[ResourceDecryptor.DecryptResourceString(9760)] != 0)
              dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) "UNKNOWN SOURCE, SOURCEREF={0}", (object) (int) dataRow2[dc2])));
            else if (dc2.ColumnName.Equals("UNITREF"))
              dictionary1.Add("UNITCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter("UNITSETF", false), (object) (int) dataRow2[dc2])));
          }
          dictionaryList1.Add(dictionary1);
        }
        // The line list is added even when it is empty, so the receiver always finds the key named
        // by str2.
        pkt.Add(str2, (object) dictionaryList1);
        if (tblName.Equals("CLFICHE") || tblName.Equals("ORFICHE"))
        {
          List<Dictionary<string, object>> dictionaryList2 = new List<Dictionary<string, object>>();
          // Discount and expense rows are matched by SOURCEINDEX equal to the header ALREF.
          DataTable dataTable3 = Form1.Database.GetDataTable("SELECT DOCODE, ACCSIGN, TOTAL, CLRTOTAL, REPORTRATE FROM " + Form1.tableNameMapper("ORFDISDOC") + " WHERE SOURCEINDEX=" + (object) alref);
          if (dataTable3.Rows.Count > 0)
          {
            foreach (DataRow dataRow2 in (InternalDataCollectionBase) dataTable3.Rows)
            {
              Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
              foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable3.Columns)
              {
                dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow2, dc2));
                if (dc2.ColumnName.Equals("DOCODE"))
                {
                  // Only rows with ACCSIGN 1 or 2 and a nonzero DOCODE get a DOCDEFINIT code.
                  // Other rows keep just their raw columns.
                  if ((int) (short) dataRow2["ACCSIGN"] == 2 || (int) (short) dataRow2["ACCSIGN"] == 1)
                  {
                    if ((int) dataRow2[dc2] != 0)
                      dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.tableNameMapper("DOCDEFINIT"), (object) (int) dataRow2[dc2])));
                  }
                }
              }
              dictionaryList2.Add(dictionary1);
            }
            // Unlike the line list, ORFDISDOC is added only when at least one row exists.
            pkt.Add("ORFDISDOC", (object) dictionaryList2);
          }
        }
      }
      else if (tblName.Equals("KSFICHE"))
      {
        DataRow dataRow2 = dataTable1.Rows[0];
        foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable1.Columns)
        {
          pkt.Add(dc2.ColumnName, Form1.cellValueReader(dataRow2, dc2));
          // AUXIL and AUTHCODE of 0 mean no reference. A nonzero AUTHCODE is resolved to a first
          // and last name rather than a code.
          if (dc2.ColumnName.Equals("AUXIL") && (int) dataRow2[dc2] != 0)
            pkt.Add("AUXILCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.KSCARD.ToString(), false), (object) (int) dataRow2[dc2])));
          else if (dc2.ColumnName.Equals("AUTHCODE") && (int) dataRow2[dc2] != 0)
            pkt.Add("AUTHNAME", (object) Form1.textEncoder(string.Format(source, (object) "SELECT FIRSTNAME || ' ' || LASTNAME FROM MERGRP WHERE ALREF={0}", (object) (int) dataRow2[dc2])));
        }
        List<Dictionary<string, object>> dictionaryList = new List<Dictionary<string, object>>();
        // Cash lines are filtered by this header and by the table code taken from GetTableCode.
        DataTable dataTable2 = Form1.Database.GetDataTable("SELECT CLCARDEX.* FROM " + Form1.tableNameMapper("KSLINES") + ResourceDecryptor.DecryptResourceString(10334) + (object) alref + ResourceDecryptor.DecryptResourceString(10402) + (object) num1);
        foreach (DataRow dataRow3 in (InternalDataCollectionBase) dataTable2.Rows)
        {
          Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
          foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable2.Columns)
          {
            dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow3, dc2));
            if (dc2.ColumnName.Equals("LOGICALREF") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("BOXOFFICECODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow3[dc2])));
            else if (dc2.ColumnName.Equals("SOURCECARD") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) "UNKNOWN", (object) (int) dataRow3[dc2])));
          }
          dictionaryList.Add(dictionary1);
        }
        pkt.Add("KSLINES", (object) dictionaryList);
      }
      else if (tblName.Equals("BANKSLIP"))
      {
        DataRow dataRow2 = dataTable1.Rows[0];
        foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable1.Columns)
        {
          pkt.Add(dc2.ColumnName, Form1.cellValueReader(dataRow2, dc2));
          // The client, cash box and bank account refs are resolved independently. Each one is
          // skipped when it is 0.
          if (dc2.ColumnName.Equals("CLIENTREF") && (int) dataRow2[dc2] != 0)
            pkt.Add("CLIENTCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow2[dc2])));
          else if (dc2.ColumnName.Equals("BOXOFFREF") && (int) dataRow2[dc2] != 0)
            pkt.Add("BOXOFFCODE", (object) Form1.textEncoder(string.Format(source, (object) "SELECT CODE FROM BOXOFF WHERE ALREF={0}", (object) (int) dataRow2[dc2])));
          else if (dc2.ColumnName.Equals(ResourceDecryptor.DecryptResourceString(10710)) && (int) dataRow2[dc2] != 0)
            pkt.Add(ResourceDecryptor.DecryptResourceString(10734), (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.BANKACC.ToString(), false), (object) (int) dataRow2[dc2])));
        }
        List<Dictionary<string, object>> dictionaryList = new List<Dictionary<string, object>>();
        // The bank lines query uses the same header key and SIGN filter as the CRREF query below.
        DataTable dataTable2 = Form1.Database.GetDataTable("SELECT * FROM " + Form1.tableNameMapper("BNFLINES") + " WHERE BNFICHEREF=" + (object) alref + (object) " AND SIGN=" + (object) num1);
        foreach (DataRow dataRow3 in (InternalDataCollectionBase) dataTable2.Rows)
        {
          Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
          foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable2.Columns)
          {
            dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow3, dc2));
            if (dc2.ColumnName.Equals("CLIENTREF") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("CLIENTCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow3[dc2])));
            else if (dc2.ColumnName.Equals("BOXOFFREF") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("BOXOFFCODE", (object) Form1.textEncoder(string.Format(source, (object) "SELECT CODE FROM BOXOFF WHERE ALREF={0}", (object) (int) dataRow3[dc2])));
            else if (dc2.ColumnName.Equals("BANKACCREF") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("BANKACCCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.BANKACC.ToString(), false), (object) (int) dataRow3[dc2])));
          }
          dictionaryList.Add(dictionary1);
        }
        pkt.Add("BNFLINES", (object) dictionaryList);
        dictionaryList = new List<Dictionary<string, object>>();
        // The first matching line supplies CRREF, which selects the counter lines sent as
        // EXCHLINES. A bank slip with no lines for this SIGN sends an empty EXCHLINES.
        DataTable crTable = Form1.Database.GetDataTable("SELECT CRREF FROM " + Form1.tableNameMapper("BNFLINES") + " WHERE BNFICHEREF=" + (object) alref + " AND SIGN=" + (object) num1);
        int num2 = crTable.Rows.Count == 0 ? 0 : (int) crTable.Rows[0][0];
        DataTable dataTable3 = crTable.Rows.Count == 0 ? new DataTable() : Form1.Database.GetDataTable("SELECT * FROM " + Form1.tableNameMapper("BNFLINES") + ResourceDecryptor.DecryptResourceString(11294) + (object) num2 + ResourceDecryptor.DecryptResourceString(11358) + (object) num1);
        foreach (DataRow dataRow3 in (InternalDataCollectionBase) dataTable3.Rows)
        {
          Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
          foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable3.Columns)
          {
            dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow3, dc2));
            if (dc2.ColumnName.Equals("BANKACCREF") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("BANKACCCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.BANKACC.ToString(), false), (object) (int) dataRow3[dc2])));
            else if (dc2.ColumnName.Equals("SOURCEINDEX") && (int) dataRow3[dc2] != 0)
              dictionary1.Add("SOURCECODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow3[dc2])));
          }
          dictionaryList.Add(dictionary1);
        }
        pkt.Add("EXCHLINES", (object) dictionaryList);
      }
      else if (tblName.Equals("POSTFICHE"))
      {
        foreach (DataColumn dc1 in (InternalDataCollectionBase) dataTable1.Columns)
        {
          // Only the first header row is used, even if the ALREF query returned more than one.
          pkt.Add(dc1.ColumnName, Form1.cellValueReader(dataTable1.Rows[0], dc1));
          DataRow dataRow = dataTable1.Rows[0];
          if (dc1.ColumnName.Equals("CLIENTREF") && (int) dataRow[dc1] != 0)
            pkt.Add("CLIENTCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow[dc1])));
          else if (dc1.ColumnName.Equals("PROJECTREF") && (int) dataRow[dc1] != 0)
            pkt.Add("PROJECTCODE", (object) Form1.textEncoder(string.Format(source, (object) "SELECT CODE FROM PROJECT WHERE ALREF={0}", (object) (int) dataRow[dc1])));
        }
        List<Dictionary<string, object>> dictionaryList = new List<Dictionary<string, object>>();
        // Posting lines are sent in ascending LINENO_ order so the receiver keeps their sequence.
        // They carry raw columns only, with no code lookups.
        DataTable dataTable2 = Form1.Database.GetDataTable("SELECT * FROM " + Form1.tableNameMapper("POSTFLINE") + ResourceDecryptor.DecryptResourceString(11680) + Form1.tableNameMapper(ResourceDecryptor.DecryptResourceString(11792)) + " WHERE POSTFICHEREF=" + (object) alref + " ORDER BY LINENO_ ASC");
        foreach (DataRow dataRow2 in (InternalDataCollectionBase) dataTable2.Rows)
        {
          Dictionary<string, object> dictionary1 = new Dictionary<string, object>();
          foreach (DataColumn dc2 in (InternalDataCollectionBase) dataTable2.Columns)
            dictionary1.Add(dc2.ColumnName, Form1.cellValueReader(dataRow2, dc2));
          dictionaryList.Add(dictionary1);
        }
        pkt.Add("POSTFLINE", (object) dictionaryList);
      }
      else if (tblName.Equals("INVOICE"))
      {
        // Invoices send the header and its codes only, with no line list.
        foreach (DataColumn dc1 in (InternalDataCollectionBase) dataTable1.Columns)
        {
          pkt.Add(dc1.ColumnName, Form1.cellValueReader(dataTable1.Rows[0], dc1));
          DataRow dataRow = dataTable1.Rows[0];
          if (dc1.ColumnName.Equals("CLIENTREF") && (int) dataRow[dc1] != 0)
            pkt.Add("CLIENTCODE", (object) Form1.textEncoder(string.Format(source, (object) Form1.enumNameFormatter(Form1.enumTables.CLCARD.ToString(), false), (object) (int) dataRow[dc1])));
          else if (dc1.ColumnName.Equals("PROJECTREF") && (int) dataRow[dc1] != 0)
            pkt.Add("PROJECTCODE", (object) Form1.textEncoder(string.Format(source, (object) "SELECT CODE FROM PROJECT WHERE ALREF={0}", (object) (int) dataRow[dc1])));
        }
      }
      // The log is written only when more than the two opening messages were collected.
      if (additionalMessages.Count > 2)
      {
        string str2 = "";
        foreach (string str3 in additionalMessages)
          str2 = str2 + str3 + "\r\n";
        // The log file sits in the folder the executing assembly was loaded from. Each write
        // appends one block with CRLF-separated messages.
        string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\AppLOGS.txt";
        using (StreamWriter streamWriter = new StreamWriter(path, true))
        {
          streamWriter.WriteLine(str2);
          streamWriter.Close();
        }
      }
      // flag is cleared only on the early return above, so here null comes only from the
      // collected-message check.
      if (!flag || additionalMessages.Count > 2)
        return (Dictionary<string, object>) null;
      return pkt;
    }
  }
}
