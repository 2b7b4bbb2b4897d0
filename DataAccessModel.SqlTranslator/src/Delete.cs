/*
 * Holds the grammar data and per-object state for parsing a SQL DELETE statement and rendering it
 * in one of four SQL dialects. The data comprises a block of consecutive production ids, the
 * del_sta production table and the Produc_Arr list that wraps it, symbol and keyword lists, and an
 * LR action table. In that table row 0 is a header, and each later row begins with its state
 * number. The four dialect switches TRANSQLSERVER, TRANORACLE, TRANDB2 and TRANSYBASE all read and
 * write one shared _dbType string, so at most one of them reads true at a time. Each dialect also
 * has its own translated-text field, stack, parse flag and result field, and the text field is
 * exposed read-only through the matching TRAN_*_SQL property.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator
{
    /// <summary>
    /// Class Delete.
    /// 成分包括:  Parser,Tokenizer,Production
    /// </summary>
    public class Delete
    {
        #region 所用ID 常数定义 //
        /// <summary>
        /// Join markers come in left/right pairs whose values differ by exactly 2: 772/774 and
        /// 812/814 here, 780/782 and 819/821 for the nested forms below.
        /// </summary>
        private const int iLftJnPls = 772;
        private const int iRghtJnPls = 774;
        private const int iLftOtrJnPls = 812;
        private const int iRghtOtrJnPls = 814;
        /// <summary>
        /// The nested variants keep the same left-then-right order and the same spacing of 2 as the
        /// plain pairs above.
        /// </summary>
        private const int iNstLftJnPls = 780;
        private const int iNstRghtJnPls = 782;
        private const int iNstLftOtrJnPls = 819;
        private const int iNstRghtOtrJnPls = 821;
        private const int JN_LIND = 7;
        private const int NSTJN_LIND = 9;
        private const int JN_NSTJN_TOP = 365;
        private const int BEF_OP = 13;
        private const int AFT_OP = 11;
        /// <summary>
        /// Each function's comma position is given as a row/column pair; every column constant in
        /// this group is 13, the same value as BEF_OP.
        /// </summary>
        private const int IndMOD_COMMA_ROW = 148;
        private const int IndMOD_COMMA_COL = 13;
        private const int IndCONCAT_COMMA_ROW = 160;
        private const int IndCONCAT_COMMA_COL = 13;
        private const int IndLEFT_COMMA_ROW = 114;
        private const int IndLEFT_COMMA_COL = 13;
        private const int IndRIGHT_COMMA_ROW = 115;
        private const int IndRIGHT_COMMA_COL = 13;
        private const int IndNULLIF_COMMA_ROW = 129;
        private const int IndNULLIF_COMMA_COL = 13;
        private const int IndISNULL_COMMA_ROW = 130;
        private const int IndISNULL_COMMA_COL = 13;
        private const int IndDATEADD_COMMA_ROW = 178;
        private const int IndDATEADD_COMMA_COL = 13;
        private const int IndDATEDIFF_COMMA_ROW = 179;
        private const int IndDATEDIFF_COMMA_COL = 13;
        private const int IndCHARINDEX_COMMA_ROW = 153;
        /// <summary>
        /// CHARINDEX alone has two row constants, 153 and 436, and both share the single column
        /// value 13.
        /// </summary>
        private const int IndCHARINDEX_COMMA_ROWANOTHER = 436;
        private const int IndCHARINDEX_COMMA_COL = 13;
        /// <summary>
        /// Production ids run consecutively from 0 to 273 with no gaps or repeats. Each name spells
        /// the symbols of one production and ends with the symbol it belongs to, and ids sharing a
        /// trailing symbol form one contiguous block, e.g. del_sta 0 to 3, prd 94 to 134, dtval_exp
        /// 265 to 273. Ids 0 to 3 match the numeric keys in del_sta_Arr.
        /// </summary>
        private const int IndDELETE_FROM_ID_del_sta = 0;
        /// <summary>
        /// Within del_sta the PERIOD form adds 1 and the WHERE form adds 2 to the base id. DELETE
        /// FROM ID is 0, adding the period is 1, adding WHERE is 2, and having both gives 3.
        /// </summary>
        private const int IndDELETE_FROM_ID_PERIOD_ID_del_sta = 1;
        private const int IndDELETE_FROM_ID_WHERE_sc_sta_del_sta = 2;
        private const int IndDELETE_FROM_ID_PERIOD_ID_WHERE_sc_sta_del_sta = 3;
        /// <summary>
        /// SELECT forms: the mod_sta variant is one above its plain form, and the UNION variants
        /// are two above their non-union forms, e.g. 4 becomes 6 and 5 becomes 7.
        /// </summary>
        private const int IndSELECT_sel_lis_tab_exp_sel_sta = 4;
        private const int IndSELECT_mod_sta_sel_lis_tab_exp_sel_sta = 5;
        private const int Indsel_sta_UNION_SELECT_sel_lis_tab_exp_sel_sta = 6;
        private const int Indsel_sta_UNION_SELECT_mod_sta_sel_lis_tab_exp_sel_sta = 7;
        /// <summary>
        /// Select-list ids: items following a COMMA sit exactly 5 above their leading counterparts,
        /// e.g. Indval_exp_AS_ID_sel_lis 13 and Indsel_lis_COMMA_val_exp_AS_ID_sel_lis 18. The lone
        /// ASTERISK form 8 has no comma form.
        /// </summary>
        private const int IndASTERISK_sel_lis = 8;
        private const int IndID_PERIOD_ASTERISK_sel_lis = 9;
        private const int IndID_PERIOD_ID_PERIOD_ASTERISK_sel_lis = 10;
        private const int Indval_exp_sel_lis = 11;
        private const int Indval_exp_ID_sel_lis = 12;
        private const int Indval_exp_AS_ID_sel_lis = 13;
        private const int Indsel_lis_COMMA_ID_PERIOD_ASTERISK_sel_lis = 14;
        private const int Indsel_lis_COMMA_ID_PERIOD_ID_PERIOD_ASTERISK_sel_lis = 15;
        private const int Indsel_lis_COMMA_val_exp_sel_lis = 16;
        private const int Indsel_lis_COMMA_val_exp_ID_sel_lis = 17;
        private const int Indsel_lis_COMMA_val_exp_AS_ID_sel_lis = 18;
        /// <summary>
        /// Modifier ids: 19 and 20 are ALL and DISTINCT alone, 21 to 26 are the TOP forms, and each
        /// WITH TIES form is 6 above its matching TOP form. For example, IndTOP_UINT_mod_sta 21
        /// pairs with IndTOP_UINT_WITH_TIES_mod_sta 27.
        /// </summary>
        private const int IndALL_mod_sta = 19;
        private const int IndDISTINCT_mod_sta = 20;
        private const int IndTOP_UINT_mod_sta = 21;
        private const int IndTOP_UINT_PERCENT_mod_sta = 22;
        private const int IndALL_TOP_UINT_mod_sta = 23;
        private const int IndALL_TOP_UINT_PERCENT_mod_sta = 24;
        private const int IndDISTINCT_TOP_UINT_mod_sta = 25;
        private const int IndDISTINCT_TOP_UINT_PERCENT_mod_sta = 26;
        private const int IndTOP_UINT_WITH_TIES_mod_sta = 27;
        private const int IndTOP_UINT_PERCENT_WITH_TIES_mod_sta = 28;
        private const int IndALL_TOP_UINT_WITH_TIES_mod_sta = 29;
        private const int IndALL_TOP_UINT_PERCENT_WITH_TIES_mod_sta = 30;
        private const int IndDISTINCT_TOP_UINT_WITH_TIES_mod_sta = 31;
        private const int IndDISTINCT_TOP_UINT_PERCENT_WITH_TIES_mod_sta = 32;
        /// <summary>
        /// Table-expression ids 33 to 44 cover every FROM combination that appears in these names,
        /// with optional WHERE, GROUP BY, HAVING and ORDER BY clauses in that fixed order.
        /// </summary>
        private const int IndFROM_tab_src_tab_exp = 33;
        private const int IndFROM_tab_src_WHERE_sc_sta_tab_exp = 34;
        private const int IndFROM_tab_src_WHERE_sc_sta_ORDER_BY_gb_exp_tab_exp = 35;
        private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_tab_exp = 36;
        private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_HAVING_sc_sta_tab_exp = 37;
        private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_ORDER_BY_gb_exp_tab_exp = 38;
        private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_HAVING_sc_sta_ORDER_BY_gb_exp_tab_exp = 39;
        private const int IndFROM_tab_src_GROUP_BY_gb_exp_tab_exp = 40;
        private const int IndFROM_tab_src_GROUP_BY_gb_exp_HAVING_sc_sta_tab_exp = 41;
        private const int IndFROM_tab_src_GROUP_BY_gb_exp_ORDER_BY_gb_exp_tab_exp = 42;
        private const int IndFROM_tab_src_GROUP_BY_gb_exp_HAVING_sc_sta_ORDER_BY_gb_exp_tab_exp = 43;
        private const int IndFROM_tab_src_ORDER_BY_gb_exp_tab_exp = 44;
        /// <summary>
        /// Ordering expressions: the comma-continued forms are 3 above the leading forms in the
        /// same plain, ASC, DESC order, so 46 pairs with 49.
        /// </summary>
        private const int Indval_exp_gb_exp = 45;
        private const int Indval_exp_ASC_gb_exp = 46;
        private const int Indval_exp_DESC_gb_exp = 47;
        private const int Indgb_exp_COMMA_val_exp_gb_exp = 48;
        private const int Indgb_exp_COMMA_val_exp_ASC_gb_exp = 49;
        private const int Indgb_exp_COMMA_val_exp_DESC_gb_exp = 50;
        private const int Indtab_ref_tab_src = 51;
        private const int Indtab_src_COMMA_tab_ref_tab_src = 52;
        private const int Indjon_tab_tab_src = 53;
        /// <summary>
        /// Table references: the schema-qualified ID_PERIOD_ID forms sit 3 above the bare ID forms,
        /// e.g. IndID_AS_ID_tab_ref 56 pairs with IndID_PERIOD_ID_AS_ID_tab_ref 59. Ids 60 to 63
        /// cover a parenthesised sub-select with an alias.
        /// </summary>
        private const int IndID_tab_ref = 54;
        private const int IndID_ID_tab_ref = 55;
        private const int IndID_AS_ID_tab_ref = 56;
        private const int IndID_PERIOD_ID_tab_ref = 57;
        private const int IndID_PERIOD_ID_ID_tab_ref = 58;
        private const int IndID_PERIOD_ID_AS_ID_tab_ref = 59;
        private const int IndLP_sel_sta_RP_ID_tab_ref = 60;
        private const int IndLP_sel_sta_RP_ID_LP_col_lis_RP_tab_ref = 61;
        private const int IndLP_sel_sta_RP_AS_ID_tab_ref = 62;
        private const int IndLP_sel_sta_RP_AS_ID_LP_col_lis_RP_tab_ref = 63;
        private const int IndID_col_lis = 64;
        private const int Indcol_lis_COMMA_ID_col_lis = 65;
        /// <summary>
        /// Join ids 66 to 73 start from a tab_ref, and ids 74 to 81 extend an existing jon_tab.
        /// Both lists give the eight join kinds in the same order, so matching kinds differ by 8:
        /// LEFT JOIN is 68 in the first list and 76 in the second.
        /// </summary>
        private const int Indtab_ref_JOIN_tab_ref_ON_sc_sta_jon_tab = 66;
        private const int Indtab_ref_INNER_JOIN_tab_ref_ON_sc_sta_jon_tab = 67;
        private const int Indtab_ref_LEFT_JOIN_tab_ref_ON_sc_sta_jon_tab = 68;
        private const int Indtab_ref_LEFT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 69;
        private const int Indtab_ref_RIGHT_JOIN_tab_ref_ON_sc_sta_jon_tab = 70;
        private const int Indtab_ref_RIGHT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 71;
        private const int Indtab_ref_FULL_JOIN_tab_ref_ON_sc_sta_jon_tab = 72;
        private const int Indtab_ref_FULL_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 73;
        private const int Indjon_tab_JOIN_tab_ref_ON_sc_sta_jon_tab = 74;
        private const int Indjon_tab_INNER_JOIN_tab_ref_ON_sc_sta_jon_tab = 75;
        private const int Indjon_tab_LEFT_JOIN_tab_ref_ON_sc_sta_jon_tab = 76;
        private const int Indjon_tab_LEFT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 77;
        private const int Indjon_tab_RIGHT_JOIN_tab_ref_ON_sc_sta_jon_tab = 78;
        private const int Indjon_tab_RIGHT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 79;
        private const int Indjon_tab_FULL_JOIN_tab_ref_ON_sc_sta_jon_tab = 80;
        private const int Indjon_tab_FULL_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 81;
        /// <summary>
        /// Search-condition ids come in three blocks of four: plain 82 to 85, AND 86 to 89 and OR
        /// 90 to 93. Each block follows the order predicate, NOT predicate, parenthesised, NOT
        /// parenthesised, so an AND form is its plain form plus 4 and an OR form is its plain form
        /// plus 8.
        /// </summary>
        private const int Indprd_sc_sta = 82;
        private const int IndNOT_prd_sc_sta = 83;
        private const int IndLP_sc_sta_RP_sc_sta = 84;
        private const int IndNOT_LP_sc_sta_RP_sc_sta = 85;
        private const int Indsc_sta_AND_prd_sc_sta = 86;
        private const int Indsc_sta_AND_NOT_prd_sc_sta = 87;
        private const int Indsc_sta_AND_LP_sc_sta_RP_sc_sta = 88;
        private const int Indsc_sta_AND_NOT_LP_sc_sta_RP_sc_sta = 89;
        private const int Indsc_sta_OR_prd_sc_sta = 90;
        private const int Indsc_sta_OR_NOT_prd_sc_sta = 91;
        private const int Indsc_sta_OR_LP_sc_sta_RP_sc_sta = 92;
        private const int Indsc_sta_OR_NOT_LP_sc_sta_RP_sc_sta = 93; 
        /// <summary>
        /// For predicate ids, the op_id in the trailing comments equals the id minus 94. For
        /// example, Indval_exp_LIKE_val_exp_prd is 107 and gives op_id 13, and the sequence ends at
        /// IndEXISTS_LP_sel_sta_RP_prd, where 134 gives op_id 40.
        /// </summary>
        private const int Indval_exp_EQ_val_exp_prd = 94;						//' op_id = 0 ';
        private const int Indval_exp_LTGT_val_exp_prd = 95;				//' op_id = 1 ';
        private const int Indval_exp_NE_val_exp_prd = 96;					//' op_id = 2 ';
        private const int Indval_exp_LT_val_exp_prd = 97;				//' op_id = 3 ';
        private const int Indval_exp_LE_val_exp_prd = 98;					//' op_id = 4 ';
        private const int Indval_exp_GT_val_exp_prd = 99;				//' op_id = 5 ';
        private const int Indval_exp_GE_val_exp_prd = 100;					//' op_id = 6 ';
        private const int Indval_exp_BETWEEN_val_exp_AND_val_exp_prd = 101;   //' op_id = 7 ';
        private const int Indval_exp_NOT_BETWEEN_val_exp_AND_val_exp_prd = 102; //' op_id = 8 ';
        private const int Indval_exp_IN_LP_sel_sta_RP_prd = 103;            //' op_id = 9 ';
        private const int Indval_exp_NOT_IN_LP_sel_sta_RP_prd = 104;   //' op_id = 10 ';
        private const int Indval_exp_IN_LP_in_lis_RP_prd = 105;        //' op_id = 11 ';
        private const int Indval_exp_NOT_IN_LP_in_lis_RP_prd = 106;    //' op_id = 12 ';
        private const int Indval_exp_LIKE_val_exp_prd = 107;           //' op_id = 13 ';
        private const int Indval_exp_LIKE_val_exp_ESCAPE_val_exp_prd = 108;  //' op_id = 14 ';
        private const int Indval_exp_NOT_LIKE_val_exp_prd = 109;       //' op_id = 15 ';
        private const int Indval_exp_NOT_LIKE_val_exp_ESCAPE_val_exp_prd = 110;  //' op_id = 16 ';
        private const int Indval_exp_IS_NULL_prd = 111;               //' op_id = 17 ';
        private const int Indval_exp_IS_NOT_NULL_prd = 112;           //' op_id = 18 ';
        /// <summary>
        /// The ALL, SOME and ANY blocks list the same seven comparisons in the same order, so a
        /// SOME id is its ALL id plus 7 and an ANY id is its ALL id plus 14: EQ is 113, 120 and
        /// 127.
        /// </summary>
        private const int Indval_exp_EQ_ALL_LP_sel_sta_RP_prd = 113;  //' op_id = 19 ';
        private const int Indval_exp_LTGT_ALL_LP_sel_sta_RP_prd = 114;  //' op_id = 20 ';
        private const int Indval_exp_NE_ALL_LP_sel_sta_RP_prd = 115;    //' op_id = 21 ';
        private const int Indval_exp_LT_ALL_LP_sel_sta_RP_prd = 116;   // ' op_id = 22 ';
        private const int Indval_exp_LE_ALL_LP_sel_sta_RP_prd = 117;   // ' op_id = 23 ';
        private const int Indval_exp_GT_ALL_LP_sel_sta_RP_prd = 118;  //' op_id = 24 ';
        private const int Indval_exp_GT_EQ_ALL_LP_sel_sta_RP_prd = 119; //' op_id = 25 ';
        private const int Indval_exp_EQ_SOME_LP_sel_sta_RP_prd = 120;   // ' op_id = 26 ';
        private const int Indval_exp_LTGT_SOME_LP_sel_sta_RP_prd = 121; // ' op_id = 27 ';
        private const int Indval_exp_NE_SOME_LP_sel_sta_RP_prd = 122;   // ' op_id = 28 ';
        private const int Indval_exp_LT_SOME_LP_sel_sta_RP_prd = 123;   // ' op_id = 29 ';
        private const int Indval_exp_LE_SOME_LP_sel_sta_RP_prd = 124;   // ' op_id = 30 ';
        private const int Indval_exp_GT_SOME_LP_sel_sta_RP_prd = 125;   // ' op_id = 31 ';
        private const int Indval_exp_GE_SOME_LP_sel_sta_RP_prd = 126;   // ' op_id = 32 ';
        private const int Indval_exp_EQ_ANY_LP_sel_sta_RP_prd = 127;    //' op_id = 33 ';
        private const int Indval_exp_LTGT_ANY_LP_sel_sta_RP_prd = 128;  // ' op_id = 34 ';
        private const int Indval_exp_NE_ANY_LP_sel_sta_RP_prd = 129;    //' op_id = 35 ';
        private const int Indval_exp_LT_ANY_LP_sel_sta_RP_prd = 130;    //' op_id = 36 ';
        private const int Indval_exp_LE_ANY_LP_sel_sta_RP_prd = 131;    //' op_id = 37 ';
        private const int Indval_exp_GT_ANY_LP_sel_sta_RP_prd = 132;    //' op_id = 38 ';
        private const int Indval_exp_GE_ANY_LP_sel_sta_RP_prd = 133;    //' op_id = 39 ';
        private const int IndEXISTS_LP_sel_sta_RP_prd = 134;                  //' op_id = 40 ';
        /// <summary>
        /// List-item ids: the three comma-continued forms sit 3 above the leading NULL, DEFAULT and
        /// val_exp forms, e.g. 137 pairs with 140.
        /// </summary>
        private const int IndNULL_in_lis = 135;
        private const int IndDEFAULT_in_lis = 136;
        private const int Indval_exp_in_lis = 137;
        private const int Indin_lis_COMMA_NULL_in_lis = 138;
        private const int Indin_lis_COMMA_DEFAULT_in_lis = 139;
        private const int Indin_lis_COMMA_val_exp_in_lis = 140;
        /// <summary>
        /// A value expression splits three ways by id: numeric 141, string 142 and date-time 143,
        /// with each kind getting its own production block further down.
        /// </summary>
        private const int Indnval_exp_val_exp = 141;
        private const int Indsval_exp_val_exp = 142;
        private const int Inddtval_exp_val_exp = 143;
        private const int Indterm_nval_exp = 144;
        /// <summary>
        /// Numeric expression ids: 144 to 146 cover additive forms and 147 to 149 multiplicative
        /// forms, each with the single-operand form first.
        /// </summary>
        private const int Indnval_exp_PLUS_term_nval_exp = 145;
        private const int Indnval_exp_MINUS_term_nval_exp = 146;
        private const int Indfactor_term = 147;
        private const int Indterm_ASTERISK_factor_term = 148;
        private const int Indterm_SOLIDUS_factor_term = 149;
        private const int Indnum_pri_factor = 150;
        private const int IndPLUS_num_pri_factor = 151;
        private const int IndMINUS_num_pri_factor = 152;
        /// <summary>
        /// Primary numeric ids run from 153 to 221 and form the largest block, covering literals,
        /// column references, aggregates, CASE, math, CONVERT and date functions.
        /// </summary>
        private const int IndUINT_num_pri = 153;
        private const int IndQMARK_num_pri = 154;
        private const int IndID_num_pri = 155;
        private const int IndID_PERIOD_ID_num_pri = 156;
        private const int IndID_PERIOD_ID_PERIOD_ID_num_pri = 157;
        private const int IndCOUNT_LP_ASTERISK_RP_num_pri = 158;
        private const int IndAVG_LP_val_exp_RP_num_pri = 159;
        private const int IndMAX_LP_val_exp_RP_num_pri = 160;
        private const int IndMIN_LP_val_exp_RP_num_pri = 161;
        private const int IndSUM_LP_val_exp_RP_num_pri = 162;
        private const int IndCOUNT_LP_val_exp_RP_num_pri = 163;
        private const int IndCOUNT_LP_DISTINCT_val_exp_RP_num_pri = 164;
        private const int IndLP_sel_sta_RP_num_pri = 165;
        private const int IndNULLIF_LP_val_exp_COMMA_val_exp_RP_num_pri = 166;
        private const int IndISNULL_LP_val_exp_COMMA_val_exp_RP_num_pri = 167;
        /// <summary>
        /// CASE ids: 168 to 172 cover the simple CASE forms over a val_exp, and 173 to 177 cover
        /// the searched forms over search conditions. The two groups follow the same order, so
        /// matching forms differ by 5.
        /// </summary>
        private const int IndCASE_val_exp_sim_whn_END_num_pri = 168;
        private const int IndCASE_val_exp_sim_whn_ELSE_NULL_END_num_pri = 169;
        private const int IndCASE_val_exp_sim_whn_ELSE_val_exp_END_num_pri = 170;
        private const int IndCASE_val_exp_sim_whn_WHEN_val_exp_THEN_NULL_ELSE_NULL_END_num_pri = 171;
        private const int IndCASE_val_exp_sim_whn_WHEN_val_exp_THEN_val_exp_ELSE_val_exp_END_num_pri = 172;
        private const int IndCASE_sc_whn_END_num_pri = 173;
        private const int IndCASE_sc_whn_ELSE_NULL_END_num_pri = 174;
        private const int IndCASE_sc_whn_ELSE_val_exp_END_num_pri = 175;
        private const int IndCASE_sc_whn_WHEN_sc_sta_THEN_NULL_ELSE_NULL_END_num_pri = 176;
        private const int IndCASE_sc_whn_WHEN_sc_sta_THEN_val_exp_ELSE_val_exp_END_num_pri = 177;
        private const int IndLP_val_exp_RP_num_pri = 178;
        private const int IndABS_LP_val_exp_RP_num_pri = 179;
        private const int IndCEILING_LP_val_exp_RP_num_pri = 180;
        private const int IndCOS_LP_val_exp_RP_num_pri = 181;
        private const int IndEXP_LP_val_exp_RP_num_pri = 182;
        private const int IndFLOOR_LP_val_exp_RP_num_pri = 183;
        private const int IndLOG_LP_val_exp_RP_num_pri = 184;
        private const int IndPI_LP_RP_num_pri = 185;
        private const int IndSIGN_LP_val_exp_RP_num_pri = 186;
        private const int IndSIN_LP_val_exp_RP_num_pri = 187;
        private const int IndSQRT_LP_val_exp_RP_num_pri = 188;
        private const int IndTAN_LP_val_exp_RP_num_pri = 189;
        private const int IndLOG10_LP_val_exp_RP_num_pri = 190;
        private const int IndROUND_LP_val_exp_RP_num_pri = 191;
        private const int IndROUND_LP_val_exp_COMMA_val_exp_RP_num_pri = 192;
        private const int IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri = 193;
        private const int IndASCII_LP_val_exp_RP_num_pri = 194;
        private const int IndLENGTH_LP_val_exp_RP_num_pri = 195;
        /// <summary>
        /// The numeric CONVERT targets each have a bare form and a parenthesised-length form,
        /// except INT and INTEGER. DECIMAL also has a precision-and-scale form, at 200.
        /// </summary>
        private const int IndCONVERT_LP_INT_COMMA_val_exp_RP_num_pri = 196;
        private const int IndCONVERT_LP_INTEGER_COMMA_val_exp_RP_num_pri = 197;
        private const int IndCONVERT_LP_DECIMAL_COMMA_val_exp_RP_num_pri = 198;
        private const int IndCONVERT_LP_DECIMAL_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 199;
        private const int IndCONVERT_LP_DECIMAL_LP_val_exp_COMMA_val_exp_RP_COMMA_val_exp_RP_num_pri = 200;
        private const int IndCONVERT_LP_BINARY_COMMA_val_exp_RP_num_pri = 201;
        private const int IndCONVERT_LP_BINARY_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 202;
        private const int IndCONVERT_LP_VARBINARY_COMMA_val_exp_RP_num_pri = 203;
        private const int IndCONVERT_LP_VARBINARY_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 204;
        private const int IndCONVERT_LP_BLOB_COMMA_val_exp_RP_num_pri = 205;
        private const int IndCONVERT_LP_BLOB_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 206;
        private const int IndUSER_ID_LP_RP_num_pri = 207;
        private const int IndUSER_ID_LP_val_exp_RP_num_pri = 208;
        private const int IndDAYOFMONTH_LP_val_exp_RP_num_pri = 209;
        private const int IndDAYOFWEEK_LP_val_exp_RP_num_pri = 210;
        private const int IndDAYOFYEAR_LP_val_exp_RP_num_pri = 211;
        private const int IndYEAR_LP_val_exp_RP_num_pri = 212;
        private const int IndMONTH_LP_val_exp_RP_num_pri = 213;
        private const int IndWEEK_LP_val_exp_RP_num_pri = 214;
        private const int IndHOUR_LP_val_exp_RP_num_pri = 215;
        private const int IndMINUTE_LP_val_exp_RP_num_pri = 216;
        private const int IndSECOND_LP_val_exp_RP_num_pri = 217;
        private const int IndQUARTER_LP_val_exp_RP_num_pri = 218;
        private const int IndDATEDIFF_LP_val_exp_COMMA_val_exp_RP_num_pri = 219;
        private const int IndCHARINDEX_LP_val_exp_COMMA_val_exp_RP_num_pri = 220;
        private const int IndCHARINDEX_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_num_pri = 221;
        /// <summary>
        /// WHEN-list ids: each list has a THEN NULL form and a THEN val_exp form, and the continued
        /// forms sit 2 above the leading ones. This gives 222 and 223 against 224 and 225 for
        /// sim_whn, and 226 and 227 against 228 and 229 for sc_whn.
        /// </summary>
        private const int IndWHEN_val_exp_THEN_NULL_sim_whn = 222;
        private const int IndWHEN_val_exp_THEN_val_exp_sim_whn = 223;
        private const int Indsim_whn_WHEN_val_exp_THEN_NULL_sim_whn = 224;
        private const int Indsim_whn_WHEN_val_exp_THEN_val_exp_sim_whn = 225;
        private const int IndWHEN_sc_sta_THEN_NULL_sc_whn = 226;
        private const int IndWHEN_sc_sta_THEN_val_exp_sc_whn = 227;
        private const int Indsc_whn_WHEN_sc_sta_THEN_NULL_sc_whn = 228;
        private const int Indsc_whn_WHEN_sc_sta_THEN_val_exp_sc_whn = 229;
        private const int IndCONSTSTR_sval_exp = 230;
        private const int IndQMARK_sval_exp = 231;
        private const int IndCHAR_LP_val_exp_RP_sval_exp = 232;
        private const int IndLCASE_LP_val_exp_RP_sval_exp = 233;
        private const int IndUCASE_LP_val_exp_RP_sval_exp = 234;
        private const int IndLEFT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 235;
        private const int IndRIGHT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 236;
        private const int IndLTRIM_LP_val_exp_RP_sval_exp = 237;
        private const int IndRTRIM_LP_val_exp_RP_sval_exp = 238;
        private const int IndSUBSTRING_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_sval_exp = 239;
        private const int IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 240;
        private const int IndREPLACE_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_sval_exp = 241;
        private const int Indcon_op_sval_exp = 242;
        /// <summary>
        /// String CONVERT targets come in bare and parenthesised-length pairs, two consecutive ids
        /// per type, from CHAR at 243 to NCLOB at 253 and 254.
        /// </summary>
        private const int IndCONVERT_LP_CHAR_COMMA_val_exp_RP_sval_exp = 243;
        private const int IndCONVERT_LP_CHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 244;
        private const int IndCONVERT_LP_VARCHAR_COMMA_val_exp_RP_sval_exp = 245;
        private const int IndCONVERT_LP_VARCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 246;
        private const int IndCONVERT_LP_NCHAR_COMMA_val_exp_RP_sval_exp = 247;
        private const int IndCONVERT_LP_NCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 248;
        private const int IndCONVERT_LP_NVARCHAR_COMMA_val_exp_RP_sval_exp = 249;
        private const int IndCONVERT_LP_NVARCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 250;
        private const int IndCONVERT_LP_CLOB_COMMA_val_exp_RP_sval_exp = 251;
        private const int IndCONVERT_LP_CLOB_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 252;
        private const int IndCONVERT_LP_NCLOB_COMMA_val_exp_RP_sval_exp = 253;
        private const int IndCONVERT_LP_NCLOB_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 254;
        private const int IndUSER_sval_exp = 255;
        private const int IndSESSION_USER_sval_exp = 256;
        private const int IndCURRENT_USER_sval_exp = 257;
        private const int IndSYSTEM_USER_sval_exp = 258;
        private const int IndUSER_NAME_LP_RP_sval_exp = 259;
        private const int IndUSER_NAME_LP_val_exp_RP_sval_exp = 260;
        private const int IndMONTHNAME_LP_val_exp_RP_sval_exp = 261;
        private const int IndDAYNAME_LP_val_exp_RP_sval_exp = 262;
        /// <summary>
        /// Concatenation ids: 263 joins two parenthesised expressions, and 264 appends one more to
        /// an existing con_op.
        /// </summary>
        private const int IndLP_val_exp_RP_DVBAR_LP_val_exp_RP_con_op = 263;
        private const int Indcon_op_DVBAR_LP_val_exp_RP_con_op = 264;
        /// <summary>
        /// Date-time ids run from literal and parameter forms through NOW, CURDATE and CURTIME to
        /// DATEADD and CONVERT to DATETIME, ending at 273, the highest production id.
        /// </summary>
        private const int IndDATESTR_dtval_exp = 265;
        private const int IndTIMESTR_dtval_exp = 266;
        private const int IndDATETIMESTR_dtval_exp = 267;
        private const int IndQMARK_dtval_exp = 268;
        private const int IndNOW_LP_RP_dtval_exp = 269;
        private const int IndCURDATE_LP_RP_dtval_exp = 270;
        private const int IndCURTIME_LP_RP_dtval_exp = 271;
        private const int IndDATEADD_LP_val_exp_COMMA_val_exp_RP_dtval_exp = 272;
        private const int IndCONVERT_LP_DATETIME_COMMA_val_exp_RP_dtval_exp = 273;


        #endregion

        #region protected字段 //

        /// <summary>
        /// 转换后的源SQL语句
        /// </summary>
        private string TranSqlServerSql = null;
        /// <summary>
        /// Each dialect's translated text starts as null and is what the matching TRAN_*_SQL
        /// property returns, so reading that property before any text is stored yields null.
        /// </summary>
        private string TranOracleSql = null;
        private string TranDB2Sql = null;
        private string TranSybaseSql = null;
        /// <summary>
        /// One stack per dialect, each created empty with every instance, so the four are
        /// independent of one another.
        /// </summary>
        private Stack SqlServerTranSql = new Stack();  
        private Stack OracleTranSql = new Stack();
        private Stack DB2TranSql = new Stack();
        private Stack SybaseTranSql = new Stack();
        /// <summary>
        /// 存储中终结符集合
        /// </summary>
        protected StringCollection sTerColl;
        /// <summary>
        /// 储存非终结符集合
        /// </summary>
        protected StringCollection sNonTerColl;
        /// <summary>
        /// 产生式动态数组
        /// </summary>
        private ArrayList Production;


        /// <summary>
        /// This is the only value behind SourceSql, which has no setter, so SourceSql reads null
        /// until code in this class assigns this field.
        /// </summary>
        private string _srcSql;		        //source SQL statement

        /// <summary>
        /// Has no initializer, so it holds null until a Tokenizer is assigned.
        /// </summary>
        private Tokenizer m_Tok;            // 输入词句法分析类
        /// <summary>
        /// All parse flags start false: one general flag plus one for each of the four dialects
        /// that _dbType can select.
        /// </summary>
        protected bool ParseFlag = false;     // I/O语法分析启动前状态            
        protected bool ParseSqlServerFlag = false;     // I/O语法分析启动前状
        protected bool ParseOracleFlag = false;        // I/O语法分析启动前状态
        protected bool ParseDB2Flag = false;        // I/O语法分析启动前状态
        protected bool ParseSybaseFlag = false;        // I/O语法分析启动前状态
        /// <summary>
        /// Result strings start null and are held separately per dialect, so reading one dialect's
        /// result never reflects another's.
        /// </summary>
        protected string ParseResult = null;            // 语法分析后生成产生式ID
        protected string ParseSqlServerResult = null;            // 语法分析后生成产生式ID
        protected string ParseOracleResult = null;         // 语法分析后生成产生式Code
        protected string ParseDB2Result = null;      
        protected string ParseSybaseResult = null;        
        /// <summary>
        /// Has no initializer, so it holds TimeSpan.Zero until a parse records an elapsed time.
        /// </summary>
        protected TimeSpan parseElapsed;                // 语法分析消耗时间
        
        /// <summary>
        /// An empty string means no dialect is selected. The four TRAN* setters store "sqlserver",
        /// "oracle", "db2" or "sybase", and each getter tests for its own exact lowercase string.
        /// </summary>
        private string _dbType = "";        // 数据库类型 

        #endregion

        #region public数据成员 //
        /// <summary>
        /// The Start token
        /// </summary>
        private static string[,] Start_del_sta_Arr =
            {
                // del_sta
                {"0-del_sta",       "DELETE_FROM_ID_del_sta"    },
                {"1-del_sta",       "DELETE_FROM_ID_PERIOD_ID_del_sta"  },
                {"2-del_sta",       "DELETE_FROM_ID_WHERE_sc_sta_del_sta"  },
                {"3-del_sta",       "DELETE_FROM_ID_PERIOD_ID_WHERE_sc_sta_del_sta"  },
            };

        /// <summary>
        /// Holds the same four rows as Start_del_sta_Arr; each key joins a production id to
        /// del_sta, so "2-del_sta" pairs with IndDELETE_FROM_ID_WHERE_sc_sta_del_sta, which is 2.
        /// Keep it declared above Produc_Arr, because static initializers run in textual order.
        /// Produc_Arr reads this field when it initializes, so moving this field below would store
        /// null there. As declared, Produc_Arr[0][2,1] is "DELETE_FROM_ID_WHERE_sc_sta_del_sta".
        /// </summary>
        private static string[,] del_sta_Arr =
            {
                // del_sta
                {"0-del_sta",       "DELETE_FROM_ID_del_sta"    },
                {"1-del_sta",       "DELETE_FROM_ID_PERIOD_ID_del_sta"  },
                {"2-del_sta",       "DELETE_FROM_ID_WHERE_sc_sta_del_sta"  },
                {"3-del_sta",       "DELETE_FROM_ID_PERIOD_ID_WHERE_sc_sta_del_sta"  },
            };


        /// <summary>
        /// Production arrays
        /// </summary>
        [CLSCompliant(false)]
        public static string[][,] Produc_Arr
            =
            {
           del_sta_Arr

            };

        /// <summary>
        /// Yare生成的产生式数据表，用于分析
        /// </summary>
        [CLSCompliant(false)]
        public static string[][,] Production_Arr;

        /// <summary>
        /// 非终结符集合
        /// </summary>
        public static string[] nonTerminalSymbol_Arr
            =
            {

				";", "del_sta"
            };

        /// <summary>
        /// Keyword list of uppercase words only, covering clause words, aggregates, math,
        /// conversion, user and date-time functions. A plain ordinal string comparison against it
        /// matches only uppercase input.
        /// </summary>
        public static string[] nonTerminalSymbol_Arr2 =
            {


                "WHERE","OR","AND","NOT","ORDER","GROUP","BY","ASC","DESC","ON","INNER","LEFT","RIGHT","FULL","JOIN"
				,"COUNT","INT","INTEGER","DECIMAL","BINARY","VARBINARY","BLOB","ABS","CEILING","COS","EXP","FLOOR","LOG","PI","SIGN","SIN","SQRT"
				,"TAN","LOG10","ROUND","MOD","CONVERT","USER","USER_ID","USER_NAME","SESSION_USER","CURRENT_USER","SYSTEM_USER"
				,"NOW","CURDATE","CURTIME","DATEADD","DATEDIFF"
				,"AVG","MIN","MAX","SUM","NULLIF","ISNULL","NULL","CASE","THEN","ELSE","WHEN","END","DAYOFMONTH","DAYOFWEEK","DAYOFYEAR"
				,"QUARTER","YEAR","MONTH","MONTHNAME","WEEK","DAYNAME","HOUR","MINUTE","SECOND","DATESTR","TIMESTR","DATETIMESTR"  

            };

        /// <summary>
        /// 终结符集合
        /// </summary>
        public static string[] TerminalSymbol_Arr
            =
            {
                "del_sta"
            };

        /// <summary>
        /// YACC Action Table //
        /// </summary>
        protected static readonly string[,] ACTION
            =
         {
                                   {",","@",".","*","(",")","DELETE","FROM","WHERE"
            },
            {"0","9","@","@","@","@","@","@","r/0.5",
            },
            {"1","@","@","@","@","@","@","s/11","@",
            },
            {"2","@","@","@","@","@","@","@","acc",
            },
            {"3","@","@","@","@","@","@","@","s/9",
            },
            {"4","@","@","@","@","@","@","@","r/1.5",
            },
            {"5","@","@","@","@","@","@","@","r/2.5",
            },
            {"6","@","@","@","@","@","@","@","r/3.5",
            },
            {"7","@","@","@","@","@","@","@","r/4.5",
            },
            {"8","s/12","@","@","@","@","@","@","r/5.5",
            },
            {"9","@","@","@","@","@","@","@","r/6.5",
            },
            {"10","@","@","@","@","@","@","@","r/7.5",
            },
            {"11","@","s/14","@","@","@","@","@","@",
            },
            {"12","@","@","@","@","@","@","@","r/8.5",
            },
            {"13","@","@","@","@","@","@","@","r/9.5",
            },
            {"14","@","@","s/16","@","@","@","@","@",
            },
            {"15","s/18","@","@","@","@","@","@","@",
            },
            {"16","@","@","@","@","@","s/17","@","@",
            },
            {"17","@","@","@","@","@","@","@","r/10.5",
            },
            {"18","@","@","@","@","@","@","@","s/4",
            },
            {"19","@","@","@","@","@","@","@","r/11.5",
            },
            {"20","@","@","@","@","@","@","@","r/12.5",
            }
             };

        /// <summary>
        /// YACC Goto Table //
        /// </summary>
        protected static int[,] GOTO;
        #endregion

        /// <summary>
        /// 原始SQL语句
        /// </summary>
        public string SourceSql
        {
            // Read-only view of _srcSql with no side effects.
            get
            {
                return _srcSql;
            }
        }

        /// <summary>
        /// 是否转换为SQLServer方言SQL语句
        /// </summary>
        public bool TRANSQLSERVER
        {
            // Setting true selects SQL Server by overwriting _dbType. Setting false clears _dbType
            // whatever dialect it held, so TRANORACLE = true followed by TRANSQLSERVER = false
            // leaves all four getters false.
            set
            {
                if (value == true)
                {
                    _dbType = "sqlserver";
                }
                else
                {
                    _dbType = "";
                }
            }
            // Reads true only when _dbType is exactly "sqlserver"; any other dialect or the empty
            // string gives false.
            get
            {
                bool _flag = false;
                if (_dbType == "sqlserver")
                {
                    _flag = true;
                }
                return _flag;
            }
        }

        /// <summary>
        /// 是否转换为Oracle方言SQL语句
        /// </summary>
        public bool TRANORACLE
        {
            // This switch shares _dbType with the other three, so true replaces any earlier
            // choice. For example, TRANSQLSERVER = true then TRANORACLE = true leaves
            // TRANSQLSERVER reading false.
            set
            {

                if (value == true)
                {
                    _dbType = "oracle";
                }
                else
                {
                    _dbType = "";
                }
            }
            // True only for the exact value "oracle", so this can never be true at the same time
            // as another dialect's getter.
            get
            {

                bool _flag = false;
                if (_dbType == "oracle")
                {
                    _flag = true;
                }
                return _flag;
            }
        }

        /// <summary>
        /// 是否转换为DB2方言SQL语句
        /// </summary>
        public bool TRANDB2
        {
            // Setting false clears the selection even when DB2 was not the selected dialect, and
            // setting true replaces whichever dialect was stored before.
            set
            {
                if (value == true)
                {
                    _dbType = "db2";
                }
                else
                {
                    _dbType = "";
                }
            }
            // Compares against "db2" only; the initial empty _dbType makes this read false on a
            // new instance.
            get
            {
                bool _flag = false;
                if (_dbType == "db2")
                {
                    _flag = true;
                }
                return _flag;
            }
        }

        /// <summary>
        /// 是否转换为Sybase方言SQL语句
        /// </summary>
        public bool TRANSYBASE
        {
            // The last TRAN* setter called decides _dbType, so setting this true after any other
            // switch makes Sybase the only dialect reading true.
            set
            {
                if (value == true)
                {
                    _dbType = "sybase";
                }
                else
                {
                    _dbType = "";
                }
            }
            // True only when _dbType holds exactly "sybase"; an empty string or any other dialect
            // gives false.
            get
            {

                bool _flag = false;
                if (_dbType == "sybase")
                {
                    _flag = true;
                }
                return _flag;
            }
        }

        /// <summary>
        /// Sql语句转换为SqlServer语句
        /// </summary>
        public string TRAN_SQLSERVER_SQL
        {
            // Returns the stored SQL Server text directly, without checking _dbType, so it stays
            // null until text is stored and is not affected by the TRANSQLSERVER switch.
            get
            {
                return TranSqlServerSql;
            }
        }

        /// <summary>
        /// Sql语句转换为oracle语句
        /// </summary>
        public string TRAN_ORACLE_SQL
        {
            // Returns the stored Oracle text as is; the result does not depend on which dialect
            // TRANORACLE or the other switches have selected.
            get
            {
                return TranOracleSql;
            }
        }

        /// <summary>
        /// Sql语句转换为DB2语句
        /// </summary>
        public string TRAN_DB2_SQL
        {
            // Returns the DB2 text field unchanged, which is null on a new instance and is not
            // tied to the TRANDB2 switch.
            get
            {
                return TranDB2Sql;
            }
        }

        /// <summary>
        /// Sql语句转换为sybase语句
        /// </summary>
        public string TRAN_SYBASE_SQL
        {
            // Returns the Sybase text field directly, which is null until assigned, and reads
            // independently of the TRANSYBASE selection.
            get
            {
                return TranSybaseSql;
            }
        }


    }


}
