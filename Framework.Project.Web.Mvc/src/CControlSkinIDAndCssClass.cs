/*
 * Plain holder for seven string settings of one control: URL, type, parameters, ID, control type,
 * skin ID and CSS class. They are filled one by one through the properties or all at once through
 * the constructor, and ToString lists only the non-empty ones, one per line.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Web;
using System.Windows.Forms;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Конфигурация контрола - Класс представляет единовременное связывание 
    /// контрола с его видом и загружаемым ASHX в форме
    /// </summary>
    public class CControlSkinIDAndCssClass
    {
        #region Атрибуты

        private string _Url;
        private string _Type;
        private string _Parameters;
        private string _ID;
        private string _ControlType;
        private string _SkinID;
        private string _CssClass;

        #endregion

        #region Set, Get

        public string Url
        {
            get { return this._Url; }
            set { this._Url = value; }
        }
        public string Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
        public string Parameters
        {
            get { return this._Parameters; }
            set { this._Parameters = value; }
        }
        public string ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public string ControlType
        {
            get { return this._ControlType; }
            set { this._ControlType = value; }
        }
        public string SkinID
        {
            get { return this._SkinID; }
            set { this._SkinID = value; }
        }
        public string CssClass
        {
            get { return this._CssClass; }
            set { this._CssClass = value; }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Leaves every property null; ToString on such an instance returns an empty string.
        /// </summary>
        public CControlSkinIDAndCssClass()
        {
        }
        /// <summary>
        /// Parameter names shadow the properties, so each assignment needs "this." to reach the
        /// property rather than reassign the parameter; arguments come in the same order as the
        /// properties are declared.
        /// </summary>
        public CControlSkinIDAndCssClass(string Url, string Type, string Parameters, string ID, string ControlType, string SkinID, string CssClass)
        {
            this.Url = Url;
            this.Type = Type;
            this.Parameters = Parameters;
            this.ID = ID;
            this.ControlType = ControlType;
            this.SkinID = SkinID;
            this.CssClass = CssClass;
        }

        #endregion

        /// <summary>
        /// Each property that is neither null nor empty adds a "Name = value" line ending in
        /// Environment.NewLine, in declaration order; empty ones are skipped with no blank line.
        /// Example: Url "a.ashx" and ID "btn" with the rest null give "Url = a.ashx" and "ID = btn"
        /// on two lines, each ending in a newline.
        /// </summary>
        public override string ToString()
        {
            return 
                  (!string.IsNullOrEmpty(Url) ? "Url = " + Url + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(Type) ? "Type = " + Type + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(Parameters) ? "Parameters = " + Parameters + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(ID) ? "ID = " + ID + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(ControlType) ? "ControlType = " + ControlType + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(SkinID) ? "SkinID = " + SkinID + Environment.NewLine : "")
                + (!string.IsNullOrEmpty(CssClass) ? "CssClass = " + CssClass + Environment.NewLine : "");
        }
    }
}
