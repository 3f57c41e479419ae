/*
 * Culture-aware DevExpress editors, built as pairs: each editor's CreateProperties returns its
 * matching properties class, and each properties class's CreateEditInstance returns the matching
 * editor. Every properties class here, directly or by inheritance, sends GetDisplayText through
 * CulturalEditorHelper, which swaps a string edit value for its current-culture text before the
 * base class formats it. CCulturalEditor extends the button editor with one disabled button whose
 * images come from embedded web resources.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using Framework.Globalization;

#region CCulturalComboBoxEditorProperties
namespace Framework.Web.UI.CulturalEditor
{
	/// <summary>
	/// Combo box properties that show string values as text of the current culture
	/// </summary>

	public class CCulturalComboBoxEditorProperties : ComboBoxProperties
	{
		public CCulturalComboBoxEditorProperties() { }
		public CCulturalComboBoxEditorProperties(IPropertiesOwner owner) : base(owner)
		{ }
		
		// returns an empty instance of your editor
		protected override ASPxEditBase CreateEditInstance()
		{ return new CCulturalComboBoxEditor();}

		public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
		{
			// The helper rewrites args.EditValue in place, so the base call that follows formats
			// the translated string; calling base first would show the untranslated value.
			CulturalEditorHelper.GetDisplayTextHandler(args, encode);
			return base.GetDisplayText(args, encode);
		}

	}

	/// <summary>
	/// Pairs with CCulturalComboBoxEditorProperties, whose CreateEditInstance creates this type
	/// back.
	/// </summary>
	public class CCulturalComboBoxEditor : ASPxComboBox
	{
		protected override EditPropertiesBase CreateProperties()
		{
			return new CCulturalComboBoxEditorProperties(this);
		}		
	}
}
#endregion

#region CCulturalTextEditorProperties
namespace Framework.Web.UI.CulturalEditor
{
	public static class CulturalEditorHelper
	{
		/// <summary>
		/// Only string values are replaced; null and non-string values such as numbers or dates
		/// pass through unchanged. The encode flag is not read here, so encoding is left to the
		/// base GetDisplayText.
		/// </summary>
		public static void GetDisplayTextHandler(CreateDisplayControlArgs args, bool encode)
		{
			// Replace a string value with its text in the current culture
			if (args.EditValue != null && args.EditValue is string)
				args.EditValue = CGlobalization.GetCurrentCultureText(args.EditValue.ToString());
		}
	}

	/// <summary>
	/// Text box properties that show string values as text of the current culture
	/// </summary>
	 
	public class CCulturalTextEditorProperties : TextBoxProperties
	{
		public CCulturalTextEditorProperties() { }
		public CCulturalTextEditorProperties(IPropertiesOwner owner) : base(owner)
		{ }
		
		// returns an empty instance of your editor
		protected override ASPxEditBase CreateEditInstance()
		{ return new CCulturalTextEditor();}

		public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
		{
			CulturalEditorHelper.GetDisplayTextHandler(args, encode);
			return base.GetDisplayText(args, encode);
		}
	}

	public class CCulturalButtonEditor : ASPxButtonEdit
	{
		protected override EditPropertiesBase CreateProperties()
		{
			// return an instance of your CustomEditorProperties
			return new CCulturalButtonEditorProperties(this);
		}		    
	}
}
#endregion

#region CCulturalEditor
namespace Framework.Web.UI.CulturalEditor
{
	public class CCulturalEditor : CCulturalButtonEditor
	{				
		public const string ButtonImage = "Framework.Web.UI.CulturalEditor.Resources.environment.png";
        public const string ButtonImage_Disabled = "Framework.Web.UI.CulturalEditor.Resources.environment_Disabled.png";
        /// <summary>
        /// Public field set in the constructor; it starts disabled, so the disabled image is shown
        /// until something enables it.
        /// </summary>
        public EditButton Button = null;
		public CCulturalEditor()
		{
            Button = new EditButton();
            Button.Enabled = false;
            // Added in the constructor, before any Init, so the button is in the Buttons
            // collection however the control is created.
            this.Buttons.Add(Button);
		}
	    		
		protected override EditPropertiesBase CreateProperties()
		{
			return new CCulturalEditorProperties(this);
		}
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // The image URLs need Page, which a control does not have in its constructor, so they
            // are set here after base initialization; resources are looked up in the assembly of
            // the runtime type.
            Button.Image.Url = Page.ClientScript.GetWebResourceUrl(this.GetType(), ButtonImage);
            Button.Image.UrlDisabled = Page.ClientScript.GetWebResourceUrl(this.GetType(), ButtonImage_Disabled);
		}
	}
}
#endregion

#region CCulturalDropDownEditorProperties
namespace Framework.Web.UI.CulturalEditor
{
	/// <summary>
	/// Drop-down properties that show string values as text of the current culture
	/// </summary>
	 
	public class CCulturalDropDownEditorProperties : DropDownEditProperties
	{
		public CCulturalDropDownEditorProperties() { }
		public CCulturalDropDownEditorProperties(IPropertiesOwner owner) : base(owner)
		{ }
		
		// returns an empty instance of your editor
		protected override ASPxEditBase CreateEditInstance()
		{ return new CCulturalDropDownEditor();}

		public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
		{
			CulturalEditorHelper.GetDisplayTextHandler(args, encode);
			return base.GetDisplayText(args, encode);
		}
	}

	/// <summary>
	/// Counterpart of CCulturalTextEditorProperties; the two factory methods create each other's
	/// type.
	/// </summary>
	public class CCulturalTextEditor : ASPxTextBox
	{
		protected override EditPropertiesBase CreateProperties()
		{
			return new CCulturalTextEditorProperties(this);
		}
	}

	/// <summary>
	/// Counterpart of CCulturalDropDownEditorProperties, so drop-down display text is translated
	/// the same way.
	/// </summary>
	public class CCulturalDropDownEditor : ASPxDropDownEdit
	{
		protected override EditPropertiesBase CreateProperties()
		{
			return new CCulturalDropDownEditorProperties(this);
		}		
	}
}
#endregion

#region CCulturalButtonEditorProperties
namespace Framework.Web.UI.CulturalEditor
{
	public class CCulturalButtonEditorProperties : ButtonEditProperties
	{
		public CCulturalButtonEditorProperties(){ } 
		public CCulturalButtonEditorProperties(IPropertiesOwner owner) : base(owner)
		{ } 
		// returns an empty instance of your editor 
		protected override ASPxEditBase CreateEditInstance() 
		{ return new CCulturalButtonEditor();}
		
		public override string GetDisplayText(CreateDisplayControlArgs args, bool encode)
		{
			CulturalEditorHelper.GetDisplayTextHandler(args, encode);
			return base.GetDisplayText(args, encode);
		}
	}
}
#endregion

#region CCulturalEditorProperties			
namespace Framework.Web.UI.CulturalEditor
{
	/// <summary>
	/// Adds no GetDisplayText override; translation comes from the inherited
	/// CCulturalButtonEditorProperties method, while CreateEditInstance switches the editor to
	/// CCulturalEditor with its extra button.
	/// </summary>
	public class CCulturalEditorProperties : CCulturalButtonEditorProperties
	{
		public CCulturalEditorProperties(){ }
		public CCulturalEditorProperties(IPropertiesOwner owner) : base(owner)
		{ }
		// returns an empty instance of your editor		
		protected override ASPxEditBase CreateEditInstance() 
		{ return new CCulturalEditor();}	    
	}

}
#endregion
