/*
 * Turns the form's search settings into one Oracle query, runs it, and leaves the result in the
 * shared table ModMT2540_Main.gdtbMain, optionally marking whole product groups as excluded.
 * fnc検索条件チェック copies the radio buttons and the period textbox into the shared struct gudt検索条件.
 * fnc対象データ取得 then reads those flags to build a statement from a WITH prefix, a driving list and
 * several LEFT OUTER JOINed fragments, and to pick the join keys and sort order. When the output
 * choice is not すべて, fnc出力選択処理 sums ZAI_KOSU per sorted group, and rows are flagged through
 * DELETE_FLAG = 1 rather than removed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace LP2543
{
    public partial class frmMT2540 : Form
    {
        /// <summary>
        /// Copies the UI choices into gudt検索条件 and always returns true, so callers never see a
        /// rejection from this method. The two unit flags are written as a mirror pair, so exactly
        /// one of bln商品コード単位 and bln品番単位 is true afterwards. fnc対象データ取得 and the filtering helpers
        /// below read these fields, so this method needs to run before them whenever the user
        /// changes a setting.
        /// </summary>
        private bool fnc検索条件チェック()
        {
            // The sales period is stored as whatever modMyTool.fncCheck_CInt returns for the
            // textbox text; nothing else in this method inspects the value.
            ModMT2540_Main.gudt検索条件.int売上期間 = modMyTool.fncCheck_CInt(txt売上期間.Text);
            // Any state other than rbn_商品コード being checked selects per-HINBAN output, so the else
            // branch is the fallback when neither unit radio is set.
            if (rbn_商品コード.Checked == true)
            {
                ModMT2540_Main.gudt検索条件.bln商品コード単位 = true;
                ModMT2540_Main.gudt検索条件.bln品番単位 = false;
            }
            else
            {
                ModMT2540_Main.gudt検索条件.bln商品コード単位 = false;
                ModMT2540_Main.gudt検索条件.bln品番単位 = true;
            }
            // The checks run in order すべて, then 在庫あり, so 在庫なし is chosen whenever neither of the
            // first two radios is checked.
            if (rbn_すべて.Checked == true)
            {
                ModMT2540_Main.gudt検索条件.int出力対象 = ModMT2540_Main.enm出力対象.すべて;
            }
            else if (rbn_在庫あり.Checked == true)
            {
                ModMT2540_Main.gudt検索条件.int出力対象 = ModMT2540_Main.enm出力対象.在庫あり;
            }
            else
            {
                ModMT2540_Main.gudt検索条件.int出力対象 = ModMT2540_Main.enm出力対象.在庫なし;
            }

            return true;
        }

        /// <summary>
        /// Builds the full search SQL, executes it on the shared connection and loads the rows into
        /// gdtbMain. It returns false in three cases: the command fails (logged, no message box),
        /// the query returns no rows, or the stock filter leaves no row with DELETE_FLAG 0 (both of
        /// the last two show a warning). Otherwise it returns true with gdtbMain filled and, for a
        /// filtered search, with unwanted rows flagged rather than removed.
        /// </summary>
        private bool fnc対象データ取得()
        {
            OracleCommand odcmMySql = new OracleCommand();
            OracleDataReader odrMyReader;

            string strSQL = "";
            // Both output shapes share this WITH prefix, which names the jan_bhn_list and zen_tana
            // subqueries ahead of the main SELECT in the same statement.
            strSQL = strSQL + "WITH              " + "\r\n";
            strSQL = strSQL + "    jan_bhn_list AS " + "\r\n";
            strSQL = strSQL + fncSQL_jan_bhn_list() + "\r\n";
            strSQL = strSQL + "  , zen_tana AS " + "\r\n";
            strSQL = strSQL + strSQL_zen_tana() + "\r\n";
            // Per-product-code output: one row per HINBAN, JAN and store, with every aggregate
            // joined on the four keys KAISYA, TENPO, HINBAN and JAN. The else branch drops JAN
            // from the columns, the join keys and the sort.
            if (ModMT2540_Main.gudt検索条件.bln商品コード単位 == true)
            {
                strSQL = strSQL + "--------------------------------------------------------------------------" + "\r\n";
                strSQL = strSQL + "-- 最終結果 (商品コード別)                                                " + "\r\n";
                strSQL = strSQL + "--------------------------------------------------------------------------" + "\r\n";
                strSQL = strSQL + "SELECT                                                                    " + "\r\n";
                strSQL = strSQL + "           lst.HINBAN            AS  HINBAN           -- 品番             " + "\r\n";
                strSQL = strSQL + "         , hm.HINBAN_NM          AS  HINBAN_NM        -- 品名             " + "\r\n";
                strSQL = strSQL + "         , lst.JAN               AS  JAN              -- 商品コード       " + "\r\n";
                strSQL = strSQL + "         , jm.JAN_NM             AS  JAN_NM           -- 商品名           " + "\r\n";
                strSQL = strSQL + "         , jm.COLOR              AS  COLOR            -- カラー           " + "\r\n";
                strSQL = strSQL + "         , jm.SSIZE              AS  SSIZE            -- サイズ           " + "\r\n";
                strSQL = strSQL + "         , lst.TENPO             AS  TENPO            -- 店舗コード       " + "\r\n";
                // Because the store master is outer-joined, a store code with no TENPO row still
                // appears, with a single space as its name instead of NULL.
                strSQL = strSQL + "         , NVL(tm.NM,' ')        AS  TENPO_NM         -- 店舗名           " + "\r\n";
                strSQL = strSQL + "         , lst.SSDATE            AS  SSDATE           -- 初回投入日       " + "\r\n";
                strSQL = strSQL + "         , sir.KOSU              AS  SIR_KOSU         -- 仕入枚数         " + "\r\n";
                strSQL = strSQL + "         , sir.DKEI              AS  SIR_DKEI         -- 仕入原価         " + "\r\n";
                strSQL = strSQL + "         , sir.UKEI              AS  SIR_UKEI         -- 仕入売価         " + "\r\n";
                strSQL = strSQL + "         , sir.BH_KOSU           AS  SIR_BH_KOSU      -- 仕入売変枚数     " + "\r\n";
                strSQL = strSQL + "         , sir.BH_DKEI           AS  SIR_BH_DKEI      -- 仕入売変原価     " + "\r\n";
                strSQL = strSQL + "         , sir.BH_UKEI           AS  SIR_BH_UKEI      -- 仕入売変売価     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_KOSU        AS  SIR_KIKAN_KOSU   -- 仕入期間枚数     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_DKEI        AS  SIR_KIKAN_DKEI   -- 仕入期間原価     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_UKEI        AS  SIR_KIKAN_UKEI   -- 仕入期間売価     " + "\r\n";
                strSQL = strSQL + "         , ido.KOSU              AS  IDO_KOSU         -- 移動枚数         " + "\r\n";
                strSQL = strSQL + "         , ido.DKEI              AS  IDO_DKEI         -- 移動原価         " + "\r\n";
                strSQL = strSQL + "         , ido.UKEI              AS  IDO_UKEI         -- 移動売価         " + "\r\n";
                strSQL = strSQL + "         , ido.BH_KOSU           AS  IDO_BH_KOSU      -- 移動売変枚数     " + "\r\n";
                strSQL = strSQL + "         , ido.BH_DKEI           AS  IDO_BH_DKEI      -- 移動売変原価     " + "\r\n";
                strSQL = strSQL + "         , ido.BH_UKEI           AS  IDO_BH_UKEI      -- 移動売変売価     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_KOSU        AS  IDO_KIKAN_KOSU   -- 移動期間枚数     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_DKEI        AS  IDO_KIKAN_DKEI   -- 移動期間原価     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_UKEI        AS  IDO_KIKAN_UKEI   -- 移動期間売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KOSU              AS  URI_KOSU         -- 売上枚数         " + "\r\n";
                strSQL = strSQL + "         , uri.DKEI              AS  URI_DKEI         -- 売上原価         " + "\r\n";
                strSQL = strSQL + "         , uri.UKEI              AS  URI_UKEI         -- 売上売価         " + "\r\n";
                strSQL = strSQL + "         , uri.BH_KOSU           AS  URI_BH_KOSU      -- 売上売変枚数     " + "\r\n";
                strSQL = strSQL + "         , uri.BH_DKEI           AS  URI_BH_DKEI      -- 売上売変原価     " + "\r\n";
                strSQL = strSQL + "         , uri.BH_UKEI           AS  URI_BH_UKEI      -- 売上売変売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_KOSU        AS  URI_KIKAN_KOSU   -- 売上期間枚数     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_DKEI        AS  URI_KIKAN_DKEI   -- 売上期間原価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_UKEI        AS  URI_KIKAN_UKEI   -- 売上期間売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_URKEI       AS  URI_KIKAN_URKEI  -- 売上期間売上     " + "\r\n";
                strSQL = strSQL + "         , zai.KOSU              AS  ZAI_KOSU         -- 在庫枚数         " + "\r\n";
                strSQL = strSQL + "         , zai.DKEI              AS  ZAI_DKEI         -- 在庫原価         " + "\r\n";
                strSQL = strSQL + "         , zai.UKEI              AS  ZAI_UKEI         -- 在庫売価         " + "\r\n";
                strSQL = strSQL + "         , bhz.KOSU              AS  BHZ_KOSU         -- 売変在庫枚数     " + "\r\n";
                strSQL = strSQL + "         , bhz.DKEI              AS  BHZ_DKEI         -- 売変在庫原価     " + "\r\n";
                strSQL = strSQL + "         , bhz.UKEI              AS  BHZ_UKEI         -- 売変在庫売価     " + "\r\n";
                // lst is the driving list and every other source is LEFT OUTER JOINed to it, so
                // each lst row survives even without purchases, moves, sales or stock; those
                // columns then come back NULL, which is why the filtering scan tests ZAI_KOSU with
                // IsDBNull.
                strSQL = strSQL + "  FROM                                                                    " + "\r\n";
                strSQL = strSQL + "           " + fncSQL_full_jan_list() + " lst    -- 対象商品リスト        " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                // The purchase, move, sales, stock and markdown-stock aggregates are all matched
                // on the same four keys, so each attaches at the same grain as the driving list.
                strSQL = strSQL + "           " + strSQL_sir_sum() + " sir          -- 仕入集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      sir.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  sir.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  sir.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "                 AND  sir.JAN      = lst.JAN                              " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_ido_sum() + " ido          -- 移動集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      ido.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  ido.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  ido.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "                 AND  ido.JAN      = lst.JAN                              " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_uri_sum() + " uri          -- 売上集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      uri.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  uri.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  uri.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "                 AND  uri.JAN      = lst.JAN                              " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_zai_sum() + " zai          -- 在庫集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      zai.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  zai.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  zai.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "                 AND  zai.JAN      = lst.JAN                              " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_bhn_zai_sum() + " bhz      -- 売変在庫集計          " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      bhz.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  bhz.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  bhz.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "                 AND  bhz.JAN      = lst.JAN                              " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                // The name lookup is matched on HINBAN alone; fncSQL_hin_nm groups by HINBAN, so
                // at most one row matches and the join cannot multiply lst rows.
                strSQL = strSQL + "           " + fncSQL_hin_nm() + "  hm           -- 品名リスト            " + "\r\n";
                strSQL = strSQL + "               ON ( hm.HINBAN = lst.HINBAN )                              " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                // fncSQL_jan_nm groups by JAN, so this join also yields at most one name row per
                // product code.
                strSQL = strSQL + "           " + fncSQL_jan_nm() + "  jm           -- 商品名リスト          " + "\r\n";
                strSQL = strSQL + "               ON ( jm.JAN = lst.JAN )                                    " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           TENPO    tm                           -- 店舗マスタ            " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      tm.KAISYA    = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  tm.CD        = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                // This sort is required by fnc出力選択処理, which finds group boundaries by comparing
                // each row's HINBAN and JAN with the previous row's; sorting HINBAN first keeps
                // every HINBAN/JAN pair in one contiguous run across all stores.
                strSQL = strSQL + "  ORDER BY HINBAN, JAN, TENPO                                             " + "\r\n";
            }
            else
            {
                // Per-HINBAN output: the same aggregate sources are used, but no JAN column is
                // selected and no product-name lookup is joined.
                strSQL = strSQL + "--------------------------------------------------------------------------" + "\r\n";
                strSQL = strSQL + "-- 最終結果 (品番別)                                                      " + "\r\n";
                strSQL = strSQL + "--------------------------------------------------------------------------" + "\r\n";
                strSQL = strSQL + "SELECT                                                                    " + "\r\n";
                strSQL = strSQL + "           lst.HINBAN            AS  HINBAN           -- 品番             " + "\r\n";
                strSQL = strSQL + "         , hm.HINBAN_NM          AS  HINBAN_NM        -- 品名             " + "\r\n";
                strSQL = strSQL + "         , lst.TENPO             AS  TENPO            -- 店舗コード       " + "\r\n";
                strSQL = strSQL + "         , NVL(tm.NM,' ')        AS  TENPO_NM         -- 店舗名           " + "\r\n";
                strSQL = strSQL + "         , lst.SSDATE            AS  SSDATE           -- 初回投入日       " + "\r\n";
                strSQL = strSQL + "         , sir.KOSU              AS  SIR_KOSU         -- 仕入枚数         " + "\r\n";
                strSQL = strSQL + "         , sir.DKEI              AS  SIR_DKEI         -- 仕入原価         " + "\r\n";
                strSQL = strSQL + "         , sir.UKEI              AS  SIR_UKEI         -- 仕入売価         " + "\r\n";
                strSQL = strSQL + "         , sir.BH_KOSU           AS  SIR_BH_KOSU      -- 仕入売変枚数     " + "\r\n";
                strSQL = strSQL + "         , sir.BH_DKEI           AS  SIR_BH_DKEI      -- 仕入売変原価     " + "\r\n";
                strSQL = strSQL + "         , sir.BH_UKEI           AS  SIR_BH_UKEI      -- 仕入売変売価     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_KOSU        AS  SIR_KIKAN_KOSU   -- 仕入期間枚数     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_DKEI        AS  SIR_KIKAN_DKEI   -- 仕入期間原価     " + "\r\n";
                strSQL = strSQL + "         , sir.KIKAN_UKEI        AS  SIR_KIKAN_UKEI   -- 仕入期間売価     " + "\r\n";
                strSQL = strSQL + "         , ido.KOSU              AS  IDO_KOSU         -- 移動枚数         " + "\r\n";
                strSQL = strSQL + "         , ido.DKEI              AS  IDO_DKEI         -- 移動原価         " + "\r\n";
                strSQL = strSQL + "         , ido.UKEI              AS  IDO_UKEI         -- 移動売価         " + "\r\n";
                strSQL = strSQL + "         , ido.BH_KOSU           AS  IDO_BH_KOSU      -- 移動売変枚数     " + "\r\n";
                strSQL = strSQL + "         , ido.BH_DKEI           AS  IDO_BH_DKEI      -- 移動売変原価     " + "\r\n";
                strSQL = strSQL + "         , ido.BH_UKEI           AS  IDO_BH_UKEI      -- 移動売変売価     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_KOSU        AS  IDO_KIKAN_KOSU   -- 移動期間枚数     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_DKEI        AS  IDO_KIKAN_DKEI   -- 移動期間原価     " + "\r\n";
                strSQL = strSQL + "         , ido.KIKAN_UKEI        AS  IDO_KIKAN_UKEI   -- 移動期間売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KOSU              AS  URI_KOSU         -- 売上枚数         " + "\r\n";
                strSQL = strSQL + "         , uri.DKEI              AS  URI_DKEI         -- 売上原価         " + "\r\n";
                strSQL = strSQL + "         , uri.UKEI              AS  URI_UKEI         -- 売上売価         " + "\r\n";
                strSQL = strSQL + "         , uri.BH_KOSU           AS  URI_BH_KOSU      -- 売上売変枚数     " + "\r\n";
                strSQL = strSQL + "         , uri.BH_DKEI           AS  URI_BH_DKEI      -- 売上売変原価     " + "\r\n";
                strSQL = strSQL + "         , uri.BH_UKEI           AS  URI_BH_UKEI      -- 売上売変売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_KOSU        AS  URI_KIKAN_KOSU   -- 売上期間枚数     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_DKEI        AS  URI_KIKAN_DKEI   -- 売上期間原価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_UKEI        AS  URI_KIKAN_UKEI   -- 売上期間売価     " + "\r\n";
                strSQL = strSQL + "         , uri.KIKAN_URKEI       AS  URI_KIKAN_URKEI  -- 売上期間売上     " + "\r\n";
                strSQL = strSQL + "         , zai.KOSU              AS  ZAI_KOSU         -- 在庫枚数         " + "\r\n";
                strSQL = strSQL + "         , zai.DKEI              AS  ZAI_DKEI         -- 在庫原価         " + "\r\n";
                strSQL = strSQL + "         , zai.UKEI              AS  ZAI_UKEI         -- 在庫売価         " + "\r\n";
                strSQL = strSQL + "         , bhz.KOSU              AS  BHZ_KOSU         -- 売変在庫枚数     " + "\r\n";
                strSQL = strSQL + "         , bhz.DKEI              AS  BHZ_DKEI         -- 売変在庫原価     " + "\r\n";
                strSQL = strSQL + "         , bhz.UKEI              AS  BHZ_UKEI         -- 売変在庫売価     " + "\r\n";
                strSQL = strSQL + "  FROM                                                                    " + "\r\n";
                // The driving list here comes from fncSQL_full_hin_list instead of
                // fncSQL_full_jan_list, matching the three-key joins below.
                strSQL = strSQL + "           " + fncSQL_full_hin_list() + " lst    -- 対象商品リスト        " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                // In this branch each aggregate is matched on KAISYA, TENPO and HINBAN only; there
                // is no JAN condition.
                strSQL = strSQL + "           " + strSQL_sir_sum() + " sir          -- 仕入集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      sir.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  sir.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  sir.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_ido_sum() + " ido          -- 移動集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      ido.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  ido.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  ido.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_uri_sum() + " uri          -- 売上集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      uri.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  uri.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  uri.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_zai_sum() + " zai          -- 在庫集計              " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      zai.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  zai.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  zai.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + strSQL_bhn_zai_sum() + " bhz      -- 売変在庫集計          " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      bhz.KAISYA   = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  bhz.TENPO    = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "                 AND  bhz.HINBAN   = lst.HINBAN                           " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           " + fncSQL_hin_nm() + "  hm           -- 品名リスト            " + "\r\n";
                strSQL = strSQL + "               ON ( hm.HINBAN = lst.HINBAN )                              " + "\r\n";
                strSQL = strSQL + "           LEFT OUTER JOIN                                                " + "\r\n";
                strSQL = strSQL + "           TENPO    tm                           -- 店舗マスタ            " + "\r\n";
                strSQL = strSQL + "               ON (                                                       " + "\r\n";
                strSQL = strSQL + "                      tm.KAISYA    = lst.KAISYA                           " + "\r\n";
                strSQL = strSQL + "                 AND  tm.CD        = lst.TENPO                            " + "\r\n";
                strSQL = strSQL + "               )                                                          " + "\r\n";
                // Sorting by HINBAN keeps all stores of one HINBAN adjacent, which the per-HINBAN
                // group scan in fnc出力選択処理 depends on.
                strSQL = strSQL + "  ORDER BY HINBAN, TENPO                                          " + "\r\n";
            }

            // The complete statement is written to the log before execution, so the exact SQL of a
            // failing search can be read back.
            ModMT2540_Main.gobjCommDB.psbログ出力("SQL, " + strSQL);

            // Only the command setup and ExecuteReader are guarded; any exception is logged with
            // gstrPGMID and the method returns false without a message box, unlike the
            // empty-result paths below.
            try
            {
                odcmMySql.CommandType = CommandType.Text; odcmMySql.CommandText = strSQL;
                // The command runs on the shared connection mcnnMate, which must already be open;
                // an ExecuteReader failure for that reason is caught below like any SQL error.
                odcmMySql.Connection = ModMT2540_Main.gobjCommDB.mcnnMate;

                odrMyReader = odcmMySql.ExecuteReader();
            }
            catch (Exception)
            {
                ModMT2540_Main.gobjCommDB.psbログ出力ERR(ModMT2540_Main.gstrPGMID, ",データ検索SQL 異常終了");

                return false;
            }

            // subMainDataTable_Set runs before the load. DELETE_FLAG, which fnc出力選択処理 reads, is
            // not among the SELECT's columns, so it does not come from this query's rows.
            ModMT2540_Main.subMainDataTable_Set();
            // With OverwriteChanges, incoming rows replace current and original values of rows
            // whose primary key matches; rows without a match are added.
            ModMT2540_Main.gdtbMain.Load(odrMyReader, LoadOption.OverwriteChanges);

            // The reader is closed once Load has copied every row into gdtbMain.
            odrMyReader.Close();

            if (odrMyReader != null)
            {
                odrMyReader.Close();
            }

            // An empty result ends the search with a warning and false before any filtering, so
            // fnc出力選択処理 always sees at least one row.
            if (ModMT2540_Main.gdtbMain.Rows.Count == 0)
            {
                MessageBox.Show("対象データが存在しません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Only the 在庫あり and 在庫なし choices filter. For a filtered search, rows are flagged
            // rather than removed, and the same warning is shown when every row ends up flagged.
            if (ModMT2540_Main.gudt検索条件.int出力対象 != ModMT2540_Main.enm出力対象.すべて)
            {
                // 「当日在庫数 0枚 または N枚」の出力の場合
                if (fnc出力選択処理() == false)
                {
                    MessageBox.Show("対象データが存在しません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Control-break scan over the sorted rows of gdtbMain. It sums ZAI_KOSU per group and
        /// hands each finished group to sub出力対象外削除, which flags the group's rows when its total
        /// does not fit the chosen output. Example in product-code mode with 在庫あり: rows (A,1,3),
        /// (A,1,NULL), (A,2,0), (B,5,4). At row 3 group (A,1) closes with total 3 and is kept; at
        /// row 4 group (A,2) closes with total 0 and is flagged; after the loop (B,5) closes with 4
        /// and is kept. The result is true because rows still have DELETE_FLAG 0.
        /// </summary>
        private bool fnc出力選択処理()
        {
            // lngKeyJAN only changes in product-code mode; in per-HINBAN mode it stays 0 and is
            // passed along, but the per-HINBAN branch of sub出力対象外削除 ignores it.
            long lngKeyJAN = 0;
            decimal decZAIKO = default;

            string strKeyHINBAN = "";
            // The scan relies on the ORDER BY in fnc対象データ取得. If one group's rows were not
            // adjacent, each run would be judged separately, so a group could be flagged on a
            // partial total.
            for (int i = 0; i <= ModMT2540_Main.gdtbMain.Rows.Count - 1; i++)
            {
                DataRow dr = ModMT2540_Main.gdtbMain.Rows[i];

                // 最初以外
                if (i != 0)
                {
                    // This comparison runs only from the second row on, because before that there
                    // is no previous key to compare against. A change in key closes the previous
                    // group with the total gathered so far.
                    if(ModMT2540_Main.gudt検索条件.bln商品コード単位 == true)
                    {
                        // The group ends when either HINBAN or JAN differs. CompareString with a
                        // false third argument compares binary text, so codes differing only in
                        // letter case count as different groups.
                        if ((Operators.CompareString(strKeyHINBAN, Conversions.ToString(dr["HINBAN"]), false) != 0) | (lngKeyJAN != Conversions.ToLong(dr["JAN"])))
                        {
                            sub出力対象外削除(strKeyHINBAN, lngKeyJAN, decZAIKO);
    
                            // The total is reset only after the previous group has been judged;
                            // the current row's stock is then added below as the first amount of
                            // the new group.
                            decZAIKO = 0;
                        }
                    }
                    else
                    {
                        // In per-HINBAN mode only HINBAN marks a boundary, so all JANs and stores
                        // of one HINBAN are summed together.
                        if (Operators.CompareString(strKeyHINBAN, Conversions.ToString(dr["HINBAN"]), false) != 0)
                        {
                            sub出力対象外削除(strKeyHINBAN, lngKeyJAN, decZAIKO);
    
                            decZAIKO = 0;
                        }
                    }
                }

                // A NULL ZAI_KOSU, meaning no stock row matched in the outer join, adds nothing. A
                // group with no stock rows at all therefore totals 0 and is judged as out of
                // stock.
                if( (Information.IsDBNull(dr["ZAI_KOSU"])) == false ) {
                    decZAIKO += Conversions.ToDecimal(dr["ZAI_KOSU"]);
                }

                // The key is stored after this row's stock is added, so the next iteration
                // compares against the row just processed.
                if (ModMT2540_Main.gudt検索条件.bln商品コード単位 == true)
                {
                    strKeyHINBAN = Conversions.ToString(dr["HINBAN"]);
                    lngKeyJAN = Conversions.ToLong(dr["JAN"]);
                }
                else
                {
                    strKeyHINBAN = Conversions.ToString(dr["HINBAN"]);
                }
            }

            // The last group has no following row to trigger the break, so it is closed here after
            // the loop; the caller's empty check guarantees that the key and total come from at
            // least one row.
            sub出力対象外削除(strKeyHINBAN, lngKeyJAN, decZAIKO);

            // 対象データ取得
            bool fnc出力選択処理 = false;

            // This file only ever writes 1 to DELETE_FLAG, so a row counts as kept only when the
            // column held 0 at load time. The loop stops at the first such row.
            foreach (DataRow dr in ModMT2540_Main.gdtbMain.Rows)
            {
                if (Conversions.ToInteger(dr["DELETE_FLAG"]) == 0)
                {
                    fnc出力選択処理 = true;

                    break;
                }
            }
            return fnc出力選択処理;
        }

        /// <summary>
        /// Decides whether a finished group is excluded. A total of exactly zero with 在庫あり, or any
        /// nonzero total with 在庫なし, flags the group; すべて flags nothing. decimal.Compare tests for
        /// exact zero only, so a negative total such as −2 falls on the in-stock side and is
        /// flagged under 在庫なし.
        /// </summary>
        private void sub出力対象外削除(string strKey_HINBAN, long lngKey_JAN, decimal decZAIKO)
        {
            if(ModMT2540_Main.gudt検索条件.bln商品コード単位 == true)
            {
                // Product-code mode flags by the HINBAN/JAN pair; the else branch below flags by
                // HINBAN alone and ignores the JAN argument.
                if ( (decimal.Compare(decZAIKO, 0)) == 0)
                {
                    if(ModMT2540_Main.gudt検索条件.int出力対象 == ModMT2540_Main.enm出力対象.在庫あり)
                    {
                        sub商品コード単位削除(strKey_HINBAN, lngKey_JAN);
                    }
                }
                else
                {
                    if (ModMT2540_Main.gudt検索条件.int出力対象 == ModMT2540_Main.enm出力対象.在庫なし)
                    {
                        sub商品コード単位削除(strKey_HINBAN, lngKey_JAN);
                    }
                }
            }
            else
            {
                if( (decimal.Compare(decZAIKO, 0)) == 0)
                {
                    if(ModMT2540_Main.gudt検索条件.int出力対象 == ModMT2540_Main.enm出力対象.在庫あり) {
                        sub品番単位削除(strKey_HINBAN);
                    }
                }
                else
                {
                    if (ModMT2540_Main.gudt検索条件.int出力対象 == ModMT2540_Main.enm出力対象.在庫なし)
                    {
                        sub品番単位削除(strKey_HINBAN);
                    }
                }
            }
        }

        /// <summary>
        /// Walks every row of gdtbMain rather than just the closed group, so a pair is flagged
        /// across all stores in one pass. The cost is one full-table pass for each excluded group.
        /// </summary>
        private void sub商品コード単位削除(string strKey_HINBAN, long lngKey_JAN)
        {
            foreach (DataRow dr in ModMT2540_Main.gdtbMain.Rows)
            {
                // A row is flagged only when both HINBAN, compared as binary text, and JAN equal
                // the keys; rows of the same HINBAN with another JAN are left alone.
                if ((Operators.CompareString(strKey_HINBAN, Conversions.ToString(dr["HINBAN"]), false) == 0) & (lngKey_JAN == Conversions.ToLong(dr["JAN"])) )
                {
                    dr["DELETE_FLAG"] = 1;
                }
            }
        }

        /// <summary>
        /// Flags every row sharing the HINBAN, across all JANs and stores, in one full pass over
        /// gdtbMain.
        /// </summary>
        private void sub品番単位削除(string strKey_HINBAN)
        {
            foreach (DataRow dr in ModMT2540_Main.gdtbMain.Rows)
            {
                if (Operators.CompareString(strKey_HINBAN, Conversions.ToString(dr["HINBAN"]), false) == 0)
                {
                    dr["DELETE_FLAG"] = 1;
                }
            }
        }

        /// <summary>
        /// Builds a parenthesised inline view with one row per store and product, carrying code,
        /// name, HINBAN, HINBAN name, color and size. The caller appends its alias after the
        /// closing bracket. Several global switches reshape the text: color and size come either
        /// straight from SYOHN or from SNAME lookups, BUMON is added only when gblnBumonZkubnNot2
        /// is set, and product rows are matched per store or shared. Each switch's column, FROM
        /// entry and WHERE conditions are emitted under the same test, and they must stay in step
        /// or the SQL names an alias that is not in FROM.
        /// </summary>
        private string fncSQL_jan_all_name()
        {
            string fncSQL_jan_all_name = "";

            fncSQL_jan_all_name = fncSQL_jan_all_name + "(                                                                              " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "-- 対象商品の店舗, 商品コード, 商品名, 品番, 品名, カラー, サイズ              " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "        SELECT                                                                 " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                   tm.KAISYA               AS  KAISYA       -- 会社コード      " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , tm.CD                   AS  TENPO        -- 店舗コード      " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , sm.CD                   AS  JAN          -- 商品コード      " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , NVL(sm.NM,' ')          AS  JAN_NM       -- 商品名          " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , NVL(sm.HINBAN,' ')      AS  HINBAN       -- 品番            " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , NVL(hm.NM,' ')          AS  HINBAN_NM    -- 品名            " + "\r\n";
            // When gblnColorNameType is true, the color text is read from the product row itself;
            // otherwise it comes from the sn1 lookup, which is added to FROM and joined further
            // down only in that case.
            if (ModMT2540_Main.gblnColorNameType == true) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , NVL(sm.COLOR,' ')       AS  COLOR        -- カラー          " + "\r\n";
            } else {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , NVL(sn1.NM,' ')         AS  COLOR        -- カラー          " + "\r\n";
            }
            // The size column follows the same pattern as color, switching between sm.SSIZE and
            // the sn2 lookup on gblnSizeNameType.
            if (ModMT2540_Main.gblnSizeNameType == true) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , NVL(sm.SSIZE,' ')       AS  SSIZE        -- サイズ          " + "\r\n";
            } else {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , NVL(sn2.NM,' ')         AS  SSIZE        -- サイズ          " + "\r\n";
            }
            fncSQL_jan_all_name = fncSQL_jan_all_name + "          FROM                                                                 " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                   TENPO  tm                                                   " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , SYOHN  sm                                                   " + "\r\n";
            // BUMON enters the FROM list only under this flag; its join and filter conditions are
            // appended later under the same test.
            if (ModMT2540_Main.gblnBumonZkubnNot2 == true) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , BUMON  bm                                                   " + "\r\n";
            }
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                 , HINBAN hm                                                   " + "\r\n";
            if (ModMT2540_Main.gblnColorNameType == false) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , SNAME  sn1                                                  " + "\r\n";
            }
            if (ModMT2540_Main.gblnSizeNameType == false) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "             , SNAME  sn2                                                  " + "\r\n";
            }
            fncSQL_jan_all_name = fncSQL_jan_all_name + "          WHERE                                                                " + "\r\n";
            // The company comes from gintIni会社 and anchors every other join, because SYOHN and
            // BUMON are tied to tm.KAISYA.
            fncSQL_jan_all_name = fncSQL_jan_all_name + "                   tm.KAISYA   =  " + Conversions.ToString(ModMT2540_Main.gintIni会社) + "" + "\r\n";
            // The store filter is added only when intTenpo_Sel is nonzero. strTENPO_CD is inserted
            // verbatim into IN(...), so it must already be a comma-separated list in valid SQL
            // form; a zero selection means every store of the company.
            if (ModMT2540_Main.gudt検索条件.intTenpo_Sel != 0) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    tm.CD       IN (" + ModMT2540_Main.gudt検索条件.strTENPO_CD + ")" + "\r\n";
            }
            fncSQL_jan_all_name = fncSQL_jan_all_name + "            AND    sm.KAISYA   =  tm.KAISYA                                    " + "\r\n";
            // Rows with product code 0 are excluded from the list.
            fncSQL_jan_all_name = fncSQL_jan_all_name + "            AND    sm.CD       <> 0                                            " + "\r\n";
            // With gintSyohnTenpoLock 0, each store sees its own product rows. Otherwise only
            // product rows stored under TENPO 0 are used, and they pair with every selected store;
            // for example, 3 stores and 100 such products give 300 rows.
            if (ModMT2540_Main.gintSyohnTenpoLock == 0) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sm.TENPO    =  tm.CD                                        " + "\r\n";
            } else {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sm.TENPO    =  0                                            " + "\r\n";
            }
            // HINBAN is uppercased before the IN test, so the values in strHINBAN_CD must be
            // uppercase to match; a lowercase entry can never equal an uppercased code.
            if (ModMT2540_Main.gudt検索条件.intHinban_Sel != 0) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND  UPPER(sm.HINBAN) IN (" + ModMT2540_Main.gudt検索条件.strHINBAN_CD + ")" + "\r\n";
            }

            // Joins each product to its BUMON row and drops products whose BUMON has ZKUBN equal
            // to 2. NVL turns a NULL ZKUBN into 0, so such departments are kept.
            if (ModMT2540_Main.gblnBumonZkubnNot2 == true) {
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    bm.KAISYA   =  tm.KAISYA                                    " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    bm.CD       =  sm.BUMON                                     " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    NVL(bm.ZKUBN,0) <> 2                                        " + "\r\n";
            }

            // The (+) marks make HINBAN an outer join on company, maker and HINBAN, so a product
            // with no HINBAN master row stays in the list with a single-space HINBAN_NM.
            fncSQL_jan_all_name = fncSQL_jan_all_name + "            AND    sm.KAISYA   =  hm.KAISYA(+)                                 " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "            AND    sm.MAKER    =  hm.MAKER(+)                                  " + "\r\n";
            fncSQL_jan_all_name = fncSQL_jan_all_name + "            AND    sm.HINBAN   =  hm.HINBAN(+)                                 " + "\r\n";
            if (ModMT2540_Main.gblnColorNameType == false) {
                // sn1 is outer-joined, and the SUB <> 0 test sits on the outer side. A product
                // whose COLONO is 0 therefore keeps its row but gets no color name, and NVL turns
                // it into a single space.
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn1.KAISYA(+) =   sm.KAISYA                                 " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn1.MAIN(+)   =   8                                         " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn1.SUB(+)    =   sm.COLONO                                 " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn1.SUB(+)    <>  0                                         " + "\r\n";
            }
            if (ModMT2540_Main.gblnSizeNameType == false) {
                // The size lookup mirrors the color lookup, keyed by SIZENO with its own MAIN
                // value; a SIZENO of 0 yields a single-space size.
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn2.KAISYA(+) =   sm.KAISYA                                 " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn2.MAIN(+)   =   6                                         " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn2.SUB(+)    =   sm.SIZENO                                 " + "\r\n";
                fncSQL_jan_all_name = fncSQL_jan_all_name + "        AND    sn2.SUB(+)    <>  0                                         " + "\r\n";
            }
            fncSQL_jan_all_name = fncSQL_jan_all_name + ")  ";
            return fncSQL_jan_all_name;
        }

        /// <summary>
        /// Collapses the store-by-product view to one row per JAN, taking MAX of name, color and
        /// size, so that the join in the main query cannot duplicate rows. When per-store product
        /// rows carry different text for the same JAN, MAX keeps the greatest string.
        /// </summary>
        private string fncSQL_jan_nm()
        {
            string fncSQL_jan_nm = "";

            fncSQL_jan_nm = fncSQL_jan_nm + "(                                                                              " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "-- 商品名リスト                                                                " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "        SELECT                                                                 " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "                   ja.JAN                  AS  JAN          -- 商品コード      " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "                 , MAX(ja.JAN_NM)          AS  JAN_NM       -- 商品名          " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "                 , MAX(ja.COLOR)           AS  COLOR        -- カラー          " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "                 , MAX(ja.SSIZE)           AS  SSIZE        -- サイズ          " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "          FROM                                                                 " + "\r\n";
            // The whole fncSQL_jan_all_name view is embedded again here and in fncSQL_hin_nm.
            // Product-code mode therefore carries two copies, and changes to that view affect both
            // lookups.
            fncSQL_jan_nm = fncSQL_jan_nm + fncSQL_jan_all_name() + "ja" + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + "          GROUP BY ja.JAN                                                      " + "\r\n";
            fncSQL_jan_nm = fncSQL_jan_nm + ")  ";
            return fncSQL_jan_nm;
        }

        /// <summary>
        /// Collapses the same view to one row per HINBAN with MAX of its name. Products whose
        /// HINBAN was NULL were turned into a single space by NVL, so they all fall into one shared
        /// ' ' row.
        /// </summary>
        private string fncSQL_hin_nm()
        {
            string fncSQL_hin_nm = "";

            fncSQL_hin_nm = fncSQL_hin_nm + "(                                                                              " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "-- 品名リスト                                                                  " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "-------------------------------------------------------------------------------" + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "        SELECT                                                                 " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "                   ja.HINBAN               AS  HINBAN       -- 品番            " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "                 , MAX(ja.HINBAN_NM)       AS  HINBAN_NM    -- 品名            " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + "          FROM                                                                 " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + fncSQL_jan_all_name() + "ja" + "\r\n";
            // Grouping by HINBAN alone, without company or maker, gives one name per code; the
            // main query depends on this for its single-key join on hm.HINBAN.
            fncSQL_hin_nm = fncSQL_hin_nm + "          GROUP BY ja.HINBAN                                                   " + "\r\n";
            fncSQL_hin_nm = fncSQL_hin_nm + ")  ";
            return fncSQL_hin_nm;
        }
    }
}
