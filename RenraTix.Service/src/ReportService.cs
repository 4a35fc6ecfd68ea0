/*
 * Fills WPF combo boxes used as report filters: one with employees queried from MySQL, one with
 * scan types read from the local ScanType.ini file. A single lazily created instance is shared
 * through Current. GenerateScanTypeDictionary builds the name-to-code map that LoadScanTypes then
 * binds, and both load methods log exceptions instead of throwing them.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using log4net;
using System.Data;
using System.Collections.Generic;
using RenraTix.Data.Mysql;

namespace RenraTix.Service
{
  public class ReportService
  {
    private static volatile ReportService singleton;
    private static object locker = new object();
    private readonly ILog log = LogManager.GetLogger("MV Log");
    private ReportService()
    {

    }

    public static ReportService Current
    {
      get
      {
        if (singleton == null)
        {
          // The second null check inside the lock stops two threads that both saw null from each
          // creating an instance.
          lock (locker)
          {
            if (singleton == null)
              singleton = new ReportService();
          }
        }

        return singleton;
      }
    }
    public void LoadScanMan(ComboBox comboBox, string queryParam, int comboxScanManSelectionStart, int comboxScanManSelectionLength)
    {
      // The typed text is kept before the items are cleared so it can be put back, with its caret
      // selection, after rebinding.
      string infoWorkerText = comboBox.Text;

      TextBox textBox = (TextBox)comboBox.Template.FindName("PART_EditableTextBox", comboBox);
      comboBox.ItemsSource = null;
      comboBox.Items.Clear();

      DataTable dt = null;
      try
      {
        //获取用户数据
        string queryWorkerSql = @"select 
                               emp.FUserCode as ScanManCode,
	                           emp.FUserName as ScanManName
                             from employee emp ";
        if (queryParam != null && queryParam.Trim() != String.Empty)
        {
          // Backslashes and quotes are doubled so the term stays inside the LIKE literal, e.g.
          // O'Neil becomes O''Neil; % and _ still act as wildcards.
          string escapedParam = queryParam.Replace("\\", "\\\\").Replace("'", "''");
          queryWorkerSql += " where emp.FUserCode like '%" + escapedParam + "%' or emp.FUserName like '%" + escapedParam + "%'";
        }

        DataSet ds = MySqlHelper.ExecuteDataSet(queryWorkerSql);
        if (ds?.Tables.Count > 0)
        {
          dt = ds.Tables[0];
          if (dt == null)
            return;

          //修改用户名  编号——姓名
          for (int i = 0; i < dt.Rows.Count; i++)
          {
            // Each display name becomes "code-name", so code 1001 with name Li shows as "1001-Li".
            dt.Rows[i]["ScanManName"] = dt.Rows[i]["ScanManCode"]?.ToString() + "-" + dt.Rows[i]["ScanManName"]?.ToString();
          }

          //插入“全部” 
          DataRow dr = dt.NewRow();
          // The "全部" row uses code -1 and is inserted at index 0 so it heads the list.
          dr["ScanManCode"] = "-1";
          dr["ScanManName"] = "全部";
          dt.Rows.InsertAt(dr, 0);
        }

        //绑定数据
        comboBox.ItemsSource = dt?.DefaultView;
        comboBox.Text = infoWorkerText;
        if (textBox != null)
        {
          textBox.SelectionStart = comboxScanManSelectionStart;
          textBox.SelectionLength = comboxScanManSelectionLength;
        }
      }
      catch (Exception exc)
      {
        log.Error(exc);
      }
    }

    public Dictionary<string, string> GenerateScanTypeDictionary(string wd)
    {
      Dictionary<string, string> scanTypeDict = new Dictionary<string, string>();
      // Maps the number to a letter: "1" gives 'A' and "2" gives 'B'. A non-numeric value makes
      // Int32.Parse throw, and nothing here catches it.
      char getWarehouse = Convert.ToChar(65 + Int32.Parse(wd) - 1);
      using (StreamReader sr = new StreamReader("ScanType.ini", Encoding.Default))
      {
        // Peek returns -1 at the end of the file, which ends the loop.
        while (sr.Peek() > 0)
        {
          string line = (sr.ReadLine()).Trim();
          if (line.Length == 0 || line.StartsWith("["))
            continue;
          // The first character picks the warehouse and the rest is split on '='; for
          // "A01=Inbound" the key is "Inbound" and the value is "01". A matching line without '='
          // throws, and so does a repeated name in Add.
          string[] tx = line.Substring(1).Split('=');
          if (line[0] == getWarehouse)
          {
            scanTypeDict.Add(tx[1].Trim(), tx[0].Trim());
          }
        }
      }

      return scanTypeDict;
    }

    public void LoadScanTypes(ComboBox comboBox, Dictionary<string, string> scanTypeDict)
    {
      try
      {
        comboBox.ItemsSource = null;
        comboBox.Items.Clear();
        ComboBoxItem item = null;
        item = new ComboBoxItem();
        item.Content = "全部";
        item.Tag = "-1";
        comboBox.Items.Add(item);

        foreach (var key in scanTypeDict.Keys)
        {
          item = new ComboBoxItem();
          item.Content = key;
          // Tag holds the code and Content holds the display name.
          item.Tag = scanTypeDict[key];
          comboBox.Items.Add(item);
        }
      }
      catch (Exception exc)
      {
        log.Error(exc);
      }
    }
  }
}
