namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Because this is a struct, copies are independent and every field starts at its default.
    /// </summary>
    public struct UserProjectLayoutSettings
    {
        /// <summary>
        /// cache veritabanından ilk defa değerlerin oluşturulması sağlandıktan sonra ilgili değerlerin dolu gelip gelmediğini kontrol etmek için kullanılıyor
        /// </summary>
        public bool IsFind;
        /// <summary>
        /// Null until it is filled in.
        /// </summary>
        public string LastUrl;

        public string Ribbon_LastArea;
        public string Ribbon_LastItem;
        public string Ribbon_LastTab;
    }//public struct UserProjectLayoutSettings
}
