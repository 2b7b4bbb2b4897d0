/*
 * Translates one SQL statement into several target dialects in a single pass of a table-driven LR
 * parser. Parse reads tokens from m_Tok, looks up the next action in ACTION, keeps parser states
 * in StackInStack and follows GOTO after each reduction. Every token read is also pushed onto the
 * token stack of each enabled target. Rewrites run on shifts, which rename the new token, and on
 * reductions, which rearrange the phrase's tokens by production number or by the goto state and
 * nonterminal. On accept or error the Yield methods run, and the text of the first still-enabled
 * target is returned.
 */
using System;
using System.Collections;


namespace DataAccessModel.SqlTranslator   {

	public partial class Select
	{

		/// <summary>
		/// Runs the whole translation for sqlStr and returns one string: the SQL Server text if
		/// that target is on, else Oracle, else DB2, else Sybase. dbType is only stored in _dbType
		/// here. A syntax error does not throw; it sets ParseFlag and ParseResult and still reaches
		/// the return. The final throw fires when no target flag is true at the end. That can also
		/// happen when an unsupported select modifier switches Oracle or DB2 off during the parse.
		/// </summary>
		public string Parse(string sqlStr, string dbType)
		{
            // The parse writes instance state (source text, token stacks, target flags and
            // results), so the lock keeps two Parse calls on the same object from interleaving
            // those writes.
            lock (this)
            {
                _dbType = dbType;
                _srcSql = sqlStr;
                InitTokenizer();

                // IterCount counts loop passes, one per shift, reduce, accept or error action, and
                // starts from zero on each call.
                IterCount = 0;
                // Holds the row-count token that Oracle reductions 17, 19 and 21 take out of the
                // Oracle output; reduction 1 pops it to build the ROWNUM wrapper.
                Stack TOP_PERCENT_WITH_TIES = new Stack();
                // DB2 counterpart of TOP_PERCENT_WITH_TIES: reductions 17, 19 and 21 store the
                // count here and reduction 1 turns it into a FETCH FIRST clause.
                Stack withties_columns = new Stack();
                // select_with_ties and matched_orderby are only set inside the SQL Server reduce
                // block, and the accept step rejects the statement when the first is true and the
                // second is still false. With SQL Server translation off both stay false, so that
                // check never fails.
                bool select_with_ties = false;
                bool matched_orderby = false;
                // While mark_englishword is true, the text of every token read on a shift is also
                // pushed here; Oracle reduction 232 replays these texts in reading order and then
                // clears both.
                Stack englishword = new Stack();
                bool mark_englishword = false;

                // Join markers for the Oracle output, filled through MarkJoin and MarkJoinPlus and
                // inspected by the HandlePlus checks after reductions.
                Stack markjoin = new Stack();
                // List of Stack objects passed by reference to MarkJoinPlus; when a GROUP, ORDER,
                // UNION, ), # or WHERE lookahead follows, every element is drained into one string
                // and the list is cleared.
                ArrayList unionres = new ArrayList();

                // The LR state stack. It starts with state 0, and its last element is always the
                // current state used to index ACTION.
                ArrayList StackInStack = new ArrayList();

                StackInStack.Add(0);
                // Only the time spent inside getString is added to m_Ts; this method never resets
                // it, so it keeps growing across calls on the same instance.
                DateTime dt3 = DateTime.Now;
                m_Tok.getString();
                DateTime dt4 = DateTime.Now;
                m_Ts += (dt4 - dt3);
                // STOKEN is the text that goes into the output stacks, while LEX is what the table
                // lookup and the keyword switches test.
                String strToken = m_Tok.STOKEN;

                // The first token is pushed before the loop so that from here on the top of each
                // enabled output stack is the current lookahead token. Every reduce rewrite below
                // depends on that, which is why most of them pop the top first and push it back
                // last.
                if (TRANSQLSERVER == true)
                    SqlServerTranSql.Push(strToken);
                if (TRANORACLE == true)
                    OracleTranSql.Push(strToken);
                if (TRANDB2 == true)
                    DB2TranSql.Push(strToken);
                if (TRANSYBASE == true)
                    SybaseTranSql.Push(strToken);

                #region Parse
                // Each pass performs one parser action; the loop ends only through the accept or
                // error branches, or when a rewrite or Trace.error throws.
                while (true)
                {
                    IterCount++;
                    // ACTION is indexed by the current state and by the position of the
                    // lookahead's LEX in sTerColl. The branches below handle Acc, null for a
                    // syntax error, s plus a state number for a shift and r plus a production
                    // number for a reduce; for example s37 shifts into state 37.
                    string action = ACTION[(int)StackInStack[StackInStack.Count - 1], sTerColl.IndexOf(m_Tok.LEX)];

                    #region Acc
                    if (action == "Acc")
                    {
                        // Equivalent to !select_with_ties || matched_orderby: a statement flagged
                        // with select_with_ties is accepted only once one of the matching ORDER BY
                        // reductions has been seen.
                        if ((select_with_ties && matched_orderby == true) || (!select_with_ties))
                        {
                            ParseFlag = true;
                            ParseResult = "Parse succeed!";
                            // The same three Yield calls run on success, on the with-ties failure
                            // and on a syntax error, so result fields are produced in every
                            // outcome that reaches them.
                            YieldSqlServerResult();
                            YieldOracleResult();
                            YieldDB2Result();
                        }
                        else
                        {
                            // The with-ties failure marks both the overall result and the SQL
                            // Server result as failed with the same message, yet still lets the
                            // Yield calls run.
                            ParseFlag = false;
                            ParseResult = Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);
                            ParseSqlServerFlag = false;
                            ParseSqlServerResult = Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);
                            YieldSqlServerResult();
                            YieldOracleResult();
                            YieldDB2Result();
                        }
                        break;
                    }
                    #endregion
                    #region Err
                    if (action == null)
                    {
                        ParseFlag = false;
                        // The message quotes the text of the current lookahead, the token for
                        // which ACTION has no entry.
                        ParseResult = "Sorry,sysntax errors near \"" + m_Tok.STOKEN + "\".";
                        YieldSqlServerResult();
                        YieldOracleResult();
                        YieldDB2Result();
                        // Leaving the loop here skips straight to the return chain, so a failed
                        // parse still returns a target's text.
                        break;
                    }
                    #endregion

                    #region Shift
                    // Shift: push the target state, read the next token, push its text onto each
                    // enabled output stack, then rename it per target by matching its LEX.
                    if (action.StartsWith("s"))
                    {
                        if (bDebug)
                            TestInput(StackInStack, m_Tok.LEX);

                        // Removes the leading s and parses the rest, so s37 pushes state 37; a
                        // non-numeric remainder makes Int32.Parse throw FormatException.
                        int inext = Int32.Parse(action.Remove(0, 1));
                        StackInStack.Add(inext);

                        // Same timed read as before the loop; the token read here becomes the
                        // lookahead for the next ACTION lookup and the new top of every output
                        // stack.
                        dt3 = DateTime.Now;
                        m_Tok.getString();
                        dt4 = DateTime.Now;
                        m_Ts += (dt4 - dt3);
                        strToken = m_Tok.STOKEN;

                        // The raw text is pushed first; the switches below may pop it and push a
                        // dialect name in its place, so a rename always replaces exactly the token
                        // just read.
                        if (TRANSQLSERVER == true)
                            SqlServerTranSql.Push(strToken);
                        if (TRANORACLE == true)
                            OracleTranSql.Push(strToken);
                        if (TRANDB2 == true)
                            DB2TranSql.Push(strToken);
                        if (TRANSYBASE == true)
                            SybaseTranSql.Push(strToken);

                        // Set by the Oracle goto from state 107 on nonterminal 12; from then on
                        // the text of each shifted-in token is recorded until reduction 232
                        // consumes it.
                        if (mark_englishword == true)
                            englishword.Push(strToken);

                        // Rewrites test the LEX of the token just read, while the value they pop
                        // and replace is that token's text.
                        string currentToken = m_Tok.LEX;

                        if (TRANSQLSERVER == true)
                        {
                            #region Keyword -> SqlServer
                            // SQL Server renames, for example a token whose LEX is NOW becomes
                            // GETDATE and || becomes +. Only the name changes; the tokens that
                            // follow are untouched by these shift rewrites.
                            switch (currentToken)
                            {
                                case "LCASE": SqlServerTranSql.Pop(); SqlServerTranSql.Push("LOWER"); break;//function
                                case "LENGTH": SqlServerTranSql.Pop(); SqlServerTranSql.Push("LEN"); break;//function
                                case "UCASE": SqlServerTranSql.Pop(); SqlServerTranSql.Push("UPPER"); break;//function
                                case "||": SqlServerTranSql.Pop(); SqlServerTranSql.Push("+"); break;//function
                                case "NOW": SqlServerTranSql.Pop(); SqlServerTranSql.Push("GETDATE"); break;//function
                            }


                            #endregion
                        }

                        // Oracle keyword renames; each case swaps the just-pushed text for the
                        // Oracle name.
                        if (TRANORACLE == true)
                        {
                            #region Keyword -> Oracle
                            switch (currentToken)
                            {
                                case "CELLING": OracleTranSql.Pop(); OracleTranSql.Push("CEIL"); break;
                                case "LOG": OracleTranSql.Pop(); OracleTranSql.Push("LN"); break;
                            }

                            #endregion
                            #region functions
                            // SUBSTRING, LEFT and RIGHT all take the single name SUBSTR at shift
                            // time, while LCASE and UCASE become LOWER and UPPER.
                            switch (currentToken)
                            {
                                case "LCASE": OracleTranSql.Pop(); OracleTranSql.Push("LOWER"); break;//function
                                case "UCASE": OracleTranSql.Pop(); OracleTranSql.Push("UPPER"); break;//function
                                case "SUBSTRING":
                                case "LEFT":
                                case "RIGHT": OracleTranSql.Pop(); OracleTranSql.Push("SUBSTR"); break;//function
                                case "CEILING": OracleTranSql.Pop(); OracleTranSql.Push("CEIL"); break;
                            }

                            // Date-part names become the opening text TO_NUMBER(TO_CHAR, which
                            // opens two calls; reductions 205 to 214 later add the format argument
                            // and the second closing parenthesis. For example DAYOFMONTH ( d )
                            // ends up as TO_NUMBER(TO_CHAR ( d ,'DD') ). DAYNAME and MONTHNAME
                            // open only TO_CHAR, which reductions 258 and 257 close with ,'DAY')
                            // and ,'MONTH').
                            switch (currentToken)
                            {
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
                                    }
                                    break;
                                case "DAYNAME":
                                case "MONTHNAME":
                                    {
                                        OracleTranSql.Pop();
                                        OracleTranSql.Push("TO_CHAR");
                                    }
                                    break;
                            }

                            switch (currentToken)
                            {
                                // CASE opens a DECODE call here; during reductions 137 to 139 the
                                // WHEN, THEN and ELSE lookaheads become commas and END becomes the
                                // closing parenthesis, so CASE x WHEN a THEN b ELSE c END turns
                                // into DECODE ( x , a , b , c ).
                                case "CASE": OracleTranSql.Pop(); OracleTranSql.Push("DECODE ("); break;
                                // OUTER is dropped from the Oracle output: its text is popped and
                                // nothing is pushed in its place.
                                case "OUTER": OracleTranSql.Pop(); break;

                            }
                            #endregion
                        }

                        if (TRANDB2 == true)
                        {
                            #region Keyword -> DB2
                            switch (currentToken)
                            {
                                // DB2 renames use the same pop-and-push pattern on the just-read
                                // token.
                                case "ISNULL": DB2TranSql.Pop(); DB2TranSql.Push("COALESCE"); break;
                            }
                            #endregion

                            #region functions
                            switch (currentToken)
                            {
                                case "SUBSTRING": DB2TranSql.Pop(); DB2TranSql.Push("SUBSTR"); break;//function
                                case "CHAR": DB2TranSql.Pop(); DB2TranSql.Push("CHR"); break;//function
                                case "CHARINDEX": DB2TranSql.Pop(); DB2TranSql.Push("LOCATE"); break;//function
                                case "DAYOFMONTH": DB2TranSql.Pop(); DB2TranSql.Push("DAY"); break;//function
                            }

                            // For tokens whose TYPE is 5 the DB2 text loses its leading n or N
                            // characters; TrimStart removes every one of them, not just the first.
                            if (m_Tok.TYPE == 5)
                            {
                                object s1 = DB2TranSql.Pop();
                                string s2 = s1.ToString();
                                DB2TranSql.Push(s2.TrimStart('n', 'N'));
                            }
                            #endregion
                        }

                        if (TRANSYBASE == true)
                        {
                            #region Keyword -> Sybase
                            #endregion
                        }
                        // The shift is complete, so the reduce branch is skipped for this action.
                        continue;
                    }
                    #endregion

                    #region Reduce
                    // itemp is reused: first the length of the production's right side, then the
                    // index of its left side in sNonTerColl.
                    int itemp, reduce;
                    // Reduce: pop one state per right-hand symbol, then push GOTO of the uncovered
                    // state on the left-hand nonterminal. The output stacks are not popped here;
                    // each target block rearranges tokens only for the productions and goto pairs
                    // it handles, with the lookahead still on top.
                    if (action.StartsWith("r"))
                    {
                        if (bDebug)
                            TestReduction(StackInStack, m_Tok.LEX);
                        reduce = Int32.Parse(action.Remove(0, 1));
                        if (bDebug)
                            OutProduction(reduce);

                        // For a right side of three symbols three states are removed; a right side
                        // of length zero removes none, and GOTO is then taken from the current
                        // state.
                        itemp = ((sProduc)Production[reduce]).rPro.Length;
                        StackInStack.RemoveRange(StackInStack.Count - itemp, itemp);
                        // i2 is the state uncovered after the pop; with itemp it identifies the
                        // goto transition that many rewrites below key on instead of the
                        // production number.
                        int i2 = (int)StackInStack[StackInStack.Count - 1];
                        itemp = sNonTerColl.IndexOf(((sProduc)Production[reduce]).lPro);
                        StackInStack.Add(GOTO[i2, itemp]);

                        if (bDebug)
                        {
                            Console.Write("GOTO[");
                            Console.Write(i2);
                            Console.Write(",");
                            Console.Write(itemp);
                            Console.Write("]");
                            Console.Write("=");
                            Console.Write(GOTO[i2, itemp]);
                            Console.WriteLine();
                        }


                        #region SqlServerTranSql
                        // SQL Server rewrites run only while that target is enabled, and the
                        // with-ties flags checked at accept are set only inside this block.
                        if (TRANSQLSERVER == true)
                        {
                            // After the first argument of certain two-argument functions is
                            // reduced (goto from state 166 or 167 on nonterminal 12), the
                            // lookahead that follows it is replaced by a ^ marker. The reductions
                            // 268 and 215 below scan down to this marker to split the two argument
                            // lists.
                            if ((i2 == 166 && itemp == 12) || (i2 == 167 && itemp == 12))
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("^");
                            }
                            // Goto from state 136 on nonterminal 12 turns the token after the
                            // first operand into %, which the MOD reduction relies on: once the
                            // MOD name is removed, the call reads ( a % b ).
                            if ((i2 == 136 && itemp == 12))
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("%");
                            }
                            //				                4 handle mod
                            if (reduce == IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri)
                            {
                                // Popping and pushing the same object leaves the stack unchanged;
                                // the loop then lifts everything above the nearest MOD, lookahead
                                // included, into templist, drops MOD and pushes the rest back in
                                // its original order.
                                object ob = SqlServerTranSql.Pop();
                                SqlServerTranSql.Push(ob);
                                Stack templist = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != "MOD")
                                    templist.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop();
                                while (templist.Count > 0)
                                    SqlServerTranSql.Push(templist.Pop());
                            }
                            // Goto from state 148 on nonterminal 12 turns the token after the
                            // first CONCAT argument into +, so that once the CONCAT name is
                            // removed the call reads ( a + b ).
                            if ((i2 == 148 && itemp == 12))
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("+");
                            }
                            if (reduce == IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp)
                            {//				6 handle concat

                                // Same removal pattern as MOD: everything above the nearest CONCAT
                                // is lifted off, CONCAT is dropped and the tokens go back in their
                                // original order.
                                object ob = SqlServerTranSql.Pop();
                                SqlServerTranSql.Push(ob);
                                Stack templist2 = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != "CONCAT")
                                    templist2.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop();
                                while (templist2.Count > 0)
                                    SqlServerTranSql.Push(templist2.Pop());
                            }

                            #region date
                            switch (reduce)
                            {

                                // Reductions 266 and 267 drop the three tokens under the lookahead
                                // and put a CONVERT of GETDATE with style 110 or 108 in their
                                // place, keeping the lookahead on top.
                                case 266:
                                    {
                                        object obsval = SqlServerTranSql.Pop();
                                        SqlServerTranSql.Pop();//rp   
                                        SqlServerTranSql.Pop();//exp
                                        SqlServerTranSql.Pop();//lp
                                        SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");
                                        SqlServerTranSql.Push(obsval);


                                        break;
                                    }
                                case 267:
                                    {
                                        object obtime = SqlServerTranSql.Pop();
                                        SqlServerTranSql.Pop();//rp   
                                        SqlServerTranSql.Pop();//exp
                                        SqlServerTranSql.Pop();//lp
                                        SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");
                                        SqlServerTranSql.Push(obtime);
                                        break;
                                    }

                                // Date-part rewrite, traced for DAYOFMONTH ( d ) followed by
                                // lookahead L: L is held in obj, the tokens ( d ) move to st with
                                // ( on top, DAYOFMONTH is dropped, ( is swapped for DATEPART ( DAY
                                // , and all is pushed back, giving DATEPART ( DAY , d ) L. The
                                // cases below repeat this with DY, DW, HH, MI, QQ, SS and WK, and
                                // 258 and 257 use DATENAME with DW and MM.
                                case 205:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "DAYOFMONTH")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( DAY ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 207:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "DAYOFYEAR")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( DY ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 206:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "DAYOFWEEK")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( DW ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 211:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "HOUR")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( HH ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 212:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "MINUTE")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( MI ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 214:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "QUARTER")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( QQ ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 213:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "SECOND")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( SS ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 210:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "WEEK")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATEPART ( WK ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 258:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "DAYNAME")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATENAME ( DW ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }

                                case 257:
                                    {
                                        object obj = SqlServerTranSql.Pop();
                                        Stack st = new Stack();
                                        while (SqlServerTranSql.Peek().ToString() != "MONTHNAME")
                                            st.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        st.Pop();
                                        st.Push("DATENAME ( MM ,");
                                        while (st.Count > 0)
                                            SqlServerTranSql.Push(st.Pop());
                                        SqlServerTranSql.Push(obj);
                                        break;
                                    }




                                // Rewrites DATEADD ( a ^ b ) L, where ^ is the marker from the 166
                                // or 167 goto: L is held, the ) under it is dropped, b goes to
                                // stmp2 and a with its ( to stmp. The DATEADD text itself stays on
                                // the stack, so the result is DATEADD ( SS, b , a ) L, with the
                                // arguments swapped and SS first.
                                case 268:
                                    {
                                        Stack stmp = new Stack();
                                        Stack stmp2 = new Stack();
                                        object dightString = SqlServerTranSql.Pop();
                                        SqlServerTranSql.Pop();
                                        while (SqlServerTranSql.Peek().ToString() != "^")
                                            stmp2.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();

                                        while (SqlServerTranSql.Peek().ToString() != "DATEADD")
                                            stmp.Push(SqlServerTranSql.Pop());
                                        stmp.Pop();
                                        SqlServerTranSql.Push("( SS,");
                                        while (stmp2.Count > 0)
                                            SqlServerTranSql.Push(stmp2.Pop());
                                        SqlServerTranSql.Push(",");
                                        while (stmp.Count > 0)
                                            SqlServerTranSql.Push(stmp.Pop());
                                        SqlServerTranSql.Push(")");
                                        SqlServerTranSql.Push(dightString);
                                        break;
                                    }

                                // DATEDIFF gets the same treatment, so DATEDIFF ( a ^ b ) L
                                // becomes DATEDIFF ( SS, b , a ) L; the DATEDIFF text is likewise
                                // left in place.
                                case 215:
                                    {
                                        Stack stmp = new Stack();
                                        Stack stmp2 = new Stack();
                                        object dightString = SqlServerTranSql.Pop();
                                        SqlServerTranSql.Pop();
                                        while (SqlServerTranSql.Peek().ToString() != "^")
                                            stmp2.Push(SqlServerTranSql.Pop());
                                        SqlServerTranSql.Pop();
                                        while (SqlServerTranSql.Peek().ToString() != "DATEDIFF")
                                            stmp.Push(SqlServerTranSql.Pop());
                                        stmp.Pop();
                                        SqlServerTranSql.Push("( SS,");
                                        while (stmp2.Count > 0)
                                            SqlServerTranSql.Push(stmp2.Pop());
                                        SqlServerTranSql.Push(",");
                                        while (stmp.Count > 0)
                                            SqlServerTranSql.Push(stmp.Pop());
                                        SqlServerTranSql.Push(")");
                                        SqlServerTranSql.Push(dightString);
                                        break;

                                    }

                                default: break;
                            }
                            #endregion


                            // These reductions insert a . beneath the top tokens, counting the
                            // lookahead: four for 6, 11, 55 and 153, two for 53 and three for 54.
                            // For 53, x y L becomes x . y L; for 54, x y z L becomes x . y z L.
                            switch (reduce)
                            { 
                                case 6:
                                case 11:
                                case 55:
                                case 153:
                                    Stack s1 = new Stack();
                                    for (int i1 = 0; i1 < 4; i1++)
                                    {
                                        s1.Push(SqlServerTranSql.Pop());
                                    }
                                    SqlServerTranSql.Push(".");
                                    while (s1.Count > 0)
                                    {
                                        SqlServerTranSql.Push(s1.Pop());
                                    }
                                    break;

                                case 53:
                                    Stack s2 = new Stack();
                                    for (int i1 = 0; i1 < 2; i1++)
                                    {
                                        s2.Push(SqlServerTranSql.Pop());
                                    }
                                    SqlServerTranSql.Push(".");
                                    while (s2.Count > 0)
                                    {
                                        SqlServerTranSql.Push(s2.Pop());
                                    }
                                    break;

                                case 54:
                                    Stack s3 = new Stack();
                                    for (int i1 = 0; i1 < 3; i1++)
                                    {
                                        s3.Push(SqlServerTranSql.Pop());
                                    }
                                    SqlServerTranSql.Push(".");
                                    while (s3.Count > 0)
                                    {
                                        SqlServerTranSql.Push(s3.Pop());
                                    }
                                    break;
                                default:
                                    break;
                            }

                            switch (reduce)
                            {
                                // Reductions 23 to 28 set select_with_ties and 31, 34, 35, 38, 39
                                // and 40 set matched_orderby; the accept step compares the two.
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                    select_with_ties = true;
                                    break;
                                case 31:
                                case 34:
                                case 35:
                                case 38:
                                case 39:
                                case 40:
                                    matched_orderby = true;
                                    break;
                                default:
                                    break;
                            }


                        }
                        #endregion


                        #region OracleTranSql
                        // Oracle rewrites run only while TRANORACLE is true. A reduction in this
                        // block can set it to false, which skips every later Oracle step in this
                        // and later passes and takes Oracle out of the final return choice.
                        if (TRANORACLE == true)
                        {
                            // Six goto transitions on nonterminal 12 place the ^ marker in the
                            // Oracle output; the NULLIF, ISNULL, CHARINDEX, DATEADD and DATEDIFF
                            // rewrites below split their argument lists at it.
                            if ((i2 == 118 && itemp == 12) ||//7~9
                                    (i2 == 119 && itemp == 12) ||
                                (i2 == 166 && itemp == 12) ||
                                (i2 == 167 && itemp == 12) ||
                                (i2 == 141 && itemp == 12) ||
                                (i2 == 162 && itemp == 12)
                                    )
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("^");
                            }


                            #region mark joins
                            // During a reduce m_Tok still holds the lookahead, so currentToken is
                            // the LEX of the token after the reduced phrase, not of a token inside
                            // it.
                            string currentToken = m_Tok.LEX;
                            bool jJ = false;
                            bool jJP = false;

                            // jJ is set for the goto from state 90 on nonterminal 6 and jJP for
                            // the goto from 90 on nonterminal 8; any other transition clears both,
                            // so the join handling below applies only right after those two gotos.
                            if (i2 == 90 && itemp == 6) jJ = true;
                            else if (i2 == 90 && itemp == 8) jJP = true;
                            else { jJ = false; jJP = false; }

                            // At most one of these five calls runs, since currentToken has a
                            // single value; MarkJoin gets the Oracle stack and markjoin by
                            // reference together with the join keyword.
                            if ((jJ == true) && (currentToken == "JOIN")) MarkJoin(ref OracleTranSql, ref markjoin, currentToken);
                            if ((jJ == true) && (currentToken == "INNER")) MarkJoin(ref OracleTranSql, ref markjoin, currentToken);
                            if ((jJ == true) && (currentToken == "LEFT")) MarkJoin(ref OracleTranSql, ref markjoin, currentToken);
                            if ((jJ == true) && (currentToken == "RIGHT")) MarkJoin(ref OracleTranSql, ref markjoin, currentToken);
                            if ((jJ == true) && (currentToken == "FULL")) MarkJoin(ref OracleTranSql, ref markjoin, currentToken);

                            // The same five keywords after the nonterminal-8 goto go to
                            // MarkJoinPlus, which also gets unionres.
                            if ((jJP == true) && (currentToken == "JOIN")) MarkJoinPlus(ref OracleTranSql, ref markjoin, ref unionres, currentToken);
                            if ((jJP == true) && (currentToken == "INNER")) MarkJoinPlus(ref OracleTranSql, ref markjoin, ref unionres, currentToken);
                            if ((jJP == true) && (currentToken == "LEFT")) MarkJoinPlus(ref OracleTranSql, ref markjoin, ref unionres, currentToken);
                            if ((jJP == true) && (currentToken == "RIGHT")) MarkJoinPlus(ref OracleTranSql, ref markjoin, ref unionres, currentToken);
                            if ((jJP == true) && (currentToken == "FULL")) MarkJoinPlus(ref OracleTranSql, ref markjoin, ref unionres, currentToken);

                            // After the nonterminal-8 goto, a lookahead that ends the join section
                            // flushes unionres into the output.
                            if ((jJP == true))
                                switch (currentToken)
                                {
                                    case "GROUP":
                                    case "ORDER":
                                    case "UNION":
                                    case ")":
                                    case "#":
                                        {
                                            string strand = " ";
                                            // Each Stack in the list is emptied top first and its
                                            // texts are joined with single spaces after a leading
                                            // space; an element that is not a Stack makes the
                                            // foreach cast throw.
                                            foreach (Stack s in unionres)
                                                while (s.Count != 0)
                                                    strand = strand + s.Pop() + " ";

                                            // The joined text goes under the lookahead, so for
                                            // GROUP, ORDER, UNION, ) and # the lookahead keeps its
                                            // place on top.
                                            object o1 = OracleTranSql.Pop();
                                            OracleTranSql.Push(strand);
                                            OracleTranSql.Push(o1);
                                            unionres.Clear();
                                        }
                                        break;
                                    case "WHERE":
                                        {
                                            string strand = " ";
                                            foreach (Stack s in unionres)
                                                while (s.Count != 0)
                                                    strand = strand + s.Pop() + " ";
                                            // For WHERE the lookahead text is popped and replaced
                                            // by the joined text followed by AND, so the
                                            // conditions read after it follow that AND.
                                            OracleTranSql.Pop();
                                            OracleTranSql.Push(strand);
                                            OracleTranSql.Push("AND");
                                            unionres.Clear();
                                        }
                                        break;

                                }

                            // A comma right after the nonterminal-8 goto aborts the whole Parse
                            // call through Trace.error, and no Yield method runs.
                            if (jJP == true && currentToken == ",") throw Trace.error(Trace.KSQL_SERVER_NOT_SUPPORT_JOIN_CLAUSE_FOLLOWING_COMMA);
                            #endregion

                            #region External Join Plus -> Oracle
                            // Each join state is checked twice: a goto on nonterminal 12 calls
                            // HandlePlus when markjoin's top is RIGHT, and a goto on nonterminal
                            // 10 does so when it is LEFT. The Count test keeps Peek from throwing
                            // on an empty stack. Because Peek returns object, == compares
                            // references, so the marker must be the very RIGHT or LEFT object.
                            if (i2 == iLftJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iLftJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iRghtJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iRghtJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iLftOtrJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iLftOtrJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iRghtOtrJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iRghtOtrJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            // The nested join states follow the same RIGHT with 12 and LEFT with
                            // 10 rule as the four states above.
                            if (i2 == iNstLftJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstLftJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstRghtJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstRghtJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstLftOtrJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstLftOtrJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstRghtOtrJnPls && itemp == 12)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == RIGHT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            if (i2 == iNstRghtOtrJnPls && itemp == 10)
                            {
                                if (markjoin.Count > 0)
                                    if (markjoin.Peek() == LEFT)
                                        HandlePlus(ref OracleTranSql, ref markjoin);
                            }
                            #endregion


                            #region func
                            switch (reduce)
                            {
                                // Reduction 186, traced with LOG10 ( x ) L on the stack: the loop
                                // lifts ( x ) L into st with ( on top, LOG10 is dropped, and
                                // pushing LOG, that (, the text 10, and the rest gives LOG ( 10, x
                                // ) L. Here the lookahead travels with st instead of being held
                                // apart.
                                case 186:
                                    {
                                        Stack st = new Stack();
                                        // Searches for the LOG10 name in the output. If that
                                        // text is absent, Peek throws when the stack runs empty.
                                        while (OracleTranSql.Peek().ToString() != "LOG10")
                                            st.Push(OracleTranSql.Pop());
                                        OracleTranSql.Pop();

                                        OracleTranSql.Push("LOG");
                                        OracleTranSql.Push(st.Pop());
                                        OracleTranSql.Push("10,");
                                        while (st.Count > 0)
                                            OracleTranSql.Push(st.Pop());
                                        break;
                                    }

                                // The three tokens under the lookahead are replaced by the literal
                                // 3.1415926, and the lookahead is pushed back on top.
                                case IndPI_LP_RP_num_pri:
                                    object oj2 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("3.1415926");
                                    OracleTranSql.Push(oj2);
                                    break;
                                // NULLIF ( a ^ b ) L becomes DECODE ( a , b , NULL , a ) L: L is
                                // held, the ) is dropped, b goes to nstk3, and a with its ( goes
                                // to both nstk1 and nstk2. Two copies are needed because a stack
                                // is emptied when pushed back and a appears twice in the result.
                                case 162:
                                    Stack nstk1 = new Stack();
                                    Stack nstk2 = new Stack();
                                    Stack nstk3 = new Stack();
                                    object obobj = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        nstk3.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "NULLIF")
                                    {
                                        nstk1.Push(OracleTranSql.Peek());
                                        nstk2.Push(OracleTranSql.Pop());
                                    }
                                    OracleTranSql.Pop();
                                    nstk1.Pop();
                                    nstk2.Pop();
                                    OracleTranSql.Push("DECODE (");
                                    while (nstk1.Count > 0)
                                        OracleTranSql.Push(nstk1.Pop());
                                    OracleTranSql.Push(",");
                                    while (nstk3.Count > 0)
                                        OracleTranSql.Push(nstk3.Pop());
                                    OracleTranSql.Push(",");
                                    OracleTranSql.Push("NULL");
                                    OracleTranSql.Push(",");
                                    while (nstk2.Count > 0)
                                        OracleTranSql.Push(nstk2.Pop());
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(obobj);
                                    break;
                                // ISNULL ( a ^ b ) L becomes DECODE ( a , NULL , b , a ) L by the
                                // same steps, with NULL and b in the opposite order.
                                case 163:
                                    Stack istk1 = new Stack();
                                    Stack istk2 = new Stack();
                                    Stack istk3 = new Stack();
                                    object osval = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        istk3.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "ISNULL")
                                    {
                                        istk1.Push(OracleTranSql.Peek());
                                        istk2.Push(OracleTranSql.Pop());
                                    }
                                    OracleTranSql.Pop();
                                    istk1.Pop();
                                    istk2.Pop();
                                    OracleTranSql.Push("DECODE (");
                                    while (istk1.Count > 0)
                                        OracleTranSql.Push(istk1.Pop());
                                    OracleTranSql.Push(",");
                                    OracleTranSql.Push("NULL");
                                    OracleTranSql.Push(",");
                                    while (istk3.Count > 0)
                                        OracleTranSql.Push(istk3.Pop());
                                    OracleTranSql.Push(",");
                                    while (istk2.Count > 0)
                                        OracleTranSql.Push(istk2.Pop());
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(osval);
                                    break;

                                default: break;
                            }

                            // Oracle uses || where the SQL Server block uses +, so after reduction
                            // 236 removes the CONCAT name the call reads ( a || b ).
                            if (i2 == 148 && itemp == 12)//+
                            {
                                OracleTranSql.Pop();
                                OracleTranSql.Push("||");
                            }

                            // This pushes 1 , above the lookahead instead of replacing it, so the
                            // lookahead ends up second from the top.
                            if (i2 == 106 && itemp == 12)
                                OracleTranSql.Push("1 ,");

                            // Pushes - above the lookahead and turns on recording of following
                            // token texts into englishword for reduction 232.
                            if (i2 == 107 && itemp == 12)
                            {
                                OracleTranSql.Push("-");
                                mark_englishword = true;
                            }
                            #endregion

                            #region strings
                            switch (reduce)
                            {


                                // CHAR becomes CHR: everything above the nearest CHAR, lookahead
                                // included, is lifted, CHAR is dropped, CHR is pushed and the rest
                                // goes back in order.
                                case IndCHAR_LP_val_exp_RP_sval_exp:
                                    Stack chstk = new Stack();
                                    while (OracleTranSql.Peek().ToString() != "CHAR")
                                        chstk.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();

                                    OracleTranSql.Push("CHR");
                                    while (chstk.Count > 0)
                                        OracleTranSql.Push(chstk.Pop());

                                    break;
                                // CHARINDEX ( a ^ b ) L becomes INSTR ( b , a ) L: the ) is
                                // dropped, b is taken down to the marker, a and its ( down to
                                // CHARINDEX, and that ( is discarded because INSTR ( brings its
                                // own.
                                case 216:
                                    Stack istk = new Stack();
                                    Stack istk4 = new Stack();
                                    object osv = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        istk4.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "CHARINDEX")
                                        istk.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    istk.Pop();
                                    OracleTranSql.Push("INSTR (");
                                    while (istk4.Count > 0)
                                        OracleTranSql.Push(istk4.Pop());
                                    OracleTranSql.Push(",");
                                    while (istk.Count > 0)
                                        OracleTranSql.Push(istk.Pop());
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(osv);

                                    break;

                                // Three-argument form: CHARINDEX ( a ^ b ^ c ) L becomes INSTR ( b
                                // , a , c ) L, splitting at both markers from the top down.
                                case 217:
                                    Stack csstk4 = new Stack();
                                    Stack csstk5 = new Stack();
                                    Stack csstk6 = new Stack();
                                    object osval6 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        csstk6.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        csstk5.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "CHARINDEX")
                                        csstk4.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    csstk4.Pop();
                                    OracleTranSql.Push("INSTR (");
                                    while (csstk5.Count > 0)
                                        OracleTranSql.Push(csstk5.Pop());
                                    OracleTranSql.Push(",");
                                    while (csstk4.Count > 0)
                                        OracleTranSql.Push(csstk4.Pop());
                                    OracleTranSql.Push(",");
                                    while (csstk6.Count > 0)
                                        OracleTranSql.Push(csstk6.Pop());
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(osval6);
                                    break;

                                // Removes the nearest CONCAT name and keeps every other token in
                                // order; the first pop and push leave the stack as it was.
                                case 236:
                                    object concatTop = OracleTranSql.Pop();
                                    OracleTranSql.Push(concatTop);
                                    Stack concatStack = new Stack();
                                    while (OracleTranSql.Peek().ToString() != "CONCAT")
                                        concatStack.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (concatStack.Count > 0)
                                        OracleTranSql.Push(concatStack.Pop());
                                    break;

                                // Drops the top two texts, pushes a comma, then replays
                                // englishword. ToArray lists the stack top first, so walking it
                                // from the end pushes the recorded texts in reading order:
                                // recorded a, b, c gives , a b c. The lookahead, if read while
                                // recording was on, is the last recorded text and so lands on top
                                // again.
                                case 232:
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",");
                                    object[] words = englishword.ToArray();
                                    for (int w = words.Length - 1; w >= 0; w--)
                                        OracleTranSql.Push(words[w]);
                                    englishword.Clear();
                                    mark_englishword = false;
                                    break;

                                // The single token under the lookahead becomes USER; 255 below
                                // does the same for three tokens.
                                case 252:
                                case 253:
                                case 254:
                                    object userTop = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("USER");
                                    OracleTranSql.Push(userTop);
                                    break;

                                case 255:
                                    object userTop2 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("USER");
                                    OracleTranSql.Push(userTop2);
                                    break;

                                default: break;
                            }
                            #endregion



                            #region Data Types
                            switch (reduce)
                            {

                                // 261 to 263 wrap the single token t under the lookahead in
                                // TO_DATE with a fixed format, so 261 gives TO_DATE( t ,
                                // 'YYYY-MM-DD') L; only that one token is wrapped.
                                case 261:
                                    object obtype1 = OracleTranSql.Pop();
                                    object obtype2 = OracleTranSql.Pop();
                                    OracleTranSql.Push("TO_DATE(");
                                    OracleTranSql.Push(obtype2);
                                    OracleTranSql.Push(", 'YYYY-MM-DD')");
                                    OracleTranSql.Push(obtype1);
                                    break;
                                case 262:
                                    object obtype3 = OracleTranSql.Pop();
                                    object obtype4 = OracleTranSql.Pop();
                                    OracleTranSql.Push("TO_DATE(");
                                    OracleTranSql.Push(obtype4);
                                    OracleTranSql.Push(", 'HH24:MI:SS')");
                                    OracleTranSql.Push(obtype3);
                                    break;
                                case 263:
                                    object obtype5 = OracleTranSql.Pop();
                                    object obtype6 = OracleTranSql.Pop();
                                    OracleTranSql.Push("TO_DATE(");
                                    OracleTranSql.Push(obtype6);
                                    OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");
                                    OracleTranSql.Push(obtype5);
                                    break;
                                // 265, 266 and 267 replace the three tokens under the lookahead
                                // with SYSDATE or a TO_CHAR of SYSDATE, the Oracle side of the
                                // same production numbers the SQL Server block rewrites with
                                // GETDATE.
                                case 265:
                                    object obtype7 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("SYSDATE");
                                    OracleTranSql.Push(obtype7);
                                    break;
                                case 266:
                                    object obtype8 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')");
                                    OracleTranSql.Push(obtype8);
                                    break;
                                case 267:
                                    object obtype9 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");
                                    OracleTranSql.Push(obtype9);
                                    break;
                                // Completes the TO_NUMBER(TO_CHAR opened at shift time: the )
                                // under the lookahead is replaced by the format argument with its
                                // own ) plus a second ) for TO_NUMBER, so TO_NUMBER(TO_CHAR ( d )
                                // L becomes TO_NUMBER(TO_CHAR ( d ,'DD') ) L.
                                case 205:
                                    object day = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'DD')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(day);
                                    break;
                                case 206:
                                    object week = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'D')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(week);
                                    break;
                                case 207:
                                    object year = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'DDD')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(year);
                                    break;
                                case 208:
                                    object year1 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'YYYY')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(year1);
                                    break;

                                case 209:
                                    object month = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'MM')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(month);
                                    break;

                                case 210:
                                    object obtype18 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'WW')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(obtype18);
                                    break;
                                case 211:
                                    object hour = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'HH24')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(hour);
                                    break;
                                case 212:
                                    object minute = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'MI')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(minute);
                                    break;
                                case 213:
                                    object second = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'SS')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(second);
                                    break;
                                // The TO_CHAR opened at shift time needs only one closing
                                // parenthesis, so 257 and 258 push just the format text with its
                                // ).
                                case 257:
                                    object monthname = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'MONTH')");
                                    OracleTranSql.Push(monthname);
                                    break;
                                case 258:
                                    object dayname = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'DAY')");
                                    OracleTranSql.Push(dayname);
                                    break;
                                case 214:
                                    object quarter = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(",'Q')");
                                    OracleTranSql.Push(")");
                                    OracleTranSql.Push(quarter);
                                    break;

                                // DATEADD ( a ^ b ) L becomes ( a + ( b ) / 60 / 60 / 24 ) L, and
                                // the DATEADD name is popped. b is divided down to days, so b =
                                // 3600 adds 3600 / 86400, one twenty-fourth of a day.
                                case 268:
                                    Stack stmp = new Stack();
                                    Stack stmp2 = new Stack();
                                    object dightString = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        stmp2.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "DATEADD")
                                        stmp.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    stmp.Pop();
                                    OracleTranSql.Push("(");
                                    while (stmp.Count > 0)
                                        OracleTranSql.Push(stmp.Pop());
                                    OracleTranSql.Push(" + ");

                                    OracleTranSql.Push(" ( ");
                                    while (stmp2.Count > 0)
                                        OracleTranSql.Push(stmp2.Pop());
                                    OracleTranSql.Push(" ) ");
                                    OracleTranSql.Push(" / 60 / 60 / 24");

                                    OracleTranSql.Push(")");

                                    OracleTranSql.Push(dightString);
                                    break;

                                // DATEDIFF ( a ^ b ) L becomes ( a - b ) * 60 * 60 * 24 L, the day
                                // difference times 86400; a difference of 0.5 days gives 43200.
                                case 215:
                                    Stack stmp3 = new Stack();
                                    Stack stmp4 = new Stack();
                                    object dightString2 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "^")
                                        stmp4.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (OracleTranSql.Peek().ToString() != "DATEDIFF")
                                        stmp3.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    stmp3.Pop();
                                    OracleTranSql.Push("(");
                                    while (stmp3.Count > 0)
                                        OracleTranSql.Push(stmp3.Pop());
                                    OracleTranSql.Push(" - ");
                                    while (stmp4.Count > 0)
                                        OracleTranSql.Push(stmp4.Pop());
                                    OracleTranSql.Push(")");

                                    OracleTranSql.Push(" * 60 * 60 * 24");
                                    OracleTranSql.Push(dightString2);
                                    break;

                                default: break;
                            }



                            #endregion


                            #region date
                            switch (reduce)
                            {
                                // CONVERT ( t , x ) L becomes TO_NUMBER( x ) L: L is held, the
                                // whole argument list is lifted with ( on top, the tokens up to
                                // and including the first comma are discarded, and x with its
                                // closing ) is pushed back after TO_NUMBER(. If the lifted tokens
                                // hold no comma, Peek throws once st is empty.
                                case 192:
                                case 193:
                                case 194:
                                case 195:
                                case 196:
                                    {
                                        object oj1 = OracleTranSql.Pop();
                                        Stack st = new Stack();
                                        while (OracleTranSql.Peek().ToString() != "CONVERT")
                                            st.Push(OracleTranSql.Pop());
                                        OracleTranSql.Pop();

                                        OracleTranSql.Push("TO_NUMBER(");
                                        while (st.Peek().ToString() != ",")
                                            st.Pop();
                                        st.Pop();
                                        while (st.Count > 0)
                                            OracleTranSql.Push(st.Pop());
                                        OracleTranSql.Push(oj1);
                                        break;
                                    }
                                // The same CONVERT rewrite, with TO_CHAR( as the new opening.
                                case 239:
                                case 240:
                                case 241:
                                case 242:
                                    {
                                        object oj1 = OracleTranSql.Pop();
                                        Stack st = new Stack();
                                        while (OracleTranSql.Peek().ToString() != "CONVERT")
                                            st.Push(OracleTranSql.Pop());
                                        OracleTranSql.Pop();

                                        OracleTranSql.Push("TO_CHAR(");
                                        while (st.Peek().ToString() != ",")
                                            st.Pop();
                                        st.Pop();
                                        while (st.Count > 0)
                                            OracleTranSql.Push(st.Pop());
                                        OracleTranSql.Push(oj1);
                                        break;
                                    }
                                // Here the ) under the lookahead is popped first and exactly three
                                // tokens are discarded from the front of the list, so CONVERT ( t
                                // , x ) L becomes TO_DATE( x ,'YYYY-MM-DD HH24:MI:SS') L only when
                                // t is a single token.
                                case 269:
                                    {
                                        object oj1 = OracleTranSql.Pop();
                                        Stack st = new Stack();
                                        OracleTranSql.Pop();
                                        while (OracleTranSql.Peek().ToString() != "CONVERT")
                                            st.Push(OracleTranSql.Pop());
                                        OracleTranSql.Pop();

                                        OracleTranSql.Push("TO_DATE(");
                                        st.Pop();
                                        st.Pop();
                                        st.Pop();
                                        while (st.Count > 0)
                                            OracleTranSql.Push(st.Pop());
                                        OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");
                                        OracleTranSql.Push(oj1);
                                        break;
                                    }
                                default: break;
                            }
                            #endregion


                            #region case
                            // While reducing 137 to 139 the lookahead decides the replacement:
                            // WHEN, THEN and ELSE become commas and END becomes ), closing the
                            // DECODE ( opened when CASE was shifted.
                            switch (reduce)
                            {
                                case 137:
                                case 138:
                                case 139:
                                    switch (currentToken)
                                    {
                                        case "WHEN":
                                        case "THEN":
                                        case "ELSE":
                                            OracleTranSql.Pop();
                                            OracleTranSql.Push(",");
                                            break;
                                        case "END":
                                            OracleTranSql.Pop();
                                            OracleTranSql.Push(")");
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            #endregion

                            switch (reduce)
                            {
                                // Removes the second token below the top and keeps the lookahead
                                // and the token just under it: x y L becomes y L.
                                case 9:
                                case 14:
                                case 52:
                                case 55:
                                case 58:
                                    object obj1 = OracleTranSql.Pop();
                                    object obj2 = OracleTranSql.Pop();
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(obj2);
                                    OracleTranSql.Push(obj1);
                                    break;
                                // Removes the nearest AS text below the top and keeps everything
                                // above it in order, so the Oracle output carries no AS at this
                                // point.
                                case 57:
                                    Stack st = new Stack();
                                    while (OracleTranSql.Peek().ToString() != "AS")
                                        st.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    while (st.Count > 0)
                                        OracleTranSql.Push(st.Pop());
                                    break;
                            }

                            #region select modifer
                            switch (reduce)
                            {
                                // For 17, 19 and 21 the token under the lookahead is saved as the
                                // row count and the token below it is removed too: x n L becomes
                                // L, with n kept in TOP_PERCENT_WITH_TIES.
                                case 17:
                                case 19:
                                case 21:
                                    object obj6 = OracleTranSql.Pop();
                                    TOP_PERCENT_WITH_TIES.Push(OracleTranSql.Pop());
                                    OracleTranSql.Pop();
                                    OracleTranSql.Push(obj6);
                                    break;

                                // Any other select modifier disables Oracle translation for the
                                // rest of the call and records the unsupported-modifier message;
                                // parsing carries on for the remaining targets.
                                case 18:
                                case 20:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                    ParseOracleFlag = false;
                                    TRANORACLE = false;
                                    ParseOracleResult = Trace.getMessage(Trace.ORACLE_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
                                    break;
                            }

                            // Production 1 is the whole statement. With a pending limit, the query
                            // is wrapped as SELECT * FROM ( ... ) WHERE ROWNUM <= n. This unwinds
                            // to the first SELECT, so the outer query gets the wrapper.
                            if (reduce == 1 && TOP_PERCENT_WITH_TIES.Count > 0)
                            {
                                // Traced for a saved count 5: every token moves to st1 so the
                                // bottom comes out first, tokens are pushed back up to the first
                                // SELECT, SELECT * FROM ( goes in there, the remainder follows,
                                // and ) WHERE ROWNUM <= 5 plus a null entry end the stack. Only
                                // the most recently saved count is used.
                                object top = TOP_PERCENT_WITH_TIES.Pop();
                                Stack st1 = new Stack();
                                string BackSqlStr = ") WHERE ROWNUM <= " + top.ToString();
                                while (OracleTranSql.Count > 0)
                                    st1.Push(OracleTranSql.Pop());
                                while (st1.Peek().ToString() != "SELECT")
                                    OracleTranSql.Push(st1.Pop());
                                OracleTranSql.Push("SELECT * FROM ( ");

                                while (st1.Count > 0)
                                    OracleTranSql.Push(st1.Pop());
                                OracleTranSql.Push(BackSqlStr);
                                OracleTranSql.Push(null);
                            }
                            #endregion

                        }
                        #endregion

                        #region DB2TranSql
                        if (TRANDB2 == true)
                        {
                            // DB2 places the ^ marker only for the gotos from states 166 and 167
                            // on nonterminal 12, which its DATEADD and DATEDIFF rewrites split on.
                            if ((i2 == 166 && itemp == 12) ||
                                (i2 == 167 && itemp == 12))
                            {
                                DB2TranSql.Pop();
                                DB2TranSql.Push("^");
                            }

                            #region func
                            switch (reduce)
                            {
                                // The same literal replacement as in the Oracle block: three
                                // tokens under the lookahead become 3.1415926.
                                case IndPI_LP_RP_num_pri:
                                    object oj2 = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("3.1415926");
                                    DB2TranSql.Push(oj2);
                                    break;

                                default: break;
                            }



                            #endregion

                            #region func user
                            switch (reduce)
                            {
                                // The token under the lookahead becomes CURRENT SQLID for 251 to
                                // 254, while 255 removes three tokens instead of one.
                                case 251:
                                case 252:
                                case 253:
                                case 254:
                                    object obobj = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("CURRENT SQLID");
                                    DB2TranSql.Push(obobj);
                                    break;
                                case 255:
                                    object obobj3 = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("CURRENT SQLID");
                                    DB2TranSql.Push(obobj3);
                                    break;
                                default: break;
                            }

                            #endregion




                            #region Data Types
                            switch (reduce)
                            {
                                // The three tokens under the lookahead become DB2 special
                                // registers: 266 gives CURRENT DATE, 267 CURRENT TIME and 265
                                // CURRENT TIMESTAMP.
                                case 266:
                                    object obtype7 = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("CURRENT DATE");
                                    DB2TranSql.Push(obtype7);
                                    break;
                                case 267:
                                    object obtype8 = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("CURRENT TIME");
                                    DB2TranSql.Push(obtype8);
                                    break;
                                case 265:
                                    object obtype9 = DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push("CURRENT TIMESTAMP");
                                    DB2TranSql.Push(obtype9);
                                    break;
                                // DATEADD ( a ^ b ) L becomes ( a + ( b ) SECOND ) L, adding b as
                                // a duration in seconds; the DATEADD name is popped.
                                case 268:
                                    Stack stmp = new Stack();
                                    Stack stmp2 = new Stack();
                                    object     obj = DB2TranSql.Pop();
                                    DB2TranSql.Pop();                                    
                                    while (DB2TranSql.Peek().ToString() != "^")
                                        stmp2.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();
                                    while (DB2TranSql.Peek().ToString() != "DATEADD")
                                        stmp.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();
                                    stmp.Pop();
                                    DB2TranSql.Push("(");
                                    while (stmp.Count > 0)
                                        DB2TranSql.Push(stmp.Pop());
                                    DB2TranSql.Push(" + ");

                                    DB2TranSql.Push(" ( ");
                                    while (stmp2.Count > 0)
                                        DB2TranSql.Push(stmp2.Pop());
                                    DB2TranSql.Push(" ) ");
                                    DB2TranSql.Push(" SECOND");
                                    DB2TranSql.Push(")");

                                    DB2TranSql.Push(obj);
                                    break;
                                // DATEDIFF ( a ^ b ) L becomes ( ( DAYS( a ) - DAYS( b ) ) * 60 *
                                // 60 * 24 + MIDNIGHT_SECONDS( a ) - MIDNIGHT_SECONDS( b ) ) L.
                                // Each argument appears twice, so it is copied into two stacks
                                // while being lifted. If a is one day and one hour after b, the
                                // result is 86400 + 3600 = 90000.
                                case 215:
                                Stack stmp3 = new Stack();
                                Stack stmp4 = new Stack();
                                Stack stmp5 = new Stack();
                                Stack stmp6 = new Stack();
                                object obj2 = DB2TranSql.Pop();
                                DB2TranSql.Pop();
                                while (DB2TranSql.Peek().ToString() != "^")
                                {
                                    stmp6.Push(DB2TranSql.Peek());
                                    stmp4.Push(DB2TranSql.Pop());
                                }
                                DB2TranSql.Pop();
                                while (DB2TranSql.Peek().ToString() != "DATEDIFF")
                                {
                                    stmp3.Push(DB2TranSql.Peek());
                                    stmp5.Push(DB2TranSql.Pop());
                                }
                                DB2TranSql.Pop();
                                stmp3.Pop();
                                stmp5.Pop();
                                DB2TranSql.Push("(");
                                DB2TranSql.Push("(");
                                DB2TranSql.Push("DAYS(");
                                while (stmp3.Count > 0)
                                    DB2TranSql.Push(stmp3.Pop());                                
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(" - ");
                                DB2TranSql.Push("DAYS(");
                                while (stmp6.Count > 0)
                                    DB2TranSql.Push(stmp6.Pop());
                                DB2TranSql.Push(")");                
                                DB2TranSql.Push(")");                

                                DB2TranSql.Push(" * 60 * 60 * 24");

                                DB2TranSql.Push(" + ");                                
                                DB2TranSql.Push("MIDNIGHT_SECONDS(");
                                while (stmp5.Count > 0)
                                    DB2TranSql.Push(stmp5.Pop());
                                DB2TranSql.Push(")");
                                DB2TranSql.Push(" - ");                                
                                DB2TranSql.Push("MIDNIGHT_SECONDS(");
                                while (stmp4.Count > 0)
                                    DB2TranSql.Push(stmp4.Pop());
                                DB2TranSql.Push(")");                
                                DB2TranSql.Push(")");

                                DB2TranSql.Push(obj2);
                                    break;

                                default:
                                    break;
                            }
                            #endregion

                            #region cast
                            switch (reduce)
                            {
                                // CONVERT casts get DB2 names by reduction: 192 and 193 use
                                // INTEGER(, 194 to 196 DECIMAL(, 239 to 242 CHAR( and 269
                                // TIMESTAMP(. In each one the tokens up to the first comma are
                                // discarded and x with its closing ) is kept.
                                case 192:
                                case 193:
                                    object nmval = DB2TranSql.Pop();
                                    Stack st = new Stack();
                                    while (DB2TranSql.Peek().ToString() != "CONVERT")
                                        st.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();

                                    DB2TranSql.Push("INTEGER(");
                                    while (st.Peek().ToString() != ",")
                                        st.Pop();
                                    st.Pop();
                                    while (st.Count > 0)
                                        DB2TranSql.Push(st.Pop());
                                    DB2TranSql.Push(nmval);
                                    break;
                                case 194:
                                case 195:
                                case 196:
                                    object txtval = DB2TranSql.Pop();
                                    Stack st1 = new Stack();
                                    while (DB2TranSql.Peek().ToString() != "CONVERT")
                                        st1.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();

                                    DB2TranSql.Push("DECIMAL(");
                                    while (st1.Peek().ToString() != ",")
                                        st1.Pop();
                                    st1.Pop();
                                    while (st1.Count > 0)
                                        DB2TranSql.Push(st1.Pop());
                                    DB2TranSql.Push(txtval);
                                    break;
                                case 239:
                                case 240:
                                case 241:
                                case 242:
                                    object val = DB2TranSql.Pop();
                                    Stack stt = new Stack();
                                    while (DB2TranSql.Peek().ToString() != "CONVERT")
                                        stt.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();

                                    DB2TranSql.Push("CHAR(");
                                    while (stt.Peek().ToString() != ",")
                                        stt.Pop();
                                    stt.Pop();
                                    while (stt.Count > 0)
                                        DB2TranSql.Push(stt.Pop());
                                    DB2TranSql.Push(val);
                                    break;
                                // Unlike the Oracle 269 rewrite, no ) is popped separately here
                                // and the leading part is cut at the first comma, so it may span
                                // several tokens.
                                case 269:
                                    object oj1 = DB2TranSql.Pop();
                                    Stack st2 = new Stack();
                                    while (DB2TranSql.Peek().ToString() != "CONVERT")
                                        st2.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();

                                    DB2TranSql.Push("TIMESTAMP(");
                                    while (st2.Peek().ToString() != ",")
                                        st2.Pop();
                                    st2.Pop();
                                    while (st2.Count > 0)
                                        DB2TranSql.Push(st2.Pop());
                                    DB2TranSql.Push(oj1);
                                    break;
                                default: break;
                            }
                            #endregion

                            #region select modifer
                            switch (reduce)
                            {
                                // Saves the row count for the later FETCH FIRST clause and removes
                                // it and the token below it from the DB2 output.
                                case 17:
                                case 19:
                                case 21:
                                    object obj7 = DB2TranSql.Pop();
                                    withties_columns.Push(DB2TranSql.Pop());
                                    DB2TranSql.Pop();
                                    DB2TranSql.Push(obj7);
                                    break;
                                // Any other select modifier turns DB2 translation off for the rest
                                // of the call and records the DB2 unsupported-modifier message.
                                case 18:
                                case 20:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                case 27:
                                case 28:
                                    ParseDB2Result = Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
                                    ParseDB2Flag = false;
                                    TRANDB2 = false;
                                    break;
                                default: break;
                            }

                            // With a saved count n, FETCH FIRST n ROWS ONLY goes after everything
                            // else, so n = 10 gives FETCH FIRST 10 ROWS ONLY, followed by a null
                            // entry as in the Oracle wrapper.
                            if (reduce == 1 && withties_columns.Count > 0)
                            {
                                object top = withties_columns.Pop();
                                String BackSqlStr = "FETCH FIRST " + top.ToString() + " ROWS ONLY";
                                DB2TranSql.Push(BackSqlStr);
                                DB2TranSql.Push(null);
                            }
                            #endregion

                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
                
                // Targets are tried in a fixed order, so when several are enabled only the SQL
                // Server text is returned here. This chain also runs after a syntax error.
                if (this.TRANSQLSERVER) return this.TranSqlServerSql;

                if (this.TRANORACLE) return this.TranOracleSql;

                if (this.TRANDB2) return this.TranDB2Sql;

                if (this.TRANSYBASE) return this.TranSybaseSql;

                // Reached when every target flag is false, including when Oracle or DB2 was the
                // only enabled target and an unsupported select modifier switched it off.
                throw new Exception("Translate sql error ,sql:" + sqlStr + ",dbType:" + dbType);
                                              
            }
            
        }         
    }
}
