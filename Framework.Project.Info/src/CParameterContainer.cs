/*
 * Owns the parameter list of a named project object and fills it from a DataTable returned by the
 * OnLoadParameters callback for the project's and object's numbers. The list is created in the
 * constructor with LoadParameters as its loader, and Load triggers it. Each row becomes a
 * CParameterItemInfo with this list as its ParameterInfo and with a constant resolved from the
 * project when one is referenced. Any failure empties the list and rethrows.
 */
using System;
using System.Data;

using Framework;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
    public class CParameterContainer : ILoadableObject
    {
        protected CProjectInfo FProjectInfo = null;
        protected CNamedObject FObjectInfo = null;
        protected CParameterInfo FParameters = null;
        protected String FCaptionPrefix = "";
        protected CLoadObjectEventHandler FOnLoadParameters = null;

        public CParameterContainer()
        {
            // Created here so Parameters is never null, even before properties are assigned.
            FParameters = new CParameterInfo(LoadParameters);
        }
        /// <summary>
        /// ProjectInfo and ObjectInfo must be non-null before loading, because their numbers key
        /// the callback and ProjectInfo resolves constants.
        /// </summary>
        public CParameterContainer(CProjectInfo ProjectInfo, CNamedObject ObjectInfo, String CaptionPrefix, CLoadObjectEventHandler OnLoadParameters) : this()
        {
            this.ProjectInfo = ProjectInfo;
            this.ObjectInfo = ObjectInfo;
            this.CaptionPrefix = CaptionPrefix;
            this.OnLoadParameters = OnLoadParameters;
        }

        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set { FProjectInfo = value; }
        }
        public CNamedObject ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }
        public CParameterInfo Parameters
        {
            get { return FParameters; }
        }
        public String CaptionPrefix
        {
            get { return FCaptionPrefix; }
            set { FCaptionPrefix = value; }
        }
        public CLoadObjectEventHandler OnLoadParameters
        {
            get { return FOnLoadParameters; }
            set { FOnLoadParameters = value; }
        }

        public void Load()
        {
            Parameters.Load();
        }

        protected void LoadParameters(Object Sender, EventArgs e)
        {
            // Without a callback it returns before clearing, so existing parameters stay.
            if (OnLoadParameters == null) return;
            try
            {
                ClearParameters();
                // The table is disposed when the loop ends.
                using (DataTable Source = OnLoadParameters(ProjectInfo.No, ObjectInfo.No))
                    foreach (DataRowView RowView in Source.DefaultView)
                    {
                        CParameterItemInfo Item = new CParameterItemInfo();
                        Item.ParameterInfo = Parameters;

                        Item.No = (Int32)RowView["ParameterNo"];
                        Item.Name = (String)RowView["ParameterName"];
                        Item.CulturalCaptions.Value = (String)RowView["Caption"];
                        Item.CulturalExplanations.Value = (String)RowView["Explanation"];
                        Item.DataType = (CDataType)(Byte)RowView["DataType"];
                        Item.DataSize = (Int32)RowView["DataSize"];
                        Item.ValueType = (CParameterValueType)(Byte)RowView["ValueType"];

                        // An empty default string leaves the item's default untouched.
                        if (!String.IsNullOrEmpty((String)RowView["DefaultValue"]))
                            Item.SetDefaultValue((String)RowView["DefaultValue"]);

                        // A constant number of 0 skips the lookup; a non-zero number that is not
                        // found throws, with CaptionPrefix, the project identifier, object type,
                        // object name, parameter name and constant number.
                        if ((Int32)RowView["ConstantNo"] != 0)
                        {
                            Item.ConstantInfo = ProjectInfo.Constants.GetByNo((Int32)RowView["ConstantNo"]);
                            if (Item.ConstantInfo == null)
                                throw new CProjectException(CaptionPrefix + " parametresine ait sabit bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "ObjectType = " + ObjectInfo.GetType().Name + Environment.NewLine +
                                    "ObjectName = " + ObjectInfo.Name + Environment.NewLine +
                                    "ParameterName = " + Item.Name + Environment.NewLine +
                                    "ConstantNo = " + RowView["ConstantNo"]);
                        };

                        Item.DisplayWidth = (Int32)RowView["DisplayWidth"];
                        Item.Required = (CRequirementType)(Byte)RowView["Required"];
                        Item.Active = (Boolean)RowView["Active"];
                        Item.CanBePassive = (Boolean)RowView["CanBePassive"];
                    };
            }
            catch (Exception e1)
            {
                // Clears the list so a failed load leaves no half-filled parameters.
                ClearParameters();
                throw e1;
            };
        }

        public void ClearParameters()
        {
            Parameters.Clear();
        }
    }
}
