///////////////////////////////////////////////////
///////////////////////////////////////////////////
///
///    Bir text field benzeri uygulama f14 ekranindaki gibi  text+button olarak 
///    sadece uygulamada verigiris farkli modunu gezen ve 
///    gelistirici tarafindan da... bir tasarim biriminde ... veri girisini nasil yapilacagini ogrenen 
///    button visibility ... manual...
///////////////////////////////////////////////////
///////////////////////////////////////////////////

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using Framework.Project.Info;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    public class CNotEditableButtonEditor : CCulturalButtonEditor
    {
        public CNotEditableButtonEditor()
            : base()
        {
            // The shared helper prepares the editor as not editable, and then a single default
            // button is added.
            CDefaultInstanceObject<CProjectWebHelper>.Default.PrepareAsNotEditableEditor(this);
            this.Buttons.Add(new EditButton());
        }
        #region Cultural Tags
        protected override EditPropertiesBase CreateProperties()
        {
            return new CNotEditableButtonEditorProperties(this);
        }
        #endregion Cultural Tags
    }

}
