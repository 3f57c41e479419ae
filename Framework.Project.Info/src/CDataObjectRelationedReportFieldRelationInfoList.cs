using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CProjectInfo" />, <seealso cref="CIndependentReportInfo" /> , <seealso cref="CReportableObjectInfo" />, <seealso cref="CNamedObjectList{T}" />, <seealso cref="CDataObjectRelationedReportFieldRelationInfo" />
    /// <para>Veritabanı nesnesiyle ilişkili alanlı rapor için belirtilen ilişki nesnesi koleksiyonu.</para>
    /// </summary>
    public class CDataObjectRelationedReportFieldRelationInfoList : CAutoLoadList<CDataObjectRelationedReportFieldRelationInfo>
    {
        protected CFieldInfoList FRelationedFields = null;
        /// <summary>
        /// <para>İlişkilendirilen alanlar koleksiyonu.</para>
        /// </summary>
        public CFieldInfoList RelationedFields
        {
            get
            {
                // Created on first access, with LoadRelationedFields as its loader, so the field
                // list is built from this collection's relation items on demand and not when this
                // list is built.
                if (FRelationedFields == null)
                    FRelationedFields = new CFieldInfoList(LoadRelationedFields);
                return FRelationedFields;
            }
        }

        /// <summary>
        /// Left null until RelationParameters is first read, when it is created with
        /// LoadRelationParameters as its loader.
        /// </summary>
        protected CNamedObjectList<CParameterItemInfo> FRelationParameters = null;
        /// <summary>
        /// <para>İlişki parametreleri koleksiyonu.</para>
        /// </summary>
        public CNamedObjectList<CParameterItemInfo> RelationParameters
        {
            get
            {
                if (FRelationParameters == null)
                    FRelationParameters = new CNamedObjectList<CParameterItemInfo>(LoadRelationParameters);
                return FRelationParameters;
            }
        }

        /// <summary>
        /// <para>İlişkilendirilen alan adına göre ilişki nesnesi döndürür.</para>
        /// </summary>
        /// <param name="FieldName">Alan adı.</param>
        /// <returns><para>İlişkilendirilen alan adına göre ilişki nesnesi döndürür.</para></returns>
        public CDataObjectRelationedReportFieldRelationInfo GetByRelationedFieldName(string FieldName)
        {
            // A linear scan that returns the first relation whose field name matches by
            // CUtils.InvariantCompare, or null when none does, so with duplicate names only the
            // earliest one is found.
            foreach (CDataObjectRelationedReportFieldRelationInfo Info in this)
                if (CUtils.InvariantCompare(Info.RelationedFieldInfo.Name, FieldName))
                    return Info;
            return null;
        }
        /// <summary>
        /// <para>İlişki parametre adına göre ilişki nesnesi döndürür.</para>
        /// </summary>
        /// <param name="ParameterName">Parametre adı.</param>
        /// <returns><para>İlişki parametre adına göre ilişki nesnesi döndürür.</para></returns>
        public CDataObjectRelationedReportFieldRelationInfo GetByRelationParameterName(string ParameterName)
        {
            // Like GetByRelationedFieldName, this returns the first match on the parameter name,
            // or null when none matches.
            foreach (CDataObjectRelationedReportFieldRelationInfo Info in this)
                if (CUtils.InvariantCompare(Info.RelationParameterInfo.Name, ParameterName))
                    return Info;
            return null;
        }

        /// <summary>
        /// <para>Koleksiyon boşaltılırken işlenecek program kodlarını aktarır.</para>
        /// </summary>
        protected override void OnClear()
        {
            // The two derived collections are emptied before the base clear, so they never keep
            // items for relations that have been removed.
            ClearRelationedFields();
            ClearRelationParameters();
            base.OnClear();
        }

        /// <summary>
        /// <para><see cref="RelationedFields" /> nesnesini yükler.</para>
        /// </summary>
        /// <param name="Sender">Nesneyi yükleyen nesne.</param>
        /// <param name="e">Bilgi.</param>
        protected void LoadRelationedFields(object Sender, EventArgs e)
        {
            try
            {
                // Clearing first makes a reload rebuild the list from scratch instead of appending
                // to the field items left from the last load.
                ClearRelationedFields();

                // FRelationedFields is not null here, because this handler is only given to the
                // list that the RelationedFields getter has just assigned to that field.
                foreach (CDataObjectRelationedReportFieldRelationInfo Info in this)
                    FRelationedFields.Add(Info.RelationedFieldInfo);
            }
            catch (Exception Ex)
            {
                // On failure the partial list is emptied, so no half-built state is left, and then
                // the exception is rethrown.
                ClearRelationedFields();
                throw Ex;
            }
        }
        /// <summary>
        /// <para><see cref="RelationParameters" /> nesnesini yükler.</para>
        /// </summary>
        /// <param name="Sender">Nesneyi yükleyen nesne.</param>
        /// <param name="e">Bilgi.</param>
        protected void LoadRelationParameters(object Sender, EventArgs e)
        {
            try
            {
                // Same rebuild rule as LoadRelationedFields: empty first, then take one parameter
                // from each relation item in collection order.
                ClearRelationParameters();

                foreach (CDataObjectRelationedReportFieldRelationInfo Info in this)
                    FRelationParameters.Add(Info.RelationParameterInfo);
            }
            catch (Exception Ex)
            {
                // A failed load leaves the parameter list empty before the exception is passed on.
                ClearRelationParameters();
                throw Ex;
            }
        }

        /// <summary>
        /// <para>İlişkilendirilen alanlar koleksiyonunu boşaltır.</para>
        /// </summary>
        public void ClearRelationedFields()
        {
            if (FRelationedFields != null)
                FRelationedFields.Clear();
        }
        /// <summary>
        /// <para>İlişki parametreleri koleksiyonunu boşaltır.</para>
        /// </summary>
        public void ClearRelationParameters()
        {
            if (FRelationParameters != null)
                FRelationParameters.Clear();
        }
    }
}
