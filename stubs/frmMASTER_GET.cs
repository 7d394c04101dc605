// Stand-in for the shared master lookup dialog (another assembly's, not to be had here): lists
// code and name of master mintInMaster for company mintInKaisya; the one master this screen
// asks for is 5, the stores. Choosing a row hands back its code and name.
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace frmMASTER_GET
{
    public class mfrmMASTER_GET : Form
    {
        public bool mblnInCond1_Flag;
        public string mstrInCond1_Name;
        public long mlngInCond1_From;
        public long mlngInCond1_To;
        public bool mblnInCond2_Flag;
        public string mstrInCond2_Name;
        public long mlngInCond2_From;
        public long mlngInCond2_To;
        public int mintInMaster;
        public int mintInKaisya;
        public bool mblnOutFlag;
        public long mlngOutCD;
        public string mstrOutNM;

        private readonly OracleConnection mcnnMate;
        private readonly ListBox lst一覧 = new ListBox { Name = "lst一覧", Dock = DockStyle.Fill };
        private readonly List<long> mlstCD = new List<long>();
        private readonly List<string> mlstNM = new List<string>();

        public mfrmMASTER_GET(OracleConnection cnnMate)
        {
            mcnnMate = cnnMate;
            Button btnOK = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Right };
            Button btnキャンセル = new Button { Name = "btnキャンセル", Text = "キャンセル", Dock = DockStyle.Right };
            Panel pnlボタン = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            pnlボタン.Controls.Add(btnOK);
            pnlボタン.Controls.Add(btnキャンセル);
            Controls.Add(lst一覧);
            Controls.Add(pnlボタン);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 400);

            btnOK.Click += (s, e) => sub選択();
            lst一覧.DoubleClick += (s, e) => sub選択();
            btnキャンセル.Click += (s, e) => Close();
        }

        private void sub選択()
        {
            if (lst一覧.SelectedIndex < 0) return;
            mlngOutCD = mlstCD[lst一覧.SelectedIndex];
            mstrOutNM = mlstNM[lst一覧.SelectedIndex];
            mblnOutFlag = true;
            Close();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;

            mblnOutFlag = false;
            lst一覧.Items.Clear();
            mlstCD.Clear();
            mlstNM.Clear();
            if (mintInMaster != 5) return;

            OracleCommand odcm = new OracleCommand();
            odcm.Connection = mcnnMate;
            odcm.CommandText = "SELECT CD, NM FROM TENPO WHERE KAISYA = :KAISYA";
            odcm.Parameters.AddWithValue("KAISYA", mintInKaisya);
            if (mblnInCond1_Flag)
            {
                odcm.CommandText += " AND CD BETWEEN :FROM1 AND :TO1";
                odcm.Parameters.AddWithValue("FROM1", mlngInCond1_From);
                odcm.Parameters.AddWithValue("TO1", mlngInCond1_To);
            }
            if (mblnInCond2_Flag)
            {
                odcm.CommandText += " AND CD BETWEEN :FROM2 AND :TO2";
                odcm.Parameters.AddWithValue("FROM2", mlngInCond2_From);
                odcm.Parameters.AddWithValue("TO2", mlngInCond2_To);
            }
            odcm.CommandText += " ORDER BY CD";

            OracleDataReader odr = odcm.ExecuteReader();
            while (odr.Read())
            {
                mlstCD.Add(Convert.ToInt64(odr["CD"]));
                mlstNM.Add(Convert.ToString(odr["NM"]));
                lst一覧.Items.Add(odr["CD"] + " " + odr["NM"]);
            }
            odr.Close();
        }
    }
}
