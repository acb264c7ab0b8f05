using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 改变所有的业务 投标公司名称 等以投标文件内容为主
    /// 读取html文件时 需要比较的地方进行保存
    /// </summary>
    [Serializable]
    public class HtmlEVal
    {
        public string Html_Id;
        public string Html_InnerText = "";
        public string Html_Type;
        public string Html_Value;
    }
}
