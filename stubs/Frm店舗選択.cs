// Stand-in for the shared store dialog (another assembly's, not to be had here): lists the stores
// whose code lies from mintTenpo_S to mintTenpo_E with a tick box each; OK hands the ticks back.
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace Frm店舗選択
{
    public struct udtTENPO_SET_Def
    {
        public bool blnTSEL;
        public int intCd;
        public string strTNM;
    }

    public class mFrm店舗選択 : Form
    {
        public CommDB.clsCommDB gobjcommDB;
        public int mint店舗選択;
        public string mstr名称;
        public int mintTenpo_S;
        public int mintTenpo_E;
        public int mintTenpo_Max;
        public udtTENPO_SET_Def[] mudtTENPO_SET;
        public bool mblnOutFlag;

        private readonly CheckedListBox chk店舗 = new CheckedListBox { Name = "chk店舗", Dock = DockStyle.Fill, CheckOnClick = true };

        public mFrm店舗選択()
        {
            Button btnOK = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Right };
            Button btnキャンセル = new Button { Name = "btnキャンセル", Text = "キャンセル", Dock = DockStyle.Right };
            Panel pnlボタン = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            pnlボタン.Controls.Add(btnOK);
            pnlボタン.Controls.Add(btnキャンセル);
            Controls.Add(chk店舗);
            Controls.Add(pnlボタン);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 400);

            btnOK.Click += (s, e) =>
            {
                for (int i = 0; i < mintTenpo_Max; i++)
                {
                    mudtTENPO_SET[i].blnTSEL = chk店舗.GetItemChecked(i);
                }
                mblnOutFlag = true;
                Close();
            };
            btnキャンセル.Click += (s, e) => Close();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;

            mblnOutFlag = false;
            Text = mstr名称;
            if (mintTenpo_Max == 0)
            {
                sub店舗読込();
            }
            chk店舗.Items.Clear();
            for (int i = 0; i < mintTenpo_Max; i++)
            {
                chk店舗.Items.Add(mudtTENPO_SET[i].intCd + " " + mudtTENPO_SET[i].strTNM, mudtTENPO_SET[i].blnTSEL);
            }
        }

        private void sub店舗読込()
        {
            OracleCommand odcm = new OracleCommand();
            odcm.Connection = gobjcommDB.mcnnMate;
            odcm.CommandText = "SELECT CD, NM FROM TENPO WHERE CD BETWEEN :TENPO_S AND :TENPO_E ORDER BY CD";
            odcm.Parameters.AddWithValue("TENPO_S", mintTenpo_S);
            odcm.Parameters.AddWithValue("TENPO_E", mintTenpo_E);

            List<udtTENPO_SET_Def> lst = new List<udtTENPO_SET_Def>();
            OracleDataReader odr = odcm.ExecuteReader();
            while (odr.Read())
            {
                lst.Add(new udtTENPO_SET_Def { intCd = Convert.ToInt32(odr["CD"]), strTNM = Convert.ToString(odr["NM"]) });
            }
            odr.Close();
            mudtTENPO_SET = lst.ToArray();
            mintTenpo_Max = mudtTENPO_SET.Length;
        }
    }
}
