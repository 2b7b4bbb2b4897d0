/*
 * Evaluates CodeDOM expression trees directly, by walking each node and using reflection, and
 * returns the resulting object instead of compiling code. Eval looks at the node kind and hands it
 * to a helper for arrays, object creation, indexers, properties, method calls, variables, binary
 * operators, type tests or special functions. Each helper calls Eval again on its child nodes with
 * the same Hashtable, which maps variable names to values and is written by assignments. Type
 * names go through GetTypeByName, which tries an optional ITypeLoader and then reflection. Special
 * functions go first to EvalSpecialFunctionEvent handlers and then to the nested aggregate
 * functions, which parse and evaluate per-item condition strings.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.CodeDom;
using System.Collections.Specialized;
using Kingdee.BOS.SystemFramework.CSharpShell.CodeDom;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
    /// <summary>
    /// Derives from Component so that the inherited Events list can store EvalSpecialFunctionEvent
    /// handlers. An instance keeps no evaluation state of its own; variable values live in the
    /// Hashtable that the caller passes to Eval.
    /// </summary>
    public class InterpreteExecuteEngine : Component, IExecuteEngine
    {
        #region fields
        /// <summary>
        /// Assembly names merged in by the Eval overload that takes referencedAssemblies. Each name
        /// is stored once and kept for the life of this instance.
        /// </summary>
        StringCollection _refAssembles = new StringCollection();
        /// <summary>
        /// Key object for the Component.Events handler list. The list matches keys by reference, so
        /// one static instance gives every engine the same key for this event.
        /// </summary>
        private static readonly object OnEvalSpecialFunctionEvent = new object();
        #endregion

        #region ctors
        /// <summary>
        /// TypeLoader starts out null, so GetTypeByName uses only reflection lookups until a loader
        /// is assigned.
        /// </summary>
        public InterpreteExecuteEngine()
        {

        }
        #endregion

        #region methods

        /// <summary>
        /// Evaluates with a new, empty context. Any variable reference then throws "variant not
        /// found.", and values assigned during the call are gone once it returns.
        /// </summary>
        public object Eval(CodeExpression expr)
        {
            return Eval(expr, new Hashtable());
        }

        /// <summary>
        /// Works out the node kind with a chain of type tests and returns the node's value. Child
        /// nodes are evaluated with this same context, so a value assigned earlier in a tree (for
        /// example by a = 5) is visible to later variable reads in the same tree and in later calls
        /// that share the Hashtable.
        /// </summary>
        public object Eval(CodeExpression expr, Hashtable context)
        {
            if (expr is CodeArgumentReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeArrayCreateExpression)
            {
                // Produces a new one-dimensional array whose size comes from evaluating
                // SizeExpression.
                return this.ArrayCreate((CodeArrayCreateExpression)expr, context);
            }
            else if (expr is CodeArrayIndexerExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeBaseReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeBinaryOperatorExpression)
            {
                // Handles arithmetic, comparison, logical and assignment operators. BooleanAnd and
                // BooleanOr short-circuit inside EvalBinaryOperatorExpression.
                return EvalBinaryOperatorExpression((CodeBinaryOperatorExpression)expr, context);
            }
            else if (expr is CodeCastExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeDelegateCreateExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeDelegateInvokeExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeDirectionExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeEventReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeFieldReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeIndexerExpression)
            {
                // Reads an array element or calls an "Item" indexer on the evaluated target.
                return this.IndexerGet((CodeIndexerExpression)expr, context);
            }
            else if (expr is CodeMethodInvokeExpression)
            {
                // Calls an instance or static method, choosing the overload by the runtime types
                // of the evaluated arguments.
                return this.MethodInvoke((CodeMethodInvokeExpression)expr, context);
            }
            else if (expr is CodeMethodReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeObjectCreateExpression)
            {
                return this.ObjectCreate((CodeObjectCreateExpression)expr, context);
            }
            else if (expr is CodeParameterDeclarationExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodePrimitiveExpression)
            {
                // A literal evaluates to its stored value unchanged, and this includes null.
                return ((CodePrimitiveExpression)expr).Value;
            }
            else if (expr is CodePropertyReferenceExpression)
            {
                return this.PropertyReferenceGet((CodePropertyReferenceExpression)expr, context);
            }
            else if (expr is CodePropertySetValueReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeSnippetExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeThisReferenceExpression)
            {
                throw new Exception("TODO");
            }
            else if (expr is CodeTypeOfExpression)
            {
                // typeof(X) looks up only the base type name, so generic arguments and array rank
                // on the reference are not read.
                CodeTypeOfExpression exp = (CodeTypeOfExpression)expr;
                string typeOfType = exp.Type.BaseType;
                // GetTypeByName returns null for a name it cannot resolve, so an unknown typeof
                // yields null rather than an exception.
                Type t = GetTypeByName(typeOfType);
                return t;
            }
            else if (expr is CodeTypeReferenceExpression)
            {
                // A bare type reference evaluates to the Type object itself, or to null if the
                // name does not resolve. PropertyReferenceGet and MethodInvoke rely on this to
                // reach static members.
                return GetReferenceType((CodeTypeReferenceExpression)expr, context);
            }
            else if (expr is CodeVariableReferenceExpression)
            {
                // Reads the variable's current value from context.
                return this.EvalVariableReferenceExpression((CodeVariableReferenceExpression)expr, context);
            }
            else if (expr is CodeAsTypeExpression)
            {
                // "x as T": if T resolves, the left value is returned only when it is an instance
                // of T (base classes and interfaces count) and null otherwise. A null left value
                // always gives null on this path, because IsInstanceOfType(null) is false.
                CodeAsTypeExpression exp = (CodeAsTypeExpression)expr;
                CodeTypeReferenceExpression tr = exp.TypeReference;
                
                // Evaluating a CodeTypeReferenceExpression goes through GetReferenceType, so o is
                // either a Type or null.
                object o = Eval(tr, context);
                if (o != null)
                {
                    Type t = (Type)o;
                    Object oRight = Eval(exp.Left, context);
                    if (t.IsInstanceOfType(oRight))
                        return oRight;
                }
                else
                {
                    // If T cannot be resolved, the test falls back to comparing the value's
                    // runtime FullName with the written name exactly. A value of type Ns.Foo
                    // matches "Ns.Foo" but not "Foo", and base types are never matched. A null
                    // left value makes GetType throw here.
                    Object oRight = Eval(exp.Left, context);
                    if (oRight.GetType().FullName == tr.Type.BaseType)
                        return oRight;
                }
                return null;
            }
            else if (expr is CodeIsTypeExpression)
            {
                // "x is T" resolves T the same way as the "as" branch above and returns a bool
                // instead of the value.
                CodeIsTypeExpression exp = (CodeIsTypeExpression)expr;
                CodeTypeReferenceExpression tr = exp.TypeReference;

                object o = Eval(tr, context);
                if (o != null)
                {
                    Type t = (Type)o;
                    Object oRight = Eval(exp.Left, context);
                    // IsInstanceOfType returns false for a null value, so "null is T" is false
                    // whenever T resolves.
                    return t.IsInstanceOfType(oRight);
                }
                else
                {
                    Object oRight = Eval(exp.Left, context);
                    // The fallback compares exact full type names, with the same effect as in the
                    // "as" branch.
                    return oRight.GetType().FullName == tr.Type.BaseType;
                }
               
            }
            else if (expr is CodeSpecialFunctionExpression)
            {
                // Covers functions such as iif, sum and count, which are not CodeDOM node kinds of
                // their own.
                return EvalSpecialFunction((CodeSpecialFunctionExpression)expr, context);
            }
            else
            {
                throw new Exception("TODO");
            }
        }

        /// <summary>
        /// Reads only CodeTypeReference.BaseType. For List&lt;int&gt; the base type text is
        /// "System.Collections.Generic.List`1" without its argument, so what comes back is whatever
        /// GetTypeByName finds for that name, or null.
        /// </summary>
        public Type GetReferenceType(CodeTypeReferenceExpression expr, Hashtable context)
        {

            Type t = GetTypeByName(expr.Type.BaseType);

            return t;

        }

        /// <summary>
        /// Adds each name not already present in referencedAssemblies to _refAssembles on this
        /// instance; the list persists across calls. Then evaluates exactly like the two-argument
        /// overload.
        /// </summary>
        public object Eval(CodeExpression express, Hashtable context, StringCollection referencedAssemblies)
        {
            foreach(string str in referencedAssemblies)
            {
                if(!_refAssembles.Contains(str))
                    _refAssembles.Add(str);
                
            }
            return Eval(express,context);
        }


        /// <summary>
        /// Creates a zero-filled one-dimensional array. It reads only CreateType and
        /// SizeExpression, so Initializers and the integer Size property of the node are not used.
        /// </summary>
        public Array ArrayCreate(CodeArrayCreateExpression expr, Hashtable context)
        {
            #region validate parametes
            string typeName = expr.CreateType.BaseType;
            // The element type must resolve. An unknown name throws before the size expression is
            // evaluated.
            Type arrType = GetTypeByName(typeName);
            if (arrType == null)
                throw new Exception("invalid type name. " + typeName);
            #endregion

            #region calculate size

            // The size is unboxed straight to int, so it must evaluate to a boxed Int32. A long or
            // short size makes the (int) unbox throw InvalidCastException. Example: new int[3]
            // evaluates 3 and creates an int[3] holding 0, 0, 0.
            object size = Eval(expr.SizeExpression, context);

            #endregion

            #region create

            Array arr = Array.CreateInstance(arrType, (int)size);

            #endregion

            return arr;

        }

        /// <summary>
        /// Evaluates the constructor arguments from left to right, then creates the object. The
        /// type name check comes after the arguments, so an assignment inside an argument still
        /// takes effect even when the type name proves invalid.
        /// </summary>
        public object ObjectCreate(CodeObjectCreateExpression expr, Hashtable context)
        {

            string typeName = expr.CreateType.BaseType;
            Type objType = GetTypeByName(typeName);

            #region calculate parameters

            object[] paramValues = new object[expr.Parameters.Count];
            Type[] paramTypes = new Type[expr.Parameters.Count];

            int ii = 0;
            foreach (CodeExpression param in expr.Parameters)
            {
                object paramValue = Eval(param, context);
                paramValues[ii] = paramValue;
                // GetType on a null argument throws NullReferenceException, so a null literal
                // cannot be passed as a constructor argument here.
                paramTypes[ii] = paramValue.GetType();
                ii++;

            }
            #endregion



            #region validate parametes

            if (objType == null)
                throw new Exception("invalid type name. " + typeName);
            #endregion

            #region create instance

            // Activator chooses a public constructor whose parameters accept the runtime types of
            // paramValues. An ambiguous or missing match makes it throw.
            return Activator.CreateInstance(objType, paramValues);

            #endregion
        }

        /// <summary>
        /// Evaluates the target first and then each index from left to right, then reads either an
        /// array element or an indexer value.
        /// </summary>
        internal object IndexerGet(CodeIndexerExpression expr, Hashtable context)
        {

            #region get target object

            CodeExpression targetExpr = expr.TargetObject;
            object target = Eval(expr.TargetObject, context);

            #endregion

            #region calculate indices

            object[] paramValues = new object[expr.Indices.Count];
            Type[] paramTypes = new Type[expr.Indices.Count];

            int ii = 0;
            foreach (CodeExpression param in expr.Indices)
            {
                object paramValue = Eval(param, context);
                paramValues[ii] = paramValue;
                // As in ObjectCreate, a null index value makes GetType throw.
                paramTypes[ii] = paramValue.GetType();
                ii++;

            }
            #endregion

            #region act
            // A null target throws here, before the array test.
            Type type = target.GetType();

            // Array indices are unboxed to int one by one. For example, arr[1, 2] becomes
            // GetValue(new int[] { 1, 2 }). The count of indices must equal the array's rank, and
            // a non-int index throws InvalidCastException.
            if (target is Array)
            {
                int[] paramArray = new int[paramValues.Length];
                for (int i = 0; i < paramArray.Length; i++)
                    paramArray[i] = (int)paramValues[i];
                return ((Array)target).GetValue(paramArray);
            }
            else
            {

                // "Item" is the member name C# gives a default indexer. The lookup needs a public
                // indexer whose parameter types match the runtime index types; for example, a
                // List<int> indexed by an int finds Item(Int32).
                PropertyInfo pi = type.GetProperty("Item", paramTypes);
                if (pi == null)
                    throw new Exception("property not found!");
                return pi.GetValue(target, paramValues);
            }
            #endregion
        }


        /// <summary>
        /// Reads a property, or a static field, from a type or an instance. First it checks whether
        /// the whole dotted text names a type, so System.DateTime evaluates to typeof(DateTime)
        /// instead of a member DateTime on a variable called System.
        /// </summary>
        internal object PropertyReferenceGet(CodePropertyReferenceExpression expr, Hashtable context)
        {
            #region get refrenced type
            string typeName = null;
            try
            {
                // ExprToString throws for node kinds it cannot render. The catch turns that into
                // an empty name, which GetTypeByName rejects through its length check, so
                // evaluation goes on as an ordinary member access.
                typeName = ExprToString(expr);
            }
            catch
            {
                typeName = "";
            }
            Type type;
            if ((type = GetTypeByName(typeName)) != null)
                return type;
            #endregion

            #region get target object

            
            CodeExpression targetExpr = expr.TargetObject;
            string propertyName = expr.PropertyName;
            // When the target node is a type reference, this yields a Type (or null if it is
            // unresolved). Otherwise it yields the instance whose property is read.
            object target = Eval(expr.TargetObject, context);
            #endregion

            // target is instance or a type
            #region act
            object o;

            #region target is a type
            // The static path is taken only when the target node itself is a
            // CodeTypeReferenceExpression. A target that merely evaluates to a Type, such as a
            // dotted path that resolved above, goes to the instance branch and is looked up on the
            // Type object's own class. MethodInvoke instead checks whether the value is a Type.
            if (expr.TargetObject is CodeTypeReferenceExpression)
            {
                Type t = (Type)target;
                // A public static property is tried first and a public static field second. For
                // example, DateTime.Now is found as a property and Int32.MaxValue as a field.
                // Passing null as the instance is what makes both reads static.
                PropertyInfo pi = t.GetProperty(propertyName);
                if (pi != null)
                    o = pi.GetValue(null,null);
                else
                {
                    FieldInfo fi = t.GetField(propertyName);
                    if (fi == null)
                        throw new Exception("property not found!");
                    o = fi.GetValue(null);
                }
            }
            #endregion

            #region target is an instance
            else
            {
                // Instance access looks only for properties. Unlike the static branch and Assign,
                // there is no fallback to fields, so a public instance field throws "property not
                // found!".
                Type targetType = target.GetType();

                PropertyInfo pi = targetType.GetProperty(propertyName);
                if (pi == null)
                    throw new Exception("property not found!");

                // The empty index array suits a non-indexed property. A property that needs index
                // arguments would fail inside GetValue.
                o = pi.GetValue(target, new object[] { });
            }
            #endregion

            #endregion

            return o;
        }

        /// <summary>
        /// Evaluates all arguments from left to right before the target. The runtime types of the
        /// arguments then pick an exact public overload through GetMethod(name, Type[]). There are
        /// three target shapes: a context variable, a named type for static calls, and any other
        /// expression.
        /// </summary>
        internal object MethodInvoke(CodeMethodInvokeExpression expr, Hashtable context)
        {
            #region calculate parameters

            object[] paramValues = new object[expr.Parameters.Count];
            Type[] paramTypes = new Type[expr.Parameters.Count];

            int ii = 0;
            foreach (CodeExpression param in expr.Parameters)
            {
                object paramValue = Eval(param, context);
                paramValues[ii] = paramValue;
                // A null argument makes GetType throw, so null cannot be passed as a method
                // argument here.
                paramTypes[ii] = paramValue.GetType();
                ii++;

            }
            #endregion

            #region act

            CodeMethodReferenceExpression mthd = (CodeMethodReferenceExpression)expr.Method;
            CodeExpression targetExpr = mthd.TargetObject;

            // A variable target is read straight from context, with the same "variant not found."
            // error as EvalVariableReferenceExpression, and the method is called on that instance.
            if (targetExpr is CodeVariableReferenceExpression)
            {
                string instName = ((CodeVariableReferenceExpression)targetExpr).VariableName;
                object target = null;
                if (context.Contains(instName))
                    target = context[instName];
                else
                    throw new Exception("variant not found.");
                Type type = target.GetType();
                // GetMethod returns null when no public method with exactly these parameter types
                // exists, and only the CodeTypeReferenceExpression branch below checks for that.
                MethodInfo mi = type.GetMethod(mthd.MethodName, paramTypes);
                
                
                return mi.Invoke(target, paramValues);
            }
            else if (targetExpr is CodeTypeReferenceExpression)
            {
                // Static call. Invoke receives null as the instance, and an unresolved method name
                // is reported as a CSharpShellException.
                CodeTypeReferenceExpression typeReference = (CodeTypeReferenceExpression)targetExpr;
                Type type = GetTypeByName(typeReference.Type.BaseType);
                MethodInfo mi = type.GetMethod(mthd.MethodName, paramTypes);
                if (mi == null)
                    throw new CSharpShellException("method is null");
                return mi.Invoke(null, paramValues);
            }
            else
            {
                // Other targets are evaluated first. If the result is a Type, for example from a
                // dotted path that PropertyReferenceGet resolved, the method is looked up on that
                // type, and because Invoke ignores the instance for static methods, static calls
                // work. Example: System.Math.Max(2, 7) resolves "System.Math", finds Max(Int32,
                // Int32) and returns 7.
                object target = Eval(targetExpr, context);
                Type type;
                if (target is Type)
                    type = (Type)target;
                else
                    type = target.GetType();
                MethodInfo mi = type.GetMethod(mthd.MethodName, paramTypes);
                return mi.Invoke(target, paramValues);
            }
            #endregion
        }

        /// <summary>
        /// Hashtable.Contains tells an absent name apart from a name stored with a null value, so a
        /// variable assigned null reads back as null instead of throwing.
        /// </summary>
        internal object EvalVariableReferenceExpression(CodeVariableReferenceExpression expr, Hashtable context)
        {
            string varName = expr.VariableName;
            if (context.Contains(varName))
                return context[varName];
            else
                throw new Exception("variant not found.");
        }

        /// <summary>
        /// Evaluates a binary node. The logical operators short-circuit. Assignment stores the
        /// right value. Every other operator brings both operands to a common type before
        /// computing.
        /// </summary>
        internal object EvalBinaryOperatorExpression(CodeBinaryOperatorExpression expr, Hashtable context)
        {
            CodeBinaryOperatorType opt = expr.Operator;
            // Short-circuit rule: the left side decides alone when it equals the operator's
            // "absorbing" value, false for And and true for Or. Example: false && x returns false
            // without evaluating x. Convert.ToBoolean turns null into false, parses "True" or
            // "False" strings, and throws FormatException for other strings.
            if (opt == CodeBinaryOperatorType.BooleanAnd || opt == CodeBinaryOperatorType.BooleanOr)
            {
                bool leftBool = Convert.ToBoolean(Eval(expr.Left, context));
                if (leftBool == (opt == CodeBinaryOperatorType.BooleanOr))
                    return leftBool;
                return Convert.ToBoolean(Eval(expr.Right, context));
            }
            // The right operand is evaluated before the left one for all remaining operators. Side
            // effects therefore happen right to left; for example, an assignment inside the right
            // operand is already visible when the left operand is read.
            object rightValue = Eval(expr.Right, context);
            if (opt == CodeBinaryOperatorType.Assign)
            {
                // The left side of an assignment is never evaluated as a value. Assign only uses
                // it to decide where to store.
                return Assign(expr.Left, rightValue, context);
            }
            else
            {

                // Comparer.Default and the arithmetic helpers need both operands in one type. For
                // example, comparing a boxed int with a boxed double directly makes
                // Int32.CompareTo throw ArgumentException, so the conversions below run first.
                object leftValue = Eval(expr.Left, context);

                #region convert types


                // A DateTime on either side converts both operands to DateTime, except when the
                // right operand is a TimeSpan. That exception lets DateTime minus TimeSpan reach
                // Subtract unchanged. A string on either side is left as it is, so concatenation
                // and comparison see the original values.
                if ((leftValue is DateTime || rightValue is DateTime) && !(rightValue is TimeSpan))
                {
                    leftValue = Convert.ToDateTime(leftValue);
                    rightValue = Convert.ToDateTime(rightValue);
                }
                else if (leftValue is string || rightValue is string)
                {
                    //do nothing
                }
                else if (leftValue is decimal || rightValue is decimal)
                {
                    // The numeric promotion order is decimal, double, float, long, int, short,
                    // byte, and the first type found on either side wins. Example: 2 (int) and 1.5
                    // (double) both become double, so 2 + 1.5 gives 3.5. Conversion can overflow;
                    // for example, a long too large for decimal throws OverflowException.
                    leftValue = Convert.ToDecimal(leftValue);
                    rightValue = Convert.ToDecimal(rightValue);
                }
                else if (leftValue is double || rightValue is double)
                {
                    leftValue = Convert.ToDouble(leftValue);
                    rightValue = Convert.ToDouble(rightValue);
                }
                else if (leftValue is float || rightValue is float)
                {
                    leftValue = Convert.ToSingle(leftValue);
                    rightValue = Convert.ToSingle(rightValue);
                }
                else if (leftValue is long || rightValue is long)
                {
                    leftValue = Convert.ToInt64(leftValue);
                    rightValue = Convert.ToInt64(rightValue);
                }
                else if (leftValue is int || rightValue is int)
                {
                    leftValue = Convert.ToInt32(leftValue);
                    rightValue = Convert.ToInt32(rightValue);
                }
                else if (leftValue is short || rightValue is short)
                {
                    leftValue = Convert.ToInt16(leftValue);
                    rightValue = Convert.ToInt16(rightValue);
                }
                else if (leftValue is byte || rightValue is byte)
                {
                    leftValue = Convert.ToByte(leftValue);
                    rightValue = Convert.ToByte(rightValue);
                }




                #endregion

                object retValue;

                #region binary expression
                // After promotion, both operands usually share one type, so the arithmetic helpers
                // follow their own type checks on matching operands.
                switch (opt)
                {
                    case CodeBinaryOperatorType.Add:
                        retValue = Add(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.Assign:
                        throw new Exception("TODO");
                    case CodeBinaryOperatorType.BitwiseAnd:
                        retValue = BitwiseAnd(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.BitwiseOr:
                        retValue = BitwiseOr(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.Divide:
                        retValue = Divide(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.GreaterThan:
                        // Comparisons use Comparer.Default. Null sorts before any other value, and
                        // strings compare by current-culture rules.
                        retValue = Comparer.Default.Compare(leftValue, rightValue) > 0;
                        break;
                    case CodeBinaryOperatorType.GreaterThanOrEqual:
                        retValue = Comparer.Default.Compare(leftValue, rightValue) >= 0;
                        break;
                    case CodeBinaryOperatorType.IdentityEquality:
                        // IdentityEquality uses object.Equals, which compares boxed values, not
                        // references. After promotion, 3 == 3.0 compares two doubles and is true.
                        retValue = object.Equals(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.IdentityInequality:
                        retValue = !object.Equals(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.LessThan:
                        retValue = Comparer.Default.Compare(leftValue, rightValue) < 0;
                        break;
                    case CodeBinaryOperatorType.LessThanOrEqual:
                        retValue = Comparer.Default.Compare(leftValue, rightValue) <= 0;
                        break;
                    case CodeBinaryOperatorType.Modulus:
                        retValue = Modulus(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.Multiply:
                        retValue = Multiply(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.Subtract:
                        retValue = Subtract(leftValue, rightValue);
                        break;
                    case CodeBinaryOperatorType.ValueEquality:
                        // ValueEquality means Compare returning zero. This requires IComparable
                        // operands, unlike IdentityEquality, which works on any objects.
                        retValue = Comparer.Default.Compare(leftValue, rightValue) == 0;
                        break;
                    default:
                        throw new Exception("TODO");

                }
                #endregion

                return retValue;
            }
        }

        /// <summary>
        /// Adds two values, or concatenates them when either is a string. The type checks do not
        /// depend on EvalBinaryOperatorExpression's promotion, because the aggregate functions call
        /// this directly with mixed values.
        /// </summary>
        internal static object Add(object leftValue, object rightValue)
        {
            // String concatenation wins over everything else. Convert.ToString(null) is an empty
            // string, so "a" + null gives "a", and 1 + "2" gives "12".
            if (leftValue is string || rightValue is string)
                return Convert.ToString(leftValue) + Convert.ToString(rightValue);
            else if (leftValue is DateTime && rightValue is TimeSpan)
                return ((DateTime)leftValue) + ((TimeSpan)rightValue);
            else if (leftValue is double || rightValue is double)
                return Convert.ToDouble(leftValue) + Convert.ToDouble(rightValue);
            else if (leftValue is float || rightValue is float)
                return Convert.ToSingle(leftValue) + Convert.ToSingle(rightValue);
            else if (leftValue is decimal || rightValue is decimal)
                return Convert.ToDecimal(leftValue) + Convert.ToDecimal(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) + Convert.ToInt64(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) + Convert.ToInt32(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) + Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) + Convert.ToByte(rightValue);
            else
            {
                // Values of any other type fall back to a public method named op_Add on the left
                // operand's type. It is looked up by name alone and called statically with both
                // operands.
                Type type = leftValue.GetType();
                MethodInfo mi = type.GetMethod("op_Add");
                return mi.Invoke(null, new object[] { leftValue, rightValue });
            }
        }

        /// <summary>
        /// Subtracts, checking numeric types first and DateTime last. DateTime minus TimeSpan gives
        /// a DateTime, and DateTime minus DateTime gives a TimeSpan. Any other pair needs a public
        /// op_Subtract on the left operand's type.
        /// </summary>
        internal static object Subtract(object leftValue, object rightValue)
        {
            if (leftValue is double || rightValue is double)
                return Convert.ToDouble(leftValue) - Convert.ToDouble(rightValue);
            else if (leftValue is float || rightValue is float)
                return Convert.ToSingle(leftValue) - Convert.ToSingle(rightValue);
            else if (leftValue is decimal || rightValue is decimal)
                return Convert.ToDecimal(leftValue) - Convert.ToDecimal(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) - Convert.ToInt64(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) - Convert.ToInt32(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) - Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) - Convert.ToByte(rightValue);
            else if (leftValue is DateTime || rightValue is DateTime)
                if (rightValue is TimeSpan)
                    return Convert.ToDateTime(leftValue) - (TimeSpan)rightValue;
                else
                    return Convert.ToDateTime(leftValue) - Convert.ToDateTime(rightValue);
            else
            {
                Type type = leftValue.GetType();
                MethodInfo mi = type.GetMethod("op_Subtract");
                if (mi == null)
                    throw new Exception("can not get operater op_Subtract.");
                return mi.Invoke(null, new object[] { leftValue, rightValue });
            }
        }

        /// <summary>
        /// Remainder with the same type order as Subtract. As in C#, the result takes the sign of
        /// the left operand, so -7 % 3 gives -1. An integer remainder by zero throws
        /// DivideByZeroException.
        /// </summary>
        internal static object Modulus(object leftValue, object rightValue)
        {
            if (leftValue is double || rightValue is double)
                return Convert.ToDouble(leftValue) % Convert.ToDouble(rightValue);
            else if (leftValue is float || rightValue is float)
                return Convert.ToSingle(leftValue) % Convert.ToSingle(rightValue);
            else if (leftValue is decimal || rightValue is decimal)
                return Convert.ToDecimal(leftValue) % Convert.ToDecimal(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) % Convert.ToInt64(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) % Convert.ToInt32(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) % Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) % Convert.ToByte(rightValue);
            else
            {
                Type type = leftValue.GetType();
                MethodInfo mi = type.GetMethod("op_Modulus");
                return mi.Invoke(null, new object[] { leftValue, rightValue });
            }
        }

        /// <summary>
        /// Multiplies using the same type order as Subtract. Two short or byte operands yield an
        /// int, because C# widens them.
        /// </summary>
        internal static object Multiply(object leftValue, object rightValue)
        {
            if (leftValue is double || rightValue is double)
                return Convert.ToDouble(leftValue) * Convert.ToDouble(rightValue);
            else if (leftValue is float || rightValue is float)
                return Convert.ToSingle(leftValue) * Convert.ToSingle(rightValue);
            else if (leftValue is decimal || rightValue is decimal)
                return Convert.ToDecimal(leftValue) * Convert.ToDecimal(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) * Convert.ToInt64(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) * Convert.ToInt32(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) * Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) * Convert.ToByte(rightValue);
            else
            {
                Type type = leftValue.GetType();
                MethodInfo mi = type.GetMethod("op_Multiply");
                return mi.Invoke(null, new object[] { leftValue, rightValue });
            }

        }

        /// <summary>
        /// Divides using the same type order. Integer operands truncate, so 7 / 2 gives 3. Dividing
        /// an integer by zero throws DivideByZeroException, while double operands give infinity or
        /// NaN. Avg relies on the decimal branch when it divides an integer sum by a decimal count.
        /// </summary>
        internal static object Divide(object leftValue, object rightValue)
        {
            if (leftValue is double || rightValue is double)
                return Convert.ToDouble(leftValue) / Convert.ToDouble(rightValue);
            else if (leftValue is float || rightValue is float)
                return Convert.ToSingle(leftValue) / Convert.ToSingle(rightValue);
            else if (leftValue is decimal || rightValue is decimal)
                return Convert.ToDecimal(leftValue) / Convert.ToDecimal(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) / Convert.ToInt64(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) / Convert.ToInt32(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) / Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) / Convert.ToByte(rightValue);
            else
            {
                Type type = leftValue.GetType();
                MethodInfo mi = type.GetMethod("op_Divide");
                return mi.Invoke(null, new object[] { leftValue, rightValue });
            }

        }
        /// <summary>
        /// Bitwise OR, promoting to the widest type found, in the order ulong, long, uint, int,
        /// ushort, short, byte, sbyte. Example: 6 | 3 gives 7. Two bools give a logical OR that
        /// evaluates both sides. A negative value paired with a ulong makes Convert.ToUInt64 throw
        /// OverflowException.
        /// </summary>
        internal static object BitwiseOr(object leftValue, object rightValue)
        {
            if (leftValue is ulong || rightValue is ulong)
                return Convert.ToUInt64(leftValue) | Convert.ToUInt64(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) | Convert.ToInt64(rightValue);
            else if (leftValue is uint || rightValue is uint)
                return Convert.ToUInt32(leftValue) | Convert.ToUInt32(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) | Convert.ToInt32(rightValue);
            else if (leftValue is ushort || rightValue is ushort)
                return Convert.ToUInt16(leftValue) | Convert.ToUInt16(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) | Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) | Convert.ToByte(rightValue);
            else if (leftValue is sbyte || rightValue is sbyte)
                return Convert.ToSByte(leftValue) | Convert.ToSByte(rightValue);
            else if (leftValue is bool || rightValue is bool)
                return Convert.ToBoolean(leftValue) | Convert.ToBoolean(rightValue);
            else
                throw new Exception("TODO");
        }

        /// <summary>
        /// Bitwise AND with the same type order as BitwiseOr. Example: 6 &amp; 3 gives 2. Bool
        /// operands give a logical AND, with both sides already evaluated.
        /// </summary>
        internal static object BitwiseAnd(object leftValue, object rightValue)
        {
            if (leftValue is ulong || rightValue is ulong)
                return Convert.ToUInt64(leftValue) & Convert.ToUInt64(rightValue);
            else if (leftValue is long || rightValue is long)
                return Convert.ToInt64(leftValue) & Convert.ToInt64(rightValue);
            else if (leftValue is uint || rightValue is uint)
                return Convert.ToUInt32(leftValue) & Convert.ToUInt32(rightValue);
            else if (leftValue is int || rightValue is int)
                return Convert.ToInt32(leftValue) & Convert.ToInt32(rightValue);
            else if (leftValue is ushort || rightValue is ushort)
                return Convert.ToUInt16(leftValue) & Convert.ToUInt16(rightValue);
            else if (leftValue is short || rightValue is short)
                return Convert.ToInt16(leftValue) & Convert.ToInt16(rightValue);
            else if (leftValue is byte || rightValue is byte)
                return Convert.ToByte(leftValue) & Convert.ToByte(rightValue);
            else if (leftValue is sbyte || rightValue is sbyte)
                return Convert.ToSByte(leftValue) & Convert.ToSByte(rightValue);
            else if (leftValue is bool || rightValue is bool)
                return Convert.ToBoolean(leftValue) & Convert.ToBoolean(rightValue);
            else
                throw new Exception("TODO");
        }

        /// <summary>
        /// Stores rightValue and returns it, so chained assignments such as a = b = 5 give both
        /// names 5. A variable target adds or overwrites its context entry. A property-access
        /// target writes a public property if one exists and otherwise a public field.
        /// </summary>
        internal object Assign(CodeExpression leftExpr, object rightValue, Hashtable context)
        {
            if (leftExpr is CodeVariableReferenceExpression)
            {
                // example:a=...

                string varName = ((CodeVariableReferenceExpression)leftExpr).VariableName;
                // The indexer set creates the key when it is missing. A plain assignment can
                // therefore introduce a new variable for later expressions that share this
                // context.
                context[varName] = rightValue;

                return rightValue;
            }
            else if (leftExpr is CodePropertyReferenceExpression)
            {
                // example:a.b=...

                #region get target object

                CodePropertyReferenceExpression pre = (CodePropertyReferenceExpression)leftExpr;

                CodeExpression targetExpr = pre.TargetObject;
                string propertyName = pre.PropertyName;
                // The object that owns the member is evaluated, but the member itself is not read
                // before it is written.
                object target = Eval(pre.TargetObject, context);

                #endregion

                #region act


                Type type = target.GetType();
                // Unlike PropertyReferenceGet, this always uses the target's runtime type. A
                // target that evaluates to a Type therefore sets members of the Type object's
                // class, not static members.
                PropertyInfo pi = type.GetProperty(propertyName);
                if (pi != null)
                {
                    pi.SetValue(target, rightValue, new object[] { });

                }
                else
                {
                    FieldInfo fi = type.GetField(propertyName);
                    if (fi == null)
                        throw new Exception("TODO");
                    fi.SetValue(target, rightValue);
                }

                return rightValue;
                #endregion

            }
            else
                throw new Exception("TODO");
        }
        #endregion

        #region event
        /// <summary>
        /// Handlers may take over any special function except iif. EvalSpecialFunction offers each
        /// call to them before the built-in aggregates.
        /// </summary>
        public event EvalSpecialFunctionEventHanlder EvalSpecialFunctionEvent
        {
            add{Events.AddHandler(OnEvalSpecialFunctionEvent, value);}
            remove{Events.RemoveHandler(OnEvalSpecialFunctionEvent, value);}
        }
        #endregion event

        #region attributes
        /// <summary>
        /// Optional resolver that GetTypeByName consults before any reflection lookup. It lets a
        /// host supply types that the default search would not find.
        /// </summary>
        private ITypeLoader _typeLoader;
        public ITypeLoader TypeLoader
        {
            get { return _typeLoader; }
            set { _typeLoader = value; }
        }


        #endregion

        #region methods
        /// <summary>
        /// Resolves a type name, or returns null when nothing matches. The order is: the
        /// TypeLoader, then Type.GetType (which searches only the calling assembly and the core
        /// library for names without an assembly), then the same with "System." in front, then
        /// every loaded assembly. Example: "Math" fails at first and is found as "System.Math".
        /// </summary>
        public Type GetTypeByName(string typeName)
        {
            // A null or empty name returns null at once. PropertyReferenceGet relies on this when
            // ExprToString fails.
            if (typeName == null || typeName.Length == 0)
                return null;
            Type threadType = null;
            if (_typeLoader != null)
            {
                threadType = _typeLoader.LoadType(typeName);
            }
            if (threadType == null)
                threadType = Type.GetType(typeName);
            if (threadType == null && !typeName.StartsWith("System."))
                threadType = Type.GetType("System." + typeName);
            // Names that already start with "System." skip the assembly scan. Such a name is found
            // only through the TypeLoader or through Type.GetType's limited search.
            if (threadType == null && !typeName.StartsWith("System."))
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                // The first loaded assembly that has the exact name wins, and in each assembly the
                // exact name is tried before the "System."-prefixed one.
                foreach (Assembly assembly in assemblies)
                {
                    threadType = assembly.GetType(typeName);
                    if (threadType != null)
                        return threadType;
                    threadType = assembly.GetType("System." + typeName);
                    if (threadType != null)
                        return threadType;
                }
            }

            return threadType;

        }

        /// <summary>
        /// iif is evaluated lazily here, so only the chosen branch runs. All other functions have
        /// every argument evaluated eagerly from left to right and are then offered to event
        /// handlers before the built-in aggregates. Function names compare without regard to case.
        /// </summary>
        private object EvalSpecialFunction(CodeSpecialFunctionExpression expr, Hashtable context)
        {

            // Events returns the combined delegate stored under the key, or null when no handler
            // has been added.
            EvalSpecialFunctionEventHanlder evt =
                (EvalSpecialFunctionEventHanlder)Events[OnEvalSpecialFunctionEvent];
            if (expr.FunctionName.ToLower() == "iif")
            {
                // iif must have exactly three arguments, and the condition must evaluate to an
                // actual bool. Convertible values such as 1 or "true" are rejected with "ERROR".
                if (expr.Parameters.Length != 3)
                    throw new Exception("ERROR");
                object oo = Eval(expr.Parameters[0], context);
                if (oo != null && oo is bool)
                {
                    if ((bool)oo)
                        return Eval(expr.Parameters[1], context);
                    else
                        return Eval(expr.Parameters[2], context);
                }
                else
                    throw new Exception("ERROR");

            }
            object[] paramArray = new object[expr.Parameters.Length];
            int ii = 0 ;
            foreach (CodeExpression expr2 in expr.Parameters)
            {
                object o = Eval(expr2, context);
                paramArray[ii] = o;
                ii++;
            }
            object ret;
            if (evt != null)
            {
                // A handler returns true to supply the result through ret. With several handlers
                // attached, the multicast invocation returns the last handler's return value and
                // out value.
                if (evt(expr.FunctionName, paramArray, out ret))
                    return ret;
            }
            // Any function that no handler has claimed goes to the built-in set, which knows sum,
            // count, max, min, avg and iif.
            return FunctionUtils.EvalSpecialFunction(expr.FunctionName, paramArray);
        }

        /// <summary>
        /// Turns a tree back into source-like text for the node kinds handled below; other kinds
        /// throw. The casts select the private typed overloads at compile time, and those overloads
        /// call back here for their children.
        /// </summary>
        public static string ExprToString(CodeExpression expr)
        {
            if (expr is CodePropertyReferenceExpression)
                return ExprToString((CodePropertyReferenceExpression)expr);
            else if (expr is CodeVariableReferenceExpression)
                return ((CodeVariableReferenceExpression)expr).VariableName;
            else if (expr is CodeMethodInvokeExpression)
                return ExprToString((CodeMethodInvokeExpression)expr);
            else if (expr is CodeTypeReferenceExpression)
                return ((CodeTypeReferenceExpression)expr).Type.BaseType;
            else if (expr is CodeBinaryOperatorExpression)
                return ExprToString((CodeBinaryOperatorExpression)expr);
            else if (expr is CodeSpecialFunctionExpression)
                return ExprToString((CodeSpecialFunctionExpression)expr);
            else if (expr is CodePrimitiveExpression)
                return ExprToString((CodePrimitiveExpression)expr);
            else
                throw new Exception("TODO");
        }

        /// <summary>
        /// A null literal prints as null. A string is wrapped in double quotes exactly as stored.
        /// Other values use ToString, so a double can print with the current culture's decimal
        /// separator.
        /// </summary>
        private static string ExprToString(CodePrimitiveExpression expr)
        {
            if (expr.Value == null)
                return "null";
            else if (expr.Value is string)
                return "\"" + expr.Value.ToString() + "\"";
            else
                return expr.Value.ToString();
        }

        /// <summary>
        /// Renders a special function as name(arg1, arg2), with ", " between arguments.
        /// </summary>
        private static string ExprToString(CodeSpecialFunctionExpression expr)
        {
            string str = expr.FunctionName + "(";
            for (int i = 0; i < expr.Parameters.Length; i++)
            {
                if (i != 0)
                    str += ", ";
                CodeExpression param = expr.Parameters[i];
                str += ExprToString(param);
            }
            str += ")";
            return str;
        }

        /// <summary>
        /// Joins the operands with the operator symbol and no parentheses, so nesting is flattened;
        /// for example, (a + b) * c renders as a + b * c. IdentityEquality and ValueEquality both
        /// render as ==.
        /// </summary>
        private static string ExprToString(CodeBinaryOperatorExpression expr)
        {
            string left = ExprToString(expr.Left);
            string right = ExprToString(expr.Right);
            string opt;
            switch (expr.Operator)
            {
                case CodeBinaryOperatorType.Add:
                    opt = "+";
                    break;
                case CodeBinaryOperatorType.Assign:
                    opt = "=";
                    break;
                case CodeBinaryOperatorType.BitwiseAnd:
                    opt = "&";
                    break;
                case CodeBinaryOperatorType.BitwiseOr:
                    opt = "|";
                    break;
                case CodeBinaryOperatorType.BooleanAnd:
                    opt = "&&";
                    break;
                case CodeBinaryOperatorType.BooleanOr:
                    opt = "||";
                    break;
                case CodeBinaryOperatorType.Divide:
                    opt = "/";
                    break;
                case CodeBinaryOperatorType.GreaterThan:
                    opt = ">";
                    break;
                case CodeBinaryOperatorType.GreaterThanOrEqual:
                    opt = ">=";
                    break;
                case CodeBinaryOperatorType.IdentityEquality:
                    opt = "==";
                    break;
                case CodeBinaryOperatorType.IdentityInequality:
                    opt = "!=";
                    break;
                case CodeBinaryOperatorType.LessThan:
                    opt = "<";
                    break;
                case CodeBinaryOperatorType.LessThanOrEqual:
                    opt = "<=";
                    break;
                case CodeBinaryOperatorType.Modulus:
                    opt = "%";
                    break;
                case CodeBinaryOperatorType.Multiply:
                    opt = "*";
                    break;
                case CodeBinaryOperatorType.Subtract:
                    opt = "-";
                    break;
                case CodeBinaryOperatorType.ValueEquality:
                    opt = "==";
                    break;
                default:
                    throw new Exception("TODO");
            }
            return left + " " + opt + " " + right;
        }

        /// <summary>
        /// Joins the target text and the member name with a dot, giving paths such as
        /// System.DateTime that PropertyReferenceGet tests as type names.
        /// </summary>
        private static string ExprToString(CodePropertyReferenceExpression expr)
        {
            return ExprToString(expr.TargetObject) + "." + expr.PropertyName;
        }

        /// <summary>
        /// Renders target.Method(args). A call with no explicit target node would fail in the
        /// target's ExprToString.
        /// </summary>
        private static string ExprToString(CodeMethodInvokeExpression expr)
        {
            string str = ExprToString(expr.Method.TargetObject) + "." + expr.Method.MethodName + "(";
            for (int i = 0; i < expr.Parameters.Count; i++)
            {
                if (i != 0)
                    str += ", ";
                CodeExpression param = expr.Parameters[i];
                str += ExprToString(param);
            }
            str += ")";
            return str;
        }
        #endregion

        #region helper classes

        /// <summary>
        /// A utility class for built-in functions.
        /// </summary>
        class FunctionUtils
        {
            /// <summary>
            /// Shared, lazily created engine for evaluating per-item condition strings. It has no
            /// TypeLoader and none of the calling engine's event handlers, so conditions see only
            /// the reflection type lookup and the built-in functions.
            /// </summary>
            static InterpreteExecuteEngine _execEngine;

            /// <summary>
            /// Shared, lazily created parser that turns condition strings into expression trees.
            /// </summary>
            static CSharpCodeExpressionParser _parser;
            public static InterpreteExecuteEngine ExecuteEngine
            {
                // Creates the engine on first use; later calls return the same instance.
                get
                {
                    if (_execEngine == null)
                        _execEngine = new InterpreteExecuteEngine();
                    return _execEngine;
                }
            }
            public static CSharpCodeExpressionParser Parser
            {
                // Creates the parser on first use; later calls return the same instance.
                get
                {
                    if (_parser == null)
                        _parser = new CSharpCodeExpressionParser();
                    return _parser;
                }
            }
            /// <summary>
            /// Receives arguments that EvalSpecialFunction has already evaluated and picks the
            /// function by lower-cased name. A condition argument therefore arrives as a string
            /// that is parsed again here.
            /// </summary>
            public static object EvalSpecialFunction(string funcName, object[] pramArray)
            {
                funcName = funcName.ToLower();
                switch (funcName)
                {
                    case "sum":
                        return Sum(pramArray);
                    case "count":
                        return Count(pramArray);
                    case "max":
                        return Max(pramArray);
                    case "min":
                        return Min(pramArray);
                    case "avg":
                        return Avg(pramArray);
                    case "iif":
                        return IIF(pramArray);
                    default:
                        throw new Exception("TODO");
                }
            }

            #region functions
            /// <summary>
            /// Get sum of a collection in specificed form.
            /// </summary>
            /// <param name="pramArray">
            /// Sum(collection)
            /// Sum(collection,propertyName)
            /// Sum(collection,propertyName,conditionExpr)
            /// </param>
            public static object Sum(object[] pramArray)
            {
                // Accepts three shapes: sum(collection), sum(collection, member) and
                // sum(collection, member, condition). A single value that is not a collection is
                // returned unchanged, so sum(5) gives 5. A string is not an ICollection and passes
                // through the same way.
                if (pramArray == null || pramArray.Length == 0)
                    throw new ArgumentException("pramArray");
                ICollection collection = pramArray[0] as ICollection;
                if (collection == null)
                {
                    if (pramArray.Length == 1)
                        return pramArray[0];
                    else
                        throw new Exception("can not aggragate the target object.");
                }

                if (pramArray.Length == 1)
                    return Sum(collection);

                // The member name comes through an "as" cast, so a non-string second argument
                // arrives as null and fails later in GetProperty.
                string s1 = pramArray[1] as string;
                if (collection == null)
                    throw new Exception("invalid expression.");
                //format 2, sum(students, age)
                if (pramArray.Length == 2)
                    return Sum(collection, s1);


                //format 3, sum(students, age, age>10 && age < 30)
                else if (pramArray.Length == 3)
                    return Sum(collection, s1, (string)pramArray[2]);


                else
                    throw new Exception("TODO");

            }


            /// <summary>
            /// Sum(collection)
            /// </summary>
            public static object Sum(ICollection collection)
            {
                // The first element seeds the result and the rest are combined with Add, so the
                // result type follows Add's rules. Example: [1, 2.5, 3] gives 1, then 3.5
                // (double), then 6.5. An empty collection returns null.
                object result = null;

                foreach (object o in collection)
                {
                    if (result == null)
                        result = o;
                    else
                        result = InterpreteExecuteEngine.Add(result, o);
                }

                return result;
            }

            /// <summary>
            /// Sum(collection, propertyName)
            /// </summary>
            public static object Sum(ICollection collection, string propertyName)
            {
                // Sums a public property of each element, or a public field with that name if
                // there is no such property. The member is looked up on each element's own type,
                // so elements of different classes work as long as they share the member name.
                object result = null;

                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi != null)
                    {
                        object o2 = pi.GetValue(item, new object[] { });
                        if (result == null)
                            result = o2;
                        else
                            result = InterpreteExecuteEngine.Add(result, o2);
                    }
                    else
                    {
                        FieldInfo fi = type.GetField(propertyName);
                        if (fi == null)
                            throw new Exception("TODO");
                        object o = fi.GetValue(item);
                        if (result == null)
                            result = o;
                        else
                            result = InterpreteExecuteEngine.Add(result, o);
                    }
                }

                return result;
            }

            /// <summary>
            /// Sum(collection, propertyName, conditionExpr)
            /// </summary>
            public static object Sum(ICollection collection, string propertyName, string conditionExpr)
            {
                object result = null;
                // Prefixes the condition with "item." and parses it once, before the loop. For
                // example, "age > 10 && age < 30" becomes "item.age > 10 && age < 30". The second
                // "age" is a bare variable, which AddMembers supplies from each item.
                string exprString = "item." + conditionExpr.Trim();

                CodeExpression expr = Parser.Parse(exprString);
                
                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);

                    // Each item gets a fresh context holding "item" plus the public members named
                    // in the text, so values from one item never leak into the next.
                    Hashtable context = new Hashtable();
                    context.Add("item", item);
                    AddMembers(context, item, exprString);
                    object condResult = ExecuteEngine.Eval(expr, context);
                    // The condition must produce a boxed bool; any other result makes the unbox
                    // throw InvalidCastException.
                    if ((bool)condResult)
                    {

                        if (pi != null)
                        {
                            object o2 = pi.GetValue(item, new object[] { });
                            if (result == null)
                                result = o2;
                            else
                                result = InterpreteExecuteEngine.Add(result, o2);
                        }
                        else
                        {
                            FieldInfo fi = type.GetField(propertyName);
                            if (fi == null)
                                throw new Exception("TODO");
                            object o = fi.GetValue(item);
                            if (result == null)
                                result = o;
                            else
                                result = InterpreteExecuteEngine.Add(result, o);
                        }
                    }
                }

                return result;
            }

            public static object Max(object[] pramArray)
            {
                if (pramArray == null || pramArray.Length == 0)
                    throw new ArgumentException("pramArray");
                // Uses the same argument shapes and the same pass-through of a single
                // non-collection value as Sum(object[]).
                ICollection collection = pramArray[0] as ICollection;
                if (collection == null)
                {
                    if (pramArray.Length == 1)
                        return pramArray[0];
                    else
                        throw new Exception("can not aggragate the target object.");
                }

                if (pramArray.Length == 1)
                    return Max(collection);

                string s1 = pramArray[1] as string;
                if (collection == null)
                    throw new Exception("invalid expression.");
                //format 2, max(students, age)
                if (pramArray.Length == 2)
                    return Max(collection, s1);


                //format 3, max(students, age, age>10 && age < 30)
                else if (pramArray.Length == 3)
                    return Max(collection, s1, (string)pramArray[2]);


                else
                    throw new Exception("TODO");

            }

            /// <summary>
            /// max(collection)
            /// </summary>
            public static object Max(ICollection collection)
            {
                // Keeps the first element and replaces it only with a strictly greater one, so
                // among equal values the earliest one is kept. Comparer.Default needs the elements
                // to be mutually comparable; for example, an int and a double in one list make
                // Int32.CompareTo throw ArgumentException.
                object result = null;

                foreach (object o in collection)
                {
                    if (result == null)
                        result = o;
                    else
                        if (Comparer.Default.Compare(o, result) > 0)
                            result = o;
                }

                return result;
            }

            /// <summary>
            /// Max(collection, propertyName)
            /// </summary>
            public static object Max(ICollection collection, string propertyName)
            {
                // Finds the largest value of a public property, or of a same-named public field,
                // with the same comparison and tie rules as Max(collection).
                object result = null;

                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi != null)
                    {
                        object o2 = pi.GetValue(item, new object[] { });
                        if (result == null)
                            result = o2;
                        else
                            if (Comparer.Default.Compare(o2, result) > 0)
                                result = o2;
                    }
                    else
                    {
                        FieldInfo fi = type.GetField(propertyName);
                        if (fi == null)
                            throw new Exception("TODO");
                        object o = fi.GetValue(item);
                        if (result == null)
                            result = o;
                        else
                            if (Comparer.Default.Compare(o, result) > 0)
                                result = o;
                    }
                }

                return result;
            }

            /// <summary>
            /// Max(collection, propertyName, conditionExpr)
            /// </summary>
            public static object Max(ICollection collection, string propertyName, string conditionExpr)
            {
                object result = null;
                // The condition is prefixed and parsed once, as in the three-argument Sum, and is
                // then evaluated against a fresh context for each item.
                string exprString = "item." + conditionExpr.Trim();

                CodeExpression expr = Parser.Parse(exprString);
                Token[] tokens = Parser.GetTokenArray(exprString);
                foreach (Token token in tokens)
                    Console.WriteLine(token.Name + "\t|\t" + token.Type);
                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);

                    Hashtable context = new Hashtable();
                    context.Add("item", item);
                    AddMembers(context, item, exprString);
                    object condResult = ExecuteEngine.Eval(expr, context);
                    // Only items whose condition evaluates to true take part in the comparison. If
                    // no item matches, the result is null.
                    if ((bool)condResult)
                    {

                        if (pi != null)
                        {
                            object o2 = pi.GetValue(item, new object[] { });
                            if (result == null)
                                result = o2;
                            else
                                if (Comparer.Default.Compare(o2, result) > 0)
                                    result = o2;
                        }
                        else
                        {
                            FieldInfo fi = type.GetField(propertyName);
                            if (fi == null)
                                throw new Exception("TODO");
                            object o = fi.GetValue(item);
                            if (result == null)
                                result = o;
                            else
                                if (Comparer.Default.Compare(o, result) > 0)
                                    result = o;
                        }
                    }
                }

                return result;
            }


            public static object Min(object[] pramArray)
            {
                if (pramArray == null || pramArray.Length == 0)
                    throw new ArgumentException("pramArray");
                // Uses the same argument shapes and the same pass-through of a single
                // non-collection value as Sum(object[]).
                ICollection collection = pramArray[0] as ICollection;
                if (collection == null)
                {
                    if (pramArray.Length == 1)
                        return pramArray[0];
                    else
                        throw new Exception("can not aggragate the target object.");
                }

                if (pramArray.Length == 1)
                    return Min(collection);

                string s1 = pramArray[1] as string;
                if (collection == null)
                    throw new Exception("invalid expression.");
                //format 2, min(students, age)

                if (pramArray.Length == 2)
                    return Min(collection, s1);


                //format 3, min(students, age, age>10 && age < 30)
                else if (pramArray.Length == 3)
                    return Min(collection, s1, (string)pramArray[2]);


                else
                    throw new Exception("TODO");

            }

            /// <summary>
            /// min(collection)
            /// </summary>
            public static object Min(ICollection collection)
            {
                // Keeps the first element and replaces it only with a strictly smaller one.
                // Comparer.Default ranks null below any value, so a null element becomes the
                // result, and the next element then replaces it through the null check.
                object result = null;

                foreach (object o in collection)
                {
                    if (result == null)
                        result = o;
                    else
                        if (Comparer.Default.Compare(o, result) < 0)
                            result = o;
                }

                return result;
            }

            /// <summary>
            /// Min(collection, propertyName)
            /// </summary>
            public static object Min(ICollection collection, string propertyName)
            {
                // Finds the smallest value of a public property, or of a same-named public field,
                // with the same comparison rules as Min(collection).
                object result = null;

                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi != null)
                    {
                        object o2 = pi.GetValue(item, new object[] { });
                        if (result == null)
                            result = o2;
                        else
                            if (Comparer.Default.Compare(o2, result) < 0)
                                result = o2;
                    }
                    else
                    {
                        FieldInfo fi = type.GetField(propertyName);
                        if (fi == null)
                            throw new Exception("TODO");
                        object o = fi.GetValue(item);
                        if (result == null)
                            result = o;
                        else
                            if (Comparer.Default.Compare(o, result) < 0)
                                result = o;
                    }
                }

                return result;
            }

            /// <summary>
            /// Min(collection, propertyName, conditionExpr)
            /// </summary>
            public static object Min(ICollection collection, string propertyName, string conditionExpr)
            {
                object result = null;
                // The condition is prefixed and parsed once, as in the three-argument Sum.
                string exprString = "item." + conditionExpr.Trim();

                CodeExpression expr = Parser.Parse(exprString);
                Token[] tokens = Parser.GetTokenArray(exprString);
                foreach (Token token in tokens)
                    Console.WriteLine(token.Name + "\t|\t" + token.Type);
                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);

                    Hashtable context = new Hashtable();
                    context.Add("item", item);
                    AddMembers(context, item, exprString);
                    object condResult = ExecuteEngine.Eval(expr, context);
                    // Only items whose condition evaluates to true take part in the comparison. If
                    // no item matches, the result is null.
                    if ((bool)condResult)
                    {

                        if (pi != null)
                        {
                            object o2 = pi.GetValue(item, new object[] { });
                            if (result == null)
                                result = o2;
                            else
                                if (Comparer.Default.Compare(o2, result) < 0)
                                    result = o2;
                        }
                        else
                        {
                            FieldInfo fi = type.GetField(propertyName);
                            if (fi == null)
                                throw new Exception("TODO");
                            object o = fi.GetValue(item);
                            if (result == null)
                                result = o;
                            else
                                if (Comparer.Default.Compare(o, result) < 0)
                                    result = o;
                        }
                    }
                }

                return result;
            }

            public static object Avg(object[] pramArray)
            {
                if (pramArray == null || pramArray.Length == 0)
                    throw new ArgumentException("pramArray");
                // Uses the same argument shapes and the same pass-through of a single
                // non-collection value as Sum(object[]).
                ICollection collection = pramArray[0] as ICollection;
                if (collection == null)
                {
                    if (pramArray.Length == 1)
                        return pramArray[0];
                    else
                        throw new Exception("can not aggragate the target object.");
                }

                if (pramArray.Length == 1)
                    return Avg(collection);

                string s1 = pramArray[1] as string;
                if (collection == null)
                    throw new Exception("invalid expression.");
                //format 2, avg(students, age)

                if (pramArray.Length == 2)
                    return Avg(collection, s1);


                //format 3, avg(students, age, age>10 && age < 30)
                else if (pramArray.Length == 3)
                    return Avg(collection, s1, (string)pramArray[2]);


                else
                    throw new Exception("TODO");

            }

            /// <summary>
            /// avg(collection)
            /// </summary>
            public static object Avg(ICollection collection)
            {
                // Sums the elements as Sum(collection) does.
                object result = null;

                foreach (object o in collection)
                {
                    if (result == null)
                        result = o;
                    else
                        result = InterpreteExecuteEngine.Add(result, o);
                }

                // Divides the sum by the element count as a decimal. Example: [1, 2, 4] sums to
                // int 7, and Divide(7, 3m) takes the decimal branch, giving 2.333...m. A double
                // sum takes the double branch first and returns a double. An empty collection
                // returns null instead of dividing by zero.
                return result == null ? null : InterpreteExecuteEngine.Divide(result, (decimal)collection.Count);
            }

            /// <summary>
            /// avg(collection, propertyName)
            /// </summary>
            public static object Avg(ICollection collection, string propertyName)
            {
                // Sums a public property or field of each element, as in the two-argument Sum.
                object result = null;

                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi != null)
                    {
                        object o2 = pi.GetValue(item, new object[] { });
                        if (result == null)
                            result = o2;
                        else
                            result = InterpreteExecuteEngine.Add(result, o2);
                    }
                    else
                    {
                        FieldInfo fi = type.GetField(propertyName);
                        if (fi == null)
                            throw new Exception("TODO");
                        object o = fi.GetValue(item);
                        if (result == null)
                            result = o;
                        else
                            result = InterpreteExecuteEngine.Add(result, o);
                    }
                }

                // The divisor is the count of all elements, including ones whose member value is
                // null.
                return result == null ? null : InterpreteExecuteEngine.Divide(result, (decimal)collection.Count);
            }

            /// <summary>
            /// Avg(collection, propertyName, conditionExpr)
            /// </summary>
            public static object Avg(ICollection collection, string propertyName, string conditionExpr)
            {
                // Counts only the items that pass the condition, because the divisor must match
                // the number of values that were summed.
                int resultCount = 0;
                object result = null;
                string exprString = "item." + conditionExpr.Trim();

                CodeExpression expr = Parser.Parse(exprString);
                foreach (object item in collection)
                {
                    Type type = item.GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);

                    Hashtable context = new Hashtable();
                    context.Add("item", item);
                    AddMembers(context, item, exprString);
                    object condResult = ExecuteEngine.Eval(expr, context);
                    if ((bool)condResult)
                    {
                        // The counter goes up before the member is read, so one increment matches
                        // each value added.
                        resultCount++;
                        if (pi != null)
                        {
                            object o2 = pi.GetValue(item, new object[] { });
                            if (result == null)
                                result = o2;
                            else
                                result = InterpreteExecuteEngine.Add(result, o2);
                        }
                        else
                        {
                            FieldInfo fi = type.GetField(propertyName);
                            if (fi == null)
                                throw new Exception("TODO");
                            object o = fi.GetValue(item);
                            if (result == null)
                                result = o;
                            else
                                result = InterpreteExecuteEngine.Add(result, o);
                        }
                    }
                }

                // Divides by the matching count. When nothing matches, result stays null and null
                // is returned, so division by zero cannot happen. Example: ages 12, 25 and 40 with
                // condition "age < 30" give 37 / 2m, which is 18.5.
                return result == null ? null : InterpreteExecuteEngine.Divide(result, (decimal)resultCount);
            }

            /// <summary>
            /// count(collection) returns the element count. count(collection, condition) counts the
            /// items whose condition text evaluates to true. Unlike the other aggregates, a value
            /// that is not a collection throws instead of passing through.
            /// </summary>
            public static object Count(object[] pramArray)
            {
                if (pramArray == null || pramArray.Length == 0)
                    throw new ArgumentException("pramArray");
                if (pramArray.Length == 1)
                {
                    ICollection collection = pramArray[0] as ICollection;
                    if (collection != null)
                        return collection.Count;
                    else
                        throw new Exception("can not aggragate the target object.");
                }
                else if (pramArray.Length == 2)
                {
                    int resultCount = 0;
                    ICollection collection = pramArray[0] as ICollection;
                    if (collection == null)
                        throw new Exception("can not aggragate the target object.");
                    else if (pramArray[1] is string)
                    {
                        // The condition text is prefixed with "item." and parsed once, as in the
                        // three-argument Sum, and each item gets its own context.
                        string exprString = "item." + ((string)pramArray[1]).Trim();

                        CodeExpression expr = Parser.Parse(exprString);
                        foreach (object item in collection)
                        {
                            Hashtable context = new Hashtable();
                            context.Add("item", item);
                            AddMembers(context, item, exprString);
                            object condResult = ExecuteEngine.Eval(expr, context);
                            if ((bool)condResult)
                                resultCount++;

                        }
                    }
                    else
                        throw new Exception("can not aggragate the target object.");

                    return resultCount;
                }
                else
                    throw new Exception("TODO");
            }

            /// <summary>
            /// Copies into the context the public non-indexed properties and public fields whose
            /// names occur anywhere in exprString, so conditions can name members without "item.".
            /// The match is a plain substring test, so a member Age also matches "Page" and gets an
            /// entry that is simply never read. Existing keys are never overwritten, so "item"
            /// keeps pointing to the element.
            /// </summary>
            private static void AddMembers(Hashtable context, object item, string exprString)
            {
                Type type = item.GetType();
                foreach (PropertyInfo p in type.GetProperties())
                    if (p.GetIndexParameters().Length == 0 && !context.Contains(p.Name) && exprString.IndexOf(p.Name) >= 0)
                        context[p.Name] = p.GetValue(item, null);
                foreach (FieldInfo f in type.GetFields())
                    if (!context.Contains(f.Name) && exprString.IndexOf(f.Name) >= 0)
                        context[f.Name] = f.GetValue(item);
            }

            /// <summary>
            /// Expects exactly three arguments, all of them already evaluated, so both branches
            /// have run before one is chosen.
            /// </summary>
            public static object IIF(object[] pramArray)
            {
                if (pramArray.Length == 3)
                    return IIF(pramArray[0], pramArray[1], pramArray[2]);
                else
                    throw new Exception("TODO");
            }

            /// <summary>
            /// Uses Convert.ToBoolean, which accepts numbers (non-zero is true) and "True" or
            /// "False" strings. This is looser than the engine's own iif handling, which requires
            /// an actual bool.
            /// </summary>
            public static object IIF(object condition, object leftValue, object rightValue)
            {
                if (Convert.ToBoolean(condition))
                    return leftValue;
                else
                    return rightValue;
            }
            #endregion
        }
        #endregion
    }
}
