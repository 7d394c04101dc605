/*
 * Runs full searches through the screen on a SQLite database built from ROWS, then checks stock
 * figures, names and output filters in the result grid. Each test starts the screen with 画面.Start,
 * which rebuilds the database and log and reruns startup. It then presses 実行 with 20240131 as 売上期間
 * through 画面.実行 and closes the form. ZAI_KOSU is stock at that date and BHZ_KOSU stock on the
 * markdown day, per JAN or summed per 品番.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LP2543;
using Xunit;

namespace LP2543.Tests
{
    public class ReportTests
    {
        // Stores 1 and 2; 品番 A1 (JAN 11, 12) and B2 (JAN 21); stocktake 2024-01-10; markdown of
        // JAN 11 in store 1 on 2024-01-20. Stock on 2024-01-31:
        //   store 1 JAN 11: 10 + 4 purchased + 2 moved in - 3 sold - 6 sold = 7; on 01-20: 10+4+2-3 = 13
        //   store 1 JAN 12: 5 - 5 sold = 0
        //   store 2 JAN 11: 2;  store 2 JAN 21: 3 purchased - 3 sold = 0
        internal const string ROWS = @"
INSERT INTO TENPO VALUES (1, 1, 'S1'), (1, 2, 'S2'), (2, 9, 'OTHER');
INSERT INTO HINBAN VALUES (1, 1, 'A1', 'Item A'), (1, 1, 'B2', 'Item B');
INSERT INTO SYOHN VALUES (1, 0, 11, 'A1 white', 'A1', 1, 1, '', '', 1, 1, 20240101),
                         (1, 0, 12, 'A1 black', 'A1', 1, 1, '', '', 2, 1, 20240101),
                         (1, 0, 21, 'B2 blue',  'B2', 1, 1, '', '', 3, 1, 20240101);
INSERT INTO TANRI VALUES (1, 1, 20231231, 0), (1, 1, 20240110, 0), (1, 2, 20240110, 0);
INSERT INTO ZAITZ VALUES (1, 1, 11, 20231231, 0, 99, 0, 0), (1, 1, 11, 20240110, 0, 10, 0, 0),
                         (1, 1, 12, 20240110, 0, 5, 0, 0), (1, 2, 11, 20240110, 0, 2, 0, 0);
INSERT INTO SITZM VALUES (1, 1, 11, 20240115, 1, 0, 4, 0, 0), (1, 1, 11, 20240116, 1, 20240117, 50, 0, 0),
                         (1, 1, 11, 20240201, 1, 0, 50, 0, 0), (1, 2, 21, 20240112, 1, 0, 3, 0, 0);
INSERT INTO IDOTZ VALUES (1, 1, 11, 20240118, 1, 0, 2, 0, 0), (1, 1, 11, 20240118, 99, 0, 50, 0, 0);
INSERT INTO URTZM VALUES (1, 1, 11, 20240119, 1, 0, 3, 0, 0, 0), (1, 1, 11, 20240125, 1, 0, 6, 0, 0, 0),
                         (1, 1, 12, 20240125, 1, 0, 5, 0, 0, 0), (1, 2, 21, 20240113, 1, 0, 3, 0, 0, 0);
INSERT INTO BAIHEN_ZAIHYO VALUES (1, 1, 11, 20240120, 1000, 800, 1);
";

        private static object Cell(DataGridViewRow row, string strColumn)
        {
            return row.Cells[strColumn].Value;
        }

        [Fact]
        public void 実行_商品コード単位_在庫と売変日在庫()
        {
            frmMT2540 frm = 画面.Start(ROWS);
            DataGridViewRow[] rows = 画面.実行(frm, "20240131");

            // every store of company 1 by every JAN
            Assert.Equal(6, rows.Length);
            DataGridViewRow r = rows.Single(x => Convert.ToInt64(Cell(x, "JAN")) == 11 && Convert.ToInt32(Cell(x, "TENPO")) == 1);
            // Only the 01-10 stocktake counts, so the older 99 drops out. The 50 purchased on
            // 02-01, after the end date, also drops out, as do the 01-16 purchase row that carries
            // a second date and the move row whose fifth value is 99.
            Assert.Equal(7m, Convert.ToDecimal(Cell(r, "ZAI_KOSU")));
            // This is stock on 01-20, JAN 11's markdown day in store 1, so the 6 sold on 01-25 are
            // not yet taken off.
            Assert.Equal(13m, Convert.ToDecimal(Cell(r, "BHZ_KOSU")));
            Assert.Equal("S1", Cell(r, "TENPO_NM"));
            Assert.Equal("Item A", Cell(r, "HINBAN_NM"));
            frm.Close();
        }

        [Fact]
        public void 実行_品番単位_在庫と売変日在庫()
        {
            frmMT2540 frm = 画面.Start(ROWS);
            DataGridViewRow[] rows = 画面.実行(frm, "20240131", "rbn_品番");

            // The two company 1 stores times 品番 A1 and B2.
            Assert.Equal(4, rows.Length);
            DataGridViewRow r = rows.Single(x => (string)Cell(x, "HINBAN") == "A1" && Convert.ToInt32(Cell(x, "TENPO")) == 1);
            // the markdown day of store 1's A1 is 01-20 for both JANs: 13 + 5
            Assert.Equal(7m, Convert.ToDecimal(Cell(r, "ZAI_KOSU")));
            Assert.Equal(18m, Convert.ToDecimal(Cell(r, "BHZ_KOSU")));
            frm.Close();
        }

        [Fact]
        public void 実行_品番単位_二つの品番に載るJANの在庫は一度だけ数える()
        {
            // JAN 11 is listed under A1 and B2 too; its stock goes to the larger 品番, B2, once
            frmMT2540 frm = 画面.Start(ROWS + "INSERT INTO SYOHN VALUES (1, 0, 11, 'B2 white', 'B2', 1, 1, '', '', 1, 1, 20240101);");
            DataGridViewRow[] rows = 画面.実行(frm, "20240131", "rbn_品番");

            DataGridViewRow r = rows.Single(x => (string)Cell(x, "HINBAN") == "B2" && Convert.ToInt32(Cell(x, "TENPO")) == 1);
            // JAN 11's 7 plus 0 for JAN 21, which has no rows in store 1.
            Assert.Equal(7m, Convert.ToDecimal(Cell(r, "ZAI_KOSU")));
            // JAN 11's markdown day, 01-20, moves with it to B2.
            Assert.Equal(13m, Convert.ToDecimal(Cell(r, "BHZ_KOSU")));
            frm.Close();
        }

        [Theory]
        [InlineData("rbn_商品コード", "rbn_在庫あり", "JAN", "11")]
        [InlineData("rbn_商品コード", "rbn_在庫なし", "JAN", "12,21")]
        [InlineData("rbn_品番", "rbn_在庫あり", "HINBAN", "A1")]
        [InlineData("rbn_品番", "rbn_在庫なし", "HINBAN", "B2")]
        public void 実行_出力対象で在庫の有無により絞る(string str集計単位, string str出力対象, string strKey, string strExpected)
        {
            frmMT2540 frm = 画面.Start(ROWS);
            DataGridViewRow[] rows = 画面.実行(frm, "20240131", str集計単位, str出力対象);

            // Each grid row is filtered on its own figure. Per 品番, store 1's A1 holds JAN 12 at 0
            // but totals 7, so A1 is kept under 在庫あり and absent under 在庫なし. Per JAN, 11 has stock
            // in both stores (7 and 2); 12 and 21 have none.
            Assert.Equal(strExpected, string.Join(",", rows.Select(x => Convert.ToString(Cell(x, strKey))).Distinct()));
            frm.Close();
        }

        [Fact]
        public void 実行_設定フラグ_店舗別商品と廃止部門の除外と商品マスタの色()
        {
            frmMT2540 frm = 画面.Start(@"
INSERT INTO TENPO VALUES (1, 1, 'S1'), (1, 2, 'S2');
INSERT INTO BUMON VALUES (1, 1, 0), (1, 2, 2);
INSERT INTO SYOHN VALUES (1, 1, 11, 'A1 white', 'A1', 1, 1, 'white', 'M', 1, 1, 20240101),
                         (1, 1, 12, 'A1 black', 'A1', 1, 2, 'black', 'M', 2, 1, 20240101),
                         (1, 0, 13, 'A1 red',   'A1', 1, 1, 'red',   'M', 3, 1, 20240101);
INSERT INTO SNAME VALUES (1, 8, 1, 'WHITE BY CODE');
");
            // These are set after Start and before 実行, so the search runs with these values.
            ModMT2540_Main.gintSyohnTenpoLock = 0;
            ModMT2540_Main.gblnBumonZkubnNot2 = true;
            ModMT2540_Main.gblnColorNameType = true;
            DataGridViewRow[] rows = 画面.実行(frm, "20240131");

            // JAN 12's 部門 is 廃止 (ZKUBN 2); JAN 13 is a common item (TENPO 0), not this store's
            Assert.Equal(new[] { "11" }, rows.Select(x => Convert.ToString(Cell(x, "JAN"))).Distinct().ToArray());
            // Only JAN 11 rows are left, so rows[0] is one of them. Its color is the SYOHN text
            // 'white', not the SNAME row's text.
            Assert.Equal("white", Cell(rows[0], "COLOR"));
            frm.Close();
        }

        [Fact]
        public void 起動_設定ファイルを読む()
        {
            frmMT2540 frm = 画面.Start(ROWS);

            // Startup reads LP2543.ini beside the exe; item 16 is the 品番 field whose flag
            // DialogTests sets to 0.
            Assert.Equal(1, ModMT2540_Main.gintIni会社);
            Assert.Equal(10, ModMT2540_Main.gudt項目Data[16].mintFlag);
            Assert.Equal("*品番:", ModMT2540_Main.gudt項目Data[16].mstrName);
            Assert.Equal("売変状況一覧", frm.Text);
            frm.Close();
        }

        [Fact]
        public void 実行_SQL異常はログに残し一覧は空()
        {
            // Dropping URTZM after the schema makes the search SQL fail at 実行.
            frmMT2540 frm = 画面.Start(ROWS + "DROP TABLE URTZM;");
            DataGridViewRow[] rows = 画面.実行(frm, "20240131");

            Assert.Empty(rows);
            // Start deleted LP2543.log, so this line comes from this run.
            Assert.Contains(File.ReadAllLines(Path.Combine(画面.Dir, "LP2543.log")), l => l.Contains(",ERR,MT2540,データ検索SQL 異常終了"));
            frm.Close();
        }
    }
}
