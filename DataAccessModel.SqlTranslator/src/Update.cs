/*
 * Translates one SQL statement into several target dialects in a single pass of a table-driven LR
 * parser. Each token read from the tokenizer is pushed onto a per-dialect token stack (SQL Server,
 * Oracle, DB2, Sybase) for every dialect whose translate flag is set. Shift steps swap single
 * function names for their dialect spelling. Reduce steps restructure runs of already-pushed
 * tokens once a whole construct has been recognised, keyed on the production number or the
 * state/nonterminal pair of the goto. When the parse accepts or fails, the Yield*Result methods
 * run and the text of the first still-enabled dialect is returned.
 */
using System;
using System.Collections;

namespace DataAccessModel.SqlTranslator
{
	/// <summary>
	/// Update translates a Sql statement into the dialects of the target databases.
	/// </summary>
	public partial class Update
	{
		/// <summary>
		/// Parse a Sql statement.
		/// </summary>
		/// <param name="sqlStr">Sql statement.</param>
		/// <param name="dbType">Target database type.</param>
		/// <returns>An converted sql statement.</returns>
		public string Parse(string sqlStr, string dbType)
		{
			// Parse reads and writes many instance members (tokenizer, dialect stacks, flags,
			// results), so the lock serialises concurrent calls on the same instance; calls on
			// separate instances are not serialised against each other.
			lock (this)
			{
            // The raw statement and requested database type are kept in members so other methods
            // of the class can reach them after this call.
            _srcSql = sqlStr;
            _dbType = dbType;

			// Resets the tokenizer to the start of the new statement; without this a second call
			// would continue from where the previous statement ended.
			m_Tok.SCOMMAND = _srcSql;
			m_Tok.SLENGTH = _srcSql.Length;
			m_Tok.IINDEX = 0;
			m_Tok.END = false;
			m_Tok.LINENO = 0;
			m_Tok.LEX = "";
			// IterCount counts loop iterations (shifts plus reductions plus the final action) and
			// is reset again just before the loop.
			IterCount = 0;

            //translate select top
            Stack oracleTopStack = new Stack();
            // Hold the row count taken out of a select-top construct (productions 30, 32, 34)
            // until the enclosing select statement is reduced, one stack per dialect so Oracle and
            // DB2 can place the count differently.
            Stack db2TopStack = new Stack();
            // Set by reductions 36–41 and 44/47/48/51–53 respectively, and only while SQL Server
            // translation is on; the accept step then rejects the statement if the first was seen
            // without the second.
            bool withTiesFound = false;
            bool loParsedSucFound = false;          
            // Once loParanFound is set by the Oracle goto on state 128, every later shifted token
            // is also copied to loParanStack, which reduction 245 replays and empties.
            Stack loParanStack = new Stack();
            bool loParanFound = false;
            // Shared with MarkJoin, MarkJoinPlus and HandlePlus through ref arguments; the
            // join-related Oracle code reads loParanWord's top entry and flushes the stacks held
            // in subParanStack.
            Stack loParanWord = new Stack();
            ArrayList subParanStack = new ArrayList();
            // The LR state stack, holding boxed ints and starting in state 0; the top entry
            // selects the ACTION row, and reductions remove one entry per right-hand-side symbol.
            ArrayList STATE = new ArrayList();
            STATE.Add(0);
			// Time spent inside the tokenizer is added to m_Ts here and on every shift, so m_Ts
			// grows across calls.
			System.DateTime t0 = System.DateTime.Now;
			m_Tok.getString();
			System.DateTime t1 = System.DateTime.Now;
			m_Ts += t1 - t0;
			// The first token is read before the loop and pushed onto each enabled dialect stack,
			// exactly as the shift branch does for every later token, so each stack ends up
			// holding every token read in order.
			string s = m_Tok.STOKEN;

            //all select expressions in SqlServer pushed in stack to handle some SqlServer only functions.
            if (TRANSQLSERVER)
                SqlServerTranSql.Push(s);
            
            if (TRANORACLE) OracleTranSql.Push(s);
            
            if (TRANDB2)
                DB2TranSql.Push(s);
            
            if (TRANSYBASE) 
                SybaseTranSql.Push(s);

            // The loop runs until an accept or an error action; each iteration performs one parser
            // action chosen from the top state and the current token's lexeme class.
            IterCount = 0;
			while (true)
			{
                IterCount ++;
				// ACTION is indexed by the current state and by the position of the lookahead's
				// LEX in the terminal collection. Entries are "Acc", null for a syntax error, "sN"
				// to shift into state N, or "rN" to reduce by production N.
				string sAction = ACTION[(int)STATE[STATE.Count - 1], sTerColl.IndexOf(m_Tok.LEX)];

				if (sAction == "Acc")
				{
                    // Accepts unless withTiesFound is set while loParsedSucFound is still false;
                    // either neither flag is set, or both are.
                    if(withTiesFound && loParsedSucFound !=false || !withTiesFound)
                    {
                        ParseFlag = true;
                        ParseResult = "Parse succeed!";
                        
                        YieldSqlServerResult();
                        YieldOracleResult();
                        YieldDB2Result();
                        break;
                    }
                    else
                    {
                        // The statement is grammatical but breaks the with-ties rule, so both the
                        // general and the SQL Server flags are cleared with the same message
                        // before the results are yielded.
                        ParseFlag = false;
                        ParseResult = Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);
                        ParseSqlServerFlag = false;
                        ParseSqlServerResult = Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);
                        
                        YieldSqlServerResult();
                        YieldOracleResult();
                        YieldDB2Result();
                        break;
                    }
				}
				else if (sAction == null)
				{
                    // A null action means the table has no move for this token; the message quotes
                    // the token text that was current when parsing stopped.
                    ParseFlag = false;
                    ParseResult = "Sorry,sysntax errors beside \"" + m_Tok.STOKEN + "\".";

                        YieldSqlServerResult();
                        YieldOracleResult();
                        YieldDB2Result();
                        
                        break;
				}
				else if (sAction.StartsWith("s"))
				{
                    if (bDebug) TestInput(STATE, m_Tok.LEX);

					// The state number follows the "s" prefix, so "s12" pushes state 12.
					int ipos = Int32.Parse(sAction.Remove(0, 1));
					STATE.Add(ipos);
					System.DateTime t3 = System.DateTime.Now;
					// The next token is read right after the shift and pushed at once, so in a
					// dialect stack the top entry is always the lookahead token, not yet part of
					// any reduced construct. That is why most reduction rewrites below first pop
					// one entry, restructure beneath it, and push it back last.
					m_Tok.getString();
					System.DateTime t4 = System.DateTime.Now;
					m_Ts += t4 - t3;
					string sl = m_Tok.STOKEN;

                    //all select expressions in SqlServer pushed in stack to handle some SqlServer only functions.
                    if (TRANSQLSERVER)
                        SqlServerTranSql.Push(sl);
                    
                    if (TRANORACLE) OracleTranSql.Push(sl);
                    
                    if (TRANDB2)
                        DB2TranSql.Push(sl);
                    
                    if (TRANSYBASE) 
                        SybaseTranSql.Push(sl);

                    // After the Oracle goto on state 128 has set loParanFound, the text of every
                    // token shifted from then on in this call is also collected here for reduction
                    // 245.
                    if (loParanFound)
                        loParanStack.Push(sl);

                    // curLex is the lexeme class of the token just read, so each case replaces
                    // that token's text, which is the current top of the SQL Server stack; for
                    // instance a token of class NOW becomes "GETDATE" and "||" becomes "+".
                    string curLex = m_Tok.LEX;
                    if (TRANSQLSERVER)
                    {
                        switch (curLex)
                        {
                            case "LCASE":
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("LOWER");
                                break;
                            }
                            case "LENGTH":
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("LEN");
                                break;
                            }
                            case "UCASE":
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("UPPER");
                                break;
                            }
                            case "||":
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("+");
                                break;
                            }
                            case "NOW":
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("GETDATE");
                                break;
                            }
                            default:
                                break;
                        }
                    }
                    // The same in-place replacement for Oracle, keyed on the lexeme class of the
                    // token just read and acting only on the top of the Oracle stack.
                    if (TRANORACLE)
                    {
                        switch (curLex)
                        {
                            case "CELLING":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("CEIL");
                                break;
                            }
                            case "LOG":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("LN");
                                break;
                            }
                            case "LCASE":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("LOWER");
                                break;
                            }
                            case "UCASE":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("UPPER");
                                break;
                            }
                            // Any token of class SUBSTRING, LEFT or RIGHT becomes SUBSTR; no
                            // argument rewriting happens here.
                            case "SUBSTRING":
                            case "LEFT":
                            case "RIGHT":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("SUBSTR");
                                break;
                            }
                            case "CEILING":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("CEIL");
                                break;
                            }
                            // The date-part names become the opening "TO_NUMBER(TO_CHAR";
                            // reductions 218–227 later add the format mask and the two closing
                            // parentheses, so DAYOFMONTH ( d ) ends as TO_NUMBER(TO_CHAR ( d
                            // ,'DD') ).
                            case "DAYOFMONTH":
                            case "DAYOFWEEK":
                            case "DAYOFYEAR":
                            case "HOUR":
                            case "MINUTE":
                            case "MONTH":
                            case "QUARTER":
                            case "SECOND":
                            case "WEEK":
                            case "YEAR":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_NUMBER(TO_CHAR");
                                break;
                            }
                            case "DAYNAME":
                            case "MONTHNAME":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_CHAR");
                                break;
                            }
                            // CASE opens a DECODE call; when productions 150–152 are reduced,
                            // WHEN, THEN and ELSE lookaheads become commas and END becomes the
                            // closing parenthesis.
                            case "CASE":
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("DECODE (");
                                break;
                            }
                            // A token of class OUTER is dropped from the Oracle stack entirely,
                            // with nothing pushed in its place.
                            case "OUTER":
                            {
                                OracleTranSql.Pop();
                                break;
                            }
                            default:
                                break;
                        }
                    }
                    // DB2 replacements, again acting only on the just-read top entry; the three
                    // switches are independent, and a lexeme matches at most one case across them.
                    if (TRANDB2)
                    {
                        string curLex1 = m_Tok.LEX;
                        switch (curLex1)
                        {
                            case "ISNULL":
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("COALESCE");
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (curLex1)
                        {
                            case "SUBSTRING":
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("SUBSTR");
                                break;
                            }
                            case "CHAR":
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("CHR");
                                break;
                            }
                            case "CHARINDEX":
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("LOCATE");
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (curLex1)
                        {
                            case "DAYOFMONTH":
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("DAY");
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        // For tokens whose TYPE is 5, leading 'n'/'N' characters are trimmed from
                        // the pushed text, so N'abc' is pushed as 'abc'.
                        if (m_Tok.TYPE == 5)
                        {
                            object obj = DB2TranSql.Pop();
                            string QuantiStr = obj.ToString();
                            DB2TranSql.Push(QuantiStr.TrimStart(new char[] { 'n', 'N' }));
                        }
                    }
				}
				else if (sAction.StartsWith("r"))
				{
                    if (bDebug) TestReduction(STATE, m_Tok.LEX);

					// The production number follows the "r" prefix; "r279" reduces by production
					// 279.
					int pop = Int32.Parse(sAction.Remove(0, 1));
                    
                    if (bDebug) OutProduction(pop);

					// One state is removed per right-hand-side symbol: with STATE = [0, 4, 9, 14]
					// and a three-symbol production, STATE becomes [0]. The goto from that exposed
					// state on the production's left-hand nonterminal is then pushed.
					int PopCnt = ((sProduc)Production[pop]).rPro.Length;
					STATE.RemoveRange(STATE.Count - PopCnt, PopCnt);
					int nState = (int)STATE[STATE.Count - 1];
					int iNT = sNonTerColl.IndexOf(((sProduc)Production[pop]).lPro);

					// nState and iNT are kept because several dialect rewrites below are keyed on
					// this exposed state and nonterminal index rather than on the production
					// number.
					STATE.Add(GOTO[nState, iNT]);

                    // Debug trace of the goto lookup, printed as GOTO[state,nonterminal]=target.
                    if (bDebug)
                    {
                        Console.Write("GOTO[");
                        Console.Write(nState);
                        Console.Write(",");
                        Console.Write(iNT);
                        Console.Write("]");
                        Console.Write("=");
                        Console.Write(GOTO[nState, iNT]);
                        Console.WriteLine();
                    }
                    //all select expressions in SqlServer pushed in stack to handle some SqlServer only functions.
                    if(TRANSQLSERVER)
                    {
                        //^
                        if ((nState == 190 && iNT == 15) || (nState == 191 && iNT == 15))
                        {
                            // At this point the top entry is the lookahead token; after these two
                            // gotos it is replaced by the "^" marker, which the DATEADD and
                            // DATEDIFF reductions search for as the boundary between their two
                            // arguments.
                            SqlServerTranSql.Pop();
                            SqlServerTranSql.Push("^");
                        }
                        //%
                        if ((nState == 160 && iNT == 15))
                        {
                            // The lookahead entry after the goto from state 160 on nonterminal 15
                            // is replaced with "%".
                            SqlServerTranSql.Pop();
                            SqlServerTranSql.Push("%");
                        }
                        //exchange position
                        if (pop == IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri)
                        {
                            // The pop and re-push leave the stack unchanged; the loop then lifts
                            // everything above the nearest "MOD" entry aside, drops that MOD
                            // entry, and restores the lifted entries in their original order.
                            object oTemp = SqlServerTranSql.Pop();
                            SqlServerTranSql.Push(oTemp);
                            Stack sCollect = new Stack();
                            while (!SqlServerTranSql.Peek().Equals("MOD"))
                                sCollect.Push(SqlServerTranSql.Pop());
                            SqlServerTranSql.Pop(); //clear the corresponding symbol
                            while (sCollect.Count > 0)
                                SqlServerTranSql.Push(sCollect.Pop());
                        }
                        if ((nState == 172 && iNT == 15))
                        {
                            // The lookahead entry after the goto from state 172 is replaced with
                            // "+"; the CONCAT reduction relies on this separator staying in place.
                            SqlServerTranSql.Pop();
                            SqlServerTranSql.Push("+");
                        }
                        //exchange position
                        if (pop == IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp)
                        {
                            // Drops the entry just beneath the lookahead, then removes the nearest
                            // "CONCAT" entry and the entry directly after it, keeping everything
                            // else in order; with "+" already in the separator position, CONCAT (
                            // a + b ) becomes a + b.
                            object oTemp = SqlServerTranSql.Pop();
                            SqlServerTranSql.Pop(); //clear the corresponding symbol
                            SqlServerTranSql.Push(oTemp);
                            Stack sCollect = new Stack();
                            while (!SqlServerTranSql.Peek().Equals("CONCAT"))
                                sCollect.Push(SqlServerTranSql.Pop());
                            SqlServerTranSql.Pop(); //clear the corresponding symbol
                            sCollect.Pop(); //clear the corresponding symbol
                            while (sCollect.Count > 0)
                                SqlServerTranSql.Push(sCollect.Pop());
                        }
                        switch (pop)
                        {
                            // CURRENT_DATE()
                            case 279:
                            {
                                // Removes the lookahead and the three entries beneath it, pushes
                                // the fixed CONVERT(... GETDATE ...) expression, then restores the
                                // lookahead. Case 280 below does the same with style 108.
                                object oTemp = SqlServerTranSql.Pop();
                                //clear the corresponding symbol
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // CURRENT_TIME()
                            case 280:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                //clear the corresponding symbol
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DAYOFMONTH
                            case 218:
                            {
                                // Lifts everything above the "DAYOFMONTH" entry aside; the topmost
                                // lifted entry is the one right after the name, and it is replaced
                                // by "DATEPART ( DAY ,". DAYOFMONTH ( d ) then becomes DATEPART (
                                // DAY , d ). The following date-part cases differ only in the name
                                // searched for and the part keyword.
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("DAYOFMONTH"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( DAY ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DAYOFYEAR
                            case 220:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("DAYOFYEAR"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( DY ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DAYOFWEEK
                            case 219:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("DAYOFWEEK"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( DW ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // HOUR
                            case 224:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("HOUR"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( HH ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // MINUTE
                            case 225:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("MINUTE"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( MI ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // QUARTER
                            case 227:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("QUARTER"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( QQ ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // SECOND
                            case 226:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("SECOND"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( SS ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // WEEK
                            case 223:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("WEEK"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATEPART ( WK ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DAYNAME
                            case 271:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("DAYNAME"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATENAME ( DW ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // MONTHNAME
                            case 270:
                            {
                                object oTemp = SqlServerTranSql.Pop();
                                Stack sCollect = new Stack();
                                while (!SqlServerTranSql.Peek().Equals("MONTHNAME"))
                                    sCollect.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop(); //clear the corresponding symbol
                                sCollect.Pop();
                                sCollect.Push("DATENAME ( MM ,");
                                while (sCollect.Count > 0) SqlServerTranSql.Push(sCollect.Pop());
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DATEADD
                            case 281:
                            {
                                // For DATEADD ( a ^ b ) with lookahead x: drops x and the entry
                                // below it, lifts b up to "^", drops "^", and lifts "( a" up to
                                // DATEADD, discarding "(". The result, with DATEADD kept, is
                                // DATEADD ( SS, b , a ) x, so the arguments swap places.
                                Stack sAddExprCollection = new Stack();
                                Stack sAddResidue = new Stack();
                                object oTemp = SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                while (!SqlServerTranSql.Peek().Equals("^"))
                                    sAddResidue.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop();
                                while (!SqlServerTranSql.Peek().Equals("DATEADD"))
                                    sAddExprCollection.Push(SqlServerTranSql.Pop());
                                sAddExprCollection.Pop();
                                SqlServerTranSql.Push("( SS,");
                                while (sAddResidue.Count > 0) SqlServerTranSql.Push(sAddResidue.Pop());
                                SqlServerTranSql.Push(",");
                                while (sAddExprCollection.Count > 0)
                                    SqlServerTranSql.Push(sAddExprCollection.Pop());
                                SqlServerTranSql.Push(")");
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            // DATEDIFF
                            case 228:
                            {
                                // Same rearrangement as DATEADD: DATEDIFF ( a ^ b ) x becomes
                                // DATEDIFF ( SS, b , a ) x.
                                Stack sExpr = new Stack();
                                Stack sBypass = new Stack();
                                object oTemp = SqlServerTranSql.Pop();
                                SqlServerTranSql.Pop();
                                while (!SqlServerTranSql.Peek().Equals("^"))
                                    sBypass.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop();
                                while (!SqlServerTranSql.Peek().Equals("DATEDIFF"))
                                    sExpr.Push(SqlServerTranSql.Pop());
                                sExpr.Pop();
                                SqlServerTranSql.Push("( SS,");
                                while (sBypass.Count > 0) SqlServerTranSql.Push(sBypass.Pop());
                                SqlServerTranSql.Push(",");
                                while (sExpr.Count > 0) SqlServerTranSql.Push(sExpr.Pop());
                                SqlServerTranSql.Push(")");
                                SqlServerTranSql.Push(oTemp);
                                break;
                            }
                            default :
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 19:
                            case 24:
                            case 68:
                            case 166:
                            {
                                // Inserts a "." entry beneath the top four entries: [w, p, q, r,
                                // s] becomes [w, ".", p, q, r, s]. Cases 66 and 67 do the same
                                // beneath two and three entries.
                                Stack periodStack = new Stack();
                                for (int k = 0; k < 4; k++)
                                    periodStack.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(".");
                                while (periodStack.Count > 0)
                                    SqlServerTranSql.Push(periodStack.Pop());
                                break;
                            }
                            case 66:
                            {
                                // Same "." insertion, beneath the top two entries.
                                Stack periodStack = new Stack();
                                for (int k = 0; k < 2; k++)
                                    periodStack.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(".");
                                while (periodStack.Count > 0)
                                    SqlServerTranSql.Push(periodStack.Pop());
                                break;
                            }
                            case 67:
                            {
                                // Same "." insertion, beneath the top three entries.
                                Stack periodStack = new Stack();
                                for (int k = 0; k < 3; k++)
                                    periodStack.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(".");
                                while (periodStack.Count > 0)
                                    SqlServerTranSql.Push(periodStack.Pop());
                                break;
                            }
                            default:
                                break;
                        }
                        switch (pop)
                        {
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                            case 41:
                                // Recorded here but checked only at accept; flags are never
                                // cleared during a call.
                                withTiesFound = true;
                                break;
                            case 44:
                            case 47:
                            case 48:
                            case 51:
                            case 52:
                            case 53:
                                // Marks that the construct required by the with-ties check was
                                // reduced.
                                loParsedSucFound = true;
                                break;
                            default:
                                break;

                        }
                        switch (pop)
                        {
                            case 1:
                            case 3:
                            {
                                // Finds the nearest "UPDATE" entry and replaces the second entry
                                // after it with "..": UPDATE a b c d becomes UPDATE a .. c d.
                                // Cases 6 and 9 do the same after the nearest "SET" and ","
                                // entries.
                                Stack TempStckUpdate = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != "UPDATE")
                                    TempStckUpdate.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(TempStckUpdate.Pop());
                                TempStckUpdate.Pop();
                                SqlServerTranSql.Push("..");
                                while (TempStckUpdate.Count > 0)
                                    SqlServerTranSql.Push(TempStckUpdate.Pop());
                                break;
                            }
                            case 6:
                            {
                                // Same ".." substitution, anchored on the nearest "SET" entry.
                                Stack TempStckSet = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != "SET")
                                    TempStckSet.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(TempStckSet.Pop());
                                TempStckSet.Pop();
                                SqlServerTranSql.Push("..");
                                while (TempStckSet.Count > 0)
                                    SqlServerTranSql.Push(TempStckSet.Pop());
                                break;
                            }
                            case 9:
                            {
                                // Same ".." substitution, anchored on the nearest "," entry from
                                // the top.
                                Stack TempStcktmp = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != ",")
                                    TempStcktmp.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Push(TempStcktmp.Pop());
                                TempStcktmp.Pop();
                                SqlServerTranSql.Push("..");
                                while (TempStcktmp.Count > 0)
                                    SqlServerTranSql.Push(TempStcktmp.Pop());
                                break;
                            }
                            default:
                            {
                                break;
                            }
                        }// end of switch

                    }//end of if(TRANSQLSERVER)
                    if(TRANORACLE)
                    {
                        // Oracle's "^" markers, placed in the lookahead position by these gotos,
                        // are what the NULLIF, ISNULL, CHARINDEX, DATEADD and DATEDIFF reductions
                        // later use to split their arguments.
                        if ((nState == 142 && iNT == 15) || (nState == 143 && iNT == 15) ||
                            (nState == 190 && iNT == 15) || (nState == 191 && iNT == 15) ||
                            (nState == 165 && iNT == 15) || (nState == IndCHARINDEX_COMMA_ROWANOTHER && iNT == 15))
                        {
                            OracleTranSql.Pop();
                            OracleTranSql.Push("^");
                        }
                        string curLex2 = m_Tok.LEX;
                        bool lbJnFound = false;
                        bool lbJnPlsFound = false;
                        // Both flags depend only on the current goto: nonterminal 9 from state
                        // JN_NSTJN_TOP selects the MarkJoin path, and nonterminal 11 selects the
                        // MarkJoinPlus path.
                        if (nState == JN_NSTJN_TOP && iNT == 9)
                            lbJnFound = true;
                        else if (nState == JN_NSTJN_TOP && iNT == 11)
                            lbJnPlsFound = true;
                        else
                        {
                            lbJnFound = false;
                            lbJnPlsFound = false;
                        }
                        // MarkJoin is called only when the lookahead is one of the join-starting
                        // words JOIN, INNER, LEFT, RIGHT or FULL.
                        if (lbJnFound && curLex2 == "JOIN") 
                            MarkJoin(ref OracleTranSql, ref loParanWord, curLex2);
                        if (lbJnFound && curLex2 == "INNER") 
                            MarkJoin(ref OracleTranSql, ref loParanWord, curLex2);
                        if (lbJnFound && curLex2 == "LEFT")
                            MarkJoin(ref OracleTranSql, ref loParanWord, curLex2);
                        if (lbJnFound && curLex2 == "RIGHT") 
                            MarkJoin(ref OracleTranSql, ref loParanWord, curLex2);
                        if (lbJnFound && curLex2 == "FULL") 
                            MarkJoin(ref OracleTranSql, ref loParanWord, curLex2);
                        // The same five lookahead words route to MarkJoinPlus, which also receives
                        // the sub-stack list that the flush below empties.
                        if(lbJnPlsFound && curLex2 == "JOIN")
                            MarkJoinPlus(ref OracleTranSql, ref loParanWord, ref subParanStack, curLex2);
                        if(lbJnPlsFound && curLex2 == "INNER")
                            MarkJoinPlus(ref OracleTranSql, ref loParanWord, ref subParanStack, curLex2);
                        if(lbJnPlsFound && curLex2 == "LEFT")
                            MarkJoinPlus(ref OracleTranSql, ref loParanWord, ref subParanStack, curLex2);
                        if(lbJnPlsFound && curLex2 == "RIGHT")
                            MarkJoinPlus(ref OracleTranSql, ref loParanWord, ref subParanStack, curLex2);
                        if(lbJnPlsFound && curLex2 == "FULL")
                            MarkJoinPlus(ref OracleTranSql, ref loParanWord, ref subParanStack, curLex2);
                        //group order os sub sql ,to handle the left and right join
                        if(lbJnPlsFound)
                        {
                            // For lookaheads that end the join section, every stack collected in
                            // subParanStack is popped into one space-separated string. That string
                            // is inserted beneath the lookahead, and the list is cleared so the
                            // next join section starts empty.
                            switch(curLex2)
                            {
                                case "GROUP":
                                case "ORDER":
                                case "UNION":
                                case ")":
                                case "#":
                                {
                                    string lsTmpStck = " ";
                                    foreach(Stack lsStckIn in subParanStack)
                                        while (lsStckIn.Count != 0)
                                            lsTmpStck += lsStckIn.Pop() + " ";
                                    object obj1 = OracleTranSql.Pop();
                                    OracleTranSql.Push(lsTmpStck);
                                    OracleTranSql.Push(obj1);
                                    subParanStack.Clear();
                                    break;
                                }
                                case "WHERE":
                                {
                                    // With a WHERE lookahead, the flushed text replaces the WHERE
                                    // entry itself and "AND" is pushed after it, so the collected
                                    // text and the statement's own condition are joined by AND.
                                    string lsTmpStck = " ";
                                    foreach(Stack lsStckIn in subParanStack)
                                        while (lsStckIn.Count != 0)
                                            lsTmpStck += lsStckIn.Pop() + " ";
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(lsTmpStck);
                                    OracleTranSql.Push("AND");
                                    subParanStack.Clear();
                                    break;
                                }
                            }
                        }
                        // A comma right after this join context stops the whole parse with an
                        // exception instead of a translated result.
                        if(lbJnPlsFound && curLex2 == ",")
                                throw Trace.error(Trace.KSQL_SERVER_NOT_SUPPORT_JOIN_CLAUSE_FOLLOWING_COMMA);
                        // Each pair of checks calls HandlePlus when a right-side construct
                        // (nonterminal 15) meets RIGHT, or a left-side one (nonterminal 13) meets
                        // LEFT, on top of loParanWord. Peek returns object, so == compares the
                        // entry by reference with RIGHT or LEFT.
                        if (nState == iLftJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iLftJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iRghtJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iRghtJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iLftOtrJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iLftOtrJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iRghtOtrJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iRghtOtrJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iNstLftJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iNstLftJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iNstRghtJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iNstRghtJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iNstLftOtrJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iNstLftOtrJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        if (nState == iNstRghtOtrJnPls && iNT == 15 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == RIGHT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);
                        if (nState == iNstRghtOtrJnPls && iNT == 13 &&
                            loParanWord.Count > 0 && loParanWord.Peek() == LEFT)
                            HandlePlus(ref OracleTranSql, ref loParanWord);

                        switch (pop)
                        {
                            // LOG10
                            case 199:
                            {
                                // Everything above "LOG10" is lifted aside, LOG10 becomes LOG, the
                                // first lifted entry (the one right after the name) is restored,
                                // and "10," is placed before the rest: LOG10 ( x ) becomes LOG (
                                // 10, x ).
                                Stack TempLog = new Stack();
                                while ( (string)OracleTranSql.Peek() != "LOG10") TempLog.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push("LOG");
                                OracleTranSql.Push(TempLog.Pop());
                                OracleTranSql.Push("10,");
                                while (TempLog.Count > 0) OracleTranSql.Push(TempLog.Pop());
                                break;
                            }
                            // PI()
                            case 194:
                            {
                                // Removes the lookahead and the three entries under it, replacing
                                // them with the literal 3.1415926 before restoring the lookahead.
                                object obj = OracleTranSql.Pop();
                                //Position1
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("3.1415926");
                                OracleTranSql.Push(obj);
                                break;
                            }
                            // NULLIF
                            case 175:
                            {
                                // For NULLIF ( a ^ b ) x: b is lifted up to "^", then a is lifted
                                // up to NULLIF into two stacks so it can be written twice, and the
                                // "(" is discarded from both. The result is DECODE ( a , b , NULL
                                // , a ) x.
                                Stack TempStckNullif = new Stack();
                                Stack TempStckNormal = new Stack();
                                Stack ArbitStck = new Stack();
                                object oTemp1 = OracleTranSql.Pop();
                                //Position1
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    ArbitStck.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while(OracleTranSql.Peek().ToString() != "NULLIF")
                                {
                                    TempStckNullif.Push(OracleTranSql.Peek());
                                    TempStckNormal.Push(OracleTranSql.Pop());
                                }
                                OracleTranSql.Pop();
                                TempStckNullif.Pop();
                                TempStckNormal.Pop();
                                OracleTranSql.Push("DECODE (");
                                while(TempStckNullif.Count > 0)
                                    OracleTranSql.Push(TempStckNullif.Pop());
                                OracleTranSql.Push(",");
                                while(ArbitStck.Count > 0)
                                    OracleTranSql.Push(ArbitStck.Pop());
                                OracleTranSql.Push(",");
                                OracleTranSql.Push("NULL");
                                OracleTranSql.Push(",");
                                while(TempStckNormal.Count > 0)
                                    OracleTranSql.Push(TempStckNormal.Pop());
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp1);
                                break;
                            }
                            // ISNULL
                            case 176:
                            {
                                // Same lifting as NULLIF but with a different order: ISNULL ( a ^
                                // b ) x becomes DECODE ( a , NULL , b , a ) x.
                                Stack TempStckIsnull = new Stack();
                                Stack TempStckNormal = new Stack();
                                Stack ArbitStck = new Stack();
                                object oTemp1 = OracleTranSql.Pop();
                                //Position1
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    ArbitStck.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (OracleTranSql.Peek().ToString() != "ISNULL")
                                {
                                    TempStckNormal.Push(OracleTranSql.Peek());
                                    TempStckIsnull.Push(OracleTranSql.Pop());
                                }
                                OracleTranSql.Pop();
                                TempStckNormal.Pop();
                                TempStckIsnull.Pop();
                                OracleTranSql.Push("DECODE (");
                                while (TempStckNormal.Count > 0)
                                    OracleTranSql.Push(TempStckNormal.Pop());
                                OracleTranSql.Push(",");
                                OracleTranSql.Push("NULL");
                                OracleTranSql.Push(",");
                                while (ArbitStck.Count > 0)
                                    OracleTranSql.Push(ArbitStck.Pop());
                                OracleTranSql.Push(",");
                                while (TempStckIsnull.Count > 0)
                                    OracleTranSql.Push(TempStckIsnull.Pop());
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp1);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        if (nState == 172 && iNT == 15)
                        {
                            // After the goto from state 172 the lookahead entry becomes "||", the
                            // separator the CONCAT reduction leaves in place.
                            OracleTranSql.Pop();
                            OracleTranSql.Push("||");
                        }
                        if (nState == 127 && iNT == 15)
                            OracleTranSql.Push("1 ,");
                        if (nState == 128 && iNT == 15)
                        {
                            // Pushes "-" above the lookahead and starts copying later shifted
                            // tokens into loParanStack.
                            OracleTranSql.Push("-");
                            loParanFound = true;
                        }
                        switch (pop)
                        {
                            // CHAR
                            case 241:
                            {
                                // Replaces the nearest "CHAR" entry with "CHR", keeping every
                                // entry above it in order.
                                Stack sTemp = new Stack();
                                while(OracleTranSql.Peek().ToString() != "CHAR")
                                    sTemp.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push("CHR");
                                while(sTemp.Count > 0)
                                    OracleTranSql.Push(sTemp.Pop());
                                break;
                            }
                            // CHARINDEX with two arguments
                            case 229:
                            {
                                // For CHARINDEX ( a ^ b ) x, the two arguments are swapped: the
                                // result is INSTR ( b , a ) x, with CHARINDEX and "(" discarded.
                                Stack ashORDER = new Stack();
                                Stack ashStr = new Stack();
                                object oTemp = OracleTranSql.Pop();
                                //Postion1
                                OracleTranSql.Pop(); 
                                while (!OracleTranSql.Peek().Equals("^"))
                                    ashStr.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (OracleTranSql.Peek().ToString() != "CHARINDEX")
                                    ashORDER.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                ashORDER.Pop();
                                OracleTranSql.Push("INSTR (");
                                while (ashStr.Count > 0)
                                    OracleTranSql.Push(ashStr.Pop());
                                OracleTranSql.Push(",");
                                while (ashORDER.Count > 0)
                                    OracleTranSql.Push(ashORDER.Pop());
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            // CHARINDEX with three arguments
                            case 230:
                            {
                                // Three-argument form: CHARINDEX ( a ^ b ^ c ) x becomes INSTR ( b
                                // , a , c ) x, splitting at each "^" from the top down.
                                Stack ashORDER = new Stack();
                                Stack ashStr = new Stack();
                                Stack ashLimit = new Stack();
                                object oTemp = OracleTranSql.Pop();
                                //Postion1
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    ashLimit.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    ashStr.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (OracleTranSql.Peek().ToString() != "CHARINDEX")
                                    ashORDER.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                ashORDER.Pop();
                                OracleTranSql.Push("INSTR (");
                                while (ashStr.Count > 0)
                                    OracleTranSql.Push(ashStr.Pop());
                                OracleTranSql.Push(",");
                                while (ashORDER.Count > 0)
                                    OracleTranSql.Push(ashORDER.Pop());
                                OracleTranSql.Push(",");
                                while (ashLimit.Count > 0)
                                    OracleTranSql.Push(ashLimit.Pop());
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            // CONCAT
                            case 249:
                            {
                                // Drops the entry just beneath the lookahead, then removes the
                                // nearest "CONCAT" and the entry right after it; with "||" in the
                                // separator position, CONCAT ( a || b ) becomes a || b.
                                object oConcat = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push(oConcat);
                                Stack concatStack = new Stack();
                                while (OracleTranSql.Peek().ToString() != "CONCAT")
                                    concatStack.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                concatStack.Pop();
                                while (concatStack.Count > 0)
                                    OracleTranSql.Push(concatStack.Pop());
                                break;
                            }
                            case 245:
                            {
                                // Replaces the top two entries with ",". It then replays every
                                // token copied since loParanFound was set, oldest first, because
                                // ToArray lists a Stack from top to bottom and the loop walks it
                                // backwards. The copy stack is emptied afterwards.
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",");
                                object[] paranWords = loParanStack.ToArray();
                                for (int idx = paranWords.Length - 1; idx >= 0; idx--)
                                    OracleTranSql.Push(paranWords[idx]);
                                loParanStack.Clear();
                                break;
                            }
                            case 265:
                            case 266:
                            case 267:
                            {
                                // The single entry beneath the lookahead becomes "USER"; case 268
                                // below replaces three entries instead of one.
                                object ___tmp = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("USER");
                                OracleTranSql.Push(___tmp);
                                break;
                            }
                            case 268:
                            {
                                object ___tmp = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("USER");
                                OracleTranSql.Push(___tmp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 274:
                            {
                                // Wraps the entry beneath the lookahead in TO_DATE with a date
                                // mask: a literal L becomes TO_DATE( L , 'YYYY-MM-DD'). Cases 275
                                // and 276 use time and timestamp masks.
                                object oTemp = OracleTranSql.Pop();
                                object oLiteral = OracleTranSql.Pop();
                                OracleTranSql.Push("TO_DATE(");
                                OracleTranSql.Push(oLiteral);
                                OracleTranSql.Push(", 'YYYY-MM-DD')");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 275:
                            {
                                object oTemp = OracleTranSql.Pop();
                                object oLiteral = OracleTranSql.Pop();
                                OracleTranSql.Push("TO_DATE(");
                                OracleTranSql.Push(oLiteral);
                                OracleTranSql.Push(", 'HH24:MI:SS')");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 276:
                            {
                                object oTemp = OracleTranSql.Pop();
                                object oLiteral = OracleTranSql.Pop();
                                OracleTranSql.Push("TO_DATE(");
                                OracleTranSql.Push(oLiteral);
                                OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 278:
                            {
                                // Removes the lookahead and three entries beneath it, putting
                                // SYSDATE in their place.
                                object obj = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("SYSDATE");
                                OracleTranSql.Push(obj);
                                break;
                            }
                            case 279:
                            {
                                // Same three-entry replacement as SYSDATE, but with a formatted
                                // TO_CHAR(SYSDATE, ...) expression; case 280 uses a time mask.
                                object oTemp = OracleTranSql.Pop();
                                //clear the corresponding symbol
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')"); 
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 280:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the corresponding symbol
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 218:
                            {
                                // Completes the shift-time rewrite: the entry beneath the
                                // lookahead is dropped and replaced by the format mask, closing
                                // both the TO_CHAR and the TO_NUMBER parentheses. Cases 219–227
                                // differ only in the mask.
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'DD')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 219:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'D')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 220:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'DDD')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 221:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'YYYY')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 222:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'MM')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 223:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'WW')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 224:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'HH24')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 225:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'MI')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 226:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'SS')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            case 270:
                            {
                                // DAYNAME and MONTHNAME were shifted as plain TO_CHAR, so only one
                                // closing parenthesis is needed: MONTHNAME ( d ) becomes TO_CHAR (
                                // d ,'MONTH').
                                object obj = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'MONTH')");
                                OracleTranSql.Push(obj);
                                break;
                            }
                            case 271:
                            {
                                object obj = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'DAY')");
                                OracleTranSql.Push(obj);
                                break;
                            }
                            case 227:
                            {
                                object oTemp = OracleTranSql.Pop();
                                //clear the pop
                                OracleTranSql.Pop();
                                OracleTranSql.Push(",'Q')");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            // DATEADD
                            case 281:
                            {
                                Stack sAddExprCollection = new Stack();
                                Stack sAddResidue = new Stack();
                                // Same argument split as SQL Server DATEADD, but DATEADD is
                                // removed and the seconds value is turned into days: DATEADD ( a ^
                                // b ) x becomes ( a + ( b ) / 60 / 60 / 24 ) x, so b = 86400 adds
                                // 1.
                                object oTemp = OracleTranSql.Pop();
                                //Position 
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    sAddResidue.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (OracleTranSql.Peek().ToString() != "DATEADD")
                                    sAddExprCollection.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                sAddExprCollection.Pop();                                
                                OracleTranSql.Push("(");
                                while (sAddExprCollection.Count > 0)
                                    OracleTranSql.Push(sAddExprCollection.Pop());
                                OracleTranSql.Push(" + ");
                                //add the leading ()
                                OracleTranSql.Push(" ( ");
                                while (sAddResidue.Count > 0)
                                    OracleTranSql.Push(sAddResidue.Pop());
                                OracleTranSql.Push(" ) ");
                                OracleTranSql.Push(" / 60 / 60 / 24");
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            // DATEDIFF
                            case 228:
                            {
                                Stack sDiffExprCollection = new Stack();
                                Stack sDiffResidue = new Stack();
                                // DATEDIFF ( a ^ b ) x becomes ( a - b ) * 60 * 60 * 24 x, so a
                                // one-day difference yields 86400.
                                object oTemp = OracleTranSql.Pop();
                                //Position 
                                OracleTranSql.Pop();
                                while (!OracleTranSql.Peek().Equals("^"))
                                    sDiffResidue.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (OracleTranSql.Peek().ToString() != "DATEDIFF")
                                    sDiffExprCollection.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                sDiffExprCollection.Pop();
                                OracleTranSql.Push("(");
                                while (sDiffExprCollection.Count > 0)
                                    OracleTranSql.Push(sDiffExprCollection.Pop());
                                OracleTranSql.Push(" - ");
                                while (sDiffResidue.Count > 0)
                                    OracleTranSql.Push(sDiffResidue.Pop());
                                OracleTranSql.Push(")");
                                OracleTranSql.Push(" * 60 * 60 * 24");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            // convertTo number case
                            case 205:
                            case 206:
                            case 207:
                            case 208:
                            case 209:
                            {
                                // Lifts everything above "CONVERT", replaces CONVERT with
                                // "TO_NUMBER(", and discards the lifted entries up to and
                                // including the first "," after CONVERT. CONVERT ( T , v ) x
                                // becomes TO_NUMBER( v ) x, and the type argument vanishes.
                                object oTemp = OracleTranSql.Pop();
                                Stack sCollection = new Stack();
                                while (OracleTranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_NUMBER(");
                                while (sCollection.Peek().ToString() != ",")
                                    sCollection.Pop();
                                sCollection.Pop();
                                while (sCollection.Count > 0)
                                    OracleTranSql.Push(sCollection.Pop());
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            // convertTo char case in(number of percision)
                            case 252:
                            case 253:
                            case 254:
                            case 255:
                            {
                                // Same skip-to-first-comma rule, producing TO_CHAR( v ).
                                object tmp = OracleTranSql.Pop();
                                Stack tmpStack = new Stack();
                                while(OracleTranSql.Peek().ToString() != "CONVERT")
                                    tmpStack.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_CHAR(");
                                while(tmpStack.Peek().ToString() != ",")
                                    tmpStack.Pop();
                                tmpStack.Pop();
                                while(tmpStack.Count > 0)
                                    OracleTranSql.Push(tmpStack.Pop());
                                OracleTranSql.Push(tmp);
                                break;
                            }
                            case 282:
                            {
                                // Drops the lookahead and the entry beneath it, removes CONVERT,
                                // and discards exactly three entries after it. The rest is wrapped
                                // as TO_DATE( v ,'YYYY-MM-DD HH24:MI:SS').
                                object oTemp = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                Stack sCollection = new Stack();                                                        
                                while(OracleTranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push("TO_DATE(");
                                sCollection.Pop();
                                sCollection.Pop();
                                sCollection.Pop();
                                while(sCollection.Count > 0)
                                    OracleTranSql.Push(sCollection.Pop());
                                OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");
                                OracleTranSql.Push(oTemp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            // For these reductions only the current lookahead matters: WHEN, THEN
                            // and ELSE lookaheads are overwritten with "," and END with ")",
                            // completing the DECODE opened when CASE was shifted.
                            case 150:
                            case 151:
                            case 152:
                            {
                                // HANDLE the THEN to ','
                                switch(curLex2)
				                {
					                case "WHEN":
					                case "THEN":
					                case "ELSE":
					                {
						                OracleTranSql.Pop();
						                OracleTranSql.Push(",");
                                        break;
					                }
                                    case "END":
                                    {
                                        OracleTranSql.Pop();
                                        OracleTranSql.Push(")");						                
                                        break;
                                    }
					                default:
					                {
						                break;
					                }
				                }// end of switch
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            // handle the colums alias
                            case 22:
                            case 27:
                            case 65:
                            case 68:
                            case 71:
                            {
                                // Removes the third entry from the top: [a, k, b, x] becomes [a,
                                // b, x].
                                object obj = OracleTranSql.Pop();
                                object objPrev = OracleTranSql.Pop();
                                OracleTranSql.Pop();
                                OracleTranSql.Push(objPrev);
                                OracleTranSql.Push(obj);
                                break;
                            }
                            case 70:
                            {
                                // Removes the nearest "AS" entry and keeps everything above it in
                                // order.
                                Stack asStack = new Stack();
                                while (OracleTranSql.Peek().ToString() != "AS")
                                    asStack.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                while (asStack.Count > 0)
                                    OracleTranSql.Push(asStack.Pop());
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 30:
                            case 32:
                            case 34:
                            {
                                // From [.., k, n, x] the entry n is saved as the row count, k is
                                // dropped, and the lookahead x is restored.
                                object obj = OracleTranSql.Pop();
                                oracleTopStack.Push(OracleTranSql.Pop());
                                OracleTranSql.Pop();
                                OracleTranSql.Push(obj);
                                break;
                            }
                            case 31:
                            case 33:
                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                            case 41:
                            {
                                // These modifiers have no Oracle form, so Oracle translation is
                                // switched off for the rest of this call. Its stack stops
                                // receiving tokens, and the final return skips Oracle.
                                ParseOracleFlag = false;
                                TRANORACLE = false;
                                ParseOracleResult = Trace.getMessage(Trace.ORACLE_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        
                        switch (pop) 
                        {
                            case IndSELECT_mod_sta_sel_lis_tab_exp_sel_sta :
                            {
                                // If a row count was saved, the statement from the nearest
                                // "SELECT" upward, lookahead included, is placed after "SELECT *
                                // FROM ( ". Then ") WHERE ROWNUM <= n" is appended and a null
                                // entry is pushed after it, so SELECT with a count of 5 is wrapped
                                // with ROWNUM <= 5.
                                if (oracleTopStack.Count > 0)
                                {
                                    object obj1 = oracleTopStack.Pop();
                                    Stack tempStack = new Stack();
                                    string top = ") WHERE ROWNUM <= " + obj1.ToString();
                                    while (OracleTranSql.Peek().ToString() != "SELECT") tempStack.Push(OracleTranSql.Pop());
                                    tempStack.Push(OracleTranSql.Pop());
                                    //add the left parenthesis
                                    OracleTranSql.Push("SELECT * FROM ( ");
                                    while (tempStack.Count > 0) OracleTranSql.Push(tempStack.Pop());

                                    //add the where rownum < num
                                    OracleTranSql.Push(top);
                                    OracleTranSql.Push((string)null);
                                }
                                break;
                            }
                        }// end of switch
                    }// end of if(TRANORACLE)
                    
                    
                    //DB2 handling.
                    if(TRANDB2)
                    {
                        // DB2 uses the same "^" argument marker as the other dialects, placed by
                        // these two gotos.
                        if ((nState == 190 && iNT == 15) || (nState == 191 && iNT == 15))
                        {
                            DB2TranSql.Pop();
                            DB2TranSql.Push("^");
                        }
                        switch (pop)
                        {
                            case 194:
                            {
                                // Same three-entry replacement of PI as for Oracle.
                                object obj = DB2TranSql.Pop();
                                //Position1
                                DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                DB2TranSql.Push("3.1415926");
                                DB2TranSql.Push(obj);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 264:
                            case 265:
                            case 266:
                            case 267:
                            {
                                // For 264–267 the single entry beneath the lookahead becomes
                                // CURRENT SQLID; for 268 three entries are replaced.
                                object ___tmp = DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                DB2TranSql.Push("CURRENT SQLID");
                                DB2TranSql.Push(___tmp);
                                break;
                            }
                            case 268:
                            {
                                object ___tmp = DB2TranSql.Pop();
                                //Position
                                DB2TranSql.Pop(); DB2TranSql.Pop(); DB2TranSql.Pop();
                                DB2TranSql.Push("CURRENT SQLID");
                                DB2TranSql.Push(___tmp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 279:
                            {
                                // Current date, time and timestamp each replace the lookahead's
                                // three predecessors with a DB2 special register.
                                object obj = DB2TranSql.Pop();
                                //Position1
                                DB2TranSql.Pop(); DB2TranSql.Pop(); DB2TranSql.Pop();
                                DB2TranSql.Push("CURRENT DATE");
                                DB2TranSql.Push(obj);
                                break;
                            }
                            case 280:
                            {
                                object oTemp = DB2TranSql.Pop();
                                DB2TranSql.Pop(); DB2TranSql.Pop(); DB2TranSql.Pop();
                                DB2TranSql.Push("CURRENT TIME");                                 
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            case 278:
                            {
                                object oTemp = DB2TranSql.Pop();
                                DB2TranSql.Pop(); DB2TranSql.Pop(); DB2TranSql.Pop();
                                DB2TranSql.Push("CURRENT TIMESTAMP");
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            // DATEADD
                            case 281:
                            {
                                Stack sAddExprCollection = new Stack();
                                Stack sAddResidue = new Stack();
                                // DATEADD ( a ^ b ) x becomes ( a + ( b ) SECOND ) x; DATEADD and
                                // "(" are discarded.
                                object oTemp = DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                while (!DB2TranSql.Peek().Equals("^"))
                                    sAddResidue.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                while (DB2TranSql.Peek().ToString() != "DATEADD")
                                    sAddExprCollection.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                sAddExprCollection.Pop();
                                DB2TranSql.Push("(");
                                while (sAddExprCollection.Count > 0)
                                    DB2TranSql.Push(sAddExprCollection.Pop());
                                DB2TranSql.Push(" + ");
                                DB2TranSql.Push(" ( ");
                                while (sAddResidue.Count > 0)
                                    DB2TranSql.Push(sAddResidue.Pop());
                                DB2TranSql.Push(" ) ");
                                DB2TranSql.Push(" SECOND");
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            // DATEDIFF
                            case 228:
                            {
                                Stack sDiffExprCollection = new Stack();
                                Stack sDiffExprCollection1 = new Stack();
                                Stack sDiffResidue = new Stack();
                                Stack sDiffResidue1 = new Stack();
                                // Each argument is lifted into two stacks because it is written
                                // twice. DATEDIFF ( a ^ b ) x becomes ( ( DAYS( a ) - DAYS( b ) )
                                // * 60 * 60 * 24 + MIDNIGHT_SECONDS( a ) - MIDNIGHT_SECONDS( b ) )
                                // x, the difference a - b in seconds.
                                object oTemp = DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                while (!DB2TranSql.Peek().Equals("^"))
                                {
                                    sDiffResidue.Push(DB2TranSql.Peek());
                                    sDiffResidue1.Push(DB2TranSql.Pop());
                                }
                                DB2TranSql.Pop();
                                while (DB2TranSql.Peek().ToString() != "DATEDIFF")
                                {
                                    sDiffExprCollection.Push(DB2TranSql.Peek());
                                    sDiffExprCollection1.Push(DB2TranSql.Pop());
                                }
                                DB2TranSql.Pop();
                                sDiffExprCollection.Pop();
                                sDiffExprCollection1.Pop();
                                DB2TranSql.Push("(");
                                DB2TranSql.Push("(");
                                DB2TranSql.Push("DAYS(");
                                while (sDiffExprCollection.Count > 0)
                                    DB2TranSql.Push(sDiffExprCollection.Pop());
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(" - ");
                                DB2TranSql.Push("DAYS(");
                                while (sDiffResidue.Count > 0)
                                    DB2TranSql.Push(sDiffResidue.Pop());
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(" * 60 * 60 * 24");
                                DB2TranSql.Push(" + ");
                                DB2TranSql.Push("MIDNIGHT_SECONDS(");
                                while (sDiffExprCollection1.Count > 0)
                                    DB2TranSql.Push(sDiffExprCollection1.Pop());
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(" - ");
                                DB2TranSql.Push("MIDNIGHT_SECONDS(");
                                while (sDiffResidue1.Count > 0)
                                    DB2TranSql.Push(sDiffResidue1.Pop());
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            // convertTo number case
                            case 205:
                            case 206:
                            {
                                // Same skip-to-first-comma rule as Oracle, but 205–206 give
                                // INTEGER( v ), 207–209 give DECIMAL( v ) and 252–255 give CHAR( v
                                // ).
                                object oTemp = DB2TranSql.Pop();
                                Stack sCollection = new Stack();
                                while (DB2TranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                DB2TranSql.Push("INTEGER(");
                                while (sCollection.Peek().ToString() != ",")
                                    sCollection.Pop();
                                sCollection.Pop();
                                while (sCollection.Count > 0)
                                    DB2TranSql.Push(sCollection.Pop());
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            case 207:
                            case 208:
                            case 209:
                            {
                                object oTemp = DB2TranSql.Pop();
                                Stack sCollection = new Stack();
                                while (DB2TranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                DB2TranSql.Push("DECIMAL(");
                                while (sCollection.Peek().ToString() != ",")
                                    sCollection.Pop();
                                sCollection.Pop();
                                while (sCollection.Count > 0)
                                    DB2TranSql.Push(sCollection.Pop());
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            // convertTo char case in(number of percision)
                            case 252:
                            case 253:
                            case 254:
                            case 255:
                            {
                                object oTemp = DB2TranSql.Pop();
                                Stack sCollection = new Stack();
                                while (DB2TranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                DB2TranSql.Push("CHAR(");
                                while (sCollection.Peek().ToString() != ",")
                                    sCollection.Pop();
                                sCollection.Pop();
                                while (sCollection.Count > 0)
                                    DB2TranSql.Push(sCollection.Pop());
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            case 282:
                            {
                                // Unlike Oracle case 282, only the entries up to and including the
                                // first comma are discarded, giving TIMESTAMP( v ) x.
                                object oTemp = DB2TranSql.Pop();
                                Stack sCollection = new Stack();
                                while (DB2TranSql.Peek().ToString() != "CONVERT")
                                    sCollection.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                DB2TranSql.Push("TIMESTAMP(");
                                while (sCollection.Peek().ToString() != ",")
                                    sCollection.Pop();
                                sCollection.Pop();
                                while (sCollection.Count > 0)
                                    DB2TranSql.Push(sCollection.Pop());
                                DB2TranSql.Push(oTemp);
                                break;
                            }
                            default:
                                break;
                        }// end of switch
                        switch (pop)
                        {
                            case 30:
                            case 32:
                            case 34:
                            {
                                // Same extraction of the row count as for Oracle, into the DB2
                                // stack.
                                object obj = DB2TranSql.Pop();
                                db2TopStack.Push(DB2TranSql.Pop());
                                DB2TranSql.Pop();
                                DB2TranSql.Push(obj);
                                break;
                            }
                            case 31:
                            case 33:
                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                            case 41:
                            {
                                // DB2 translation is switched off for the rest of this call, so
                                // its stack stops receiving tokens and the final return skips DB2.
                                ParseDB2Result = Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
                                ParseDB2Flag = false;
                                TRANDB2 = false;
                                break;
                            }
                            default:
                            {
                                break;
                            }
                            
                        }// end of switch
                        switch (pop)
                        {
                            case IndSELECT_mod_sta_sel_lis_tab_exp_sel_sta :
                            {
                                //DB2 expression
                                if (db2TopStack.Count > 0)
                                {
                                    // DB2 appends FETCH FIRST n ROWS ONLY at the top, for example
                                    // FETCH FIRST 10 ROWS ONLY, then pushes a null entry.
                                    object obj2 = db2TopStack.Pop();
                                    string fords = "FETCH FIRST " + obj2.ToString() + " ROWS ONLY";
                                    DB2TranSql.Push(fords);
                                    DB2TranSql.Push((string)null);
                                }
                                break;
                            }
                        }// end of swtich
                    }// end of if(TRANDB2)
				}
			}
			//yield SqlServer result
            if (TRANSQLSERVER)
    			return TranSqlServerSql;
			//yield Oracle result
            if(TRANORACLE)
	   		    return TranOracleSql;
            //yield DB2 result
            if(TRANDB2)
        		return TranDB2Sql;
            //yield Sybase result
            if(TRANSYBASE)
        		return TranSybaseSql;
            // The returns above run in fixed priority: SQL Server, then Oracle, then DB2, then
            // Sybase, whatever dbType was passed. This throw is reached only when every flag is
            // off, for example when Oracle was the only enabled dialect and a select modifier
            // disabled it.
            throw new Exception("Translate sql error ,sql:" + sqlStr + ",dbType:" + dbType);
			}
		}
	}
}
