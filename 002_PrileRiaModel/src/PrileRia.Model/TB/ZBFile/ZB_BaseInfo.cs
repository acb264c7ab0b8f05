/*
 * Builds the tender's basic-information table for display. It loads the tender XML named by the
 * global project from the project's temp folder, then fills a two-column label/value DataTable
 * from the global BiaoShu entity. Coded fields are turned into Chinese display text and date-times
 * are split into separate date and time rows. The loaded document is then passed to
 * ZB_PBBF.绑定评审数据, and only after that returns is the table returned, so Global_TB._Project and its
 * nested objects must already be populated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;

namespace PrileRia.Model.TB.ZBFile
{
    public class ZB_BaseInfo
    {
        /// <summary>
        /// 绑定招标书的基本信息
        /// </summary>
        /// <returns>基本信息（BookMarkName：名称，MarkValue：值），由基本信息页显示</returns>
        public DataTable BindZB()
        {
            XmlDocument xdoczb = new XmlDocument();
            PrileRia.Model.EntityTB.PBZB.BiaoShu bs = Global_TB._Project._XiangMuInfo._BiaoShu;

            // The path is the project's temp file name combined with the 招标文件 subfolder and the
            // tender file path; Load throws on a missing file or malformed XML, and then no table
            // is returned.
            xdoczb.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));

            // Rows are added in a fixed sequence, and that sequence is the order in which the
            // labels are shown.
            DataTable dt_ZBSM = new DataTable();
            dt_ZBSM.Columns.Add("BookMarkName");
            dt_ZBSM.Columns.Add("MarkValue");

            string str_temp_space = string.Empty;
            XmlElement xe_root = xdoczb.DocumentElement;
            #region 基本信息
            dt_ZBSM.Rows.Add(new object[] { "标 段 编 号：", Global_TB._Project._ZBFile.BiaoDuanNo });
            dt_ZBSM.Rows.Add(new object[] { "标 段 名 称：", Global_TB._Project._ZBFile.BiaoDuanName });
            dt_ZBSM.Rows.Add(new object[] { "招 标 代 理：", bs.Str招标代理 });
            dt_ZBSM.Rows.Add(new object[] { "建 设 单 位：", bs.Str建设单位 });
            string str_resultstring = "";
            // Only codes "0" and "1" are mapped; null or any other code leaves the value empty.
            if (bs.Str资格审查方式 != null)
            {
                if (bs.Str资格审查方式 == "0") str_resultstring = "资格预审";
                if (bs.Str资格审查方式 == "1") str_resultstring = "资格后审";
            }
            dt_ZBSM.Rows.Add(new object[] { "资 格 审 查 方 式：", str_resultstring });
            // The default means a null or unknown code still shows 公开招标.
            string str招标方式 = "公开招标";
            if (bs.Str招标方式 != null)
            {
                if (bs.Str招标方式 == "G") str招标方式 = "公开招标";
                if (bs.Str招标方式 == "Q") str招标方式 = "邀请招标";
            }
            dt_ZBSM.Rows.Add(new object[] { "招 标 方 式：", str招标方式 });
            string str_pbbf_var = string.Empty;
            // The codes fall into three groups, 0/3/6, 1/4/7 and 2/5, the same grouping ZB_PBBF
            // uses for the PBBF attribute; any other code, or null, gives an empty value.
            switch (bs.Str评标办法)
            {
                case "0":
                case "3":
                case "6":
                    str_pbbf_var = "经评审的最低投标价法";
                    break;
                case "1":
                case "4":
                case "7":
                    str_pbbf_var = "综合评估法";
                    break;
                case "2":
                case "5":
                    str_pbbf_var = "合理低价法";
                    break;
            }
            dt_ZBSM.Rows.Add(new object[] { "评 标 办 法：", str_pbbf_var });
            dt_ZBSM.Rows.Add(new object[] { "计 划 工 期 （天）：", bs.Str计划工期 });
            dt_ZBSM.Rows.Add(new object[] { "质 量 要 求：", bs.Str质量要求 });
            // Only the exact text 接受 shows 是; null or any other text shows 否.
            dt_ZBSM.Rows.Add(new object[] { "是 否 接 受 联 合 体 招 标：", bs.Str是否允许联合体投标 == "接受" ? "是" : "否" });
            // An empty or null limit is shown as empty rather than being passed to formateMoney.
            dt_ZBSM.Rows.Add(new object[] { "本 标 段 最 高 限 价（元）：", string.IsNullOrEmpty(bs.Str本标段最高限价) ? string.Empty : CommonUtils.formateMoney(bs.Str本标段最高限价) });
            // Convert.ToDateTime returns DateTime.MinValue for a null string and throws
            // FormatException for text it cannot parse; the same string is parsed again for the
            // time-of-day row.
            dt_ZBSM.Rows.Add(new object[] { "招 标 文 件 发 售 日 期（年-月-日）：", Convert.ToDateTime(bs.Str招标文件发售时间).ToString("yyyy-MM-dd") });
            dt_ZBSM.Rows.Add(new object[] { "招 标 文 件 发 售 时 间（时:分:秒）：", Convert.ToDateTime( bs.Str招标文件发售时间).ToString("HH:mm:ss") });
            dt_ZBSM.Rows.Add(new object[] { "保 证 金 是 否 委 托 中 心 收 取：", bs.Str保证金是否委托中心收取 == "1" ? "是" : "否" });
            dt_ZBSM.Rows.Add(new object[] { "需 要 缴 纳 的 保 证 金（元）：", bs.Str需要缴纳的保证金 });

            str_temp_space = bs.Str保证金允许缴纳的方式;
            if (!string.IsNullOrEmpty(str_temp_space))
            {
                // The numeric value is written in base 2 and left-padded to seven digits, for
                // example 5 becomes "0000101", before GetBinaryNumber reshapes it; the seven
                // Substring checks below then need at least seven characters.
                string str_Binary = Convert.ToString(CommonUtils.ConvertToInt(str_temp_space), 2).PadLeft(7, '0');
                str_Binary = CommonUtils.GetBinaryNumber(str_Binary);

                StringBuilder str_ZJFS = new StringBuilder();

                // Each of the seven positions switches on one payment method, in a fixed order,
                // and each name is appended with a trailing comma.
                if (str_Binary.Substring(0, 1) == "1")
                    str_ZJFS.Append("现金,");
                if (str_Binary.Substring(1, 1) == "1")
                    str_ZJFS.Append("银行本票,");
                if (str_Binary.Substring(2, 1) == "1")
                    str_ZJFS.Append("银行汇票,");
                if (str_Binary.Substring(3, 1) == "1")
                    str_ZJFS.Append("转帐支票,");
                if (str_Binary.Substring(4, 1) == "1")
                    str_ZJFS.Append("电汇,");
                if (str_Binary.Substring(5, 1) == "1")
                    str_ZJFS.Append("保函,");
                if (str_Binary.Substring(6, 1) == "1")
                    str_ZJFS.Append("其他,");
                // Every appended name is at least three characters long, so this removes the final
                // comma whenever any method was set. For example, positions 0 and 5 set gives
                // "现金,保函". With nothing set, the builder stays empty.
                if (str_ZJFS.Length > 2)
                    str_ZJFS.Remove(str_ZJFS.Length - 1, 1);
                str_temp_space = str_ZJFS.ToString();
            }
            else
                str_temp_space = string.Empty;

            dt_ZBSM.Rows.Add(new object[] { "保 证 金 允 许 缴 纳 的 方 式：", str_temp_space });
            dt_ZBSM.Rows.Add(new object[] { "开 标 日 期（年-月-日）：", Convert.ToDateTime(bs.Str开标时间).ToString("yyyy-MM-dd") });
            dt_ZBSM.Rows.Add(new object[] { "开 标 时 间（时:分:秒）：", Convert.ToDateTime(bs.Str开标时间).ToString("HH:mm:ss") });
            dt_ZBSM.Rows.Add(new object[] { "答 疑 日 期（年-月-日）：", Convert.ToDateTime( bs.Str答疑时间).ToString("yyyy-MM-dd") });
            dt_ZBSM.Rows.Add(new object[] { "答 疑 时 间（时:分:秒）：", Convert.ToDateTime(bs.Str答疑时间).ToString("HH:mm:ss") });

            str_temp_space = "";
            // Code "1" maps to 示范文本 and "2" to 自拟文本; anything else leaves the value empty.
            if (bs.Str采用的合同范本格式 != null)
            {
                if (bs.Str采用的合同范本格式 == "1") str_temp_space = "示范文本";
                if (bs.Str采用的合同范本格式 == "2") str_temp_space = "自拟文本";
            }
            dt_ZBSM.Rows.Add(new object[] { "采 用 的 合 同 范 本 格 式：", str_temp_space });
            dt_ZBSM.Rows.Add(new object[] { "招 标 文 件 费 用：", bs.Str招标文件费用 });
            dt_ZBSM.Rows.Add(new object[] { "投 标 人 解 密 的 截 止 时 间（分钟）：", bs.Str投标人解密的截止时间 });
            dt_ZBSM.Rows.Add(new object[] { "是 否 本 市 各 级 政 府 投 资 工 程 建 设 项 目：", bs.Str是否本市各级政府投资工程建设项目 == "1" ? "是" : "否" });
            dt_ZBSM.Rows.Add(new object[] { "是 否 市 和 区（县）财 政 全 额 投 资 项 目：", bs.Str是否市和区财政全额投资项目 == "1" ? "是" : "否" });
            dt_ZBSM.Rows.Add(new object[] { "是 否 采 用 远 程 评 标：", bs.Str是否采用远程评标 == "1" ? "是" : "否" });
            dt_ZBSM.Rows.Add(new object[] { "投 标 有 限 期（天）：", bs.Str投标有效期 });
            #endregion

            // This reuses the already loaded document rather than reading the file again; an
            // exception thrown there propagates and the table is not returned.
            new ZB_PBBF().绑定评审数据(xdoczb);
            return dt_ZBSM;
        }
    }
}
