using System.Web.UI;

// The globe button images of CCulturalEditor (CulturalEditors.cs, ButtonImage and ButtonImage_Disabled); blank placeholders.
[assembly: WebResource("Framework.Web.UI.CulturalEditor.Resources.environment.png", "image/png")]
[assembly: WebResource("Framework.Web.UI.CulturalEditor.Resources.environment_Disabled.png", "image/png")]
