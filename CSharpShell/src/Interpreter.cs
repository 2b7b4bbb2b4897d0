/*
 * Parses expression text with an ICodeExpressionParser and evaluates the resulting CodeDOM tree in
 * one of two ways: through the pluggable ExecuteEngine, which compiles, or through a lazily
 * created InterpreteExecuteEngine. Eval(string, Hashtable) and the one-argument Eval default to
 * interpretation; only the compile path uses the ExecuteEngine property. Both paths pass the same
 * ReferencedAssemblies list, and the interpreting path is given the current TypeLoader just before
 * each evaluation. Every failure inside Eval(string, Hashtable, bool) is rethrown as
 * CSharpShellException with the expression text attached.
 */
using System;

using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Specialized;

using Microsoft.CSharp;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
	/// <summary>
	/// Interpreter root class.
	/// </summary>
	public class Interpreter
	{
        StringCollection _referencedAssemblies;
        ICodeExpressionParser _parser;
        IExecuteEngine _executeEngine;
        InterpreteExecuteEngine _interpreteExecEngine;
        ITypeLoader _typeLoader;
        /// <summary>
        /// Keyed by namespace name, so each name is stored only once.
        /// </summary>
        Hashtable importNameSpaces = new Hashtable();

        /// <summary>
        /// Uses the C# parser and the compiling engine and imports System; TypeLoader stays null
        /// until it is set.
        /// </summary>
        public Interpreter()
        {

            _parser = new CSharpCodeExpressionParser();
            _executeEngine = new CompileExecuteEngine();

            ImportNameSpace("System");

        }

        /// <summary>
        /// Takes both collaborators as given and imports no namespace; Parser must be non-null
        /// before any Eval, since every path calls Parser.Parse.
        /// </summary>
        public Interpreter(ICodeExpressionParser parser, IExecuteEngine executeEngine)
        {

            _parser = parser;
            _executeEngine = executeEngine;
        }

        public InterpreteExecuteEngine InterpreteExecuteEngine
        {

            get
            {

                // Created on first access and then reused, so one engine instance serves all
                // interpreted evaluations of this Interpreter.
                if (_interpreteExecEngine == null)
                    _interpreteExecEngine = new InterpreteExecuteEngine();

                return _interpreteExecEngine;
            }
        }

        public void ImportNameSpace(string namespaceName)
        {
            // A name already present is skipped, so importing the same namespace twice keeps the
            // first entry.
            if (!importNameSpaces.ContainsKey(namespaceName))
                importNameSpaces.Add(namespaceName, new CodeNamespaceImport(namespaceName));
            ImportNameSpace(new CodeNamespaceImport(namespaceName));
        }
        public void ImportNameSpace(CodeNamespaceImport codeNamespaceImport)
        {

            // The key is the Namespace text, so a second import object with the same name is
            // ignored.
            if (!importNameSpaces.ContainsKey(codeNamespaceImport.Namespace))
                importNameSpaces.Add(codeNamespaceImport.Namespace, codeNamespaceImport);
        }

		/// <summary>
		/// Referenced assembly list
		/// </summary>
		public StringCollection ReferencedAssemblies 
        {

			get
			{

				// Created lazily, so the list is never null, and assemblies added before Eval
				// reach whichever engine runs.
				if (_referencedAssemblies == null)
					_referencedAssemblies = new StringCollection();

				return _referencedAssemblies;
			}
		}

        /// <summary>
        /// ICodeExpressionParser implementation, default is CSharpCodeExpressionParser.
        /// </summary>
        public ICodeExpressionParser Parser
        {

            get { return _parser; }
            set { _parser = value; }        
        }

        /// <summary>
        /// IExecuteEngine implementation, default is CompileExecuteEngine.
        /// </summary>
        public IExecuteEngine ExecuteEngine
        {

            get { return _executeEngine; }
            set { _executeEngine = value; }
        }

        /// <summary>
        /// Eval the expression with null context.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public object Eval(string text)
        {

            // A null context is passed on, and the two-argument overload then interprets rather
            // than compiles.
            return Eval(text, null);
        }

        /// <summary>
        /// Eval the expression with null context.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public object Eval(string text, bool complie)
        {

            // The flag chooses compilation (true) or interpretation (false), with a null context.
            return Eval(text, null,complie);
        }

        /// <summary>
        /// 生成一个csharp代码片段
        /// </summary>
        /// <param name="text"></param>
        /// <param name="context"></param>
        public void GenerateCSharptCode(string text, Hashtable context)
        {            
            // The cast below requires ExecuteEngine to be a CompileExecuteEngine, otherwise it
            // throws InvalidCastException; errors here are not wrapped in CSharpShellException.
            CodeExpression express = Parser.Parse(text);            
            ((CompileExecuteEngine)ExecuteEngine).GenerateCSharptCode(express, context);
        }
        public object Eval(string statement, Hashtable context, bool compile)
        {            
            try
            {
                return compile ? EvalWithCompile(statement, context) : EvalWithInterprete(statement, context);                
            }
            catch (Exception ex)
            {
                // Parse and evaluation failures are wrapped alike; for "a+b" the message reads
                // "expression eval error. expression is 'a+b' ", and the original is the
                // InnerException.
                throw new CSharpShellException("expression eval error. expression is '" + statement + "' ", ex);
            }
        }
        /// <summary>
        /// Eval the expression within a context.
        /// </summary>
        /// <param name="statement"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public object Eval(string statement, Hashtable context)
        {            
            // Interpretation is the default; call the three-argument overload with true to compile
            // instead.
            return Eval(statement, context,false);
        }
        /// <summary>
        /// 解析执行
        /// </summary>
        /// <param name="statement"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public object EvalWithInterprete(string statement, Hashtable context)
        {

            CodeExpression express = Parser.Parse(statement);
            // Assigned on every call, so a TypeLoader changed after earlier evaluations still
            // takes effect, and a null loader is passed through as is.
            InterpreteExecuteEngine.TypeLoader = this._typeLoader;
            return InterpreteExecuteEngine.Eval(express, context, ReferencedAssemblies);
        }

        /// <summary>
        /// 动态编译执行
        /// </summary>
        /// <param name="statement"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public object EvalWithCompile(string statement, Hashtable context)
        {

            CodeExpression express = Parser.Parse(statement);
            // Runs on whatever ExecuteEngine holds; TypeLoader and the cached interpreting engine
            // play no part here.
            return ExecuteEngine.Eval(express, context, ReferencedAssemblies);
        }
        /// <summary>
        /// 加载类型接口
        /// </summary>
        public ITypeLoader TypeLoader
        {
            get { return _typeLoader; }
            set { _typeLoader = value; }
        }
	}

}
