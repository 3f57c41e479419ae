/*
 * Holds the attribute names and values that the fixed pages write into the head and body elements
 * they build. Pairs are meant to be used together: MetaAttribute_name with
 * MetaAttributeValue_robots and MetaAttribute_content with MetaAttributeValue_indexfollow give a
 * robots meta tag.
 */
namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Attribute names and values the fixed pages write into their elements.
    /// </summary>
    public static class CCommonStr
    {
        public const string MetaAttribute_name = "name";
        public const string MetaAttribute_content = "content";
        public const string MetaAttributeValue_robots = "robots";
        public const string MetaAttributeValue_indexfollow = "index,follow";

        public const string LinkAttribute_rel = "rel";
        public const string LinkAttribute_type = "type";
        public const string LinkAttribute_media = "media";
        public const string LinkAttribute_href = "href";
        public const string LinkAttributeVal_rel_stylesheet = "stylesheet";
        public const string LinkAttributeVal_type_textcss = "text/css";
        public const string LinkAttributeVal_media_screen = "screen";

        /// <summary>
        /// DivAttribute_lngkey is the attribute that carries a language key, such as the
        /// CLanguageKeys values, on a caption element.
        /// </summary>
        public const string DivAttribute_id = "id";
        public const string DivAttribute_width = "width";
        public const string DivAttribute_height = "height";
        public const string DivAttribute_lngkey = "lngkey";

        public const string ImageAttribute_src = "src";
        public const string ImgAttribute_alt = "alt";
        public const string ImgAttributeVal_HugoLogo = "Hugo Logo";
    }
}
