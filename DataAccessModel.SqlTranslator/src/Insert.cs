/*
 * Translates one SQL statement into SQL Server, Oracle and DB2 dialects in a single table-driven
 * shift-reduce parse. Parse pulls tokens from m_Tok and drives the state stack Val through the
 * ACTION and GOTO tables. Each shifted token's text is copied onto a separate output stack for
 * every enabled target. Renames are applied to a token as it is shifted. Structural rewrites run
 * when a reduction completes: they pop entries back to a keyword or a "^" marker and push them
 * again in the target's order. During any reduction the top of every output stack is the lookahead
 * token, so rewrites pop it first and push it back last; on accept or syntax error the Yield
 * methods are called and the string for the first still-enabled target is returned.
 */
using System;
using System.Collections;

namespace DataAccessModel.SqlTranslator
{
	public partial class Insert
	{
		#region Parse
		/// <summary>
		/// Returns one translated string for sqlStr. dbType is only stored in _dbType here; the
		/// TRAN* flags decide which stacks are built and which result is returned. The Oracle and
		/// DB2 flags can be switched off during the parse, so the returned dialect may differ from
		/// the first one enabled at the start.
		/// </summary>
		public String Parse(String sqlStr, String dbType)
		{
			// Locks the instance because the tokenizer m_Tok, the counters and the result fields
			// are instance state rewritten by every call, so two Parse calls on one object run one
			// after the other.
			lock (this)
			{
				#region Initialize Transerver,TranOracle,TranDB2
				_dbType = dbType;
				_srcSql = sqlStr;
				// Resets the tokenizer to the start of the new input; these assignments must come
				// before the first getString call.
				m_Tok.SCOMMAND= _srcSql;
				m_Tok.SLENGTH = _srcSql.Length;
				m_Tok.IINDEX = 0;
				// set END flag false.
				m_Tok.END = false;
				// set lineno flag to zero.
				m_Tok.LINENO = 0;
				// set Lex empty.
				m_Tok.LEX = "";
				
				// IterCount counts loop passes, one per table action, for this call.
				IterCount = 0;

				// row limits waiting to be written for Oracle and DB2
				Stack RNUM = new Stack();
				// Being stacks, RNUM and RNUM_DB2 hand each production 9 reduction the most
				// recently saved limit, so an inner statement's limit is used before an outer
				// one's.
				Stack RNUM_DB2 = new Stack();
				// IsIntersect and IntersectFollowedByOrderBy are set only inside the SQL Server
				// branch; with that target disabled throughout, both stay false and accept takes
				// the success path.
				bool IsIntersect = false;
				bool IntersectFollowedByOrderBy = false;
				// RNUM_1 collects every token text shifted after IS_LIKE becomes true. Oracle
				// production 240 replays and clears it, but IS_LIKE is never reset in this method,
				// so collection continues for the rest of the input.
				Stack RNUM_1 = new Stack();
				bool IS_LIKE = false;
				// Join and JoinArray are passed by ref to MarkJoin, MarkJoinPlus and HandlePlus.
				// JoinArray must hold Stack objects, since the flush code below casts each element
				// to Stack and pops it empty.
				Stack Join = new Stack();
				ArrayList JoinArray = new ArrayList();
				// Val is the parser's state stack; it starts with state 0 and its top selects the
				// ACTION row.
				ArrayList Val = new ArrayList();
				Val.Add(0);

				// record begin record at Moment
				DateTime dt1 = System.DateTime.Now;
				// Reads the first token before the loop so that m_Tok.LEX is the lookahead for the
				// first ACTION lookup; the time spent in the tokenizer is added to m_Ts.
				m_Tok.getString();
				DateTime dt11=DateTime.Now;
				m_Ts+=dt11-dt1;

				// Output stacks receive the raw STOKEN text, while table lookups and the rename
				// switches below use m_Tok.LEX.
				String x=m_Tok.STOKEN; 

				if(TRANSQLSERVER) SqlServerTranSql.Push(x);
				if(TRANORACLE) OracleTranSql.Push(x);
				if(TRANDB2) DB2TranSql.Push(x);
				if(TRANSYBASE) SybaseTranSql.Push(x);
				#endregion

				// SLR state
				while (true)
				{
					// Each pass performs one table action; the loop ends by break on accept or
					// syntax error, or by an exception thrown from a rewrite.
					IterCount+=1;

					// ACTION is indexed by the current state and by the column of the lookahead
					// LEX in sTerColl. Its entries are "Acc", null for no action, "sN" to shift
					// into state N, or "rN" to reduce by production N.
					string ACT=this.ACTION[(int)Val[Val.Count-1],this.sTerColl.IndexOf(m_Tok.LEX)];

					if(ACT=="Acc")
					{
						// Accept fails only when an IsIntersect production was reduced and no
						// IntersectFollowedByOrderBy production was. The flags are checked once,
						// here, so their order in the input is not compared.
						if( (IsIntersect==true && IntersectFollowedByOrderBy==true ) || IsIntersect==false )
						{
							ParseFlag=true;
							ParseResult="Parse succeed!";
						
							YieldSqlServerResult() ;
							YieldOracleResult() ;
							YieldDB2Result() ;
						}
						else
						{
							// On this rejection both the general and the SQL Server flag and
							// message are set, yet the Yield methods still run.
							ParseFlag=false;
							ParseResult=Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);

							ParseSqlServerFlag=false;
							ParseSqlServerResult=Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY);

							YieldSqlServerResult() ;
							YieldOracleResult() ;
							YieldDB2Result() ;	
						}
						
						// Leaves the loop; the return below still picks a result string even when
						// ParseFlag is false.
						break;
					}
					else if(ACT==null)	
					{
						// A null ACTION entry means the lookahead cannot follow the current state;
						// the message quotes the raw token text.
						ParseFlag=false;
						ParseResult="Sorry,sysntax errors near \""+m_Tok.STOKEN+"\".";

						YieldSqlServerResult() ;
						YieldOracleResult() ;
						YieldDB2Result() ;	
						break;
					}
					else if(ACT.StartsWith("s")) 
					{
						if(bDebug) TestInput(Val,m_Tok.LEX);
				
						// Strips the leading 's'; for "s42" the parser enters state 42.
						int reState=Int32.Parse(ACT.Remove(0,1));	
				
						// The new state is pushed before the next token is read, so the next
						// ACTION lookup pairs this state with the new lookahead.
						Val.Add(reState);

						// record begin record at Moment
						DateTime dt2 = System.DateTime.Now;
						// Fetches the new lookahead and pushes its text on every enabled output
						// stack. This is why, during any later reduction, the top of each output
						// stack is the lookahead rather than part of the reduced phrase.
						m_Tok.getString();
						DateTime dt22=DateTime.Now;
						m_Ts+=dt22-dt2;

						String x1=m_Tok.STOKEN; 

						if(TRANSQLSERVER) SqlServerTranSql.Push(x1);
						if(TRANORACLE) OracleTranSql.Push(x1);
						if(TRANDB2) DB2TranSql.Push(x1);
						if(TRANSYBASE) SybaseTranSql.Push(x1);

						// While IS_LIKE is set, the same text is also copied into RNUM_1, even if
						// the Oracle target has been disabled.
						if(IS_LIKE) RNUM_1.Push(x1);
						// The rename switches below test the just-shifted lookahead by its LEX and
						// replace the text just pushed on top of the matching stack.
						String xx=m_Tok.LEX;

						#region SqlServerTranSql ColumnName,TableName,Functions,Operator
						// SqlServerTranSql ColumnName,TableName,Functions,Operator
						if(TRANSQLSERVER)
						{
							// Each case swaps the top entry for the SQL Server spelling; for
							// example, a token whose LEX is "UCASE" is emitted as UPPER.
							switch(xx)
							{
								case "LCASE":
								{
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("LOWER");
								}
									break;
								case "LENGTH":
								{
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("LEN");
								}
									break;
								case "UCASE":
								{
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("UPPER");
								}
									break;
								case "||":
								{
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("+");
								}
									break;
								case "NOW":
								{
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("GETDATE");
								}
									break;
							}
						}
						#endregion

						#region OracleTranSql ColumnName,TableName,Functions,Operator
						// OracleTranSql ColumnName,TableName,Functions,Operator
						if(TRANORACLE)
						{	
							#region Functions
							// Functions
							switch(xx)
							{
								// CELLING and CEILING both become CEIL, and SUBSTRING, LEFT and
								// RIGHT all become SUBSTR; the arguments are left as written.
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
									// Opens two calls that a later reduction closes. For example,
									// with the tokens ( d ) after it, reduction 213 turns
									// TO_NUMBER(TO_CHAR ( d ) into TO_NUMBER(TO_CHAR ( d ,'DD') ).
									OracleTranSql.Push("TO_NUMBER(TO_CHAR");
									break;
								case "DAYNAME":
								case "MONTHNAME":
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR");
									break;
								case "CASE":
									OracleTranSql.Pop();
									// The WHEN, THEN, ELSE and END tokens that follow are later
									// turned into commas and a closing parenthesis by reductions
									// 145 to 147.
									OracleTranSql.Push("DECODE (");
									break;
								case "OUTER":
									// OUTER is popped with no replacement, so nothing is emitted
									// for it.
									OracleTranSql.Pop();
									break;
								default :
									break;
							}
							#endregion
						}
						#endregion

						#region StringTranDB2Sql ColumnName,TableName,Functions,Operator
						// StringTranDB2Sql ColumnName,TableName,Functions,Operator
						if(TRANDB2)
						{
							#region ISNULL->COALESCE
							// DB2 renames are separate one-case switches on the same LEX, so at
							// most one of them can match a given token.
							switch(xx)
							{
								case "ISNULL":
								{
									DB2TranSql.Pop();
									DB2TranSql.Push("COALESCE");
								}
									break;
							}
							#endregion

							#region SUBSTRING->SUBSTR
							switch(xx)
							{
								case "SUBSTRING":
								{
									DB2TranSql.Pop();
									DB2TranSql.Push("SUBSTR");
								}
									break;
							}
							#endregion

							#region CHAR->CHR
							switch(xx)
							{
								case "CHAR":
								{
									DB2TranSql.Pop();
									DB2TranSql.Push("CHR");
								}
									break;
							}
							#endregion
	
							#region CHARINDEX->LOCATE
							switch(xx)
							{
								case "CHARINDEX":
								{
									DB2TranSql.Pop();
									DB2TranSql.Push("LOCATE");
								}
									break;
							}
							#endregion

							#region DAYOFMONTH->DAY
							switch(xx)
							{
								case "DAYOFMONTH":
								{
									DB2TranSql.Pop();
									DB2TranSql.Push("DAY");
								}
									break;
							}
							#endregion

							#region TypeName
							// For a token whose TYPE is 5, every leading 'n' or 'N' is trimmed
							// from the text just pushed: "NVARCHAR" becomes "VARCHAR", and "nnx"
							// becomes "x".
							if(m_Tok.TYPE==5)
							{
								Object pop=new Object();
								String top;

								pop=DB2TranSql.Pop();

								top=pop.ToString().TrimStart('n','N');

								DB2TranSql.Push(top);
							}
							#endregion								
						}
						#endregion

						#region StringTranSybaseSql ColumnName,TableName,Functions,Operator
						if(TRANSYBASE)
						{
						}
						#endregion

					}
					else if(ACT.StartsWith("r"))
					{
						if(bDebug) TestReduction(Val,m_Tok.LEX);
						
						// Strips the leading 'r' to get the production number; for example, "r274"
						// reduces by production 274, and the reState values tested below are these
						// production numbers.
						int reState=Int32.Parse(ACT.Remove(0,1));	
		
						if(bDebug) OutProduction(reState);

						//pop the symbols and states of recognized production RHS
						int reLength=((sProduc)Production[reState]).rPro.Length;	
						// Removes one state per right-hand-side symbol: Val [0,5,12,40,7] with a
						// three-symbol right side becomes [0,5], and an empty right side removes
						// nothing. The output stacks are not popped here; they keep every token
						// and change only through the rewrites below.
						Val.RemoveRange(Val.Count-reLength,reLength);
						
						//push the states on Goto
						int reGotoCur=(int)Val[Val.Count-1];
						// reGotoCur is the state uncovered by the pop, and reGotoLeft is the
						// column of the production's left side in sNonTerColl. Many rewrites below
						// test this pair, so they depend on the layout of the GOTO table.
						int reGotoLeft=sNonTerColl.IndexOf(((sProduc)Production[reState]).lPro);
						Val.Add(this.GOTO[reGotoCur,reGotoLeft]);	

						// Debug output prints the GOTO lookup as GOTO[cur,left]=state.
						if(bDebug)
						{
							Console.Write("GOTO[");
							Console.Write(reGotoCur);
							Console.Write(",");
							Console.Write(reGotoLeft);
							Console.Write("]");
							Console.Write("=");
							Console.Write(GOTO[reGotoCur,reGotoLeft]);
							Console.WriteLine();	
						}

						// the process of reduction
						#region SqlServer
						if(TRANSQLSERVER)
						{
							// X^Y
							if( (reGotoCur==186 && reGotoLeft==13) || (reGotoCur==187 && reGotoLeft==13) )
							{
								// Replaces the top entry, which is the lookahead, with "^". The
								// DATEADD and DATEDIFF rewrites below split their argument lists
								// at this marker, so they depend on it being present.
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("^");
							}
					
							// IntX%IntX
							if( reGotoCur==156 && reGotoLeft==13 )
							{
								// For the (156, 13) pair, the lookahead is replaced by "%".
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("%");
							}
					
							// MOD ( X ,Y )
							if( reState==IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri )
							{
								// The first pop and push leave the stack unchanged; the net effect
								// is only that the MOD keyword is removed and its parenthesised
								// arguments stay in place.
								Object pop=SqlServerTranSql.Pop();
								SqlServerTranSql.Push(pop);
								Stack sPop=new Stack();
								while(SqlServerTranSql.Peek().ToString()!="MOD") sPop.Push(SqlServerTranSql.Pop());
								// Pop MOD
								SqlServerTranSql.Pop();
								while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
							}
					
							// IntX+IntX
							if( reGotoCur==168 && reGotoLeft==13 )
							{
								// For the (168, 13) pair, the lookahead becomes "+"; the Oracle
								// branch maps the same pair to "||".
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push("+");
							}
					
							// CONCAT( X ,Y )
							if( reState==IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp )
							{
								// Takes the lookahead off, discards the entry beneath it, and puts
								// the lookahead back. The steps below then remove CONCAT and the
								// entry after it, leaving only the argument tokens.
								Object pop = SqlServerTranSql.Pop();
								SqlServerTranSql.Pop();
								SqlServerTranSql.Push(pop);
								
								Stack sPop = new Stack();
								while(SqlServerTranSql.Peek().ToString()!="CONCAT") sPop.Push(SqlServerTranSql.Pop());
								// Pop CONCAT
								SqlServerTranSql.Pop();
								// Pop (
								sPop.Pop();
								while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
							}
					
							// Productions 274 and 275 replace the three entries under the
							// lookahead with a CONVERT over GETDATE, using style 110 or 108.
							switch(reState)
							{
								case 274:					
								{
									Object pop=SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");
									SqlServerTranSql.Push(pop);
								}
									break;
								case 275:
								{
									Object pop=SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");
									SqlServerTranSql.Push(pop);								
								}	
									break;
								// Pops down to the keyword, drops it together with the entry after
								// it, and pushes a DATEPART head that already holds the
								// parenthesis and part name, so DAYOFMONTH ( d ) becomes DATEPART
								// ( DAY , d ). The loop compares stored STOKEN text, so that text
								// must equal the literal; if it is absent, the stack empties and
								// Peek throws InvalidOperationException.
								case 213:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFMONTH") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( DAY ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 215:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFYEAR") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( DY ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 214:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYOFWEEK") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( DW ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 219:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="HOUR") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( HH ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 220:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="MINUTE") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( MI ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 222:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="QUARTER") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( QQ ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 221:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="SECOND") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( SS ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);							
								}	
									break;
								case 218:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="WEEK") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATEPART ( WK ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								// DAYNAME and MONTHNAME follow the same steps but open DATENAME
								// instead of DATEPART.
								case 266:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="DAYNAME") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATENAME ( DW ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								case 265:
								{
									Object pop=SqlServerTranSql.Pop();
									Stack sPop=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="MONTHNAME") sPop.Push(SqlServerTranSql.Pop());	
									SqlServerTranSql.Pop();
									sPop.Pop();		
									sPop.Push("DATENAME ( MM ,");
									while(sPop.Count>0) SqlServerTranSql.Push(sPop.Pop());
									SqlServerTranSql.Push(pop);
								}	
									break;
								// The lookahead and the entry beneath it are taken off. The second
								// argument is collected down to "^", the first down to DATEADD,
								// and the entry just above DATEADD is dropped. DATEADD itself
								// stays, so DATEADD ( X ^ Y ) ends as DATEADD ( SS, Y , X ), with
								// the arguments swapped and SS as the part.
								case 276:
								{
									Stack sTemp=new Stack();
									Stack sResult=new Stack();
									Object dValue;
									dValue=SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="^") sResult.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="DATEADD") sTemp.Push(SqlServerTranSql.Pop());
									sTemp.Pop();
									SqlServerTranSql.Push("( SS,");

									while(sResult.Count>0) SqlServerTranSql.Push(sResult.Pop());
				
									SqlServerTranSql.Push(",");

									while(sTemp.Count>0) SqlServerTranSql.Push(sTemp.Pop());

									SqlServerTranSql.Push(")");
									
									SqlServerTranSql.Push(dValue);
								}	
									break;
								// DATEDIFF uses the same steps and also leaves its keyword in
								// place, giving DATEDIFF ( SS, Y , X ).
								case 223:
								{
									Stack sTemp=new Stack();
									Stack sResult=new Stack();
									Object dValue;

									dValue=SqlServerTranSql.Pop();
									SqlServerTranSql.Pop();

									while(SqlServerTranSql.Peek().ToString()!="^") sResult.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Pop();
									while(SqlServerTranSql.Peek().ToString()!="DATEDIFF") sTemp.Push(SqlServerTranSql.Pop());
									sTemp.Pop();
									SqlServerTranSql.Push("( SS,");

									while(sResult.Count>0) SqlServerTranSql.Push(sResult.Pop());

									SqlServerTranSql.Push(",");

									while(sTemp.Count>0) SqlServerTranSql.Push(sTemp.Pop());

									SqlServerTranSql.Push(")");
				
									SqlServerTranSql.Push(dValue);
								}	
									break;
							}

							// handle "X.Y"
							switch (reState)
							{
								// Inserts "." under the top four entries, the lookahead included,
								// so [a b c d e] becomes [a . b c d e]. Case 61 inserts it under
								// two entries and case 62 under three.
								case 14:
								case 19:
								case 63:
								case 161:
								{
									Stack sOuter=new Stack();

									for(int i=0;i<4;i++)
										sOuter.Push(SqlServerTranSql.Pop());

									SqlServerTranSql.Push(".");
									while(sOuter.Count>0) SqlServerTranSql.Push(sOuter.Pop());
								}
									break;
								case 61:
								{
									Stack sOuter0=new Stack();

									for(int i=0;i<2;i++)
										sOuter0.Push(SqlServerTranSql.Pop());

									SqlServerTranSql.Push(".");
									while(sOuter0.Count>0) SqlServerTranSql.Push(sOuter0.Pop());
								}
									break;
								case 62:
								{
									Stack sOuter1=new Stack();

									for(int i=0;i<3;i++)
										sOuter1.Push(SqlServerTranSql.Pop());

									SqlServerTranSql.Push(".");
									while(sOuter1.Count>0) SqlServerTranSql.Push(sOuter1.Pop());
								}
									break;
							}

							// Productions 31 to 36 mark IsIntersect, and 39, 42, 43 and 46 to 48
							// mark IntersectFollowedByOrderBy; only the final values matter at
							// accept.
							switch(reState)
							{
								case 31:
								case 32:
								case 33:
								case 34:
								case 35:
								case 36:
									IsIntersect=true;
									break;
								case 39:
								case 42:
								case 43:
								case 46:
								case 47:
								case 48:
									IntersectFollowedByOrderBy=true;
									break;
							}

							// INTO owner.table -> INTO owner..table
							switch(reState)
							{
								case 1:
								case 3:
								case 5:
								case 7:
								{
									// Collects entries above the nearest INTO. The entry directly
									// after INTO is restored, the next one is discarded with ".."
									// in its place, and the rest follow in order.
									Stack sInto=new Stack();
									while(SqlServerTranSql.Peek().ToString()!="INTO") sInto.Push(SqlServerTranSql.Pop());
									SqlServerTranSql.Push(sInto.Pop());
									sInto.Pop();
									SqlServerTranSql.Push("..");
									while(sInto.Count>0) SqlServerTranSql.Push(sInto.Pop());
								}
									break;
							}
						}
						#endregion

						#region Oracle
						if(TRANORACLE)
						{
							// Oracle uses more (state, column) pairs for the "^" marker than SQL
							// Server, including one given by the field
							// IndCHARINDEX_COMMA_ROWANOTHER.
							if( (reGotoCur==138 && reGotoLeft==13)
								|| (reGotoCur==139 && reGotoLeft==13)
								|| (reGotoCur==186 && reGotoLeft==13)
								|| (reGotoCur==187 && reGotoLeft==13)
								|| (reGotoCur==161 && reGotoLeft==13)
								|| (reGotoCur==IndCHARINDEX_COMMA_ROWANOTHER && reGotoLeft==13) )
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("^");
							}

							#region JoinPlus
							// strX is the lookahead LEX, which drives the join and CASE handling
							// below.
							string strX=m_Tok.LEX;
							bool b1=false;
							bool b2=false;

							// Only state 111 qualifies: with left-side column 7 the MarkJoin calls
							// run, and with column 9 the MarkJoinPlus calls and the join-text
							// flush run.
							if(reGotoCur==111 && reGotoLeft==7) b1=true;
							else if(reGotoCur==111 && reGotoLeft==9) b2=true;
							else
							{
								b1=false;
								b2=false;
							}

							// These calls are made only when the lookahead is JOIN, INNER, LEFT,
							// RIGHT or FULL; the output stack, Join and JoinArray are passed by
							// ref to them.
							if(b1 && strX=="JOIN")	MarkJoin(ref OracleTranSql,ref Join,strX);
							if(b1 && strX=="INNER")	MarkJoin(ref OracleTranSql,ref Join,strX);
							if(b1 && strX=="LEFT")	MarkJoin(ref OracleTranSql,ref Join,strX);
							if(b1 && strX=="RIGHT")	MarkJoin(ref OracleTranSql,ref Join,strX);
							if(b1 && strX=="FULL")	MarkJoin(ref OracleTranSql,ref Join,strX);

							if(b2 && strX=="JOIN")	MarkJoinPlus(ref OracleTranSql,ref Join,ref JoinArray,strX);
							if(b2 && strX=="INNER")	MarkJoinPlus(ref OracleTranSql,ref Join,ref JoinArray,strX);
							if(b2 && strX=="LEFT")	MarkJoinPlus(ref OracleTranSql,ref Join,ref JoinArray,strX);
							if(b2 && strX=="RIGHT")	MarkJoinPlus(ref OracleTranSql,ref Join,ref JoinArray,strX);
							if(b2 && strX=="FULL")	MarkJoinPlus(ref OracleTranSql,ref Join,ref JoinArray,strX);

							if(b2)
							{
								switch(strX)
								{
									case "GROUP":
									case "ORDER":
									case "UNION":
									case ")":
									case "#":
									{
										// Empties every Stack in JoinArray in turn into one
										// space-separated string and inserts it under the
										// lookahead. JoinArray is then cleared so the same text is
										// not emitted twice.
										string ch=" ";
										foreach(Stack s in JoinArray)
										{
											while(s.Count!=0)
											{
												ch=ch+s.Pop()+" ";
											}	
										}
										Object pop=OracleTranSql.Pop();
										OracleTranSql.Push(ch);
										OracleTranSql.Push(pop);
										JoinArray.Clear();
									}
										break;
									case "WHERE":
									{
										// Before WHERE, the lookahead itself is replaced: the
										// collected text is pushed, followed by "AND", in place of
										// the WHERE entry.
										string ch=" ";
										foreach(Stack s in JoinArray)
										{
											while(s.Count!=0)
											{
												ch=ch+s.Pop()+" ";
											}	
										}
										OracleTranSql.Pop();
										OracleTranSql.Push(ch);
										OracleTranSql.Push("AND");
										JoinArray.Clear();
									}
										break;
								}
							}

							// In the column-9 case, a comma lookahead aborts the whole parse with
							// a Trace error, not only the Oracle target.
							if(b2 && strX==",") throw Trace.error(Trace.KSQL_SERVER_NOT_SUPPORT_JOIN_CLAUSE_FOLLOWING_COMMA);

							// HandlePlus runs when reGotoCur is one of the join-state fields and
							// either column 13 meets RIGHT or column 11 meets LEFT on top of Join.
							// Peek returns object, so == compares references: entries on Join must
							// be the very RIGHT and LEFT objects. The Count check keeps Peek from
							// throwing on an empty stack.
							if(reGotoCur==iLftJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iLftJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iRghtJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iRghtJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iLftOtrJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iLftOtrJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iRghtOtrJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iRghtOtrJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstLftJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstLftJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstRghtJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstRghtJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstLftOtrJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstLftOtrJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstRghtOtrJnPls && reGotoLeft==13 && Join.Count>0 && Join.Peek()==RIGHT) HandlePlus(ref OracleTranSql,ref Join);
							if(reGotoCur==iNstRghtOtrJnPls && reGotoLeft==11 && Join.Count>0 && Join.Peek()==LEFT) HandlePlus(ref OracleTranSql,ref Join);
							#endregion

							switch(reState)
							{
								case 189:
								{
									// PI ( )
									Object pop=OracleTranSql.Pop();
									// Drops the three entries under the lookahead and writes a
									// numeric literal in their place.
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("3.1415926");
									OracleTranSql.Push(pop);
								}
									break;
								case 170:
								{
									// NULLIF(X,Y) -> DECODE(X,Y,NULL,X)
									Stack nullifX=new Stack();
									Stack nullifX2=new Stack();
									Stack nullifY=new Stack();

									// After the lookahead and the entry beneath it are removed, Y
									// is collected down to "^" and X down to NULLIF. X goes into
									// two stacks because DECODE needs it twice and each stack is
									// emptied as it is pushed. The entry right after NULLIF is
									// dropped from both copies, since "DECODE (" supplies the
									// opening.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") nullifY.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="NULLIF")
									{
										nullifX.Push(OracleTranSql.Peek());
										nullifX2.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									nullifX.Pop();
									nullifX2.Pop();

									OracleTranSql.Push("DECODE (");
									while(nullifX.Count>0) OracleTranSql.Push(nullifX.Pop());
									OracleTranSql.Push(",");
									while(nullifY.Count>0) OracleTranSql.Push(nullifY.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(nullifX2.Count>0) OracleTranSql.Push(nullifX2.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 171:
								{
									// ISNULL(X,Y) -> DECODE(X,NULL,Y,X)
									Stack nvlX=new Stack();
									Stack nvlX2=new Stack();
									Stack nvlY=new Stack();

									// Same splitting as NULLIF, with X again held twice; the entry
									// removed under the lookahead is replaced by the pushed ")".
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") nvlY.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="ISNULL")
									{
										nvlX.Push(OracleTranSql.Peek());
										nvlX2.Push(OracleTranSql.Pop());
									}
									OracleTranSql.Pop();
									nvlX.Pop();
									nvlX2.Pop();

									OracleTranSql.Push("DECODE (");
									while(nvlX.Count>0) OracleTranSql.Push(nvlX.Pop());
									OracleTranSql.Push(",");
									OracleTranSql.Push("NULL");
									OracleTranSql.Push(",");
									while(nvlY.Count>0) OracleTranSql.Push(nvlY.Pop());
									OracleTranSql.Push(",");
									while(nvlX2.Count>0) OracleTranSql.Push(nvlX2.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 194:
								{
									// LOG10(X) -> LOG(10,X)
									Stack s=new Stack();
									
									while(OracleTranSql.Peek().ToString()!="LOG10") s.Push(OracleTranSql.Pop());
									// The entry right after LOG10 is put back before "10,", so
									// LOG10 ( x ) becomes LOG ( 10, x ). This LOG is pushed after
									// the shift-time renames, so it is not turned into LN.
									OracleTranSql.Pop();
									OracleTranSql.Push("LOG");
									OracleTranSql.Push(s.Pop());
									OracleTranSql.Push("10,");
									while(s.Count>0) OracleTranSql.Push(s.Pop());
								}
									break;
							}

							// X||Y
							if(reGotoCur==168 && reGotoLeft==13)
							{
								OracleTranSql.Pop();
								OracleTranSql.Push("||");
							}
							// Pushes "1 ," above the lookahead, so it is emitted after that token.
							if(reGotoCur==126 && reGotoLeft==13) OracleTranSql.Push("1 ,");
							if(reGotoCur==127 && reGotoLeft==13)
							{
								// Pushes "-" above the lookahead and starts copying every later
								// shifted token into RNUM_1 for production 240.
								OracleTranSql.Push("-");
								IS_LIKE=true;
							}

							switch(reState)
							{
								case 236:
								{
									// CHAR -> CHR
									Stack sChar=new Stack();
									while(OracleTranSql.Peek().ToString()!="CHAR") sChar.Push(OracleTranSql.Pop());
									// Renames the nearest CHAR entry to CHR at reduction time and
									// leaves everything above it unchanged; the Oracle shift-time
									// switch has no CHAR case.
									OracleTranSql.Pop();
									OracleTranSql.Push("CHR");
									while(sChar.Count>0) OracleTranSql.Push(sChar.Pop());
								}
									break;
								case 224:
								{
									// CHARINDEX(X,Y) -> INSTR(Y,X)
									Stack sFirst=new Stack();
									Stack sSecond=new Stack();
									// The entry just above CHARINDEX is dropped, and the entry
									// under the lookahead is replaced by the pushed ")", so
									// CHARINDEX ( X ^ Y ) becomes INSTR ( Y , X ).
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") sSecond.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="CHARINDEX") sFirst.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sFirst.Pop();
									OracleTranSql.Push("INSTR (");
									while(sSecond.Count>0) OracleTranSql.Push(sSecond.Pop());
									OracleTranSql.Push(",");
									while(sFirst.Count>0) OracleTranSql.Push(sFirst.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 225:
								{
									// CHARINDEX(X,Y,Z) -> INSTR(Y,X,Z)
									Stack sFirst=new Stack();
									Stack sSecond=new Stack();
									Stack sThird=new Stack();
									// Two "^" markers split three arguments; the first two swap
									// places and the third stays last, giving INSTR ( Y , X , Z ).
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") sThird.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") sSecond.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="CHARINDEX") sFirst.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sFirst.Pop();
									OracleTranSql.Push("INSTR (");
									while(sSecond.Count>0) OracleTranSql.Push(sSecond.Pop());
									OracleTranSql.Push(",");
									while(sFirst.Count>0) OracleTranSql.Push(sFirst.Pop());
									OracleTranSql.Push(",");
									while(sThird.Count>0) OracleTranSql.Push(sThird.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 244:
								{
									// CONCAT( X ,Y )
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(pop);
									Stack sPop=new Stack();
									while(OracleTranSql.Peek().ToString()!="CONCAT") sPop.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sPop.Pop();
									while(sPop.Count>0) OracleTranSql.Push(sPop.Pop());
								}
									break;
								case 240:
								{
									// Replaces the lookahead and the entry beneath it with ","
									// followed by the tokens saved in RNUM_1. Stack.ToArray lists
									// the top first, so walking the array from its end pushes them
									// back in original order. The last one replayed is the
									// lookahead itself, which was copied at its shift.
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",");

									Object[] ar=RNUM_1.ToArray();
									for(int i=ar.Length-1;i>=0;i--)
										OracleTranSql.Push(ar[i]);
									RNUM_1.Clear();
								}
									break;
								case 260:
								case 261:
								case 262:
								{
									// Replaces the single entry under the lookahead with USER;
									// case 263 replaces three entries.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(pop);
								}
									break;
								case 263:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("USER");
									OracleTranSql.Push(pop);
								}
									break;
							}

							// date and time functions
							switch(reState)
							{
								case 269:
								{
									// Wraps the single entry under the lookahead in TO_DATE with a
									// date mask; productions 270 and 271 use time and date-time
									// masks.
									Object pop=OracleTranSql.Pop();
									Object val=OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(val);
									OracleTranSql.Push(", 'YYYY-MM-DD')");
									OracleTranSql.Push(pop);
								}
									break;
								case 270:
								{
									Object pop=OracleTranSql.Pop();
									Object val=OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(val);
									OracleTranSql.Push(", 'HH24:MI:SS')");
									OracleTranSql.Push(pop);
								}
									break;
								case 271:
								{
									Object pop=OracleTranSql.Pop();
									Object val=OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									OracleTranSql.Push(val);
									OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(pop);
								}
									break;
								case 273:
								{
									// Productions 273 to 275 replace the three entries under the
									// lookahead with SYSDATE or a TO_CHAR of it.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("SYSDATE");
									OracleTranSql.Push(pop);
								}
									break;
								case 274:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')");
									OracleTranSql.Push(pop);
								}
									break;
								case 275:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");
									OracleTranSql.Push(pop);
								}
									break;
								case 213:
								{
									// Closes the TO_NUMBER(TO_CHAR opened at shift time. The entry
									// under the lookahead becomes a format mask ending in ")", and
									// one more ")" follows; each date part uses its own mask.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 214:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'D')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 215:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DDD')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 216:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'YYYY')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 217:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MM')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 218:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'WW')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 219:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'HH24')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 220:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MI')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 221:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'SS')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 265:
								{
									// MONTHNAME and DAYNAME were opened as a single TO_CHAR, so
									// only one closing parenthesis is written here.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'MONTH')");
									OracleTranSql.Push(pop);
								}
									break;
								case 266:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'DAY')");
									OracleTranSql.Push(pop);
								}
									break;
								case 222:
								{
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(",'Q')");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 276:
								{
									Stack sTemp=new Stack();
									Stack sResult=new Stack();
									// DATEADD ( X ^ Y ) becomes ( X + ( Y ) / 60 / 60 / 24 ), so Y
									// is divided by 86400; with Y = 3600, one twenty-fourth of a
									// day is added to X. Unlike the SQL Server branch, the DATEADD
									// keyword is popped here.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") sResult.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="DATEADD") sTemp.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sTemp.Pop();
									OracleTranSql.Push("(");
									while(sTemp.Count>0) OracleTranSql.Push(sTemp.Pop());
									OracleTranSql.Push(" + ");
									OracleTranSql.Push(" ( ");
									while(sResult.Count>0) OracleTranSql.Push(sResult.Pop());
									OracleTranSql.Push(" ) ");
									OracleTranSql.Push(" / 60 / 60 / 24");
									OracleTranSql.Push(")");
									OracleTranSql.Push(pop);
								}
									break;
								case 223:
								{
									Stack sLeft=new Stack();
									Stack sRight=new Stack();
									// DATEDIFF ( X ^ Y ) becomes ( X - Y ) * 60 * 60 * 24, so when
									// X is one day after Y the value is 86400. The operand order
									// matches the SQL Server form DATEDIFF ( SS, Y , X ).
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="^") sRight.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(OracleTranSql.Peek().ToString()!="DATEDIFF") sLeft.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									sLeft.Pop();
									OracleTranSql.Push("(");
									while(sLeft.Count>0) OracleTranSql.Push(sLeft.Pop());
									OracleTranSql.Push(" - ");
									while(sRight.Count>0) OracleTranSql.Push(sRight.Pop());
									OracleTranSql.Push(")");
									OracleTranSql.Push(" * 60 * 60 * 24");
									OracleTranSql.Push(pop);
								}
									break;
							}

							// CONVERT
							switch(reState)
							{
								case 200:
								case 201:
								case 202:
								case 203:
								case 204:
								{
									// Collects the tokens after CONVERT, then discards them up to
									// and including the first ",", so CONVERT ( t , e ) becomes
									// TO_NUMBER( e ) with the original closing entry kept. If no
									// "," is among them, s empties and Peek throws
									// InvalidOperationException.
									Object pop=OracleTranSql.Pop();
									Stack s=new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT") s.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_NUMBER(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) OracleTranSql.Push(s.Pop());
									OracleTranSql.Push(pop);
								}
									break;
								case 247:
								case 248:
								case 249:
								case 250:
								{
									Object pop=OracleTranSql.Pop();
									Stack s=new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT") s.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									// Same steps as the numeric case, opening TO_CHAR( instead.
									OracleTranSql.Push("TO_CHAR(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) OracleTranSql.Push(s.Pop());
									OracleTranSql.Push(pop);
								}
									break;
								case 277:
								{
									// Here the entry under the lookahead is removed, and exactly
									// three entries after CONVERT are dropped instead of searching
									// for a comma. The date-time mask string supplies the closing
									// parenthesis.
									Object pop=OracleTranSql.Pop();
									OracleTranSql.Pop();
									Stack s=new Stack();
									while(OracleTranSql.Peek().ToString()!="CONVERT") s.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push("TO_DATE(");
									s.Pop();
									s.Pop();
									s.Pop();
									while(s.Count>0) OracleTranSql.Push(s.Pop());
									OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");
									OracleTranSql.Push(pop);
								}
									break;
							}

							#region CASE~END
							switch(reState)
							{
								// WHEN THEN ELSE END -> DECODE
								case 145:
								case 146:
								case 147:
									// For productions 145 to 147 the lookahead itself is
									// rewritten: WHEN, THEN and ELSE become commas and END becomes
									// ")". This turns the "DECODE (" pushed for CASE into a
									// comma-separated call.
									switch(strX)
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
							}
							#endregion

							#region Mark
							switch(reState)
							{
								case 17:
								case 22:
								case 60:
								case 63:
								case 66:
								{
									// Removes the entry beneath the top two, which are the
									// lookahead and the identifier before it, keeping those two in
									// order.
									Object pop=OracleTranSql.Pop();
									Object id=OracleTranSql.Pop();
									OracleTranSql.Pop();
									OracleTranSql.Push(id);
									OracleTranSql.Push(pop);
								}
									break;
								case 65:
								{
									// Removes only the nearest AS entry below the top; everything
									// above it is restored in order.
									Stack sInner=new Stack();
									while(OracleTranSql.Peek().ToString()!="AS") sInner.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									while(sInner.Count>0) OracleTranSql.Push(sInner.Pop());
								}
									break;
							}
							#endregion

							#region Select modifiers
							switch(reState)
							{
								case 25:
								case 27:
								case 29:
								{
									// Takes a modifier out of the output: the entry under the
									// lookahead is saved in RNUM and the one beneath that is
									// discarded. With entries k 10 and the lookahead, only the
									// lookahead remains and 10 is saved.
									Object pop=OracleTranSql.Pop();
									RNUM.Push(OracleTranSql.Pop());
									OracleTranSql.Pop();
									OracleTranSql.Push(pop);
								}
									break;
								case 26:
								case 28:
								case 30:
								case 31:
								case 32:
								case 33:
								case 34:
								case 35:
								case 36:
									// These modifiers have no Oracle rewrite, so the Oracle target
									// is switched off for the rest of the parse. No later Oracle
									// rewrite runs, and the return below skips the Oracle string.
									ParseOracleFlag=false;
									TRANORACLE=false;
									ParseOracleResult=Trace.getMessage(Trace.ORACLE_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
									break;
							}

							if(reState==9)
							{
								if(RNUM.Count>0)
								{
									// Every entry down to and including the nearest SELECT, the
									// lookahead among them, is placed after "SELECT * FROM ( ".
									// The saved limit closes the wrapper, so a limit of 10 appends
									// ") WHERE ROWNUM <= 10"; a null entry is pushed last.
									Object arg=RNUM.Pop();
									Stack sSelect=new Stack();
									string strWhere=") WHERE ROWNUM <= "+arg.ToString();
									while(OracleTranSql.Peek().ToString()!="SELECT") sSelect.Push(OracleTranSql.Pop());
									sSelect.Push(OracleTranSql.Pop());
									OracleTranSql.Push("SELECT * FROM ( ");
									while(sSelect.Count>0) OracleTranSql.Push(sSelect.Pop());
									OracleTranSql.Push(strWhere);
									OracleTranSql.Push(null);
								}
							}
							#endregion
						}
						#endregion

						#region DB2
						if(TRANDB2)
						{
							// X^Y
							if( (reGotoCur==186 && reGotoLeft==13) || (reGotoCur==187 && reGotoLeft==13) )
							{
								// Uses the same "^" marker pairs as the SQL Server branch.
								DB2TranSql.Pop();
								DB2TranSql.Push("^");
							}

							if(reState==189)
							{
								// Replaces the three entries under the lookahead with a numeric
								// literal, as Oracle case 189 does.
								Object pop=DB2TranSql.Pop();
								DB2TranSql.Pop();
								DB2TranSql.Pop();
								DB2TranSql.Pop();
								DB2TranSql.Push("3.1415926");
								DB2TranSql.Push(pop);
							}

							switch(reState)
							{
								case 259:
								case 260:
								case 261:
								case 262:
								{
									// Productions 259 to 262 replace one entry and 263 replaces
									// three with CURRENT SQLID; the Oracle list for USER starts at
									// 260.
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(pop);
								}
									break;
								case 263:
								{
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT SQLID");
									DB2TranSql.Push(pop);
								}
									break;
							}

							switch(reState)
							{
								case 274:
								{
									// Productions 274, 275 and 273 replace three entries with DB2
									// special registers.
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT DATE");
									DB2TranSql.Push(pop);
								}
									break;
								case 275:
								{
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIME");
									DB2TranSql.Push(pop);
								}
									break;
								case 273:
								{
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Pop();
									DB2TranSql.Push("CURRENT TIMESTAMP");
									DB2TranSql.Push(pop);
								}
									break;
								case 276:
								{
									Stack sTemp=new Stack();
									Stack sResult=new Stack();
							
									// DATEADD ( X ^ Y ) becomes ( X + ( Y ) SECOND ), a labeled
									// duration in seconds instead of Oracle's division.
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="^") sResult.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									while(DB2TranSql.Peek().ToString()!="DATEADD") sTemp.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									sTemp.Pop();
									DB2TranSql.Push("(");
									while(sTemp.Count>0) DB2TranSql.Push(sTemp.Pop());
									DB2TranSql.Push(" + ");
									DB2TranSql.Push(" ( ");
									while(sResult.Count>0) DB2TranSql.Push(sResult.Pop());
									DB2TranSql.Push(" ) ");
									DB2TranSql.Push(" SECOND");
									DB2TranSql.Push(")");
				
									DB2TranSql.Push(pop);
								}
									break;
								case 223:
								{
									Stack sLeft=new Stack();
									Stack sLeft2=new Stack();
									Stack sRight=new Stack();
									Stack sRight2=new Stack();

									// X and Y are each emitted twice, hence two copies of each.
									// The result is ( ( DAYS( X ) - DAYS( Y ) ) * 60 * 60 * 24 +
									// MIDNIGHT_SECONDS( X ) - MIDNIGHT_SECONDS( Y ) ). For X at
									// 00:00:10 one day after Y at 00:00:05, this gives 86400 + 10
									// - 5 = 86405.
									Object pop=DB2TranSql.Pop();
									DB2TranSql.Pop();
									// second argument of DATEDIFF
									while(DB2TranSql.Peek().ToString()!="^")
									{
										sRight.Push(DB2TranSql.Peek());
										sRight2.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();

									// first argument of DATEDIFF
									while(DB2TranSql.Peek().ToString()!="DATEDIFF")
									{
										sLeft.Push(DB2TranSql.Peek());
										sLeft2.Push(DB2TranSql.Pop());
									}
									DB2TranSql.Pop();
									sLeft.Pop();
									sLeft2.Pop();

									DB2TranSql.Push("(");
									DB2TranSql.Push("(");
									DB2TranSql.Push("DAYS(");
									while(sLeft.Count>0) DB2TranSql.Push(sLeft.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");
									DB2TranSql.Push("DAYS(");
									while(sRight.Count>0) DB2TranSql.Push(sRight.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");

									DB2TranSql.Push(" * 60 * 60 * 24");
									DB2TranSql.Push(" + ");

									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(sLeft2.Count>0) DB2TranSql.Push(sLeft2.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(" - ");
									DB2TranSql.Push("MIDNIGHT_SECONDS(");
									while(sRight2.Count>0) DB2TranSql.Push(sRight2.Pop());
									DB2TranSql.Push(")");
									DB2TranSql.Push(")");
									DB2TranSql.Push(pop); 
								}
									break;
							}

							// CONVERT
							switch(reState)
							{
								case 200:
								case 201:
								{
									// DB2 CONVERT uses the same comma-skipping steps, opening
									// INTEGER(, DECIMAL(, CHAR( or TIMESTAMP( by production.
									// Unlike Oracle, production 277 here also skips to the comma
									// and keeps the entry under the lookahead.
									Object pop=DB2TranSql.Pop();
									Stack s=new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("INTEGER(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) DB2TranSql.Push(s.Pop());
									DB2TranSql.Push(pop);
								}
									break;
								case 202:
								case 203:
								case 204:
								{
									Object pop=DB2TranSql.Pop();
									Stack s=new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("DECIMAL(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) DB2TranSql.Push(s.Pop());
									DB2TranSql.Push(pop);
								}
									break;
								case 247:
								case 248:
								case 249:
								case 250:
								{
									Object pop=DB2TranSql.Pop();
									Stack s=new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("CHAR(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) DB2TranSql.Push(s.Pop());
									DB2TranSql.Push(pop);
								}
									break;
								case 277:
								{
									Object pop=DB2TranSql.Pop();
									Stack s=new Stack();
									while(DB2TranSql.Peek().ToString()!="CONVERT") s.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push("TIMESTAMP(");
									while(s.Peek().ToString()!=",") s.Pop();
									// pop ","
									s.Pop();
									while(s.Count>0) DB2TranSql.Push(s.Pop());
									DB2TranSql.Push(pop);
								}
									break;
							}

							// select modifiers
							switch(reState)
							{
								case 25:
								case 27:
								case 29:
								{
									// Same modifier extraction as in the Oracle branch, saving the
									// limit in RNUM_DB2.
									Object pop=DB2TranSql.Pop();
									RNUM_DB2.Push(DB2TranSql.Pop());
									DB2TranSql.Pop();
									DB2TranSql.Push(pop);
								}
									break;
								case 26:
								case 28:
								case 30:
								case 31:
								case 32:
								case 33:
								case 34:
								case 35:
								case 36:
									// Disables only the DB2 target; the SQL Server branch may
									// still have set IsIntersect for productions 31 to 36.
									ParseDB2Result=Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
									ParseDB2Flag=false;
									TRANDB2=false;
									break;
							}

							if(reState==9)
							{
								if(RNUM_DB2.Count>0)
								{
									// Appends the clause after the statement rather than wrapping
									// it, so a saved 5 gives "FETCH FIRST 5 ROWS ONLY", followed
									// by a null entry.
									Object arg=RNUM_DB2.Pop();
									string strFetch="FETCH FIRST "+arg.ToString()+" ROWS ONLY";
									DB2TranSql.Push(strFetch);
									DB2TranSql.Push(null);
								}
							}
						}
						#endregion

						if(TRANSYBASE)
						{
						}
					}
				}
				// Returns the first target still enabled, in the order SQL Server, Oracle, DB2,
				// Sybase, so a statement that disabled Oracle falls through to DB2. If every flag
				// is false, the exception names the input and dbType.
				if(TRANSQLSERVER)  return TranSqlServerSql;
				if(TRANORACLE)     return TranOracleSql;
				if(TRANDB2)        return TranDB2Sql;
				if(TRANSYBASE)     return TranSybaseSql;
				else throw new Exception("Translate sql error ,sql:"+sqlStr+",dbType:"+dbType);
			}
		}
		#endregion
	}
}
