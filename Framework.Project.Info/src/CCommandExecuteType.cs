namespace Framework.Project.Info
{
    /// <summary>
    /// How a command is run: with no result, with a single value, or with a row reader.
    /// </summary>
    public enum CCommandExecuteType
    {
        /// <summary>
        /// <para>Dönüş değeri olmayan bir sql komutu çalıştırıyorsanız bu option ı kullanın (NonQuery).</para>
        /// <para>Insert, Update ve Delete methodları ile ExecuteProcedure</para>
        /// <para>methodunda Parameters ile birlikte kullanın.</para>
        /// </summary>
        NonQuery = 0,        
        /// <summary>
        /// <para>"SELECT COUNT" ifadesi ile tablodaki satır sayısını gösteren</para>
        /// <para>bir sql komutu çalıştırıyorsanız bu option ı kullanın (Scalar).</para>
        /// <para>SelectRecordCount methodu ile ExecuteProcedure methodunda Parameters</para>
        /// <para>ile birlikte kullanın.</para>
        /// </summary>
        Scalar = 1,
        /// <summary>
        /// <para>"SELECT" ifadesi ile tablonun kayıtlarını gösteren bir</para>
        /// <para>sql komutu çalıştırıyorsanız bu option ı kullanın (Reader).</para>
        /// <para>SelectRecord, SelectRecords, ExecuteSqlQuery ya da</para>
        /// <para>ExecuteProcedure methodunda Parameters ile birlikte kullanın.</para>
        /// </summary>
        Reader = 2
    }
}
