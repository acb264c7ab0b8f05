using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 控制价文件（.NBF）
    /// </summary>
    [Serializable]
    public class KZJFile
    {
        public string NBF_FileFullPath_Src = "";    //导入的控制价文件原路径
    }
}
