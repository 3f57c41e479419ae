using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
    /// <summary>
    /// <seealso cref="CConstantInfo" />
    /// <para>Çoklu Seçimli Liste Görünümü Sabit Seçim Bilgisi.</para>
    /// </summary>
    public class CConstantInfo : CExplanationedObject, ILoadableObject
    {
        /// <summary>
        /// Settable from outside and never filled in by this class.
        /// </summary>
        protected CConstantInfoList FConstants = null;
        /// <summary>
        /// <para>Sabit seçim belirleme sabit seçimleri koleksiyonu.</para>
        /// </summary>
        public CConstantInfoList Constants
        {
            get { return FConstants; }
            set { FConstants = value; }
        }

        protected CConstantOrderType FOrderType = CConstantOrderType.None;
        /// <summary>
        /// <para>Sabit seçim belirleme sabit seçim sıra türü.</para>
        /// </summary>
        public CConstantOrderType OrderType
        {
            get { return FOrderType; }
            set { FOrderType = value; }
        }
        
        /// <summary>
        /// Value treated as "no selection". When it is null, GetCaption never blanks a caption.
        /// </summary>
        protected double? FIneffectiveValue = null;
        /// <summary>
        /// <para>Geçersiz giriş sayısal değeri.</para>
        /// </summary>
        public double? IneffectiveValue
        {
            get { return FIneffectiveValue; }
            set { FIneffectiveValue = value; }
        }

        /// <summary>
        /// Instance that CompareValues always sorts first. It is matched by reference, separately
        /// from IneffectiveValue.
        /// </summary>
        protected CConstantValue FIneffectiveContantValue = null;
        /// <summary>
        /// <para>Geçersiz giriş <see cref="CConstantValue" /> değeri.</para>
        /// </summary>
        public CConstantValue IneffectiveConstantValue
        {
            get { return FIneffectiveContantValue; }
            set { FIneffectiveContantValue = value; }
        }
        
        protected CClassInfo FClassInfo = null;
        /// <summary>
        /// <para>Sınıf bilgisi</para>
        /// </summary>
        public CClassInfo ClassInfo
        {
            get { return FClassInfo; }
        }
        
        protected CConstantValueList FValues = null;
        /// <summary>
        /// <para>Sabit değer koleksiyonu.</para>
        /// </summary>
        public CConstantValueList Values
        {
            get
            {
                // Created lazily with this object as its ConstantInfo, so caption lookups on it
                // can reach IneffectiveValue.
                if (FValues == null)
                    FValues = new CConstantValueList(this);
                return FValues;
            }
        }

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CConstantInfo()
        {
            FClassInfo = new CClassInfo();
        }
        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CConstantInfo(EventHandler OnLoadItems)
            : this()
        {
            // Going through Values here creates the list so its loader can be set. Load then fills
            // that same instance.
            Values.OnLoadItems = OnLoadItems;
        }

        /// <summary>
        /// <para>Sınıfa ait <see cref="CConstantValue" /> nesneleri sıralanmış biçimde döndürür.</para>
        /// </summary>
        /// <returns><para>Sınıfa ait <see cref="CConstantValue" /> nesneleri sıralanmış biçimde döndürür.</para></returns>
        public CConstantValueList GetOrderedValues()
        {
            // With no ordering, the live Values list itself is returned, so changes to it affect
            // this object. With ordering, a sorted copy is returned.
            if (OrderType == CConstantOrderType.None)
                return Values;
            else
            {
                CConstantValueList R = new CConstantValueList(this);
                R.AddRange(Values);
                R.Sort(CompareValues);
                return R;
            }
        }
        /// <summary>
        /// <para><see cref="Values" /> nesnesini yükler.</para>
        /// </summary>
        public void Load()
        {
            Values.Load();
        }

        /// <summary>
        /// Nulls sort before non-nulls. The ineffective instance sorts before everything else, and
        /// the remaining items are compared by OrderType.
        /// </summary>
        protected int CompareValues(CConstantValue x, CConstantValue y)
        {
            if (x == null)
                if (y == null)
                    return 0;
                else
                    return -1;
            else
                if (y == null)
                    return 1;
                else
                {
                    // The x != y guard keeps an item equal to itself, so the ineffective item
                    // compared with itself gives 0 and not -1.
                    if (x != y && x == IneffectiveConstantValue)
                        return -1;
                    if (x != y && y == IneffectiveConstantValue)
                        return 1;
                    
                    switch (OrderType)
                    {
                        case CConstantOrderType.Value:
                            return x.Value.CompareTo(y.Value);
                        case CConstantOrderType.Name:
                            // This is a culture-sensitive string CompareTo, and a null Name or
                            // Caption on x throws.
                            return x.Name.CompareTo(y.Name);
                        case CConstantOrderType.Caption:
                            return x.Caption.CompareTo(y.Caption);
                        default:
                            // Any other OrderType gives 0, leaving the order to List.Sort, which
                            // is not stable.
                            return 0;
                    }
                }
        }
        /// <summary>
        /// <para>Bir enum nesnesine ait değerleri sabit değer bilgisine çevirir.</para>
        /// </summary>
        /// <param name="Type">Enum nesnesine ait tür.</param>
        /// <returns><para>Bir enum nesnesine ait değerleri sabit değer bilgisine çevirir.</para></returns>
        public static CConstantInfo GetEnumAsConstantInfo(Type Type)
        {
            // The result has no ineffective value and OrderType None, so its values keep the order
            // that GetEnumAsConstantValue returns.
            CConstantInfo R = new CConstantInfo();
            R.Values.AddRange(CConstantValue.GetEnumAsConstantValue(Type));
            return R;
        }
    }
}
