using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CDataObjectInfo" /> , <seealso cref="CPartTableInfo" />, <seealso cref="CPartFormInfo" />, <seealso cref="CExplanationedObject" />, <seealso cref="CChildObjectFieldRelationInfo" />
    /// <para>Veri nesnesine veya bölüm form veya alan nesnesine ait ilişkisel alan nesnesi.</para>
    /// </summary>
    public abstract class CChildObjectInfo : CExplanationedObject, IProjectContainer, IFieldRelatedObject, ILoadableObject
    {
        /// <summary>
        /// Name under which Condition is identified. ConditionMethodName uses the literal
        /// "Condition" itself.
        /// </summary>
        public const string ConditionName = "Condition";

        protected CDataObjectInfo FOwner = null;
        /// <summary>
        /// <para>İlişkisel alan nesnesinin ait olduğu sahip nesne.</para>
        /// </summary>
        public CDataObjectInfo Owner
        {
            get { return FOwner; }
            set { FOwner = value; }
        }

        /// <summary>
        /// <para>Proje bilgisi.</para>
        /// </summary>
        public CProjectInfo ProjectInfo
        {
            // Comes through ObjectInfo and not Owner, so it throws while ObjectInfo is unset.
            get { return ObjectInfo.ProjectInfo; }
        }

        protected CChildObjectType FObjectType = CChildObjectType.Table;
        /// <summary>
        /// <para>Nesne tipi.</para>
        /// </summary>
        public CChildObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        protected CDataObjectInfo FObjectInfo = null;
        /// <summary>
        /// <para>İlişkili nesne.</para>
        /// </summary>
        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        /// <summary>
        /// Starts as CExpressionInfo.Empty and not null, so HasCondition can be read before any
        /// condition is assigned.
        /// </summary>
        protected CExpressionInfo FCondition = CExpressionInfo.Empty;
        /// <summary>
        /// <para>Aktiflik ifadesi.</para>
        /// </summary>
        public CExpressionInfo Condition
        {
            get { return FCondition; }
            set { FCondition = value; }
        }
        /// <summary>
        /// <para><see cref="Condition" /> belirlenmiş ise <b>true</b> değilse <b>false</b> döndürür.</para>
        /// </summary>
        public bool HasCondition
        {
            get { return CExpressionInfo.HasExpression(Condition); }
        }

        protected string FFilterText = null;
        /// <summary>
        /// <para>Filtre sorgu dizgisi.</para>
        /// </summary>
        public string FilterText
        {
            get { return FFilterText; }
            set { FFilterText = value; }
        }

        /// <summary>
        /// Created once in the constructor and exposed read-only, so callers change its contents
        /// and never replace it.
        /// </summary>
        protected CConditionInfo FFilter = null;
        /// <summary>
        /// <para>Filtre koşul bilgisi.</para>
        /// </summary>
        public CConditionInfo Filter
        {
            get { return FFilter; }
        }

        protected CFieldRelationInfoList<CChildObjectInfo, CChildObjectFieldRelationInfo> FFieldRelations = null;
        /// <summary>
        /// <para>Alan ilişkileri koleksiyonu.</para>
        /// </summary>
        public CFieldRelationInfoList<CChildObjectInfo, CChildObjectFieldRelationInfo> FieldRelations
        {
            get
            {
                // Created lazily with no loader delegate, unlike the lists in this namespace that
                // are given one.
                if (FFieldRelations == null)
                    FFieldRelations = new CFieldRelationInfoList<CChildObjectInfo, CChildObjectFieldRelationInfo>();
                return FFieldRelations;
            }
        }

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CChildObjectInfo()
        {
            FFilter = new CConditionInfo();
        }

        /// <summary>
        /// <para><see cref="Condition" /> kodlarının çalıştırılacağı işlevin adını döndürür.</para>
        /// </summary>
        public string ConditionMethodName
        {
            get
            {
                // The generated name combines the runtime type, Owner.Name and No. For example a
                // CPartChildObjectInfo with No 3 under owner "Order" gives
                // CPartChildObjectInfo_Order_3_Condition before correction. Two children with the
                // same No under one owner would give the same name. Owner must be set.
                return CScriptHelper.CorrectMethodName(GetType().Name + "_" + Owner.Name + "_" + No + "_" + "Condition");
            }
        }

        /// <summary>
        /// <para>Script kodlarını döndürür.</para>
        /// </summary>
        /// <returns>Script kodlarını döndürür.</returns>
        public string GetScript()
        {
            // Without a condition nothing is emitted, so no method is generated and
            // ConditionMethodName is not built.
            if (HasCondition)
                return Owner.ProjectInfo.GetMethodScript(ConditionMethodName,
                    CScriptHelper.ConvertScript(
                    Owner.ProjectInfo,
                    this,
                    CScriptType.ChildObjectCondition,
                    Condition.Expression)) + Environment.NewLine;
            return "";
        }
        /// <summary>
        /// <para><see cref="Owner" /> alanlarını döndürür.</para>
        /// </summary>
        /// <returns><para><see cref="Owner" /> alanlarını döndürür.</para></returns>
        public CFieldInfoList GetFields()
        {
            // These are the Owner's fields and not the related ObjectInfo's, so scripts resolve
            // field names against the owning object.
            return Owner.Fields;
        }

        /// <overloads>
        ///     <summary>
        ///         <para><see cref="InternalToString" /> işlevini yeniden tanımlar.</para>
        ///     </summary>
        /// </overloads>
        /// <summary>
        ///     <para><see cref="Owner" /> varsa <see cref="Owner" />'in <see cref="InternalToString" /> işlevinin sonucu ile <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> işlevi ile birleştirerek, yoksa <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu döndürür.</para>
        /// </summary>
        /// <returns>
        ///     <para><see cref="Owner" /> varsa <see cref="Owner" />'in <see cref="InternalToString" /> işlevinin sonucu ile <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> ile körelediği text, yoksa <see cref="CExplanationedObject.InternalToString" /> işlevinin sonucunu döndürür.</para>
        /// </returns>
        public override string InternalToString()
        {
            if (Owner != null)
                return CProjectInfoHelper.JoinObjectNames(Owner.InternalToString(), base.InternalToString());
            else
                return base.InternalToString();
        }

        /// <summary>
        /// <para><see cref="FieldRelations" /> nesnesinin tüm bilgilerini boşaltır.</para>
        /// </summary>
        public void ClearFieldRelations()
        {
            if (FFieldRelations != null)
                FFieldRelations.Clear();
        }

        /// <summary>
        ///     <para>İlişkisel alan nesnesinin bütün temizleme işlevlerini çağırır.</para>
        /// </summary>
        public void Clear()
        {
            ClearFieldRelations();
        }
        /// <summary>
        /// <para>İlişkisel alan nesnesine ait tüm yer almış nesneleri yükler.</para>
        /// </summary>
        public void Load()
        {
            // Reading FieldRelations creates the list when needed before it loads.
            FieldRelations.Load();
        }
    }
}
