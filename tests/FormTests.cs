/*
 * Drives FormOneQuery end to end. The fixture starts the quota service on a free loopback port,
 * points Config at it and runs the form on its own STA thread, and each test then reaches the
 * form's private fields and handlers by reflection. Control access goes through OnUi, which
 * marshals to the form's thread, while WaitFor polls until background queries have filled the grid
 * and labels. Expected texts made of digits rely on StringTable returning each id as its own text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SolriVo.Utils;
using Xunit;

namespace SplitExcel.Tests
{
    /// <summary>Starts the quota service stand-in, then runs the form on its own STA thread.</summary>
    public class FormFixture : IDisposable
    {
        /// <summary>
        /// Set on the UI thread before Shown fires, and read only after the constructor's wait.
        /// </summary>
        public FormOneQuery Form;

        public FormFixture()
        {
            int port = FreePort();
            // The service's Main serves forever, so its thread is a background thread that ends
            // with the test process.
            new Thread(() => QuotaService.Program.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
            // The listener's prefix is the port's root, so the /quota path reaches it.
            Config.HTTP_CUS_QUOTA_URL = "http://127.0.0.1:" + port + "/quota";
            // A control touched off its own thread throws, so a grid cell written by a row task does.
            Control.CheckForIllegalCrossThreadCalls = true;
            ManualResetEventSlim shown = new ManualResetEventSlim();
            Thread ui = new Thread(() =>
            {
                Form = new FormOneQuery();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Tests start only once the form is shown, so its handle exists for Invoke.
            Assert.True(shown.Wait(60000));
        }

        public static int FreePort()
        {
            // Binding port 0 lets the system choose a free port, which is then released for the
            // caller to use.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Close has to run on the form's own thread, and it ends Application.Run there.
            Form.Invoke(new Action(Form.Close));
        }
    }

    public class FormTests : IClassFixture<FormFixture>
    {
        private readonly FormOneQuery form;

        public FormTests(FormFixture fixture)
        {
            form = fixture.Form;
        }

        private T Field<T>(string name)
        {
            // A wrong name makes GetField return null, and the call then throws.
            return (T)typeof(FormOneQuery).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private object Call(string method, params object[] args)
        {
            // Exceptions from the method arrive wrapped in TargetInvocationException, as the
            // template test expects.
            return typeof(FormOneQuery).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private T OnUi<T>(Func<T> func)
        {
            // Control.Invoke runs func on the form's thread, blocks until it returns, and passes
            // its result back.
            return (T)form.Invoke(func);
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 300 times, 100 ms apart (about 30 seconds), then asserts once more so
            // that a timeout fails the test.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        private string Text(string label)
        {
            return OnUi(() => Field<Control>(label).Text);
        }

        private GridPanel Grid
        {
            get { return Field<SuperGridControl>("superGridControl1").PrimaryGrid; }
        }

        /// <summary>
        /// The first array is the header and the rest are rows. The second sheet is an empty copy
        /// of the same columns, and the extension chooses .xls or .xlsx.
        /// </summary>
        private static string Workbook(string extension, params string[][] rows)
        {
            DataTable main = new DataTable();
            foreach (string column in rows[0])
            {
                main.Columns.Add(column);
            }
            foreach (string[] row in rows.Skip(1))
            {
                main.Rows.Add(row);
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            ExcelHelper.SaveTablesToFile(main, main.Clone(), path);
            return path;
        }

        [Fact]
        public void SingleQueryShowsTheAmountsOfACustomerInTheFile()
        {
            OnUi(() =>
            {
                Field<Control>("textBoxXCheck").Text = "zhaoliu/110101198806065678";
                Field<Button>("buttonXQuery").PerformClick();
                return 0;
            });
            // WaitFor is needed because the query runs off the UI thread and the label is set when
            // it finishes.
            WaitFor(() => Text("label2") == "8844" + "3000" + "8855" + "1500");
        }

        [Fact]
        public void EnterWithoutSlashShowsTheHint()
        {
            OnUi(() =>
            {
                Field<Control>("textBoxXCheck").Text = "zhaoliu";
                // Calls the key handler directly with Enter ('\r'). Input without a slash gives
                // the hint instead of a query.
                return Call("TextBoxXCheck_KeyPress", null, new KeyPressEventArgs('\r'));
            });
            WaitFor(() => Text("label2").StartsWith("请填写"));
        }

        [Fact]
        public void QueryFailuresGiveCodeZero()
        {
            // An unknown customer gives code 0 and a message that contains the service's
            // name/idnum text.
            Result unknown = FormOneQuery.QueryCusQuotaData("nobody", "1");
            Assert.Equal("0", unknown.code);
            Assert.Contains("nobody/1", unknown.message);

            string url = Config.HTTP_CUS_QUOTA_URL;
            // A port that was just released has no listener, so the request fails and the query is
            // expected to report code 0, not throw.
            Config.HTTP_CUS_QUOTA_URL = "http://127.0.0.1:" + FormFixture.FreePort() + "/quota";
            try
            {
                Result down = FormOneQuery.QueryCusQuotaData("zhaoliu", "110101198806065678");
                Assert.Equal("0", down.code);
                Assert.StartsWith("请求失败", down.message);
            }
            finally
            {
                // Restored so that later tests in the shared fixture still reach the service.
                Config.HTTP_CUS_QUOTA_URL = url;
            }
        }

        [Fact]
        public void BatchLoadQueriesEachRowAndFlagsTheOnesReachingTheQuota()
        {
            // The blank row is skipped on reading, so three rows reach the grid; two succeed and
            // the unknown customer fails.
            string path = Workbook(".xlsx", new[] { "code", "name", "idnum", "money" },
                new[] { "C1", "张三", "110101199001011234", "5000" },
                new[] { "", "", "", "" },
                new[] { "C2", "李四", "310101198502023456", "100" },
                new[] { "C3", "nobody", "1", "100" });
            OnUi(() => Call("RefreshPostProgress", path));
            WaitFor(() => Text("label7") == "处理中 总数3/3 成功 2");
            Assert.Equal(3, Grid.Rows.Count);
            Assert.Equal("5000", Grid.Rows[0][4].Value);
            Assert.Equal("11679", Grid.Rows[0][5].Value);
            // The first row's column 5 holds text id 11679 on red. The second row's column 5 stays
            // empty with no colour, and the unknown customer's column 5 starts with id 11686.
            Assert.Equal(Color.Red, Grid.Rows[0][5].CellStyles.Default.Background.Color1);
            Assert.Equal("8000", Grid.Rows[1][4].Value);
            Assert.Equal("", Grid.Rows[1][5].Value);
            Assert.True(Grid.Rows[1][5].CellStyles.Default.Background.Color1.IsEmpty);
            Assert.StartsWith("11686", (string)Grid.Rows[2][5].Value);
        }

        [Fact]
        public void WrongColumnCountLeavesTheGridAsItWas()
        {
            GridRow kept = OnUi(() =>
            {
                // Puts one known row in place. A workbook with the wrong column count must leave
                // it untouched for both loaders.
                Grid.Rows.Clear();
                GridRow row = Grid.NewRow();
                Grid.Rows.Add(row);
                return row;
            });
            foreach (string load in new[] { "RefreshPostProgress", "RefreshPostProgress2" })
            {
                OnUi(() => Call(load, Workbook(".xls", new[] { "code", "name", "idnum" }, new[] { "C1", "张三", "1" })));
                Form message = null;
                // The error appears as a second open form, found as any open form other than the
                // main one.
                WaitFor(() => (message = OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form))) != null);
                OnUi(() => { message.Close(); return 0; });
                // Waits until only the main form is open before checking the grid and going on to
                // the next loader.
                WaitFor(() => OnUi(() => Application.OpenForms.Count) == 1);
                Assert.Same(kept, Grid.Rows.Cast<GridRow>().Single());
            }
        }

        [Fact]
        public void MergedLoadFoldsRowsOfOneKeyAndSumsTheirAmounts()
        {
            // "K1" and "K1 " are expected to fold into one key, giving two rows, with 3000 +
            // 2000.5 = 5000.5 in column 3.
            string path = Workbook(".xls", new[] { "code", "name", "idnum", "note", "money" },
                new[] { "K1", "张三", "110101199001011234", "a", "3000" },
                new[] { "K2", "李四", "310101198502023456", "b", "100" },
                new[] { "K1 ", "张三", "110101199001011234", "c", "2000.5" });
            OnUi(() => Call("RefreshPostProgress2", path));
            WaitFor(() => Text("label7") == "处理中 总数2/2 成功 1");
            Assert.Equal("5000.5", Grid.Rows[0][3].Value);
            Assert.Equal("11679", Grid.Rows[0][5].Value);
            Assert.Equal("100", Grid.Rows[1][3].Value);
        }

        [Fact]
        public void TemplatesAreWrittenToTheWorkingDirectory()
        {
            // Each tuple gives the method, the first id of the file name, the bytes expected on
            // disk and the header's column count.
            foreach (var template in new[] { Tuple.Create("WriteTplFileToAppPath", "9189", QuotaTemplates.cusQutaTpl, 4),
                Tuple.Create("WriteTplFileToAppPath2", "9241", QuotaTemplates.cusQutaTpl2, 5) })
            {
                // The file name is three ids joined as GetString returns them.
                string file = template.Item2 + "9297" + "7742";
                try
                {
                    // Only the written file is checked; a shell-open failure after writing is
                    // caught below.
                    Call(template.Item1);
                }
                catch (TargetInvocationException e) when (e.InnerException is Win32Exception)
                {
                    // Mono cannot shell-open a file that is not executable.
                }
                Assert.Equal(template.Item3, File.ReadAllBytes(file));
                Assert.Equal(template.Item4, ExcelHelper.ReadExcelToDataTable(file, 0).Columns.Count);
                File.Delete(file);
            }
        }

        [Fact]
        public void SplitDataTableCutsIntoPartsOfTheGivenSize()
        {
            DataTable table = new DataTable();
            table.Columns.Add("key");
            for (int i = 0; i < 4500; i++)
            {
                table.Rows.Add(i.ToString());
            }
            // 4500 rows at 2000 per part gives two full parts and 500 left over, and the third
            // part starts at row 4000 because order is kept.
            DataSet parts = form.splitDataTable(table, 2000);
            Assert.Equal(new[] { 2000, 2000, 500 }, parts.Tables.Cast<DataTable>().Select(t => t.Rows.Count));
            Assert.Equal("4000", parts.Tables[2].Rows[0][0]);
        }

        [Fact]
        public void SplitOfFewerThan2000RowsShowsItsTip()
        {
            string path = Workbook(".xls", new[] { "key", "name" }, new[] { "1", "a" });
            // One data row is under 2000, so no split happens and label7 synchronously shows the
            // path followed by id 10252.
            OnUi(() => Call("SplitExcelFile", path));
            Assert.Equal(path + "10252", Text("label7"));
        }
    }
}
