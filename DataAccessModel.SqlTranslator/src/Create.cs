using System;
using System.Collections;
using System.Collections.Specialized;

namespace DataAccessModel.SqlTranslator
{
	/// <summary>
	/// Create 的摘要说明。
	/// </summary>
	public partial class Create
	{
		/// <summary>
		/// 所有的原始信息
		/// </summary>
		private const int IndMOD_COMMA_ROW = 232;
		/// <summary>
		/// Each *_COMMA_ROW / *_COMMA_COL pair gives a row and a column index for the comma inside
		/// one two- or three-argument function. All pairs share column 20, so changing that column
		/// means changing every pair.
		/// </summary>
		private const int IndMOD_COMMA_COL = 20;

		/// <summary>
		/// The CONCAT comma location; it uses the same shared column 20 as the other comma pairs.
		/// </summary>
		private const int IndCONCAT_COMMA_ROW = 243;
		/// <summary>
		/// CONCAT's own production is 326, yet its comma row is 243, the same value as
		/// IndUINT_num_pri. Comma rows therefore belong to a numbering of their own, and a comma
		/// row must never be compared with a production number.
		/// </summary>
		private const int IndCONCAT_COMMA_COL = 20;

		/// <summary>
		/// LEFT and RIGHT keep separate rows because each function has its own comma location, even
		/// though their column is the same.
		/// </summary>
		private const int IndLEFT_COMMA_ROW = 202;
		/// <summary>
		/// LEFT's production is 321 and its comma row is 202. Edit the ROW and COL of a pair
		/// together, because neither value locates the comma alone.
		/// </summary>
		private const int IndLEFT_COMMA_COL = 20;

		/// <summary>
		/// RIGHT's production is 322. Its comma row, 203, sits directly after LEFT's 202, just as
		/// the two productions are adjacent.
		/// </summary>
		private const int IndRIGHT_COMMA_ROW = 203;
		/// <summary>
		/// This is the same shared column 20 used by the LEFT pair above.
		/// </summary>
		private const int IndRIGHT_COMMA_COL = 20;
	
		/// <summary>
		/// NULLIF and ISNULL have adjacent rows but must stay distinct constants; only the row
		/// tells the two functions' commas apart.
		/// </summary>
		private const int IndNULLIF_COMMA_ROW = 214;
		/// <summary>
		/// NULLIF is production 256 in the num_pri group. Its comma row, 214, is unrelated to that
		/// number.
		/// </summary>
		private const int IndNULLIF_COMMA_COL = 20;

		/// <summary>
		/// ISNULL is production 257, one after NULLIF, and its comma row, 215, is likewise one
		/// after NULLIF's.
		/// </summary>
		private const int IndISNULL_COMMA_ROW = 215;
		/// <summary>
		/// This is the shared column 20 again. Only the row separates this pair from NULLIF's.
		/// </summary>
		private const int IndISNULL_COMMA_COL = 20;

		/// <summary>
		/// The DATEADD and DATEDIFF comma locations; again, only the row value separates them.
		/// </summary>
		private const int IndDATEADD_COMMA_ROW = 261;
		/// <summary>
		/// DATEADD is production 358 in the date/time group and DATEDIFF is production 305 in the
		/// numeric group. Their comma rows, 261 and 262, are still adjacent.
		/// </summary>
		private const int IndDATEADD_COMMA_COL = 20;

		/// <summary>
		/// This row is 262, one above DATEADD's 261, whereas DATEDIFF's production, 305, lies far
		/// below DATEADD's.
		/// </summary>
		private const int IndDATEDIFF_COMMA_ROW = 262;
		/// <summary>
		/// This is the same column 20 as every other comma pair.
		/// </summary>
		private const int IndDATEDIFF_COMMA_COL = 20;

		/// <summary>
		/// CHARINDEX is the only function with two comma rows. A lookup for its comma has to accept
		/// either row, not just the first.
		/// </summary>
		private const int IndCHARINDEX_COMMA_ROW = 237;
		/// <summary>
		/// The value 607 lies well above the highest production number, 359, which again shows that
		/// comma rows use a different numbering from the Ind* productions.
		/// </summary>
		private const int IndCHARINDEX_COMMA_ROWANOTHER = 607;
		/// <summary>
		/// A single column, 20, serves both CHARINDEX rows, matching the two- and three-argument
		/// forms, rules 306 and 307.
		/// </summary>
		private const int IndCHARINDEX_COMMA_COL = 20;

		/// <summary>
		/// Each Ind* constant numbers one production. The name lists the right-hand symbols in
		/// order and ends with the left-hand nonterminal. For example, IndID_ASC_ind_lis = 9 stands
		/// for the rule ind_lis -&gt; ID ASC. The numbers run in sequence from 0, so inserting a
		/// rule shifts every later number.
		/// </summary>
		private const int IndCREATE_TABLE_ID_LP_tab_lis_RP_cre_sta = 0;
		/// <summary>
		/// This is rule 0 with an extra PERIOD ID, so a qualified name such as s.t takes this row
		/// while a bare t takes rule 0. Both rows share the same tab_lis body.
		/// </summary>
		private const int IndCREATE_TABLE_ID_PERIOD_ID_LP_tab_lis_RP_cre_sta = 1;
		/// <summary>
		/// In Production_Arr the words CREATE VIEW form the single symbol create_view, so the
		/// keyword pair fills one position of the row. The query after AS follows the sel_sta rules
		/// that start at 94.
		/// </summary>
		private const int IndCREATE_VIEW_ID_AS_sel_sta_cre_sta = 2;
		/// <summary>
		/// The optional column list in parentheses is a col_lis (rules 154-155), for example CREATE
		/// VIEW v (a, b) AS SELECT ….
		/// </summary>
		private const int IndCREATE_VIEW_ID_LP_col_lis_RP_AS_sel_sta_cre_sta = 3;
		/// <summary>
		/// The column list after the table name is an ind_lis (rules 8-13), so each indexed column
		/// may carry ASC or DESC.
		/// </summary>
		private const int IndCREATE_INDEX_ID_ON_ID_LP_ind_lis_RP_cre_sta = 4;
		/// <summary>
		/// This is the schema-qualified form of rule 4. The PERIOD appears between the two IDs of
		/// the table name only, never in the index name.
		/// </summary>
		private const int IndCREATE_INDEX_ID_ON_ID_PERIOD_ID_LP_ind_lis_RP_cre_sta = 5;
		/// <summary>
		/// Rules 6 and 7 repeat 4 and 5 but lead with the single symbol create_unique_index, so a
		/// change to one index form usually needs the same change in the other.
		/// </summary>
		private const int IndCREATE_UNIQUE_INDEX_ID_ON_ID_LP_ind_lis_RP_cre_sta = 6;
		/// <summary>
		/// This is the last start rule, so any new start rule would renumber every constant from 8
		/// up.
		/// </summary>
		private const int IndCREATE_UNIQUE_INDEX_ID_ON_ID_PERIOD_ID_LP_ind_lis_RP_cre_sta = 7;
		/// <summary>
		/// Numbering moves from the Start rules (0-7) straight to the ind_lis rules. The single
		/// cre_sta rule in cre_sta_Arr has no Ind* constant of its own.
		/// </summary>
		private const int IndID_ind_lis = 8;
		/// <summary>
		/// An explicit ASC gets its own rule number rather than sharing rule 8, so the two
		/// spellings stay distinguishable after reduction.
		/// </summary>
		private const int IndID_ASC_ind_lis = 9;
		/// <summary>
		/// DESC is the only ordering keyword besides ASC. Any other word after the column matches
		/// no ind_lis rule.
		/// </summary>
		private const int IndID_DESC_ind_lis = 10;
		/// <summary>
		/// Rules 11-13 are the left-recursive forms of ind_lis, which build a comma list such as
		/// "a, b DESC, c". They match the "ind_lis#" rows in ind_lis_Arr.
		/// </summary>
		private const int Indind_lis_COMMA_ID_ind_lis = 11;
		/// <summary>
		/// Trace of "a, b DESC, c": a reduces by 8, ", b DESC" extends it by 13, and ", c" extends
		/// that by 11, giving three reductions from left to right.
		/// </summary>
		private const int Indind_lis_COMMA_ID_ASC_ind_lis = 12;
		/// <summary>
		/// A comma item ending in DESC uses rule 13 even when the first item used ASC, because each
		/// item's order is chosen independently.
		/// </summary>
		private const int Indind_lis_COMMA_ID_DESC_ind_lis = 13;
		/// <summary>
		/// Rules 14-17 let a table body mix column definitions and table constraints in any order,
		/// because either one can follow a comma.
		/// </summary>
		private const int Indcol_def_tab_lis = 14;
		/// <summary>
		/// A body may begin with a table constraint rather than a column, since rule 15 makes a
		/// lone tab_cstr a complete tab_lis.
		/// </summary>
		private const int Indtab_cstr_tab_lis = 15;
		/// <summary>
		/// Trace of "id INT, name CHAR(10)": id INT reduces by 18 and then 14, and ", name
		/// CHAR(10)" extends the list by 16.
		/// </summary>
		private const int Indtab_lis_COMMA_col_def_tab_lis = 16;
		/// <summary>
		/// Adding ", PRIMARY KEY (id)" to the list above applies this rule on top of the existing
		/// tab_lis.
		/// </summary>
		private const int Indtab_lis_COMMA_tab_cstr_tab_lis = 17;
		/// <summary>
		/// Rules 18-29 cover every combination of an optional DEFAULT, an optional NULL / NOT NULL,
		/// and an optional trailing column constraint, always in that order. The rule of the form
		/// ID dat_typ DEFAULT def_opt NOT NULL col_cstr is number 29.
		/// </summary>
		private const int IndID_dat_typ_col_def = 18;
		/// <summary>
		/// Rule 19 is rule 18 plus a trailing col_cstr, for example "id INT PRIMARY KEY" with the
		/// constraint reduced by 55.
		/// </summary>
		private const int IndID_dat_typ_col_cstr_col_def = 19;
		/// <summary>
		/// An explicit NULL after the type has its own rule, so a definition such as "x INT NULL"
		/// reduces by 20 and not 18.
		/// </summary>
		private const int IndID_dat_typ_NULL_col_def = 20;
		private const int IndID_dat_typ_NULL_col_cstr_col_def = 21;
		/// <summary>
		/// NOT and NULL are two separate symbols in the row. "x INT NOT NULL" needs both tokens in
		/// that order.
		/// </summary>
		private const int IndID_dat_typ_NOT_NULL_col_def = 22;
		/// <summary>
		/// For example, "x INT NOT NULL UNIQUE" reduces by 23, with the UNIQUE constraint reduced
		/// first by 54.
		/// </summary>
		private const int IndID_dat_typ_NOT_NULL_col_cstr_col_def = 23;
		/// <summary>
		/// The value after DEFAULT is a def_opt (82 or 83), so "x INT DEFAULT 0" reduces the 0
		/// through val_exp and then 83 before this rule.
		/// </summary>
		private const int IndID_dat_typ_DEFAULT_def_opt_col_def = 24;
		private const int IndID_dat_typ_DEFAULT_def_opt_col_cstr_col_def = 25;
		/// <summary>
		/// For example, "x INT DEFAULT 0 NULL" matches this rule: DEFAULT comes first and
		/// nullability second, never the reverse.
		/// </summary>
		private const int IndID_dat_typ_DEFAULT_def_opt_NULL_col_def = 26;
		private const int IndID_dat_typ_DEFAULT_def_opt_NULL_col_cstr_col_def = 27;
		/// <summary>
		/// This form is DEFAULT followed by NOT NULL. "x INT NOT NULL DEFAULT 0" has no matching
		/// rule, because nullability cannot precede DEFAULT.
		/// </summary>
		private const int IndID_dat_typ_DEFAULT_def_opt_NOT_NULL_col_def = 28;
		/// <summary>
		/// This is the longest column definition, and every optional part is present in it.
		/// </summary>
		private const int IndID_dat_typ_DEFAULT_def_opt_NOT_NULL_col_cstr_col_def = 29;
		/// <summary>
		/// Rules 30-53 are the column data types. Each sized form directly follows its bare form,
		/// for example CHAR = 30 and CHAR(n) = 31.
		/// </summary>
		private const int IndCHAR_dat_typ = 30;
		/// <summary>
		/// Only a UINT may appear inside the parentheses, so CHAR(10) reduces by 31 while a size
		/// written as an expression matches no rule.
		/// </summary>
		private const int IndCHAR_LP_UINT_RP_dat_typ = 31;
		/// <summary>
		/// VARCHAR repeats the CHAR pattern with a bare form followed by a sized form.
		/// </summary>
		private const int IndVARCHAR_dat_typ = 32;
		private const int IndVARCHAR_LP_UINT_RP_dat_typ = 33;
		/// <summary>
		/// The N-prefixed character types sit directly after their plain counterparts and follow
		/// the same bare/sized pairing.
		/// </summary>
		private const int IndNCHAR_dat_typ = 34;
		private const int IndNCHAR_LP_UINT_RP_dat_typ = 35;
		private const int IndNVARCHAR_dat_typ = 36;
		private const int IndNVARCHAR_LP_UINT_RP_dat_typ = 37;
		/// <summary>
		/// The binary types also follow the bare/sized pairing, at rules 38-41.
		/// </summary>
		private const int IndBINARY_dat_typ = 38;
		private const int IndBINARY_LP_UINT_RP_dat_typ = 39;
		private const int IndVARBINARY_dat_typ = 40;
		private const int IndVARBINARY_LP_UINT_RP_dat_typ = 41;
		/// <summary>
		/// The large-object types BLOB, CLOB and NCLOB run 42-47, each with a UINT-sized variant.
		/// </summary>
		private const int IndBLOB_dat_typ = 42;
		private const int IndBLOB_LP_UINT_RP_dat_typ = 43;
		private const int IndCLOB_dat_typ = 44;
		private const int IndCLOB_LP_UINT_RP_dat_typ = 45;
		private const int IndNCLOB_dat_typ = 46;
		private const int IndNCLOB_LP_UINT_RP_dat_typ = 47;
		/// <summary>
		/// INT and INTEGER are two separate rules, 48 and 49, and neither has a sized form. This
		/// breaks the pairing pattern, so the numbers after 47 do not alternate.
		/// </summary>
		private const int IndINT_dat_typ = 48;
		private const int IndINTEGER_dat_typ = 49;
		/// <summary>
		/// A bare DECIMAL is rule 50, and the sized forms take 51 and 52.
		/// </summary>
		private const int IndDECIMAL_dat_typ = 50;
		private const int IndDECIMAL_LP_UINT_RP_dat_typ = 51;
		/// <summary>
		/// For example, DECIMAL(10,2) reduces by 52. It is the only data type with a COMMA between
		/// two UINTs.
		/// </summary>
		private const int IndDECIMAL_LP_UINT_COMMA_UINT_RP_dat_typ = 52;
		/// <summary>
		/// DATETIME ends the data types and has no sized form. The same 24 rows appear again as the
		/// last group of Production_Arr, and no Ind* constant numbers that copy.
		/// </summary>
		private const int IndDATETIME_dat_typ = 53;
		/// <summary>
		/// Rules 54-67 are single column constraints. Rules 68-81 repeat the same 14 forms with a
		/// leading col_cstr, which is how several constraints can be chained on one column.
		/// </summary>
		private const int IndUNIQUE_col_cstr = 54;
		/// <summary>
		/// PRIMARY KEY is two symbols in the row, so a column constraint needs both tokens.
		/// </summary>
		private const int IndPRIMARY_KEY_col_cstr = 55;
		/// <summary>
		/// A column-level REFERENCES takes exactly one ID in its parentheses, whereas the
		/// table-level form (86) takes a col_lis.
		/// </summary>
		private const int IndREFERENCES_ID_LP_ID_RP_col_cstr = 56;
		/// <summary>
		/// This is the schema-qualified target, written as REFERENCES s.t(c).
		/// </summary>
		private const int IndREFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 57;
		/// <summary>
		/// A column may also spell the reference FOREIGN KEY REFERENCES, with no column list after
		/// FOREIGN KEY.
		/// </summary>
		private const int IndFOREIGN_KEY_REFERENCES_ID_LP_ID_RP_col_cstr = 58;
		private const int IndFOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 59;
		/// <summary>
		/// The CHECK body is a full search condition (rules 172-183), so it may combine predicates
		/// with AND/OR.
		/// </summary>
		private const int IndCHECK_LP_sc_sta_RP_col_cstr = 60;
		/// <summary>
		/// Rules 61-67 repeat 54-60 behind CONSTRAINT ID, so each named form is 7 above its unnamed
		/// form; for example, 61 is 54 plus 7.
		/// </summary>
		private const int IndCONSTRAINT_ID_UNIQUE_col_cstr = 61;
		private const int IndCONSTRAINT_ID_PRIMARY_KEY_col_cstr = 62;
		private const int IndCONSTRAINT_ID_REFERENCES_ID_LP_ID_RP_col_cstr = 63;
		private const int IndCONSTRAINT_ID_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 64;
		private const int IndCONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_LP_ID_RP_col_cstr = 65;
		private const int IndCONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 66;
		/// <summary>
		/// This is the last single constraint. The chained forms that follow start again from
		/// UNIQUE.
		/// </summary>
		private const int IndCONSTRAINT_ID_CHECK_LP_sc_sta_RP_col_cstr = 67;
		/// <summary>
		/// Each chained rule is 14 above the single rule it extends; for example, 68 is 54 plus 14.
		/// Trace of "UNIQUE PRIMARY KEY": UNIQUE reduces by 54, then PRIMARY KEY extends it by 69.
		/// </summary>
		private const int Indcol_cstr_UNIQUE_col_cstr = 68;
		private const int Indcol_cstr_PRIMARY_KEY_col_cstr = 69;
		private const int Indcol_cstr_REFERENCES_ID_LP_ID_RP_col_cstr = 70;
		private const int Indcol_cstr_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 71;
		private const int Indcol_cstr_FOREIGN_KEY_REFERENCES_ID_LP_ID_RP_col_cstr = 72;
		private const int Indcol_cstr_FOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 73;
		/// <summary>
		/// This is the chained CHECK, 14 above rule 60, and its body is again a full search
		/// condition.
		/// </summary>
		private const int Indcol_cstr_CHECK_LP_sc_sta_RP_col_cstr = 74;
		/// <summary>
		/// Named constraints may also follow an earlier constraint on the same column, which gives
		/// rules 75-81.
		/// </summary>
		private const int Indcol_cstr_CONSTRAINT_ID_UNIQUE_col_cstr = 75;
		private const int Indcol_cstr_CONSTRAINT_ID_PRIMARY_KEY_col_cstr = 76;
		private const int Indcol_cstr_CONSTRAINT_ID_REFERENCES_ID_LP_ID_RP_col_cstr = 77;
		private const int Indcol_cstr_CONSTRAINT_ID_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 78;
		private const int Indcol_cstr_CONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_LP_ID_RP_col_cstr = 79;
		private const int Indcol_cstr_CONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr = 80;
		/// <summary>
		/// This is the last col_cstr rule. The next number, 82, begins def_opt.
		/// </summary>
		private const int Indcol_cstr_CONSTRAINT_ID_CHECK_LP_sc_sta_RP_col_cstr = 81;
		/// <summary>
		/// The def_opt rules allow DEFAULT NULL or DEFAULT followed by any value expression.
		/// </summary>
		private const int IndNULL_def_opt = 82;
		/// <summary>
		/// This is the val_exp branch, which covers numeric, string and date/time expressions
		/// alike, so a default such as NOW() reduces through 355 and then 233 before this rule.
		/// </summary>
		private const int Indval_exp_def_opt = 83;
		/// <summary>
		/// Table constraints take a col_lis in parentheses, so UNIQUE (a, b) covers several columns
		/// at once.
		/// </summary>
		private const int IndUNIQUE_LP_col_lis_RP_tab_cstr = 84;
		private const int IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr = 85;
		/// <summary>
		/// Trace of "FOREIGN KEY (a) REFERENCES t (x)": both lists reduce by 154 and then this
		/// rule.
		/// </summary>
		private const int IndFOREIGN_KEY_LP_col_lis_RP_REFERENCES_ID_LP_col_lis_RP_tab_cstr = 86;
		/// <summary>
		/// This is the schema-qualified target table, written as REFERENCES s.t (x).
		/// </summary>
		private const int IndFOREIGN_KEY_LP_col_lis_RP_REFERENCES_ID_PERIOD_ID_LP_col_lis_RP_tab_cstr = 87;
		/// <summary>
		/// This table-level CHECK has the same right-hand side as column rule 60 but reduces to
		/// tab_cstr.
		/// </summary>
		private const int IndCHECK_LP_sc_sta_RP_tab_cstr = 88;
		/// <summary>
		/// Rules 89-93 repeat 84-88 behind CONSTRAINT ID, each 5 above its unnamed form.
		/// </summary>
		private const int IndCONSTRAINT_ID_UNIQUE_LP_col_lis_RP_tab_cstr = 89;
		private const int IndCONSTRAINT_ID_PRIMARY_KEY_LP_col_lis_RP_tab_cstr = 90;
		private const int IndCONSTRAINT_ID_FOREIGN_KEY_LP_col_lis_RP_REFERENCES_ID_LP_col_lis_RP_tab_cstr = 91;
		private const int IndCONSTRAINT_ID_FOREIGN_KEY_LP_col_lis_RP_REFERENCES_ID_PERIOD_ID_LP_col_lis_RP_tab_cstr = 92;
		/// <summary>
		/// This is the last table constraint and the last rule of the CREATE-side groups held in
		/// Produc_Arr.
		/// </summary>
		private const int IndCONSTRAINT_ID_CHECK_LP_sc_sta_RP_tab_cstr = 93;
		/// <summary>
		/// The query rules start here. A UNION query is left-recursive on sel_sta, so "SELECT …
		/// UNION SELECT … UNION SELECT …" reduces one step at a time, from left to right.
		/// </summary>
		private const int IndSELECT_sel_lis_tab_exp_sel_sta = 94;
		/// <summary>
		/// The modifier, a mod_sta (109-122), sits between SELECT and the select list and is
		/// optional.
		/// </summary>
		private const int IndSELECT_mod_sta_sel_lis_tab_exp_sel_sta = 95;
		/// <summary>
		/// Trace of "SELECT a FROM t UNION SELECT b FROM u": the first part reduces by 94, then the
		/// UNION part extends it by 96.
		/// </summary>
		private const int Indsel_sta_UNION_SELECT_sel_lis_tab_exp_sel_sta = 96;
		/// <summary>
		/// The second and later SELECTs of a UNION may carry their own modifier.
		/// </summary>
		private const int Indsel_sta_UNION_SELECT_mod_sta_sel_lis_tab_exp_sel_sta = 97;
		/// <summary>
		/// A bare * is allowed only as the whole first item. No rule accepts ", *" after a comma.
		/// </summary>
		private const int IndASTERISK_sel_lis = 98;
		/// <summary>
		/// A table-qualified star such as t.* can appear first or, through 104, after a comma.
		/// </summary>
		private const int IndID_PERIOD_ASTERISK_sel_lis = 99;
		/// <summary>
		/// This is the three-part star, s.t.*.
		/// </summary>
		private const int IndID_PERIOD_ID_PERIOD_ASTERISK_sel_lis = 100;
		/// <summary>
		/// A single expression item without an alias.
		/// </summary>
		private const int Indval_exp_sel_lis = 101;
		/// <summary>
		/// An alias without AS takes an ID directly after the expression, as in "a + 1 total".
		/// </summary>
		private const int Indval_exp_ID_sel_lis = 102;
		/// <summary>
		/// An alias with AS reduces by 103, so the two alias spellings stay distinct.
		/// </summary>
		private const int Indval_exp_AS_ID_sel_lis = 103;
		/// <summary>
		/// After a comma only the qualified stars are allowed, 104 and 105, never a bare ASTERISK.
		/// </summary>
		private const int Indsel_lis_COMMA_ID_PERIOD_ASTERISK_sel_lis = 104;
		private const int Indsel_lis_COMMA_ID_PERIOD_ID_PERIOD_ASTERISK_sel_lis = 105;
		/// <summary>
		/// This is a further expression item, reduced onto the existing sel_lis on the left.
		/// </summary>
		private const int Indsel_lis_COMMA_val_exp_sel_lis = 106;
		private const int Indsel_lis_COMMA_val_exp_ID_sel_lis = 107;
		/// <summary>
		/// This is the last select-list rule. Modifiers start at 109.
		/// </summary>
		private const int Indsel_lis_COMMA_val_exp_AS_ID_sel_lis = 108;
		/// <summary>
		/// These are the select modifiers. The order ALL/DISTINCT, then TOP n, then PERCENT, then
		/// WITH TIES is fixed by the rules, so "TOP 5 DISTINCT" has no rule.
		/// </summary>
		private const int IndALL_mod_sta = 109;
		/// <summary>
		/// ALL and DISTINCT each stand alone as 109 and 110.
		/// </summary>
		private const int IndDISTINCT_mod_sta = 110;
		/// <summary>
		/// TOP takes a UINT only, so "TOP 10" reduces by 111 and an expression after TOP matches no
		/// rule.
		/// </summary>
		private const int IndTOP_UINT_mod_sta = 111;
		/// <summary>
		/// PERCENT follows the UINT directly, as in "TOP 10 PERCENT".
		/// </summary>
		private const int IndTOP_UINT_PERCENT_mod_sta = 112;
		/// <summary>
		/// Rules 113-116 put ALL or DISTINCT in front of TOP.
		/// </summary>
		private const int IndALL_TOP_UINT_mod_sta = 113;
		private const int IndALL_TOP_UINT_PERCENT_mod_sta = 114;
		private const int IndDISTINCT_TOP_UINT_mod_sta = 115;
		private const int IndDISTINCT_TOP_UINT_PERCENT_mod_sta = 116;
		/// <summary>
		/// WITH TIES is two symbols following TOP n, with or without PERCENT.
		/// </summary>
		private const int IndTOP_UINT_WITH_TIES_mod_sta = 117;
		private const int IndTOP_UINT_PERCENT_WITH_TIES_mod_sta = 118;
		private const int IndALL_TOP_UINT_WITH_TIES_mod_sta = 119;
		private const int IndALL_TOP_UINT_PERCENT_WITH_TIES_mod_sta = 120;
		private const int IndDISTINCT_TOP_UINT_WITH_TIES_mod_sta = 121;
		/// <summary>
		/// For example, "DISTINCT TOP 5 PERCENT WITH TIES" uses every modifier part and reduces by
		/// 122.
		/// </summary>
		private const int IndDISTINCT_TOP_UINT_PERCENT_WITH_TIES_mod_sta = 122;
		/// <summary>
		/// These are the table expressions. WHERE, GROUP BY, HAVING and ORDER BY may only appear in
		/// that order, and HAVING only together with GROUP BY.
		/// </summary>
		private const int IndFROM_tab_src_tab_exp = 123;
		/// <summary>
		/// A table expression always begins with FROM. No rule omits it.
		/// </summary>
		private const int IndFROM_tab_src_WHERE_sc_sta_tab_exp = 124;
		/// <summary>
		/// ORDER BY is two symbols, and its list is the same gb_exp used by GROUP BY.
		/// </summary>
		private const int IndFROM_tab_src_WHERE_sc_sta_ORDER_BY_gb_exp_tab_exp = 125;
		/// <summary>
		/// GROUP BY reuses gb_exp, so the grammar accepts ASC or DESC after a GROUP BY item as
		/// well.
		/// </summary>
		private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_tab_exp = 126;
		/// <summary>
		/// HAVING appears only inside rules that already contain GROUP BY.
		/// </summary>
		private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_HAVING_sc_sta_tab_exp = 127;
		private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_ORDER_BY_gb_exp_tab_exp = 128;
		/// <summary>
		/// This is the fullest form, with every clause present in the fixed order.
		/// </summary>
		private const int IndFROM_tab_src_WHERE_sc_sta_GROUP_BY_gb_exp_HAVING_sc_sta_ORDER_BY_gb_exp_tab_exp = 129;
		/// <summary>
		/// Rules 130-133 are the GROUP BY forms without WHERE.
		/// </summary>
		private const int IndFROM_tab_src_GROUP_BY_gb_exp_tab_exp = 130;
		private const int IndFROM_tab_src_GROUP_BY_gb_exp_HAVING_sc_sta_tab_exp = 131;
		private const int IndFROM_tab_src_GROUP_BY_gb_exp_ORDER_BY_gb_exp_tab_exp = 132;
		private const int IndFROM_tab_src_GROUP_BY_gb_exp_HAVING_sc_sta_ORDER_BY_gb_exp_tab_exp = 133;
		/// <summary>
		/// ORDER BY alone after FROM. This is the last table-expression rule.
		/// </summary>
		private const int IndFROM_tab_src_ORDER_BY_gb_exp_tab_exp = 134;
		/// <summary>
		/// gb_exp items are full value expressions, not just column names.
		/// </summary>
		private const int Indval_exp_gb_exp = 135;
		private const int Indval_exp_ASC_gb_exp = 136;
		private const int Indval_exp_DESC_gb_exp = 137;
		/// <summary>
		/// Trace of "a, b DESC": a reduces by 135, then ", b DESC" extends it by 140.
		/// </summary>
		private const int Indgb_exp_COMMA_val_exp_gb_exp = 138;
		private const int Indgb_exp_COMMA_val_exp_ASC_gb_exp = 139;
		private const int Indgb_exp_COMMA_val_exp_DESC_gb_exp = 140;
		/// <summary>
		/// A lone table reference forms a tab_src.
		/// </summary>
		private const int Indtab_ref_tab_src = 141;
		/// <summary>
		/// Comma-separated sources such as "FROM a, b" chain on the left through this rule.
		/// </summary>
		private const int Indtab_src_COMMA_tab_ref_tab_src = 142;
		/// <summary>
		/// A comma may follow a join through 142, since a jon_tab is itself a tab_src. A comma list
		/// cannot continue into JOIN, because every join rule starts with a tab_ref or jon_tab.
		/// </summary>
		private const int Indjon_tab_tab_src = 143;
		/// <summary>
		/// A plain table name.
		/// </summary>
		private const int IndID_tab_ref = 144;
		/// <summary>
		/// An alias without AS, such as "t x", reduces by 145, while "t AS x" reduces by 146.
		/// </summary>
		private const int IndID_ID_tab_ref = 145;
		private const int IndID_AS_ID_tab_ref = 146;
		/// <summary>
		/// Rules 147-149 repeat 144-146 for a schema-qualified name.
		/// </summary>
		private const int IndID_PERIOD_ID_tab_ref = 147;
		private const int IndID_PERIOD_ID_ID_tab_ref = 148;
		private const int IndID_PERIOD_ID_AS_ID_tab_ref = 149;
		/// <summary>
		/// Every derived-table form needs an alias, so "(SELECT …)" with no name after it matches
		/// no tab_ref rule.
		/// </summary>
		private const int IndLP_sel_sta_RP_ID_tab_ref = 150;
		/// <summary>
		/// The alias may carry its own column list, as in "(SELECT …) d (a, b)".
		/// </summary>
		private const int IndLP_sel_sta_RP_ID_LP_col_lis_RP_tab_ref = 151;
		private const int IndLP_sel_sta_RP_AS_ID_tab_ref = 152;
		private const int IndLP_sel_sta_RP_AS_ID_LP_col_lis_RP_tab_ref = 153;
		/// <summary>
		/// A col_lis is one or more IDs joined by commas, reduced from the left.
		/// </summary>
		private const int IndID_col_lis = 154;
		private const int Indcol_lis_COMMA_ID_col_lis = 155;
		/// <summary>
		/// Rules 156-163 join two table references. Rules 164-171 extend an existing join, so a
		/// chain of joins always nests to the left.
		/// </summary>
		private const int Indtab_ref_JOIN_tab_ref_ON_sc_sta_jon_tab = 156;
		/// <summary>
		/// INNER JOIN and plain JOIN are separate rules, 156 and 157, with the same shape.
		/// </summary>
		private const int Indtab_ref_INNER_JOIN_tab_ref_ON_sc_sta_jon_tab = 157;
		/// <summary>
		/// LEFT here is the same symbol that starts the LEFT(…) string function; the two differ by
		/// what follows.
		/// </summary>
		private const int Indtab_ref_LEFT_JOIN_tab_ref_ON_sc_sta_jon_tab = 158;
		/// <summary>
		/// OUTER is an optional word that gives its own rule number, so LEFT JOIN and LEFT OUTER
		/// JOIN reduce differently.
		/// </summary>
		private const int Indtab_ref_LEFT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 159;
		private const int Indtab_ref_RIGHT_JOIN_tab_ref_ON_sc_sta_jon_tab = 160;
		private const int Indtab_ref_RIGHT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 161;
		/// <summary>
		/// FULL JOIN and FULL OUTER JOIN complete the eight basic join forms.
		/// </summary>
		private const int Indtab_ref_FULL_JOIN_tab_ref_ON_sc_sta_jon_tab = 162;
		private const int Indtab_ref_FULL_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 163;
		/// <summary>
		/// Trace of "a JOIN b ON p JOIN c ON q": a JOIN b ON p reduces by 156, then the second JOIN
		/// extends it by 164. In Production_Arr the leading jon_tab is written without the "#"
		/// suffix used by the list groups.
		/// </summary>
		private const int Indjon_tab_JOIN_tab_ref_ON_sc_sta_jon_tab = 164;
		private const int Indjon_tab_INNER_JOIN_tab_ref_ON_sc_sta_jon_tab = 165;
		private const int Indjon_tab_LEFT_JOIN_tab_ref_ON_sc_sta_jon_tab = 166;
		private const int Indjon_tab_LEFT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 167;
		private const int Indjon_tab_RIGHT_JOIN_tab_ref_ON_sc_sta_jon_tab = 168;
		private const int Indjon_tab_RIGHT_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 169;
		private const int Indjon_tab_FULL_JOIN_tab_ref_ON_sc_sta_jon_tab = 170;
		/// <summary>
		/// This is the last join rule. Search conditions start at 172.
		/// </summary>
		private const int Indjon_tab_FULL_OUTER_JOIN_tab_ref_ON_sc_sta_jon_tab = 171;
		/// <summary>
		/// The search-condition rules combine predicates with AND/OR only, joining onto an existing
		/// sc_sta on the left. No rule gives AND precedence over OR.
		/// </summary>
		private const int Indprd_sc_sta = 172;
		/// <summary>
		/// NOT applies to a single predicate here, or to a parenthesised condition through 175.
		/// </summary>
		private const int IndNOT_prd_sc_sta = 173;
		/// <summary>
		/// Parentheses are the only way to group conditions, since the rules themselves give AND
		/// and OR no precedence.
		/// </summary>
		private const int IndLP_sc_sta_RP_sc_sta = 174;
		private const int IndNOT_LP_sc_sta_RP_sc_sta = 175;
		/// <summary>
		/// Trace of "p1 OR p2 AND p3": p1 reduces by 172, "OR p2" by 180, then "AND p3" by 176,
		/// which groups as (p1 OR p2) AND p3. In Production_Arr these rows begin with sc_sta
		/// without a "#" suffix.
		/// </summary>
		private const int Indsc_sta_AND_prd_sc_sta = 176;
		private const int Indsc_sta_AND_NOT_prd_sc_sta = 177;
		private const int Indsc_sta_AND_LP_sc_sta_RP_sc_sta = 178;
		private const int Indsc_sta_AND_NOT_LP_sc_sta_RP_sc_sta = 179;
		/// <summary>
		/// The OR rules 180-183 mirror the AND rules 176-179 one for one, each 4 higher.
		/// </summary>
		private const int Indsc_sta_OR_prd_sc_sta = 180;
		private const int Indsc_sta_OR_NOT_prd_sc_sta = 181;
		private const int Indsc_sta_OR_LP_sc_sta_RP_sc_sta = 182;
		private const int Indsc_sta_OR_NOT_LP_sc_sta_RP_sc_sta = 183;
		/// <summary>
		/// Predicates 184-190 compare two value expressions with one operator token each.
		/// </summary>
		private const int Indval_exp_EQ_val_exp_prd = 184;
		/// <summary>
		/// LTGT and NE are distinct tokens, so both not-equal spellings get their own rules, 185
		/// and 186.
		/// </summary>
		private const int Indval_exp_LTGT_val_exp_prd = 185;
		private const int Indval_exp_NE_val_exp_prd = 186;
		private const int Indval_exp_LT_val_exp_prd = 187;
		private const int Indval_exp_LE_val_exp_prd = 188;
		private const int Indval_exp_GT_val_exp_prd = 189;
		private const int Indval_exp_GE_val_exp_prd = 190;
		/// <summary>
		/// The AND inside BETWEEN is the same AND token used to join conditions. The row fixes
		/// BETWEEN x AND y as one predicate.
		/// </summary>
		private const int Indval_exp_BETWEEN_val_exp_AND_val_exp_prd = 191;
		private const int Indval_exp_NOT_BETWEEN_val_exp_AND_val_exp_prd = 192;
		/// <summary>
		/// IN may take a subquery (193, 194) or a value list (195, 196), each with a NOT form.
		/// </summary>
		private const int Indval_exp_IN_LP_sel_sta_RP_prd = 193;
		private const int Indval_exp_NOT_IN_LP_sel_sta_RP_prd = 194;
		/// <summary>
		/// The value list is an in_lis (225-230), whose items may also be NULL or DEFAULT.
		/// </summary>
		private const int Indval_exp_IN_LP_in_lis_RP_prd = 195;
		private const int Indval_exp_NOT_IN_LP_in_lis_RP_prd = 196;
		/// <summary>
		/// LIKE comes with and without ESCAPE. NOT LIKE adds two more forms, giving rules 197-200.
		/// </summary>
		private const int Indval_exp_LIKE_val_exp_prd = 197;
		private const int Indval_exp_LIKE_val_exp_ESCAPE_val_exp_prd = 198;
		private const int Indval_exp_NOT_LIKE_val_exp_prd = 199;
		private const int Indval_exp_NOT_LIKE_val_exp_ESCAPE_val_exp_prd = 200;
		/// <summary>
		/// IS NULL and IS NOT NULL are the only predicates that take a single value expression.
		/// </summary>
		private const int Indval_exp_IS_NULL_prd = 201;
		private const int Indval_exp_IS_NOT_NULL_prd = 202;
		/// <summary>
		/// Rules 203-209 compare a value against ALL of a subquery's results, one rule per
		/// operator.
		/// </summary>
		private const int Indval_exp_EQ_ALL_LP_sel_sta_RP_prd = 203;
		private const int Indval_exp_LTGT_ALL_LP_sel_sta_RP_prd = 204;
		private const int Indval_exp_NE_ALL_LP_sel_sta_RP_prd = 205;
		private const int Indval_exp_LT_ALL_LP_sel_sta_RP_prd = 206;
		private const int Indval_exp_LE_ALL_LP_sel_sta_RP_prd = 207;
		/// <summary>
		/// GT ALL. The greater-or-equal ALL rule follows at 209.
		/// </summary>
		private const int Indval_exp_GT_ALL_LP_sel_sta_RP_prd = 208;
		/// <summary>
		/// The rule "GT EQ ALL" (209) is spelled with two tokens, whereas the SOME and ANY forms
		/// use the single GE token.
		/// </summary>
		private const int Indval_exp_GT_EQ_ALL_LP_sel_sta_RP_prd = 209;
		/// <summary>
		/// Rules 210-216 repeat the operators with SOME, and 217-223 with ANY.
		/// </summary>
		private const int Indval_exp_EQ_SOME_LP_sel_sta_RP_prd = 210;
		private const int Indval_exp_LTGT_SOME_LP_sel_sta_RP_prd = 211;
		private const int Indval_exp_NE_SOME_LP_sel_sta_RP_prd = 212;
		private const int Indval_exp_LT_SOME_LP_sel_sta_RP_prd = 213;
		private const int Indval_exp_LE_SOME_LP_sel_sta_RP_prd = 214;
		private const int Indval_exp_GT_SOME_LP_sel_sta_RP_prd = 215;
		private const int Indval_exp_GE_SOME_LP_sel_sta_RP_prd = 216;
		private const int Indval_exp_EQ_ANY_LP_sel_sta_RP_prd = 217;
		private const int Indval_exp_LTGT_ANY_LP_sel_sta_RP_prd = 218;
		private const int Indval_exp_NE_ANY_LP_sel_sta_RP_prd = 219;
		private const int Indval_exp_LT_ANY_LP_sel_sta_RP_prd = 220;
		private const int Indval_exp_LE_ANY_LP_sel_sta_RP_prd = 221;
		private const int Indval_exp_GT_ANY_LP_sel_sta_RP_prd = 222;
		/// <summary>
		/// This is the last quantified comparison.
		/// </summary>
		private const int Indval_exp_GE_ANY_LP_sel_sta_RP_prd = 223;
		/// <summary>
		/// EXISTS is the only predicate that does not begin with a value expression.
		/// </summary>
		private const int IndEXISTS_LP_sel_sta_RP_prd = 224;
		/// <summary>
		/// An in_lis item may be the bare word NULL, reduced by its own rule rather than as a value
		/// expression.
		/// </summary>
		private const int IndNULL_in_lis = 225;
		/// <summary>
		/// DEFAULT is also accepted as a list item.
		/// </summary>
		private const int IndDEFAULT_in_lis = 226;
		/// <summary>
		/// Any value expression may start the list.
		/// </summary>
		private const int Indval_exp_in_lis = 227;
		/// <summary>
		/// Rules 228-230 extend the list on the left with a comma, in the same order as 225-227.
		/// </summary>
		private const int Indin_lis_COMMA_NULL_in_lis = 228;
		private const int Indin_lis_COMMA_DEFAULT_in_lis = 229;
		private const int Indin_lis_COMMA_val_exp_in_lis = 230;
		/// <summary>
		/// val_exp splits into numeric (nval_exp), string (sval_exp) and date/time (dtval_exp)
		/// expressions. Which branch an expression takes decides which conversion applies to it.
		/// </summary>
		private const int Indnval_exp_val_exp = 231;
		/// <summary>
		/// String expressions, sval_exp, cover literals, string functions, CONVERT to character
		/// types and the || operator.
		/// </summary>
		private const int Indsval_exp_val_exp = 232;
		/// <summary>
		/// Date/time expressions, dtval_exp, cover date literals, NOW-style functions, DATEADD and
		/// CONVERT to DATETIME.
		/// </summary>
		private const int Inddtval_exp_val_exp = 233;
		/// <summary>
		/// The nval_exp / term_nval_exp / factor_term layers give * and / a higher precedence than
		/// + and -. For example, 1 + 2 * 3 reduces 2 * 3 into a term first.
		/// </summary>
		private const int Indterm_nval_exp = 234;
		/// <summary>
		/// Trace of "1 - 2 - 3": the left operand is nval_exp, so (1 - 2) reduces by 236 first,
		/// then "- 3" by 236 again.
		/// </summary>
		private const int Indnval_exp_PLUS_term_nval_exp = 235;
		private const int Indnval_exp_MINUS_term_nval_exp = 236;
		/// <summary>
		/// A factor_term is one num_pri with an optional sign, so "-x * 2" binds the sign to x
		/// before the multiplication.
		/// </summary>
		private const int Indfactor_term = 237;
		/// <summary>
		/// Multiplication and division (238, 239) reduce onto term_nval_exp on the left, as
		/// addition does one level up.
		/// </summary>
		private const int Indterm_ASTERISK_factor_term = 238;
		private const int Indterm_SOLIDUS_factor_term = 239;
		private const int Indnum_pri_factor = 240;
		/// <summary>
		/// A unary sign (241, 242) applies to a single num_pri, and only one sign is allowed, since
		/// num_pri cannot itself start with PLUS or MINUS.
		/// </summary>
		private const int IndPLUS_num_pri_factor = 241;
		private const int IndMINUS_num_pri_factor = 242;
		/// <summary>
		/// UINT is the only numeric literal symbol among the rules.
		/// </summary>
		private const int IndUINT_num_pri = 243;
		/// <summary>
		/// QMARK also appears in sval_exp (317) and dtval_exp (354), so a "?" matches three rules,
		/// one per expression type.
		/// </summary>
		private const int IndQMARK_num_pri = 244;
		/// <summary>
		/// A column may be written as ID (245), ID.ID (246) or ID.ID.ID (247).
		/// </summary>
		private const int IndID_num_pri = 245;
		private const int IndID_PERIOD_ID_num_pri = 246;
		private const int IndID_PERIOD_ID_PERIOD_ID_num_pri = 247;
		/// <summary>
		/// COUNT(*) is its own rule. The asterisk is allowed inside COUNT only.
		/// </summary>
		private const int IndCOUNT_LP_ASTERISK_RP_num_pri = 248;
		private const int IndAVG_LP_val_exp_RP_num_pri = 249;
		private const int IndMAX_LP_val_exp_RP_num_pri = 250;
		private const int IndMIN_LP_val_exp_RP_num_pri = 251;
		private const int IndSUM_LP_val_exp_RP_num_pri = 252;
		private const int IndCOUNT_LP_val_exp_RP_num_pri = 253;
		/// <summary>
		/// DISTINCT is allowed inside COUNT only. AVG, MAX, MIN and SUM take a plain val_exp.
		/// </summary>
		private const int IndCOUNT_LP_DISTINCT_val_exp_RP_num_pri = 254;
		/// <summary>
		/// A parenthesised subquery used as a value is classed as numeric here, whatever its column
		/// type.
		/// </summary>
		private const int IndLP_sel_sta_RP_num_pri = 255;
		/// <summary>
		/// NULLIF and ISNULL each take exactly two arguments separated by one COMMA.
		/// </summary>
		private const int IndNULLIF_LP_val_exp_COMMA_val_exp_RP_num_pri = 256;
		private const int IndISNULL_LP_val_exp_COMMA_val_exp_RP_num_pri = 257;
		/// <summary>
		/// The simple CASE compares one value against a sim_whn chain (308-311). Trace of "CASE x
		/// WHEN 1 THEN 'a' ELSE 'b' END": 309, then 260.
		/// </summary>
		private const int IndCASE_val_exp_sim_whn_END_num_pri = 258;
		/// <summary>
		/// ELSE NULL gets its own rule instead of passing NULL through val_exp.
		/// </summary>
		private const int IndCASE_val_exp_sim_whn_ELSE_NULL_END_num_pri = 259;
		private const int IndCASE_val_exp_sim_whn_ELSE_val_exp_END_num_pri = 260;
		/// <summary>
		/// The negative values lie outside the 0-based run, and no row of the num_pri group has
		/// this shape, so the sequence moves from 260 straight to 261.
		/// </summary>
		private const int IndCASE_val_exp_sim_whn_WHEN_val_exp_THEN_NULL_ELSE_NULL_END_num_pri = -1;
		private const int IndCASE_val_exp_sim_whn_WHEN_val_exp_THEN_val_exp_ELSE_val_exp_END_num_pri = -2;
		/// <summary>
		/// The searched CASE uses sc_whn (312-315), in which each WHEN holds a full search
		/// condition.
		/// </summary>
		private const int IndCASE_sc_whn_END_num_pri = 261;
		private const int IndCASE_sc_whn_ELSE_NULL_END_num_pri = 262;
		private const int IndCASE_sc_whn_ELSE_val_exp_END_num_pri = 263;
		private const int IndCASE_sc_whn_WHEN_sc_sta_THEN_NULL_ELSE_NULL_END_num_pri = -3;
		private const int IndCASE_sc_whn_WHEN_sc_sta_THEN_val_exp_ELSE_val_exp_END_num_pri = -4;
		/// <summary>
		/// A parenthesised expression reduces as num_pri and so as a numeric expression, whatever
		/// its content.
		/// </summary>
		private const int IndLP_val_exp_RP_num_pri = 264;
		/// <summary>
		/// Rules 265-277 are one-argument math functions in the form NAME(val_exp), apart from PI.
		/// </summary>
		private const int IndABS_LP_val_exp_RP_num_pri = 265;
		private const int IndCEILING_LP_val_exp_RP_num_pri = 266;
		private const int IndCOS_LP_val_exp_RP_num_pri = 267;
		private const int IndEXP_LP_val_exp_RP_num_pri = 268;
		private const int IndFLOOR_LP_val_exp_RP_num_pri = 269;
		private const int IndLOG_LP_val_exp_RP_num_pri = 270;
		/// <summary>
		/// PI takes empty parentheses, LP directly followed by RP.
		/// </summary>
		private const int IndPI_LP_RP_num_pri = 271;
		private const int IndSIGN_LP_val_exp_RP_num_pri = 272;
		private const int IndSIN_LP_val_exp_RP_num_pri = 273;
		private const int IndSQRT_LP_val_exp_RP_num_pri = 274;
		private const int IndTAN_LP_val_exp_RP_num_pri = 275;
		private const int IndLOG10_LP_val_exp_RP_num_pri = 276;
		/// <summary>
		/// ROUND has a one-argument form (277) and a two-argument form (278).
		/// </summary>
		private const int IndROUND_LP_val_exp_RP_num_pri = 277;
		private const int IndROUND_LP_val_exp_COMMA_val_exp_RP_num_pri = 278;
		/// <summary>
		/// MOD takes two arguments, and its comma location is given by the IndMOD_COMMA pair.
		/// </summary>
		private const int IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri = 279;
		private const int IndASCII_LP_val_exp_RP_num_pri = 280;
		/// <summary>
		/// ASCII and LENGTH take a string argument but yield a number, so they sit in num_pri.
		/// </summary>
		private const int IndLENGTH_LP_val_exp_RP_num_pri = 281;
		/// <summary>
		/// CONVERT's target type is a keyword symbol in the row, not a dat_typ, so each numeric
		/// target has its own rule (282-292).
		/// </summary>
		private const int IndCONVERT_LP_INT_COMMA_val_exp_RP_num_pri = 282;
		private const int IndCONVERT_LP_INTEGER_COMMA_val_exp_RP_num_pri = 283;
		private const int IndCONVERT_LP_DECIMAL_COMMA_val_exp_RP_num_pri = 284;
		/// <summary>
		/// In CONVERT a size is a val_exp, unlike the UINT in dat_typ, so DECIMAL(p) here reduces
		/// by 285.
		/// </summary>
		private const int IndCONVERT_LP_DECIMAL_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 285;
		/// <summary>
		/// DECIMAL with precision and scale inside CONVERT is the only CONVERT form with two commas
		/// before the value.
		/// </summary>
		private const int IndCONVERT_LP_DECIMAL_LP_val_exp_COMMA_val_exp_RP_COMMA_val_exp_RP_num_pri = 286;
		/// <summary>
		/// Binary and large-object targets sit in num_pri next to the numeric ones; the character
		/// targets are in sval_exp (329-340).
		/// </summary>
		private const int IndCONVERT_LP_BINARY_COMMA_val_exp_RP_num_pri = 287;
		private const int IndCONVERT_LP_BINARY_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 288;
		private const int IndCONVERT_LP_VARBINARY_COMMA_val_exp_RP_num_pri = 289;
		private const int IndCONVERT_LP_VARBINARY_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 290;
		private const int IndCONVERT_LP_BLOB_COMMA_val_exp_RP_num_pri = 291;
		private const int IndCONVERT_LP_BLOB_LP_val_exp_RP_COMMA_val_exp_RP_num_pri = 292;
		/// <summary>
		/// USER_ID comes with empty parentheses (293) and with one argument (294).
		/// </summary>
		private const int IndUSER_ID_LP_RP_num_pri = 293;
		private const int IndUSER_ID_LP_val_exp_RP_num_pri = 294;
		/// <summary>
		/// The date-part functions 295-304 return numbers, so they are in num_pri rather than
		/// dtval_exp.
		/// </summary>
		private const int IndDAYOFMONTH_LP_val_exp_RP_num_pri = 295;
		private const int IndDAYOFWEEK_LP_val_exp_RP_num_pri = 296;
		private const int IndDAYOFYEAR_LP_val_exp_RP_num_pri = 297;
		private const int IndYEAR_LP_val_exp_RP_num_pri = 298;
		private const int IndMONTH_LP_val_exp_RP_num_pri = 299;
		private const int IndWEEK_LP_val_exp_RP_num_pri = 300;
		private const int IndHOUR_LP_val_exp_RP_num_pri = 301;
		private const int IndMINUTE_LP_val_exp_RP_num_pri = 302;
		private const int IndSECOND_LP_val_exp_RP_num_pri = 303;
		private const int IndQUARTER_LP_val_exp_RP_num_pri = 304;
		/// <summary>
		/// DATEDIFF takes exactly two arguments here, and its comma uses the IndDATEDIFF pair.
		/// </summary>
		private const int IndDATEDIFF_LP_val_exp_COMMA_val_exp_RP_num_pri = 305;
		/// <summary>
		/// CHARINDEX has two- and three-argument forms, which matches its two comma rows.
		/// </summary>
		private const int IndCHARINDEX_LP_val_exp_COMMA_val_exp_RP_num_pri = 306;
		private const int IndCHARINDEX_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_num_pri = 307;
		/// <summary>
		/// The first WHEN of a simple CASE, with either a NULL result or a value result.
		/// </summary>
		private const int IndWHEN_val_exp_THEN_NULL_sim_whn = 308;
		private const int IndWHEN_val_exp_THEN_val_exp_sim_whn = 309;
		/// <summary>
		/// Each further WHEN reduces onto the existing sim_whn on the left.
		/// </summary>
		private const int Indsim_whn_WHEN_val_exp_THEN_NULL_sim_whn = 310;
		private const int Indsim_whn_WHEN_val_exp_THEN_val_exp_sim_whn = 311;
		/// <summary>
		/// In a searched CASE each WHEN holds a full condition, such as "WHEN a &gt; 1 AND b = 2
		/// THEN …".
		/// </summary>
		private const int IndWHEN_sc_sta_THEN_NULL_sc_whn = 312;
		private const int IndWHEN_sc_sta_THEN_val_exp_sc_whn = 313;
		/// <summary>
		/// The searched chain grows on the left in the same way as sim_whn.
		/// </summary>
		private const int Indsc_whn_WHEN_sc_sta_THEN_NULL_sc_whn = 314;
		private const int Indsc_whn_WHEN_sc_sta_THEN_val_exp_sc_whn = 315;
		/// <summary>
		/// A string literal reduces directly to sval_exp.
		/// </summary>
		private const int IndCONSTSTR_sval_exp = 316;
		private const int IndQMARK_sval_exp = 317;
		/// <summary>
		/// CHAR here is the function symbol. The same CHAR symbol starts data type rules 30 and 31.
		/// </summary>
		private const int IndCHAR_LP_val_exp_RP_sval_exp = 318;
		private const int IndLCASE_LP_val_exp_RP_sval_exp = 319;
		private const int IndUCASE_LP_val_exp_RP_sval_exp = 320;
		/// <summary>
		/// LEFT and RIGHT take two arguments each, and their commas are located by their own pairs.
		/// </summary>
		private const int IndLEFT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 321;
		private const int IndRIGHT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 322;
		private const int IndLTRIM_LP_val_exp_RP_sval_exp = 323;
		private const int IndRTRIM_LP_val_exp_RP_sval_exp = 324;
		/// <summary>
		/// SUBSTRING and REPLACE (327) are the three-argument string functions.
		/// </summary>
		private const int IndSUBSTRING_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_sval_exp = 325;
		/// <summary>
		/// CONCAT takes exactly two arguments, so longer concatenations use nested CONCAT or the ||
		/// form.
		/// </summary>
		private const int IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp = 326;
		private const int IndREPLACE_LP_val_exp_COMMA_val_exp_COMMA_val_exp_RP_sval_exp = 327;
		/// <summary>
		/// Concatenation with ||, built by con_op (349-350), enters string expressions through this
		/// rule.
		/// </summary>
		private const int Indcon_op_sval_exp = 328;
		/// <summary>
		/// The character CONVERT targets 329-340 follow the same bare/sized pairing as the numeric
		/// ones.
		/// </summary>
		private const int IndCONVERT_LP_CHAR_COMMA_val_exp_RP_sval_exp = 329;
		private const int IndCONVERT_LP_CHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 330;
		private const int IndCONVERT_LP_VARCHAR_COMMA_val_exp_RP_sval_exp = 331;
		private const int IndCONVERT_LP_VARCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 332;
		private const int IndCONVERT_LP_NCHAR_COMMA_val_exp_RP_sval_exp = 333;
		private const int IndCONVERT_LP_NCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 334;
		private const int IndCONVERT_LP_NVARCHAR_COMMA_val_exp_RP_sval_exp = 335;
		private const int IndCONVERT_LP_NVARCHAR_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 336;
		private const int IndCONVERT_LP_CLOB_COMMA_val_exp_RP_sval_exp = 337;
		private const int IndCONVERT_LP_CLOB_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 338;
		private const int IndCONVERT_LP_NCLOB_COMMA_val_exp_RP_sval_exp = 339;
		private const int IndCONVERT_LP_NCLOB_LP_val_exp_RP_COMMA_val_exp_RP_sval_exp = 340;
		/// <summary>
		/// USER, SESSION_USER, CURRENT_USER and SYSTEM_USER take no parentheses at all.
		/// </summary>
		private const int IndUSER_sval_exp = 341;
		private const int IndSESSION_USER_sval_exp = 342;
		private const int IndCURRENT_USER_sval_exp = 343;
		private const int IndSYSTEM_USER_sval_exp = 344;
		/// <summary>
		/// USER_NAME, by contrast, needs parentheses, empty (345) or with one argument (346).
		/// </summary>
		private const int IndUSER_NAME_LP_RP_sval_exp = 345;
		private const int IndUSER_NAME_LP_val_exp_RP_sval_exp = 346;
		/// <summary>
		/// MONTHNAME and DAYNAME return names, so they are string expressions, unlike MONTH (299).
		/// </summary>
		private const int IndMONTHNAME_LP_val_exp_RP_sval_exp = 347;
		private const int IndDAYNAME_LP_val_exp_RP_sval_exp = 348;
		/// <summary>
		/// String concatenation with || needs both operands in parentheses. Further operands are
		/// chained on the left through con_op.
		/// </summary>
		private const int IndLP_val_exp_RP_DVBAR_LP_val_exp_RP_con_op = 349;
		/// <summary>
		/// Trace of "(a) || (b) || (c)": (a) || (b) reduces by 349, then "|| (c)" extends it by
		/// 350.
		/// </summary>
		private const int Indcon_op_DVBAR_LP_val_exp_RP_con_op = 350;
		/// <summary>
		/// Date, time and datetime literals are three separate token kinds with their own rules.
		/// </summary>
		private const int IndDATESTR_dtval_exp = 351;
		private const int IndTIMESTR_dtval_exp = 352;
		private const int IndDATETIMESTR_dtval_exp = 353;
		/// <summary>
		/// This is the date/time form of QMARK. The numeric and string forms are 244 and 317.
		/// </summary>
		private const int IndQMARK_dtval_exp = 354;
		/// <summary>
		/// NOW, CURDATE and CURTIME all take empty parentheses.
		/// </summary>
		private const int IndNOW_LP_RP_dtval_exp = 355;
		private const int IndCURDATE_LP_RP_dtval_exp = 356;
		private const int IndCURTIME_LP_RP_dtval_exp = 357;
		/// <summary>
		/// DATEADD takes exactly two arguments in this grammar.
		/// </summary>
		private const int IndDATEADD_LP_val_exp_COMMA_val_exp_RP_dtval_exp = 358;
		/// <summary>
		/// This is the last numbered production, and CONVERT to DATETIME is the only CONVERT form
		/// that yields a date/time expression.
		/// </summary>
		private const int IndCONVERT_LP_DATETIME_COMMA_val_exp_RP_dtval_exp = 359;

		/// <summary>
		/// These are the right-hand sides of the start rules. Each one ends in cre_sta, so a
		/// statement must be followed by whatever cre_sta derives.
		/// </summary>
		public static string[,] Start_cre_sta_Arr = 
			{
				{"create_table","ID","LP","tab_lis","RP","cre_sta"},
				{"create_table","ID","PERIOD","ID","LP","tab_lis","RP","cre_sta"},
				{"create_view","ID","AS","sel_sta","cre_sta"},
				{"create_view","ID","LP","col_lis","RP","AS","sel_sta","cre_sta"},
				{"create_index","ID","ON","ID","LP","ind_lis","RP","cre_sta"},
				{"create_index","ID","ON","ID","PERIOD","ID","LP","ind_lis","RP","cre_sta"},
				{"create_unique_index","ID","ON","ID","LP","ind_lis","RP","cre_sta"},
				{"create_unique_index","ID","ON","ID","PERIOD","ID","LP","ind_lis","RP","cre_sta"},
			};

		/// <summary>
		/// cre_sta_Arr holds the single cre_sta rule, in which a tab_lis is followed by cre_sta.
		/// </summary>
		public static string[,] cre_sta_Arr =
			{
				{"tab_lis","cre_sta"}	
			};

		/// <summary>
		/// A symbol with a trailing "#" is always the name of its own group, and it only appears in
		/// the first position. This marks the rule as left-recursive for building lists.
		/// </summary>
		public static string[,] ind_lis_Arr =
			{
				{"ID"},
				{"ID","ASC"},
				{"ID","DESC"},
				{"ind_lis#","COMMA","ID"},
				{"ind_lis#","COMMA","ID","ASC"},
				{"ind_lis#","COMMA","ID","DESC"}
			};

		/// <summary>
		/// Rows follow rules 14-17 in order and form group 3 of Produc_Arr and Production_Arr.
		/// </summary>
		public static string[,] tab_lis_Arr =
			{
				{"col_def"},
				{"tab_cstr"},
				{"tab_lis#","COMMA","col_def"},
				{"tab_lis#","COMMA","tab_cstr"}
			};


		/// <summary>
		/// Row k corresponds to rule 18 + k; for example, row 5 ("ID dat_typ NOT NULL col_cstr") is
		/// rule 23.
		/// </summary>
		public static string[,] col_def_Arr =
			{
				{"ID","dat_typ"},
				{"ID","dat_typ","col_cstr"},
				{"ID","dat_typ","NULL"},
				{"ID","dat_typ","NULL","col_cstr"},
				{"ID","dat_typ","NOT","NULL"},
				{"ID","dat_typ","NOT","NULL","col_cstr"},
				{"ID","dat_typ","DEFAULT","def_opt"},
				{"ID","dat_typ","DEFAULT","def_opt","col_cstr"},
				{"ID","dat_typ","DEFAULT","def_opt","NULL"},
				{"ID","dat_typ","DEFAULT","def_opt","NULL","col_cstr"},
				{"ID","dat_typ","DEFAULT","def_opt","NOT","NULL"},
				{"ID","dat_typ","DEFAULT","def_opt","NOT","NULL","col_cstr"}
			};

		/// <summary>
		/// Row k corresponds to rule 30 + k. The same rows reappear as the last group of
		/// Production_Arr.
		/// </summary>
		public static string[,] dat_typ_Arr =
			{
				{"CHAR"},
				{"CHAR","LP","UINT","RP"},
				{"VARCHAR"},
				{"VARCHAR","LP","UINT","RP"},
				{"NCHAR"},
				{"NCHAR","LP","UINT","RP"},
				{"NVARCHAR"},
				{"NVARCHAR","LP","UINT","RP"},
				{"BINARY"},
				{"BINARY","LP","UINT","RP"},
				{"VARBINARY"},
				{"VARBINARY","LP","UINT","RP"},
				{"BLOB"},
				{"BLOB","LP","UINT","RP"},
				{"CLOB"},
				{"CLOB","LP","UINT","RP"},
				{"NCLOB"},
				{"NCLOB","LP","UINT","RP"},
				{"INT"},
				{"INTEGER"},
				{"DECIMAL"},
				{"DECIMAL","LP","UINT","RP"},
				{"DECIMAL","LP","UINT","COMMA","UINT","RP"},
				{"DATETIME"}
			};

		/// <summary>
		/// Rows 0-13 are single constraints (54-67). Rows 14-27 start with col_cstr# and are the
		/// chained forms (68-81).
		/// </summary>
		public static string[,] col_cstr_Arr =
			{
				{"UNIQUE"},
				{"PRIMARY","KEY"},
				{"REFERENCES","ID","LP","ID","RP"},
				{"REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
				{"FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"CHECK","LP","sc_sta","RP"},
				{"CONSTRAINT","ID","UNIQUE"},
				{"CONSTRAINT","ID","PRIMARY","KEY"},
				{"CONSTRAINT","ID","REFERENCES","ID","LP","ID","RP"},
				{"CONSTRAINT","ID","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
				{"CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"CONSTRAINT","ID","CHECK","LP","sc_sta","RP"},
				{"col_cstr#","UNIQUE"},
				{"col_cstr#","PRIMARY","KEY"},
				{"col_cstr#","REFERENCES","ID","LP","ID","RP"},
				{"col_cstr#","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"col_cstr#","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
				{"col_cstr#","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"col_cstr#","CHECK","LP","sc_sta","RP"},
				{"col_cstr#","CONSTRAINT","ID","UNIQUE"},
				{"col_cstr#","CONSTRAINT","ID","PRIMARY","KEY"},
				{"col_cstr#","CONSTRAINT","ID","REFERENCES","ID","LP","ID","RP"},
				{"col_cstr#","CONSTRAINT","ID","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"col_cstr#","CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
				{"col_cstr#","CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
				{"col_cstr#","CONSTRAINT","ID","CHECK","LP","sc_sta","RP"}
			};

		/// <summary>
		/// Two rows, matching rules 82 and 83.
		/// </summary>
		public static string[,] def_opt_Arr =
			{
				{"NULL"},
				{"val_exp"}
			};

		/// <summary>
		/// Rows follow rules 84-93. This is the last group referenced by Produc_Arr, which stops
		/// before the query groups.
		/// </summary>
		public static string[,] tab_cstr_Arr =
			{
				{"UNIQUE","LP","col_lis","RP"},
				{"PRIMARY","KEY","LP","col_lis","RP"},
				{"FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","LP","col_lis","RP"},
				{"FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","PERIOD","ID","LP","col_lis","RP"},
				{"CHECK","LP","sc_sta","RP"},
				{"CONSTRAINT","ID","UNIQUE","LP","col_lis","RP"},
				{"CONSTRAINT","ID","PRIMARY","KEY","LP","col_lis","RP"},
				{"CONSTRAINT","ID","FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","LP","col_lis","RP"},
				{"CONSTRAINT","ID","FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","PERIOD","ID","LP","col_lis","RP"},
				{"CONSTRAINT","ID","CHECK","LP","sc_sta","RP"}	
			};

		/// <summary>
		/// Produc_Arr lists the groups in the same order as the first nine entries of
		/// Production_Arr. A group's position in the array is its group index, so the two must be
		/// reordered together.
		/// </summary>
		[CLSCompliant(false)]
		public static string[][,] Produc_Arr=
			{
				Start_cre_sta_Arr,
				cre_sta_Arr,
				ind_lis_Arr,
				tab_lis_Arr,
				col_def_Arr,
				dat_typ_Arr,
				col_cstr_Arr,
				def_opt_Arr,
				tab_cstr_Arr
			};

		/// <summary>
		/// "Start"模块的压缩Production
		/// </summary>
		[CLSCompliant(false)]
		public static string[][,] Production_Arr = 
			{
				new string[,]{{"create_table","ID","LP","tab_lis","RP","cre_sta"},
								 {"create_table","ID","PERIOD","ID","LP","tab_lis","RP","cre_sta"},
								 {"create_view","ID","AS","sel_sta","cre_sta"},
								 {"create_view","ID","LP","col_lis","RP","AS","sel_sta","cre_sta"},
								 {"create_index","ID","ON","ID","LP","ind_lis","RP","cre_sta"},
								 {"create_index","ID","ON","ID","PERIOD","ID","LP","ind_lis","RP","cre_sta"},
								 {"create_unique_index","ID","ON","ID","LP","ind_lis","RP","cre_sta"},
								 {"create_unique_index","ID","ON","ID","PERIOD","ID","LP","ind_lis","RP","cre_sta"}},

				new string[,]{{"tab_lis","cre_sta"}},

				new string[,]{{"ID"},{"ID","ASC"},{"ID","DESC"},{"ind_lis#","COMMA","ID"},{"ind_lis#","COMMA","ID","ASC"},{"ind_lis#","COMMA","ID","DESC"}},

				new string[,]{{"col_def"},{"tab_cstr"},{"tab_lis#","COMMA","col_def"},{"tab_lis#","COMMA","tab_cstr"}},

				new string[,]{{"ID","dat_typ"},{"ID","dat_typ","col_cstr"},{"ID","dat_typ","NULL"},{"ID","dat_typ","NULL","col_cstr"},
								 {"ID","dat_typ","NOT","NULL"},{"ID","dat_typ","NOT","NULL","col_cstr"},{"ID","dat_typ","DEFAULT","def_opt"},{"ID","dat_typ","DEFAULT","def_opt","col_cstr"},
								 {"ID","dat_typ","DEFAULT","def_opt","NULL"},{"ID","dat_typ","DEFAULT","def_opt","NULL","col_cstr"},
								 {"ID","dat_typ","DEFAULT","def_opt","NOT","NULL"},{"ID","dat_typ","DEFAULT","def_opt","NOT","NULL","col_cstr"}},

				new string[,]{{"CHAR"},{"CHAR","LP","UINT","RP"},{"VARCHAR"},{"VARCHAR","LP","UINT","RP"},{"NCHAR"},{"NCHAR","LP","UINT","RP"},
								 {"NVARCHAR"},{"NVARCHAR","LP","UINT","RP"},{"BINARY"},{"BINARY","LP","UINT","RP"},{"VARBINARY"},{"VARBINARY","LP","UINT","RP"},
								 {"BLOB"},{"BLOB","LP","UINT","RP"},{"CLOB"},{"CLOB","LP","UINT","RP"},{"NCLOB"},{"NCLOB","LP","UINT","RP"},{"INT"},{"INTEGER"},
								 {"DECIMAL"},{"DECIMAL","LP","UINT","RP"},{"DECIMAL","LP","UINT","COMMA","UINT","RP"},{"DATETIME"}},

				new string[,]{{"UNIQUE"},{"PRIMARY","KEY"},{"REFERENCES","ID","LP","ID","RP"},{"REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},{"FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"CHECK","LP","sc_sta","RP"},{"CONSTRAINT","ID","UNIQUE"},{"CONSTRAINT","ID","PRIMARY","KEY"},{"CONSTRAINT","ID","REFERENCES","ID","LP","ID","RP"},
								 {"CONSTRAINT","ID","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},{"CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
								 {"CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},{"CONSTRAINT","ID","CHECK","LP","sc_sta","RP"},
								 {"col_cstr#","UNIQUE"},{"col_cstr#","PRIMARY","KEY"},{"col_cstr#","REFERENCES","ID","LP","ID","RP"},{"col_cstr#","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"col_cstr#","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},{"col_cstr#","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"col_cstr#","CHECK","LP","sc_sta","RP"},{"col_cstr#","CONSTRAINT","ID","UNIQUE"},{"col_cstr#","CONSTRAINT","ID","PRIMARY","KEY"},
								 {"col_cstr#","CONSTRAINT","ID","REFERENCES","ID","LP","ID","RP"},{"col_cstr#","CONSTRAINT","ID","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"col_cstr#","CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","LP","ID","RP"},
								 {"col_cstr#","CONSTRAINT","ID","FOREIGN","KEY","REFERENCES","ID","PERIOD","ID","LP","ID","RP"},
								 {"col_cstr#","CONSTRAINT","ID","CHECK","LP","sc_sta","RP"}},

				new string[,]{{"NULL"},{"val_exp"}},

				new string[,]{{"UNIQUE","LP","col_lis","RP"},{"PRIMARY","KEY","LP","col_lis","RP"},{"FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","LP","col_lis","RP"},
								 {"FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","PERIOD","ID","LP","col_lis","RP"},{"CHECK","LP","sc_sta","RP"},{"CONSTRAINT","ID","UNIQUE","LP","col_lis","RP"},
								 {"CONSTRAINT","ID","PRIMARY","KEY","LP","col_lis","RP"},{"CONSTRAINT","ID","FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","LP","col_lis","RP"},
								 {"CONSTRAINT","ID","FOREIGN","KEY","LP","col_lis","RP","REFERENCES","ID","PERIOD","ID","LP","col_lis","RP"},
								 {"CONSTRAINT","ID","CHECK","LP","sc_sta","RP"}},

				new string[,]{{"SELECT","sel_lis","tab_exp"},{"SELECT","mod_sta","sel_lis","tab_exp"},
								 {"sel_sta#","UNION","SELECT","sel_lis","tab_exp"},{"sel_sta#","UNION","SELECT","mod_sta","sel_lis","tab_exp"}},

				new string[,]{{"ASTERISK"},{"ID","PERIOD","ASTERISK"},{"ID","PERIOD","ID","PERIOD","ASTERISK"},{"val_exp"},{"val_exp","ID"},{"val_exp","AS","ID"},
								 {"sel_lis#","COMMA","ID","PERIOD","ASTERISK"},{"sel_lis#","COMMA","ID","PERIOD","ID","PERIOD","ASTERISK"},
								 {"sel_lis#","COMMA","val_exp"},{"sel_lis#","COMMA","val_exp","ID"},{"sel_lis#","COMMA","val_exp","AS","ID"}},

				new string[,]{{"ALL"},{"DISTINCT"},{"TOP","UINT"},{"TOP","UINT","PERCENT"},{"ALL","TOP","UINT"},{"ALL","TOP","UINT","PERCENT"},{"DISTINCT","TOP","UINT"},{"DISTINCT","TOP","UINT","PERCENT"},
								 {"TOP","UINT","WITH","TIES"},{"TOP","UINT","PERCENT","WITH","TIES"},{"ALL","TOP","UINT","WITH","TIES"},{"ALL","TOP","UINT","PERCENT","WITH","TIES"},
								 {"DISTINCT","TOP","UINT","WITH","TIES"},{"DISTINCT","TOP","UINT","PERCENT","WITH","TIES"}},

				new string[,]{{"FROM","tab_src"},{"FROM","tab_src","WHERE","sc_sta"},{"FROM","tab_src","WHERE","sc_sta","ORDER","BY","gb_exp"},
								 {"FROM","tab_src","WHERE","sc_sta","GROUP","BY","gb_exp"},{"FROM","tab_src","WHERE","sc_sta","GROUP","BY","gb_exp","HAVING","sc_sta"},
								 {"FROM","tab_src","WHERE","sc_sta","GROUP","BY","gb_exp","ORDER","BY","gb_exp"},{"FROM","tab_src","WHERE","sc_sta","GROUP","BY","gb_exp","HAVING","sc_sta","ORDER","BY","gb_exp"},
								 {"FROM","tab_src","GROUP","BY","gb_exp"},{"FROM","tab_src","GROUP","BY","gb_exp","HAVING","sc_sta"},
								 {"FROM","tab_src","GROUP","BY","gb_exp","ORDER","BY","gb_exp"},{"FROM","tab_src","GROUP","BY","gb_exp","HAVING","sc_sta","ORDER","BY","gb_exp"},
								 {"FROM","tab_src","ORDER","BY","gb_exp"}},

				new string[,]{{"val_exp"},{"val_exp","ASC"},{"val_exp","DESC"},{"gb_exp#","COMMA","val_exp"},{"gb_exp#","COMMA","val_exp","ASC"},{"gb_exp#","COMMA","val_exp","DESC"}},

				new string[,]{{"tab_ref"},{"tab_src#","COMMA","tab_ref"},{"jon_tab"}},

				new string[,]{{"ID"},{"ID","ID"},{"ID","AS","ID"},{"ID","PERIOD","ID"},{"ID","PERIOD","ID","ID"},{"ID","PERIOD","ID","AS","ID"},{"LP","sel_sta","RP","ID"},
								 {"LP","sel_sta","RP","ID","LP","col_lis","RP"},{"LP","sel_sta","RP","AS","ID"},{"LP","sel_sta","RP","AS","ID","LP","col_lis","RP"}},

				new string[,]{{"ID"},{"col_lis#","COMMA","ID"}},

				new string[,]{{"tab_ref","JOIN","tab_ref","ON","sc_sta"},{"tab_ref","INNER","JOIN","tab_ref","ON","sc_sta"},{"tab_ref","LEFT","JOIN","tab_ref","ON","sc_sta"},
								 {"tab_ref","LEFT","OUTER","JOIN","tab_ref","ON","sc_sta"},{"tab_ref","RIGHT","JOIN","tab_ref","ON","sc_sta"},{"tab_ref","RIGHT","OUTER","JOIN","tab_ref","ON","sc_sta"},
								 {"tab_ref","FULL","JOIN","tab_ref","ON","sc_sta"},{"tab_ref","FULL","OUTER","JOIN","tab_ref","ON","sc_sta"},{"jon_tab","JOIN","tab_ref","ON","sc_sta"},
								 {"jon_tab","INNER","JOIN","tab_ref","ON","sc_sta"},{"jon_tab","LEFT","JOIN","tab_ref","ON","sc_sta"},{"jon_tab","LEFT","OUTER","JOIN","tab_ref","ON","sc_sta"},
								 {"jon_tab","RIGHT","JOIN","tab_ref","ON","sc_sta"},{"jon_tab","RIGHT","OUTER","JOIN","tab_ref","ON","sc_sta"},{"jon_tab","FULL","JOIN","tab_ref","ON","sc_sta"},
								 {"jon_tab","FULL","OUTER","JOIN","tab_ref","ON","sc_sta"}},

				new string[,]{{"prd"},{"NOT","prd"},{"LP","sc_sta","RP"},{"NOT","LP","sc_sta","RP"},{"sc_sta","AND","prd"},{"sc_sta","AND","NOT","prd"},{"sc_sta","AND","LP","sc_sta","RP"},
								 {"sc_sta","AND","NOT","LP","sc_sta","RP"},{"sc_sta","OR","prd"},{"sc_sta","OR","NOT","prd"},{"sc_sta","OR","LP","sc_sta","RP"},
								 {"sc_sta","OR","NOT","LP","sc_sta","RP"}},

				new string[,]{{"val_exp","EQ","val_exp"},{"val_exp","LTGT","val_exp"},{"val_exp","NE","val_exp"},{"val_exp","LT","val_exp"},{"val_exp","LE","val_exp"},
								 {"val_exp","GT","val_exp"},{"val_exp","GE","val_exp"},{"val_exp","BETWEEN","val_exp","AND","val_exp"},{"val_exp","NOT","BETWEEN","val_exp","AND","val_exp"},
								 {"val_exp","IN","LP","sel_sta","RP"},{"val_exp","NOT","IN","LP","sel_sta","RP"},{"val_exp","IN","LP","in_lis","RP"},{"val_exp","NOT","IN","LP","in_lis","RP"},
								 {"val_exp","LIKE","val_exp"},{"val_exp","LIKE","val_exp","ESCAPE","val_exp"},{"val_exp","NOT","LIKE","val_exp"},{"val_exp","NOT","LIKE","val_exp","ESCAPE","val_exp"},
								 {"val_exp","IS","NULL"},{"val_exp","IS","NOT","NULL"},{"val_exp","EQ","ALL","LP","sel_sta","RP"},{"val_exp","LTGT","ALL","LP","sel_sta","RP"},
								 {"val_exp","NE","ALL","LP","sel_sta","RP"},{"val_exp","LT","ALL","LP","sel_sta","RP"},{"val_exp","LE","ALL","LP","sel_sta","RP"},{"val_exp","GT","ALL","LP","sel_sta","RP"},
								 {"val_exp","GT","EQ","ALL","LP","sel_sta","RP"},{"val_exp","EQ","SOME","LP","sel_sta","RP"},{"val_exp","LTGT","SOME","LP","sel_sta","RP"},
								 {"val_exp","NE","SOME","LP","sel_sta","RP"},{"val_exp","LT","SOME","LP","sel_sta","RP"},{"val_exp","LE","SOME","LP","sel_sta","RP"},{"val_exp","GT","SOME","LP","sel_sta","RP"},
								 {"val_exp","GE","SOME","LP","sel_sta","RP"},{"val_exp","EQ","ANY","LP","sel_sta","RP"},{"val_exp","LTGT","ANY","LP","sel_sta","RP"},
								 {"val_exp","NE","ANY","LP","sel_sta","RP"},{"val_exp","LT","ANY","LP","sel_sta","RP"},{"val_exp","LE","ANY","LP","sel_sta","RP"},{"val_exp","GT","ANY","LP","sel_sta","RP"},
								 {"val_exp","GE","ANY","LP","sel_sta","RP"},{"EXISTS","LP","sel_sta","RP"}},

				new string[,]{{"NULL"},{"DEFAULT"},{"val_exp"},{"in_lis#","COMMA","NULL"},{"in_lis#","COMMA","DEFAULT"},{"in_lis#","COMMA","val_exp"}},

				new string[,]{{"nval_exp"},{"sval_exp"},{"dtval_exp"}},

				new string[,]{{"term_nval_exp"},{"nval_exp","PLUS","term_nval_exp"},{"nval_exp","MINUS","term_nval_exp"}},

				new string[,]{{"factor_term"},{"term_nval_exp","ASTERISK","factor_term"},{"term_nval_exp","SOLIDUS","factor_term"}},

				new string[,]{{"num_pri"},{"PLUS","num_pri"},{"MINUS","num_pri"}},

				new string[,]{{"UINT"},{"QMARK"},{"ID"},{"ID","PERIOD","ID"},{"ID","PERIOD","ID","PERIOD","ID"},{"COUNT","LP","ASTERISK","RP"},{"AVG","LP","val_exp","RP"},
								 {"MAX","LP","val_exp","RP"},{"MIN","LP","val_exp","RP"},{"SUM","LP","val_exp","RP"},{"COUNT","LP","val_exp","RP"},{"COUNT","LP","DISTINCT","val_exp","RP"},
								 {"LP","sel_sta","RP"},{"NULLIF","LP","val_exp","COMMA","val_exp","RP"},{"ISNULL","LP","val_exp","COMMA","val_exp","RP"},
								 {"CASE","val_exp","sim_whn","END"},{"CASE","val_exp","sim_whn","ELSE","NULL","END"},{"CASE","val_exp","sim_whn","ELSE","val_exp","END"},
								 {"CASE","sc_whn","END"},{"CASE","sc_whn","ELSE","NULL","END"},{"CASE","sc_whn","ELSE","val_exp","END"},{"LP","val_exp","RP"},
								 {"ABS","LP","val_exp","RP"},{"CEILING","LP","val_exp","RP"},{"COS","LP","val_exp","RP"},{"EXP","LP","val_exp","RP"},{"FLOOR","LP","val_exp","RP"},
								 {"LOG","LP","val_exp","RP"},{"PI","LP","RP"},{"SIGN","LP","val_exp","RP"},{"SIN","LP","val_exp","RP"},{"SQRT","LP","val_exp","RP"},
								 {"TAN","LP","val_exp","RP"},{"LOG10","LP","val_exp","RP"},{"ROUND","LP","val_exp","RP"},{"ROUND","LP","val_exp","COMMA","val_exp","RP"},
								 {"MOD","LP","val_exp","COMMA","val_exp","RP"},{"ASCII","LP","val_exp","RP"},{"LENGTH","LP","val_exp","RP"},{"CONVERT","LP","INT","COMMA","val_exp","RP"},
								 {"CONVERT","LP","INTEGER","COMMA","val_exp","RP"},{"CONVERT","LP","DECIMAL","COMMA","val_exp","RP"},{"CONVERT","LP","DECIMAL","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","DECIMAL","LP","val_exp","COMMA","val_exp","RP","COMMA","val_exp","RP"},{"CONVERT","LP","BINARY","COMMA","val_exp","RP"},
								 {"CONVERT","LP","BINARY","LP","val_exp","RP","COMMA","val_exp","RP"},{"CONVERT","LP","VARBINARY","COMMA","val_exp","RP"},
								 {"CONVERT","LP","VARBINARY","LP","val_exp","RP","COMMA","val_exp","RP"},{"CONVERT","LP","BLOB","COMMA","val_exp","RP"},
								 {"CONVERT","LP","BLOB","LP","val_exp","RP","COMMA","val_exp","RP"},{"USER_ID","LP","RP"},{"USER_ID","LP","val_exp","RP"},{"DAYOFMONTH","LP","val_exp","RP"},
								 {"DAYOFWEEK","LP","val_exp","RP"},{"DAYOFYEAR","LP","val_exp","RP"},{"YEAR","LP","val_exp","RP"},{"MONTH","LP","val_exp","RP"},
								 {"WEEK","LP","val_exp","RP"},{"HOUR","LP","val_exp","RP"},{"MINUTE","LP","val_exp","RP"},{"SECOND","LP","val_exp","RP"},{"QUARTER","LP","val_exp","RP"},
								 {"DATEDIFF","LP","val_exp","COMMA","val_exp","RP"},{"CHARINDEX","LP","val_exp","COMMA","val_exp","RP"},{"CHARINDEX","LP","val_exp","COMMA","val_exp","COMMA","val_exp","RP"}},

				new string[,]{{"WHEN","val_exp","THEN","NULL"},{"WHEN","val_exp","THEN","val_exp"},{"sim_whn#","WHEN","val_exp","THEN","NULL"},
								 {"sim_whn#","WHEN","val_exp","THEN","val_exp"}},

				new string[,]{{"WHEN","sc_sta","THEN","NULL"},{"WHEN","sc_sta","THEN","val_exp"},{"sc_whn#","WHEN","sc_sta","THEN","NULL"},{"sc_whn#","WHEN","sc_sta","THEN","val_exp"}},

				new string[,]{{"CONSTSTR"},{"QMARK"},{"CHAR","LP","val_exp","RP"},{"LCASE","LP","val_exp","RP"},{"UCASE","LP","val_exp","RP"},
								 {"LEFT","LP","val_exp","COMMA","val_exp","RP"},{"RIGHT","LP","val_exp","COMMA","val_exp","RP"},{"LTRIM","LP","val_exp","RP"},
								 {"RTRIM","LP","val_exp","RP"},{"SUBSTRING","LP","val_exp","COMMA","val_exp","COMMA","val_exp","RP"},
								 {"CONCAT","LP","val_exp","COMMA","val_exp","RP"},{"REPLACE","LP","val_exp","COMMA","val_exp","COMMA","val_exp","RP"},{"con_op"},
								 {"CONVERT","LP","CHAR","COMMA","val_exp","RP"},{"CONVERT","LP","CHAR","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","VARCHAR","COMMA","val_exp","RP"},{"CONVERT","LP","VARCHAR","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","NCHAR","COMMA","val_exp","RP"},{"CONVERT","LP","NCHAR","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","NVARCHAR","COMMA","val_exp","RP"},{"CONVERT","LP","NVARCHAR","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","CLOB","COMMA","val_exp","RP"},{"CONVERT","LP","CLOB","LP","val_exp","RP","COMMA","val_exp","RP"},
								 {"CONVERT","LP","NCLOB","COMMA","val_exp","RP"},{"CONVERT","LP","NCLOB","LP","val_exp","RP","COMMA","val_exp","RP"},{"USER"},
								 {"SESSION_USER"},{"CURRENT_USER"},{"SYSTEM_USER"},{"USER_NAME","LP","RP"},{"USER_NAME","LP","val_exp","RP"},{"MONTHNAME","LP","val_exp","RP"},
								 {"DAYNAME","LP","val_exp","RP"}},

				new string[,]{{"LP","val_exp","RP","DVBAR","LP","val_exp","RP"},{"con_op#","DVBAR","LP","val_exp","RP"}},

				new string[,]{{"DATESTR"},{"TIMESTR"},{"DATETIMESTR"},{"QMARK"},{"NOW","LP","RP"},{"CURDATE","LP","RP"},{"CURTIME","LP","RP"},
								 {"DATEADD","LP","val_exp","COMMA","val_exp","RP"},{"CONVERT","LP","DATETIME","COMMA","val_exp","RP"}},

				new string[,]{{"CHAR"},{"CHAR","LP","UINT","RP"},{"VARCHAR"},{"VARCHAR","LP","UINT","RP"},{"NCHAR"},{"NCHAR","LP","UINT","RP"},
								 {"NVARCHAR"},{"NVARCHAR","LP","UINT","RP"},{"BINARY"},{"BINARY","LP","UINT","RP"},{"VARBINARY"},{"VARBINARY","LP","UINT","RP"},
								 {"BLOB"},{"BLOB","LP","UINT","RP"},{"CLOB"},{"CLOB","LP","UINT","RP"},{"NCLOB"},{"NCLOB","LP","UINT","RP"},{"INT"},{"INTEGER"},
								 {"DECIMAL"},{"DECIMAL","LP","UINT","RP"},{"DECIMAL","LP","UINT","COMMA","UINT","RP"},{"DATETIME"}}
			};

		/// <summary>
		/// 所有的非终结符号
		/// </summary>
		public static string[] nonTerminalSymbol_Arr;
		/// <summary>
		/// nonTerminalSymbol_Arr2 is a second nonterminal table, held separately from
		/// nonTerminalSymbol_Arr.
		/// </summary>
		public static string[] nonTerminalSymbol_Arr2;

		/// <summary>
		/// 所有的终结符号进行验证
		/// </summary>
		public static string[] TerminalSymbol_Arr;

		/// <summary>
		/// 用于语法检验的ACTION
		/// </summary>
		protected static readonly string[,] ACTION;

		/// <summary>
		/// 用于语法检验GOTO
		/// </summary>
		protected static int[,] GOTO;

		//转换后的SQL
		private string TranSqlServerSql;
		/// <summary>
		/// There is one converted text per target dialect. Each of these four fields is set
		/// independently of the others.
		/// </summary>
		private string TranOracleSql;
		/// <summary>
		/// This field is paired by name with DB2TranSql, ParseDB2Flag and ParseDB2Result. Adding a
		/// dialect means adding one field to each of these sets.
		/// </summary>
		private string TranDB2Sql;
		/// <summary>
		/// This is the Sybase output text, the last of the four per-dialect strings.
		/// </summary>
		private string TranSybaseSql;

		//转换语句时所用的堆栈
		private Stack SqlServerTranSql;
		/// <summary>
		/// Each target dialect has its own stack, so converting into one dialect does not disturb
		/// the partial output of another.
		/// </summary>
		private Stack OracleTranSql;
		/// <summary>
		/// A System.Collections.Stack holds object items, so every value popped from it needs a
		/// cast back to its real type.
		/// </summary>
		private Stack DB2TranSql;
		/// <summary>
		/// This is the Sybase stack, independent of the other three in the same way.
		/// </summary>
		private Stack SybaseTranSql;

		//数据库类型
		private string _dbType;

		/// <summary>
		/// These collections hold the terminal and nonterminal symbols as string collections,
		/// alongside the static arrays.
		/// </summary>
		protected StringCollection sTerColl;
		/// <summary>
		/// StringCollection accepts duplicates and null, so adding a symbol twice leaves two
		/// entries.
		/// </summary>
		protected StringCollection sNonTerColl;

		/// <summary>
		/// 所有的产生式
		/// </summary>
		private ArrayList Production;

		/// <summary>
		/// 要转换的SQL语句
		/// </summary>
		private string _srcSql;

		/// <summary>
		/// The tokenizer supplies the token stream that the ACTION and GOTO tables are driven by.
		/// </summary>
		private Tokenizer m_Tok;

		/// <summary>
		/// ParseFlag is the overall check result. The four dialect flags are kept separately, so
		/// one dialect can fail while another succeeds.
		/// </summary>
		protected bool ParseFlag;
		/// <summary>
		/// A bool field starts false, so each dialect counts as failed until its flag is set.
		/// </summary>
		protected bool ParseSqlServerFlag;
		protected bool ParseOracleFlag;
		protected bool ParseDB2Flag;
		/// <summary>
		/// This is the Sybase flag, the last of the four.
		/// </summary>
		protected bool ParseSybaseFlag;

		//语法检验的结果
		protected string ParseResult;
		/// <summary>
		/// There is one result text per dialect, matching the four per-dialect flags above.
		/// </summary>
		protected string ParseSqlServerResult;
		/// <summary>
		/// A string field starts as null until a result is stored, so readers must allow for null.
		/// </summary>
		protected string ParseOracleResult;
		protected string ParseDB2Result;
		/// <summary>
		/// This is the Sybase result text, matching ParseSybaseFlag.
		/// </summary>
		protected string ParseSybaseResult;

		//转换时间
		protected TimeSpan ParseDuration;
	}
}
