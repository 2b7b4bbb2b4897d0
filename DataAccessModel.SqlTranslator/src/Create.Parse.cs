/*
 * Translates one SQL statement into SQL Server, Oracle and DB2 dialects in a single table-driven
 * LR parse, keeping one token stack per enabled target. Each token the tokenizer reads is pushed
 * onto every enabled stack as the current lookahead. Shift steps rename single keywords in place,
 * and reduce steps rewrite the span just matched beneath the lookahead, usually by popping back to
 * a keyword, reordering through scratch stacks and pushing the lookahead back on top. Constraint
 * checks shared by all targets can switch a target off with an error message. At acceptance or on
 * a syntax error the per-target results are produced, and the text of the first target still
 * enabled is returned.
 */
using System;
using System.Collections;
namespace DataAccessModel.SqlTranslator
{
	public partial class Create
	{
		#region method

		/// <summary>
		/// Targets are chosen by the TRANSQLSERVER, TRANORACLE, TRANDB2 and TRANSYBASE fields, not
		/// by dbType, which is only stored in _dbType here. A syntax error does not throw:
		/// ParseFlag and ParseResult carry the outcome and the first enabled target's text is still
		/// returned, so callers must check ParseFlag. An exception is raised only when no target
		/// flag is on at the end, which also happens when constraint errors have switched off every
		/// enabled target.
		/// </summary>
		public string Parse(string sqlStr,string dbType)
		{
			// The lock serializes calls made on one instance, because the method writes instance
			// state such as sourceSql, IterCount, ParseDuration, the per-target stacks and the
			// result flags and messages.
			lock(this)
			{
				this.sourceSql = sqlStr;
                this._dbType = dbType;

				// The tokenizer is pulled one token at a time through getString; after each call
				// STOKEN holds the text that goes onto the target stacks, and LEX holds the
				// terminal name that is looked up in sTerColl and matched by the rename switches.
				Tokenizer tLex = new Tokenizer(sourceSql);
				// IterCount counts passes of the loop below for this call only, one per ACTION
				// lookup, including the final accept or error pass.
				IterCount = 0;

				// m_sData receives raw token text only after patternNullFlag has been set by an
				// Oracle reduction; reduction 326 replays it onto the Oracle stack in read order
				// and then clears it.
				Stack m_sData = new Stack(); //输出语句缓存

				// Set only by the Oracle rule for GOTO out of state 203 and never cleared within a
				// call, so from that point every token read is also copied into m_sData.
				bool patternNullFlag  = false;

				// The four repeat flags are locals, so they start false on every call, and within
				// a call they are only ever set to true. They are shared by the SQL Server, Oracle
				// and DB2 blocks, which all set and test them on the same reduction numbers, so
				// every enabled target sees the same values. This one is set by reductions 54 and
				// 61.
				bool repeatUniqueFlag  = false;

				// Set by reductions 55 and 62. Reductions 69 and 76 report it as a repeated
				// primary key; 68 and 75 report it as a primary key next to a unique constraint,
				// but only when repeatUniqueFlag is still false.
				bool repeatPriFlag  = false;

				// Set by reductions 60 and 67 and tested only by 74 and 81.
				bool repeatCheckFlag  = false;

				// Set by reductions 56 to 59 and 63 to 66 and tested by 70 to 73 and 77 to 80.
				bool repeatFKFlag  = false;

				// Each target counts table-level PRIMARY KEY reductions separately, and a count
				// only advances while its target is still enabled. The first such constraint
				// leaves the count at 1; the second brings it to 2 and switches that target off
				// with the multiple-primary-key message.
				int sqlServerPkNum = 0;
				int oraclePkNum = 0;
				int db2PkNum = 0;

				//数组列表ArrayList的当前栈和源码栈同步，初始状态为0
				ArrayList m_SSPWAS = new ArrayList();
				// m_SSPWAS is the LR state stack of boxed ints. It starts with state 0, and its
				// top always selects the ACTION row, so reductions must leave at least that bottom
				// state in place.
				m_SSPWAS.Add(0);

				//d定义开始时间
				System.DateTime starTime = System.DateTime.Now;
				// The first token is read before the loop so that the first ACTION lookup has a
				// lookahead. Only the time spent inside getString is added to ParseDuration, which
				// this method adds to but never resets, so it accumulates across calls.
				tLex.getString();
				//定义结束时间
				System.DateTime endTime = System.DateTime.Now;
				//计算耗时
				ParseDuration = ParseDuration + (endTime - starTime) ;


				// The first token's text goes onto each enabled stack unchanged. Unlike every
				// later token, it gets no keyword renaming, because the rename switches run only
				// after a shift has read a token.
				String strTokenKW =  tLex.STOKEN ;
				if(TRANSQLSERVER){ SqlServerTranSql.Push(strTokenKW); }
				if(TRANORACLE){	OracleTranSql.Push(strTokenKW); }
				if(TRANDB2){ DB2TranSql.Push(strTokenKW); }
				// The Sybase stack receives every token in this method but none of the rewrites,
				// and no Sybase yield call is made at accept or error here.
				if(TRANSYBASE){ SybaseTranSql.Push(strTokenKW); }

				#region  分析
				
				// LR driver loop. 'Acc' accepts, a null cell is a syntax error, 'sN' shifts to
				// state N and 'rN' reduces by Production[N]. Normally the top entry of every
				// target stack is the lookahead's text, with the matched tokens beneath it in
				// source order. That is why the reduce handlers pop the lookahead first and push
				// it back last.
				while (true)
				{
					//测试迭代循环
					IterCount++;
					// The row is the current state and the column is the lookahead's position in
					// sTerColl. The cell string encodes both the kind of action and its number:
					// for example, 's12' pushes state 12 and 'r7' reduces by production 7.
					string strAction =ACTION[(int)m_SSPWAS[m_SSPWAS.Count - 1],sTerColl.IndexOf(tLex.LEX)];

					// Acceptance still yields all three dialect results; whether each result is
					// usable is carried by its own Parse…Flag, which the constraint checks may
					// have cleared earlier.
					if (strAction == "Acc")
					{
						//成功转化
						ParseFlag = true;
						ParseResult = "Parse succeed!";
						YieldSqlServerResult();
						YieldOracleResult();
						YieldDB2Result();
						break;
					}

					// An empty ACTION cell is the only syntax-error signal in this loop. The
					// message quotes the lookahead's text, and the same three yield calls run
					// before the loop exits.
					if (strAction == null)
					{
						//转换失败
						ParseFlag = false;
						ParseResult = "Sorry,sysntax errors beside \"" + tLex.STOKEN + "\"." ;
						YieldSqlServerResult();
						YieldOracleResult();
						YieldDB2Result();
						break;
					}

					// Shift: the lookahead is already on the target stacks, so shifting only
					// pushes the new state and reads the next token. That newly read token becomes
					// the stack top, and it is the entry that any rename below replaces.
					if (strAction.StartsWith("s"))
					{
						// With bDebug on, TestInput sees the state stack and the lookahead before
						// the shift changes them.
						if (bDebug) TestInput(m_SSPWAS, tLex.LEX);
						//移进操作
						int m_nNextAction = int.Parse(strAction.Remove(0, 1));

						//将下一状态压入栈
						m_SSPWAS.Add(m_nNextAction);

						//definition 将当前词的TOKEN值加入输出数据串中
						//定义开始时间
						starTime = System.DateTime.Now;
						// Reading at this point, rather than at the top of the loop, keeps exactly
						// one token on each target stack that has not yet been shifted; reductions
						// never consume input.
						tLex.getString();
						//定义结束时间
						endTime = System.DateTime.Now;
						//计算耗时
						ParseDuration = ParseDuration + (endTime - starTime) ;

						string strToken;
						strToken = tLex.STOKEN;

						if(TRANSQLSERVER){ SqlServerTranSql.Push(strToken);}
						if(TRANORACLE){ OracleTranSql.Push(strToken); }
						if(TRANDB2){ DB2TranSql.Push(strToken); }
						if(TRANSYBASE){ SybaseTranSql.Push(strToken); }
						
						// Once the flag is set, m_sData holds, in read order, every token read
						// after the Oracle rule at state 203 fired, and its last entry is always
						// the current lookahead.
						if(patternNullFlag)
							m_sData.Push(strToken);

						//translate sql
						string strLex;
						// The rename switches are keyed on LEX but replace the top entry, which is
						// the new token's text. Each case pops once and pushes once, so stack
						// depth does not change.
						strLex = tLex.LEX;

                        #region sqlserver
                        // SQL Server renames: LCASE, LENGTH, UCASE, || and NOW become LOWER, LEN,
                        // UPPER, + and GETDATE. Only the name token is swapped, so the parentheses
                        // and arguments that follow stay as written, for example NOW ( ) becomes
                        // GETDATE ( ).
                        if (TRANSQLSERVER)
                        {
                            switch (strLex)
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
                            }
                        }
                        #endregion

                        #region oracle
                        // Oracle renames run as three separate switches on the same LEX. CELLING
                        // and CEILING both become CEIL, LOG becomes LN, LCASE and UCASE become
                        // LOWER and UPPER, and SUBSTRING, LEFT and RIGHT all become SUBSTR; their
                        // argument lists are not changed by this step.
                        if (TRANORACLE)
						{
							switch (strLex)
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
							}

							switch(strLex)
							{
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
								case "SUBSTRING" :
								case "LEFT" :
								case "RIGHT" :
								{	
									OracleTranSql.Pop();
									OracleTranSql.Push("SUBSTR");
									break;
								}
								case "CEILING" :
								{	
									OracleTranSql.Pop();
									OracleTranSql.Push("CEIL");
									break;
								}
							}

                            // Date-part names are replaced by openings that later reductions must
                            // close. DAYOFMONTH through YEAR become the two-call prefix
                            // TO_NUMBER(TO_CHAR, and DAYNAME and MONTHNAME become TO_CHAR. The
                            // Oracle reductions 299 to 308 push a format plus two closing
                            // parentheses, and 351 to 352 push a format plus one, matching these
                            // two prefix shapes.
                            switch (strLex)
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
                                    // The pushed entry holds two function names but only one
                                    // parenthesis; the source's own '(' that follows still opens
                                    // TO_CHAR's argument list, so YEAR ( d starts out as
                                    // TO_NUMBER(TO_CHAR ( d.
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
                            }
						}
						#endregion

						#region db2
						// DB2 renames: SUBSTRING becomes SUBSTR and CHARINDEX becomes LOCATE, with
						// arguments left in source order by this step.
						if(TRANDB2)
						{
							switch(strLex)
							{
								case "SUBSTRING":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("SUBSTR");
									break;
								}
								case "CHARINDEX":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("LOCATE");
									break;
								}
							}

							// DAYOFMONTH becomes DB2's DAY, again as a one-token swap.
							switch(strLex)
							{
								case "DAYOFMONTH":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("DAY");
									break;
								}	
							}

							// The national character types NVARCHAR, NCHAR and NCLOB become
							// VARCHAR, CHAR and CLOB; any length clause after them is kept.
							switch(strLex)
							{
								case "NVARCHAR":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR");
									break;
								}	
								case "NCHAR":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR");
									break;
								}	
								case "NCLOB":
								{	
									DB2TranSql.Pop();
									DB2TranSql.Push("CLOB");
									break;
								}	
							}

							//去掉 N或n标志
							if(tLex.TYPE == 5)
							{	
								// For tokens whose TYPE is 5, every leading n or N is trimmed from
								// the text just pushed. TrimStart removes all of them, so text
								// N'x' becomes 'x' and text nN'x' also becomes 'x'.
								object om = DB2TranSql.Pop();
								string osm = om.ToString();
								DB2TranSql.Push(osm.TrimStart('n','N'));
							}
						}
						#endregion
					}
                    else if (strAction.StartsWith("r"))
                    {
                        // The debug hooks see the state stack before it is cut, then print the
                        // production being reduced.
                        if (bDebug) TestReduction(m_SSPWAS, tLex.LEX);

                        // The number after 'r' indexes Production. The length of that production's
                        // rPro is the number of states to pop, one per right-hand symbol: a
                        // production with three right-hand symbols pops three states.
                        int reductionIndex = int.Parse(strAction.Remove(0, 1));

                         if (bDebug) OutProduction(reductionIndex);
                        //取出ArrayList中对应右部的表达式长度, 从析栈表达式中移除右部的表达式长度项目
                        int nLength = ((sProduc)Production[reductionIndex]).rPro.Length;

                        // Removing nLength states exposes the state that was current before the
                        // right-hand side was read. RemoveRange throws if nLength exceeds the
                        // stack size, so the ACTION table and Production must agree.
                        m_SSPWAS.RemoveRange(m_SSPWAS.Count - nLength, nLength);

                        //根据析栈表达式的顶部状态和产生式的左部, 查询GOTO表，获取当前需压入分析栈的下一个状态值
                        int ssTop = (int)m_SSPWAS[m_SSPWAS.Count - 1];
                        // ssTop, the exposed state, and ssCodeSeq, the left-hand nonterminal's
                        // index in sNonTerColl, are kept after the GOTO push because the dialect
                        // blocks below test pairs of them, such as ssTop 261 with ssCodeSeq 20, to
                        // pick context-specific rewrites.
                        int ssCodeSeq = sNonTerColl.IndexOf(((sProduc)Production[reductionIndex]).lPro);
                        // The GOTO entry becomes the new top, which completes the reduction before
                        // any translation runs; the translation code never touches m_SSPWAS.
                        m_SSPWAS.Add(GOTO[ssTop, ssCodeSeq]);

                        if (bDebug)
                        {
                            Console.Write("GOTO["+ssTop+","+ssCodeSeq+"]"+"=" + GOTO[ssTop,ssCodeSeq]);
                            Console.WriteLine();
                        }

                        #region sqlserver translate
                        // SQL Server reduce rewrites. When this block is entered,
                        // SqlServerTranSql's top is still the lookahead's text, and the tokens
                        // matched by the production lie directly beneath it.
                        if (TRANSQLSERVER)
                        {
                            // For these state and nonterminal pairs, the lookahead itself is
                            // overwritten with '^'. Once shifted, this marker stays between two
                            // arguments, and the DATEADD and DATEDIFF handlers below scan back to
                            // it.
                            if ((ssTop == 261 && ssCodeSeq == 20) || (ssTop == 262 && ssCodeSeq == 20))
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("^");
                            }

                            // The same technique overwrites the lookahead with '%', which the MOD
                            // handler below leaves between its operands.
                            if (ssTop == 232 && ssCodeSeq == 20)
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("%");
                            }

                            switch (reductionIndex)
                            {
                                // Only the MOD keyword is removed. The pop and push of the top
                                // cancel out; then everything above MOD, the lookahead included,
                                // is parked in sm, MOD is dropped, and sm is restored in order. So
                                // MOD ( a % b ) becomes ( a % b ).
                                case (int)enumProduc.IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri:
                                {
                                    object oSM = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push(oSM);

                                    Stack sm = new Stack();
                                    // Every scan loop of this form stops at the first entry from
                                    // the top whose text equals the keyword. If the keyword were
                                    // absent, Peek on the emptied Stack would throw
                                    // InvalidOperationException.
                                    while (SqlServerTranSql.Peek().ToString() != "MOD")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    break;
                                }
                            }

                            // In this context the lookahead becomes '+', the separator that the
                            // CONCAT handler keeps between its operands.
                            if ((ssTop == 243) && ssCodeSeq == 20)
                            {
                                SqlServerTranSql.Pop();
                                SqlServerTranSql.Push("+");
                            }

                            // CONCAT ( a + b ) becomes a + b. The lookahead is lifted, the entry
                            // under it is discarded, and the lookahead is pushed back. Everything
                            // down to CONCAT is then parked, CONCAT is popped, sm.Pop drops the
                            // '(' that sat next to CONCAT, and the rest returns in source order.
                            if (reductionIndex == (int)enumProduc.IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp)
                            {
                                object valdeZa = SqlServerTranSql.Pop();
                                object cc = SqlServerTranSql.Pop();
                                SqlServerTranSql.Push(valdeZa);

                                Stack sm = new Stack();
                                while (SqlServerTranSql.Peek().ToString() != "CONCAT")
                                    sm.Push(SqlServerTranSql.Pop());
                                SqlServerTranSql.Pop();
                                sm.Pop();
                                while (sm.Count > 0)
                                    SqlServerTranSql.Push(sm.Pop());
                            }

                            switch (reductionIndex)
                            {
                                // CURR_DATE and CURR_TIME drop the three entries under the
                                // lookahead and put a single CONVERT expression in their place;
                                // styles 110 and 108 give a date-only and a time-only string
                                // respectively.
                                case (int)enumProduc.IndCURR_DATE:
                                {
                                    object oCD = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");
                                    SqlServerTranSql.Push(oCD);
                                    break;
                                }
                                case (int)enumProduc.IndCURR_TIME:
                                {
                                    object oCD = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");
                                    SqlServerTranSql.Push(oCD);
                                    break;
                                }

                                // The date-part reductions share one pattern: lift the lookahead,
                                // park everything down to the function name, drop the name and the
                                // '(' nearest it, and push an opening that already names the part.
                                // So DAYOFMONTH ( d ) becomes DATEPART ( DAY , d ), with the
                                // original ')' kept and the lookahead back on top.
                                case (int)enumProduc.IndDAYOFMONTH_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "DAYOFMONTH")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( DAY ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndDAYOFYEAR_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "DAYOFYEAR")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( DY ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                // DW is the weekday part, so DAYOFWEEK ( d ) becomes DATEPART ( DW
                                // , d ); HOUR, MINUTE, QUARTER, SECOND and WEEK below follow the
                                // same steps with HH, MI, QQ, SS and WK.
                                case (int)enumProduc.IndDAYOFWEEK_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "DAYOFWEEK")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( DW ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndHOUR_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "HOUR")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( HH ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndMINUTE_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "MINUTE")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( MI ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndQUARTER_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "QUARTER")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( QQ ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndSECOND_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "SECOND")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( SS ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndWEEK_LP_val_exp_RP_num_pri:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "WEEK")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATEPART ( WK ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }

                                // DAYNAME and MONTHNAME use DATENAME instead of DATEPART, so they
                                // give names rather than numbers, with DW and MM as the parts.
                                case (int)enumProduc.IndDAYNAME_LP_val_exp_RP_sval_exp:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "DAYNAME")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATENAME ( DW ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                case (int)enumProduc.IndMONTHNAME_LP_val_exp_RP_sval_exp:
                                {
                                    object oDM = SqlServerTranSql.Pop();
                                    Stack sm = new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "MONTHNAME")
                                        sm.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    sm.Pop();
                                    sm.Push("DATENAME ( MM ,");
                                    while (sm.Count > 0)
                                        SqlServerTranSql.Push(sm.Pop());
                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }

                                // DATEADD ( a ^ b ) lookahead is rebuilt as DATEADD ( SS, b , a )
                                // lookahead. The entry under the lookahead is dropped, b is parked
                                // in sm4 up to '^', '^' is dropped, and a together with its '('
                                // goes to sm3 up to DATEADD. The second source argument is
                                // therefore added to the first as a number of seconds.
                                case (int)enumProduc.IndDATEADD_LP_val_exp_COMMA_val_exp_RP_sval_exp:
                                {
                                    Stack sm3 = new Stack();
                                    Stack sm4 = new Stack();
                                    object oDM = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "^")
                                        sm4.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();

                                    while (SqlServerTranSql.Peek().ToString() != "DATEADD")
                                        sm3.Push(SqlServerTranSql.Pop());
                                    // This pop discards the '(' that sat next to DATEADD. DATEADD
                                    // itself is left on the stack as the function name, unlike the
                                    // Oracle and DB2 handlers, which pop it.
                                    sm3.Pop();

                                    SqlServerTranSql.Push("( SS,");
                                    while (sm4.Count > 0)
                                        SqlServerTranSql.Push(sm4.Pop());
                                    SqlServerTranSql.Push(",");
                                    while (sm3.Count > 0)
                                        SqlServerTranSql.Push(sm3.Pop());
                                    SqlServerTranSql.Push(")");

                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                                // DATEDIFF ( a ^ b ) becomes DATEDIFF ( SS, b , a ) by the same
                                // steps. SQL Server subtracts its second date argument from its
                                // third, so the result is a minus b in seconds, as in the Oracle
                                // and DB2 rewrites.
                                case (int)enumProduc.IndDATEDIFF_LP_val_exp_COMMA_val_exp_RP_num_pri:
                                {
                                    Stack sm1 = new Stack();
                                    Stack sm2 = new Stack();
                                    object oDM = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "^")
                                        sm2.Push(SqlServerTranSql.Pop());
                                    SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "DATEDIFF")
                                        sm1.Push(SqlServerTranSql.Pop());
                                    sm1.Pop();

                                    SqlServerTranSql.Push("( SS,"); 

                                    //Format funcs of DATEDIFF 
                                    while (sm2.Count > 0) SqlServerTranSql.Push(sm2.Pop());
                                    SqlServerTranSql.Push(",");
                                    while (sm1.Count > 0) SqlServerTranSql.Push(sm1.Pop());
                                    SqlServerTranSql.Push(")");

                                    SqlServerTranSql.Push(oDM);
                                    break;
                                }
                            }

                            #region 将上述顶点替换为类型
                            // Large-object type rewrites: 42 and 43 yield IMAGE, 44 and 45 yield
                            // TEXT, and 46 and 47 yield NTEXT. The even cases swap only the entry
                            // under the lookahead. The odd cases discard everything down to BLOB,
                            // CLOB or NCLOB, including any size clause, and then replace that
                            // keyword as well.
                            switch (reductionIndex)
                            {
                                case 42:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("IMAGE");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                                case 43:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "BLOB")  SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("IMAGE");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                                case 44:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("TEXT");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                                case 45:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "CLOB")  SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("TEXT");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                                case 46:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("NTEXT");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                                case 47:
                                {
                                    object oBI = SqlServerTranSql.Pop();
                                    while (SqlServerTranSql.Peek().ToString() != "NCLOB")  SqlServerTranSql.Pop();
                                    SqlServerTranSql.Pop();
                                    SqlServerTranSql.Push("NTEXT");
                                    SqlServerTranSql.Push(oBI);
                                    break;
                                }
                            }
                            #endregion

						#region  记录状态及错误(针对sqlserver)
						// Constraint bookkeeping, repeated on the same reduction numbers in the
						// Oracle and DB2 blocks. The setting cases and the testing cases are
						// different reductions, so by the time any test runs, every enabled block
						// has already seen the setting reductions.
						switch(reductionIndex)
						{
							case 54:
							case 61:
							{
                                    repeatUniqueFlag = true;
								break;
							}
							case 55:
							case 62:
							{
                                    repeatPriFlag = true;
								break;
							}
							case 60:
							case 67:
							{
                                    repeatCheckFlag = true;
								break;
							}
							case 56:
							case 57:
							case 58:
							case 59:
							case 63:
							case 64:
							case 65:
							case 66:
							{
                                    repeatFKFlag = true;
								break;
							}

							// A 68 or 75 reduction reports a repeated unique constraint if the
							// unique flag is set, or otherwise, if the primary-key flag is set,
							// both kinds on one column. Either way TRANSQLSERVER goes false, so
							// later shifts stop feeding SQL Server tokens, this whole block is
							// skipped from then on, and the final return no longer picks SQL
							// Server.
							case 68://unique
							case 75://primary
							{
                                    if (repeatUniqueFlag)
                                    {
                                        TRANSQLSERVER = false;
                                        ParseSqlServerFlag = false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
                                    }
                                    else if (repeatPriFlag)
                                    {
                                        TRANSQLSERVER=false;
                                        ParseSqlServerFlag=false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                    }
									break;
							}

							// The mirror check for 69 and 76 tests the primary-key flag first and
							// the unique flag second, so the reported message depends on which
							// flag is tested first.
							case 69://primary
							case 76://unique
							{
								if(repeatPriFlag)
								{
									TRANSQLSERVER=false;
									ParseSqlServerFlag=false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
								}
                                    else if (repeatUniqueFlag)
                                    {
                                        TRANSQLSERVER = false;
                                        ParseSqlServerFlag = false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                    }
                                    break;
							}	
							// A check constraint reduction after any 60 or 67 reduction switches
							// SQL Server off.
							case 74://check
							case 81://check
							{
								if(repeatCheckFlag)
								{
									TRANSQLSERVER=false;
									ParseSqlServerFlag=false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
								}
								break;
							}
							// Any of these foreign-key reductions after one of 56 to 59 or 63 to
							// 66 switches SQL Server off.
							case 70://fk to
							case 71://reference
							case 72://fk period
							case 73:
							case 77://fk to
							case 78://reference
							case 79://fk period
							case 80:
							{
								if(repeatFKFlag)
								{
									TRANSQLSERVER=false;
									ParseSqlServerFlag=false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
								}
								break;
							}

						}//end of reductionIndex switch
					    #endregion
						#region 创建唯一索引 Unique 此处 只允许创建单个 Primary 作为唯一索引 (针对sqlserver)
						switch(reductionIndex)
						{
							// Only the table-level PRIMARY KEY production counts here, not the
							// column-level ones handled above.
							case (int)enumProduc.IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
							{
								sqlServerPkNum++;
								if(sqlServerPkNum>1)
								{
									TRANSQLSERVER=false;
									ParseSqlServerFlag=false;
                                        ParseSqlServerResult = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
								}
								break;
							}
						}//end of reductionIndex switch
                        #endregion
						#region 将约束名称后置
						switch(reductionIndex)
						{
							// Case 1 scans back to TABLE, puts back the first token after TABLE,
							// drops the second, and inserts '..' in its place. So TABLE t1 t2 rest
							// becomes TABLE t1 .. rest, with the lookahead still on top.
							case 1:
							{
								Stack smT=new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "TABLE")
                                        smT.Push(SqlServerTranSql.Pop());
								SqlServerTranSql.Push(smT.Pop());
								
								smT.Pop();
								SqlServerTranSql.Push("..");
								while(smT.Count>0) SqlServerTranSql.Push(smT.Pop());
								break;
							}
							// Cases 5 and 7 apply the same rewrite to the tokens after ON: ON k1
							// k2 rest becomes ON k1 .. rest.
							case 5:
							case 7:
							{
								Stack smK=new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "ON")
                                        smK.Push(SqlServerTranSql.Pop());
								SqlServerTranSql.Push(smK.Pop());
								smK.Pop();
								SqlServerTranSql.Push("..");
								while(smK.Count>0) SqlServerTranSql.Push(smK.Pop());
								break;
							}
							// This group applies the rewrite after REFERENCES, so REFERENCES r1 r2
							// rest becomes REFERENCES r1 .. rest.
							case 57:
							case 59:
							case 64:
							case 66:
							case 71:
							case 73:
							case 78:
							case 80:
							case 87:
							case 92:
							{
								Stack smR=new Stack();
                                    while (SqlServerTranSql.Peek().ToString() != "REFERENCES")
                                        smR.Push(SqlServerTranSql.Pop());
								SqlServerTranSql.Push(smR.Pop());
								smR.Pop();

								SqlServerTranSql.Push("..");
								while(smR.Count>0) SqlServerTranSql.Push(smR.Pop());
								break;
							}
						}//end of reductionIndex switch
                        #endregion
                        }
						#endregion

						#region oracle
						// Oracle reduce rewrites, using the same stack conventions as the SQL
						// Server block. Besides states 261 and 262, this block places the '^'
						// marker for states 214, 215 and 237 and for the state whose number equals
						// IndCHARINDEX_COMMA_ROWANOTHER, each with nonterminal index 20.
						if(TRANORACLE)
						{
							if ((ssTop == 214 && ssCodeSeq == 20) || (ssTop == 215 && ssCodeSeq == 20) || (ssTop == 261 && ssCodeSeq == 20) || (ssTop == 262 && ssCodeSeq == 20) || (ssTop == 237 && ssCodeSeq == 20) || (ssTop == (int)enumProduc.IndCHARINDEX_COMMA_ROWANOTHER && ssCodeSeq == 20))
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("^");
							}

							switch(reductionIndex)
							{
								// Reduction 275 replaces the three entries under the lookahead
								// with the literal 3.1415926; the DB2 block does the same for this
								// reduction.
								case 275:
								{
									object oPI = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("3.1415926");
									OracleTranSql.Push(oPI);
									break;
								}
								// NULLIF ( a ^ b ) becomes DECODE ( a , b , NULL , a ). b is
								// parked in sm3, while a is collected twice, into sm1 and sm2, by
								// pushing a Peek copy before each Pop, because DECODE needs the
								// first argument both as the test value and as the default.
								case 256:
								{
									Stack sm1 = new Stack();
									Stack sm2 = new Stack();
									Stack sm3 = new Stack();
									object oNI = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										sm3.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="NULLIF")
									{
										// Peek followed by Pop stores the same object in both
										// scratch stacks, so both copies come back in source
										// order.
										sm1.Push(OracleTranSql.Peek());
										sm2.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									sm1.Pop();
									sm2.Pop();
									OracleTranSql.Push("DECODE (");
									while(sm1.Count>0) OracleTranSql.Push(sm1.Pop());
									OracleTranSql.Push(",");
									while(sm3.Count>0) OracleTranSql.Push(sm3.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(sm2.Count>0) OracleTranSql.Push(sm2.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(oNI);
									break;
								}
								// ISNULL ( a ^ b ) becomes DECODE ( a , NULL , b , a ), which
								// yields b when a is NULL and a otherwise. The steps are those of
								// the NULLIF case except for the order in which the pieces are
								// pushed.
								case 257:
								{
									Stack sm1 = new Stack();
									Stack sm2 = new Stack();
									Stack sm3 = new Stack();
									object oIN = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										sm3.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="ISNULL")
									{
										sm1.Push(OracleTranSql.Peek());
										sm2.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									sm1.Pop();
									sm2.Pop();
									OracleTranSql.Push("DECODE (");
									while(sm1.Count>0) OracleTranSql.Push(sm1.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(sm3.Count>0) OracleTranSql.Push(sm3.Pop());
									OracleTranSql.Push(",");
									while(sm2.Count>0) OracleTranSql.Push(sm2.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(oIN);
									break;
								}
								// LOG10 ( x ) becomes LOG ( 10, x ). After everything down to
								// LOG10 is parked and the name is swapped, the first parked entry,
								// the '(' nearest LOG10, is pushed before the base '10,'.
								case 280:
								{
									Stack sm = new Stack();
									while(OracleTranSql.Peek().ToString()!="LOG10")
										sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("LOG");
									OracleTranSql.Push(sm.Pop());
									OracleTranSql.Push("10,");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
							}

							// Here the lookahead becomes '||', Oracle's concatenation operator,
							// for the same state where the SQL Server block uses '+'.
							if (ssTop == 243 && ssCodeSeq == 20)
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("||");
							}

							// This push adds '1 ,' above the lookahead instead of replacing it, so
							// the text ends up after the lookahead token in the output.
							if (ssTop == 202 && ssCodeSeq == 20)
								OracleTranSql.Push("1 ,");

							// '-' is likewise placed after the lookahead, and patternNullFlag
							// starts copying every later token into m_sData for reduction 326.
							if (ssTop == 203 && ssCodeSeq == 20)
							{
								OracleTranSql.Push("-");
								patternNullFlag = true;
							}

							switch(reductionIndex)
							{
								// CHAR ( n ) becomes CHR ( n ): only the name entry is swapped,
								// and the parked entries above it are restored unchanged.
								case 322:
								{
									Stack sm = new Stack();
									while(OracleTranSql.Peek().ToString()!="CHAR")
										sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("CHR");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								// CHARINDEX ( a ^ b ) becomes INSTR ( b , a ). The entry under the
								// lookahead is dropped, b goes to sm2, and a with its '(' goes to
								// sm1. The '(' is then dropped, so the searched string comes
								// first, as INSTR expects.
								case 310:
								{
									Stack sm1 = new Stack();
									Stack sm2 = new Stack();
									object oCI = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										sm2.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="CHARINDEX")
										sm1.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sm1.Pop();
									OracleTranSql.Push("INSTR (");
									while(sm2.Count>0) OracleTranSql.Push(sm2.Pop());
									OracleTranSql.Push(",");
									while(sm1.Count>0) OracleTranSql.Push(sm1.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(oCI);
									break;
								}
								// The three-argument form CHARINDEX ( a ^ b ^ c ) becomes INSTR (
								// b , a , c ). The two '^' markers split c into sm3, b into sm2
								// and a into sm1.
								case 311:
								{
									Stack sm1 = new Stack();
									Stack sm2 = new Stack();
									Stack sm3 = new Stack();
									object oCI = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										sm3.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										sm2.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="CHARINDEX")
										sm1.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sm1.Pop();
									OracleTranSql.Push("INSTR (");
									while(sm2.Count>0) OracleTranSql.Push(sm2.Pop());
									OracleTranSql.Push(",");
									while(sm1.Count>0) OracleTranSql.Push(sm1.Pop());
									OracleTranSql.Push(",");
									while(sm3.Count>0) OracleTranSql.Push(sm3.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(oCI);
									break;
								}
								// This is the same CONCAT removal as in the SQL Server block. With
								// the '||' separator placed above, CONCAT ( a || b ) becomes a ||
								// b.
								case 330:
								{
									object valdeZa = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(valdeZa);
									Stack sm = new Stack();
									while(OracleTranSql.Peek().ToString()!="CONCAT")
										sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sm.Pop();
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								// This pops the lookahead and the entry under it, pushes ',' and
								// replays m_sData from oldest to newest; ToArray lists a Stack
								// from the top, so the loop walks the array backwards. The replay
								// ends with the current lookahead, which was also recorded, so the
								// lookahead is back on top. m_sData is then emptied, but
								// patternNullFlag stays set.
								case 326:
								{
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",");
									object[] arrData = m_sData.ToArray();
									for(int iData = arrData.Length - 1; iData >= 0; iData--)
										OracleTranSql.Push(arrData[iData]);
									m_sData.Clear();
									break;
								}
								// Reductions 346 to 348 replace the entry under the lookahead with
								// USER; 349 replaces three entries with it.
								case 346:
								case 347:
								case 348:
								{
									object oSU = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(oSU);
									break;
								}
								case 349:
								{
									object oSU = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(oSU);
									break;
								}
							}

							switch(reductionIndex)
							{
								// Reductions 355 to 357 wrap the entry under the lookahead as
								// TO_DATE( v , fmt ), with a date, a time or a date-and-time
								// format respectively.
								case 355:
								{
									object oDM = OracleTranSql.Pop();
									object oDV = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(oDV);
									OracleTranSql.Push(", 'YYYY-MM-DD')");
									OracleTranSql.Push(oDM);
									break;
								}
								case 356:
								{
									object oDM = OracleTranSql.Pop();
									object oDV = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(oDV);
									OracleTranSql.Push(", 'HH24:MI:SS')");
									OracleTranSql.Push(oDM);
									break;
								}
								case 357:
								{
									object oDM = OracleTranSql.Pop();
									object oDV = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(oDV);
									OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(oDM);
									break;
								}
								// Reductions 359 to 361 replace the three entries under the
								// lookahead with SYSDATE, or with SYSDATE formatted as a date
								// string or as a time string.
								case 359:
								{
									object oCD = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("SYSDATE");
									OracleTranSql.Push(oCD);
									break;
								}
								case 360:
								{
									object oCD = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')");
									OracleTranSql.Push(oCD);
									break;
								}
								case 361:
								{
									object oCD = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");
									OracleTranSql.Push(oCD);
									break;
								}
								// Cases 299 to 308 drop the entry under the lookahead and push a
								// format plus two ')'. So a call F ( d ) whose name was rewritten
								// at shift time to TO_NUMBER(TO_CHAR ends as TO_NUMBER(TO_CHAR ( d
								// ,'DD') ) for 299.
								case 299:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 300:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'D')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 301:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DDD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 302:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'YYYY')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 303:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MM')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 304:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'WW')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 305:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'HH24')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 306:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MI')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								case 307:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'SS')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								// Reductions 351 and 352 add only one ')', which matches the
								// single-call TO_CHAR prefix used for MONTHNAME and DAYNAME.
								case 351:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MONTH')");
									OracleTranSql.Push(oDM);
									break;
								}
								case 352:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DAY')");
									OracleTranSql.Push(oDM);
									break;
								}
								case 308:
								{
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'Q')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(oDM);
									break;
								}
								// DATEADD ( a ^ b ) becomes ( a + ( b ) / 60 / 60 / 24 ). DATEADD
								// itself is popped, and the '(' parked next to it is discarded.
								// The argument b is treated as seconds, because adding a number to
								// an Oracle date adds days.
								case 362:
								{
									Stack smT,smD; 
									smT=new Stack();
									smD=new Stack();
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^")
										smD.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();

									while(OracleTranSql.Peek().ToString()!="DATEADD")
										smT.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();

									smT.Pop();

									OracleTranSql.Push("(");
									while(smT.Count>0) OracleTranSql.Push(smT.Pop());
									OracleTranSql.Push(" + ");
									OracleTranSql.Push(" ( ");
									while(smD.Count>0) OracleTranSql.Push(smD.Pop());
									OracleTranSql.Push(" ) ");
									OracleTranSql.Push(" / 60 / 60 / 24"); //将ss*60*60*24格式化成天数形式
									OracleTranSql.Push(")");

									OracleTranSql.Push(oDM);
									break;
								}
								// DATEDIFF ( a ^ b ) becomes ( a - b ) * 60 * 60 * 24, which turns
								// Oracle's day difference into seconds to match the SS part used
								// in the SQL Server rewrite.
								case 309:
								{
									Stack smT,smD; 
									smT=new Stack();
									smD=new Stack();
									object oDM = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while (OracleTranSql.Peek().ToString() != "^")
										smD.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();

									while (OracleTranSql.Peek().ToString() != "DATEDIFF")
										smT.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();

									smT.Pop();

									OracleTranSql.Push("(");
									while (smT.Count > 0) OracleTranSql.Push(smT.Pop());
									OracleTranSql.Push(" - ");
									while (smD.Count > 0) OracleTranSql.Push(smD.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(" * 60 * 60 * 24");
									OracleTranSql.Push(oDM);
									break;
								}
							}

							#region 将上述顶点替换为类型
							// CONVERT ( T , x ) becomes TO_NUMBER( x ). Everything above CONVERT
							// is parked and CONVERT is dropped; then parked entries are discarded
							// up to and including the first ',', which removes the '(' and the
							// type tokens. Finally x, the closing ')' and the lookahead are pushed
							// back.
							switch(reductionIndex)
							{
								case 286: //dtTinyint
								case 287: //dtSmallint
								case 288: //dtInteger
								case 289: //dtDecimal
								case 290: //dtNumeric
								{
									object oM=OracleTranSql.Pop();
									Stack sm=new Stack();
                                    while (OracleTranSql.Peek().ToString() != "CONVERT")
                                        sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_NUMBER(");
                                    while (sm.Peek().ToString() != ",")
                                        sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									OracleTranSql.Push(oM);
									break;
								}
								// Date and time target types follow the same steps but open with
								// TO_CHAR( instead.
								case 333: //dtDate
								case 334: //dtDateTime
								case 335: //dtTime
								case 336: //dtYear
								{
									object oM = OracleTranSql.Pop();
									Stack sm=new Stack();
                                    while (OracleTranSql.Peek().ToString() != "CONVERT")
                                        sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(");
                                    while (sm.Peek().ToString() != ",")
                                        sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									OracleTranSql.Push(oM);
									break;
								}
								// Here the entry under the lookahead is dropped, and exactly three
								// parked entries (the '(', one type token and the ',') are
								// discarded. A date-and-time format with its own ')' is then
								// pushed, so CONVERT ( T , x ) becomes TO_DATE( x ,'YYYY-MM-DD
								// HH24:MI:SS').
								case 363:
								{
									object o = OracleTranSql.Pop();
									OracleTranSql.Pop();
									Stack sm = new Stack();
									while(OracleTranSql.Peek().ToString() != "CONVERT") 
										sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									sm.Pop(); //(
									sm.Pop(); 
									sm.Pop(); //,
									while(sm.Count > 0)
										OracleTranSql.Push(sm.Pop());
									OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(o);
									break;
								}
							}
							#endregion

							// Oracle column types. 32 and 36 replace a single type token with
							// VARCHAR2(1) or NVARCHAR2(1), while 33 and 37 rename VARCHAR and
							// NVARCHAR and keep what follows. 38 and 39 map to RAW, 40 and 41 map
							// to LONG RAW, 48 to 50 map to NUMBER forms, 51 and 52 rename DECIMAL
							// to NUMBER, and 53 gives DATE.
							switch(reductionIndex)
							{
								case 32:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("VARCHAR2(1)");
									OracleTranSql.Push(oBI);
									break;
								}
								case 33:
								{
									Stack sm=new Stack();
                                        while (OracleTranSql.Peek().ToString() != "VARCHAR")
                                            sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("VARCHAR2");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								case 36:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NVARCHAR2(1)");
									OracleTranSql.Push(oBI);
									break;
								}
								case 37:
								{
									Stack sm=new Stack();
                                        while (OracleTranSql.Peek().ToString() != "NVARCHAR")
                                            sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("NVARCHAR2");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								case 38:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("RAW( 1 )");
									OracleTranSql.Push(oBI);
									break;
								}
								case 39:
								{
									Stack sm=new Stack();
                                        while (OracleTranSql.Peek().ToString() != "BINARY")
                                            sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("RAW");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								case 40:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("LONG RAW");
									OracleTranSql.Push(oBI);
									break;
								}
								// For 41, everything between VARBINARY and the lookahead,
								// including any length, is discarded before LONG RAW is pushed,
								// because LONG RAW takes no size.
								case  41:
								{
									object oBI=OracleTranSql.Pop();
                                        while (OracleTranSql.Peek().ToString() != "VARBINARY")
                                            OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("LONG RAW");
									OracleTranSql.Push(oBI);
									break;
								}
								// For 43, 45 and 47, the size clause after BLOB, CLOB or NCLOB is
								// discarded but, unlike in the SQL Server block, the keyword
								// itself is kept.
								case 43:
								{
									object oBI=OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="BLOB")  OracleTranSql.Pop();
									OracleTranSql.Push(oBI);
									break;
								}

								case 45:
								{
									object oBI=OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="CLOB")  OracleTranSql.Pop();
									OracleTranSql.Push(oBI);
									break;
								}
								case 47:
								{
									object oBI=OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="NCLOB")  OracleTranSql.Pop();
									OracleTranSql.Push(oBI);
									break;
								}
								case 48:
								case 49:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER(10)");
									OracleTranSql.Push(oBI);
									break;
								}
								case 50:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER(38,0)");
									OracleTranSql.Push(oBI);
									break;
								}
								case 51:
								case 52:
								{
									Stack sm=new Stack();
                                        while (OracleTranSql.Peek().ToString() != "DECIMAL")
                                            sm.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER");
									while(sm.Count>0)
										OracleTranSql.Push(sm.Pop());
									break;
								}
								case 53:
								{
									object oBI=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("DATE");
									OracleTranSql.Push(oBI);
									break;
								}

							}

						#region  记录状态及错误(针对oracle)
						// The constraint bookkeeping is identical to the SQL Server block, but
						// here only the Oracle output is switched off.
						switch(reductionIndex)
						{
							case 54:
							case 61:
							{
                                    repeatUniqueFlag = true;
                                    break;
							}
							case 55:
							case 62:
							{
                                    repeatPriFlag = true;
								break;
							}
							case 60:
							case 67:
							{
                                    repeatCheckFlag = true;
								break;
							}
							case 56:
							case 57:
							case 58:
							case 59:
							case 63:
							case 64:
							case 65:
							case 66:
							{
                                    repeatFKFlag = true;
								break;
							}

							case 68://unique
							case 75://primary
							{
                                    if (repeatUniqueFlag)
                                    {
                                        TRANORACLE = false;
                                        ParseOracleFlag = false;
                                        ParseOracleResult = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
                                    }
                                    else if (repeatPriFlag)
                                    {
                                        TRANORACLE = false;
                                        ParseOracleFlag = false;
                                        ParseOracleResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                    }
									break;
							}

							case 69://primary
							case 76://unique
							{
								if(repeatPriFlag)
								{
									TRANORACLE=false;
									ParseOracleFlag=false;
                                        ParseOracleResult = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
								}
                                    else if (repeatUniqueFlag)
                                    {
                                        TRANORACLE = false;
                                        ParseOracleFlag = false;
                                        ParseOracleResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                    }
                                    break;
							}	
							case 74://check
							case 81://check
							{
								if(repeatCheckFlag)
								{
									TRANORACLE=false;
									ParseOracleFlag=false;
                                        ParseOracleResult = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
								}
								break;
							}
							case 70://fk to
							case 71://reference
							case 72://fk period
							case 73:
							case 77://fk to
							case 78://reference
							case 79://fk period
							case 80:
							{
								if(repeatFKFlag)
								{
									TRANORACLE=false;
									ParseOracleFlag=false;
                                        ParseOracleResult = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
								}
								break;
							}

						}//end of reductionIndex switch
						#endregion
						#region 创建唯一索引 Unique 此处 只允许创建单个 Primary 作为唯一索引(针对oracle)
						// A second table-level PRIMARY KEY switches Oracle off once oraclePkNum
						// reaches 2.
						switch(reductionIndex)
						{
							case (int)enumProduc.IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
							{
								oraclePkNum++;
								if(oraclePkNum>1)
								{
									TRANORACLE=false;
									ParseOracleFlag=false;
                                        ParseOracleResult = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
								}
								break;
							}
						}//end of reductionIndex swtich
						#endregion	
						#region 将约束名称后置(针对oracle)
						// For these reductions, KEY and the entry directly under it are removed,
						// while everything after KEY, the lookahead included, is restored in
						// order.
						switch(reductionIndex)
						{
							case 58:
							case 59:
							case 65:
							case 66:
							case 72:
							case 73:
							case 79:
							case 80:
							{
								Stack sm=new Stack();
                                    while (OracleTranSql.Peek().ToString() != "KEY")
                                        sm.Push(OracleTranSql.Pop());
								OracleTranSql.Pop();
								OracleTranSql.Pop();
								while(sm.Count>0)
									OracleTranSql.Push(sm.Pop());
								break;
							}
						}//end of reductionIndex switch
						#endregion
						}
						#endregion

						#region DB2语法转换
						// DB2 reduce rewrites. Only states 261 and 262 place the '^' marker in
						// this block, so the DATEADD and DATEDIFF handlers below rely on those
						// states for their separator.
						if(TRANDB2)
						{
							if ((ssTop == 261 && ssCodeSeq == 20) || (ssTop == 262 && ssCodeSeq == 20))
							{
								DB2TranSql.Pop();
								DB2TranSql.Push("^");
							}

							switch(reductionIndex)
							{
								case 275:
								{
									object oPI = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("3.1415926");
									DB2TranSql.Push(oPI);
									break;
								}
							}

							switch(reductionIndex)
							{
								// Reductions 345 to 348 replace the entry under the lookahead with
								// CURRENT SQLID; 349 replaces three entries with it.
								case 345:
								case 346:
								case 347:
								case 348:
								{
									object oSU = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(oSU);
									break;
								}
								case 349:
								{
									object oSU = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(oSU);
									break;
								}
							}

							switch(reductionIndex)
							{
								// Reductions 360, 361 and 359 replace the three entries under the
								// lookahead with the DB2 special registers CURRENT DATE, CURRENT
								// TIME and CURRENT TIMESTAMP.
								case 360:
								{
									object oCD = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT DATE");
									DB2TranSql.Push(oCD);
									break;
								}
								case 361:
								{
									object oCD = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIME");
									DB2TranSql.Push(oCD);
									break;
								}
								case 359:
								{
									object oCD = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIMESTAMP");
									DB2TranSql.Push(oCD);
									break;
								}
								// DATEADD ( a ^ b ) becomes ( a + ( b ) SECOND ), a DB2 labeled
								// duration, so b is again treated as a number of seconds.
								case 362:
								{
									Stack smT,smD; 
									smT=new Stack();
									smD=new Stack();
									object oSM = DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="^")
										smD.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();

									while(DB2TranSql.Peek().ToString()!="DATEADD")
										smT.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();

									smT.Pop();

									DB2TranSql.Push("(");
									while(smT.Count>0) DB2TranSql.Push(smT.Pop());
									DB2TranSql.Push(" + ");
									DB2TranSql.Push(" ( ");
									while(smD.Count>0) DB2TranSql.Push(smD.Pop());
									DB2TranSql.Push(" ) ");
									DB2TranSql.Push(" SECOND"); 
									DB2TranSql.Push(")");

									DB2TranSql.Push(oSM);
									break;
								}
								// DATEDIFF ( a ^ b ) becomes ( ( DAYS( a ) - DAYS( b ) ) * 60 * 60
								// * 24 + MIDNIGHT_SECONDS( a ) - MIDNIGHT_SECONDS( b ) ), a
								// seconds difference built from whole days plus seconds since
								// midnight. Each argument is needed twice, so each is collected
								// into two stacks.
								case 309:
								{
									Stack smT,smD; 
									smT=new Stack();
									smD=new Stack();

									Stack s1 = new Stack();
									Stack s2 = new Stack();
									object oSM = DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="^")
									{
										// s2 and smD both receive b, and smT and s1 both receive a
										// with its '('. The two Pop calls after the scans drop
										// that '(' from both copies of a.
										s2.Push(DB2TranSql.Peek());
										smD.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="DATEDIFF")
									{
										smT.Push(DB2TranSql.Peek());
										s1.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();

									smT.Pop();
									s1.Pop();
									
									DB2TranSql.Push("(");
									DB2TranSql.Push("(");
									DB2TranSql.Push("DAYS(");
									while(smT.Count>0) 
										DB2TranSql.Push(smT.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");
									DB2TranSql.Push("DAYS(");
									while(s2.Count>0) 
										DB2TranSql.Push(s2.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");
									DB2TranSql.Push(" * 60 * 60 * 24");
									DB2TranSql.Push(" + ");
									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(s1.Count>0) 
										DB2TranSql.Push(s1.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");
									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(smD.Count>0) 
										DB2TranSql.Push(smD.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");
									DB2TranSql.Push(oSM);
									break;
								}					
							}

							// DB2 CONVERT uses the same cut as the Oracle one, keeping the
							// lookahead and discarding the parked entries through the first ','.
							// 286 and 287 open INTEGER(, 288 to 290 open DECIMAL(, 333 to 336 open
							// CHAR( and 363 opens TIMESTAMP(.
							switch(reductionIndex)
							{
								case 286:
								case 287:
								{
									object oM = DB2TranSql.Pop();
									Stack sm = new Stack();
									while (DB2TranSql.Peek().ToString() != "CONVERT")
										sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("INTEGER(");
									while (sm.Peek().ToString() != ",")
										sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push(oM);
									break;
								}
								case 288:
								case 289:
								case 290:
								{
									object oM = DB2TranSql.Pop();
									Stack sm = new Stack();
									while (DB2TranSql.Peek().ToString() != "CONVERT")
										sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("DECIMAL(");
									while (sm.Peek().ToString() != ",")
										sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push(oM);
									break;
								}
								case 333:
								case 334:
								case 335:
								case 336:
								{
									object oM = DB2TranSql.Pop();
									Stack sm = new Stack();
									while (DB2TranSql.Peek().ToString() != "CONVERT")
										sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR(");
									while (sm.Peek().ToString() != ",")
										sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push(oM);
									break;
								}
								// Unlike the Oracle 363 case, the entry under the lookahead is
								// kept, and the type is cut through the first ',', so CONVERT ( T
								// , x ) becomes TIMESTAMP( x ) with no format string.
								case 363:
								{
									object oM = DB2TranSql.Pop();
									Stack sm = new Stack();
									while (DB2TranSql.Peek().ToString() != "CONVERT")
										sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("TIMESTAMP(");
									while (sm.Peek().ToString() != ",")
										sm.Pop();
									sm.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push(oM);
									break;
								}
							}

							// DB2 column types: 32 and 36 become VARCHAR( 1 ), 38 becomes CHAR( 1
							// ) FOR BIT DATA, and 40 becomes VARCHAR( 1 ) FOR BIT DATA, each as a
							// single-entry swap under the lookahead.
							switch(reductionIndex)
							{
								case 32:
								case 36:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR( 1 )");
									DB2TranSql.Push(oBI);
									break;
								}
								case 38:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR( 1 ) FOR BIT DATA");
									DB2TranSql.Push(oBI);
									break;
								}
								case 39:
								{
									Stack sm=new Stack();
                                        // BINARY(n) becomes CHAR(n) FOR BIT DATA, with the
                                        // lookahead kept on top.
									object oBI=DB2TranSql.Pop();
                                        while (DB2TranSql.Peek().ToString() != "BINARY")
                                            sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR");
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push("FOR BIT DATA");
									DB2TranSql.Push(oBI);
									break;
								}
								case 40:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR( 1 ) FOR BIT DATA");
									DB2TranSql.Push(oBI);
									break;
								}
								// VARBINARY with its length becomes VARCHAR with the same length
								// followed by FOR BIT DATA, with the lookahead kept on top.
								case  41:
								{
									Stack sm = new Stack();
									object oBI=DB2TranSql.Pop();
										while (DB2TranSql.Peek().ToString() != "VARBINARY")
                                            sm.Push(DB2TranSql.Pop());
										DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR");
										while (sm.Count > 0)
                                            DB2TranSql.Push(sm.Pop());
									DB2TranSql.Push("FOR BIT DATA");
									DB2TranSql.Push(oBI);
									break;
								}
								// Reductions 42 and 44 swap the entry under the lookahead for a
								// LOB type with a fixed 2 M size, and 53 swaps it for TIMESTAMP.
								case 42:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("BLOB(2 M)");
									DB2TranSql.Push(oBI);
									break;
								}
								case 44:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CLOB(2 M)");
									DB2TranSql.Push(oBI);
									break;
								}
								case 53:
								{
									object oBI=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("TIMESTAMP");
									DB2TranSql.Push(oBI);
									break;
								}
							}

						#region DB2State
							// The constraint bookkeeping is the same as in the other two blocks,
							// but here only the DB2 output is switched off.
							switch(reductionIndex)
							{
								case 54:
								case 61:
								{
                                        repeatUniqueFlag = true;
									break;
								}
								case 55:
								case 62:
								{
                                        repeatPriFlag = true;
									break;
								}
								case 60:
								case 67:
								{
                                        repeatCheckFlag = true;
									break;
								}
								case 56:
								case 57:
								case 58:
								case 59:
								case 63:
								case 64:
								case 65:
								case 66:
								{
                                        repeatFKFlag = true;
									break;
								}

								case 68://unique
								case 75://primary
								{
                                        if (repeatUniqueFlag)
                                        {
                                            TRANDB2 = false;
                                            ParseDB2Flag = false;
                                            ParseDB2Result = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
                                        }
                                        else if (repeatPriFlag)
                                        {
                                            TRANDB2 = false;
                                            ParseDB2Flag = false;
                                            ParseDB2Result = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                        }
                                        break;
								}

								case 69://primary
								case 76://unique
								{
									if(repeatPriFlag)
									{
										TRANDB2=false;
										ParseDB2Flag=false;
                                            ParseDB2Result = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}
                                        else if (repeatUniqueFlag)
                                        {
                                            TRANDB2 = false;
                                            ParseDB2Flag = false;
                                            ParseDB2Result = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
                                        }
                                        break;
								}	
								case 74://check
								case 81://check
								{
									if(repeatCheckFlag)
									{
										TRANDB2=false;
										ParseDB2Flag=false;
                                            ParseDB2Result = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									break;
								}
								case 70://fk to
								case 71://reference
								case 72://fk period
								case 73:
								case 77://fk to
								case 78://reference
								case 79://fk period
								case 80:
								{
									if(repeatFKFlag)
									{
										TRANDB2=false;
										ParseDB2Flag=false;
                                            ParseDB2Result = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									break;
								}

							}//end of reductionIndex switch
						#endregion

						#region DB2PrimaryKey
							// A second table-level PRIMARY KEY switches DB2 off once db2PkNum
							// reaches 2.
							switch(reductionIndex)
							{
								case (int)enumProduc.IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
								{
									db2PkNum++;
									if(db2PkNum>1)
									{
										TRANDB2=false;
										ParseDB2Flag=false;
                                            ParseDB2Result = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
									}
									break;
								}
							}
						#endregion

						#region 将约束名称后置(针对DB2)
							switch(reductionIndex)
							{
								// Reductions 20 and 26 remove the entry directly under the
								// lookahead.
								case 20:
								case 26:
								{
									object oSM=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push(oSM);
									break;
								}
								// Reductions 21 and 27 remove the nearest NULL entry and keep
								// everything above it in order.
								case 21:
								case 27:
								{
									Stack sm=new Stack();
                                        while (DB2TranSql.Peek().ToString() != "NULL")
                                            sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									break;
								}
							}

							// As in the Oracle block, KEY and the entry under it are removed for
							// these reductions.
							switch(reductionIndex)
							{
								case 58:
								case 59:
								case 65:
								case 66:
								case 72:
								case 73:
								case 79:
								case 80:
								{
									Stack sm=new Stack();
                                        while (DB2TranSql.Peek().ToString() != "KEY")
                                            sm.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(sm.Count>0)
										DB2TranSql.Push(sm.Pop());
									break;
								}
							}
						#endregion
						}
						#endregion
					}

				}
				#endregion

                // The result is chosen by which target flags are still on, in the fixed order SQL
                // Server, Oracle, DB2, Sybase, so when several targets are enabled only the first
                // one's text is returned here.
                if (TRANSQLSERVER) return this.TranSqlServerSql;
                if (TRANORACLE) return this.TranOracleSql;
                if (TRANDB2) return this.TranDB2Sql;
                if (TRANSYBASE) return this.TranSybaseSql;

                // Reached only when every target flag is off, either because none was set or
                // because constraint errors switched off every enabled target; the message carries
                // the input SQL and dbType.
                throw new Exception("Translate sql error ,sql:" + sqlStr + ",dbType:" + dbType);
            }
		}
		#endregion
	}
}
