/*
 * Parses one SQL statement with a table-driven LR parser and, during the parse, rewrites the token
 * stream into SQL Server, Oracle and DB2 dialects. A Sybase stack also receives every token but
 * gets no rewrites here. The tokenizer supplies lexemes, and the ACTION and GOTO tables drive
 * shifts and reductions on a state stack. Each newly read token is copied onto the stack of every
 * enabled target. Reductions, picked out by production number or by the pair (exposed state,
 * left-side nonterminal), reorder or replace tokens in those stacks, and a target whose constraint
 * checks fail is switched off with a message. The method returns the translation of the first
 * target still enabled.
 */
using System;
using System.Collections;

namespace DataAccessModel.SqlTranslator
{
	public partial class Alter
	{
		/// <summary>
		/// Returns the translated SQL of the first enabled target, checked in the order SQL Server,
		/// Oracle, DB2, Sybase. The TRAN* flags and the per-target stacks are instance state shared
		/// with the Yield* methods and the TranXxxSql properties.
		/// </summary>
		public string Parse(string sqlStr,string dbType)
		{
			// Locking on the instance serializes Parse calls, because the source text, the
			// per-target stacks, the flags and the result strings are all instance fields that one
			// parse mutates throughout.
			lock(this)
			{
				// nID, nOraID and nDB2ID count table-level primary key constraints separately per
				// target. A single counter would be bumped once per enabled target on the same
				// reduction and report a duplicate too early.
				int i=0,nID=0,nOraID=0,nDB2ID=0;
				// dt1 and dt2 bracket each tokenizer call so that m_Ts accumulates only the time
				// spent reading tokens, across calls as well.
				DateTime dt1 = DateTime.Now;
				DateTime dt2;

				// Both inputs are stored in fields so that the members that build the results can
				// see the statement being translated.
				_srcSql = sqlStr;
				_dbType = dbType;
                Tokenizer tSql = new Tokenizer(_srcSql);
				// Counts loop iterations (actions taken) for this call only.
				IterCount=0;

				// Once bTokens is set by the Oracle state 216 rule, every later token is also
				// recorded here, and Oracle production 344 replays and clears them.
				System.Collections.Stack stackTokens = new Stack();
				Boolean bTokens = false;

				// Column-constraint flags are shared by all three targets and live for the whole
				// call, so a UNIQUE seen anywhere earlier in the statement counts against a later
				// one. Each target's switch sets them again, which is harmless because setting a
				// flag to true twice changes nothing.
				Boolean bUnique  = false,
					bPri = false,
					bCheck = false,
					bFor = false;

				// The LR state stack holds boxed ints and starts in state 0. Its top is always the
				// current parser state.
				ArrayList notes = new ArrayList();
				notes.Add((int)0);


				dt1 = DateTime.Now;
				// Reads the first token before the loop, so the lookahead exists before the first
				// ACTION lookup.
				tSql.getString();
				dt2 = DateTime.Now;
				m_Ts = m_Ts + (dt2 - dt1);

				string sToken = tSql.STOKEN;
				// Every enabled target stack gets the same token text. Each one therefore mirrors
				// the raw token stream until a rewrite changes it.
				if(TRANSQLSERVER) SqlServerTranSql.Push(sToken);
				if(TRANORACLE) OracleTranSql.Push(sToken);
				if(TRANDB2) DB2TranSql.Push(sToken);
				if(TRANSYBASE) SybaseTranSql.Push(sToken);

				while(true)
				{
					IterCount++;
					// Looks up the action for the current state and the terminal index of the
					// lookahead's lexical class. The entry is "Acc", null (no action, a syntax
					// error), "sN" for shift to state N, or "rN" for reduce by production N.
					string MID = ACTION[(int)notes[notes.Count-1],(int)sTerColl.IndexOf(tSql.LEX)];
                
					if(MID=="Acc")
					{
						// On acceptance the result builders run for SQL Server, Oracle and DB2,
						// but not for Sybase, and the loop ends.
						ParseFlag= true;
						ParseResult = "Parse succeed!";
						YieldSqlServerResult();
						YieldOracleResult();
						YieldDB2Result();
						break;
					}
					else if (MID==null)
					{
						// A missing table entry ends the parse as a failure, and the message
						// quotes the current token text. The result builders still run, so
						// per-target results are produced in both outcomes.
						ParseFlag = false;
						ParseResult = "Sorry,sysntax errors beside \"" + tSql.STOKEN+"\".";
						YieldSqlServerResult();
						YieldOracleResult();
						YieldDB2Result();
						break;
					}
					else if (MID.StartsWith("s"))
					{
						if(bDebug) TestInput(notes,tSql.LEX);
                    

						// For example, "s42" pushes state 42. Parsing the digits after the prefix
						// assumes a well-formed table entry.
						i=int.Parse(MID.Remove(0,1));//去除前外的's'
						notes.Add(i);
                    
						dt1 = DateTime.Now;
						// Shifting consumes the lookahead and reads the next token. After this
						// step the top of each target stack is always the new, not yet shifted,
						// lookahead, so later reductions find it above the phrase being reduced.
						tSql.getString();
						dt2 = DateTime.Now;
						m_Ts = m_Ts + (dt2 - dt1);                    
						string c = tSql.STOKEN;
						if(TRANSQLSERVER) SqlServerTranSql.Push(c);
						if(TRANORACLE) OracleTranSql.Push(c);
						if(TRANDB2) DB2TranSql.Push(c);
						if(TRANSYBASE) SybaseTranSql.Push(c);

						// Recording is only active after the Oracle state 216 rule has turned it
						// on.
						if(bTokens) 
						{
							stackTokens.Push(c);
						}


						// LEX is the lexical class of the token just read. Because that token is
						// on top of each stack, a Pop and a Push here rename only that token, and
						// the text of that one token is swapped.
						string temp = tSql.LEX;
						if(TRANSQLSERVER)
							switch(temp)
							{
								case "LCASE":
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("LOWER");
									break;
								case "LENGTH":
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("LEN");
									break;
								case "UCASE":
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("UPPER");
									break;
								case "||":
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("+");
									break;
								case "NOW":
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("GETDATE");
									break;
							}

						// For Oracle the date-part functions are opened as TO_NUMBER(TO_CHAR so
						// that the matching reduction (productions 317 to 326) can later add the
						// format mask and one extra closing parenthesis.
						if(TRANORACLE)
							switch(temp)
							{
								case "CELLING":
									OracleTranSql.Pop();
									OracleTranSql.Push("CEIL");
									break;
								case "LOG":
									OracleTranSql.Pop();
									OracleTranSql.Push("LN");
									break;
								case "LCASE":
									OracleTranSql.Pop();
									OracleTranSql.Push("LOWER");
									break;
								case "UCASE":
									OracleTranSql.Pop();
									OracleTranSql.Push("UPPER");
									break;
								case "SUBSTRING":
								case "LEFT":
								case "RIGHT":
									OracleTranSql.Pop();
									OracleTranSql.Push("SUBSTR");
									break;
								case "CEILING":
									OracleTranSql.Pop();
									OracleTranSql.Push("CEIL");
									break;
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
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_NUMBER(TO_CHAR");
									break;
								case "DAYNAME":
								case "MONTHNAME":
									OracleTranSql.Pop();
									// The reduction adds only one closing part, the ",'MONTH')" or
									// ",'DAY')" mask, because no TO_NUMBER wrapper is opened.
									OracleTranSql.Push("TO_CHAR");
									break;
								default:
									break;
							}

						// DB2 renames keep the token position and replace only its text, as for
						// the other targets.
						if(TRANDB2)
						{
							switch(temp)
							{
								case "ISNULL":
									DB2TranSql.Pop();
									DB2TranSql.Push("COALESCE");
									break;

								case "SUBSTRING":
									DB2TranSql.Pop();
									DB2TranSql.Push("SUBSTR");
									break;

								case "CHARINDEX":
									DB2TranSql.Pop();
									DB2TranSql.Push("LOCATE");
									break;

								case "DAYOFMONTH":
									DB2TranSql.Pop();
									DB2TranSql.Push("DAY");
									break;

								case "NVARCHAR":
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR");
									break;

								case "NCHAR":
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR");
									break;

								case "NCLOB":
									DB2TranSql.Pop();
									DB2TranSql.Push("CLOB");
									break;
							}

							// When the tokenizer reports type 5, leading n and N characters are
							// stripped from the DB2 copy only. TrimStart removes every leading n
							// or N, so a token beginning "nN" loses both characters.
							if(tSql.TYPE == 5)
							{
								string sVal = DB2TranSql.Pop().ToString();
								DB2TranSql.Push(sVal.TrimStart(new char[]{'n','N'}));
							}
						}
					}
					else if(MID.StartsWith("r"))
					{
						if(bDebug) TestReduction(notes,tSql.LEX);
                    
						// Reduction: the number after the 'r' selects the production to apply.
						int j=int.Parse(MID.Remove(0,1));//去除前外的'r'
						if(bDebug) OutProduction(j);
						// The right-side length of the production decides how many states come off
						// the stack. For example, with notes [0,4,12,30] and a right side of 2,
						// states 12 and 30 are removed, 4 is exposed, and GOTO[4,nIndex] is
						// pushed.
						int rlength = ((sProduc)this.Production[j]).rPro.Length;//获得产生式右边长度
						notes.RemoveRange(notes.Count-rlength,rlength);//删除Stack中右侧长度的元素
						// sIndex (the exposed state) and nIndex (the left-side nonterminal) are
						// reused below as keys for the state-based rewrite rules. These rules fire
						// on the pair itself, not on a production number.
						int sIndex = (int)notes[notes.Count-1];//目前栈顶存的
						int nIndex = sNonTerColl.IndexOf(((sProduc)this.Production[j]).lPro );//角标
						notes.Add(GOTO[sIndex,nIndex]);	
						if(bDebug)
						{
							Console.Write("GOTO[");Console.Write(sIndex);Console.Write(",");Console.Write(nIndex);Console.Write("]");Console.Write("=");Console.Write(GOTO[sIndex,nIndex]);Console.WriteLine();	
						}
						// Most rewrites below first pop the lookahead, which sits above the
						// reduced phrase, and push it back at the end so it stays last. Marker
						// searches use Peek, which throws InvalidOperationException on an emptied
						// Stack, so the marker keyword must be present with exactly the text
						// compared.
						if (TRANSQLSERVER)
						{
							//将POWER + -~ 运算符替换成^ 
							if((sIndex == 276 && nIndex==18) || (sIndex==277 && nIndex == 18))
							{
								// The token replaced is the lookahead that follows the
								// just-reduced phrase. Several later rewrites look for this ^
								// marker to split argument lists.
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("^");
							}

							// Same idea: the lookahead after the reduced phrase becomes %. The MOD
							// reduction then removes the function name, so "MOD ( a , b )" ends as
							// "( a % b )".
							if(sIndex == 247 && nIndex == 18) {
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("%");
							}

							if(j==IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri)
							{
								// The lookahead is popped and pushed straight back, so the stack
								// is left as it was before the MOD search.
								object o1 =  SqlServerTranSql.Pop();
								SqlServerTranSql.Push(o1);

								//堆栈反转
								Stack stackTMP = new Stack();
								// Tokens above MOD are parked in reverse, and popping them back
								// restores their original order once MOD itself has been dropped.
								while(SqlServerTranSql.Peek().ToString()!="MOD")
								{
									stackTMP.Push(SqlServerTranSql.Pop());	
								}
								SqlServerTranSql.Pop();
								while(stackTMP.Count > 0)
								{
									SqlServerTranSql.Push(stackTMP.Pop());
								}
							}
						
							// Replaces the lookahead after the reduced phrase with +. Together
							// with the CONCAT reduction below, "CONCAT ( a , b ) x" becomes "a + b
							// x".
							if(sIndex==258 && nIndex== 18)
							{
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("+");
							}

							if(j==IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp)
							{
								// Removes the closing parenthesis under the lookahead and keeps
								// the lookahead on top.
								object o1 = SqlServerTranSql.Pop();
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push(o1);

								//堆栈反转
								Stack stackTMP = new Stack();
								while(SqlServerTranSql.Peek().ToString()!="CONCAT")
								{
									stackTMP.Push(SqlServerTranSql.Pop());	
								}
								SqlServerTranSql.Pop();
								// Discards the token that sat directly above CONCAT (the opening
								// parenthesis), so only the arguments return to the stack.
								stackTMP.Pop();
								while(stackTMP.Count > 0)
								{
									SqlServerTranSql.Push(stackTMP.Pop());
								}
							}

							switch(j)
							{
								// Productions 378 and 379 replace the three tokens under the
								// lookahead with one fixed CONVERT expression. The lookahead is
								// saved and pushed back after it.
								case 378:
									object tmp1 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");
									SqlServerTranSql.Push(tmp1);
									break;
								case 379:
									object tmp2 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");
									SqlServerTranSql.Push(tmp2);
									break;
								case 317:
									// Date-part rewrite pattern: park the tokens down to the
									// function name, drop the name, replace the first parked token
									// with a DATEPART prefix, then restore. "DAYOFMONTH ( d ) x"
									// becomes "DATEPART ( DAY , d ) x".
									object od1 = SqlServerTranSql.Pop();
									Stack st1 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFMONTH") st1.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									// The first token popped from st1 is the one that sat just
									// above the name, which is the token being replaced by the
									// prefix.
									st1.Pop();
									st1.Push("DATEPART ( DAY ,");
									while(st1.Count>0) SqlServerTranSql.Push(st1.Pop());
									SqlServerTranSql.Push(od1);
									break;
								case 319:
									object oy2 = SqlServerTranSql.Pop();
									Stack sy2 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFYEAR") sy2.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sy2.Pop();
									sy2.Push("DATEPART ( DY ,");
									while(sy2.Count>0) SqlServerTranSql.Push(sy2.Pop());
									SqlServerTranSql.Push(oy2);
									break;
								case 318:
									object of3 = SqlServerTranSql.Pop();
									Stack sf3 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFWEEK") sf3.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf3.Pop();
									sf3.Push("DATEPART ( DW ,");
									while(sf3.Count>0) SqlServerTranSql.Push(sf3.Pop());
									SqlServerTranSql.Push(of3);
									break;
								case 323:
									object of7 = SqlServerTranSql.Pop();
									Stack sf7 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="HOUR") sf7.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf7.Pop();
									sf7.Push("DATEPART ( HH ,");
									while(sf7.Count>0) SqlServerTranSql.Push(sf7.Pop());
									SqlServerTranSql.Push(of7);
									break;
								case 324:
									object of8 = SqlServerTranSql.Pop();
									Stack sf8 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="MINUTE") sf8.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf8.Pop();
									sf8.Push("DATEPART ( MI ,");
									while(sf8.Count>0) SqlServerTranSql.Push(sf8.Pop());
									SqlServerTranSql.Push(of8);
									break;
								case 326:
									object of10 = SqlServerTranSql.Pop();
									Stack sf10 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="QUARTER") sf10.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf10.Pop();
									sf10.Push("DATEPART ( QQ ,");
									while(sf10.Count>0) SqlServerTranSql.Push(sf10.Pop());
									SqlServerTranSql.Push(of10);
									break;
								case 325:
									object of9 = SqlServerTranSql.Pop();
									Stack sf9 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="SECOND") sf9.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf9.Pop();
									sf9.Push("DATEPART ( SS ,");
									while(sf9.Count>0) SqlServerTranSql.Push(sf9.Pop());
									SqlServerTranSql.Push(of9);
									break;
								case 322:
									object of4 = SqlServerTranSql.Pop();
									Stack sf4 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="WEEK") sf4.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									sf4.Pop();
									sf4.Push("DATEPART ( WK ,");
									while(sf4.Count>0) SqlServerTranSql.Push(sf4.Pop());
									SqlServerTranSql.Push(of4);
									break;								
								// DATENAME follows the same park, replace and restore pattern as
								// the DATEPART cases above.
								case 370:
									object odnamx = SqlServerTranSql.Pop();
									Stack stkdn1 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYNAME") stkdn1.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									stkdn1.Pop();
									stkdn1.Push("DATENAME ( DW ,");
									while(stkdn1.Count>0) SqlServerTranSql.Push(stkdn1.Pop());
									SqlServerTranSql.Push(odnamx);
									break;
								case 369:
									object omnam1 = SqlServerTranSql.Pop();
									Stack stk1 = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="MONTHNAME") stk1.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									stk1.Pop();
									stk1.Push("DATENAME ( MM ,");
									while(stk1.Count>0) SqlServerTranSql.Push(stk1.Pop());
									SqlServerTranSql.Push(omnam1);
									break;									

								case 327:
									Stack timestampdiff111 = new Stack();
									Stack stack999 = new Stack();
									// Pops the lookahead and the token under it, then splits the
									// arguments at the ^ marker. "DATEDIFF ( a ^ b ) x" becomes
									// "DATEDIFF ( SS, b , a ) x", with the arguments emitted in
									// reverse order.
									object o111 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									while (SqlServerTranSql.Peek().ToString() != "^") stack999.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									while (SqlServerTranSql.Peek().ToString() != "DATEDIFF") timestampdiff111.Push(SqlServerTranSql.Pop());
									// Drops the token directly above DATEDIFF. DATEDIFF itself
									// stays on the stack, so "( SS," is pushed right after it.
									timestampdiff111.Pop();
									SqlServerTranSql.Push("( SS,");
									while (stack999.Count > 0)
									{
										SqlServerTranSql.Push(stack999.Pop());
									}
									SqlServerTranSql.Push(",");
									while (timestampdiff111.Count > 0) SqlServerTranSql.Push(timestampdiff111.Pop());
									SqlServerTranSql.Push(")");
									SqlServerTranSql.Push(o111);
									break;

								case 380:
									Stack timestampadd666 = new Stack();
									Stack stack777 = new Stack();
									// Uses the same split and reorder as 327, so "DATEADD ( a ^ b
									// ) x" becomes "DATEADD ( SS, b , a ) x".
									object o666 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									while (SqlServerTranSql.Peek().ToString() != "^") stack777.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									while (SqlServerTranSql.Peek().ToString() != "DATEADD") timestampadd666.Push(SqlServerTranSql.Pop());
									timestampadd666.Pop();
									SqlServerTranSql.Push("( SS,");
									while (stack777.Count > 0)
									{
										SqlServerTranSql.Push(stack777.Pop());
									}
									SqlServerTranSql.Push(",");
									while (timestampadd666.Count > 0) SqlServerTranSql.Push(timestampadd666.Pop());
									SqlServerTranSql.Push(")");
									SqlServerTranSql.Push(o666);
									break;
							}

							switch(j)
							{
								// Type rewrites: cases 98, 100, 102 and 109 replace the single
								// token under the lookahead. Cases 99, 101 and 103 discard
								// everything down to and including BLOB, CLOB or NCLOB, so any
								// length suffix is lost too.
								case 98:
									object o0011 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("IMAGE");
									SqlServerTranSql.Push(o0011);
									break;
								case 99:
									object o0012 = SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="BLOB") SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("IMAGE");
									SqlServerTranSql.Push(o0012);
									break;

								case 100:
									object op0013 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("TEXT");
									SqlServerTranSql.Push(op0013);
									break;	

								case 101:
									object op0014 = SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="CLOB") SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("TEXT");
									SqlServerTranSql.Push(op0014);
									break;

								case 102:
									object op0015 = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("NTEXT");
									SqlServerTranSql.Push(op0015);
									break;		

								case 103:
									object op0016 = SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="NCLOB") SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("NTEXT");
									SqlServerTranSql.Push(op0016);
									break;

								case 109:
									object odate = SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("DATETIME");
									SqlServerTranSql.Push(odate);
									break;
							}

							//判断特殊情况
							if(sIndex==9 && nIndex == 1 && SqlServerTranSql.Peek().ToString() == ",")
							{
								// In state 9, with a comma as lookahead after nonterminal 1, SQL
								// Server translation is switched off with a message. Later SQL
								// Server rewrites are then skipped for the rest of the parse.
								TRANSQLSERVER = false;
								ParseSqlServerFlag = false;
								ParseSqlServerResult = Trace.getMessage(Trace.SQL_SERVER_NOT_SUPPORT_ALTER_COLUMN_DEFINATION_FOLLOWING_COMMA_IN_ALTER_ALTER);
							}
							// Column-constraint checks: the first group of cases records which
							// constraint kinds have appeared, and the second group rejects a
							// repeat. Either kind of violation disables this target.
							switch(j)
							{
									//列约束判定
								case 58: 
								case 65:
									bUnique = true;
									break;
								case 59:
								case 66:
									bPri = true;
									break;
								case 64:
								case 71:
									bCheck = true;
									break;
								case 60:
								case 61:
								case 62:
								case 63:
								case 67:
								case 68:
								case 69:
								case 70:
									bFor = true;
									break;
								case 72:
								case 79:
									// A second UNIQUE is reported first. Otherwise a UNIQUE after
									// a primary key is reported as both being given for the same
									// column.
									if(bUnique)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bPri)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;
								case 73:
								case 80:
									if(bPri)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bUnique)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;

								case 78:
								case 85:
									if (bCheck)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;

								case 74:
								case 75:
								case 76:
								case 77:
								case 81:
								case 82:
								case 83:
								case 84:
									if (bFor)
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;
							}

							switch(j)
							{
								case IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
									// The counter is local to this call, so only a second primary
									// key constraint within the same statement disables SQL Server
									// output.
									nID ++;
									if(nID>1) 
									{
										TRANSQLSERVER = false;
										ParseSqlServerFlag = false;
										ParseSqlServerResult = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
									}
									break;
							}

							switch(j)
							{
								case IndFOREIGN_KEY_LP_col_lis_RP_REFERENCES_ID_PERIOD_ID_LP_col_lis_RP_tab_cstr:
								case 46:
								case 51:
								case 56:
									// Keeps the token nearest REFERENCES, drops the one after it,
									// and inserts "..". "REFERENCES a . b ( c ) x" becomes
									// "REFERENCES a .. b ( c ) x".
									Stack stackTMP = new Stack();
									while(SqlServerTranSql.Peek().ToString() != "REFERENCES")
									{
										stackTMP.Push(SqlServerTranSql.Pop());
									}
									SqlServerTranSql.Push(stackTMP.Pop());
									stackTMP.Pop();
									SqlServerTranSql.Push("..");
									while(stackTMP.Count > 0)
									{
										SqlServerTranSql.Push(stackTMP.Pop());
									}
									break;
								case 7:
								case 8:
								case 9:
								case 10:
								case 11:
								case 12:
								case 13:
									// Productions 7 through 13 apply the same ".." rewrite to the
									// name that follows TABLE.
									Stack stackTMP2 = new Stack();
									while(SqlServerTranSql.Peek().ToString() != "TABLE")
									{
										stackTMP2.Push(SqlServerTranSql.Pop());
									}
									SqlServerTranSql.Push(stackTMP2.Pop());
									stackTMP2.Pop();
									SqlServerTranSql.Push("..");
									while(stackTMP2.Count > 0)
									{
										SqlServerTranSql.Push(stackTMP2.Pop());
									}
									break;
								default:
									break;
							}
							switch(j)
							{
								case 0:
									// Removes the COLUMN keyword and keeps everything after it in
									// order.
									Stack stackConcat = new Stack();
									while(SqlServerTranSql.Peek().ToString()!="COLUMN") stackConcat.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									while(stackConcat.Count > 0) SqlServerTranSql.Push(stackConcat.Pop());
									break;
								case 5:
									// Production 5 cannot be expressed for SQL Server, so that
									// target is disabled with a message. Parsing still continues
									// for the others.
									TRANSQLSERVER = false;
									ParseSqlServerFlag = false;
									ParseSqlServerResult = Trace.getMessage(Trace.SQL_SERVER_NOT_SUPPORT_ALTER_TABLE_DROP_PRIMARY_KEY);
									break;
							}
						}
						if(TRANORACLE)
						{
							// Oracle marks more separator positions with ^ than SQL Server does,
							// including those that the NULLIF, ISNULL and CHARINDEX rewrites below
							// split on.
							if(sIndex == 228 && nIndex==18 ||
								sIndex==229 && nIndex==18||
								sIndex == 276 && nIndex==18 ||
								sIndex == 277 && nIndex == 18||
								sIndex == 252 && nIndex == 18 ||
								sIndex == IndCHARINDEX_COMMA_ROWANOTHER && nIndex == 18 )
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("^");
							}

							switch (j)
							{
								case 298:
									// "LOG10 ( x" becomes "LOG ( 10, x": the token nearest LOG10
									// is pushed right after LOG, then "10," is inserted before the
									// rest.
									Stack stackx = new Stack();
									while(OracleTranSql.Peek().ToString()!="LOG10")stackx.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("LOG");
									OracleTranSql.Push(stackx.Pop());
									OracleTranSql.Push("10,");
									while(stackx.Count>0) OracleTranSql.Push(stackx.Pop());
									break;
								case IndPI_LP_RP_num_pri:
									// PI and the two tokens after it are replaced by a numeric
									// literal, and the lookahead is kept last.
									object op1311 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("3.1415926");
									OracleTranSql.Push(op1311);
									break;
								case 274:
									Stack stp1x = new Stack();
									Stack stp1 = new Stack();
									Stack stp2 = new Stack();
									// NULLIF rewrite: the second argument is collected down to ^,
									// and the first argument is collected twice because a Stack
									// can be drained only once. "NULLIF ( a ^ b ) x" becomes
									// "DECODE ( a , b , NULL , a ) x".
									object o001111 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stp2.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="NULLIF") 
									{
										stp1x.Push(OracleTranSql.Peek());
										stp1.Push(OracleTranSql.Pop());

									}
									OracleTranSql.Pop();
									// Both copies drop the token that sat just above NULLIF, which
									// is the opening parenthesis.
									stp1x.Pop();
									stp1.Pop();
									OracleTranSql.Push("DECODE (");
									while(stp1x.Count>0) OracleTranSql.Push(stp1x.Pop());
									OracleTranSql.Push(",");
									while(stp2.Count>0) OracleTranSql.Push(stp2.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(stp1.Count>0) OracleTranSql.Push(stp1.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(o001111);
									break;
								case 275:
									Stack stp2x = new Stack();
									Stack stp2y = new Stack();
									Stack stp2z = new Stack();
									// Same structure as NULLIF with a different argument order:
									// "ISNULL ( a ^ b ) x" becomes "DECODE ( a , NULL , b , a )
									// x".
									object o00222 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stp2z.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="ISNULL") 
									{
										stp2x.Push(OracleTranSql.Peek());
										stp2y.Push(OracleTranSql.Pop());

									}
									OracleTranSql.Pop();
									stp2x.Pop();
									stp2y.Pop();
									OracleTranSql.Push("DECODE (");
									while(stp2x.Count>0) OracleTranSql.Push(stp2x.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(stp2z.Count>0) OracleTranSql.Push(stp2z.Pop());
									OracleTranSql.Push(",");
									while(stp2y.Count>0) OracleTranSql.Push(stp2y.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(o00222);
									break;
							}

							// As for SQL Server, the lookahead after the reduced phrase is
							// rewritten, here to Oracle's || operator.
							if(sIndex == 258 && nIndex == 18)
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("||");
							}
							// Pushes "1 ," above the lookahead, so it comes after that token in
							// the output order.
							if(sIndex == 215 && nIndex == 18) OracleTranSql.Push("1 ,");
							if(sIndex == 216 && nIndex == 18)
							{
								// Pushes "-" and starts recording later tokens into stackTokens,
								// which production 344 consumes.
								OracleTranSql.Push("-");
								bTokens = true;
							}

							switch (j)
							{

								// CHAR is renamed to CHR while its arguments are kept in place.
								case IndCHAR_LP_val_exp_RP_sval_exp:
									Stack stackcr = new Stack();//Char Reduction
									while(OracleTranSql.Peek().ToString() != "CHAR") 
									{
										stackcr.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									OracleTranSql.Push("CHR");
									while(stackcr.Count > 0)
									{
										OracleTranSql.Push(stackcr.Pop());
									}
									break;
								case 328:
									Stack stackidx = new Stack();//Symbol index direction
									Stack stackocp2 = new Stack();
									// "CHARINDEX ( a ^ b ) x" becomes "INSTR ( b , a ) x". The two
									// argument groups are collected separately and emitted with
									// their order swapped.
									object o001 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stackocp2.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "CHARINDEX") 
									{
										stackidx.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									// Discards the token directly above CHARINDEX, the opening
									// parenthesis, before INSTR ( supplies its own.
									stackidx.Pop();

									OracleTranSql.Push("INSTR (");
									while(stackocp2.Count > 0)
									{
										OracleTranSql.Push(stackocp2.Pop());
									}
									OracleTranSql.Push(",");
									while(stackidx.Count > 0)
									{
										OracleTranSql.Push(stackidx.Pop());
									}
									OracleTranSql.Push(")");
									OracleTranSql.Push(o001);
									break;

								case 329:
									Stack stackidx2 = new Stack();//Symbol index direction
									Stack stackocp2x = new Stack();
									Stack stackocp2y = new Stack();
									// With three arguments split by two ^ markers, "CHARINDEX ( a
									// ^ b ^ c ) x" becomes "INSTR ( b , a , c ) x".
									object o002 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stackocp2y.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stackocp2x.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "CHARINDEX") 
									{
										stackidx2.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									stackidx2.Pop();
									OracleTranSql.Push("INSTR (");
									while(stackocp2x.Count > 0)
									{
										OracleTranSql.Push(stackocp2x.Pop());
									}
									OracleTranSql.Push(",");
									while(stackidx2.Count > 0)
									{
										OracleTranSql.Push(stackidx2.Pop());
									}
									OracleTranSql.Push(",");
									while(stackocp2y.Count>0)OracleTranSql.Push(stackocp2y.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(o002);
									break;

								case 348:
									// Same as the SQL Server CONCAT rewrite, but the separator was
									// turned into || by the state 258 rule, so the result is "a ||
									// b x".
									object oconcat = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(oconcat);
									Stack stkconcat = new Stack();
									while(OracleTranSql.Peek().ToString()!="CONCAT") stkconcat.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									stkconcat.Pop();
									while(stkconcat.Count>0) OracleTranSql.Push(stkconcat.Pop());
									break;

								case 344:
									// Drops the top two tokens, pushes a comma, then replays the
									// recorded tokens.
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",");
									// Stack.ToArray returns the most recent element first, so the
									// loop walks it backward to push the tokens in the order they
									// were read.
									object[] tokens = stackTokens.ToArray();
									for(int k=tokens.Length-1;k>=0;k--) OracleTranSql.Push(tokens[k]);
									stackTokens.Clear();
									break;

								case 364:
								case 365:
								case 366:
									// Cases 364 to 366 replace one token under the lookahead with
									// USER. Case 367 replaces three.
									object ouser = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(ouser);
									break;
								case 367:
									object ouser2 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(ouser2);
									break;
							}

							switch (j)
							{
								case 373:
									// Productions 373 to 375 wrap the token under the lookahead in
									// TO_DATE with a fixed format mask. "t x" becomes "TO_DATE( t
									// , 'YYYY-MM-DD') x".
									object od23 = OracleTranSql.Pop();
									object od24 = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(od24);
									OracleTranSql.Push(", 'YYYY-MM-DD')");
									OracleTranSql.Push(od23);
									break;	
								case 374:
									object odt25 = OracleTranSql.Pop();
									object odt24 = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(odt24);
									OracleTranSql.Push(", 'HH24:MI:SS')");
									OracleTranSql.Push(odt25);
									break;
								case 375:
									object odt26 = OracleTranSql.Pop();
									object odt27 = OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(odt27);
									OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(odt26);
									break;
								case 377:
									// Cases 377 to 379 replace the three tokens under the
									// lookahead with SYSDATE or a TO_CHAR of it.
									object of30 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("SYSDATE");
									OracleTranSql.Push(of30);
									break;
								case 378:
									object od28 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')");
									OracleTranSql.Push(od28);
									break;
								case 379:
									object ot31 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");
									OracleTranSql.Push(ot31);
									break;
							}
							switch (j)
							{
								case 317:
									// Replaces the closing parenthesis under the lookahead with
									// the format mask plus two closings. "TO_NUMBER(TO_CHAR ( d )"
									// becomes "TO_NUMBER(TO_CHAR ( d ,'DD') )".
									object of3 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of3);
									break;
								case 318:
									object of4 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'D')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of4);
									break;
								case 319:
									object of5 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DDD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of5);
									break;
								case 320:
									object of6 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'YYYY')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of6);
									break;
								case 321:
									object of7 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MM')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of7);
									break;
								case 322:
									object of8 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'WW')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of8);
									break;
								case 323:
									object of9 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'HH24')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of9);
									break;
								case 324:
									object of10 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MI')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of10);
									break;
								case 325:
									object of11 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'SS')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of11);
									break;

								case 369:
									object odnam = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MONTH')");
									OracleTranSql.Push(odnam);
									break;
								case 370:
									object odnamx = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DAY')");
									OracleTranSql.Push(odnamx);
									break;
								case 326:
									object of12 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'Q')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(of12);
									break;
 
								case 380:
									Stack stk111 = new Stack();
									Stack stk112 = new Stack();
									// DATEADD becomes day arithmetic: "DATEADD ( a ^ b ) x"
									// becomes "( a + ( b ) / 60 / 60 / 24 ) x". Here DATEADD is
									// removed, unlike in the SQL Server form.
									object o1112 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stk112.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="DATEADD") stk111.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									stk111.Pop();
									OracleTranSql.Push("(");
									while(stk111.Count>0) OracleTranSql.Push(stk111.Pop());
									OracleTranSql.Push(" + ");
									OracleTranSql.Push(" ( ");
									while(stk112.Count>0) OracleTranSql.Push(stk112.Pop());									
									OracleTranSql.Push(" ) ");
									OracleTranSql.Push(" / 60 / 60 / 24");
									OracleTranSql.Push(")");
									OracleTranSql.Push(o1112);
									break;
								case 327:
									Stack stk113 = new Stack();
									Stack stk114 = new Stack();
									// "DATEDIFF ( a ^ b ) x" becomes "( a - b ) * 60 * 60 * 24 x".
									object o1113 = OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") stk114.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="DATEDIFF") stk113.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									stk113.Pop();
									OracleTranSql.Push("(");
									while(stk113.Count>0) OracleTranSql.Push(stk113.Pop());
									OracleTranSql.Push(" - ");
									while(stk114.Count>0) OracleTranSql.Push(stk114.Pop());									
									OracleTranSql.Push(")");
									OracleTranSql.Push(" * 60 * 60 * 24");
									OracleTranSql.Push(o1113);	

									break;
							}

							switch(j)
							{
								case 304:
								case 305:
								case 306:
								case 307:
								case 308:
									// CONVERT to a number: after TO_NUMBER( is pushed, parked
									// tokens are discarded up to and including the first comma, so
									// the target-type tokens vanish. "CONVERT ( t , v ) x" becomes
									// "TO_NUMBER( v ) x".
									object ointcon = OracleTranSql.Pop();
									Stack stkintcon = new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT") stkintcon.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_NUMBER(");
									while(stkintcon.Peek().ToString()!=",") stkintcon.Pop();
									stkintcon.Pop();
									while(stkintcon.Count>0) OracleTranSql.Push(stkintcon.Pop());
									OracleTranSql.Push(ointcon);
									break;
								case 351:
								case 352:
								case 353:
								case 354:
									// Same discard up to the first comma as the numeric case, but
									// the result is wrapped in TO_CHAR( instead.
									object ochrcon = OracleTranSql.Pop();
									Stack stkchrcon = new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT") stkchrcon.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(");
									while(stkchrcon.Peek().ToString()!=",") stkchrcon.Pop();
									stkchrcon.Pop();
									while(stkchrcon.Count>0) OracleTranSql.Push(stkchrcon.Pop());
									OracleTranSql.Push(ochrcon);
									break;

								case 381:
									// Also pops the closing parenthesis. Exactly three parked
									// tokens (opening parenthesis, type, comma) are discarded, so
									// the type must be a single token. "CONVERT ( t , v ) x"
									// becomes "TO_DATE( v ,'YYYY-MM-DD HH24:MI:SS') x".
									object odtcon = OracleTranSql.Pop();
									OracleTranSql.Pop();
									Stack stkdate = new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT")stkdate.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									stkdate.Pop();
									stkdate.Pop();
									stkdate.Pop();
									while(stkdate.Count>0) OracleTranSql.Push(stkdate.Pop());
									OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(odtcon);
									break;
							}
							switch (j)
							{
								case 88:
									// Type mapping: a bare type token under the lookahead becomes
									// a fixed-length form, while the length-bearing variants (89,
									// 93, 95, 107, 108) only rename the keyword and keep its
									// length tokens.
									object o31c = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("VARCHAR2(1)");
									OracleTranSql.Push(o31c);
									break;	
								case 89:
									Stack s11 = new Stack();
									while(OracleTranSql.Peek().ToString() != "VARCHAR")
									{
										s11.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									OracleTranSql.Push("VARCHAR2");
									while(s11.Count>0) OracleTranSql.Push(s11.Pop());
									break;
								case 92:
									object onchl = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NVARCHAR2(1)");
									OracleTranSql.Push(onchl);
									break;
								case 93:
									Stack s12 = new Stack();
									while(OracleTranSql.Peek().ToString() != "NVARCHAR")
									{
										s12.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									OracleTranSql.Push("NVARCHAR2");
									while(s12.Count>0) OracleTranSql.Push(s12.Pop());
									break;

								case 94:
									object oVarBin = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("RAW( 1 )");
									OracleTranSql.Push(oVarBin);
									break;
								case 95:
									Stack s13 = new Stack();
									while(OracleTranSql.Peek().ToString() != "BINARY")
									{
										s13.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									OracleTranSql.Push("RAW");
									while(s13.Count>0) OracleTranSql.Push(s13.Pop());
									break;
								case 96:
									object oBReal = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("LONG RAW");
									OracleTranSql.Push(oBReal);
									break;
								case 97:
									// Everything down to VARBINARY is dropped, and LONG RAW is
									// pushed. The lookahead is set aside first and pushed back
									// after it.
									object oVarBinLen = OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "VARBINARY")
									{
										OracleTranSql.Pop();
									}
									OracleTranSql.Pop();
									OracleTranSql.Push("LONG RAW");
									OracleTranSql.Push(oVarBinLen);
									break;
								case 99:
									// For BLOB, CLOB and NCLOB everything above the keyword is
									// dropped but the keyword itself is kept, so only the length
									// suffix disappears.
									object oBLOB = OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "BLOB") OracleTranSql.Pop();
									OracleTranSql.Push(oBLOB);
									break;
								case 101:
									object oCLOB = OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "CLOB") OracleTranSql.Pop();
									OracleTranSql.Push(oCLOB);
									break;
								case 103:
									object oNCLOB = OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString() != "NCLOB") OracleTranSql.Pop();
									OracleTranSql.Push(oNCLOB);
									break;
								case 104:
								case 105:
									// Productions 104 and 105 both map to NUMBER(10), and 106 maps
									// to NUMBER(38,0).
									object oINTEGER = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER(10)");
									OracleTranSql.Push(oINTEGER);
									break;
								case 106:
									object oBIGINT = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER(38,0)");
									OracleTranSql.Push(oBIGINT);
									break;
								case 107:
								case 108:
									Stack sdec = new Stack();
									while(OracleTranSql.Peek().ToString() != "DECIMAL") sdec.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("NUMBER");
									while(sdec.Count>0) OracleTranSql.Push(sdec.Pop());
									break;

								case 109:
									object odat = OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("DATE");
									OracleTranSql.Push(odat);
									break;
							}
							// Same constraint bookkeeping as for SQL Server, but failures disable
							// Oracle output. The flags set here are the same locals, so one
							// constraint counts once however many targets are on.
							switch(j)
							{
									//列约束判定
								case 58: 
								case 65:
									bUnique = true;
									break;
								case 59:
								case 66:
									bPri = true;
									break;
								case 64:
								case 71:
									bCheck = true;
									break;
								case 60:
								case 61:
								case 62:
								case 63:
								case 67:
								case 68:
								case 69:
								case 70:
									bFor = true;
									break;
								case 72:
								case 79:
									if(bUnique)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bPri)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;
								case 73:
								case 80:
									if(bPri)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bUnique)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;

								case 78:
								case 85:
									if (bCheck)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;

								case 74:
								case 75:
								case 76:
								case 77:
								case 81:
								case 82:
								case 83:
								case 84:
									if (bFor)
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;
							}
							switch(j)
							{
								case IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
									// Oracle has its own counter, for the reason given at its
									// declaration.
									nOraID ++;
									if(nOraID>1) 
									{
										TRANORACLE = false;
										ParseOracleFlag = false;
										ParseOracleResult = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
									}
									break;
							}

							switch (j)
							{
								case 62:
								case 63:
								case 69:
								case IndCONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr:
								case 76:
								case 77:
								case 83:
								case 84:
									// Removes KEY and the token just below it, keeping the tokens
									// after KEY and the lookahead.
									object obj444 = OracleTranSql.Pop();
									Stack stackkey = new Stack();
									while(OracleTranSql.Peek().ToString()!="KEY")stackkey.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(stackkey.Count>0) OracleTranSql.Push(stackkey.Pop());
									OracleTranSql.Push(obj444);
									break;
							}

							switch(j)
							{
								case 0:
								case 1:
									// For productions 0 and 1 the COLUMN keyword is dropped and
									// what followed it is wrapped in parentheses. The lookahead is
									// not set aside here, so it is among the restored tokens and
									// the two ")" come after it.
									Stack stack1 = new Stack();
									while(OracleTranSql.Peek().ToString()!="COLUMN") stack1.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("(");
									while(stack1.Count>0) OracleTranSql.Push(stack1.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(")");
									break;
								case 2:
									Stack stack2 = new Stack();
									while(OracleTranSql.Peek().ToString()!="COLUMN") stack2.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									// Also removes the token below COLUMN and puts MODIFY in its
									// place.
									OracleTranSql.Pop();
									OracleTranSql.Push("MODIFY");
									OracleTranSql.Push("(");
									while(stack2.Count>0) OracleTranSql.Push(stack2.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(")");
									break;
								case 3:
									// ADD is kept as the stop marker, and the tokens after it are
									// wrapped in "(" and two ")".
									Stack stack3 = new Stack();
									while(OracleTranSql.Peek().ToString()!="ADD") stack3.Push(OracleTranSql.Pop());
									OracleTranSql.Push("(");
									while(stack3.Count>0) OracleTranSql.Push(stack3.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(")");
									break;
								default:
									break;
							}

						}
						if(TRANDB2)
						{
							// DB2 marks separators with ^ only in states 276 and 277, which its
							// DATEADD and DATEDIFF rewrites split on.
							if(sIndex == 276 && nIndex==18 ||
								sIndex == 277 && nIndex == 18) 
							{
								DB2TranSql.Pop();
								DB2TranSql.Push("^");
							}
							switch (j)
							{
								case IndPI_LP_RP_num_pri:
									object obj2233 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("3.1415926");
									DB2TranSql.Push(obj2233);
									break;
							}
							switch (j)
							{
								// Cases 363 to 366 replace one token under the lookahead with
								// CURRENT SQLID. Case 367 and the date and time cases replace
								// three.
								case 363:
								case 364:
								case 365:
								case 366:
									object o4001 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(o4001);
									break;
								case 367:
									object o4002 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(o4002);
									break;
								case 378:
									object odd1 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT DATE");
									DB2TranSql.Push(odd1);
									break;
								case 379:
									object odd2 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIME");
									DB2TranSql.Push(odd2);
									break;
								case 377:
									object odd3 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIMESTAMP");
									DB2TranSql.Push(odd3);
									break;
								case 380:
									Stack stk111 = new Stack();
									Stack stk112 = new Stack();
									// "DATEADD ( a ^ b ) x" becomes "( a + ( b ) SECOND ) x".
									object o1112 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="^") stk112.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="DATEADD") stk111.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									stk111.Pop();
									DB2TranSql.Push("(");
									while(stk111.Count>0) DB2TranSql.Push(stk111.Pop());
									DB2TranSql.Push(" + ");
									DB2TranSql.Push(" ( ");
									while(stk112.Count>0) DB2TranSql.Push(stk112.Pop());									
									DB2TranSql.Push(" ) ");
									DB2TranSql.Push(" SECOND");
									DB2TranSql.Push(")");
									DB2TranSql.Push(o1112);
									break;
								case 327:
									Stack stk12111 = new Stack();
									Stack stk11232 = new Stack();
									Stack stk12321 = new Stack();
									Stack stk11234 = new Stack();
									// Each argument is collected into two stacks because each
									// appears twice in the output. "DATEDIFF ( a ^ b ) x" becomes
									// "( ( DAYS( a ) - DAYS( b ) ) * 60 * 60 * 24 +
									// MIDNIGHT_SECONDS( a ) - MIDNIGHT_SECONDS( b ) ) x".
									object o11132 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="^") 
									{
										stk11232.Push(DB2TranSql.Peek());
										stk12111.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();

									while(DB2TranSql.Peek().ToString()!="DATEDIFF") 
									{
										stk11234.Push(DB2TranSql.Peek());
										stk12321.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();
									// Both copies of the first argument drop the opening
									// parenthesis that sat just above DATEDIFF.
									stk11234.Pop();
									stk12321.Pop();

									DB2TranSql.Push("(");
									DB2TranSql.Push("(");
									DB2TranSql.Push("DAYS(");
									while(stk11234.Count>0) DB2TranSql.Push(stk11234.Pop());									
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");
									DB2TranSql.Push("DAYS(");
									while(stk11232.Count>0) DB2TranSql.Push(stk11232.Pop());									
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");
									DB2TranSql.Push(" * 60 * 60 * 24");
									DB2TranSql.Push(" + ");										
									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(stk12321.Count>0) DB2TranSql.Push(stk12321.Pop());									
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");										
									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(stk12111.Count>0) DB2TranSql.Push(stk12111.Pop());	
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");
									DB2TranSql.Push(o11132);
									break;
							}
							switch(j)
							{
								case 304:
								case 305:
									// DB2 CONVERT uses the same discard-to-first-comma pattern as
									// Oracle, choosing INTEGER( for 304 and 305 and DECIMAL( for
									// 306 to 308.
									object o3451 = DB2TranSql.Pop();
									Stack s3451 = new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s3451.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("INTEGER(");
									while(s3451.Peek().ToString()!=",") s3451.Pop();
									s3451.Pop();
									while(s3451.Count>0) DB2TranSql.Push(s3451.Pop());
									DB2TranSql.Push(o3451);
									break;
								case 306:
								case 307:
								case 308:
									object o3452 = DB2TranSql.Pop();
									Stack s3452 = new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s3452.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("DECIMAL(");
									while(s3452.Peek().ToString()!=",") s3452.Pop();
									s3452.Pop();
									while(s3452.Count>0) DB2TranSql.Push(s3452.Pop());
									DB2TranSql.Push(o3452);
									break;
							}
							switch(j)
							{
								case 351:
								case 352:
									// All four character conversions produce CHAR(. Case 381
									// produces TIMESTAMP(. The original closing parenthesis is
									// kept in each case.
									object o3454 = DB2TranSql.Pop();
									Stack s3454 = new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s3454.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR(");
									while(s3454.Peek().ToString()!=",") s3454.Pop();
									s3454.Pop();
									while(s3454.Count>0) DB2TranSql.Push(s3454.Pop());
									DB2TranSql.Push(o3454);
									break;
								case 353:
								case 354:
									object o3455 = DB2TranSql.Pop();
									Stack s3455 = new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s3455.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR(");
									while(s3455.Peek().ToString()!=",") s3455.Pop();
									s3455.Pop();
									while(s3455.Count>0) DB2TranSql.Push(s3455.Pop());
									DB2TranSql.Push(o3455);
									break;
								case 381:
									object o3456 = DB2TranSql.Pop();
									Stack s3456 = new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s3456.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("TIMESTAMP(");
									while(s3456.Peek().ToString()!=",") s3456.Pop();
									s3456.Pop();
									while(s3456.Count>0) DB2TranSql.Push(s3456.Pop());
									DB2TranSql.Push(o3456);
									break;
							}

							switch(j)
							{
								case 88:
								case 92:
									// Bare types get fixed DB2 forms. Binary types carry FOR BIT
									// DATA, and the length-bearing BINARY and VARBINARY forms keep
									// their length tokens before that suffix.
									object o2341 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR( 1 )");
									DB2TranSql.Push(o2341);
									break;
								case 94:
									object o2342 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR( 1 ) FOR BIT DATA");
									DB2TranSql.Push(o2342);
									break;
								case 95:
									Stack s2343 = new Stack();
									object o2343 = DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString() != "BINARY") s2343.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR");
									while(s2343.Count>0) DB2TranSql.Push(s2343.Pop());
									DB2TranSql.Push("FOR BIT DATA");
									DB2TranSql.Push(o2343);
									break;
								case 96:
									object o2344 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR( 1 ) FOR BIT DATA");
									DB2TranSql.Push(o2344);
									break;
								case 97:
									Stack s2345 = new Stack();
									object o2345 = DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString() != "VARBINARY") s2345.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("VARCHAR");
									while(s2345.Count>0) DB2TranSql.Push(s2345.Pop());
									DB2TranSql.Push("FOR BIT DATA");
									DB2TranSql.Push(o2345);
									break;
								case 98:
                                    // Large-object types are given a fixed size.
                                    object ocl1 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("BLOB(2 M)");
									DB2TranSql.Push(ocl1);
									break;
								case 100:
                                    object ocl2 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CLOB(2 M)");
									DB2TranSql.Push(ocl2);
									break;
							}

							//判断特殊情况
							if(sIndex==9 && nIndex == 1 && DB2TranSql.Peek().ToString() == ",")
							{
								// Same state 9 rule as for SQL Server, disabling DB2 output when a
								// comma follows.
								TRANDB2 =false;
								ParseDB2Flag=false;
								ParseDB2Result = Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_COLUMN_DEFINATION_FOLLOWING_COMMA_IN_ALTER_ALTER);
							}
							if(sIndex==6&&nIndex==2&&DB2TranSql.Peek().ToString()==",")
							{
								// In state 6 after nonterminal 2, a comma lookahead is replaced by
								// ADD. In state 11 after nonterminal 1 it is replaced by ADD
								// COLUMN.
								DB2TranSql.Pop();
								DB2TranSql.Push("ADD");
							}

							if(sIndex == 11 && nIndex == 1 && DB2TranSql.Peek().ToString()==",")
							{
								DB2TranSql.Pop();
								DB2TranSql.Push("ADD COLUMN");
							}
							// Same constraint bookkeeping once more, with failures disabling DB2
							// output.
							switch(j)
							{
									//列约束判定
								case 58: 
								case 65:
									bUnique = true;
									break;
								case 59:
								case 66:
									bPri = true;
									break;
								case 64:
								case 71:
									bCheck = true;
									break;
								case 60:
								case 61:
								case 62:
								case 63:
								case 67:
								case 68:
								case 69:
								case 70:
									bFor = true;
									break;
								case 72:
								case 79:
									if(bUnique)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.REPEATED_UNIQUE_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bPri)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;
								case 73:
								case 80:
									if(bPri)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.REPEATED_PRIMARY_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}
									else if(bUnique)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.BOTH_PRIKEY_UNIQUE_SPECIFIED_FOR_THE_SAME_COLUMN);
									}
									break;

								case 78:
								case 85:
									if (bCheck)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.REPEATED_CHECK_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;

								case 74:
								case 75:
								case 76:
								case 77:
								case 81:
								case 82:
								case 83:
								case 84:
									if (bFor)
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.REPEATED_FOREIGN_KEY_COLUMN_CONSTRAINT_SPECIFICATION);
									}

									break;
							}
							switch(j)
							{
								case IndPRIMARY_KEY_LP_col_lis_RP_tab_cstr:
									nDB2ID ++;
									if(nDB2ID>1) 
									{
										TRANDB2 = false;
										ParseDB2Flag = false;
										ParseDB2Result = Trace.getMessage(Trace.CAN_ADD_MULTIPLE_PRIMARY_KEY_CONSTAINTS_TO_TABLE);
									}
									break;
							}

							switch(j)
							{
								case 16:
								case 22:
								case 28:
								case 34:
									// Cases 16, 22, 28 and 34 drop the single token under the
									// lookahead.
									object onull1 = DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push(onull1);
									break;
								case 17:
								case 23:
								case 29:
								case 35:
									// Removes the nearest NULL token and keeps the tokens after it
									// and the lookahead in order.
									object onull2 = DB2TranSql.Pop();
									Stack snull = new Stack();
									while(DB2TranSql.Peek().ToString()!="NULL") snull.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									while(snull.Count>0) DB2TranSql.Push(snull.Pop());
									DB2TranSql.Push(onull2);
									break;
							}

							switch(j)
							{
								case 62:
								case 63:
								case 69:
								case IndCONSTRAINT_ID_FOREIGN_KEY_REFERENCES_ID_PERIOD_ID_LP_ID_RP_col_cstr:
								case 76:
								case 77:
								case 83:
								case 84:
									// Same removal of KEY and the token below it as in the Oracle
									// section.
									object obj444 = DB2TranSql.Pop();
									Stack stackkey = new Stack();
									while(DB2TranSql.Peek().ToString()!="KEY")stackkey.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(stackkey.Count>0) DB2TranSql.Push(stackkey.Pop());
									DB2TranSql.Push(obj444);
									break;
							}
							switch(j)
							{
								case 1:
									// Production 1 cannot be expressed for DB2, so that target is
									// disabled with a message.
									TRANDB2 = false;
									ParseDB2Flag=false;
									ParseDB2Result = Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_ALTER_TABLE_DROP_COLUMN);
									break;
							}
						}
                    
					}

				}
	
				// Only the first enabled target is returned. A target switched off during the
				// parse falls through to the next one.
				if(TRANSQLSERVER) return TranSqlServerSql;
				if(TRANORACLE) return TranOracleSql;
				if(TRANDB2) return TranDB2Sql;
				if(TRANSYBASE) return TranSybaseSql;

				// Reached only when every target flag is false, whether because none was enabled
				// or because all were disabled during the parse.
				throw new Exception("Translate sql error ,sql:"+sqlStr + ",dbType:"+dbType);
			}
		}

	}
}
