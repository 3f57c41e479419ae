using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CPartFormInfo" />, <seealso cref="CExplanationedObject" />, <seealso cref="CFieldInfoList" />, <seealso cref="CExpressionInfo" />
    /// <para>Bölüm Form Alt Formu Bilgisi</para>
    /// </summary>
    public class CPartFormChildFormInfo : CExplanationedObject, IFieldRelatedObject
    {
        /// <summary>
        /// <para><see cref="CPartFormInfo" /> Nesnesi</para>
        /// </summary>
        public CPartFormInfo FormInfo
        {
            get { return FFormInfo; }
            set { FFormInfo = value; }
        }
        /// <summary>
        /// <para>Bağlı Form Nesnesi</para>
        /// </summary>
        public CPartFormInfo ChildFormInfo
        {
            get { return FChildFormInfo; }
            set { FChildFormInfo = value; }
        }

        /// <summary>
        /// Suffix used to build EnabledExpressionMethodName.
        /// </summary>
        public const string EnabledExpressionName = "EnabledExpression";
        /// <summary>
        /// <para>El alma durum bilgisi</para>
        /// </summary>
        public CExpressionInfo EnabledExpression
        {
            get { return FEnabledExpression; }
            set { FEnabledExpression = value; }
        }
        /// <summary>
        /// <para>El alma durum bilgisi belirlenmiş ise <b>true</b> değilse <b>false</b> döndürür.</para>
        /// </summary>
        public bool HasEnabledExpression
        {
            get { return CExpressionInfo.HasExpression(EnabledExpression); }
        }

        public const string VisibleExpressionName = "VisibleExpression";
        /// <summary>
        /// <para>Görülebilirlik bilgisi</para>
        /// </summary>
        public CExpressionInfo VisibleExpression
        {
            get { return FVisibleExpression; }
            set { FVisibleExpression = value; }
        }
        /// <summary>
        /// <para>Görülebilirlik bilgisi belirlenmiş ise <b>true</b> değilse <b>false</b> döndürür</para>
        /// </summary>
        public bool HasVisibleExpression
        {
            get { return CExpressionInfo.HasExpression(VisibleExpression); }
        }

        /// <summary>
        /// <para>Bölüm Formu Alt Formuna Ait Kullanılan Program Kodlarının Çalıştırılacakları Metot Adına Başlangıçta Eklenen Metin</para>
        /// </summary>
        public string ExpressionMethodNamePrefix
        {
            get
            {
                // The prefix is built from the runtime type, the form name and this child form's
                // Name. Two children with the same name on one form would give the same method
                // names. FormInfo must be set.
                return CScriptHelper.CorrectMethodName(GetType().Name + "_" + FormInfo.Name + "_" + Name + "_");
            }
        }

        /// <summary>
        /// <para>El alma durum bilgisi belirlenmiş ise kodlarının çalıştırılacağı işlevin adı.</para>
        /// </summary>
        public string EnabledExpressionMethodName
        {
            get
            {
                return ExpressionMethodNamePrefix + EnabledExpressionName;
            }
        }
        /// <summary>
        /// <para>Görülebilir durum bilgisi belirlenmiş ise kodlarının çalıştırılacağı işlevin adı.</para>
        /// </summary>
        public string VisibleExpressionMethodName
        {
            get
            {
                return ExpressionMethodNamePrefix + VisibleExpressionName;
            }
        }

        /// <summary>
        /// Both expressions start as CExpressionInfo.Empty and not null, so the Has* checks are
        /// valid from the start.
        /// </summary>
        protected CPartFormInfo FFormInfo = null;
        protected CPartFormInfo FChildFormInfo = null;
        protected CExpressionInfo FEnabledExpression = CExpressionInfo.Empty;
        protected CExpressionInfo FVisibleExpression = CExpressionInfo.Empty;

        /// <summary>
        /// <para>Script kodlarını döndürür.</para>
        /// </summary>
        /// <returns>Script kodlarını döndürür.</returns>
        public string GetScript()
        {
            string Output = "";
            // Each expression that is set produces its own method, so the output holds zero, one
            // or two methods, with Enabled before Visible.
            if (HasEnabledExpression)
                Output += FormInfo.ProjectInfo.GetMethodScript(EnabledExpressionMethodName,
                    CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.PartFormChildFormEnabledExpression, EnabledExpression.Expression)) + Environment.NewLine;
            if (HasVisibleExpression)
                Output += FormInfo.ProjectInfo.GetMethodScript(VisibleExpressionMethodName,
                    CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.PartFormChildFormVisibleExpression, VisibleExpression.Expression)) + Environment.NewLine;
            return Output;
        }
        /// <summary>
        /// <para><see cref="FormInfo" />'ya ait <see cref="CPartTableInfo" />nin Fields alanlarını döndürür.</para>
        /// </summary>
        /// <returns><para><see cref="FormInfo" />'ya ait <see cref="CPartTableInfo" />nin Fields alanlarını döndürür.</para></returns>
        public CFieldInfoList GetFields()
        {
            // Resolved through the form's part table, so FormInfo and its PartTableInfo must both
            // be set.
            return FormInfo.PartTableInfo.Fields;
        }

        /// <overloads>
        ///     <summary>
        ///         <para><see cref="InternalToString" /> işlevini yeniden tanımlar.</para>
        ///     </summary>
        /// </overloads>
        /// <summary>
        ///     <para><see cref="FormInfo" /> varsa <see cref="FormInfo" />'in <see cref="InternalToString" /> işlevinin sonucu ile <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> işlevi ile birleştirerek, yoksa <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu döndürür.</para>
        /// </summary>
        /// <returns>
        ///     <para><see cref="FormInfo" /> varsa <see cref="FormInfo" />'in <see cref="InternalToString" /> işlevinin sonucu ile <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> ile körelediği text, yoksa <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu döndürür.</para>
        /// </returns>
        public override string InternalToString()
        {
            if (FormInfo != null)
                return CProjectInfoHelper.JoinObjectNames(FormInfo.InternalToString(), base.InternalToString());
            else
                return base.InternalToString();
        }
    }
}
