using System.Collections.Generic;
using System.IO;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.PBZB;
using PrileRia.Pdf;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// 生成需要签章的投标文件PDF（文件检查通过后由 Create_QianZhang 调用）。
    /// 每份文件由若干节组成：标题、说明文字、标签/值行和落款（投标人、法定代表人或其委托代理人、日期），
    /// 其后是所选资料的图片（临时目录 ImageDir\[材料类别前两位]\[Row_ID].jpg）和附加的PDF。
    /// 文件名记在 _QianZhangFiles 中（临时目录下的相对名），为空时取默认名。
    /// 由网上资料组成的项目管理机构、资格审查资料（不含其他扫描件）和业绩资料另存一份应急文件（临时目录下的固定文件名），
    /// 生成标书时与签章文件一起签名放入标书
    /// </summary>
    public class Create_PDF2
    {
        #region 内容
        /// <summary>
        /// 一节：标题、说明、标签/值行、落款（为空时用封面的投标人、法定代表人和日期）
        /// </summary>
        private class 节
        {
            public string Title;
            public string Text;
            public List<string[]> Rows = new List<string[]>();
            public string[] 落款;
        }

        private readonly List<节> _Lst节 = new List<节>();
        private readonly List<string[]> _Lst图片 = new List<string[]>();    //{材料名称, 图片全路径}
        private readonly List<string> _Lst附加PDF = new List<string>();     //全路径

        private static Project P { get { return Global_TB._Project; } }
        private static BiaoShu BS { get { return Global_TB._Project._XiangMuInfo._BiaoShu; } }
        private static string V(string strID) { return File_TBTemp.LstVal_Get(strID) ?? string.Empty; }
        private static string 子(XmlNode xn, string strName) { return UICommon.GetChildNodeInnerTextByName(xn, strName); }
        /// <summary>
        /// 投标临时文件中 /XiangMuInfo/ 下的节点（多个路径取并集）
        /// </summary>
        private static XmlNodeList 网上资料(params string[] arrPath) { return P.xmld_Temp.SelectNodes("/XiangMuInfo/" + string.Join("|/XiangMuInfo/", arrPath)); }
        #endregion

        #region 各签章文件
        /// <summary>
        /// 投标文件封面
        /// </summary>
        public bool Create_TouBiaoFM()
        {
            添加节("投标文件", null, "项目名称", V("input01001ProjectName"), "项目编号", V("input01002ProjectNo"),
                "标段名称", P._ZBFile.BiaoDuanName, "招标人", BS.Str建设单位);
            return 输出(ref P._QianZhangFiles.投标文件封面_FileFullPath, "投标文件封面.pdf");
        }

        /// <summary>
        /// 投标函、投标函附录和施工现场大气污染防治措施承诺书，其后附招标文件的承诺书
        /// </summary>
        public bool Create_TouBiaoHan()
        {
            string str总价 = V("input373BaoJia").Replace(",", "");
            节 x = 添加节("投标函", "致：" + BS.Str建设单位 + "\n    我方已仔细研究了" + V("input01001ProjectName") + "招标文件的全部内容，愿意以人民币（大写）"
                + TableHeader.formateRMBMoney(str总价) + "（¥" + CommonUtils.formateMoney(str总价) + "元）的投标总价，工期" + V("GongQi")
                + "日历天，按合同约定实施和完成承包工程，修补工程中的任何缺陷，工程质量达到" + V("ZLCN") + "。",
                "投标总价（元）", CommonUtils.formateMoney(str总价), "项目负责人", V("input378XMFZR"), "投标保证金（元）", V("TBBZJ"),
                "地址", V("input382Address"), "网址", V("input383Web"), "电话", V("input384Tel"), "传真", V("input385Fax"), "邮政编码", V("input386YB"));
            x.落款 = new[] { V("input380TBR"), V("input381FaRen"), V("input387Date") };
            添加节("投标函附录", null, "工期（日历天）", V("GongQi"), "质量标准", V("ZLCN"), "项目负责人", V("XMJL"),
                "技术负责人", V("JiShuFuZeRen"), "招标代理服务费（元）", V("Zbdlf"));
            x = 添加节("施工现场大气污染防治措施承诺书", "    我方承诺在" + V("input01001ProjectName") + "施工中落实施工现场大气污染防治的各项措施。");
            x.落款 = new[] { V("input380TBR"), V("input381FaRen"), V("input201113Date") };
            string str承诺书 = CommonUtils.FilePathCombine(P.TempFileName, P._ZBFile.CNS_FileFullPath);
            if (File.Exists(str承诺书)) _Lst附加PDF.Add(str承诺书);
            return 输出(ref P._QianZhangFiles.投标函_FileFullPath, "投标函.pdf");
        }

        /// <summary>
        /// 施工组织设计：目录页，其后依次是编制说明、各评审因素的章节（各章之后是它的附件）和其他内容。
        /// 不要求编制（用内置文件）和技术标横向打分（按章节分别签章）时由 Create_PBTB 处理
        /// </summary>
        public bool Create_SGZZSJ()
        {
            if (!BS.Is施工组织设计是否要求编制 || BS.Is是否采用技术标横向打分)
                return true;
            节 x = 添加节("施工组织设计", null, "项目名称", V("input01001ProjectName"), "标段名称", P._ZBFile.BiaoDuanName);
            附加(x, "编制说明", P.编制说明_FileFullPath);
            foreach (SGZZSJ_ZW zw in P.Lst_SGFiles)
            {
                附加(x, zw.TitleName, zw.Input_FileFullPath);
                foreach (SGZZSJ_Attach v_Attach in zw.Lst_Attach)
                    附加(x, v_Attach.Input_FileName, v_Attach.Input_FileFullPath);
            }
            附加(x, "其他内容", P.其他内容_FileFullPath);
            return 输出(ref P.施工组织设计正文_FileFullPath, "施工组织设计.pdf");
        }

        /// <summary>
        /// 法定代表人身份证明和授权委托书
        /// </summary>
        public bool Create_FaRenSFZM()
        {
            节 x = 添加节("法定代表人身份证明", "    " + V("input392Name") + "系" + V("input390TBRName") + "的法定代表人。",
                "投标人名称", V("input390TBRName"), "地址", V("input391Address"), "姓名", V("input392Name"), "性别", V("input393Sex"),
                "年龄", V("input394Age"), "职务", V("input395Post"), "身份证号码", V("input396ID"));
            x.落款 = new[] { V("input397FaRen"), V("input392Name"), V("input406Date") };
            x = 添加节("授权委托书", "    本人" + V("input398SelfName") + "系" + V("input399UnitName") + "的法定代表人，现委托" + V("input400WTRName")
                + "为我方代理人。代理人根据授权，以我方名义签署、澄清、说明、补正、递交、撤回、修改" + V("input01001ProjectName")
                + "投标文件、签订合同和处理有关事宜，其法律后果由我方承担。代理人无转委托权。",
                "委托代理人", V("input400WTRName"), "身份证号码", V("input401ID"), "委托期限", V("input404QiXian"));
            x.落款 = new[] { V("input399UnitName"), V("input398SelfName"), V("input406Date") };
            return 输出(ref P._QianZhangFiles.法定代表人身份证明和授权委托书_FileFullPath, "法定代表人身份证明和授权委托书.pdf");
        }

        /// <summary>
        /// 联合体协议书：以联合体投标时用已上传的各方盖章的协议书，否则声明不组成联合体
        /// </summary>
        public bool Create_LianHT()
        {
            if (P._BasicInfo.Is是否使用联合体投标 && File.Exists(CommonUtils.FilePathCombine(P.TempFileName, P._QianZhangFiles.联合体协议书_FileFullPath)))
                return true;
            添加节("联合体协议书", "    本投标人不组成联合体，以独立身份参加" + V("input01001ProjectName") + "的投标。", "投标人", V("input01003TouBiaoRen"));
            return 输出(ref P._QianZhangFiles.联合体协议书_FileFullPath, "联合体协议书.pdf");
        }

        /// <summary>
        /// 项目管理机构（组成表、项目负责人简历、人员资料图片）及其应急文件，拟分包项目情况表
        /// </summary>
        public bool Create_XMGLJG()
        {
            节 x = 添加节("项目管理机构组成表", null, "项目负责人", 子(P.xmld_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo"), "PMName"));
            foreach (XmlNode xn in 网上资料("NetBaseZiLiao/RyListInfo"))
            {
                XmlAttribute xa类型 = xn.Attributes["RYLXMC"];
                x.Rows.Add(new[] { xa类型 == null || xa类型.Value == "" ? "其他人员" : xa类型.Value,
                    (子(xn, "PeopleName") + " " + 子(xn, "ZC") + " " + 子(xn, "ZSMC") + " " + 子(xn, "ZH")).Trim() });
            }
            添加节("项目负责人简历表", null, "姓名", V("XMJL"), "年龄", V("NL"), "身份证号码", V("SFZHM"), "职称", V("ZC"), "职务", V("ZW"),
                "养老保险", V("YLBX"), "建造师专业等级", V("ZYDJ"), "学历", V("XL"), "所学专业", V("ZY"),
                "参加工作年限", V("GZNX"), "从事项目负责人年限", V("XMJLNX"));
            添加图片(网上资料("NetBaseZiLiao/PMListInfo", "NetBaseZiLiao/RyListInfo"));
            if (!输出(ref P._QianZhangFiles.项目管理机构_FileFullPath, "项目管理机构.pdf"))
                return false;
            写应急文件(P._QianZhangFiles.项目管理机构_FileFullPath, "项目管理机构应急文件.pdf");

            _Lst节.Clear();
            _Lst图片.Clear();
            添加节("拟分包项目情况表", null, "拟分包项目", "无");
            return 输出(ref P._QianZhangFiles.拟分包项目情况表_FileFullPath, "拟分包项目情况表.pdf");
        }

        /// <summary>
        /// 资格审查资料（投标人基本情况表、所选资料及其图片）；另存一份不含其他扫描件的，也作为应急文件
        /// </summary>
        public bool Create_ZiGeShenCha()
        {
            添加节("投标人基本情况表", null, "投标人名称", V("input901TBRName"), "注册地址", V("input902Address"), "邮政编码", V("input903YB"),
                "联系人", V("input904LXR"), "电话", V("input905Tel"), "传真", V("input906Fax"), "网址", V("input907Web"), "组织结构", V("input908Unit"),
                "法定代表人", V("input909FaRen") + " " + V("input910Post") + " " + V("input911Tel"),
                "技术负责人", V("input912JiShuRen") + " " + V("input913Post") + " " + V("input914Tel"), "成立时间", V("input915CLDate"),
                "员工总人数", V("input991TotalNum"), "项目负责人", V("input916FZR"), "高级职称人员", V("input917GZ"), "中级职称人员", V("input918ZZ"),
                "初级职称人员", V("input920CZ"), "技工", V("input922JG"), "开户银行账号", V("input921Account"), "经营范围", V("textarea901Arrange"));
            节 x = 添加节("资格审查资料", null);
            XmlNodeList xnl资料 = 网上资料("NetBaseZiLiao/QyXinYongAttach", "NetBaseZiLiao/QyXinYuAttach",
                "NetBaseZiLiao/QyQiTaYaoQiuAttach", "NetBaseZiLiao/QyChaXunZhengMingAttach");
            foreach (XmlNode xn in xnl资料)
                x.Rows.Add(new[] { UICommon.获取材料名称(子(xn, "JSGC_FileType")), "有效期：" + 子(xn, "YouXiaoQi") });
            foreach (XmlNode xn in 网上资料("NetBaseZiLiao/QyYejiList"))
                x.Rows.Add(new[] { "近年完成的类似项目", 子(xn, "BiaoDuanName") });
            foreach (XmlNode xn in 网上资料("NetBaseZiLiao/QyZaiJianList"))
                x.Rows.Add(new[] { "正在施工和新承接的项目", 子(xn, "XMName") });
            foreach (XmlNode xn in 网上资料("GridView/QyCaiWuYearList"))
                x.Rows.Add(new[] { "近年财务状况", 子(xn, "Year") + "年度" });
            添加图片(xnl资料);
            添加图片(网上资料("NetBaseZiLiao/QyYejiList", "NetBaseZiLiao/QyZaiJianList", "GridView/QyCaiWuYearList"));
            if (!输出(ref P._QianZhangFiles.资格审查资料不包含其他附件_FileFullPath, "资格审查资料不包含其他附件.pdf"))
                return false;
            写应急文件(P._QianZhangFiles.资格审查资料不包含其他附件_FileFullPath, "资格审查应急文件.pdf");

            foreach (SGZZSJ_Attach v_Attach in P.Lst_ZGSCZLAttachFiles)
                附加(x, v_Attach.Input_FileName, v_Attach.Input_FileFullPath);
            return 输出(ref P._QianZhangFiles.资格审查资料_FileFullPath, "资格审查资料.pdf");
        }

        /// <summary>
        /// 业绩资料（业绩要求评审的业绩及其资料图片）；选了业绩时另存应急文件
        /// </summary>
        public bool Create_YeJi()
        {
            节 x = 添加节("业绩资料", null);
            XmlNodeList xnl业绩 = 网上资料("NetBaseZiLiao/YJYQPSYeJi");
            foreach (XmlNode xn in xnl业绩)
                x.Rows.Add(new[] { 子(xn, "BiaoDuanName"), "建设规模：" + 子(xn, "JSGM") + "；开竣工日期：" + 子(xn, "KJGRQ")
                    + "；项目负责人：" + 子(xn, "PName") + "；合同价格：" + 子(xn, "BiaoDuanMoney") });
            if (x.Rows.Count == 0)
                x.Rows.Add(new[] { "类似工程业绩", "无" });
            添加图片(xnl业绩);
            if (!输出(ref P._QianZhangFiles.业绩资料_FileFullPath, "业绩资料.pdf"))
                return false;
            if (xnl业绩.Count > 0)
                写应急文件(P._QianZhangFiles.业绩资料_FileFullPath, "业绩资料应急文件.pdf");
            return true;
        }
        #endregion

        #region 组成和输出
        /// <summary>
        /// 添加一节；arr标签和值 依次为 标签、值、标签、值……
        /// </summary>
        private 节 添加节(string str标题, string str说明, params string[] arr标签和值)
        {
            节 x = new 节 { Title = str标题, Text = str说明 };
            for (int i = 0; i + 1 < arr标签和值.Length; i += 2)
                x.Rows.Add(new[] { arr标签和值[i], arr标签和值[i + 1] ?? string.Empty });
            _Lst节.Add(x);
            return x;
        }

        /// <summary>
        /// 附加临时目录下的PDF，并在目录节中列出
        /// </summary>
        private void 附加(节 x目录, string str名称, string strFileName)
        {
            string strPath = CommonUtils.FilePathCombine(P.TempFileName, strFileName);
            if (string.IsNullOrEmpty(strFileName) || !File.Exists(strPath))
                return;
            x目录.Rows.Add(new[] { (_Lst附加PDF.Count + 1).ToString(), str名称 });
            _Lst附加PDF.Add(strPath);
        }

        /// <summary>
        /// 添加资料图片：节点自身或其子节点带 JSGC_FileType 和 Row_ID 的，图片已下载时加入
        /// </summary>
        private void 添加图片(XmlNodeList xnl)
        {
            string strImageDir = CommonUtils.FilePathCombine(P.TempFileName, "ImageDir");
            foreach (XmlNode xn in xnl)
            {
                string str所属 = 子(xn, "PeopleName") + 子(xn, "PMName") + 子(xn, "BiaoDuanName") + 子(xn, "XMName");
                foreach (XmlNode xnAttach in xn.SelectNodes("descendant-or-self::*[JSGC_FileType and Row_ID]"))
                {
                    string str类别 = 子(xnAttach, "JSGC_FileType");
                    string strPath = Path.Combine(strImageDir, str类别.Length < 2 ? str类别 : str类别.Substring(0, 2), 子(xnAttach, "Row_ID") + ".jpg");
                    if (File.Exists(strPath))
                        _Lst图片.Add(new[] { (str所属 + " " + UICommon.获取材料名称(str类别)).Trim(), strPath });
                }
            }
        }

        /// <summary>
        /// 临时目录下的签章文件另存为应急文件（未签章的同样内容）
        /// </summary>
        private static void 写应急文件(string strFileName, string str应急文件名)
        {
            Common_File.FileCopy(CommonUtils.FilePathCombine(P.TempFileName, strFileName), CommonUtils.FilePathCombine(P.TempFileName, str应急文件名), true);
        }

        /// <summary>
        /// 写出各节和图片，有附加PDF时合并在后面
        /// </summary>
        private bool 输出(ref string strFileName, string str默认文件名)
        {
            if (string.IsNullOrEmpty(strFileName))
                strFileName = str默认文件名;
            string strPath = CommonUtils.FilePathCombine(P.TempFileName, strFileName);
            string strMain = _Lst附加PDF.Count == 0 ? strPath : CommonUtils.FilePathCombine(P.TempFileName, CommonUtils.NewGuid_Short() + ".pdf");
            Font f = ITextPdfHelper.GetFont(11);
            Document doc = new Document(PageSize.A4, 60, 60, 60, 60);
            FileStream fs = new FileStream(strMain, FileMode.Create);
            PdfWriter.GetInstance(doc, fs);
            doc.Open();
            foreach (节 x in _Lst节)
            {
                doc.NewPage();
                doc.Add(new Paragraph(x.Title, ITextPdfHelper.GetFont(18, Font.BOLD)) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 20 });
                if (!string.IsNullOrEmpty(x.Text))
                    doc.Add(new Paragraph(x.Text, ITextPdfHelper.GetFont(12)) { SpacingAfter = 12, Leading = 22 });
                if (x.Rows.Count > 0)
                {
                    PdfPTable table = new PdfPTable(new float[] { 3, 7 }) { WidthPercentage = 100 };
                    foreach (string[] row in x.Rows)
                        foreach (string str in row)
                            table.AddCell(new PdfPCell(new Phrase(str, f)) { Padding = 6 });
                    doc.Add(table);
                }
                string[] arr落款 = x.落款 ?? new[] { V("input01003TouBiaoRen"), V("input01004FaDingRen"), V("input01005TouBiaoDate") };
                doc.Add(new Paragraph("投标人：" + arr落款[0] + "（盖单位章）\n法定代表人或其委托代理人：" + arr落款[1] + "（签字）\n日期：" + arr落款[2], f)
                    { SpacingBefore = 30, IndentationLeft = 180, Leading = 26 });
            }
            foreach (string[] img in _Lst图片)
            {
                doc.NewPage();
                doc.Add(new Paragraph(img[0], f));
                Image image = Image.GetInstance(img[1]);
                image.ScaleToFit(doc.PageSize.Width - 120, doc.PageSize.Height - 160);
                doc.Add(image);
            }
            doc.Close();
            fs.Close();   //签章时要改写这个文件
            if (_Lst附加PDF.Count == 0)
                return true;

            List<string> lstFiles = new List<string> { strMain };
            lstFiles.AddRange(_Lst附加PDF);
            bool isOK = Common_PDF.MergePDF(lstFiles, strPath);
            File.Delete(strMain);
            return isOK;
        }
        #endregion
    }
}
