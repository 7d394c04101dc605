using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace LP2543
{
    partial class frmMT2540
    {
        private Label lbl売上期間;
        private TextBox txt売上期間;
        private GroupBox grp集計単位;
        private RadioButton rbn_商品コード;
        private RadioButton rbn_品番;
        private GroupBox grp出力対象;
        private RadioButton rbn_すべて;
        private RadioButton rbn_在庫あり;
        private RadioButton rbn_在庫なし;
        private Button btn実行;
        private Button btn終了;
        private DataGridView dgv一覧;
        private Button btn店舗;
        private Label lbl店舗;
        private Button btn店舗検索;
        private Button btn品番;
        private Label lbl品番;

        // 共通ダイアログを表示している間 true
        private bool mblnChk_Cancel;

        public frmMT2540()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbl売上期間 = new Label();
            this.txt売上期間 = new TextBox();
            this.grp集計単位 = new GroupBox();
            this.rbn_商品コード = new RadioButton();
            this.rbn_品番 = new RadioButton();
            this.grp出力対象 = new GroupBox();
            this.rbn_すべて = new RadioButton();
            this.rbn_在庫あり = new RadioButton();
            this.rbn_在庫なし = new RadioButton();
            this.btn実行 = new Button();
            this.btn終了 = new Button();
            this.dgv一覧 = new DataGridView();
            this.btn店舗 = new Button();
            this.lbl店舗 = new Label();
            this.btn店舗検索 = new Button();
            this.btn品番 = new Button();
            this.lbl品番 = new Label();
            // 
            // lbl売上期間
            // 
            this.lbl売上期間.Location = new System.Drawing.Point(12, 15);
            this.lbl売上期間.Size = new System.Drawing.Size(70, 20);
            this.lbl売上期間.Text = "売上期間";
            // 
            // txt売上期間 (yyyymmdd)
            // 
            this.txt売上期間.Name = "txt売上期間";
            this.txt売上期間.Location = new System.Drawing.Point(85, 12);
            this.txt売上期間.MaxLength = 8;
            this.txt売上期間.Size = new System.Drawing.Size(90, 20);
            // 
            // grp集計単位
            // 
            this.grp集計単位.Location = new System.Drawing.Point(12, 45);
            this.grp集計単位.Size = new System.Drawing.Size(220, 45);
            this.grp集計単位.Text = "集計単位";
            this.grp集計単位.Controls.Add(this.rbn_商品コード);
            this.grp集計単位.Controls.Add(this.rbn_品番);
            this.rbn_商品コード.Name = "rbn_商品コード";
            this.rbn_商品コード.Location = new System.Drawing.Point(10, 18);
            this.rbn_商品コード.Size = new System.Drawing.Size(100, 20);
            this.rbn_商品コード.Text = "商品コード";
            this.rbn_商品コード.Checked = true;
            this.rbn_品番.Name = "rbn_品番";
            this.rbn_品番.Location = new System.Drawing.Point(115, 18);
            this.rbn_品番.Size = new System.Drawing.Size(80, 20);
            this.rbn_品番.Text = "品番";
            // 
            // grp出力対象
            // 
            this.grp出力対象.Location = new System.Drawing.Point(245, 45);
            this.grp出力対象.Size = new System.Drawing.Size(290, 45);
            this.grp出力対象.Text = "出力対象";
            this.grp出力対象.Controls.Add(this.rbn_すべて);
            this.grp出力対象.Controls.Add(this.rbn_在庫あり);
            this.grp出力対象.Controls.Add(this.rbn_在庫なし);
            this.rbn_すべて.Name = "rbn_すべて";
            this.rbn_すべて.Location = new System.Drawing.Point(10, 18);
            this.rbn_すべて.Size = new System.Drawing.Size(80, 20);
            this.rbn_すべて.Text = "すべて";
            this.rbn_すべて.Checked = true;
            this.rbn_在庫あり.Name = "rbn_在庫あり";
            this.rbn_在庫あり.Location = new System.Drawing.Point(100, 18);
            this.rbn_在庫あり.Size = new System.Drawing.Size(85, 20);
            this.rbn_在庫あり.Text = "在庫あり";
            this.rbn_在庫なし.Name = "rbn_在庫なし";
            this.rbn_在庫なし.Location = new System.Drawing.Point(195, 18);
            this.rbn_在庫なし.Size = new System.Drawing.Size(85, 20);
            this.rbn_在庫なし.Text = "在庫なし";
            // 
            // btn実行, btn終了
            // 
            this.btn実行.Name = "btn実行";
            this.btn実行.Location = new System.Drawing.Point(560, 55);
            this.btn実行.Size = new System.Drawing.Size(80, 30);
            this.btn実行.Text = "実行";
            this.btn実行.Click += new EventHandler(this.btn実行_Click);
            this.btn終了.Name = "btn終了";
            this.btn終了.Location = new System.Drawing.Point(650, 55);
            this.btn終了.Size = new System.Drawing.Size(80, 30);
            this.btn終了.Text = "終了";
            this.btn終了.Click += new EventHandler(this.btn終了_Click);
            // 
            // btn店舗, lbl店舗
            // 
            this.btn店舗.Name = "btn店舗";
            this.btn店舗.Location = new System.Drawing.Point(12, 97);
            this.btn店舗.Size = new System.Drawing.Size(70, 25);
            this.btn店舗.Text = "店舗";
            this.btn店舗.Click += new EventHandler(this.btn店舗_Click);
            this.lbl店舗.Name = "lbl店舗";
            this.lbl店舗.Location = new System.Drawing.Point(88, 102);
            this.lbl店舗.Size = new System.Drawing.Size(300, 20);
            this.btn店舗検索.Name = "btn店舗検索";
            this.btn店舗検索.Location = new System.Drawing.Point(395, 97);
            this.btn店舗検索.Size = new System.Drawing.Size(80, 25);
            this.btn店舗検索.Text = "店舗検索";
            this.btn店舗検索.Click += new EventHandler(this.btn店舗検索_Click);
            // 
            // btn品番, lbl品番
            // 
            this.btn品番.Name = "btn品番";
            this.btn品番.Location = new System.Drawing.Point(500, 97);
            this.btn品番.Size = new System.Drawing.Size(70, 25);
            this.btn品番.Text = "品番";
            this.btn品番.Click += new EventHandler(this.btn品番_Click);
            this.lbl品番.Name = "lbl品番";
            this.lbl品番.Location = new System.Drawing.Point(576, 102);
            this.lbl品番.Size = new System.Drawing.Size(300, 20);
            // 
            // dgv一覧
            // 
            this.dgv一覧.Name = "dgv一覧";
            this.dgv一覧.Location = new System.Drawing.Point(12, 130);
            this.dgv一覧.Size = new System.Drawing.Size(960, 420);
            this.dgv一覧.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv一覧.ReadOnly = true;
            this.dgv一覧.AllowUserToAddRows = false;
            this.dgv一覧.AllowUserToDeleteRows = false;
            // 
            // frmMT2540
            // 
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.lbl売上期間);
            this.Controls.Add(this.txt売上期間);
            this.Controls.Add(this.grp集計単位);
            this.Controls.Add(this.grp出力対象);
            this.Controls.Add(this.btn実行);
            this.Controls.Add(this.btn終了);
            this.Controls.Add(this.dgv一覧);
            this.Controls.Add(this.btn店舗);
            this.Controls.Add(this.lbl店舗);
            this.Controls.Add(this.btn店舗検索);
            this.Controls.Add(this.btn品番);
            this.Controls.Add(this.lbl品番);
            this.Name = "frmMT2540";
        }

        private void btn実行_Click(object sender, EventArgs e)
        {
            if (fnc検索条件チェック() && fnc対象データ取得())
            {
                dgv一覧.DataSource = new DataView(ModMT2540_Main.gdtbMain, "DELETE_FLAG = 0", "", DataViewRowState.CurrentRows);
            }
        }

        private void btn店舗_Click(object sender, EventArgs e)
        {
            Sub店舗自由選択();
            lbl店舗.Text = ModMT2540_Main.gudt検索条件.strTENPO_NM;
        }

        private void btn店舗検索_Click(object sender, EventArgs e)
        {
            long lngCD = fnc検索ByMasterGet(5, lbl店舗);
            if (lngCD != -1)
            {
                ModMT2540_Main.gudt検索条件.intTenpo_Sel = 1;
                ModMT2540_Main.gudt検索条件.strTENPO_CD = Conversions.ToString(lngCD);
                ModMT2540_Main.gudt検索条件.strTENPO_NM = lbl店舗.Text;
            }
        }

        private void btn品番_Click(object sender, EventArgs e)
        {
            Sub品番自由選択();
            lbl品番.Text = ModMT2540_Main.gudt検索条件.strHINBAN_NM;
        }

        private void btn終了_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
