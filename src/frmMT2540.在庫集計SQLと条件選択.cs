/*
 * Builds the SQL text for two inventory totals and runs the dialogs that fill the shared search
 * conditions. strSQL_zai_sum and strSQL_bhn_zai_sum each return a parenthesized derived table that
 * takes each ls row from strSQL_zai_jan_list and adds a ZAITZ base amount, the SITZM and IDOTZ
 * totals and the negated URTZM total. The result is grouped by company, store and HINBAN, plus JAN
 * when bln商品コード単位 is set. The first sum gets its base date from zen_tana and its end from int売上期間;
 * the second gets both per row, from strSQL_bhn_zen_tana and ls.BHDATE. The selection methods load
 * a modal form, show it, and on confirmation hand the choice back, mostly into
 * ModMT2540_Main.gudt検索条件, which the builders also read.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static LP2543.ModMT2540_Main;

// **********************************************************************
// 
// プログラムＩＤ       ：MT2540.FRMMT2540
// プログラム名         ：売変状況一覧
// 
namespace LP2543
{
	public partial class frmMT2540 : System.Windows.Forms.Form
	{
        /// <summary>
        /// 在庫集計SQL（在庫の集計）
        /// </summary>
        /// <returns></returns>
        private string strSQL_zai_sum()
        {
            // strSQL grows by plain concatenation, one SQL line per statement. Every piece ends in
            // Environment.NewLine, and that NewLine also ends the inline -- comments, such as the
            // section banners and the column notes. A piece that holds a -- comment must therefore
            // keep its NewLine, or the SQL that follows on the same line becomes comment text.
            string strSQL = "";
            string str売上期間;
            // The search period is converted to text and pasted straight into the SQL as the
            // numeric upper bound on S_DATE in the SITZM, IDOTZ and URTZM branches. It is not a
            // bind parameter, so the query uses whatever value gudt検索条件 holds when this method is
            // called.
            str売上期間 = Conversions.ToString(ModMT2540_Main.gudt検索条件.int売上期間);

            strSQL = strSQL + "(                                                                                " + Environment.NewLine;
            strSQL = strSQL + "---------------------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "-- 在庫の集計                                                                    " + Environment.NewLine;
            strSQL = strSQL + "---------------------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "SELECT                                                                           " + Environment.NewLine;
            strSQL = strSQL + "           tmp.KAISYA              AS  KAISYA               -- 会社コード        " + Environment.NewLine;
            strSQL = strSQL + "         , tmp.TENPO               AS  TENPO                -- 店舗コード        " + Environment.NewLine;
            strSQL = strSQL + "         , tmp.HINBAN              AS  HINBAN               -- 品番              " + Environment.NewLine;
            // With bln商品コード単位 set, JAN becomes an output column. The GROUP BY chosen after the
            // derived table tests the same flag and adds tmp.JAN. Both must stay in step, because
            // a selected JAN that is not grouped makes the statement invalid.
            if (ModMT2540_Main.gudt検索条件.bln商品コード単位)
            {
                strSQL = strSQL + "     , tmp.JAN                 AS  JAN                  -- 商品コード        " + Environment.NewLine;
            }
            // The outer SUMs add up the four branch rows of one article. Example: ZAITZ KOSU 10,
            // SITZM 5, IDOTZ 3 and an URTZM total of 4, returned as -4, give 10 + 5 + 3 - 4 = 14.
            strSQL = strSQL + "         , SUM(tmp.KOSU)           AS  KOSU                 -- 数量              " + Environment.NewLine;
            strSQL = strSQL + "         , SUM(tmp.DKEI)           AS  DKEI                 -- 原価              " + Environment.NewLine;
            strSQL = strSQL + "         , SUM(tmp.UKEI)           AS  UKEI                 -- 売価              " + Environment.NewLine;
            strSQL = strSQL + "  FROM (                                                                         " + Environment.NewLine;
            // Base branch: it reads the TAKOSU/TADKEI/TAUKEI columns rather than KOSU/DKEI/UKEI.
            // It only takes rows dated exactly on the zen_tana date of the store.
            strSQL = strSQL + "      -- ZAITZ ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            // HINBAN is not in this branch's GROUP BY, so it must sit inside an aggregate. Because
            // ls keeps only the largest HINBAN per company, store and JAN, MAX just returns that
            // kept value.
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TAKOSU,0))        AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TADKEI,0))        AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TAUKEI,0))        AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            // strSQL_zai_jan_list returns an unaliased derived table, so the alias ls is added
            // here, and each branch embeds its own copy. The INNER JOIN drops ls rows whose
            // company and store have no zen_tana row. If zen_tana holds several rows for one
            // company and store, each ls row is joined once per such row and its sums grow
            // accordingly.
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls INNER JOIN zen_tana zn  " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  zn.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  zn.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            // The LEFT OUTER JOIN plus NVL(...,0) makes every JAN of jan_bhn_list appear once per
            // branch even without transactions, with zero totals. That keeps the article in the
            // outer total instead of dropping it.
            strSQL = strSQL + "                 LEFT OUTER JOIN ZAITZ tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            // Like the DELDATE test, this date match sits in the ON clause, so a mismatch only
            // empties tr and keeps the ls row. Placed in WHERE instead, it would remove the zero
            // rows that the LEFT OUTER JOIN produces.
            strSQL = strSQL + "                     AND  tr.S_DATE   =  zn.TAN_DATE                             " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            // Each branch groups by company, store and JAN, so it gives one row per such key that
            // survives the zen_tana join, whether or not any transaction matched.
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- SITZM ------------------------------------------------------------------" + Environment.NewLine;
            // This must stay UNION ALL. Two branches can return identical rows, for example SITZM
            // and IDOTZ both giving KOSU 5 with equal DKEI and UKEI for the same article. UNION
            // would keep only one of them, and the total would lose 5.
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))          AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))          AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))          AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls INNER JOIN zen_tana zn  " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  zn.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  zn.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN SITZM tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            // The window is open below and closed above. With a TAN_DATE of 100 and a period of
            // 130, rows dated 101 to 130 count. A row dated 100 is left to the ZAITZ branch, and
            // one dated 131 is ignored.
            strSQL = strSQL + "                     AND  tr.S_DATE   >  zn.TAN_DATE                             " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.S_DATE   <= " + str売上期間 + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            // Only the listed KUBN values are taken from SITZM. Each table has its own list, so a
            // KUBN value outside a list adds nothing to that branch.
            strSQL = strSQL + "                     AND  tr.KUBN       IN (1, 2, 3, 4, 11, 12)                  " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- IDOTZ ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))          AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))          AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))          AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls INNER JOIN zen_tana zn  " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  zn.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  zn.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN IDOTZ tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.S_DATE   >  zn.TAN_DATE                             " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.S_DATE   <= " + str売上期間 + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            // IDOTZ takes KUBN 51 besides 1, 2, 11 and 12, but not 3 or 4, which differs from the
            // SITZM list.
            strSQL = strSQL + "                     AND  tr.KUBN       IN (1, 2, 11, 12, 51)                    " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- URTZM ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            // URTZM totals are multiplied by -1 so that the outer SUM subtracts them. An article
            // without URTZM matches still gets SUM(NVL(...,0)) = 0, and 0 * -1 stays 0.
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))*-1       AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))*-1       AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))*-1       AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls INNER JOIN zen_tana zn  " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  zn.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  zn.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN URTZM tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.S_DATE   >  zn.TAN_DATE                             " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.S_DATE   <= " + str売上期間 + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            // These are the same four values as in the IDOTZ list minus 51, written in another
            // order, which makes no difference to IN.
            strSQL = strSQL + "                     AND  tr.KUBN       IN(1, 11, 2, 12)                         " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            // The four branches close here under the alias tmp. Their select lists must match in
            // number and order of columns for UNION ALL to work.
            strSQL = strSQL + "       ) tmp                                                                     " + Environment.NewLine;
            // Outer grouping is per company, store and HINBAN, plus JAN when bln商品コード単位 is set.
            // Without JAN, all JANs whose kept HINBAN is the same fold into one row. Example: two
            // JANs under HINBAN X2 with KOSU 4 and 6 give a single row with 10.
            if (ModMT2540_Main.gudt検索条件.bln商品コード単位)
            {
                strSQL = strSQL + "  GROUP BY tmp.KAISYA, tmp.TENPO, tmp.HINBAN, tmp.JAN                        " + Environment.NewLine;
            }
            else
            {
                strSQL = strSQL + "  GROUP BY tmp.KAISYA, tmp.TENPO, tmp.HINBAN                                 " + Environment.NewLine;
            }
            // The string ends in a bare closing parenthesis with no alias and no NewLine. The
            // caller must place it where a derived table may stand and name it there.
            strSQL = strSQL + ")  ";

            return strSQL;
        }

        /// <summary>
        /// 在庫集計用の商品リストSQL（jan_bhn_list の、店舗・商品コードごとに最大の品番の行）
        /// 一つの商品コードが二つの品番に載っても、在庫と移動は一度だけ集計される。
        /// </summary>
        /// <returns></returns>
        private string strSQL_zai_jan_list()
        {
            // The inner mx query finds the largest HINBAN for each company, store and JAN. Joining
            // back on all four keys keeps only the jan_bhn_list rows that carry that HINBAN.
            // Example: JAN A in store 1, listed under HINBAN X1 and X2, keeps only its X2 row.
            string strSQL = "";
            // jb.* passes every jan_bhn_list column through, including BHDATE, which
            // strSQL_bhn_zai_sum and strSQL_bhn_zen_tana read as ls.BHDATE. The result is unique
            // per company, store and JAN only if jan_bhn_list has no repeated rows for the kept
            // HINBAN.
            strSQL = strSQL + "(SELECT jb.* FROM jan_bhn_list jb INNER JOIN                                   " + Environment.NewLine;
            strSQL = strSQL + "   (SELECT KAISYA, TENPO, JAN, MAX(HINBAN) AS HINBAN FROM jan_bhn_list          " + Environment.NewLine;
            strSQL = strSQL + "     GROUP BY KAISYA, TENPO, JAN) mx                                              " + Environment.NewLine;
            strSQL = strSQL + "   ON (mx.KAISYA = jb.KAISYA AND mx.TENPO = jb.TENPO                             " + Environment.NewLine;
            // There is no trailing NewLine or alias; each caller appends ls right after the
            // closing parentheses.
            strSQL = strSQL + "       AND mx.JAN = jb.JAN AND mx.HINBAN = jb.HINBAN))";
            return strSQL;
        }

        /// <summary>
        /// 売変日最大日付SQL
        /// 在庫の集計(売変日の在庫の集計)において使用する。
        /// </summary>
        /// <returns></returns>
        private string strSQL_bhn_zen_tana()
        {
            // Returns a scalar subquery in parentheses: the largest TANRI.TAN_DATE with DELDATE 0
            // for the company and store of ls that is strictly before ls.BHDATE. Example: TANRI
            // dates 50, 80 and 120 with a BHDATE of 100 give 80. A TANRI date equal to BHDATE is
            // not taken.
            string strSQL = "";
            strSQL = strSQL + "(                                                                                " + Environment.NewLine;
            // This is a correlated subquery. It refers to alias ls, so it only works when pasted
            // into a query where strSQL_zai_jan_list is aliased ls.
            strSQL = strSQL + "        SELECT     NVL(MAX(tnr.TAN_DATE),0)   AS  TAN_DATE                       " + Environment.NewLine;
            strSQL = strSQL + "          FROM     TANRI tnr                                                     " + Environment.NewLine;
            strSQL = strSQL + "          WHERE    tnr.KAISYA      =  ls.KAISYA                                  " + Environment.NewLine;
            // The store is matched through tnr.CD, not through a TENPO column.
            strSQL = strSQL + "            AND    tnr.CD          =  ls.TENPO                                   " + Environment.NewLine;
            strSQL = strSQL + "            AND    tnr.TAN_DATE    <  ls.BHDATE                                  " + Environment.NewLine;
            strSQL = strSQL + "            AND    tnr.DELDATE     =  0                                          " + Environment.NewLine;
            // Like the other builders, it ends in a bare parenthesis. Callers put it right after a
            // comparison operator and add the NewLine themselves.
            strSQL = strSQL + ")  ";
            return strSQL;
        }
        /// <summary>
        /// 在庫の集計(売変日の在庫の集計)
        /// </summary>
        /// <returns></returns>
        private string strSQL_bhn_zai_sum()
        {
            // Builds the same four-branch shape as strSQL_zai_sum, but the window is set per ls
            // row. The base date comes from strSQL_bhn_zen_tana and the upper bound is ls.BHDATE.
            // So no global period is read and zen_tana is not joined.
            string strSQL = "";
            strSQL = strSQL + "(                                                                                " + Environment.NewLine;
            strSQL = strSQL + "---------------------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "-- 売変日の在庫の集計                                                            " + Environment.NewLine;
            strSQL = strSQL + "---------------------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "SELECT                                                                           " + Environment.NewLine;
            strSQL = strSQL + "           tmp.KAISYA              AS  KAISYA               -- 会社コード        " + Environment.NewLine;
            strSQL = strSQL + "         , tmp.TENPO               AS  TENPO                -- 店舗コード        " + Environment.NewLine;
            strSQL = strSQL + "         , tmp.HINBAN              AS  HINBAN               -- 品番              " + Environment.NewLine;
            // The same coupling as in strSQL_zai_sum applies: this JAN column and tmp.JAN in the
            // final GROUP BY hang on one flag and must change together.
            if (ModMT2540_Main.gudt検索条件.bln商品コード単位)
            {
                strSQL = strSQL + "     , tmp.JAN                 AS  JAN                  -- 商品コード        " + Environment.NewLine;
            }
            strSQL = strSQL + "         , SUM(tmp.KOSU)           AS  KOSU                 -- 数量              " + Environment.NewLine;
            strSQL = strSQL + "         , SUM(tmp.DKEI)           AS  DKEI                 -- 原価              " + Environment.NewLine;
            strSQL = strSQL + "         , SUM(tmp.UKEI)           AS  UKEI                 -- 売価              " + Environment.NewLine;
            strSQL = strSQL + "  FROM (                                                                         " + Environment.NewLine;
            strSQL = strSQL + "      -- ZAITZ ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TAKOSU,0))        AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TADKEI,0))        AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.TAUKEI,0))        AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            // There is no zen_tana join here. Each ls row carries its own BHDATE, and its base
            // date is looked up by the correlated subquery placed in WHERE below.
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls                         " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN ZAITZ tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            // The date test sits in WHERE, after the LEFT OUTER JOIN. For an ls row with no tr
            // match, tr.S_DATE is NULL, the comparison is not true, and the row is dropped. So
            // unlike strSQL_zai_sum, a branch gives no zero row for such an article. An article
            // matching in none of the four branches is absent from the result.
            strSQL = strSQL + "        WHERE    tr.S_DATE   =                                                   " + Environment.NewLine;
            // The TANRI subquery is pasted in full into each of the four branches. A change to
            // strSQL_bhn_zen_tana therefore moves all four windows at once.
            strSQL = strSQL + strSQL_bhn_zen_tana() + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- SITZM ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))          AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))          AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))          AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls                         " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN SITZM tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.KUBN       IN (1, 2, 3, 4, 11, 12)                  " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            // The other branches take rows after the base date and up to BHDATE inclusive.
            // Example: a base of 80 and a BHDATE of 100 take rows dated 81 to 100. A row dated
            // exactly 80 counts only in ZAITZ.
            strSQL = strSQL + "        WHERE    tr.S_DATE   >                                                   " + Environment.NewLine;
            strSQL = strSQL + strSQL_bhn_zen_tana() + Environment.NewLine;
            strSQL = strSQL + "          AND    tr.S_DATE   <= ls.BHDATE                                        " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- IDOTZ ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))          AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))          AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))          AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls                         " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN IDOTZ tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.KUBN       IN (1, 2, 11, 12, 51)                    " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "        WHERE    tr.S_DATE   >                                                   " + Environment.NewLine;
            strSQL = strSQL + strSQL_bhn_zen_tana() + Environment.NewLine;
            strSQL = strSQL + "          AND    tr.S_DATE   <= ls.BHDATE                                        " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "      -- URTZM ------------------------------------------------------------------" + Environment.NewLine;
            strSQL = strSQL + "      UNION ALL                                                                  " + Environment.NewLine;
            strSQL = strSQL + "      SELECT                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 ls.KAISYA                    AS  KAISYA                         " + Environment.NewLine;
            strSQL = strSQL + "               , ls.TENPO                     AS  TENPO                          " + Environment.NewLine;
            strSQL = strSQL + "               , ls.JAN                       AS  JAN                            " + Environment.NewLine;
            strSQL = strSQL + "               , MAX(ls.HINBAN)               AS  HINBAN                         " + Environment.NewLine;
            // As in strSQL_zai_sum, URTZM totals are negated so that they reduce the result.
            strSQL = strSQL + "               , SUM(NVL(tr.KOSU,0))*-1       AS  KOSU                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.DKEI,0))*-1       AS  DKEI                           " + Environment.NewLine;
            strSQL = strSQL + "               , SUM(NVL(tr.UKEI,0))*-1       AS  UKEI                           " + Environment.NewLine;
            strSQL = strSQL + "        FROM                                                                     " + Environment.NewLine;
            strSQL = strSQL + "                 " + strSQL_zai_jan_list() + " ls                         " + Environment.NewLine;
            strSQL = strSQL + "                 LEFT OUTER JOIN URTZM tr                                        " + Environment.NewLine;
            strSQL = strSQL + "                 ON (                                                            " + Environment.NewLine;
            strSQL = strSQL + "                          ls.KAISYA   =  tr.KAISYA                               " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.TENPO    =  tr.TENPO                                " + Environment.NewLine;
            strSQL = strSQL + "                     AND  ls.JAN      =  tr.JAN                                  " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.DELDATE  =  0                                       " + Environment.NewLine;
            strSQL = strSQL + "                     AND  tr.KUBN       IN(1, 11, 2, 12)                         " + Environment.NewLine;
            strSQL = strSQL + "                 )                                                               " + Environment.NewLine;
            strSQL = strSQL + "        WHERE    tr.S_DATE   >                                                   " + Environment.NewLine;
            strSQL = strSQL + strSQL_bhn_zen_tana() + Environment.NewLine;
            strSQL = strSQL + "          AND    tr.S_DATE   <= ls.BHDATE                                        " + Environment.NewLine;
            strSQL = strSQL + "        GROUP BY ls.KAISYA, ls.TENPO, ls.JAN                                     " + Environment.NewLine;
            strSQL = strSQL + "       ) tmp                                                                     " + Environment.NewLine;
            // The final grouping mirrors strSQL_zai_sum: JAN is added only when bln商品コード単位 is set.
            if (ModMT2540_Main.gudt検索条件.bln商品コード単位)
            {
                strSQL = strSQL + "  GROUP BY tmp.KAISYA, tmp.TENPO, tmp.HINBAN, tmp.JAN                        " + Environment.NewLine;
            }
            else
            {
                strSQL = strSQL + "  GROUP BY tmp.KAISYA, tmp.TENPO, tmp.HINBAN                                 " + Environment.NewLine;
            }
            strSQL = strSQL + ")  ";
            return strSQL;
        }

        private long fnc検索ByMasterGet(int intMaster, System.Windows.Forms.Label lblNM = null)
        {
            // Starts at -1, which the caller gets back when the dialog closes without mblnOutFlag.
            // A confirmed choice replaces it with mlngOutCD.
            long fnc検索ByMasterGetRet = 0;
            fnc検索ByMasterGetRet = -1;

            // gFrmMs_Get is one form object held in ModMT2540_Main and reused across calls. Both
            // condition slots are cleared first so that a range set for an earlier master type
            // does not carry over.
            gFrmMs_Get.mblnInCond1_Flag = false;
            gFrmMs_Get.mstrInCond1_Name = "";
            gFrmMs_Get.mlngInCond1_From = 0;
            gFrmMs_Get.mlngInCond1_To = 0;
            gFrmMs_Get.mblnInCond2_Flag = false;
            gFrmMs_Get.mstrInCond2_Name = "";
            gFrmMs_Get.mlngInCond2_From = 0;
            gFrmMs_Get.mlngInCond2_To = 0;
            // A negative intMaster opens the same master as its positive value. The sign only
            // matters after the dialog, where it decides whether focus moves on. Example: -14
            // opens master 14 and leaves focus where it is.
            if (intMaster < 0)
            {
                gFrmMs_Get.mintInMaster = intMaster * -1;
            }
            else
            {
                gFrmMs_Get.mintInMaster = intMaster;
            }

            gFrmMs_Get.mintInKaisya = ModMT2540_Main.gintIni会社;

            // Only masters 3 and 5 turn on the first range condition, 0 to 999 and 0 to 9999
            // respectively. Any other master runs with both conditions off.
            switch (gFrmMs_Get.mintInMaster)
            {
                case 3:
                    gFrmMs_Get.mblnInCond1_Flag = true;
                    gFrmMs_Get.mlngInCond1_From = 0;
                    gFrmMs_Get.mlngInCond1_To = 999;
                    break;
                case 5:
                    gFrmMs_Get.mblnInCond1_Flag = true;
                    gFrmMs_Get.mlngInCond1_From = 0;
                    gFrmMs_Get.mlngInCond1_To = 9999;
                    break;
            }

            //画面サイズ変更
            if (gFrmMs_Get.mblnInCond1_Flag)
            {
                // The height is 500 with one condition and 525 with both. With no condition, the
                // form keeps whatever height it already had.
                gFrmMs_Get.Height = 500;
                if (gFrmMs_Get.mblnInCond2_Flag)
                {
                    gFrmMs_Get.Height = 525;
                }
            }
            // mblnChk_Cancel is true only while the modal dialog is open. ShowDialog blocks until
            // the dialog closes, and the flag is cleared right after.
            mblnChk_Cancel = true;
            ModMT2540_Main.gFrmMs_Get.ShowDialog();
            mblnChk_Cancel = false;
            //表示
            if (gFrmMs_Get.mblnOutFlag)
            {
                // This switch uses the caller's signed intMaster, not mintInMaster. -14 and 5 keep
                // focus; every other value moves forward to the next tab-stop control, searching
                // nested controls and wrapping around.
                switch (intMaster)
                {
                    case -14:
                    case 5:
                        break;
                    default:
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                        break;
                }

                // The chosen code is returned as is. The name label is optional, and when given it
                // receives the name with trailing spaces cut.
                fnc検索ByMasterGetRet = gFrmMs_Get.mlngOutCD;
                if (lblNM != null)
                {
                    lblNM.Text = gFrmMs_Get.mstrOutNM.TrimEnd();
                }
            }
            return fnc検索ByMasterGetRet;
        }
        public void Sub品番自由選択()
        {
            short i;
            long lngLoopMax;

            // The dialog opens only when mintFlag of item 16 is 10 or 11; for any other value the
            // method does nothing. The single | evaluates both comparisons, which gives the same
            // result here as ||.
            if (ModMT2540_Main.gudt項目Data[16].mintFlag == 10 | ModMT2540_Main.gudt項目Data[16].mintFlag == 11)
            {
                // A new selection form is built on every call, so its input comes only from the
                // values set below.
                mFrm品番選択 frm品番選択 = new mFrm品番選択();

                // Every * and : is removed from the item name, e.g. *品番: becomes 品番.
                frm品番選択.mstr名称 = (ModMT2540_Main.gudt項目Data[16].mstrName).Replace("*", "").Replace(":", "");
                // The stored intHinban_Max feeds mintBumon_Max, and both selection arrays are
                // handed in. On confirmation all four are read back from the dialog.
                frm品番選択.mintBumon_Max = ModMT2540_Main.gudt検索条件.intHinban_Max;
                frm品番選択.mintGroup_Max = ModMT2540_Main.gudt検索条件.intGroup_Max;
                frm品番選択.mudtBUMON_SET = ModMT2540_Main.gudt検索条件.udtBUMON_SET;
                frm品番選択.mudtGROUP_SET = ModMT2540_Main.gudt検索条件.udtGROUP_SET;
                // Maker and BUMON code lists are passed only when their selection counts are
                // non-zero. A count of 0 sends an empty string instead.
                if (ModMT2540_Main.gudt検索条件.intmaker_Sel != 0)
                {
                    frm品番選択.mstrMakerList = ModMT2540_Main.gudt検索条件.strMAKER_CD;
                }
                else
                {
                    frm品番選択.mstrMakerList = "";
                }

                if (ModMT2540_Main.gudt検索条件.intBumon_Sel != 0)
                {
                    frm品番選択.mstrBumonList = ModMT2540_Main.gudt検索条件.strBUMON_CD;
                }
                else
                {
                    frm品番選択.mstrBumonList = "";
                }

                frm品番選択.ShowDialog();
                // On cancel, gudt検索条件 is left untouched. On confirmation, the HINBAN code list,
                // name list and count are rebuilt from scratch.
                if (frm品番選択.mblnOutFlag)
                {
                    string strBUMON_CD_SET;
                    string strBUMON_NM_SET;

                    strBUMON_CD_SET = "";
                    strBUMON_NM_SET = "";
                    //品番自由設定数
                    ModMT2540_Main.gudt検索条件.intHinban_Sel = 0;
                    // The loop bound is the mintBumon_Max that the dialog returns, minus 1. With
                    // 0, the loop does not run, both strings stay empty and intHinban_Sel stays 0.
                    lngLoopMax = frm品番選択.mintBumon_Max - 1;
                    //部門
                    for (i = 0; i <= lngLoopMax; i++)
                    {
                        if (frm品番選択.mudtBUMON_SET[i].blnBSEL)
                        {
                            // A comma goes before every entry except the first, so the two lists
                            // stay aligned entry for entry.
                            if (strBUMON_CD_SET != "")
                            {
                                strBUMON_CD_SET = strBUMON_CD_SET + ",";
                                strBUMON_NM_SET = strBUMON_NM_SET + ",";
                            }
                            // Codes are uppercased and wrapped in single quotes; names are trimmed
                            // and left unquoted. Example: selected codes a1 and B2 named n1 and n2
                            // give 'A1','B2', n1,n2 and intHinban_Sel 2.
                            strBUMON_CD_SET = strBUMON_CD_SET + "'" + (frm品番選択.mudtBUMON_SET[i].strCd).ToUpper() + "'";
                            strBUMON_NM_SET = strBUMON_NM_SET + (frm品番選択.mudtBUMON_SET[i].strBNM.Trim());
                            ModMT2540_Main.gudt検索条件.intHinban_Sel++;
                        }
                    }
                    // The built lists go into the HINBAN fields of gudt検索条件, while the dialog's
                    // BUMON and GROUP arrays and maximums are stored back as well.
                    ModMT2540_Main.gudt検索条件.strHINBAN_CD = strBUMON_CD_SET;
                    ModMT2540_Main.gudt検索条件.strHINBAN_NM = strBUMON_NM_SET;
                    ModMT2540_Main.gudt検索条件.intHinban_Max = frm品番選択.mintBumon_Max;
                    ModMT2540_Main.gudt検索条件.intGroup_Max = frm品番選択.mintGroup_Max;
                    ModMT2540_Main.gudt検索条件.udtBUMON_SET = frm品番選択.mudtBUMON_SET;
                    ModMT2540_Main.gudt検索条件.udtGROUP_SET = frm品番選択.mudtGROUP_SET;
                }
            }
        }
        public void Sub店舗自由選択()
        {
            short i;
            string strTENPO_CD_SET;
            string strTENPO_NM_SET;
            // Unlike the HINBAN dialog, gFrm店舗選択 is a shared form held in ModMT2540_Main. Each
            // call re-sends it the DB object, the mode flag and name of item 1, its initial range
            // and the stored maximum.
            gFrm店舗選択.gobjcommDB = ModMT2540_Main.gobjCommDB;
            gFrm店舗選択.mint店舗選択 = ModMT2540_Main.gudt項目Data[1].mintFlag;
            gFrm店舗選択.mstr名称 = (ModMT2540_Main.gudt項目Data[1].mstrName).Replace("*", "").Replace(":", "");
            // mlngInitFrom and mlngInitTo are narrowed to int by a cast.
            gFrm店舗選択.mintTenpo_S = (int)ModMT2540_Main.gudt項目Data[1].mlngInitFrom;
            gFrm店舗選択.mintTenpo_E = (int)ModMT2540_Main.gudt項目Data[1].mlngInitTo;
            gFrm店舗選択.mintTenpo_Max = ModMT2540_Main.gudt検索条件.intTenpo_Max;
            //店舗選択から選択し直すた起動終了ログの登録を行わない場合があるため、
            //ログ登録に必要なフラグを直接指定している
            gFrm店舗選択.gobjcommDB.mbln起動終了No_Log = true;

            gFrm店舗選択.ShowDialog();

            // Only a confirmed dialog changes the search conditions; on cancel, the previous store
            // choice stays.
            if (gFrm店舗選択.mblnOutFlag)
            {
                strTENPO_CD_SET = "";
                strTENPO_NM_SET = "";
                //店舗自由設定数
                ModMT2540_Main.gudt検索条件.intTenpo_Sel = 0;

                // checked makes the subtraction throw OverflowException instead of wrapping. With
                // mintTenpo_Max 0 the bound is -1 and the loop body never runs.
                int intLoopMax = checked(gFrm店舗選択.mintTenpo_Max - 1);
                for (i = 0; i <= intLoopMax; i++)
                {
                    if (gFrm店舗選択.mudtTENPO_SET[i].blnTSEL)
                    {
                        if (strTENPO_CD_SET != "")
                        {
                            strTENPO_CD_SET = strTENPO_CD_SET + ",";
                            strTENPO_NM_SET = strTENPO_NM_SET + ",";
                        }
                        // Store codes are formatted with ####0, which prints the number without
                        // leading zeros (7 gives 7, 0 gives 0). Unlike the HINBAN codes, they are
                        // not quoted. Example: stores 3 and 12 give 3,12 and intTenpo_Sel 2.
                        strTENPO_CD_SET = strTENPO_CD_SET + Strings.Format(gFrm店舗選択.mudtTENPO_SET[i].intCd, "####0");
                        strTENPO_NM_SET = strTENPO_NM_SET + gFrm店舗選択.mudtTENPO_SET[i].strTNM.Trim();
                        // checked again: the counter throws on overflow rather than wrapping.
                        ModMT2540_Main.gudt検索条件.intTenpo_Sel = checked(ModMT2540_Main.gudt検索条件.intTenpo_Sel + 1);
                    }
                }
                ModMT2540_Main.gudt検索条件.strTENPO_CD = strTENPO_CD_SET;
                ModMT2540_Main.gudt検索条件.strTENPO_NM = strTENPO_NM_SET;
                // The maximum is read back from the dialog, so the next call passes in whatever
                // count the dialog last reported.
                ModMT2540_Main.gudt検索条件.intTenpo_Max = gFrm店舗選択.mintTenpo_Max;
            }
        }

        public void Sub店舗１自由選択()
        {
            
        }

        /// <summary>
        /// A plain holder of one string per named item. Being a struct, it is copied on assignment,
        /// and a default instance has every field null.
        /// </summary>
        public struct XmlData
        {
            public string Xml名称;
            public string Xmlタイトル;
            public string Xml店舗;
            public string Xml年月;
            public string Xml日付;
            public string Xml大分類;
            public string Xml分類;
            public string Xml部門;
            public string Xml仕入先;
            public string Xmlメーカー;
            public string Xml商品;
            public string Xml得意先;
            public string Xml担当者;
            public string Xmlクラス;
            public string Xml委託;
            public string Xmlレポート;
            public string Xmlレジ;
            public string Xml品番;
            public string Xmlカラー;
            public string Xmlサイズ;
            public string Xml季節;
            public string Xml年月日;
            public string Xml年月日２;
            public string Xml年月日３;
            public string Xml年月日４;
            public string Xml年月日５;
            public string Xml店舗１;
            public string Xmlテンダー;
            public string Xmlチェック1;
            public string Xmlチェック2;
            public string Xmlラジオ1;
            public string Xmlラジオ2;
            public string Xmlラジオ3;
            public string Xml帳票ヘッダーA;
            public string Xml帳票ヘッダーB;
            public string Xml帳票ヘッダーC;
            public string Xml帳票ヘッダーD;
            public string Xmlプリンター;
        }
        //***************************************************************
        //画面項目編集
        //***************************************************************
        struct udtEditData_Def
        {
            /// <summary>
            /// A nested struct with no access modifier, so it is private to frmMT2540. Every
            /// decimal field starts at 0. Most fields come in KOSU, DKEI, UKEI triples, the same
            /// three measures the SQL builders return.
            /// </summary>
            public int intSSDATE;
            public decimal decSIR_KOSU;
            public decimal decSIR_DKEI;
            public decimal decSIR_UKEI;
            public decimal decSIR_BH_KOSU;
            public decimal decSIR_BH_DKEI;
            public decimal decSIR_BH_UKEI;
            public decimal decSIR_KIKAN_KOSU;
            public decimal decSIR_KIKAN_DKEI;
            public decimal decSIR_KIKAN_UKEI;
            public decimal decIDO_KOSU;
            public decimal decIDO_DKEI;
            public decimal decIDO_UKEI;
            public decimal decIDO_BH_KOSU;
            public decimal decIDO_BH_DKEI;
            public decimal decIDO_BH_UKEI;
            public decimal decIDO_KIKAN_KOSU;
            public decimal decIDO_KIKAN_DKEI;
            public decimal decIDO_KIKAN_UKEI;
            public decimal decURI_KOSU;
            public decimal decURI_DKEI;
            public decimal decURI_UKEI;
            public decimal decURI_BH_KOSU;
            public decimal decURI_BH_DKEI;
            public decimal decURI_BH_UKEI;
            public decimal decURI_KIKAN_KOSU;
            public decimal decURI_KIKAN_DKEI;
            public decimal decURI_KIKAN_UKEI;
            /// <summary>
            /// decURI_KIKAN_URKEI is the only decimal field outside the KOSU/DKEI/UKEI triples.
            /// </summary>
            public decimal decURI_KIKAN_URKEI;
            public decimal decZAI_KOSU;
            public decimal decZAI_DKEI;
            public decimal decZAI_UKEI;
            public decimal decLOS_KOSU;
            public decimal decLOS_DKEI;
            public decimal decLOS_UKEI;
            public decimal decBHZ_KOSU;
            public decimal decBHZ_DKEI;
            public decimal decBHZ_UKEI;
            public decimal decBLS_KOSU;
            public decimal decBLS_DKEI;
            public decimal decBLS_UKEI;
        }
    }
}
