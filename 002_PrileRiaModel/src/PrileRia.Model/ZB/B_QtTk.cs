namespace PrileRia.Model.ZB
{
    /// <summary>
    /// 其他类业务基本信息表
    /// </summary>
    [System.Serializable]
    public class B_QtTk
    {
        /// <summary>
        /// 其他类业务GUID
        /// </summary>
        public string trID = "";

      
        /// <summary>
        /// 条款
        /// </summary>
        public string TKMC = "";


        /// <summary>
        /// Starts as an empty string rather than null, like the other fields.
        /// </summary>
        public string BLNR = "";
    }


}
