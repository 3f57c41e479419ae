namespace Framework.Project.Info
{
    /// <summary>
    /// Comparison used in filter conditions. Values from 20 on are relative date ranges and take no
    /// operand value.
    /// </summary>
    public enum CCompareOperator
    {
        Equal = 0,
        NotEqual = 1,
        Less = 2,
        LessEqual = 3,
        Great = 4,
        GreatEqual = 5,

        /// <summary>
        /// Pattern and range tests. Between and its negation take two values.
        /// </summary>
        IsNull = 6,
        NotIsNull = 7,
        Like = 8,
        NotLike = 9,
        Begin = 10,
        NotBegin = 11,
        End = 12,
        NotEnd = 13,
        Include = 14,
        NotInclude = 15,
        Between = 16,
        NotBetween = 17,
        /// <summary>
        /// Falanca = '2005,2006,2007,2008'
        /// </summary>
        InList = 18,
        /// <summary>
        /// Falanca NOT InList '2005,2006,2007,2008'
        /// </summary>
        NotInList = 19,
        /// <summary>
        /// Dün
        /// </summary>
        Yesterday = 20,
        /// <summary>
        /// Bugün
        /// </summary>
        Today = 21,
        /// <summary>
        /// Yarın
        /// </summary>
        Tomorrow = 22,
        /// <summary>
        /// Geçen hafta
        /// </summary>
        LastWeek = 23,
        /// <summary>
        /// Geçen ay
        /// </summary>
        LastMonth = 24,
        /// <summary>
        /// Geçen çeyrek
        /// </summary>
        LastQuarter = 25,
        /// <summary>
        /// Geçen yıl
        /// </summary>
        LastYear = 26,
        /// <summary>
        /// Bu hafta
        /// </summary>
        ThisWeek = 27,
        /// <summary>
        /// Bu ay
        /// </summary>
        ThisMonth = 28,
        /// <summary>
        /// Bu çeyrek
        /// </summary>
        ThisQuarter = 29,
        /// <summary>
        /// Bu yıl
        /// </summary>
        ThisYear = 30,
        /// <summary>
        /// Gelecek hafta
        /// </summary>
        NextWeek = 31,
        /// <summary>
        /// Gelecek ay
        /// </summary>
        NextMonth = 32,
        /// <summary>
        /// Gelecek çeyrek
        /// </summary>
        NextQuarter = 33,
        /// <summary>
        /// Gelecek yıl
        /// </summary>
        NextYear = 34,
        /// <summary>
        /// Birinci çeyrek
        /// </summary>
        FirstQuarter = 35,
        /// <summary>
        /// İkinci çeyrek
        /// </summary>
        SecondQuarter = 36,
        /// <summary>
        /// Üçüncü çeyrek
        /// </summary>
        ThirdQuarter = 37,
        /// <summary>
        /// Dördüncü çeyrek
        /// </summary>
        ForthQuarter = 38,

        /// <summary>
        /// Rolling day windows ending today.
        /// </summary>
        Last7Days = 39,
        Last15Days = 40,
        Last30Days = 41,
        Last60Days = 42,
        Last90Days = 43
    }
}
