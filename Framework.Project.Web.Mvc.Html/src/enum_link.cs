/*
 * Declares three enums for link element attributes: rel kinds, MIME types and media types. The
 * first two give each member a Description attribute holding the exact attribute text, because an
 * identifier cannot hold spaces, slashes, hyphens or plus signs. The media enum has no
 * descriptions, so its member names alone spell the keywords.
 */
namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// link의 rel 
    /// </summary>
    public enum Link_relType
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        [System.ComponentModel.Description("none")]
        none,
        /// <summary>
        /// Here the description and the member name are identical, as for every rel member except
        /// shortcuticon.
        /// </summary>
        [System.ComponentModel.Description("stylesheet")]
        stylesheet,
        [System.ComponentModel.Description("alternate")]
        alternate,
        [System.ComponentModel.Description("appendix")]
        appendix,
        [System.ComponentModel.Description("bookmark")]
        bookmark,
        [System.ComponentModel.Description("chapter")]
        chapter,
        [System.ComponentModel.Description("contents")]
        contents,
        [System.ComponentModel.Description("copyright")]
        copyright,
        [System.ComponentModel.Description("glossary")]
        glossary,
        [System.ComponentModel.Description("help")]
        help,
        [System.ComponentModel.Description("home")]
        home,
        [System.ComponentModel.Description("index")]
        index,
        [System.ComponentModel.Description("next")]
        next,
        [System.ComponentModel.Description("prev")]
        prev,
        [System.ComponentModel.Description("section")]
        section,
        [System.ComponentModel.Description("start")]
        start,
        [System.ComponentModel.Description("subsection")]
        subsection,
        /// <summary>
        /// The description keeps the space that the member name shortcuticon drops.
        /// </summary>
        [System.ComponentModel.Description("shortcut icon")]
        shortcuticon,
        [System.ComponentModel.Description("icon")]
        icon
    }    
    /// <summary>
    /// link의 type
    /// </summary>
    public enum Link_mimeType
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        [System.ComponentModel.Description("none")]
        none = 0,
        /// <summary>
        /// An underscore replaces the slash, so text_html maps to text/html only through its
        /// description.
        /// </summary>
        [System.ComponentModel.Description("text/html")]
        text_html,
        [System.ComponentModel.Description("image/png")]
        image_png,
        [System.ComponentModel.Description("image/gif")]
        image_gif,
        [System.ComponentModel.Description("video/mpeg")]
        video_mpeg,
        [System.ComponentModel.Description("text/css")]
        text_css,
        [System.ComponentModel.Description("audio/basic")]
        audio_basic,
        /// <summary>
        /// image_xicon also drops the hyphen, which the description restores as image/x-icon.
        /// </summary>
        [System.ComponentModel.Description("image/x-icon")]
        image_xicon,
        /// <summary>
        /// application_rssxml stands for application/rss+xml, whose plus sign cannot appear in a
        /// member name.
        /// </summary>
        [System.ComponentModel.Description("application/rss+xml")]
        application_rssxml  
    }
    /// <summary>
    /// link media 타입
    /// </summary>
    public enum Link_mediaType
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        none,
        /// <summary>
        /// With no descriptions here, any text for these members comes from their names as written.
        /// </summary>
        screen,
        tty,
        tv,
        projection,
        handheld,
        print,
        braille,
        aural,
        all
    }
}
