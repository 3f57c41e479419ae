using Framework.Utils;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// <seealso cref="CPartFormInfo" />, <seealso cref="CPartFormRightInfo" />
    /// <para>Bölüm Formu Haklarına Ait Liste Koleksiyonu</para>
    /// </summary>
    public class CPartFormRightInfoList : CAutoLoadList<CPartFormRightInfo>
    {
        public CPartFormRightInfoList()
        {
        }
        public CPartFormRightInfoList(System.EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }
        public CPartFormRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }
        /// <summary>
        /// <para>Bölüm Formu Haklarına Ait Bölüm Formu Numarasına Göre Haklarını Döndürür</para>
        /// </summary>
        /// <param name="FormNo">Bölüm Forumu Numarası</param>
        /// <returns>Bölüm Formu Haklarına Ait Bölüm Formu Numarasına Göre Haklarını Döndürür</returns>
        public CPartFormRightInfo GetByFormNo(int FormNo)
        {
            // Returns the first right whose form No matches, or null. Every item needs FormInfo
            // set.
            foreach (CPartFormRightInfo Item in this)
                if (Item.FormInfo.No == FormNo)
                    return Item;
            return null;
        }

        /// <summary>
        /// <para><see cref="CPartFormRightInfo.ButtonRights" /> nesnelerini yükler.</para>
        /// </summary>
        public override void Load()
        {
            // Button rights are loaded eagerly for every form right once the list has loaded.
            base.Load();
            foreach (CPartFormRightInfo Item in this)
                Item.ButtonRights.Load();
        }
    }
}
