/*
 * Parses one SQL statement that begins with DELETE, using a table-driven LR shift-reduce parser,
 * and rewrites its tokens into SQL Server, Oracle and DB2 text in the same pass. The tokenizer
 * supplies one token at a time. ACTION chooses shift, reduce, accept or error from the top state
 * and the current lexeme, and GOTO gives the state that follows a reduction. Every token read is
 * pushed onto each enabled dialect's output stack; shifts swap single function names, and
 * reductions rearrange the tail of a stack to rebuild multi-token constructs. The whole parse runs
 * under a lock on the instance because the tokenizer, flags and output stacks are instance state.
 */
using System;using System.Collections;

namespace DataAccessModel.SqlTranslator {public partial class Delete{public string Parse(string sqlStr,string dbType) {lock(this){_srcSql=sqlStr;
// Within this method the dbType parameter is otherwise used only in the exception message thrown
// when no dialect is left enabled.
_dbType=dbType;
// Every tokenizer cursor field is reset so that a reused instance starts reading the new text from
// position zero and not from where the previous call stopped.
tokenizer.SCOMMAND=_srcSql;
tokenizer.SLENGTH=_srcSql.Length;
tokenizer.IINDEX=0;
tokenizer.END=false;
tokenizer.LINENO=0;
tokenizer.LEX="";
// IterCount grows by one for each shift, reduce, accept or error step of the loop below.
IterCount=0;
// st_symbol keeps the token captured by reductions 21, 23 and 25 for the Oracle ROWNUM wrapper;
// st_tosqlserver keeps the same token for the DB2 FETCH FIRST clause. Both are read when
// production 5 is reduced.
Stack st_symbol=new Stack(),st_tosqlserver=new Stack();
// b_select is set by reductions 27 to 32 and b_posi by reductions 35, 38, 39, 42, 43 and 44. At
// accept, b_select without b_posi turns success into the WITH TIES error.
bool b_select=false,b_posi=false;
// Once b_sign is set by an Oracle reduction, every later shifted token is also copied into
// st_sign, and reduction 236 splices those tokens back into the Oracle output.
Stack st_sign=new Stack();bool b_sign=false;
// st_nowhere holds join markers shared with MarkJoin, MarkJoinPlus and HandlePlus; its top is
// compared by reference against RIGHT and LEFT.
Stack st_nowhere=new Stack();
// al_childsql collects per-join condition stacks filled by MarkJoinPlus. StateStack is the LR
// state stack of boxed ints and starts with state 0.
ArrayList al_childsql=new ArrayList(),StateStack=new ArrayList();
StateStack.Add(0);
// Time spent inside the tokenizer is added to m_Ts, which is not reset here, so it accumulates
// across calls.
DateTime dtm1=DateTime.Now;tokenizer.getString();DateTime dtm2=DateTime.Now;m_Ts+=dtm2-dtm1;
// STOKEN is the text that goes into the output stacks, while LEX is what indexes the ACTION table
// and drives the rewrite tests below.
string sToken=tokenizer.STOKEN;
// The first token is pushed before the loop and each shift pushes the next one, so every output
// stack mirrors the input in order and its top entry is the lookahead token when a reduction
// starts.
if(TRANSQLSERVER)SqlServerTranSql.Push(sToken);
if(TRANORACLE)OracleTranSql.Push(sToken);
if(TRANDB2)DB2TranSql.Push(sToken);
if(TRANSYBASE)SybaseTranSql.Push(sToken);
for(;;)
{IterCount+=1;
 // Entries are "Acc", null for a syntax error, "sN" to shift into state N, or "rN" to reduce by
 // production N; the column is the position of the current lexeme in sTerColl.
 string ActionKey=(string)(ACTION[(int)StateStack[StateStack.Count-1],sTerColl.IndexOf(tokenizer.LEX)]);
 if(ActionKey=="Acc"){
 // Accept counts as success only when no select modifier was reduced, or when one was and a
 // matching position reduction also occurred.
 if((b_select && b_posi!=false)||!b_select)
 {ParseFlag=true;ParseResult="Parse succeed!";
  YieldSqlServerResult();
  YieldOracleResult();
  YieldDB2Result();
}//if
 else {ParseFlag=false;ParseResult=(Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY));
  // The SQL Server flag and message are also set here, so that dialect reports the same WITH TIES
  // error.
  ParseSqlServerFlag=false;ParseSqlServerResult=(Trace.getMessage(Trace.WITH_TIES_DOES_NOT_FOLLOW_THE_MATCHED_ORDER_BY));
  YieldSqlServerResult();
  YieldOracleResult();
  YieldDB2Result();
}//else
// Both accept and error leave the loop and continue to the dialect selection after it.
break;}//if acc
 else if(ActionKey==null){
   // The error names the current raw token. The Yield methods still run so each dialect result is
   // filled in.
   ParseFlag=false;ParseResult="Sorry,sysntax errors near \""+tokenizer.STOKEN+"\".";
   YieldSqlServerResult();
   YieldOracleResult();
   YieldDB2Result();
   break;}//if error

//shift tok state into stack
 else if(ActionKey.StartsWith("s")){
if(bDebug)TestInput(StateStack,tokenizer.LEX);
 // The leading "s" is removed, so "s37" pushes state 37.
 int iState=int.Parse(ActionKey.Remove(0,1));
 StateStack.Add(iState);
 // The next token is read right after the state is pushed; it becomes the lookahead for the next
 // iteration.
 DateTime dtm3=DateTime.Now;tokenizer.getString();DateTime dtm4=DateTime.Now;m_Ts+=dtm4-dtm3;
 string sToken2=tokenizer.STOKEN;
if(TRANSQLSERVER)SqlServerTranSql.Push(sToken2);
if(TRANORACLE)OracleTranSql.Push(sToken2);
if(TRANDB2)DB2TranSql.Push(sToken2);
if(TRANSYBASE)SybaseTranSql.Push(sToken2);
// Sign capture copies the token that was just read while b_sign is on.
if(b_sign)st_sign.Push(sToken2);
 // Each rewrite below pops the entry just pushed and pushes the dialect spelling, so only the top
 // entry changes.
 string sThisToken=tokenizer.LEX;
if(TRANSQLSERVER){if(sThisToken.Equals("LCASE"))
  {SqlServerTranSql.Pop();SqlServerTranSql.Push("LOWER");}//if
 else if(sThisToken.Equals("LENGTH"))
  {SqlServerTranSql.Pop();SqlServerTranSql.Push("LEN");}//if
 else if(sThisToken.Equals("UCASE"))
  {SqlServerTranSql.Pop();SqlServerTranSql.Push("UPPER");}//if
 else if(sThisToken.Equals("||"))
  {SqlServerTranSql.Pop();SqlServerTranSql.Push("+");}//if
 else if(sThisToken.Equals("NOW"))
  {SqlServerTranSql.Pop();SqlServerTranSql.Push("GETDATE");}//if
}//if
// Date-part names become "TO_NUMBER(TO_CHAR", and reductions 209 to 218 later add the format
// string and the extra closing parenthesis. DAYNAME and MONTHNAME become TO_CHAR, completed by 261
// and 262, and CASE becomes "DECODE (", completed by reductions 141 to 143.
if(TRANORACLE){
switch(sThisToken){
case "CELLING":
   OracleTranSql.Pop();OracleTranSql.Push("CEIL");break;
case "LOG":
   OracleTranSql.Pop();OracleTranSql.Push("LN");break;
case "LCASE":
   OracleTranSql.Pop();OracleTranSql.Push("LOWER");break;
case "UCASE":
   OracleTranSql.Pop();OracleTranSql.Push("UPPER");break;
case "SUBSTRING":
case "LEFT":
case "RIGHT":
   OracleTranSql.Pop();OracleTranSql.Push("SUBSTR");break;
case "CEILING":
   OracleTranSql.Pop();OracleTranSql.Push("CEIL");break;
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
   // This open TO_CHAR call is closed later by the extra ")" pushed in the matching date-part
   // reduction.
   OracleTranSql.Pop();OracleTranSql.Push("TO_NUMBER(TO_CHAR");break;
case "DAYNAME":
case "MONTHNAME":
   OracleTranSql.Pop();OracleTranSql.Push("TO_CHAR");break;
case "CASE":
   OracleTranSql.Pop();OracleTranSql.Push("DECODE (");break;
// OUTER is popped without a replacement, so the token drops out of the Oracle text.
case "OUTER":
   OracleTranSql.Pop();break;
}//switch
}//if
if(TRANDB2){if(sThisToken.Equals("SUBSTRING"))
 	{DB2TranSql.Pop();DB2TranSql.Push("SUBSTR");}//if
else if(sThisToken.Equals("CHARINDEX"))
 	{DB2TranSql.Pop();DB2TranSql.Push("LOCATE");}//if
else if(sThisToken.Equals("DAYOFMONTH"))
 	{DB2TranSql.Pop();DB2TranSql.Push("DAY");}//if
// For N-prefixed string constants in DB2, leading n or N characters are trimmed, so N'abc' becomes
// 'abc'.
if(tokenizer.TYPE==(int)(TOKEN_TYPE.Const_CNSTR_VALUE))
 	{Object obj0=DB2TranSql.Pop();String cnstr=obj0.ToString();DB2TranSql.Push(cnstr.TrimStart(new char[]{'n','N'}));}//if
}//if
}//if
//reduction,GOTO production left into stack
 else if(ActionKey.StartsWith("r")){
if(bDebug)TestReduction(StateStack,tokenizer.LEX);
 int RNo=int.Parse(ActionKey.Remove(0,1));
 if(bDebug)OutProduction(RNo);
 // The popped count equals the right side's symbol count. With a three-symbol right side,
 // [0,5,9,14] becomes [0], and GOTO[0, left side] is then pushed.
 int iRPLength=((sProduc)Production[RNo]).rPro.Length;
 StateStack.RemoveRange(StateStack.Count-iRPLength,iRPLength);
 // iState is the state exposed after popping; many dialect rewrites below key on this pair
 // together with iNonTerKey.
 int iState=(int)StateStack[StateStack.Count-1];
 int iNonTerKey=sNonTerColl.IndexOf(((sProduc)Production[RNo]).lPro);
 StateStack.Add((int)(GOTO[iState,iNonTerKey]));
 if(bDebug){
 // Debug output prints the GOTO lookup as GOTO[state,nonterminal]=result.
 System.Console.Write("GOTO[");System.Console.Write(iState);System.Console.Write(",");
 System.Console.Write(iNonTerKey);
 System.Console.Write("]");System.Console.Write("=");System.Console.Write((int)(GOTO[iState,iNonTerKey]));System.Console.WriteLine();
}//if

//SqlServerTranSql
if(TRANSQLSERVER){
// For these exposed state and nonterminal pairs, the lookahead entry is replaced by "^". Later
// reductions search for that marker to split function arguments.
if(iState==178&&iNonTerKey==13||iState==179&&iNonTerKey==13)
 	{SqlServerTranSql.Pop();SqlServerTranSql.Push("^");}//if
// Here the lookahead becomes "%", and the MOD reduction below removes the MOD name, so MOD ( a % b
// ) turns into ( a % b ).
if(iState==148&&iNonTerKey==13)
 	{SqlServerTranSql.Pop();SqlServerTranSql.Push("%");}//if
if(RNo==IndMOD_LP_val_exp_COMMA_val_exp_RP_num_pri)
 	{Object obj0=SqlServerTranSql.Pop();SqlServerTranSql.Push(obj0);
 	 Stack st_L=new Stack();
 	 while(SqlServerTranSql.Peek().ToString()!="MOD")
  		{st_L.Push(SqlServerTranSql.Pop());}//while
 	 SqlServerTranSql.Pop();while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//if
if(iState==160&&iNonTerKey==13)
 	{SqlServerTranSql.Pop();SqlServerTranSql.Push("+");}
// CONCAT ( a + b ) LA is traced as follows: the lookahead and ")" are popped, the lookahead is
// pushed back, entries are moved aside up to CONCAT, and CONCAT and "(" are dropped. The result is
// a + b LA.
if(RNo==IndCONCAT_LP_val_exp_COMMA_val_exp_RP_sval_exp)
 	{Object obj0=SqlServerTranSql.Pop();Object obj1=SqlServerTranSql.Pop();SqlServerTranSql.Push(obj0);
 	 Stack st_L=new Stack();
 	 while(SqlServerTranSql.Peek().ToString()!="CONCAT"){st_L.Push(SqlServerTranSql.Pop());}//while
 	 SqlServerTranSql.Pop();st_L.Pop();while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//if
// Reductions 270 and 271 keep the lookahead, discard the three entries beneath it and push a
// single CONVERT(GETDATE) expression with style 110 or 108.
switch(RNo){
case 270:
 {Object obj_df=SqlServerTranSql.Pop();SqlServerTranSql.Pop();SqlServerTranSql.Pop();SqlServerTranSql.Pop();
  SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),110)");SqlServerTranSql.Push(obj_df);
}//case
 break;
case 271:
 {Object obj_df=SqlServerTranSql.Pop();SqlServerTranSql.Pop();SqlServerTranSql.Pop();SqlServerTranSql.Pop();
  SqlServerTranSql.Push("CONVERT(VARCHAR(50) ,GETDATE( ),108)");SqlServerTranSql.Push(obj_df);
}//case
 break;
case 209:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="DAYOFMONTH"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( DAY ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 211:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="DAYOFYEAR"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( DY ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 210:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="DAYOFWEEK"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( DW ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 215:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="HOUR"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( HH ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 216:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="MINUTE"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( MI ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 218:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="QUARTER"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( QQ ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 217:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="SECOND"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( SS ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 214:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="WEEK"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATEPART ( WK ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 262:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="DAYNAME"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATENAME ( DW ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 261:
 {Object obj0=SqlServerTranSql.Pop();Stack st_L=new Stack();
  while(SqlServerTranSql.Peek().ToString()!="MONTHNAME"){st_L.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();st_L.Pop();st_L.Push("DATENAME ( MM ,");
  while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 272:
 {Stack st_L1=new Stack(),st_L2=new Stack();
  Object obj0=SqlServerTranSql.Pop();SqlServerTranSql.Pop();
  while(SqlServerTranSql.Peek().ToString()!="^"){st_L2.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();
  while(SqlServerTranSql.Peek().ToString()!="DATEADD"){st_L1.Push(SqlServerTranSql.Pop());}//while
  st_L1.Pop();
  SqlServerTranSql.Push("( SS,");
  while(st_L2.Count>0){SqlServerTranSql.Push(st_L2.Pop());}//while
  SqlServerTranSql.Push(",");
  while(st_L1.Count>0){SqlServerTranSql.Push(st_L1.Pop());}//while
  SqlServerTranSql.Push(")");
  SqlServerTranSql.Push(obj0);
}//case
 break;
case 219:
 {Stack st_L1=new Stack(),st_L2=new Stack();
  Object obj0=SqlServerTranSql.Pop();SqlServerTranSql.Pop();
  while(SqlServerTranSql.Peek().ToString()!="^"){st_L2.Push(SqlServerTranSql.Pop());}//while
  SqlServerTranSql.Pop();
  while(SqlServerTranSql.Peek().ToString()!="DATEDIFF"){st_L1.Push(SqlServerTranSql.Pop());}//while
  st_L1.Pop();
  SqlServerTranSql.Push("( SS,");
  while(st_L2.Count>0){SqlServerTranSql.Push(st_L2.Pop());}//while
  SqlServerTranSql.Push(",");
  while(st_L1.Count>0){SqlServerTranSql.Push(st_L1.Pop());}//while
  SqlServerTranSql.Push(")");
  SqlServerTranSql.Push(obj0);
}//case
 break;
}//switch-case
//qualified asterisk
switch(RNo){
// The top four entries are lifted off, "." is pushed, and they are restored, so a "." lands
// beneath them. Case 57 does the same beneath two entries and case 58 beneath three.
case 10:case 15:case 59:case 157:
{int iRPCount=0;Stack st_L=new Stack();
 for(iRPCount=0;iRPCount<4;iRPCount+=1){st_L.Push(SqlServerTranSql.Pop());}//for
 SqlServerTranSql.Push(".");
 while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//case
 break;
case 57:
{int iRPCount=0;Stack st_L=new Stack();
 for(iRPCount=0;iRPCount<2;iRPCount+=1){st_L.Push(SqlServerTranSql.Pop());}//for
 SqlServerTranSql.Push(".");
 while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//case
 break;
case 58:
{int iRPCount=0;Stack st_L=new Stack();
 for(iRPCount=0;iRPCount<3;iRPCount+=1){st_L.Push(SqlServerTranSql.Pop());}//for
 SqlServerTranSql.Push(".");
 while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//case
 break;
}//switch-case
switch(RNo){
case 27:case 28:case 29:case 30:case 31:case 32:
 b_select=true;break;
case 35:case 38:case 39:case 42:case 43:case 44:
 b_posi=true;break;
}//switch-case
// For productions 1 and 3, the entries above DELETE are lifted off. The first two go back, the
// third is dropped and replaced by "..", and the rest follow, giving DELETE t1 t2 .. t4.
if(RNo==1||RNo==3)
{Stack st_L=new Stack();
 while(SqlServerTranSql.Peek().ToString()!="DELETE"){st_L.Push(SqlServerTranSql.Pop());}//while
 SqlServerTranSql.Push(st_L.Pop());SqlServerTranSql.Push(st_L.Pop());
 st_L.Pop();
 SqlServerTranSql.Push("..");
 while(st_L.Count>0){SqlServerTranSql.Push(st_L.Pop());}//while
}//if
}//if//end of TRANSQLSERVER

//OracleTranSql
if(TRANORACLE){
// The Oracle side marks argument separators with "^" for a larger set of state pairs, including
// the CHARINDEX state.
if(iState==129&&iNonTerKey==13||iState==130&&iNonTerKey==13||iState==178&&iNonTerKey==13
 ||iState==179&&iNonTerKey==13||iState==153&&iNonTerKey==13||iState==IndCHARINDEX_COMMA_ROWANOTHER&&iNonTerKey==13)
 	{OracleTranSql.Pop();OracleTranSql.Push("^");}//if
// sLex is the lookahead lexeme that decides how the join helpers act at this reduction.
string sLex=tokenizer.LEX;
bool b_join=false,b_joinplus=false;
if(iState==JN_NSTJN_TOP&&iNonTerKey==7)b_join=true;
else if(iState==JN_NSTJN_TOP&&iNonTerKey==9)b_joinplus=true;
// A join keyword as lookahead after the marked state lets MarkJoin record the join on
// OracleTranSql and st_nowhere.
if(b_join&&(sLex=="JOIN"||sLex=="INNER"||sLex=="LEFT"||sLex=="RIGHT"||sLex=="FULL"))
 MarkJoin(ref OracleTranSql,ref st_nowhere,sLex);
if(b_joinplus&&(sLex=="JOIN"||sLex=="INNER"||sLex=="LEFT"||sLex=="RIGHT"||sLex=="FULL"))
 MarkJoinPlus(ref OracleTranSql,ref st_nowhere,ref al_childsql,sLex);
// When a joinplus clause ends, all child condition stacks are drained into one string (each popped
// top first) and inserted beneath the lookahead. A WHERE lookahead is instead replaced by those
// conditions followed by AND.
if(b_joinplus){switch(sLex){
 case "GROUP":case "ORDER":case "UNION":case ")":case "#":
 {string sCond=" ";
  foreach(Stack st_child in al_childsql)while(st_child.Count!=0)sCond=sCond+st_child.Pop()+" ";
  Object obj0=OracleTranSql.Pop();OracleTranSql.Push(sCond);OracleTranSql.Push(obj0);
  al_childsql.Clear();}
  break;
 case "WHERE":
 {string sCond=" ";
  foreach(Stack st_child in al_childsql)while(st_child.Count!=0)sCond=sCond+st_child.Pop()+" ";
  OracleTranSql.Pop();OracleTranSql.Push(sCond);OracleTranSql.Push("AND");
  al_childsql.Clear();}
  break;
}//switch
}//if
// A comma after such a join raises the exception that Trace.error returns.
if(b_joinplus&&sLex==",")throw Trace.error(Trace.KSQL_SERVER_NOT_SUPPORT_JOIN_CLAUSE_FOLLOWING_COMMA);
// Each of the eight join-plus states is tested: HandlePlus runs when the nonterminal is 13 with
// RIGHT on top of st_nowhere, or 11 with LEFT on top.
foreach(int iPlusState in new int[]{iLftJnPls,iRghtJnPls,iLftOtrJnPls,iRghtOtrJnPls,iNstLftJnPls,iNstRghtJnPls,iNstLftOtrJnPls,iNstRghtOtrJnPls})
{if(iState==iPlusState&&iNonTerKey==13&&st_nowhere.Count>0&&st_nowhere.Peek()==RIGHT)HandlePlus(ref OracleTranSql,ref st_nowhere);
 if(iState==iPlusState&&iNonTerKey==11&&st_nowhere.Count>0&&st_nowhere.Peek()==LEFT)HandlePlus(ref OracleTranSql,ref st_nowhere);
}//foreach
switch(RNo){
// NULLIF ( a ^ b ) LA becomes DECODE ( a , b , NULL , a ) LA. The first argument is collected into
// two holding stacks because each copy is emptied as it is pushed back.
case 166:
{Stack st_L1=new Stack(),st_L2=new Stack(),st_L3=new Stack();
 Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="^"){st_L3.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="NULLIF"){st_L1.Push(OracleTranSql.Peek());st_L2.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();st_L1.Pop();st_L2.Pop();
 OracleTranSql.Push("DECODE (");
 while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
 OracleTranSql.Push(",");
 while(st_L3.Count>0){OracleTranSql.Push(st_L3.Pop());}//while
 OracleTranSql.Push(",");OracleTranSql.Push("NULL");OracleTranSql.Push(",");
 while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
 OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
// ISNULL ( a ^ b ) LA becomes DECODE ( a , NULL , b , a ) LA, using the same two-copy collection
// of the first argument.
case 167:
{Stack st_L1=new Stack(),st_L2=new Stack(),st_L3=new Stack();
 Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="^"){st_L3.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="ISNULL"){st_L1.Push(OracleTranSql.Peek());st_L2.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();st_L1.Pop();st_L2.Pop();
 OracleTranSql.Push("DECODE (");
 while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
 OracleTranSql.Push(",");OracleTranSql.Push("NULL");OracleTranSql.Push(",");
 while(st_L3.Count>0){OracleTranSql.Push(st_L3.Pop());}//while
 OracleTranSql.Push(",");
 while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
 OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 185:
{Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();
 OracleTranSql.Push("3.1415926");OracleTranSql.Push(obj0);
}//case
 break;
case 190:
{Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="LOG10"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();OracleTranSql.Push("LOG");
 OracleTranSql.Push(st_L.Pop());OracleTranSql.Push("10,");
 while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
}//case
 break;
}//switch-case
// Oracle writes the concatenation separator as "||", and reduction 240 removes the CONCAT name and
// its "(".
if(iState==160&&iNonTerKey==13)
 	{OracleTranSql.Pop();OracleTranSql.Push("||");}
// These entries are pushed above the lookahead without removing it.
if(iState==114&&iNonTerKey==13)
 	{OracleTranSql.Push("1 ,");}//if
if(iState==115&&iNonTerKey==13)
 	{OracleTranSql.Push("-");b_sign=true;}//if
switch(RNo){
// CHARINDEX ( a ^ b ) LA becomes INSTR ( b , a ) LA; case 221 does the same with three arguments,
// giving INSTR ( b , a , c ).
case 220:
{Stack st_L1=new Stack(),st_L2=new Stack();
 Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="^"){st_L2.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="CHARINDEX"){st_L1.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();st_L1.Pop();
 OracleTranSql.Push("INSTR (");
 while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
 OracleTranSql.Push(",");
 while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
 OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 221:
{Stack st_L1=new Stack(),st_L2=new Stack(),st_L3=new Stack();
 Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="^"){st_L3.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="^"){st_L2.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(OracleTranSql.Peek().ToString()!="CHARINDEX"){st_L1.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();st_L1.Pop();
 OracleTranSql.Push("INSTR (");
 while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
 OracleTranSql.Push(",");
 while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
 OracleTranSql.Push(",");
 while(st_L3.Count>0){OracleTranSql.Push(st_L3.Pop());}//while
 OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 232:
{Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="CHAR"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();OracleTranSql.Push("CHR");
 while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
}//case
 break;
case 240:
{Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Push(obj0);
 Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="CONCAT"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();st_L.Pop();while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
}//case
 break;
case 236:
{OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Push(",");
 Object[] signs=st_sign.ToArray();
 for(int iSign=signs.Length-1;iSign>=0;iSign--){OracleTranSql.Push(signs[iSign]);}//for
 st_sign.Clear();
}//case
 break;
// The lookahead is kept and one entry under it becomes USER; case 259 replaces three entries
// instead.
case 256:case 257:case 258:
{Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
 OracleTranSql.Push("USER");OracleTranSql.Push(obj0);
}//case
 break;
case 259:
{Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();
 OracleTranSql.Push("USER");OracleTranSql.Push(obj0);
}//case
 break;
}//switch-case
switch(RNo){
// The entry under the lookahead is wrapped as TO_DATE(value, format): a date mask for 265, a time
// mask for 266 and a full timestamp mask for 267.
case 265:
  {Object obj0=OracleTranSql.Pop();Object obj1=OracleTranSql.Pop();
  OracleTranSql.Push("TO_DATE(");OracleTranSql.Push(obj1);OracleTranSql.Push(", 'YYYY-MM-DD')");OracleTranSql.Push(obj0);}
 break;
case 266:
  {Object obj0=OracleTranSql.Pop();Object obj1=OracleTranSql.Pop();
  OracleTranSql.Push("TO_DATE(");OracleTranSql.Push(obj1);OracleTranSql.Push(", 'HH24:MI:SS')");OracleTranSql.Push(obj0);}
 break;
case 267:
  {Object obj0=OracleTranSql.Pop();Object obj1=OracleTranSql.Pop();
  OracleTranSql.Push("TO_DATE(");OracleTranSql.Push(obj1);OracleTranSql.Push(", 'YYYY-MM-DD HH24:MI:SS')");OracleTranSql.Push(obj0);}
 break;
// Cases 269 to 271 replace three entries under the lookahead with SYSDATE or a TO_CHAR of it.
case 269:
  {Object obj_df=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push("SYSDATE");OracleTranSql.Push(obj_df);}
 break;
case 270:
  {Object obj_df=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push("TO_CHAR(SYSDATE,'YYYY-MM-DD')");OracleTranSql.Push(obj_df);}
 break;
case 271:
  {Object obj_df=OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push("TO_CHAR(SYSDATE,'HH24:MI:SS')");OracleTranSql.Push(obj_df);}
 break;
// MONTH ( d ) arrives as TO_NUMBER(TO_CHAR ( d ) LA; the ")" is swapped for the format and an
// extra ")", giving TO_NUMBER(TO_CHAR ( d ,'MM') ).
case 209:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'DD')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 210:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'D')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 211:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'DDD')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 212:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'YYYY')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 213:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'MM')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 214:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'WW')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 215:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'HH24')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 216:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'MI')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
case 217:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'SS')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
// DAYNAME and MONTHNAME were shifted as TO_CHAR alone, so only the format and its ")" are added.
case 261:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'MONTH')");OracleTranSql.Push(obj0);
}//case
 break;
case 262:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'DAY')");OracleTranSql.Push(obj0);
}//case
 break;
case 218:
  {Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  OracleTranSql.Push(",'Q')");OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
// DATEADD ( a ^ b ) becomes ( a + ( b ) / 60 / 60 / 24 ), which adds b as a fraction of a day.
case 272:
{Stack st_L1=new Stack(),st_L2=new Stack();
  Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  while(OracleTranSql.Peek().ToString()!="^"){st_L2.Push(OracleTranSql.Pop());}//while
  OracleTranSql.Pop();
  while(OracleTranSql.Peek().ToString()!="DATEADD"){st_L1.Push(OracleTranSql.Pop());}//while
  OracleTranSql.Pop();st_L1.Pop();
  OracleTranSql.Push("(");while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
  OracleTranSql.Push(" + ");OracleTranSql.Push(" ( ");
  while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
  OracleTranSql.Push(" ) ");OracleTranSql.Push(" / 60 / 60 / 24");
  OracleTranSql.Push(")");OracleTranSql.Push(obj0);
}//case
 break;
// DATEDIFF ( a ^ b ) becomes ( a - b ) * 60 * 60 * 24, scaling the day difference to seconds.
case 219:
{Stack st_L1=new Stack(),st_L2=new Stack();
  Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();
  while(OracleTranSql.Peek().ToString()!="^"){st_L2.Push(OracleTranSql.Pop());}//while
  OracleTranSql.Pop();
  while(OracleTranSql.Peek().ToString()!="DATEDIFF"){st_L1.Push(OracleTranSql.Pop());}//while
  OracleTranSql.Pop();st_L1.Pop();
  OracleTranSql.Push("(");while(st_L1.Count>0){OracleTranSql.Push(st_L1.Pop());}//while
  OracleTranSql.Push(" - ");
  while(st_L2.Count>0){OracleTranSql.Push(st_L2.Pop());}//while
  OracleTranSql.Push(")");OracleTranSql.Push(" * 60 * 60 * 24");
  OracleTranSql.Push(obj0);
}//case
 break;
default:break;
}//switch-case

// CONVERT ( type , x ) LA becomes TO_NUMBER( x ) LA. Entries are lifted up to CONVERT, everything
// up to and including the first comma is discarded, and the rest is restored.
switch(RNo){
//number
case 196:
case 197:
case 198:
case 199:
case 200:
{Object obj0=OracleTranSql.Pop();Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="CONVERT"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();OracleTranSql.Push("TO_NUMBER(");
 while(st_L.Peek().ToString().Equals(",")==false){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
 OracleTranSql.Push(obj0);}
 break;
 //char
case 243:
case 244:
case 245:
case 246:
{Object obj0=OracleTranSql.Pop();Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="CONVERT"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();OracleTranSql.Push("TO_CHAR(");
 while(st_L.Peek().ToString().Equals(",")==false){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
 OracleTranSql.Push(obj0);}
 break;
 //date
case 273:
{Object obj0=OracleTranSql.Pop();OracleTranSql.Pop();Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="CONVERT"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();OracleTranSql.Push("TO_DATE(");
 st_L.Pop();st_L.Pop();st_L.Pop();
 while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
 OracleTranSql.Push(",'YYYY-MM-DD HH24:MI:SS')");OracleTranSql.Push(obj0);}
 break;
default:break;}//switch-case
//when->',',then->',',else->',',end->)
if(RNo==141||RNo==142||RNo==143)
 {switch(sLex){
  case "WHEN":case "THEN":case"ELSE":
   OracleTranSql.Pop();OracleTranSql.Push(",");break;
  case "END":
   OracleTranSql.Pop();OracleTranSql.Push(")");break;
}//switch
}//if
switch(RNo){
// The entry just below the top two is dropped, and those two are restored.
case 13:case 18:case 56:case 59:case 62:
{Object obj0=OracleTranSql.Pop();Object obj1=OracleTranSql.Pop();OracleTranSql.Pop();
 OracleTranSql.Push(obj1);OracleTranSql.Push(obj0);
}//case
 break;
// The nearest AS below the top is removed, and everything above it is restored.
case 61:
{Stack st_L=new Stack();
 while(OracleTranSql.Peek().ToString()!="AS"){st_L.Push(OracleTranSql.Pop());}//while
 OracleTranSql.Pop();
 while(st_L.Count>0){OracleTranSql.Push(st_L.Pop());}//while
}//case
 break;
}//switch-case
switch(RNo){
// The lookahead is kept, the entry under it is saved in st_symbol, and the next entry down is
// discarded.
case 21:case 23:case 25:
{Object obj0=OracleTranSql.Pop();st_symbol.Push(OracleTranSql.Pop());OracleTranSql.Pop();
 OracleTranSql.Push(obj0);
}//case
 break;
// Select modifiers turn Oracle translation off for the rest of the parse and set its unsupported
// message.
case 22:case 24:case 26:case 27:case 28:case 29:case 30:case 31:case 32:
 ParseOracleFlag=false;TRANORACLE=false;
 ParseOracleResult=Trace.getMessage(Trace.ORACLE_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
 break;
}//switch-case
// On production 5 with a saved count n, everything from SELECT upward is wrapped as SELECT * FROM
// ( SELECT ... ) WHERE ROWNUM <= n, and then a null entry is pushed.
if(RNo==5&&st_symbol.Count>0)
{Object obj_num=st_symbol.Pop();Stack pop_l=new Stack();
 String ls=") WHERE ROWNUM <= "+obj_num.ToString();
 while(OracleTranSql.Peek().ToString()!="SELECT"){pop_l.Push(OracleTranSql.Pop());}//while
 pop_l.Push(OracleTranSql.Pop());
 OracleTranSql.Push("SELECT * FROM ( ");
 while(pop_l.Count>0){OracleTranSql.Push(pop_l.Pop());}//while
 OracleTranSql.Push(ls);
 OracleTranSql.Push(null);
}//if
}//if//end of TRANORACLE

//DB2TranSql
if(TRANDB2){
// DB2 uses the "^" marker only for these two state pairs.
if(iState==178&&iNonTerKey==13||iState==179&&iNonTerKey==13)
 	{DB2TranSql.Pop();DB2TranSql.Push("^");}//if
if(RNo==185)
{Object obj0=DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();
 DB2TranSql.Push("3.1415926");DB2TranSql.Push(obj0);
}//if
// The lookahead is kept and one entry becomes CURRENT SQLID; case 259 replaces three entries.
switch(RNo)
{case 255:case 256:case 257:case 258:
{Object obj0=DB2TranSql.Pop();
 DB2TranSql.Pop();
 DB2TranSql.Push("CURRENT SQLID");DB2TranSql.Push(obj0);
}//case
  break;
 case 259:
 {Object obj0=DB2TranSql.Pop();
  DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();
  DB2TranSql.Push("CURRENT SQLID");DB2TranSql.Push(obj0);
}//case
  break;
}//switch-case
// Three entries under the lookahead are replaced by the DB2 special register for the date, the
// time or the timestamp.
switch(RNo)
{case 270:
  {Object obj0=DB2TranSql.Pop();
  DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();
  DB2TranSql.Push("CURRENT DATE");DB2TranSql.Push(obj0);
}//case
  break;
 case 271:
 {Object obj0=DB2TranSql.Pop();
  DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();
  DB2TranSql.Push("CURRENT TIME");DB2TranSql.Push(obj0);
}//case
  break;
 case 269:
 {Object obj0=DB2TranSql.Pop();
  DB2TranSql.Pop();DB2TranSql.Pop();DB2TranSql.Pop();
  DB2TranSql.Push("CURRENT TIMESTAMP");DB2TranSql.Push(obj0);
}//case
  break;
 // DATEADD ( a ^ b ) becomes ( a + ( b ) SECOND ).
 case 272:
{Stack st_L1=new Stack(),st_L2=new Stack();
  Object obj0=DB2TranSql.Pop();DB2TranSql.Pop();
  while(DB2TranSql.Peek().ToString()!="^"){st_L2.Push(DB2TranSql.Pop());}//while
  DB2TranSql.Pop();
  while(DB2TranSql.Peek().ToString()!="DATEADD"){st_L1.Push(DB2TranSql.Pop());}//while
  DB2TranSql.Pop();st_L1.Pop();
  DB2TranSql.Push("(");while(st_L1.Count>0){DB2TranSql.Push(st_L1.Pop());}//while
  DB2TranSql.Push(" + ");DB2TranSql.Push(" ( ");
  while(st_L2.Count>0){DB2TranSql.Push(st_L2.Pop());}//while
  DB2TranSql.Push(" ) ");DB2TranSql.Push(" SECOND");
  DB2TranSql.Push(")");DB2TranSql.Push(obj0);
}//case
 break;
// DATEDIFF ( a ^ b ) becomes ( ( DAYS( a ) - DAYS( b ) ) * 60 * 60 * 24 + MIDNIGHT_SECONDS( a ) -
// MIDNIGHT_SECONDS( b ) ). Each argument is collected twice because it is written twice.
case 219:
{Stack st_L1=new Stack(),st_L2=new Stack();Stack st_L3=new Stack(),st_L4=new Stack();
  Object obj0=DB2TranSql.Pop();DB2TranSql.Pop();
  while(DB2TranSql.Peek().ToString()!="^"){st_L3.Push(DB2TranSql.Peek());st_L4.Push(DB2TranSql.Pop());}//while
  DB2TranSql.Pop();
  while(DB2TranSql.Peek().ToString()!="DATEDIFF"){st_L1.Push(DB2TranSql.Peek());st_L2.Push(DB2TranSql.Pop());}//while
  DB2TranSql.Pop();st_L1.Pop();st_L2.Pop();
  DB2TranSql.Push("(");DB2TranSql.Push("(");
  DB2TranSql.Push("DAYS(");
  while(st_L1.Count>0){DB2TranSql.Push(st_L1.Pop());}//while
  DB2TranSql.Push(")");DB2TranSql.Push(" - ");DB2TranSql.Push("DAYS(");
  while(st_L3.Count>0){DB2TranSql.Push(st_L3.Pop());}//while
  DB2TranSql.Push(")");DB2TranSql.Push(")");DB2TranSql.Push(" * 60 * 60 * 24");
  DB2TranSql.Push(" + ");DB2TranSql.Push("MIDNIGHT_SECONDS(");
  while(st_L2.Count>0){DB2TranSql.Push(st_L2.Pop());}//while
  DB2TranSql.Push(")");DB2TranSql.Push(" - ");DB2TranSql.Push("MIDNIGHT_SECONDS(");
  while(st_L4.Count>0){DB2TranSql.Push(st_L4.Pop());}//while
  DB2TranSql.Push(")");DB2TranSql.Push(")");
  DB2TranSql.Push(obj0);
}//case
 break;
default:break;}//switch-case
// CONVERT ( type , x ) becomes INTEGER( x ), DECIMAL( x ), CHAR( x ) or TIMESTAMP( x ), depending
// on the production, by dropping everything up to the first comma.
switch(RNo){
case 196:
case 197:
 //int
{Object obj0=DB2TranSql.Pop();Stack st_L=new Stack();
 while(DB2TranSql.Peek().ToString()!="CONVERT"){st_L.Push(DB2TranSql.Pop());}//while
 DB2TranSql.Pop();DB2TranSql.Push("INTEGER(");
 while(st_L.Peek().ToString()!=","){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){DB2TranSql.Push(st_L.Pop());}//while
 DB2TranSql.Push(obj0);}
 break;
case 198:
case 199:
case 200:
 //decimal
{Object obj0=DB2TranSql.Pop();Stack st_L=new Stack();
 while(DB2TranSql.Peek().ToString()!="CONVERT"){st_L.Push(DB2TranSql.Pop());}//while
 DB2TranSql.Pop();DB2TranSql.Push("DECIMAL(");
 while(st_L.Peek().ToString()!=","){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){DB2TranSql.Push(st_L.Pop());}//while
 DB2TranSql.Push(obj0);}
 break;
case 243:
case 244:
case 245:
case 246:
 //char
{Object obj0=DB2TranSql.Pop();Stack st_L=new Stack();
 while(DB2TranSql.Peek().ToString()!="CONVERT"){st_L.Push(DB2TranSql.Pop());}//while
 DB2TranSql.Pop();DB2TranSql.Push("CHAR(");
 while(st_L.Peek().ToString()!=","){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){DB2TranSql.Push(st_L.Pop());}//while
 DB2TranSql.Push(obj0);}
 break;
case 273:
 //date
{Object obj0=DB2TranSql.Pop();Stack st_L=new Stack();
 while(DB2TranSql.Peek().ToString()!="CONVERT"){st_L.Push(DB2TranSql.Pop());}//while
 DB2TranSql.Pop();DB2TranSql.Push("TIMESTAMP(");
 while(st_L.Peek().ToString()!=","){st_L.Pop();}//
 st_L.Pop();while(st_L.Count>0){DB2TranSql.Push(st_L.Pop());}//while
 DB2TranSql.Push(obj0);}
 break;
default:break;}//switch-case
// The captured count is kept in st_tosqlserver for the FETCH FIRST clause; select modifiers turn
// DB2 translation off.
switch(RNo){
case 21:case 23:case 25:
{Object obj0=DB2TranSql.Pop();st_tosqlserver.Push(DB2TranSql.Pop());DB2TranSql.Pop();
 DB2TranSql.Push(obj0);
}//case
 break;
case 22:case 24:case 26:case 27:case 28:case 29:case 30:case 31:case 32:
 ParseDB2Result=Trace.getMessage(Trace.DB2_SERVER_NOT_SUPPORT_SELECT_MODIFIER);
 ParseDB2Flag=false;TRANDB2=false;
 break;
default:break;
}//switch-case
// On production 5 with a saved count n, FETCH FIRST n ROWS ONLY and then a null entry are
// appended.
if(RNo==5&&st_tosqlserver.Count>0)
{Object obj_num=st_tosqlserver.Pop();
 String ls="FETCH FIRST "+obj_num.ToString()+" ROWS ONLY";
 DB2TranSql.Push(ls);
 DB2TranSql.Push(null);
}//if
}//if//end of TRANDB2

}//if-if //end of reduction

}//for

// The first dialect still enabled wins, in the order SQL Server, Oracle, DB2, Sybase. Oracle and
// DB2 may have been switched off by modifier reductions during the parse.
if(TRANSQLSERVER)return TranSqlServerSql;
if(TRANORACLE)return TranOracleSql;
if(TRANDB2)return TranDB2Sql;
if(TRANSYBASE)return TranSybaseSql;
else throw new Exception("Translate sql error ,sql:"+sqlStr+",dbType:"+dbType);
}}}}
