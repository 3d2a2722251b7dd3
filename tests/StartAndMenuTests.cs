using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bornander.IconMenu;
using Microsoft.Win32;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    // Start, sign-in and menu over a database made from the shipped schema (needs an X display).
    [Collection("Form1.Database")]
    public class StartAndMenuTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly Form1 form;
        // What the start and the sign-in write.
        private readonly KeptRegistryValues registry = new KeptRegistryValues(
            @"SOFTWARE\garnovex\sales\activasyonalfa", @"Ident\Name", @"Comm\Personal", @"Comm\Garnovex\ip");

        public StartAndMenuTests()
        {
            Form1.Database = new DBClass(file);
            Form1.userInfo = new UserInfo();
            Form1.globalVal = new Global();
            Form1.Language_id = "TR";
            Form1.AppName = "EldatixMobile";
            Form1.CyphCodeTable = null;
            form = new Form1();
        }

        public void Dispose()
        {
            form.Dispose();
            registry.Dispose();
            Form1.Database.Close();
            File.Delete(file);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static FieldInfo Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        // Runs the action and closes each window it opens (all are modal), handing it first to
        // onOpen; gives the type names of the windows seen.
        internal static string[] Dialogs(Action action, Action<Form> onOpen = null)
        {
            List<string> seen = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        seen.Add(f.GetType().Name);
                        onOpen?.Invoke(f);
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen.ToArray();
        }

        private static void Enter(Form10 signIn, string name, string password)
        {
            ((TextBox)Field(signIn, "txt_UName").GetValue(signIn)).Text = name;
            ((TextBox)Field(signIn, "txt_UPass").GetValue(signIn)).Text = password;
            Call(signIn, "btn_Enter_Click", signIn, EventArgs.Empty);
        }

        // Program.Main's start with no activation stored: the activation dialog opens, the app
        // name is not read, and the menu stays empty even for the app that is shown every entry.
        // The device is not bound yet (first start), which is no failed sign-in: no settings screen.
        [Fact]
        public void UnactivatedStartOpensActivationAndLeavesTheMenuEmpty()
        {
            Registry.CurrentUser.CreateSubKey("Ident").SetValue("Name", "EldatixMobile");
            using (RegistryKey sales = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\garnovex\sales", true))
            {
                sales?.DeleteValue("activasyonalfa", false);
            }
            Form1.AppName = null;
            string[] seen = Dialogs(() =>
            {
                form.Show();
                // The sync cycle that the start begins shows its state on this thread.
                for (int i = 0; i < 20; i++, System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
            });
            Field(form, "syncLoopRunning").SetValue(form, false);
            Assert.Contains("Form2", seen);
            Assert.DoesNotContain("Form7", seen);
            Assert.Null(Form1.AppName);
            Assert.Empty(((TreeView)Field(form, "MenuTree").GetValue(form)).Nodes);
            IconMenu icons = form.Controls.OfType<IconMenu>().Single();
            Assert.Empty((System.Collections.IList)Field(icons, "icons").GetValue(icons));
        }

        [Fact]
        public void SignInNeedsAUserOfUsersWithItsPassword()
        {
            using (Form10 signIn = new Form10())
            {
                Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(() => Enter(signIn, "satis", "123")));
                Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(() => Enter(signIn, "", "1234")));
                Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(() => Enter(signIn, "demo", "demo")));
                Assert.Equal("", Form1.userInfo.Code);
                Assert.Empty(Dialogs(() => Enter(signIn, "satis", "1234")));
                Assert.Equal("satis", Form1.userInfo.Code);
                Assert.Equal(1, Form1.userInfo.userId);
            }
        }

        // The tree mode (any APPMENUINDEX other than ICON) keeps its tree, filled depth-first;
        // PosHotel shows only the entries flagged Pos, none in the shipped menu.
        [Fact]
        public void MenuIsBuiltFromTheShippedXml()
        {
            Field(form, "ViewMode").SetValue(form, "TREEVIEW");
            Call(form, "LoadTreeMenu");
            TreeView tree = (TreeView)Field(form, "MenuTree").GetValue(form);
            Assert.False(tree.IsDisposed);
            Assert.Equal(new[] { "Satış", "Belgeler", "Stok", "Raporlar", "Sistem" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Z Raporu", tree.Nodes[0].Nodes[3].Nodes[1].Text);
            Assert.Equal("Kullanıcı Değiştir", ((ToolBarButton)Field(form, "FirstToolBarButton").GetValue(form)).Tag);
            Form1.AppName = "PosHotel";
            Call(form, "LoadTreeMenu");
            Assert.Empty(tree.Nodes);
        }

        [Fact]
        public void CaptionOpensItsModuleOnlyWithTheRight()
        {
            Form1.userInfo.Code = "satis";
            Assert.Equal(new[] { "Form10" }, Dialogs(() => Call(form, "OpenModule", "Kullanıcı Değiştir")));
            Form1.Database.PutDataTable("DELETE FROM USERRIGHTS WHERE AUTHORITY = 28");
            Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(() => Call(form, "OpenModule", "Kullanıcı Değiştir")));
        }

        // Module 30, send mode TEXT: the statements stored as FillClosedVisit run, and it says so.
        [Fact]
        public void SendDataRunsItsStoredCommand()
        {
            Form1.userInfo.Code = "satis";
            Form1.BilgiGonderimSekli = "TEXT";
            Form1.Database.PutDataTable("INSERT INTO STOREDSQL (NAME, SEQNO, SQLTEXT) VALUES ('FillClosedVisit', 1, 'INSERT INTO VISIT (VISIT_NO) VALUES (4)')");
            Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(() => Call(form, "OpenModule", "Bilgi Gönder")));
            Form1.BilgiGonderimSekli = null;
            Assert.Equal(4, Form1.Database.SQLSingleReturnInt("SELECT VISIT_NO FROM VISIT"));
        }

        [Fact]
        public void SignInLoadsTheFinancialPeriod()
        {
            Form1.Database.LoginEx(0, 1, 1, "USERPSWD");
            Assert.Equal(new[] { "Form10" }, Dialogs(() => Call(form, "OpenModule", ""), f => Enter((Form10)f, "satis", "1234")));
            Assert.Equal(new DateTime(2026, 12, 31), Form1.globalVal.financialperiodEndDate);
            Assert.NotNull(Form1.CyphCodeTable);
        }
    }
}
