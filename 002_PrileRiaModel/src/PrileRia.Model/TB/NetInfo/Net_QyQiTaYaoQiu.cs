using System;
using System.Collections.Generic;

namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyQiTaYaoQiu
    {
        public void SaveToTmpFile_QT(List<string> Lst_RowID) { throw new NotImplementedException(); }
    }
}
