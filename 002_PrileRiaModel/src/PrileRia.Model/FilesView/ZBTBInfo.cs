/*
 * Defines what a property grid shows about one tender. ZBTBInfo exposes string properties carrying
 * category, description, display-name and read-only attributes, split into a tender-situation
 * group and a bid-information group. Two combo-box converters derive from ComboBoxItemTypeConvert
 * and fill value-to-label tables, and DBLX is attached to the guarantee-type property. Each
 * property is marked read-only for the grid, but its setter still lets code fill in the value.
 */
using PrileRia.Model.EntityZB.PropertyGridType;

namespace PrileRia.Model.FilesView
{
    /// <summary>
    /// Maps guarantee-type values to labels: int keys 1 to 4 for cheque, wire transfer, draft and
    /// cash, plus two string keys, paper and electronic guarantee letter, each key equal to its own
    /// label.
    /// </summary>
    public class DBLX : ComboBoxItemTypeConvert
    {
        /// <summary>
        /// Fills the inherited _hash. Because the keys mix int and string types, a lookup must use
        /// the matching type: the int 1 and the string "1" are distinct keys.
        /// </summary>
        public override void GetConvertHash()
        {
            _hash.Add(1, "支票");
            _hash.Add(2, "电汇");
            _hash.Add(3, "汇票");
            _hash.Add(4, "现金");
            _hash.Add("纸质保函", "纸质保函");
            _hash.Add("电子保函", "电子保函");
        }
    }

    /// <summary>
    /// Yes/no table in which key 1 maps to yes and -1 maps to no, with no entry for 0.
    /// </summary>
    public class DZBH : ComboBoxItemTypeConvert
    {
        public override void GetConvertHash()
        {
            _hash.Add(1, "是");
            _hash.Add(-1, "否");
        }
    }

    /// <summary>
    /// Each property is a plain wrapper over a private string field, with no validation, trimming
    /// or conversion on get or set.
    /// </summary>
    public class ZBTBInfo
    {
        string _BDName;
        /// <summary>
        /// The grid sorts categories by name, so the "1、" and "2、" prefixes place tender situation
        /// ahead of bid information.
        /// </summary>
        [System.ComponentModel.Category("1、招标情况")]
        [System.ComponentModel.Description("标段名称")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("标段名称")]
        public string BDName
        {
            // ReadOnly(true) blocks editing only in the grid, while code can still assign through
            // this setter.
            get { return _BDName; }
            set { _BDName = value; }
        }

        string _BDNO;
        [System.ComponentModel.Category("1、招标情况")]
        [System.ComponentModel.Description("标段编号")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("标段编号")]
        public string BDNO
        {
            get { return _BDNO; }
            set { _BDNO = value; }
        }

        string _ZBDL;
        [System.ComponentModel.Category("1、招标情况")]
        [System.ComponentModel.Description("招标代理")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("招标代理")]
        public string ZBDL
        {
            get { return _ZBDL; }
            set { _ZBDL = value; }
        }

        string _JSDW;
        [System.ComponentModel.Category("1、招标情况")]
        [System.ComponentModel.Description("建设单位")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("建设单位")]
        public string JSDW
        {
            get { return _JSDW; }
            set { _JSDW = value; }
        }

        string _TBDW;
        /// <summary>
        /// The second group starts here and describes the bidder's offer rather than the tender
        /// itself.
        /// </summary>
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("投标单位")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("投标单位")]
        public string TBDW
        {
            get { return _TBDW; }
            set { _TBDW = value; }
        }

        /// <summary>
        /// The total price is stored as text, so its format is whatever the caller assigned and
        /// nothing checks that it is numeric.
        /// </summary>
        string _TBZJ;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("投标总价")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("投标总价")]
        public string TBZJ
        {
            get { return _TBZJ; }
            set { _TBZJ = value; }
        }

        /// <summary>
        /// The duration in days is also plain text, so "90" and "90天" are both accepted unchanged.
        /// </summary>
        string _GQ;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("工期(天)")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("工期(天)")]
        public string GQ
        {
            get { return _GQ; }
            set { _GQ = value; }
        }

        string _BZJ;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("投标保证金(元)")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("投标保证金(元)")]
        public string BZJ
        {
            get { return _BZJ; }
            set { _BZJ = value; }
        }

        string _ZLCN;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("质量承诺")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("质量承诺")]
        public string ZLCN
        {
            get { return _ZLCN; }
            set { _ZLCN = value; }
        }

        string _DBLX;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("担保类型")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("担保类型")]
        [System.ComponentModel.TypeConverter(typeof(DBLX))]
        public string DBLX
        {
            get { return _DBLX; }
            set { _DBLX = value; }
        }

        /// <summary>
        /// With no converter, the grid shows the payment method exactly as it was assigned.
        /// </summary>
        string _BZJJNFS;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("保证金缴纳方式")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("保证金缴纳方式")]
        public string BZJJNFS
        {
            get { return _BZJJNFS; }
            set { _BZJJNFS = value; }
        }

        string _XMJL;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("项目负责人")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("项目负责人")]
        public string XMJL
        {
            get { return _XMJL; }
            set { _XMJL = value; }
        }

        string _ZBDLF;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("招标代理费")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("招标代理费")]
        public string ZBDLF
        {
            get { return _ZBDLF; }
            set { _ZBDLF = value; }
        }

        /// <summary>
        /// A single field holds either the legal representative or the authorized agent, with
        /// nothing to tell which one it is.
        /// </summary>
        string _FR;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("法定代表人或其授权委托人")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("法定代表人或其授权委托人")]
        public string FR
        {
            get { return _FR; }
            set { _FR = value; }
        }

        /// <summary>
        /// The last property stays in the bid-information group, like every property after BZJ.
        /// </summary>
        string _JSFZR;
        [System.ComponentModel.Category("2、投标信息")]
        [System.ComponentModel.Description("技术负责人")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("技术负责人")]
        public string JSFZR
        {
            get { return _JSFZR; }
            set { _JSFZR = value; }
        }
    }
}
