/*
 * A DevExpress text box whose edit properties are a CCulturalTextEditorProperties instance,
 * created in the CreateProperties override when the base control asks for them.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Info;

namespace Framework.Project.Web.Mvc
{
    //******** Not: IMAGE ICIN KULLANILMASI ONERILMEZ
    /// <summary>
    /// Text Editor
    /// </summary>
    public class CCulturalTextEditor : ASPxTextBox
    {
        #region Cultural Tags
        protected override EditPropertiesBase CreateProperties()
        {
            return new CCulturalTextEditorProperties(this);
        }
        #endregion Cultural Tags
    }
}
