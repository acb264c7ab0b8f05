using System;
using System.Collections.Generic;

namespace PrileRia.Model.TB.NetInfo
{
    public class Net_PMListInfo
    {
        public void 保存项目负责人信息(string strCryGuid, string PMZhengNO, string strZSBH, string strZYDJ, string strQYZZDJ, string strBZZZ, string strBZZZBH) { throw new NotImplementedException(); }
    }
}
