using System;
using System.Linq;
using System.Windows.Forms;
using LP2543;
using Xunit;

namespace LP2543.Tests
{
    public class DialogTests
    {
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
                chk.SetItemChecked(2, true);
                chk.SetItemChecked(0, true);
                画面.Find<Button>(dlg, "btnOK").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗").PerformClick();

            Assert.Equal("1,3", ModMT2540_Main.gudt検索条件.strTENPO_CD);
            Assert.Equal("S1,S3", 画面.Find<Label>(frm, "lbl店舗").Text);
            Assert.Equal(new[] { 1, 3 }, Stores(画面.実行(frm, "20240131")));

            画面.OnDialog<Frm店舗選択.mFrm店舗選択>(dlg =>
            {
                CheckedListBox chk = 画面.Find<CheckedListBox>(dlg, "chk店舗");
                Assert.Equal(new[] { 0, 2 }, chk.CheckedIndices.Cast<int>().ToArray());
                chk.SetItemChecked(0, false);
                画面.Find<Button>(dlg, "btnキャンセル").PerformClick();
            });
            画面.Find<Button>(frm, "btn店舗").PerformClick();

            Assert.Equal("1,3", ModMT2540_Main.gudt検索条件.strTENPO_CD);
            Assert.Equal(new[] { 1, 3 }, Stores(画面.実行(frm, "20240131")));
            frm.Close();
        }
    }
}
