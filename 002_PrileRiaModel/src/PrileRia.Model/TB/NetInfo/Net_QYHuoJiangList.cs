using System;
using System.Collections.Generic;

namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QYHuoJiangList
    {
        public void SaveToTmpFile(string strNodeName, List<string> lstRowGuid) { throw new NotImplementedException(); }
        public void 保存获奖情况到临时文件(Dictionary<string, List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>> dicRows, string strNodeName) { throw new NotImplementedException(); }
    }
}
