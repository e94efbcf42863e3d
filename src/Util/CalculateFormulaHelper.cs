/*
 * Compiles a C# expression string into an in-memory class once, in the constructor, and then runs
 * its single method through reflection each time Calculate or Judge is called. The generated
 * method returns T and takes a ref string colUnit that the expression may assign.
 */
namespace PushPlatform.Common.Util
{
    using Microsoft.CSharp;
    using System;
    using System.CodeDom.Compiler;

    public class CalculateFormulaHelper<T>
    {
        private object instance;
        private System.Reflection.MethodInfo method;

        public CalculateFormulaHelper(string expression)
        {
            // "return " is added only if the text has no "return" anywhere, and ";" only if it has
            // no ";" anywhere. So "1+2" becomes "return 1+2;", but a semicolon inside a string
            // literal stops the append.
            if (expression.IndexOf("return") < 0)
                expression = "return " + expression;
            if (expression.IndexOf(";") < 0)
                expression += ";";
            string classname = "ExpressionCalculate";
            string methodname = "Calculate";
            CompilerParameters compilerParams = new CompilerParameters();
            compilerParams.GenerateInMemory = true;
            CSharpCodeProvider csharpProvider = new CSharpCodeProvider();
            // T's FullName is pasted in as source code, so it must be a compilable name such as
            // System.Double.
            CompilerResults compilerResult = csharpProvider.CompileAssemblyFromSource(compilerParams,
                new string[]{string.Format("using System;sealed class {0}{{public {1} {2}( ref string colUnit){{{3}}}}}"
                ,classname
                ,typeof(T).FullName,
                methodname,
                expression)});
            if (compilerResult.Errors.Count > 0)
            {
                string error = "Expression(" + expression + "): \n";
                foreach (CompilerError compilerError in compilerResult.Errors)
                    error += compilerError.ToString() + "\n";
                // All compiler errors are gathered into one exception message, which starts with
                // the expression.
                throw new Exception(error);
            }
            instance = compilerResult.CompiledAssembly.CreateInstance(classname);
            method = instance.GetType().GetMethod(methodname);
        }

        public T Calculate()
        {
            // This overload passes an empty colUnit and ignores whatever the expression assigns to
            // it.
            return (T)method.Invoke(instance, new object[] { string.Empty });
        }

        public T Calculate(ref string unit)
        {
            string colUnit = string.Empty;
            object[] paras = new object[]{colUnit};
            // Reflection writes the ref argument back into paras[0], so a value the expression
            // assigns to colUnit reaches unit. The value unit had on entry is ignored.
            T value = (T)method.Invoke(instance, paras);
            unit = paras[0].ToString();
            return value;
        }

        public bool Judge()
        {
            // The cast works only when the compiled method returns bool, i.e. when T is bool.
            return (bool)method.Invoke(instance, new object[] { string.Empty });
        }
    }

}
