/*
 * Holds expression text together with an optional resolved MethodInfo. A shared Empty instance
 * stands for "no expression", and its setters throw, so callers replace it instead of modifying
 * it. All GetExpressionInfo overloads funnel into the four-argument version, which returns Empty
 * for blank text, keeps the target's Method when the text is unchanged, clears Method when it
 * changes, and then binds through SetMethod. SetMethod either asks the compiler whether the method
 * exists or looks it up on the object's script class.
 */
using System;

using System.Xml.Serialization;

using Framework;
using Framework.Utils;
using System.Reflection;

namespace Framework.Project.Info
{
    public class CExpressionInfo
    {
        /// <summary>
        /// Null for a new instance, so HasExpression is false until text is assigned.
        /// </summary>
        protected String FExpression = null;
        protected MethodInfo FMethod = null;

        public CExpressionInfo()
        {
        }

        public CExpressionInfo(String Expression, MethodInfo Method) : this()
        {
            this.Expression = Expression;
            this.Method = Method;
        }

        public CExpressionInfo(String Expression) : this(Expression, null)
        {
        }

        /// <summary>
        /// IsNullOrEmpty compares against this instance by reference, so a separately created
        /// instance with no text is not "empty" by that test, though HasExpression is false for it.
        /// </summary>
        protected static readonly CExpressionInfo FEmpty = new CExpressionInfo();

        public static CExpressionInfo Empty
        {
            get { return FEmpty; }
        }

        /// <summary>
        /// Example: a target with text "A" and method M keeps M when called with "A", but with "B"
        /// it gets text "B" and Method null before SetMethod. A null or Empty target is replaced by
        /// a new instance.
        /// </summary>
        public static CExpressionInfo GetExpressionInfo(CExpressionInfo Target, ICompileableObject Object, String Expression, String MethodName = null)
        {
            if (String.IsNullOrEmpty(Expression)) Target = Empty;
            else
            {
                // Creates a new instance because assigning Expression on Empty would throw.
                if (IsNullOrEmpty(Target)) Target = new CExpressionInfo(Expression);
                else if (Target.Expression != Expression)
                {
                    Target.Expression = Expression;
                    Target.Method = null;
                };
                // SetMethod returns early without an object or method name, so the overloads
                // without an object only update the text.
                Target.SetMethod(Object, MethodName);
            };
            return Target;
        }

        public static CExpressionInfo GetExpressionInfo(CExpressionInfo Target, String Expression, String MethodName = null)
        {
            return GetExpressionInfo(Target, null, Expression, MethodName);
        }

        public static CExpressionInfo GetExpressionInfo(ICompileableObject Object, String Expression, String MethodName = null)
        {
            return GetExpressionInfo(null, Object, Expression, MethodName);
        }

        public static CExpressionInfo GetExpressionInfo(String Expression, String MethodName = null)
        {
            return GetExpressionInfo((CExpressionInfo)null, Expression, MethodName);
        }

        public static String GetExpression(CExpressionInfo Expression)
        {
            return IsNullOrEmpty(Expression) ? "" : Expression.Expression;
        }

        public static Boolean HasExpression(CExpressionInfo Expression)
        {
            // Unlike IsNullOrEmpty, this also treats any instance with null or empty text as
            // having no expression.
            return (Expression != null) && (!String.IsNullOrEmpty(Expression.Expression));
        }

        public static Boolean IsEqual(CExpressionInfo Value1, CExpressionInfo Value2)
        {
            // Both null counts as equal and one null as unequal; otherwise only the text is
            // compared and Method is ignored.
            return ((Value1 == null) && (Value2 == null)) || ((Value1 != null) && (Value2 != null) && (Value1.Expression == Value2.Expression));
        }

        public static Boolean IsNullOrEmpty(CExpressionInfo Expression)
        {
            return (Expression == null) || (Expression == Empty);
        }

        /// <summary>
        /// Never returns the argument itself; the copy carries the old Method, which SetMethod may
        /// replace.
        /// </summary>
        public static CExpressionInfo CopyIfNotNullOrEmpty(CExpressionInfo Expression, ICompileableObject Object, String MethodName = null)
        {
            if (IsNullOrEmpty(Expression)) return Empty;
            else
            {
                CExpressionInfo Value = Expression.Copy();
                Value.SetMethod(Object, MethodName);
                return Value;
            };
        }

        public static CExpressionInfo CopyIfNotNullOrEmpty(CExpressionInfo Expression, String MethodName = null)
        {
            return CopyIfNotNullOrEmpty(Expression, null, MethodName);
        }

        protected static void ThrowCanNotChangeEmptyExpressionException()
        {
            throw new CProjectException("Static boş ifade bilgisi değiştirilemez !");
        }

        public String Expression
        {
            get { return FExpression; }
            set
            {
                // Reference comparison, so only the shared Empty instance is locked.
                if (this == Empty) ThrowCanNotChangeEmptyExpressionException();
                FExpression = value;
            }
        }

        public MethodInfo Method
        {
            get { return FMethod; }
            set
            {
                if (this == Empty) ThrowCanNotChangeEmptyExpressionException();
                FMethod = value;
            }
        }

        /// <summary>
        /// Does nothing for a null object, a blank name or an empty expression. In testing state it
        /// only checks that the compiled assembly contains the method and leaves Method alone.
        /// Otherwise it assigns the looked-up method when a script class exists, and succeeds
        /// without binding when there is none. Failure throws CProjectException naming the object
        /// and method.
        /// </summary>
        public void SetMethod(ICompileableObject Object, String MethodName)
        {
            if ((Object == null) || String.IsNullOrEmpty(MethodName) || IsNullOrEmpty(this)) return;
            Boolean Success = true;
            if (Object.ProjectInfo.Projects.State == CProjectInfoState.Testing)
            {
                CProjectInfoHelper.DoNothing(Object.ScriptClass);
                Success = Object.ProjectInfo.Compiler.IsMethodExists(Object.AssemblyName, MethodName);
            }
            else if (Object.ScriptClass != null) Success = (Method = Object.ScriptClass.GetMethod(MethodName)) != null;
            if (!Success) throw new CProjectException("Metod tip içinde bulunamadı !" + Environment.NewLine + "Object = " + Object + Environment.NewLine + "MethodName = " + MethodName);
        }

        /// <summary>
        /// Throws if Value is Empty, because its setters refuse changes.
        /// </summary>
        public CExpressionInfo CopyTo(CExpressionInfo Value)
        {
            Value.Expression = Expression;
            Value.Method = Method;
            return Value;
        }

        public CExpressionInfo Copy()
        {
            return CopyTo(new CExpressionInfo());
        }

        /// <summary>
        /// For example, with no method and text "a + b" this gives "CExpressionInfo - a + b".
        /// </summary>
        public override String ToString()
        {
            return GetType().Name +
                ((Method != null) ? " - " + Method : "") +
                (!String.IsNullOrEmpty(Expression) ? " - " + Expression : "");
        }
    }
}
