#region

using System;
using System.Collections;
using System.Collections.Specialized;

#endregion

#region

using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;

#endregion

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
    /// <summary>
    /// 编译执行引擎
    /// </summary>
    public class CompileExecuteEngine : IExecuteEngine
    {
        /// <summary>
        /// 初始化一个编译执行引擎的新实例
        /// </summary>
        public CompileExecuteEngine()
        {
        }

        /// <summary>
        /// 评估并运行一个表达式
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <returns>表达式被评估后的值</returns>
        public object Eval(CodeExpression express)
        {
            return Eval(express, null);
        }

        /// <summary>
        /// 使用指定的上下文环境评估并运行一个表达式
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <param name="context">上下文环境</param>
        /// <returns>表达式被评估后的值</returns>
        public object Eval(CodeExpression express, Hashtable context)
        {
            return Eval(express, context, null);
        }

        /// <summary>
        /// 使用指定的上下文环境和引用程序集评估并运行一个表达式
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <param name="context">上下文环境</param>
        /// <param name="referencedAssemblies">引用程序集列表</param>
        /// <returns>表达式被评估后的值</returns>
        public object Eval(CodeExpression express, Hashtable context, StringCollection referencedAssemblies)
        {
            //生成运行表达式代码单元
            CodeCompileUnit cu = this.MakeCodeCompileUnit(express, context, referencedAssemblies);

            //获取C#编译器
            CSharpCodeProvider cs = new CSharpCodeProvider();
            ICodeCompiler compiler = cs.CreateCompiler();

            //编译表达式代码
            CompilerParameters parms = new CompilerParameters();
            // The compiled assembly is loaded into the current process, so the caller never
            // handles an output file.
            parms.GenerateInMemory = true;
            CompilerResults results = compiler.CompileAssemblyFromDom(parms, cu);
            Assembly assembly = null;

            //处理编译结果
            try
            {
                // Reading CompiledAssembly fails when compilation produced no assembly, and that
                // is how compile errors reach the caller. The catch wraps the failure in
                // CSharpShellException with the expression text and compiler output.
                assembly = results.CompiledAssembly;
            }
            catch (Exception ex)
            {
                throw new CSharpShellException("expression eval error. expression is '" + express + "' " + results.Output[7], ex);
            }

            //调用编译结果对象中的代码
            Type clas = assembly.GetType("CSharpShell.Temporary.TempClass");
            object obj = Activator.CreateInstance(clas);
            MethodInfo method = clas.GetMethod("Eval");

            // The same table is passed in, so each local reads its own entry. For example, context
            // {"x": 5} yields "int x; x = (int)context["x"]; return <expression>;", and the result
            // comes back as object.
            return method.Invoke(obj, new object[] { context });
        }

        /// <summary>
        /// 生成C#编程代码
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        public void GenerateCSharptCode(CodeExpression express)
        {
            this.GenerateCSharptCode(express, null);
        }

        /// <summary>
        /// 生成C#编程代码
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <param name="context">上下文环境</param>
        public void GenerateCSharptCode(CodeExpression express, Hashtable context)
        {
            //生成运行表达式代码单元
            CodeCompileUnit cu = this.MakeCodeCompileUnit(express, context);

            //生成对应的 C# 代码
            CSharpCodeProvider cs = new CSharpCodeProvider();
            ICodeGenerator generator = cs.CreateGenerator();
            // The text goes to Console.Out rather than being returned, and no referenced
            // assemblies are passed because only source is produced.
            generator.GenerateCodeFromCompileUnit(cu, Console.Out, new CodeGeneratorOptions());
        }

        /// <summary>
        /// 生成调用表达式代码单元
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <returns>可编译代码</returns>
        public CodeCompileUnit MakeCodeCompileUnit(CodeExpression express)
        {
            return this.MakeCodeCompileUnit(express, null);
        }

        /// <summary>
        /// 生成调用表达式代码单元
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <param name="context">上下文环境</param>
        /// <returns>可编译代码</returns>
        public CodeCompileUnit MakeCodeCompileUnit(CodeExpression express, Hashtable context)
        {
            return this.MakeCodeCompileUnit(express, context, null);
        }

        /// <summary>
        /// 生成调用表达式代码单元
        /// </summary>
        /// <param name="express">被评估的表达式</param>
        /// <param name="context">上下文环境</param>
        /// <param name="referencedAssemblies">引用程序集列表</param>
        /// <returns>可编译代码</returns>
        public CodeCompileUnit MakeCodeCompileUnit(CodeExpression express, Hashtable context,
                                                   System.Collections.Specialized.StringCollection referencedAssemblies)
        {
            //声明一个代码单元
            CodeCompileUnit cu = new CodeCompileUnit();
            //声明名称空间
            CodeNamespace ns = new CodeNamespace("CSharpShell.Temporary");
            //声明名称空间
            ns.Imports.Add(new CodeNamespaceImport("System"));
            ns.Imports.Add(new CodeNamespaceImport("System.Collections"));
            //声明一个类
            CodeTypeDeclaration type = new CodeTypeDeclaration("TempClass");
            type.IsClass = true;
            ns.Types.Add(type);
            //声明一个类的方法
            CodeMemberMethod method = new CodeMemberMethod();
            method.ReturnType = new CodeTypeReference(typeof(object));
            method.Name = "Eval";
            // Public and Final give a public non-virtual instance method, which GetMethod("Eval")
            // finds and Activator's instance can invoke.
            method.Attributes = MemberAttributes.Final | MemberAttributes.Public;
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Hashtable), "context"));

            // With a null context, Eval holds only the return statement, so the expression can use
            // no context names.
            if (context != null)
            {
                //声明方法内的局部变量
                foreach (DictionaryEntry item in context)
                {
                    // Each local takes the runtime type of its value, so every value must be
                    // non-null. Every key must be a string usable as a C# identifier, because it
                    // becomes the variable name and is cast to string.
                    Type classType = item.Value.GetType();
                    //变量声明
                    CodeVariableDeclarationStatement var = new CodeVariableDeclarationStatement(
                        classType, (string)item.Key);
                    //变量使用
                    CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(
                        (string)item.Key);

                    //获取变量的值的表达式
                    CodeIndexerExpression indexer = new CodeIndexerExpression();
                    indexer.TargetObject = new CodeArgumentReferenceExpression("context");
                    indexer.Indices.Add(new CodePrimitiveExpression((string)item.Key));

                    //类型转换
                    CodeCastExpression varNew = new CodeCastExpression(item.Value.GetType(),
                        indexer);
                    //赋值
                    CodeAssignStatement ass = new CodeAssignStatement(varRef, varNew);

                    //加入到方法中
                    method.Statements.Add(var);
                    // Declaration and assignment are added in pairs ahead of the return, so every
                    // local is set before the expression reads it.
                    method.Statements.Add(ass);
                }
            }

            //声明方法内的return语句
            CodeMethodReturnStatement rtn = new CodeMethodReturnStatement(express);

            //将代码加入到方法中
            method.Statements.Add(rtn);
            type.Members.Add(method);
            cu.Namespaces.Add(ns);

            // Each listed assembly name is copied into the unit so the compiler can resolve types
            // the expression uses from those assemblies.
            if (referencedAssemblies != null)
            {
                //添加引用程序集
                for (int i = 0; i < referencedAssemblies.Count; i++)
                    cu.ReferencedAssemblies.Add(referencedAssemblies[i]);
            }

            return cu;
        }
    }
}
