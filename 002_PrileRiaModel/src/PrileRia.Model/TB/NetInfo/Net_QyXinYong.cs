using System;
using System.Collections.Generic;

namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyXinYong
    {
        public void 保存投标人情况数据(List<string> Lst_RowGuid, string strZZDJBH, string strZZDJ) { throw new NotImplementedException(); }
    }
}
