using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CPartFormTableControlInfo" />, <seealso cref="CPartFormStandardCommandType" />, <seealso cref="CPartFormCommandType" />
    /// <para>Bölüm Form Tablo Denetimi Standart Komut Bilgisi</para>
    /// </summary>
    public class CPartFormStandardButtonInfo : CNamedObject
    {
        protected CPartFormTableControlInfo FControlInfo = null;

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CPartFormStandardButtonInfo()
        {
        }
        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        /// <param name="ControlInfo">Bölüm Form Tablo Denetimi</param>
        /// <param name="CommandType">Komut Türü</param>
        public CPartFormStandardButtonInfo(CPartFormTableControlInfo ControlInfo, CPartFormStandardCommandType CommandType)
            : this()
        {
            // ControlInfo is assigned before CommandType, and both are needed before Name or
            // Caption can be read.
            this.ControlInfo = ControlInfo;
            this.CommandType = CommandType;
        }

        /// <summary>
        /// <para>Bölüm Form Tablo Denetimi</para>
        /// </summary>
        public CPartFormTableControlInfo ControlInfo
        {
            get { return FControlInfo; }
            set { FControlInfo = value; }
        }

        /// <summary>
        /// <para>Komut Türü</para>
        /// </summary>
        public CPartFormStandardCommandType CommandType
        {
            // The command type is stored in the inherited No, so changing No changes CommandType,
            // and the reverse.
            get { return (CPartFormStandardCommandType)No; }
            set { No = (int)value; }
        }
        public override string Name
        {
            get
            {
                // The name is always derived, so values written through the setter are never
                // returned. A ControlInfo No of 0 leaves out the control prefix; otherwise the
                // control name and the command type name are joined with the 'Ƶ' character.
                // ControlInfo must not be null here.
                return (ControlInfo.No != 0 ? ControlInfo.Name + 'Ƶ' : "") + CommandType;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// <para><see cref="CPartFormStandardCommandType" /> türüne karşılık <see cref="CProjectInfoHelper.PartFormStandardCommandCaptions" /> değerini döndürür</para>
        /// </summary>
        public override string Caption
        {
            get
            {
                // The caption array is zero-based while the enum starts at 1, so command 1 maps to
                // index 0. A value of 0, or one past the end of the array, throws.
                return CProjectInfoHelper.PartFormStandardCommandCaptions[(int)CommandType - 1];
            }
            set
            {
                base.Caption = value;
            }
        }

        /// <overloads>
        ///     <summary>
        ///         <para><see cref="InternalToString" /> işlevini yeniden tanımlar.</para>
        ///     </summary>
        /// </overloads>
        /// <summary>
        ///     <para>Denetim bilgisi varsa denetim bilgisinin <see cref="CNamedObject.InternalToString" /> işlevinin sonucu ile nesnenin <see cref="CNamedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> işlevi ile birleştirerek, yoksa nesnenin <see cref="CNamedObject.InternalToString" /> işlevinde olduğu gibi sonucu döndürür.</para>
        /// </summary>
        /// <returns>
        ///     <para>Denetim bilgisi varsa denetim bilgisinin <see cref="CNamedObject.InternalToString" /> işlevinin sonucu ile nesnenin <see cref="CNamedObject.InternalToString" /> işlevinin sonucunu <see cref="CProjectInfoHelper.JoinObjectNames(string, string)" /> ile körelediği text, yoksa nesnenin <see cref="CNamedObject.InternalToString" /> işlevinde olduğu gibi sonucu döndürür.</para>
        /// </returns>
        public override string InternalToString()
        {
            if (ControlInfo != null)
                return CProjectInfoHelper.JoinObjectNames(ControlInfo.InternalToString(), base.InternalToString());
            else
                return base.InternalToString();
        }
    }
}
