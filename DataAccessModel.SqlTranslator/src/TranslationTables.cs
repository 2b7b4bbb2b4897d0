/*
 * Holds six shared lookup tables as static Hashtable fields; none has an initializer here, so each
 * starts out null.
 */
using System.Collections;

class TranslationTables
{
   internal static System.Collections.Hashtable SymbolTable;

   internal static System.Collections.Hashtable OperatorTable;

   internal static System.Collections.Hashtable KeywordTable;

   internal static System.Collections.Hashtable FunctionTable;

   internal static System.Collections.Hashtable AliasTable;

   internal static System.Collections.Hashtable TypeTable;
}
