using System;
using System.Collections.Generic;

namespace PrileRia.Model.TB.NetInfo
{
    public class Net_CaiWuYear
    {
        public void SaveToTmpFile(List<string> lstRowYear) { throw new NotImplementedException(); }
        public void 保存网上资料中近年账务状况数据到临时文件(List<EntityTB.NetBaseZiLiao.QyCaiWuYear_Table> lstCwnd) { throw new NotImplementedException(); }
    }
}
