/*
 * Compiles a caller-supplied C# expression at run time into a one-method class held in memory, and
 * then evaluates it on demand. The constructor wraps the text as the body of a method returning T,
 * compiles it, and keeps the created instance and its MethodInfo. Calculate and Judge both invoke
 * that method with no arguments and differ only in how they convert its result.
 */
using System;
using System.Reflection;

using Microsoft.CSharp;
using System.CodeDom.Compiler;


namespace PushPlatform.Common.Util
{
    public class ExpressionHelper<T>
    {
        private object instance;
        private MethodInfo method;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="expression">动态解析的基本类型值的表达式</param>
        public ExpressionHelper(string expression)
        {
            // A "return" or ";" anywhere in the text, even inside a string literal, skips the
            // matching wrap; e.g. "1+2" becomes "return 1+2;".
            if (expression.IndexOf("return") < 0)
                expression = "return " + expression;

            if (expression.IndexOf(";") < 0)
                expression = expression + ";";

            string className = "ExpressionCalculate";
            string methodName = "Calculate";

            CompilerParameters options = new CompilerParameters()
            {
                GenerateInMemory = true,
            };
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(
                options,string.Format("using System;sealed class {0}{{public {1} {2}(){{{3}}}}}",
                className, typeof(T).FullName,methodName, expression));

            // All compiler errors are joined into one exception message, so no instance exists for
            // an expression that fails to compile.
            if (result.Errors.Count > 0)
            {
                string message = "Expression(" + expression + "): \n";
                foreach (CompilerError error in result.Errors)
                    message = message + error.ToString() + "\n";

                throw new Exception(message);
            }

            instance = result.CompiledAssembly.CreateInstance(className);
            this.method = instance.GetType().GetMethod(methodName);
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <returns></returns>
        public Double Calculate()
        {
            return Convert.ToDouble(method.Invoke(instance,new Object[0]));
        }
        /// <summary>
        /// 判断
        /// </summary>
        /// <returns></returns>
        public bool Judge()
        {
            return (bool)method.Invoke(instance, new Object[0]);
        }
    }
}
