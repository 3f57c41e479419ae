using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CProjectInfo" />, <seealso cref="CCompanyInfo" />
    /// <para>Proje Firmaları Koleksiyonu.</para>
    /// </summary>
    public class CCompanyInfoList : CNamedObjectList<CCompanyInfo>
    {
        public CCompanyInfoList()
        {
        }
        public CCompanyInfoList(IEnumerable<CCompanyInfo> collection)
            : base(collection)
        {
        }
        public CCompanyInfoList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }
        public CCompanyInfoList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }
        /// <summary>
        /// <para>Koleksiyonu yükler, ardından her firma için <see cref="CCompanyInfo.Load" /> işlevini çağırır.</para>
        /// </summary>
        public override void Load()
        {
            // The base load fills the list first, and then every company loads its own contents in
            // list order.
            base.Load();
            foreach (CCompanyInfo Item in this)
                Item.Load();
        }
    }
}
