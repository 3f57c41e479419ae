using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CProjectInfo" /> ,<seealso cref="CConstantInfo" />, <seealso cref="CConstantValue" />
    /// <para>Sabit Değerler Koleksiyonu</para>
    /// </summary>
    public class CConstantValueList : CNamedObjectList<CConstantValue>
    {
        /// <summary>
        /// Owning constant definition; the ineffective-value checks in GetCaption read it, so it
        /// has to be set before those checks run.
        /// </summary>
        protected CConstantInfo FConstantInfo = null;

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CConstantValueList()
        {
        }
        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        /// <param name="ConstantInfo">Sabit değer bilgisi.</param>
        public CConstantValueList(CConstantInfo ConstantInfo)
            : this()
        {
            this.ConstantInfo = ConstantInfo;
        }

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        /// <param name="OnLoadItems"></param>
        public CConstantValueList(EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
        }
        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        /// <param name="OwnerCallOnLoadItems"></param>
        public CConstantValueList(CNoParamDelegate OwnerCallOnLoadItems)
            : base(OwnerCallOnLoadItems)
        {
        }

        /// <summary>
        /// <para>Sabit Değer Bilgisi</para>
        /// </summary>
        public CConstantInfo ConstantInfo
        {
            get { return FConstantInfo; }
            set { FConstantInfo = value; }
        }

        /// <summary>
        /// <para>No değerine göre sabit değer döndürür. (Bu işlev kullanılmamalıdır.)</para>
        /// </summary>
        /// <param name="No"></param>
        /// <returns>No değerine göre sabit değer döndürür.</returns>
        /// <remarks>Bu işlev kullanılmamalıdır.</remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new CConstantValue GetByNo(int No)
        {
            // Hidden from IntelliSense; the No of a constant value is not meant as its lookup key,
            // and GetByValue or the name indexer should be used instead.
            return base.GetByNo(No);
        }
        /// <summary>
        /// <para>Değere göre sabit değer döndürür</para>
        /// </summary>
        /// <param name="Value">Değer</param>
        /// <returns>Değere göre sabit değer döndürür</returns>
        public CConstantValue GetByValue(double Value)
        {
            // Matching uses exact double equality, so a computed value such as 0.1 + 0.2 does not
            // find a constant stored as 0.3. With duplicate values the first one wins.
            foreach (CConstantValue Item in this)
                if (Item.Value == Value)
                    return Item;
            return null;
        }

        /// <summary>
        /// <para><see cref="GetByValue" /> işlevinden elde edilen sabit değerin adını döndürür.</para>
        /// </summary>
        /// <param name="Value">Sabit değer.</param>
        /// <returns><para><see cref="GetByValue" /> işlevinden elde edilen nesnenin adını döndürür.</para></returns>
        public string GetName(double Value)
        {
            // An unknown value gives an empty string, not null.
            CConstantValue Item = GetByValue(Value);
            if (Item != null)
                return Item.Name;
            else
                return "";
        }
        /// <summary>
        /// <para><see cref="GetByValue" /> işlevinden elde edilen sabit değer nesnesine ait başlık alanını döndürür.</para>
        /// </summary>
        /// <param name="Value">Değer.</param>
        /// <param name="ReturnEmptyStringIfIneffectiveValue">Geçersiz girişte boş döndürülsün mü?</param>
        /// <returns><para><see cref="GetByValue" /> işlevinden elde edilen sabit değer nesnesine ait başlık alanını döndürür.</para></returns>
        public string GetCaption(double Value, bool ReturnEmptyStringIfIneffectiveValue = false)
        {
            // The ineffective-value check runs before the lookup, so when the flag is set the
            // ineffective value gives an empty string even if it has a caption. ConstantInfo must
            // not be null when the flag is true.
            if (ReturnEmptyStringIfIneffectiveValue
                && ConstantInfo.IneffectiveValue.HasValue
                && ConstantInfo.IneffectiveValue.Value == Value)
                return "";

            CConstantValue Item = GetByValue(Value);
            if (Item != null)
                return Item.Caption;
            else
                return "";
        }
        /// <summary>
        /// <para>Sabit değerin adına bakarak onun başlık alanını döndürür.</para>
        /// </summary>
        /// <param name="Name">Ad.</param>
        /// <param name="ReturnEmptyStringIfIneffectiveValue">Geçersiz girişte boş döndürülsün mü?</param>
        /// <returns>Sabit değerin adına bakarak onun başlık alanını döndürür.</returns>
        public string GetCaption(string Name, bool ReturnEmptyStringIfIneffectiveValue = false)
        {
            // The lookup is by name through the indexer; an unknown name gives an empty string
            // before ConstantInfo is ever read.
            CConstantValue Item = this[Name];
            if (Item != null)
            {
                // Here the ineffective check compares the found item's numeric Value, so the
                // name-based and value-based overloads apply the same rule.
                if (ReturnEmptyStringIfIneffectiveValue
                    && ConstantInfo.IneffectiveValue.HasValue
                    && ConstantInfo.IneffectiveValue.Value == Item.Value)
                    return "";

                return Item.Caption;
            }
            else
                return "";
        }
        /// <summary>
        /// <para><see cref="GetCaption(double)" /> veya <see cref="GetCaption(string)" /> işlevlerini kullanır.</para>
        /// </summary>
        /// <param name="Value">Değer.</param>
        /// <param name="ReturnEmptyStringIfIneffectiveValue">Geçersiz girişte boş döndürülsün mü?</param>
        /// <returns><para><see cref="GetCaption(double)" /> veya <see cref="GetCaption(string)" /> işlevlerini kullanır.</para></returns>
        public string GetCaption(object Value, bool ReturnEmptyStringIfIneffectiveValue = false)
        {
            if (CUtils.IsNull(Value))
                return "";
            else if (Value is string)
                return GetCaption(Value as string, ReturnEmptyStringIfIneffectiveValue);
            else
                return GetCaption(Convert.ToDouble(Value), ReturnEmptyStringIfIneffectiveValue);
        }

        /// <summary>
        /// <para>Sabit değerin adına göre onun Değer alanını döndürür.</para>
        /// </summary>
        /// <param name="Name">Ad.</param>
        /// <returns>Sabit değerin adına göre onun Değer alanını döndürür.</returns>
        public double GetValue(string Name)
        {
            // Returns 0 for an unknown name, which cannot be told apart from a constant whose real
            // value is 0.
            CConstantValue Item = this[Name];
            if (Item != null)
                return Item.Value;
            else
                return 0;
        }

        /// <summary>
        /// <para>Sabit değerin <see cref="GetByValue(double)" /> nesnesine ait resmi döndürür</para>
        /// </summary>
        /// <param name="Value">Değer</param>
        /// <returns><para>Sabit değerin <see cref="GetByValue(double)" /> nesnesine ait resmidir.</para></returns>
        public Image GetImage(double Value)
        {
            CConstantValue Item = GetByValue(Value);

            if (Item != null)
                return Item.Image;
            else
                return null;
        }
        /// <summary>
        /// <para>Sabit değerin <see cref="this[string]" /> indexer işleviyle elde edilen sabit değere göre resmini döndürür.</para>
        /// </summary>
        /// <param name="Name">Sabit değer adı.</param>
        /// <returns><para>Sabit değerin <see cref="this[string]" /> indexer işleviyle elde edilen sabit değere göre resmini döndürür.</para></returns>
        public Image GetImage(string Name)
        {
            CConstantValue Item = this[Name];

            if (Item != null)
                return Item.Image;
            else
                return null;
        }
        /// <summary>
        /// <para><see cref="GetImage(double)" /> veya <see cref="GetImage(string)" /> işlevlerini kullanır.</para>
        /// </summary>
        /// <param name="Value">Değer.</param>
        /// <returns><para><see cref="GetImage(double)" /> veya <see cref="GetImage(string)" /> işlevlerini kullanır.</para></returns>
        public Image GetImage(object Value)
        {
            // Uses the same dispatch as GetCaption(object): null gives null, a string is looked up
            // by name, and anything else is looked up by its numeric value.
            if (CUtils.IsNull(Value))
                return null;
            else if (Value is string)
                return GetImage(Value as string);
            else
                return GetImage(Convert.ToDouble(Value));
        }

        /// <summary>
        /// <para>Tüm sabit değerlerin değer alanlarını döndürür.</para>
        /// </summary>
        /// <returns>Tüm sabit değerlerin değer alanlarını döndürür.</returns>
        public object[] GetValues()
        {
            List<object> R = new List<object>();
            foreach (CConstantValue Item in this)
                R.Add(Item.Value);
            return R.ToArray();
        }
        /// <summary>
        /// <para>Sabit değerlerin bilgilerini <see cref="CDescribedValue" />'ya çevirip dizi olarak döndürür.</para>
        /// </summary>
        /// <param name="Type">Dönüştürülecek hedef tipi.</param>
        /// <returns><para>Sabit değerlerin bilgilerini <see cref="CDescribedValue" />'ya çevirip dizi olarak döndürür.</para></returns>
        public CDescribedValue[] GetAsDescribedValue(Type Type)
        {
            // With a null Type the value is the raw double. With typeof(string) the value is the
            // Name and not the number. Any other type goes through Convert.ChangeType, for example
            // 2.0 converts to int 2.
            List<CDescribedValue> R = new List<CDescribedValue>();
            foreach (CConstantValue Item in this)
                R.Add(new CDescribedValue(Item.Name,
                    Type != null ? (Type == typeof(string) ? Item.Name : Convert.ChangeType(Item.Value, Type)) : Item.Value,
                    Item.Caption,
                    Item.Explanation,
                    Item.ImageInfo
                    ));
            return R.ToArray();
        }

        /// <summary>
        /// <para>Sabit değerleri tablo biçiminde döndürür.</para>
        /// </summary>
        /// <param name="ExcludedValues">Sabit değerlerden dönüştürülmeyenlerin dizisi.</param>
        /// <param name="UseNameAsValue">Sabit değerler belirlenirken <see cref="CConstantValue.Name" /> adının kullanılması isteniyorsa <b>true</b>, <see cref="CConstantValue.Value" /> kullanılması isteniyorsa <b>false</b></param>
        /// <returns>Sabit değerleri tablo biçiminde döndürür.</returns>
        public DataTable GetAsDataTable(CConstantValue[] ExcludedValues, bool UseNameAsValue)
        {
            DataTable R = new DataTable();
            // The Value column type follows UseNameAsValue, and it is the primary key, so two
            // constants with the same name or value make the row insert throw.
            R.Columns.Add("Value", UseNameAsValue ? typeof(string) : typeof(double));
            R.Columns.Add("Caption", typeof(string));
            R.PrimaryKey = new DataColumn[] { R.Columns["Value"] };
            foreach (CConstantValue Item in this)
            {
                bool Excluded = false;
                // Exclusion compares references, so only the very same CConstantValue instances
                // are skipped; an equal copy is not.
                if (ExcludedValues != null)
                    foreach (CConstantValue ExcludedItem in ExcludedValues)
                        if (Item == ExcludedItem)
                        {
                            Excluded = true;
                            break;
                        }
                if (!Excluded)
                {
                    // Rows are added through DefaultView.AddNew and committed by EndEdit, which is
                    // when the primary-key constraint is checked.
                    DataRowView RWW = R.DefaultView.AddNew();
                    if (UseNameAsValue)
                        RWW["Value"] = Item.Name;
                    else
                        RWW["Value"] = Item.Value;
                    RWW["Caption"] = Item.Caption;
                    RWW.EndEdit();
                }
            }
            return R;
        }
    }
}
