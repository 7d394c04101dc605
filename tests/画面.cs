using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LP2543;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LP2543.Tests
{
    /// <summary>Starts the screen as the program does, on a database that the test makes.</summary>
    internal static class 画面
    {
        public static string Dir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// LP2543.db beside the exe (the file the shipped LP2543.ini names) from db/schema.sql and
        /// the test's rows, then the program's own start, and the window shown.
        /// </summary>
        public static frmMT2540 Start(string strRows)
        {
            ModMT2540_Main.gobjCommDB?.mcnnMate.Close();
            File.Delete(Path.Combine(Dir, "LP2543.db"));
            File.Delete(Path.Combine(Dir, "LP2543.log"));
            using (SqliteConnection cnn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "LP2543.db")))
            {
                cnn.Open();
                new SqliteCommand(File.ReadAllText(Path.Combine(Dir, "schema.sql")) + strRows, cnn).ExecuteNonQuery();
            }
            ModMT2540_Main.gudt検索条件 = default(ModMT2540_Main.udt検索条件_Def);
            frmMT2540 frm = ModMT2540_Main.fnc初期処理();
            frm.Show();
            return frm;
        }

        public static T Find<T>(Control ctl, string strName) where T : Control
        {
            return (T)ctl.Controls.Find(strName, true).Single();
        }

        /// <summary>Types 売上期間, picks the radios and presses 実行; gives the rows in the grid.</summary>
        public static DataGridViewRow[] 実行(frmMT2540 frm, string str売上期間, string str集計単位 = "rbn_商品コード", string str出力対象 = "rbn_すべて")
        {
            Find<TextBox>(frm, "txt売上期間").Text = str売上期間;
            Find<RadioButton>(frm, str集計単位).Checked = true;
            Find<RadioButton>(frm, str出力対象).Checked = true;
            Find<Button>(frm, "btn実行").PerformClick();
            return Find<DataGridView>(frm, "dgv一覧").Rows.Cast<DataGridViewRow>().ToArray();
        }

        /// <summary>Answers the next modal dialog of type T from inside its own loop.</summary>
        public static Timer OnDialog<T>(Action<T> act) where T : Form
        {
            Timer tmr = new Timer { Interval = 50 };
            tmr.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                tmr.Stop();
                tmr.Dispose();
                act(dlg);
            };
            tmr.Start();
            return tmr;
        }
    }
}
