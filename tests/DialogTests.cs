/*
 * Drives the screen's three picker dialogs through real button clicks and checks what each choice
 * leaves in ModMT2540_Main.gudt検索条件, in the screen's labels and in a later search. Each handler is
 * registered with 画面.OnDialog before the screen's button is pressed, because the click does not
 * return until the modal dialog closes. The handler's timer answers the dialog from inside that
 * modal loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LP2543;
using Xunit;

namespace LP2543.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Gives the distinct store codes in the order they first appear in the grid, so
        /// expectations such as {1, 3} also check store order.
        /// </summary>
        private static int[] Stores(DataGridViewRow[] rows)
        {
            return rows.Select(r => Convert.ToInt32(r.Cells["TENPO"].Value)).Distinct().ToArray();
        }

        [Fact]
        public void 店舗選択_選んだ店舗だけを一覧し取消は前の選択を残す()
        {
            frmMT2540 frm = 画面.Start(ReportTests.ROWS + "INSERT INTO TENPO VALUES (1, 3, 'S3');");
            画面.OnDialog<Frm店舗選択.mFrm店舗選択>(dlg =>
            {
                CheckedListBox chk = 画面.Find<CheckedListBox>(dlg, "chk店舗");
                Assert.Equal(4, chk.Items.Count);
                // Checking index 2 before index 0 still gives "1,3" below, so the condition
                // follows list order, not click order.
                chk.SetItemChecked(2, true);
                chk.SetItemChecked(0, true);
                画面.Find<Button>(dlg, "btnOK").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗").PerformClick();

            Assert.Equal("1,3", ModMT2540_Main.gudt検索条件.strTENPO_CD);
            Assert.Equal("S1,S3", 画面.Find<Label>(frm, "lbl店舗").Text);
            // Store 3 has no stock rows, yet it shows in the grid under the default output target
            // rbn_すべて.
            Assert.Equal(new[] { 1, 3 }, Stores(画面.実行(frm, "20240131")));

            画面.OnDialog<Frm店舗選択.mFrm店舗選択>(dlg =>
            {
                CheckedListBox chk = 画面.Find<CheckedListBox>(dlg, "chk店舗");
                // On reopening, the dialog shows the committed choice checked again.
                Assert.Equal(new[] { 0, 2 }, chk.CheckedIndices.Cast<int>().ToArray());
                chk.SetItemChecked(0, false);
                画面.Find<Button>(dlg, "btnキャンセル").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗").PerformClick();

            Assert.Equal("1,3", ModMT2540_Main.gudt検索条件.strTENPO_CD);
            Assert.Equal(new[] { 1, 3 }, Stores(画面.実行(frm, "20240131")));
            frm.Close();
        }

        [Fact]
        public void 店舗検索_選んだ店舗だけを一覧し取消は何も変えない()
        {
            frmMT2540 frm = 画面.Start(ReportTests.ROWS);
            // The stub lists company 1's stores by code, so index 1 is store 2, S2.
            画面.OnDialog<frmMASTER_GET.mfrmMASTER_GET>(dlg =>
            {
                ListBox lst = 画面.Find<ListBox>(dlg, "lst一覧");
                // company 1's stores only
                Assert.Equal(2, lst.Items.Count);
                lst.SelectedIndex = 1;
                画面.Find<Button>(dlg, "btnOK").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗検索").PerformClick();

            Assert.Equal("S2", 画面.Find<Label>(frm, "lbl店舗").Text);
            Assert.Equal(new[] { 2 }, Stores(画面.実行(frm, "20240131")));

            画面.OnDialog<frmMASTER_GET.mfrmMASTER_GET>(dlg =>
            {
                画面.Find<ListBox>(dlg, "lst一覧").SelectedIndex = 0;
                // The stub's cancel closes without setting mblnOutFlag, which it clears on every
                // show, so the screen keeps store 2 although index 0 is selected.
                画面.Find<Button>(dlg, "btnキャンセル").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗検索").PerformClick();

            Assert.Equal("S2", 画面.Find<Label>(frm, "lbl店舗").Text);
            Assert.Equal("2", ModMT2540_Main.gudt検索条件.strTENPO_CD);
            frm.Close();
        }

        [Fact]
        public void 品番選択_選んだ品番だけを一覧し項目フラグ0では開かない()
        {
            frmMT2540 frm = 画面.Start(ReportTests.ROWS + @"INSERT INTO HINBAN VALUES (1, 1, 'c3', 'Item C');
                INSERT INTO SYOHN VALUES (1, 0, 31, 'c3 red', 'c3', 1, 1, '', '', 4, 1, 20240101);");
            画面.OnDialog<mFrm品番選択>(dlg =>
            {
                CheckedListBox chk = 画面.Find<CheckedListBox>(dlg, "chk品番");
                Assert.Equal(3, chk.Items.Count);
                chk.SetItemChecked(0, true);
                chk.SetItemChecked(2, true);
                画面.Find<Button>(dlg, "btnOK").PerformClick();
            });
            画面.Find<Button>(frm, "btn品番").PerformClick();

            // The condition holds upper-cased quoted codes, 'C3' for c3, yet the grid below still
            // shows c3 rows.
            Assert.Equal("'A1','C3'", ModMT2540_Main.gudt検索条件.strHINBAN_CD);
            Assert.Equal("Item A,Item C", 画面.Find<Label>(frm, "lbl品番").Text);
            DataGridViewRow[] rows = 画面.実行(frm, "20240131");
            Assert.Equal(new[] { "A1", "c3" }, rows.Select(r => (string)r.Cells["HINBAN"].Value).Distinct().ToArray());

            // Startup sets this flag to 10, as 起動_設定ファイルを読む checks; with 0 the 品番 button must not
            // open its dialog.
            ModMT2540_Main.gudt項目Data[16].mintFlag = 0;
            bool blnOpened = false;
            Timer tmr = 画面.OnDialog<mFrm品番選択>(dlg => { blnOpened = true; dlg.Close(); });
            画面.Find<Button>(frm, "btn品番").PerformClick();
            // No dialog came, so the timer never stopped itself; disposing it keeps it from
            // answering a dialog opened later in the run.
            tmr.Dispose();

            Assert.False(blnOpened);
            Assert.Equal("'A1','C3'", ModMT2540_Main.gudt検索条件.strHINBAN_CD);
            frm.Close();
        }
    }
}
