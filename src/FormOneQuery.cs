/*
 * Checks amounts for names and ID numbers against a remote quota service, either one at a time
 * from the text box or in bulk from an Excel sheet loaded into the grid. The two bulk loaders
 * differ in how they read the sheet. One takes a four-column sheet as it is. The other merges a
 * five-column sheet by its first column, summing the fifth. Both reset the shared static counters
 * before RedrawList starts one Task per grid row; each task calls QueryCusQuotaData off the UI
 * thread and writes its cells back through Invoke. A separate path splits a workbook into 2000-row
 * files, and two links write embedded templates to disk and open them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Strings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SolriVo.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SplitExcel
{
    /// <summary>
    /// Grid cells 0 to 3 hold the input values (code, name, ID, money), and cells 4 to 6 receive
    /// the returned available amount, a status text and the server message.
    /// </summary>
    public class FormOneQuery : Office2007Form
    {
        /// <summary>
        /// Owns styleManager1, which is created with this container, and is released in Dispose.
        /// </summary>
        private IContainer components = null;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private ButtonX buttonX1;
        private ButtonX buttonXQuery;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXCheck;
        private LabelX labelX5;
        private SuperGridControl superGridControl1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn6;
        private GridColumn gridColumn5;
        private GridColumn gridColumn7;
        private LabelX labelX3;
        private LabelX labelX4;
        private LabelX label2;
        private ButtonX buttonX3;
        private LabelX label7;
        private ButtonX buttonX2;
        private LabelX labelX2;
        private StyleManager styleManager1;
        private Panel panel1;
        private LabelX labelX1;

        /// <summary>
        /// InitializeComponent must run before FormInitHandle, because FormInitHandle touches
        /// textBoxXCheck, which only exists after the designer code creates it.
        /// </summary>
        public FormOneQuery()
        {
            this.EnableGlass = false;
            InitializeComponent();
            FormInitHandle();
        }



        /// <summary>
        /// 列表刷新标识
        /// </summary>
        private static  Boolean POSTGRID_FLAG = true;

        /// <summary>
        /// 进度条总行
        /// </summary>
        private static int POST_PROGRESS_TOTAL = 0;

        /// <summary>
        /// 进度条当前行
        /// </summary>
        private static int POST_PROGRESS_CURRENT = 0;

        /// <summary>
        /// 进度条异常数量
        /// </summary>
        private static int POST_PROGRESS_SUCCESS_CURRENT = 0;


        /// <summary>
        /// Starts the same split flow as ButtonX3_Click.
        /// </summary>
        private void LinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            SelectExcel();
        }

        /// <summary>
        /// InitializeComponent later leaves the window maximized, so 1000x600 only takes effect as
        /// the restored size.
        /// </summary>
        private void FormInitHandle()
        {
            this.Width = 1000;
            this.Height = 600;
            /**textBoxXCheck对象的初始化*/
            textBoxXCheck.AutoSize = false;
            // The Height of 32 only sticks because AutoSize was turned off first; otherwise the
            // text box sizes itself to its font.
            textBoxXCheck.Height = 32;
        }

        /**刷新转换进度列表*/
        private  void RefreshPostProgress(String excelPath)
        {
            // Everything runs inside this.Invoke, so the Excel read and the grid fill happen on
            // the UI thread even though AsyncWaitHelper dispatches the action. A sheet without
            // exactly four columns shows a message and leaves the current grid untouched.
            Action taskAction = () =>
            {
                
                this.Invoke(new EventHandler(delegate {
                    DataTable dt = ExcelHelper.ReadExcelToDataTable(excelPath, 0);
                    if (dt.Columns.Count != 4)
                    {
                        MessageBox.Show("传入的excel格式不符合要求列数为4 Sheet1");
                        return;
                    }
                    this.superGridControl1.PrimaryGrid.Rows.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        GridRow row = this.superGridControl1.PrimaryGrid.NewRow();
                        row[0].Value = dt.Rows[i][0];
                        row[1].Value = dt.Rows[i][1];
                        row[2].Value = dt.Rows[i][2];
                        row[3].Value = dt.Rows[i][3];
                        // Cells 4 to 6 start empty and are filled later by DoCusQuotaQueryGo.
                        row[4].Value = "";
                        row[5].Value = "";
                        row[6].Value = "";
                        this.superGridControl1.PrimaryGrid.Rows.Add(row);
                    }
                    POST_PROGRESS_TOTAL = this.superGridControl1.PrimaryGrid.Rows.Count;
                    // Counters are reset before RedrawList starts any task, so the tasks count up
                    // from zero against the new total.
                    POST_PROGRESS_CURRENT = 0;
                    POST_PROGRESS_SUCCESS_CURRENT = 0;
                    CurrentProgressSet();

                    RedrawList(dt);
                   
                }));
              
            };
            AsyncWaitHelper.AsyncWaitDo(this, taskAction, () => { });
            
        }

        /**刷新合并后的进度列表*/
        private void RefreshPostProgress2(String excelPath)
        {
            // Same flow as RefreshPostProgress, but it expects five columns and first collapses
            // duplicate codes through InitRefreshPostProgress, so the grid holds one row per
            // distinct code.
            Action taskAction = () =>
            {
                this.Invoke(new EventHandler(delegate {
                    DataTable eDt = ExcelHelper.ReadExcelToDataTable(excelPath, 0);
                    if (eDt.Columns.Count != 5)
                    {
                        MessageBox.Show("传入的excel格式不符合要求列数为5 Sheet1");
                        return;
                    }
                    DataTable dt = InitRefreshPostProgress(eDt);
                    this.superGridControl1.PrimaryGrid.Rows.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        GridRow row = this.superGridControl1.PrimaryGrid.NewRow();
                        row[0].Value = dt.Rows[i][0];
                        row[1].Value = dt.Rows[i][1];
                        row[2].Value = dt.Rows[i][2];
                        row[3].Value = dt.Rows[i][3];
                        row[4].Value = "";
                        row[5].Value = "";
                        row[6].Value = "";
                        this.superGridControl1.PrimaryGrid.Rows.Add(row);
                    }
                    POST_PROGRESS_TOTAL = this.superGridControl1.PrimaryGrid.Rows.Count;
                    POST_PROGRESS_CURRENT = 0;
                    POST_PROGRESS_SUCCESS_CURRENT = 0;
                    CurrentProgressSet();

                    RedrawList(dt);
                }));
            };
            AsyncWaitHelper.AsyncWaitDo(this, taskAction, () => { });
        }

        /// <summary>
        /// Groups input rows by the trimmed first column and sums the fifth column. The input's
        /// fourth column is read by no step, and name and ID come from the first row of each code.
        /// Example: rows (A,…,100), (B,…,50), (A,…,25) give two rows, A with money "125" and B with
        /// "50". A money value that is not a number makes Convert.ToDecimal throw.
        /// </summary>
        private DataTable InitRefreshPostProgress(DataTable eDt)
        {
            DataTable dt = new DataTable("dt1");
            dt.Columns.Clear();
            dt.Columns.Add("nocode", typeof(string));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("id", typeof(string));
            dt.Columns.Add("money", typeof(string));
            dt.Columns.Add("is_distinct", typeof(int));
            dt.Columns["is_distinct"].AutoIncrement = true;
            dt.Columns["is_distinct"].AutoIncrementSeed = 0;
            dt.Columns["is_distinct"].AutoIncrementStep = 1;
            dt.Columns["is_distinct"].AllowDBNull = false;
            for (int i =0 ;i<eDt.Rows.Count;i++)
            {
                string nocode = eDt.Rows[i][0].ToString();
                nocode = nocode.Trim();
                string name = eDt.Rows[i][1].ToString();
                string id = eDt.Rows[i][2].ToString();
                string money = eDt.Rows[i][4].ToString();
                // Doubling single quotes keeps a code containing an apostrophe from breaking the
                // filter expression. Codes are unique in dt by construction, so the match count is
                // 0 or 1.
                DataRow[] selRows = dt.Select("nocode='"+nocode.Replace("'", "''")+"'","");
                if (selRows.Length == 1)
                {
                    int index = Convert.ToInt32(selRows[0]["is_distinct"]);
                    decimal  moneySum = Convert.ToDecimal(selRows[0]["money"]);
                    dt.Rows[index]["money"] = String.Format("{0}", moneySum + Convert.ToDecimal(money));
                }
                else
                {
                    DataRow drNew = dt.NewRow(); //dt1为表名，生成新行


                    drNew["nocode"] = nocode;
                    drNew["name"] = name;
                    drNew["id"] = id;
                    drNew["money"] = money;
                    
                    dt.Rows.Add(drNew); //增加新行到表
                }
            }
            return dt;
        }


        /**刷新网格的行*/
        private  void RedrawList(DataTable dt)
        {

            
            // gr is declared inside the loop, so each closure captures its own row. All tasks
            // start at once with no limit on how many run together.
            for (int i = 0; i < this.superGridControl1.PrimaryGrid.Rows.Count; i++)
            {
                GridRow gr = this.superGridControl1.PrimaryGrid.Rows[i] as GridRow;
                Task task = new Task(() =>
                {
                    DoCusQuotaQueryGo(gr);
                });
                task.Start();
            }
        }

        /**查询单行额度*/
        private void DoCusQuotaQueryGo(GridRow gr)
        {
            // Runs on a pool thread: the cells are read and the HTTP call is made here, and only
            // the writes go through Invoke. If cell 3 is not a number, Convert.ToDecimal throws
            // before any request, and the catch marks the row red.
            try
            {
                string name = gr[1].Value.ToString();
                string idnum = gr[2].Value.ToString();
                decimal money = Convert.ToDecimal(gr[3].Value.ToString());
                Result result = QueryCusQuotaData(name, idnum);
                // The grid is not thread-safe, so its cells are written on the UI thread.
                this.Invoke(new EventHandler(delegate {
                    // Only code "1" carries an info object with AVRAMTB; any other code, including
                    // the "0" from a failed request, takes the red branch with the message
                    // appended.
                    if ("1".Equals(result.code))
                    {
                        JObject info = (JObject)result.info;
                        gr[4].Value = info["AVRAMTB"].ToString();
                        decimal avlbQuota = Convert.ToDecimal(info["AVRAMTB"].ToString());
                        // The row turns red when the requested money reaches the available amount.
                        // Example: money 500 against AVRAMTB 300 is marked red; money 200 against
                        // 300 only gets the message.
                        if (money >= avlbQuota)
                        {
                            // This counter goes up each time a row is marked red, whether from an
                            // over-limit amount, a non-"1" code, or an exception.
                            Interlocked.Increment(ref POST_PROGRESS_SUCCESS_CURRENT);
                            gr[5].Value = StringTable.GetString(11679);
                            gr[5].CellStyles.Default.Background.Color1 = Color.Red;
                            gr[6].Value = result.message;
                        }
                        else
                        {
                            gr[6].Value = result.message;
                        }
                    }
                    else
                    {
                        Interlocked.Increment(ref POST_PROGRESS_SUCCESS_CURRENT);
                        gr[5].Value = StringTable.GetString(11686) + result.message;
                        gr[6].Value = result.message;
                        gr[5].CellStyles.Default.Background.Color1 = Color.Red;
                        gr[6].CellStyles.Default.Background.Color1 = Color.Red;
                    }
                }));
            }
            catch (Exception ex)
            {
                Interlocked.Increment(ref POST_PROGRESS_SUCCESS_CURRENT);
                this.Invoke(new EventHandler(delegate {
                    gr[5].Value = StringTable.GetString(11672) + ex.Message;
                    gr[5].CellStyles.Default.Background.Color1 = Color.Red;
                }));
            }
            // Runs for every row whatever the outcome, so POST_PROGRESS_CURRENT reaches
            // POST_PROGRESS_TOTAL once all tasks have finished.
            Interlocked.Increment(ref POST_PROGRESS_CURRENT);
            CurrentProgressSet();
        }

        /**写出模板并打开*/
        private void WriteTplFileToAppPath()
        {
            // The path has no folder, so the file lands in the current working directory. Its name
            // is a text, then the current time in a string-table format, then an extension.
            // Process.Start then hands it to the system to open.
            string fileName = StringTable.GetString(9189);
            DateTime now = DateTime.Now;
            string filePath = fileName + now.ToString(StringTable.GetString(9297)) + StringTable.GetString(7742);
            byte[] bytes = QuotaTemplates.cusQutaTpl;
            File.WriteAllBytes(filePath, bytes);
            Process.Start(filePath);
        }

        /**写出模板2并打开*/
        private void WriteTplFileToAppPath2()
        {
            // Same as WriteTplFileToAppPath, but writes the second embedded template under a
            // different name.
            string fileName = StringTable.GetString(9241);
            DateTime now = DateTime.Now;
            string filePath = fileName + now.ToString(StringTable.GetString(9297)) + StringTable.GetString(7742);
            byte[] bytes = QuotaTemplates.cusQutaTpl2;
            File.WriteAllBytes(filePath, bytes);
            Process.Start(filePath);
        }

        private void SelectExcel()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel表|*.xlsx|Excel表2003|*.xls";
            // FilterIndex is 1-based, so the dialog opens with the second filter (*.xls) selected.
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SplitExcelFile(dialog.FileName);
            }
        }

        /**按行数拆分Excel*/
        private void SplitExcelFile(string excelPath)
        {
            // Sheet 0 is the main table and sheet 1 the detail table. With fewer than 2000 main
            // rows, only a tip is shown and no file is written; exactly 2000 rows gives a single
            // part.
            DataTable mainDt = ExcelHelper.ReadExcelToDataTable(excelPath, 0);
            DataTable detailDt = ExcelHelper.ReadExcelToDataTable(excelPath, 1);
            int rowsNum = 2000;
            if (mainDt.Rows.Count < rowsNum)
            {
                ShowSplitTips(excelPath + StringTable.GetString(10252));
                return;
            }
            DataSet ds = splitDataTable(mainDt, rowsNum);
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable partDt = ds.Tables[i];
                // Clone copies the detail schema without rows, so each part gets only the detail
                // rows whose key matches one of its own main rows.
                DataTable partDetailDt = detailDt.Clone();
                for (int j = 0; j < partDt.Rows.Count; j++)
                {
                    // The key is quote-doubled and placed between the filter prefix and a closing
                    // quote, so keys containing apostrophes still form a valid expression.
                    string key = Convert.ToString(partDt.Rows[j][StringTable.GetString(10296)]).Replace("'", "''");
                    foreach (DataRow dr in detailDt.Select(StringTable.GetString(10281) + key + "'"))
                    {
                        partDetailDt.ImportRow(dr);
                    }
                }
                ShowSplitTips(StringTable.GetString(10305) + ds.Tables.Count.ToString());
                // Parts are numbered from 1 in the saved file names, after the source path and a
                // suffix.
                string savePath = excelPath + StringTable.GetString(10330) + (i + 1) + StringTable.GetString(7766);
                ExcelHelper.SaveTablesToFile(partDt, partDetailDt, savePath);
            }
            ShowSplitTips(excelPath + StringTable.GetString(10333));
        }


        public DataSet splitDataTable(DataTable originalTab, int rowsNum)
        {
            // With rowsNum 2000, 4500 rows give (4500-1)/2000+1 = 3 tables holding 2000, 2000 and
            // 500 rows, and 4000 rows give 2. Only the last table takes the remainder.
            int tabCount = (originalTab.Rows.Count - 1) / rowsNum+1; //把源DataTalbe以rowsNum条数据为一组，分为tabCount组
            DataSet ds = new DataSet();

                // One table results whenever the row count is 1 to rowsNum. An empty table also
                // gives one, because (0-1)/2000 truncates to 0 and 0+1 is 1, so the source table
                // itself goes into the DataSet.
                if (tabCount == 1)
                {
                    ds.Tables.Add(originalTab);
                }
                else
                {
                   
                    DataTable[] dtArray = new DataTable[tabCount]; //根据组数定义新的数据DataTable 组
                    //循环把源DataTable格式赋值给dtArray每个DataTable
                    for (int k = 0; k < tabCount; k++)
                    {
                        // The new tables copy only column names and types, not constraints or
                        // keys; ImportRow then copies the values over.
                        dtArray[k] = new DataTable();
                        foreach (DataColumn col in originalTab.Columns)
                        {
                            dtArray[k].Columns.Add(col.ColumnName, col.DataType);
                        }
                    }
                    //把源DataTalbe数据添加到新start

                    for (int i = 0; i < tabCount; i++)
                    {
                        if (i != tabCount - 1)
                        {
                            // Every table except the last takes exactly rowsNum rows, from
                            // i*rowsNum up to but not including (i+1)*rowsNum.
                            for (int j = i * rowsNum; j < (i + 1) * rowsNum; j++)
                            {
                                dtArray[i].ImportRow(originalTab.Rows[j]);
                            }
                        }
                        else
                        {
                            for (int j = i * rowsNum; j < originalTab.Rows.Count; j++)
                            {
                                dtArray[i].ImportRow(originalTab.Rows[j]);
                            }
                        }
                    }
                    //数据添加到新end
                    //添加datatable到dataset
                    foreach (DataTable item in dtArray)
                    {
                        ds.Tables.Add(item);
                    }
                }
            return ds;
         }

        /// <summary>
        /// Writes label7 directly, so it must be called on the UI thread, as the click-driven
        /// SplitExcelFile is.
        /// </summary>
        private void ShowSplitTips(string msg)
        {
            this.label7.Text = msg;
        }

        /// <summary>
        /// Wired to buttonX1 in InitializeComponent; it loads the four-column layout.
        /// </summary>
        private void SelectExcelFileHandle(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel表|*.xlsx|Excel表2003|*.xls";
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filePath = dialog.FileName;
                this.RefreshPostProgress(filePath);
            }
        }

        private void SuperGridControl1_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            // Turns the row-number column back on for the panel that finished binding.
            e.GridPanel.ShowRowGridIndex = true;
        }

        //更改进度值
        private void CurrentProgressSet()
        {
            // Invoke marshals the update, so task threads can call this. It blocks each caller
            // until the UI thread has run it. With a total of 10, 3 rows done and 1 marked red,
            // the label reads "处理中 总数10/3 成功 1".
            this.Invoke(new EventHandler(delegate {

                this.label7.Text = "处理中 总数" + POST_PROGRESS_TOTAL+"/"+ POST_PROGRESS_CURRENT+" 成功 "+ POST_PROGRESS_SUCCESS_CURRENT;
            }));
                
        }

        /**查数*/
        private void queryHandle(object sender, EventArgs e)
        {
            // An empty box returns without any message. Input must split on '/' into exactly two
            // parts; "a" or "a/b/c" only shows the format hint in label2.
            if (String.IsNullOrEmpty(textBoxXCheck.Text))
            {
                return;
            }
            string authorize = textBoxXCheck.Text;
            string[] account = authorize.Split('/');
            string name = authorize;
            string idnum = authorize;
            if (account.Length == 2)
            {
                name = account[0];
                idnum = account[1];
            }
            else
            {
                DoUIUpdate("请填写厂商/IP规范的厂商账户和地址，ip为:203.0.113.10/203.0.113.10");
                return;
            }
            // The HTTP call runs through AsyncWaitHelper, and its message comes back through
            // DoUIUpdate.
            Action action = () => {
                Result result = QueryCusQuotaData(name, idnum);
                DoUIUpdate(result.message);
            };
            AsyncWaitHelper.AsyncWaitDo(this, action, () => { });

        }

        

        private void DoUIUpdate(string msg)
        {
            // Invoke makes this callable from the background action passed to AsyncWaitHelper.
            this.Invoke(new EventHandler(delegate
            {
                this.label2.Text = msg;
            }));
        }

        /// <summary>
        /// Static and using only locals, so the parallel grid tasks can call it at the same time.
        /// It posts the fields as a form and reads "result" into code, "infoext" into message, and
        /// "info" into info.
        /// </summary>
        public static Result QueryCusQuotaData(string name,string idnum)
        {
            Result result = null;
            Dictionary<string, string> parasMap = new Dictionary<string, string>();
            parasMap.Add("name", name);
            parasMap.Add("idnum",idnum);
            parasMap.Add("cardtype", StringTable.GetString(10357));
            parasMap.Add("phone", "");
            try
            {
                // Sits inside the try, so an exception from this point onward yields code "0" with
                // the exception text in message.
                parasMap.Add("zaldenia_ajax_type", StringTable.GetString(10357));
                //获取数据
                var cusQuotaInfoReturn = HttpHelpers.Post(Config.HTTP_CUS_QUOTA_URL, parasMap, null);
                //解析数据
                JObject cusQuotaJson = (JObject)JsonConvert.DeserializeObject(cusQuotaInfoReturn);
                result = new Result();
                result.code = cusQuotaJson["result"].ToString();
                result.message = cusQuotaJson["infoext"].ToString();
                // info is stored before the code check, so non-"1" responses still carry whatever
                // info the server sent.
                result.info = cusQuotaJson["info"];
                if ("1".Equals(result.code))
                {
                    JObject jn = (JObject)cusQuotaJson["info"];
                    string totalQuotaStr = jn["AVRAMTB"].ToString();
                    string curQuotaStr = jn["AVRAMTA"].ToString();
                    // For code "1", the server's infoext is replaced by a message built from
                    // AVRAMTB and AVRAMTA between two string-table texts.
                    result.message = StringTable.GetString(8844) + totalQuotaStr + StringTable.GetString(8855) + curQuotaStr;
                }
            }
            catch(Exception ex)
            {
                // Covers network errors, non-object JSON that fails the JObject cast, and missing
                // keys whose null ToString throws.
                result = new Result();
                result.code = "0";
                result.message = "请求失败"+ex.Message+StringTable.GetString(8892);
            }
            return result;
        }

        private void TextBoxXCheck_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ('\r') repeats the same parsing, hint and background query as queryHandle.
            if (e.KeyChar == '\r') {
                if (!String.IsNullOrEmpty(textBoxXCheck.Text))
                {
                    string textNum = textBoxXCheck.Text;
                    string[] account = textNum.Split('/');
                    string name = textNum;
                    string idnum = textNum;
                    if (account.Length == 2)
                    {
                        name = account[0];
                        idnum = account[1];
                    }
                    else
                    {
                        this.DoUIUpdate("请填写厂商/IP规范的厂商账户和地址，ip为:203.0.113.10/203.0.113.10");
                        return;
                    }
                    Action action = () => {
                        Result result = QueryCusQuotaData(name, idnum);
                        DoUIUpdate(result.message);
                    };
                    AsyncWaitHelper.AsyncWaitDo(this, action, () => { });
                }
          }
        }

        private void SelectFileHandle(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel表|*.xlsx|Excel表2003|*.xls";
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filePath = dialog.FileName;
                // Wired to buttonX2; it loads the five-column layout that gets merged by code.
                this.RefreshPostProgress2(filePath);
            }
        }

        /// <summary>
        /// Wired to the labelX3 link; writes and opens the first template.
        /// </summary>
        private void GenerateTplHandle(object sender, EventArgs e)
        {
            WriteTplFileToAppPath();
        }

        /// <summary>
        /// Wired to the labelX2 link; writes and opens the second template.
        /// </summary>
        private void LabelX2_Click(object sender, EventArgs e)
        {
            WriteTplFileToAppPath2();
        }

        /// <summary>
        /// Wired to buttonX3; opens the dialog and splits the chosen workbook.
        /// </summary>
        private void ButtonX3_Click(object sender, EventArgs e)
        {
            SelectExcel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns are added in the order 1, 2, 3, 4, 6, 5, 7, so cell index 4 is gridColumn6
        /// and index 5 is gridColumn5. Code indexes cells by this order, not by the field numbers.
        /// Event wiring for every button and link is also set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOneQuery));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.label7 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.label2 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonXQuery = new DevComponents.DotNetBar.ButtonX();
            this.textBoxXCheck = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panel1);
            this.panelEx1.Controls.Add(this.superGridControl1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 223);
            this.panelEx1.Name = StringTable.GetString(9515);
            this.panelEx1.Size = new System.Drawing.Size(1056, 220);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 35;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.buttonX1);
            this.panel1.Controls.Add(this.buttonX2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.labelX2);
            this.panel1.Controls.Add(this.buttonX3);
            this.panel1.Controls.Add(this.labelX3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = StringTable.GetString(9372);
            this.panel1.Size = new System.Drawing.Size(1056, 84);
            this.panel1.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font(StringTable.GetString(10392), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.FontBold = true;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(14, 6);
            this.labelX1.Name = StringTable.GetString(10397);
            this.labelX1.Size = new System.Drawing.Size(79, 20);
            this.labelX1.TabIndex = 33;
            this.labelX1.Text = StringTable.GetString(10412);
            this.labelX1.WordWrap = true;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Font = new System.Drawing.Font(StringTable.GetString(10392), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonX1.Location = new System.Drawing.Point(14, 32);
            this.buttonX1.Name = StringTable.GetString(10423);
            this.buttonX1.Size = new System.Drawing.Size(123, 32);
            this.buttonX1.TabIndex = 21;
            this.buttonX1.Text = StringTable.GetString(9670);
            this.buttonX1.Click += new System.EventHandler(this.SelectExcelFileHandle);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Font = new System.Drawing.Font(StringTable.GetString(10392), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonX2.Location = new System.Drawing.Point(705, 35);
            this.buttonX2.Name = StringTable.GetString(10438);
            this.buttonX2.Size = new System.Drawing.Size(121, 32);
            this.buttonX2.TabIndex = 29;
            this.buttonX2.Text = StringTable.GetString(10461);
            this.buttonX2.Click += new System.EventHandler(this.SelectFileHandle);
            // 
            // label7
            // 
            this.label7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font(StringTable.GetString(10392), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(301, 41);
            this.label7.Name = StringTable.GetString(10480);
            this.label7.Size = new System.Drawing.Size(255, 23);
            this.label7.TabIndex = 28;
            this.label7.Text = StringTable.GetString(10519);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelX2.Font = new System.Drawing.Font(StringTable.GetString(10392), 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(692, 6);
            this.labelX2.Name = StringTable.GetString(10556);
            this.labelX2.Size = new System.Drawing.Size(98, 23);
            this.labelX2.TabIndex = 30;
            this.labelX2.Text = StringTable.GetString(10587);
            this.labelX2.Click += new System.EventHandler(this.LabelX2_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.Font = new System.Drawing.Font(StringTable.GetString(10392), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonX3.Location = new System.Drawing.Point(154, 32);
            this.buttonX3.Name = StringTable.GetString(9679);
            this.buttonX3.Size = new System.Drawing.Size(128, 32);
            this.buttonX3.TabIndex = 25;
            this.buttonX3.Text = StringTable.GetString(10604);
            this.buttonX3.Click += new System.EventHandler(this.ButtonX3_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelX3.Font = new System.Drawing.Font(StringTable.GetString(10392), 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX3.ForeColor = System.Drawing.Color.Red;
            this.labelX3.Location = new System.Drawing.Point(95, 3);
            this.labelX3.Name = StringTable.GetString(9707);
            this.labelX3.Size = new System.Drawing.Size(93, 23);
            this.labelX3.TabIndex = 22;
            this.labelX3.Text = StringTable.GetString(10609);
            this.labelX3.Click += new System.EventHandler(this.GenerateTplHandle);
            // 
            // superGridControl1
            // 
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.superGridControl1.Location = new System.Drawing.Point(116, 127);
            this.superGridControl1.Name = StringTable.GetString(9458);
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.AllowRowHeaderResize = true;
            this.superGridControl1.PrimaryGrid.AllowRowResize = true;
            this.superGridControl1.PrimaryGrid.AutoHideDeletedRows = false;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn3);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn6);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn5);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn7);
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.Size = new System.Drawing.Size(759, 85);
            this.superGridControl1.TabIndex = 0;
            this.superGridControl1.Text = StringTable.GetString(9498);
            this.superGridControl1.DataBindingComplete += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridDataBindingCompleteEventArgs>(this.SuperGridControl1_DataBindingComplete);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Name = StringTable.GetString(10622);
            this.gridColumn1.Width = 150;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Name = StringTable.GetString(8277);
            // 
            // gridColumn3
            // 
            this.gridColumn3.Name = StringTable.GetString(10631);
            this.gridColumn3.Width = 180;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Name = StringTable.GetString(8289);
            // 
            // gridColumn6
            // 
            this.gridColumn6.Name = StringTable.GetString(8298);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Name = StringTable.GetString(10640);
            this.gridColumn5.Width = 180;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Name = StringTable.GetString(10649);
            this.gridColumn7.Width = 300;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.label2);
            this.panelEx2.Controls.Add(this.labelX4);
            this.panelEx2.Controls.Add(this.buttonXQuery);
            this.panelEx2.Controls.Add(this.textBoxXCheck);
            this.panelEx2.Controls.Add(this.labelX5);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = StringTable.GetString(9549);
            this.panelEx2.Size = new System.Drawing.Size(1056, 223);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Far;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 34;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font(StringTable.GetString(10392), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(214, 169);
            this.label2.Name = StringTable.GetString(9359);
            this.label2.Size = new System.Drawing.Size(94, 20);
            this.label2.TabIndex = 24;
            this.label2.Text = StringTable.GetString(10654);
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelX4.Font = new System.Drawing.Font(StringTable.GetString(8099), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(225, 96);
            this.labelX4.Name = StringTable.GetString(10671);
            this.labelX4.Size = new System.Drawing.Size(284, 23);
            this.labelX4.TabIndex = 23;
            this.labelX4.Text = StringTable.GetString(10686);
            // 
            // buttonXQuery
            // 
            this.buttonXQuery.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXQuery.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXQuery.Font = new System.Drawing.Font(StringTable.GetString(10392), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonXQuery.Location = new System.Drawing.Point(705, 119);
            this.buttonXQuery.Name = StringTable.GetString(10741);
            this.buttonXQuery.Size = new System.Drawing.Size(75, 32);
            this.buttonXQuery.TabIndex = 20;
            this.buttonXQuery.Text = StringTable.GetString(10758);
            this.buttonXQuery.TextColor = System.Drawing.Color.Black;
            this.buttonXQuery.Click += new System.EventHandler(this.queryHandle);
            // 
            // textBoxXCheck
            // 
            this.textBoxXCheck.Border.Class = StringTable.GetString(8132);
            this.textBoxXCheck.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXCheck.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXCheck.Font = new System.Drawing.Font(StringTable.GetString(10392), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxXCheck.Location = new System.Drawing.Point(214, 125);
            this.textBoxXCheck.Name = StringTable.GetString(10765);
            this.textBoxXCheck.PreventEnterBeep = true;
            this.textBoxXCheck.Size = new System.Drawing.Size(448, 26);
            this.textBoxXCheck.TabIndex = 18;
            this.textBoxXCheck.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxXCheck_KeyPress);
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font(StringTable.GetString(10392), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX5.FontBold = true;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            this.labelX5.Location = new System.Drawing.Point(42, 131);
            this.labelX5.Name = StringTable.GetString(10782);
            this.labelX5.Size = new System.Drawing.Size(166, 20);
            this.labelX5.TabIndex = 15;
            this.labelX5.Text = StringTable.GetString(10797);
            this.labelX5.WordWrap = true;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.SystemColors.Highlight;
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Windows7Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))));
            // 
            // FormOneQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1056, 443);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx2);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(10166))));
            this.Name = StringTable.GetString(10822);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString(10847);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelEx1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
