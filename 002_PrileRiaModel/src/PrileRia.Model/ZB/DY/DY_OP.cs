/*
 * Compares the original tender document data with the current amended version held in
 * Global_ZB._Project and records each difference as a DYCompare row in CompareInfoTable.
 * GetCompareInfoResult stores the browser, empties the table and runs the chapter checks in a
 * fixed order, so rows appear chapter by chapter. Most checks look up HtmlEVal entries by Html_Id
 * in List_HtmlEVal_Old and List_HtmlEVal; others compare basic-info fields, stored file paths or
 * serialized lists. Every recorded row passes through AddCompareInfo, which builds character diffs
 * marked with blue and red font tags. Changed page inputs are colored through the page's Sw_Color
 * script whenever a browser document is present.
 */
using PrileRia.Model.EntityZB;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PrileRia.Model.ZB.DY
{
    /// <summary>
    /// 对比答疑文件
    /// </summary>
    public class DY_OP
    {
        /// <summary>
        /// Browser whose loaded page receives the Sw_Color calls that color compared inputs;
        /// GetCompareInfoResult sets it. Every use goes through null-conditional access on the
        /// browser and its Document. While either is null, the comparisons still add rows to
        /// CompareInfoTable, but no element on the page is colored or reset.
        /// </summary>
        public WebBrowser DaYiWebBrowser = null;

        #region 获取对比信息结果
        /// <summary>
        /// Entry point for one comparison run. The browser is stored first because every helper
        /// below reads the field to color elements. Rows are appended in the order of the calls
        /// here: overview fields, chapters one to six, the empty chapters seven, eight and eleven,
        /// then the bill-of-quantities notes and file. Reordering the calls therefore reorders the
        /// result table. CheckSectionThree can return early, but that only ends its own checks; the
        /// remaining calls still run.
        /// </summary>
        public void GetCompareInfoResult(WebBrowser _DaYiWebBrowser)
        {
            // Replaces any browser kept from an earlier run. Passing null turns off coloring for
            // this run while the comparison rows are still produced.
            DaYiWebBrowser = _DaYiWebBrowser;

            // Rows from a previous run are discarded so the table reflects only this run. Clearing
            // is skipped when the table is null or already empty; AddCompareInfo later adds to the
            // same table directly.
            if (Global_ZB._Project.CompareInfoTable != null && Global_ZB._Project.CompareInfoTable.Count > 0)
                Global_ZB._Project.CompareInfoTable.Clear();




            //概述
            CheckSectionGaiShu();

            //第一章 投标人须知
            CheckSectionOne();

            //第二章 评标办法
            CheckSectionTwo();

            //第三章 合同条款及格式
            CheckSectionThree();

            //第四章 工程量清单说明
            CheckSectionFour();

            //第五章 图纸
            CheckSectionFive();

            //第六章 技术标准和要求
            CheckSectionSix();

            //第七章 投标文件
            CheckSectionSeven();

            //第八章 施工组织设计
            CheckSectionEight();



            //第十一章 暂估价
            CheckSectionElevn();




            //清单总说明
            CheckQdsm();
            //工程量清单-清单文件
            CheckZBQdFile();



        }
        #endregion

        #region 第三章 合同条款及格式
        /// <summary>
        /// Contract chapter. txtHeTong on the old and new basic info selects the path; the label
        /// array in CheckSectionGaiShu maps 1 to 示范合同 and 2 to 自拟合同. A switch between the two
        /// formats yields one summary row and no field-level comparison. When both are 2 only the
        /// self-drafted contract's PDF path is checked. When both are 1 every model-contract input
        /// is compared. Any other pairing, such as 0 on either side, adds nothing.
        /// </summary>
        private void CheckSectionThree()
        {
            // Model format in the old version and self-drafted in the new one. The two value
            // strings differ in their non-space characters, so AddCompareInfo marks a difference
            // and the row is recorded.
            if (Global_ZB._Project._BasicInfo_Old.txtHeTong == 1 && Global_ZB._Project._BasicInfo.txtHeTong == 2)
            {
                AddCompareInfo("第三章 合同条款及格式格式", "合同条款", "原招标文件中的示范合同", "现招标文件中的自拟合同");
            }
            else if (Global_ZB._Project._BasicInfo_Old.txtHeTong == 2 && Global_ZB._Project._BasicInfo.txtHeTong == 1)
            {
                AddCompareInfo("第三章 合同条款及格式格式", "合同条款", "原招标文件中的自拟合同", "现招标文件中的示范合同");
            }
            else
            {
                // Both versions use a self-drafted contract. Its text lives in an uploaded PDF, so
                // only the stored file path is compared, never the file content. Equal paths fall
                // through to the next test, which cannot match while txtHeTong is 2, so nothing is
                // added.
                if (Global_ZB._Project._BasicInfo_Old.txtHeTong == 2 && Global_ZB._Project._BasicInfo.txtHeTong == 2)
                {
                    if (Global_ZB._Project._ZhengWen_Old.HeTong_ZiNi_Pdf_FileFullPath != Global_ZB._Project._ZhengWen.HeTong_ZiNi_Pdf_FileFullPath)
                    {
                        // The old value is empty and the new one is a fixed message.
                        // AddCompareInfo takes the branch for an empty old side and wraps the
                        // whole new text in one red run, so this row is recorded whenever the
                        // paths differ.
                        AddCompareInfo("第三章 合同条款及格式格式", "合同条款", "", "自拟合同内容变化");
                        // Ends the contract checks for this run; the model-contract block below
                        // could not run anyway while both formats are 2.
                        return;
                    }
                }
                // Both versions use the model contract, whose fields are individual page inputs.
                // Each CompareElementByInputId call below looks the id up in both HtmlEVal lists,
                // adds a row only when both entries exist and their values differ, and colors the
                // element red or resets it.
                if (Global_ZB._Project._BasicInfo_Old.txtHeTong == 1 && Global_ZB._Project._BasicInfo.txtHeTong == 1)
                {
                    //第一部分 协议书
                    string inputId = "inp030001";
                    // Part one, the agreement. Each assignment to inputId must stay directly above
                    // its call: the call reads inputId at that moment and the next line overwrites
                    // it. Moving a call away from its assignment compares the wrong id under the
                    // right title.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人名称");
                    inputId = "inp030002";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人名称");
                    inputId = "inp030003";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-工程名称");
                    inputId = "inp030004";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-工程地点");
                    inputId = "inp030005";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-工程内容");
                    inputId = "inp030006";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-工程立项批准文号");
                    inputId = "inp030007";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-资金来源");
                    inputId = "inp030008";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-一、工程概况-承包范围");
                    inputId = "inp030034";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、协议书-工程名称");
                    inputId = "inp030009";
                    // Dates are stored as separate year, month and day inputs, each compared on
                    // its own. A fully changed date can therefore yield up to three rows sharing
                    // the same title prefix, and a change in only the day yields one.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-开工日期-年");
                    inputId = "inp030035";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-开工日期-月");
                    inputId = "inp030036";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-开工日期-日");
                    inputId = "inp030010";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-竣工日期-年");
                    inputId = "inp030037";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-竣工日期-月");
                    inputId = "inp030038";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-竣工日期-日");
                    inputId = "inp030011";
                    // The total calendar days are a separate input from the start and end dates;
                    // nothing here checks that they agree, so each is reported independently.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-二、合同工期-合同工期总日历天数");
                    inputId = "inp030012";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-三、质量标准-工程质量标准");
                    inputId = "inp030013";
                    // The amount in words and the amount in figures are separate inputs. A changed
                    // price normally shows as two rows; if only one of them was edited, only that
                    // one appears.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-合同价款-金额（大写）");
                    inputId = "inp030014";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-合同价款-金额（小写）");
                    inputId = "inp030039";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-安全文明施工费-金额（大写）");
                    inputId = "inp030040";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-安全文明施工费-金额（小写）");
                    inputId = "inp030041";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-材料和工程设备暂估价-金额（大写）");
                    inputId = "inp030042";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-材料和工程设备暂估价-金额（小写）");
                    inputId = "inp030043";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-专业工程暂估价-金额（大写）");
                    inputId = "inp030044";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-专业工程暂估价-金额（小写）");
                    inputId = "inp030045";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-暂列金额（大写）");
                    inputId = "inp030046";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-暂列金额（小写）");
                    inputId = "inp030047";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-四、签约合同价与合同价格形式-合同价格形式");
                    inputId = "inp030048";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-五、项目负责人-承包人项目经理");
                    inputId = "inp030049";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-九、签订时间-合同签订时间-年");
                    inputId = "inp030050";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-九、签订时间-合同签订时间-月");
                    inputId = "inp030051";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-九、签订时间-合同签订时间-日");
                    inputId = "inp030015";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十、签订地点-合同订立地点");
                    inputId = "inp030016";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十二、合同生效-合同约定生效条件");
                    inputId = "inp030052";
                    // The total copy count and each party's copy count are compared separately, so
                    // a change in one does not cause a row for the others.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十三、合同份数-合同份数");
                    inputId = "inp030053";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十三、合同份数-发包人合同份数");
                    inputId = "inp030054";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十三、合同份数-承包人合同份数");
                    inputId = "inp030055";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人组织机构代码");
                    inputId = "inp030056";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人组织机构代码");
                    inputId = "inp030017";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人住所");
                    inputId = "inp030018";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人住所");
                    inputId = "inp030031";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人邮政编码");
                    inputId = "inp030032";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人邮政编码");
                    inputId = "inp030019";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人法定代表人");
                    inputId = "inp030020";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人法定代表人");
                    inputId = "inp030021";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人委托代表人");
                    inputId = "inp030022";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人委托代表人");
                    inputId = "inp030023";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人电话");
                    inputId = "inp030024";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人电话");
                    inputId = "inp030025";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-发包人传真");
                    inputId = "inp030026";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-承包人传真");
                    inputId = "inp030027";
                    // Row titles are free text copied into BiaoTi. Only the id decides which
                    // stored value is compared, so editing a title changes what users read but not
                    // what is checked.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十、合同生效-发包人开户银行");
                    inputId = "inp030028";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十、合同生效-承包人开户银行");
                    inputId = "inp030029";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十、合同生效-发包人帐号");
                    inputId = "inp030030";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第一部分 协议书-十、合同生效-承包人帐号");

                    //第三部分
                    inputId = "inp030059";
                    // Part three, the special terms. Ids in this block mix lengths, such as
                    // inp030059 and inp0300070. Lookups match Html_Id exactly, so each string must
                    // equal the id stored in the HtmlEVal lists; no padding or normalization
                    // happens.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.1.10其他合同文件");
                    inputId = "inp030060";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.4监理人-名称");
                    inputId = "inp030061";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.4监理人-资质类别和等级");
                    inputId = "inp030062";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.4监理人-联系电话");
                    inputId = "inp030063";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.4监理人-电子信箱");
                    inputId = "inp030064";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.4监理人-通信地址");
                    inputId = "inp030065";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.5设计人-名称");
                    inputId = "inp030066";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.5设计人-资质类别和等级");
                    inputId = "inp030067";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.5设计人-联系电话");
                    inputId = "inp030068";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.5设计人-电子信箱");
                    inputId = "inp030069";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.2.5设计人-通信地址");
                    // This id has an extra zero compared with the inp0300xx ids above it. The
                    // exact-match lookup treats it as a distinct key, so it must be kept as
                    // written.
                    inputId = "inp0300070";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.3.7施工现场组成部分的其他场所");
                    inputId = "inp0300071";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.3.9工程和设备永久占地");
                    inputId = "inp0300072";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.1.3.10工程和设备临时占地");
                    inputId = "inp030033";
                    // inp030033 sits among the longer ids. Call order follows the clause numbering
                    // rather than the id sequence, and it only affects the order of rows in the
                    // table.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.3适用法律和法规需要明示的法律、行政法规");
                    inputId = "inp0300305";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.4.1适用标准、规范的名称");
                    inputId = "inp0300306";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.4.2发包人提供标准、规范的时间");
                    inputId = "inp0300073";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.4.2发包人提供国外标准、规范的份数");
                    inputId = "inp0300074";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.4.2发包人提供国外标准、规范的名称");
                    inputId = "inp0300075";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.4.3发包人对工程的技术标准和功能要求的特殊要求");
                    inputId = "inp0300076";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.5合同文件组成及优先顺序为");
                    inputId = "inp0300077";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.1发包人向承包人提供图纸的姓名");
                    inputId = "inp0300078";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.1发包人向承包人提供图纸的数量");
                    inputId = "inp0300079";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.1发包人向承包人提供图纸的内容");
                    inputId = "inp0300080";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.4承包人文件");
                    inputId = "inp0300081";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.4承包人提供的文件的期限");
                    inputId = "inp0300082";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.4承包人提供的文件的数量");
                    inputId = "inp0300083";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.4承包人提供的文件的形式");
                    inputId = "inp0300084";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.4发包人审批承包人文件的期限");
                    inputId = "inp0300085";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.6.5关于现场图纸准备的约定");
                    inputId = "inp0300086";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.1书面函件送达天数要求");
                    inputId = "inp0300087";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2发包人接收文件的地点");
                    inputId = "inp0300088";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2发包人指定的接收人");
                    inputId = "inp0300089";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2承包人接收文件的地点");
                    inputId = "inp0300090";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2承包人指定的接收人");
                    inputId = "inp0300091";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2监理人接收文件的地点");
                    inputId = "inp0300092";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.7.2监理人指定的接收人");
                    inputId = "inp0300093";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.10.1关于出入现场的权利的约定");
                    inputId = "inp0300094";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.10.3关于场外交通和场内交通的边界的约定");
                    inputId = "inp0300095";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.10.3关于发包人向承包人免费提供满足工程施工需要的场内道路和交通设施的约定");
                    inputId = "inp0300096";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.10.4运输超大件或超重件所需的道路和桥梁临时加固改造费用和其他有关费用由谁承担");
                    inputId = "inp0300097";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.11.1关于合同要求或其他类似性质的文件的著作权的归属");
                    inputId = "inp0300098";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.11.1关于发包人提供的上述文件的使用限制的要求");
                    inputId = "inp0300099";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.11.2关于承包人为实施工程所编制文件的著作权的归属");
                    inputId = "inp0300100";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.11.2关于承包人提供的上述文件的使用限制的要求");
                    inputId = "inp0300101";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.11.4承包人在施工过程中所采用的专利、专有技术、技术秘密的使用费的承担方式");
                    inputId = "inp0300102";
                    // Even where a title asks a yes/no question, this overload passes the raw
                    // stored values to AddCompareInfo. The row shows those raw values, not a 是/否
                    // label as the six-argument pair overload produces.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.13出现工程量清单错误时，是否调整合同价格");
                    inputId = "inp0300103";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-1.13允许调整合同价格的工程量偏差范围");
                    inputId = "inp0300104";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-姓名");
                    inputId = "inp0300105";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-身份证号");
                    inputId = "inp0300106";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-职务");
                    inputId = "inp0300107";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-联系电话");
                    inputId = "inp0300108";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-电子信箱");
                    inputId = "inp0300109";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人代表-通信地址");
                    inputId = "inp0300110";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.2发包人对发包人代表的授权范围");
                    inputId = "inp0300111";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.4.1关于发包人移交施工现场的期限要求");
                    inputId = "inp0300112";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.4.2关于发包人应负责提供施工所需要的条件");
                    inputId = "inp0300113";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.5发包人提供资金来源证明的期限要求");
                    inputId = "inp0300114";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.5发包人是否提供支付担保");
                    inputId = "inp0300115";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-2.5发包人提供支付担保的形式");
                    inputId = "inp0300116";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人提交的竣工资料的内容");
                    inputId = "inp0300117";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人需要提交的竣工资料套数");
                    inputId = "inp0300118";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人提交的竣工资料的费用承担");
                    inputId = "inp0300119";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人提交的竣工资料移交时间");
                    inputId = "inp0300120";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人提交的竣工资料形式要求");
                    inputId = "inp0300121";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.1承包人应履行的其他义务");
                    inputId = "inp0300122";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-姓名");
                    inputId = "inp0300123";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-身份证号");
                    inputId = "inp0300124";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-建造师执业资格等级");
                    inputId = "inp0300125";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-建造师注册证书号");
                    inputId = "inp0300126";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-建造师执业印章号");
                    inputId = "inp0300127";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-安全生产考核合格证书号");
                    inputId = "inp0300128";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-联系电话");
                    inputId = "inp0300129";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-电子信箱");
                    inputId = "inp0300130";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人-通信地址");
                    inputId = "inp0300131";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1承包人对项目负责人的授权范围");
                    inputId = "inp0300132";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1关于项目负责人每月在施工现场的时间要求");
                    inputId = "inp0300133";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1承包人未提交劳动合同，以及没有为项目负责人缴纳社会保险证明的违约责任");
                    inputId = "inp0300134";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.1项目负责人未经批准，擅自离开施工现场的违约责任");
                    inputId = "inp0300135";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.3承包人擅自更换项目负责人的违约责任");
                    inputId = "inp0300136";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.2.4承包人无正当理由拒绝更换项目负责人的违约责任");
                    inputId = "inp0300137";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.3.1承包人提交项目管理机构及施工现场管理人员安排报告的期限");
                    inputId = "inp0300138";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.3.3承包人无正当理由拒绝撤换主要施工管理人员的违约责任");
                    inputId = "inp0300139";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.3.4承包人主要施工管理人员离开施工现场的批准要求");
                    inputId = "inp0300140";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.3.5承包人擅自更换主要施工管理人员的违约责任");
                    inputId = "inp0300141";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.3.5承包人主要施工管理人员擅自离开施工现场的违约责任");
                    inputId = "inp0300142";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.5.1禁止分包的工程");
                    inputId = "inp0300143";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.5.1主体结构、关键性工作的范围");
                    inputId = "inp0300144";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.5.2允许分包的专业工程包括");
                    inputId = "inp0300145";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.5.2其他关于分包的约定");
                    inputId = "inp0300146";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.5.4关于分包合同价款支付的约定");
                    inputId = "inp0300147";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.6承包人负责照管工程及工程相关的材料、工程设备的起始时间");
                    inputId = "inp0300148";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.7承包人是否提供履约担保");
                    inputId = "inp0300149";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-3.7承包人提供履约担保的形式、金额及期限");
                    inputId = "inp0300150";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.1关于监理人的监理内容");
                    inputId = "inp0300151";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.1关于监理人的监理权限");
                    inputId = "inp0300152";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.1关于监理人在施工现场的办公场所、生活场所的提供和费用承担的约定");
                    inputId = "inp0300153";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-姓名");
                    inputId = "inp0300154";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-职务");
                    inputId = "inp0300155";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-执业资格证书号");
                    inputId = "inp0300156";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-联系电话");
                    inputId = "inp0300157";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-电子信箱");
                    inputId = "inp0300158";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2总监理工程师-通信地址");
                    inputId = "inp0300159";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.2关于监理人的其他约定");
                    inputId = "inp0300160";
                    // Items (1), (2) and (3) under the same clause are separate inputs; the
                    // numbered suffix is the only thing that tells their rows apart.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.4商定或确定(1)");
                    inputId = "inp0300161";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.4商定或确定(2)");
                    inputId = "inp0300162";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-4.4商定或确定(3)");
                    inputId = "inp0300163";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-5.1.1特殊质量标准和要求");
                    inputId = "inp0300164";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-5.1.1关于工程奖项的约定");
                    inputId = "inp0300165";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-5.3.2承包人提前通知监理人隐蔽工程检查的期限的约定");
                    inputId = "inp0300166";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-5.3.2监理人不能按时进行检查时，应提前几小时提交书面延期要求");
                    inputId = "inp0300167";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-5.3.2关于延期最长不得超过");
                    inputId = "inp0300168";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-6.1.1项目安全生产的达标目标及相应事项的约定");
                    inputId = "inp0300169";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-6.1.4关于治安保卫的特别约定");
                    inputId = "inp0300170";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-6.1.4关于编制施工场地治安管理计划的约定");
                    inputId = "inp0300171";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-6.1.5合同当事人对文明施工的要求");
                    inputId = "inp0300172";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-6.1.6关于安全文明施工费支付比例和支付期限的约定");
                    inputId = "inp0300173";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.1.1合同当事人约定的施工组织设计应包括的其他内容");
                    inputId = "inp0300174";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.1.2承包人提交详细施工组织设计的期限的约定");
                    inputId = "inp0300175";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.1.2发包人和监理人在收到详细的施工组织设计后确认或提出修改意见的期限");
                    inputId = "inp0300176";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.2.2发包人和监理人在收到修订的施工进度计划后确认或提出修改意见的期限");
                    inputId = "inp0300177";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.3.1关于承包人提交工程开工报审表的期限");
                    inputId = "inp0300178";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.3.1关于发包人应完成的其他开工准备工作及期限");
                    inputId = "inp0300179";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.3.1关于承包人应完成的其他开工准备工作及期限");
                    inputId = "inp0300180";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.3.2开工通知");
                    inputId = "inp0300181";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.4.1发包人通过监理人向承包人提供测量基准点、基准线和水准点及其书面资料的期限");
                    inputId = "inp0300182";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.5.1因发包人原因导致工期延误的其他情形");
                    inputId = "inp0300183";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.5.2因承包人原因造成工期延误，逾期竣工违约金的计算方法");
                    inputId = "inp0300184";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.5.2因承包人原因造成工期延误，逾期竣工违约金的上限");
                    inputId = "inp0300185";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.6不利物质条件的其他情形和有关约定");
                    inputId = "inp0300186";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.7发包人和承包人同意以下情形视为异常恶劣的气候条件(1)");
                    inputId = "inp0300187";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.7发包人和承包人同意以下情形视为异常恶劣的气候条件(2)");
                    inputId = "inp0300188";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.7发包人和承包人同意以下情形视为异常恶劣的气候条件(3)");
                    inputId = "inp0300189";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-7.9.2提前竣工的奖励");
                    inputId = "inp0300190";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-8.4.1发包人供应的材料设备的保管费用的承担");
                    inputId = "inp0300191";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-8.6.1需要承包人报送样品的材料或工程设备，样品的种类、名称、规格、数量要求");
                    inputId = "inp0300192";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-8.8.1关于修建临时设施费用承担的约定");
                    inputId = "inp0300193";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-9.1.2施工现场需要配置的试验场所");
                    inputId = "inp0300194";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-9.1.2施工现场需要配备的试验设备");
                    inputId = "inp0300195";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-9.1.2施工现场需要具备的其他试验条件");
                    inputId = "inp0300196";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-9.4现场工艺试验的有关约定");
                    inputId = "inp0300197";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.1关于变更的范围的约定");
                    inputId = "inp0300198";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.4.1关于变更估价的约定");
                    inputId = "inp0300199";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.5监理人审查承包人合理化建议的期限");
                    inputId = "inp0300200";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.5发包人审批承包人合理化建议的期限");
                    inputId = "inp0300201";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.5承包人提出的合理化建议降低了合同价格或者提高了工程经济效益的奖励的方法和金额");
                    inputId = "inp0300202";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.7.1依法必须招标的暂估价项目");
                    inputId = "inp0300203";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.7.2不属于依法必须招标的暂估价项目");
                    inputId = "inp0300204";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.7.2承包人直接实施的暂估价项目的约定");
                    inputId = "inp0300205";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-10.8合同当事人关于暂列金额使用的约定");
                    inputId = "inp0300206";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1市场价格波动是否调整合同价格的约定");
                    inputId = "inp0300207";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1合同价格进行调整方式");
                    inputId = "inp0300208";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1关于各可调因子、定值和变值权重，以及基本价格指数及其来源的约定");
                    inputId = "inp0300209";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1关于基准价格的约定");
                    inputId = "inp0300210";
                    // Rise and fall limits of each adjustment option are separate inputs compared
                    // independently. Options ① and ② list them in opposite order, which only
                    // changes the order of their rows.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1专用合同条款①-涨幅上限");
                    inputId = "inp0300211";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1专用合同条款①-跌幅上限");
                    inputId = "inp0300212";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1专用合同条款②-跌幅上限");
                    inputId = "inp0300213";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1专用合同条款②-涨幅上限");
                    inputId = "inp0300214";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1专用合同条款③-跌幅范围");
                    inputId = "inp0300215";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-11.1其他价格调整方式");
                    inputId = "inp0300216";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1单价合同-综合单价包含的风险范围");
                    inputId = "inp0300217";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1单价合同-风险费用的计算方法");
                    inputId = "inp0300218";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1单价合同-风险范围以外合同价格的调整方法");
                    inputId = "inp0300219";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1总价合同-总价包含的风险范围");
                    inputId = "inp0300220";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1总价合同-风险费用的计算方法");
                    inputId = "inp0300221";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1总价合同-风险范围以外合同价格的调整方法");
                    inputId = "inp0300222";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.1其他价格方式");
                    inputId = "inp0300223";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.2.1预付款支付比例或金额");
                    inputId = "inp0300224";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.2.1预付款支付期限");
                    inputId = "inp0300225";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.2.1预付款扣回的方式");
                    inputId = "inp0300226";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.2.2承包人提交预付款担保的期限");
                    inputId = "inp0300227";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.2.2预付款担保的形式");
                    inputId = "inp0300228";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.1工程量计算规则");
                    inputId = "inp0300229";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.2关于计量周期的约定");
                    inputId = "inp0300230";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.3关于单价合同计量的约定");
                    inputId = "inp0300231";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.4关于总价合同计量的约定");
                    inputId = "inp0300232";
                    // Long titles are stored whole in BiaoTi; nothing here shortens them.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.5总价合同采用支付分解表计量支付的，是否适用第12.3.4项〔总价合同的计量〕约定进行计量");
                    inputId = "inp0300233";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.3.6其他价格形式的计量方式和程序");
                    inputId = "inp0300234";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.1关于付款周期的约定");
                    inputId = "inp0300235";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.2关于进度付款申请单编制的约定");
                    inputId = "inp0300236";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.3单价合同进度付款申请单提交的约定");
                    inputId = "inp0300237";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.3总价合同进度付款申请单提交的约定");
                    inputId = "inp0300238";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.3其他价格形式合同进度付款申请单提交的约定");
                    inputId = "inp0300239";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.4监理人审查并报送发包人的期限");
                    inputId = "inp0300240";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.4发包人完成审批并签发进度款支付证书的期限");
                    inputId = "inp0300241";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.4发包人支付进度款的期限");
                    inputId = "inp0300242";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.4发包人逾期支付进度款的违约金的计算方式");
                    inputId = "inp0300243";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.6总价合同支付分解表的编制与审批");
                    inputId = "inp0300244";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-12.4.6单价合同的总价项目支付分解表的编制与审批");
                    inputId = "inp0300245";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.1.2监理人不能按时进行验收时，应提前几小时提交书面延期要求");
                    inputId = "inp0300246";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.1.2关于延期最长不得超过");
                    inputId = "inp0300247";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.2.2关于竣工验收程序的约定");
                    inputId = "inp0300248";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.2.2发包人不按照本项约定组织竣工验收、颁发工程接收证书的违约金的计算方法");
                    inputId = "inp0300249";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.2.5承包人向发包人移交工程的期限");
                    inputId = "inp0300250";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.2.5发包人未按本合同约定接收全部或部分工程的，违约金的计算方法");
                    inputId = "inp0300251";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.2.5承包人未按时移交工程的，违约金的计算方法");
                    inputId = "inp0300252";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.3.1工程试车内容");
                    inputId = "inp0300253";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.3.1单机无负荷试车费用由谁承担");
                    inputId = "inp0300254";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.3.1无负荷联动试车费用由谁承担");
                    inputId = "inp0300255";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.3.3关于投料试车相关事项的约定");
                    inputId = "inp0300256";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-13.6.1承包人完成竣工退场的期限");
                    inputId = "inp0300257";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.1承包人提交竣工付款申请单的期限");
                    inputId = "inp0300258";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.1竣工付款申请单应包括的内容");
                    inputId = "inp0300259";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.2发包人审批竣工付款申请单的期限");
                    inputId = "inp0300260";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.2发包人完成竣工付款的期限");
                    inputId = "inp0300261";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.2关于竣工付款证书异议部分复核的方式和程序");
                    inputId = "inp0300262";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.4.1承包人提交最终结清申请单的份数");
                    inputId = "inp0300263";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.4.1承包人提交最终结算申请单的期限");
                    inputId = "inp0300264";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.4.2发包人完成最终结清申请单的审批并颁发最终结清证书的期限");
                    inputId = "inp0300265";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-14.4.2发包人完成支付的期限");
                    inputId = "inp0300266";
                    // From here the quality-guarantee terms follow. Each method or amount is a
                    // separate input, so a change of method and a change of amount appear as
                    // separate rows.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.2缺陷责任期的具体期限");
                    inputId = "inp0300267";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3关于是否扣留质量保证金的约定");
                    inputId = "inp0300268";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.1承包人提供质量保证金的方式");
                    inputId = "inp0300269";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.1质量保证金保函，保证金额");
                    inputId = "inp0300270";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.1工程款");
                    inputId = "inp0300271";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.1其他方式");
                    inputId = "inp0300272";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.2质量保证金的扣留方式");
                    inputId = "inp0300273";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.2其他扣留方式");
                    inputId = "inp0300274";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.3.2关于质量保证金的补充约定");
                    inputId = "inp0300275";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.4.1工程保修期");
                    inputId = "inp0300276";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-15.4.3承包人收到保修通知并到达工程现场的合理时间");
                    inputId = "inp0300277";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.1发包人违约的其他情形");
                    inputId = "inp0300278";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2因发包人原因未能在计划开工日期前7天内下达开工通知的违约责任");
                    inputId = "inp0300279";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2因发包人原因未能按合同约定支付合同价款的违约责任");
                    inputId = "inp0300280";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2发包人违反第10.1款〔变更的范围〕第(2)项约定，自行实施被取消的工作或转由他人实施的违约责任");
                    inputId = "inp0300281";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2发包人提供的材料、工程设备的规格、数量或质量不符合合同约定，或因发包人原因导致交货日期延误或交货地点变更等情况的违约责任");
                    inputId = "inp0300282";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2因发包人违反合同约定造成暂停施工的违约责任");
                    inputId = "inp0300283";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2发包人无正当理由没有在约定期限内发出复工指示，导致承包人无法复工的违约责任");
                    inputId = "inp0300284";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.2其他");
                    inputId = "inp0300285";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.1.3因发包人违约解除合同");
                    inputId = "inp0300286";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.2.1承包人违约的其他情形");
                    inputId = "inp0300287";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.2.2承包人违约责任的承担方式和计算方法");
                    inputId = "inp0300288";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.2.3关于承包人违约解除合同的特别约定");
                    inputId = "inp0300289";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-16.2.3发包人继续使用承包人在施工现场的材料、设备、临时工程、承包人文件和由承包人或以其名义编制的其他文件的费用承担方式");
                    inputId = "inp0300290";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-17.1除通用合同条款约定的不可抗力事件之外，视为不可抗力的其他情形");
                    inputId = "inp0300291";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-17.4合同解除后，发包人应在商定或确定发包人应支付款项后几天内完成款项的支付");
                    inputId = "inp0300292";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-18.1关于工程保险的特别约定");
                    inputId = "inp0300293";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-18.3关于其他保险的约定");
                    inputId = "inp0300294";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-18.3承包人是否应为其施工设备等办理财产保险");
                    inputId = "inp0300295";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-18.7关于变更保险合同时的通知义务的约定");
                    inputId = "inp0300296";
                    // The dispute-review fields follow the yes/no input for clause 20.3. They are
                    // compared whether or not review was chosen, because no condition gates them.
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3合同当事人是否同意将工程争议提交争议评审小组决定");
                    inputId = "inp0300297";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3.1争议评审小组成员的确定");
                    inputId = "inp0300298";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3.1选定争议评审员的期限");
                    inputId = "inp0300299";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3.1争议评审小组成员的报酬承担方式");
                    inputId = "inp0300300";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3.1其他事项的约定");
                    inputId = "inp0300301";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.3.2合同当事人关于本项的约定");
                    inputId = "inp0300302";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.4因合同及合同有关事项发生的争议的解决方式");
                    inputId = "inp0300303";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.4仲裁委员会申请仲裁");
                    inputId = "inp0300304";
                    CompareElementByInputId(inputId, "第三章 合同条款及格式", "第三部分 专用条款-20.4人民法院起诉");
                }
                
            }
        }
        #endregion

        #region 第四章 工程量清单说明
        /// <summary>
        /// Bill-of-quantities notes chapter. The free-text notes go through
        /// CompareElementByInputId. The two 1.5 fields hold codes, so they are compared inline, and
        /// the codes are turned into display text with CommonUtils.GetProjectTypeValue and
        /// CommonUtils.GetCJMBValue before the row is recorded.
        /// </summary>
        private void CheckSectionFour()
        {
            //1.4 补充子目工程量计算规则及子目工作内容说明
            string inputId = "inp0400081";
            // The order of these calls places 1.4 before 2.4, 2.5 and 3, and the 1.5 fields last;
            // this only sets row order.
            CompareElementByInputId(inputId, "第四章 工程量清单说明", "1.4 补充子目工程量计算规则及子目工作内容说明");

            //2.4 暂列金额的数量及拟用子目的说明
            inputId = "inp0400001";
            CompareElementByInputId(inputId, "第四章 工程量清单说明", "2.4 暂列金额的数量及拟用子目的说明");

            //2.5 暂估价的数量及拟用子目的说明
            inputId = "inp0400002";
            CompareElementByInputId(inputId, "第四章 工程量清单说明", "2.5 暂估价的数量及拟用子目的说明");

            //3 其他说明
            inputId = "inp0400003";
            CompareElementByInputId(inputId, "第四章 工程量清单说明", "3. 其他说明");

            //1.5 本工程质量创建目标及按质论价费用计取标准-工程类别
            inputId = "inp0400082";
            // Inline version of CompareElementByInputId. The values are copied out only when both
            // entries exist and differ, so a missing entry or an unchanged value leaves both
            // strings empty and takes the reset branch.
            HtmlEVal _htmlobj_old;
            HtmlEVal _htmlobj_new;
            string _Value1 = "";
            string _Value2 = "";
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                _Value1 = _htmlobj_old.Html_Value;
                _Value2 = _htmlobj_new.Html_Value;
            }
            // The strings can differ only if the block above captured a change. The raw codes
            // decide whether there is a change; the mapped text only decides what AddCompareInfo
            // shows and diffs.
            if (_Value2 != _Value1)
            {
                // Both codes are mapped before diffing, so the row compares display names. If two
                // different codes map to the same text, AddCompareInfo finds no difference and
                // adds nothing, while the element is still colored red on the next line.
                AddCompareInfo("第四章 工程量清单说明", "1.5 本工程质量创建目标及按质论价费用计取标准-工程类别", CommonUtils.GetProjectTypeValue(_Value1), CommonUtils.GetProjectTypeValue(_Value2));
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "red", inputId });
            }
            else
            {
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "reset", inputId });
            }
            //1.5 本工程质量创建目标及按质论价费用计取标准-创建目标
            inputId = "inp0400083";
            // Both holders are emptied again so a value captured for the project-type field cannot
            // carry into the target-field comparison.
            _Value1 = "";
            _Value2 = "";
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                _Value1 = _htmlobj_old.Html_Value;
                _Value2 = _htmlobj_new.Html_Value;
            }
            if (_Value2 != _Value1)
            {
                // Same pattern as above, with the target code mapped through
                // CommonUtils.GetCJMBValue.
                AddCompareInfo("第四章 工程量清单说明", " 1.5 本工程质量创建目标及按质论价费用计取标准-创建目标", CommonUtils.GetCJMBValue(_Value1), CommonUtils.GetCJMBValue(_Value2));

                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "red", inputId });
            }
            else
            {
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "reset", inputId });
            }

        }
        #endregion

        #region 第五章 图纸
        /// <summary>
        /// Drawings chapter: a yes/no pair for an electronic copy, one change flag for the drawings
        /// content, then the drawing purchase period, daily hours, address, method and price as
        /// plain inputs.
        /// </summary>
        private void CheckSectionFive()
        {
            //第五章  图  纸
            //是否提供图纸的电子版
            CompareElementByInputId("第五章  图  纸", "是否提供图纸的电子版", "inp0500013", "是", "inp0500014", "否");
            //招标文件图纸内容
            HtmlEVal _htmlobj_old;
            // The drawings entry is looked up by the id drawings in both lists, outside the
            // generic helper.
            HtmlEVal _htmlobj_new;
            // The drawings are compared as one stored value per version. Only a change is
            // reported, with an empty old value and a fixed message, and no element is colored.
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "drawings");
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "drawings");
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                AddCompareInfo("第五章 图纸", "图纸内容", "", "图纸内容有变化");
            }

            // Purchase start and end dates and the morning and afternoon hours are separate
            // inputs, each producing its own row when changed.
            string inputId = "inp0500011";
            CompareElementByInputId(inputId, "第五章  图  纸", "起始日期");
            inputId = "inp0500012";
            CompareElementByInputId(inputId, "第五章  图  纸", "结束日期");
            inputId = "inp0500001";
            CompareElementByInputId(inputId, "第五章  图  纸", "每日上午开始时间");
            inputId = "inp0500002";
            CompareElementByInputId(inputId, "第五章  图  纸", "每日上午结束时间");
            inputId = "inp0500003";
            CompareElementByInputId(inputId, "第五章  图  纸", "每日下午开始时间");
            inputId = "inp0500004";
            CompareElementByInputId(inputId, "第五章  图  纸", "每日下午结束时间");
            inputId = "inp0500005";
            CompareElementByInputId(inputId, "第五章  图  纸", "详细地址");
            // input1003 uses a different prefix from the surrounding inp05 ids; the lookup is
            // exact, so the string must match the stored Html_Id.
            inputId = "input1003";
            CompareElementByInputId(inputId, "第五章  图  纸", "购买方式");
            inputId = "inp0500006";
            CompareElementByInputId(inputId, "第五章  图  纸", "(押金/售价)");
        }
        #endregion

        #region 第六章  技术标准和要求
        /// <summary>
        /// Technical standards exist only as an uploaded PDF. A change is detected solely when the
        /// stored file path differs, so a different file stored under the same path is not
        /// reported.
        /// </summary>
        private void CheckSectionSix()
        {
            if (Global_ZB._Project._ZhengWen_Old.JiShuBiaoZhunHeYaoQiu_PDF_FileFullPath != Global_ZB._Project._ZhengWen.JiShuBiaoZhunHeYaoQiu_PDF_FileFullPath)
            {
                AddCompareInfo("第六章 技术标准和要求", "技术标准和要求", "", "技术标准和要求内容变化");
            }
        }
        #endregion

        #region 第七章投标文件
        /// <summary>
        /// Empty body: chapter seven contributes no rows.
        /// </summary>
        private void CheckSectionSeven()
        {
        }
        #endregion

        #region 第八章 施工组织设计
        /// <summary>
        /// Empty body: chapter eight contributes no rows.
        /// </summary>
        private void CheckSectionEight()
        {
        }
        #endregion

        #region 第十一章 暂估价
        /// <summary>
        /// Empty body: chapter eleven contributes no rows.
        /// </summary>
        private void CheckSectionElevn()
        {
        }
        #endregion

        #region “清单总说明”
        /// <summary>
        /// The quantity-list general notes are also compared by PDF path only; a different path
        /// adds one fixed-message row under 工程量清单.
        /// </summary>
        private void CheckQdsm()
        {
            if (Global_ZB._Project._ZongShuoMingBianZhi_Old.PDFFilePath != Global_ZB._Project._ZongShuoMingBianZhi.PDFFilePath)
            {
                AddCompareInfo("工程量清单", "清单总说明", "", "清单总说明内容变化");
            }
        }
        #endregion

        //工程量清单-清单文件
        private void CheckZBQdFile()
        {
            // Compares the quantity-list XML file path the same way; the content inside the XML is
            // not inspected here.
            if (Global_ZB._Project._GongChengLiangQD_Old.Xml_FilePath != Global_ZB._Project._GongChengLiangQD.Xml_FilePath)
            {
                AddCompareInfo("工程量清单", "工程量清单", "", "工程量清单内容变化");
            }
        }

        #region 第二章 评标办法
        /// <summary>
        /// Evaluation-method chapter. It mixes radio pairs, check-box lists and plain inputs. The
        /// construction-design score is gated on the old two-stage settings. ValiData.SG_Analysis
        /// runs before the serialized review-standard lists are compared, and the chapter ends with
        /// the base-price and reasonableness inputs.
        /// </summary>
        private void CheckSectionTwo()
        {
            //评标入围方法和数量
            CompareElementByInputId("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-评标入围方法", "inp1801004", "直接确定", "inp1801005", "随机抽取确定");
            // Each check-box list compares box by box. The row lists every checked method name on
            // both sides, joined with 、, so it shows the full old and new selections even when
            // only one box changed.
            AddCompareCheckBoxList("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-评标入围方法-直接确定", new string[] { "inp18010041", "inp18010042", "inp18010043", "inp18010044", "inp18010045" }, new string[] { "方法一", "方法二", "方法三", "方法四", "方法五" });
            AddCompareCheckBoxList("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-评标入围方法-随机抽取确定", new string[] { "inp18010051", "inp18010052", "inp18010053", "inp18010054", "inp18010055" }, new string[] { "方法一", "方法二", "方法三", "方法四", "方法五" });
            AddCompareCheckBoxList("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-4、评标入围结果的重新确定", new string[] { "inp1801010", "inp1801011", "inp1801012", "inp1801013" }, new string[] { "不因任何情形而改变", "因招投标当事人质疑、投诉而重新确定", "因评委评审错误而重新确定", "因评委计算错误而重新确定" });
            // Three-argument overload: the id comes first, then chapter and title. The
            // six-argument pair overload above takes chapter and title first, so the argument
            // order tells the two apart.
            CompareElementByInputId("inp1801006", "第二章 评标办法", "评标办法前附表-2.2.1-评标入围方法-各方法中R取值");
            CompareElementByInputId("inp1801008", "第二章 评标办法", "评标办法前附表-2.2.1-评标入围方法-平均值以上");
            CompareElementByInputId("inp1801009", "第二章 评标办法", "评标办法前附表-2.2.1-评标入围方法-平均值以下");
            // Methods four and five each have their own G1/G2 radio pair with distinct ids; both
            // use the same two labels.
            CompareElementByInputId("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-方法四其中G1和G2值的取值参照", "inp201001", "低价排序法", "inp201002", "均值入围法");
            CompareElementByInputId("第二章 评标办法", "评标办法前附表-2.1.2-评标入围方法和数量-方法五其中G1和G2值的取值参照", "inp201003", "低价排序法", "inp201004", "均值入围法");
            #region 评分分值
            string inputId = "inp020001";
            // Gated on the old basic info only. When two-stage evaluation and design review are
            // both 1, the carry-over pair and the design score are compared. When two-stage is 0,
            // only the score is compared. With two-stage 1 and design review not 1, inp020001 is
            // skipped.
            if ((Global_ZB._Project._BasicInfo_Old.SG_CaiYong2JieDuanKaiPB == 1 && Global_ZB._Project._BasicInfo_Old.SG_SheJiPingShenBF == 1))
            {
                // The carry-over pair uses inp0200013 for 带入 and inp0200014 for 不带入.
                CompareElementByInputId("第二章 评标办法", "评标办法前附表-2.2.1-技术标评分是否带入第二阶段", "inp0200013", "带入", "inp0200014", "不带入");
                CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-施工组织设计分值");
            }
            else if (Global_ZB._Project._BasicInfo_Old.SG_CaiYong2JieDuanKaiPB == 0)
            {
                CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-施工组织设计分值");
            }
            inputId = "inp020002";
            CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-投标人业绩分值");
            inputId = "inp020003";
            CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-投标报价分值");
            inputId = "inp020004";
            CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-其他评分因素分值");
            inputId = "inp020005";
            CompareElementByInputId(inputId, "第二章 评标办法", "评标办法前附表-2.2.1-合理性评分分值");
            #endregion
            // Deviation scoring: the total and the deductions per 1% above and below the base
            // price are compared as raw text.
            CompareElementByInputId("inp0200017", "第二章 评标办法", "评标办法前附表-2.2.4.3-报价评审偏差总分");
            CompareElementByInputId("inp0200018", "第二章 评标办法", "评标办法前附表-2.2.4.3-偏离评标基准价的的每增加1%扣分");
            CompareElementByInputId("inp0200019", "第二章 评标办法", "评标办法前附表-2.2.4.3-偏离评标基准价的的每降低1%扣分");
            //响应性评审中的经批准的其他要求
            HtmlEVal _htmlobj_old;
            HtmlEVal _htmlobj_new;
            // Three separate inputs share one title. Each differing one adds its own row directly
            // through AddCompareInfo, without coloring its page element.
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp0200010");
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "inp0200010");
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                AddCompareInfo("第二章 评标办法", "2.1.3 响应性评审中的经批准的其他要求", _htmlobj_old.Html_Value, _htmlobj_new.Html_Value);
            }
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp0200011");
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "inp0200011");
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                AddCompareInfo("第二章 评标办法", "2.1.3 响应性评审中的经批准的其他要求", _htmlobj_old.Html_Value, _htmlobj_new.Html_Value);
            }
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp0200012");
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "inp0200012");
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                AddCompareInfo("第二章 评标办法", "2.1.3 响应性评审中的经批准的其他要求", _htmlobj_old.Html_Value, _htmlobj_new.Html_Value);
            }

            // Called before the review-standard comparison below. Any exception from it is
            // discarded, so the remaining checks of this chapter still run.
            try
            {
                ValiData.SG_Analysis();
            }
            catch (Exception) { }

            // Old and new review-standard lists are serialized with CommonUtils.DataTable2Json and
            // compared as strings. Any difference yields one fixed-message row rather than
            // per-item detail.
            if (CommonUtils.DataTable2Json(Global_ZB._Project._Lst_SG_PingShenBiaoZhun_Old) != CommonUtils.DataTable2Json(Global_ZB._Project._Lst_SG_PingShenBiaoZhun))
            {
                // The new basic info's PBFF picks the label: 2 reports the construction-design
                // scoring standard, and any other value reports the construction plan and
                // technical measures.
                if (Global_ZB._Project._BasicInfo.PBFF == 2)
                    AddCompareInfo("第二章 评标办法", "2.2.4(1) 施工组织设计评分标准", "", "施工组织设计评分标准内容变化");
                else
                    AddCompareInfo("第二章 评标办法", "2.1.4 施工方案与技术措施", "", "施工方案与技术措施内容变化");
            }

            // Two ids carry base-price methods under different clause numbers; each is compared
            // independently, so both can appear.
            CompareElementByInputId("inp0900120", "第二章 评标办法", "2.2.2 评标基准价计算方法");
            CompareElementByInputId("inp0900021", "第二章 评标办法", "2.2 评标基准价计算方法");
            CompareElementByInputId("inp0200020", "第二章 评标办法", "2.2.4(5) 合理性评分");
        }
        #endregion

        #region 添加对比信息
        /// <summary>
        ///  新旧值对比
        /// </summary>
        /// <param name="ContextId">章/条款</param>
        /// <param name="TitleContext">条款</param>
        /// <param name="OldValue">原来值</param>
        /// <param name="ChangedValue">修改后值</param>
        public void AddCompareInfo(string ContextId, string TitleContext, string OldValue, string ChangedValue)
        {
            // isDiff becomes true only when some difference was wrapped in a font tag or one side
            // is empty. No row is added otherwise, so passing equal texts adds nothing.
            bool isDiff = false;

            // sbFistStr collects the old text with differing runs in blue font tags, and secondStr
            // the new text with runs in red. Both end up as the row's content.
            StringBuilder sbFistStr = new StringBuilder();
            StringBuilder secondStr = new StringBuilder();

            // Null is treated as empty so the trim and length logic below works; a pair that is
            // empty or null on both sides ends at the early return.
            if (OldValue == null)
                OldValue = "";

            if (ChangedValue == null)
                ChangedValue = "";

            // Leading and trailing whitespace is trimmed first, so values that differ only at the
            // ends compare equal.
            char[] fistStr_char = OldValue.Trim().ToCharArray();
            char[] secondStr_char = ChangedValue.Trim().ToCharArray();

            int fistCharIndex = 0;
            int secondCharIndex = 0;

            int fistCharLength = fistStr_char.Length;
            int secondCharLength = secondStr_char.Length;

            // True while a font tag is open on both builders. It is opened on the first mismatch
            // and closed on the next match, always on both sides together.
            bool charMarkedDiff = false;

            // Both sides empty after trimming: nothing to show and no row.
            if (fistCharLength == 0 && secondCharLength == 0)
            {
                return;
            }

  

            // Positional walk: on non-whitespace characters both indices advance together, with no
            // realignment, so an inserted character pushes every later one into the mismatch run.
            // Example: old abcd against new axbcd matches a, then marks bcd against xbcd as one
            // run.
            while (fistCharLength > fistCharIndex && secondCharLength > secondCharIndex)
            {
                // Space, CR or LF on the old side is copied and skipped on that side alone. This
                // test comes first, so old whitespace is consumed before new-side whitespace.
                // Example: old 'a b' against new 'ab' yields no difference and no row. Tabs are
                // compared as normal characters.
                if (fistStr_char[fistCharIndex] == ' ' || fistStr_char[fistCharIndex] == '\r' || fistStr_char[fistCharIndex] == '\n')
                {
                    sbFistStr.Append(fistStr_char[fistCharIndex]);
                    fistCharIndex++;
                }
                else if (secondStr_char[secondCharIndex] == ' ' || secondStr_char[secondCharIndex] == '\r' || secondStr_char[secondCharIndex] == '\n')
                {
                    secondStr.Append(secondStr_char[secondCharIndex]);
                    secondCharIndex++;
                }
                else
                {
                    // Equal characters: an open mismatch run is closed on both sides before the
                    // character is appended, so each builder's tags stay paired.
                    if (fistStr_char[fistCharIndex] == secondStr_char[secondCharIndex])
                    {
                        if (charMarkedDiff)
                        {
                            sbFistStr.Append("</font>");
                            sbFistStr.Append(fistStr_char[fistCharIndex]);

                            secondStr.Append("</font>");
                            secondStr.Append(secondStr_char[secondCharIndex]);

                            charMarkedDiff = false;
                        }
                        else
                        {

                            sbFistStr.Append(fistStr_char[fistCharIndex]);
                            secondStr.Append(secondStr_char[secondCharIndex]);
                        }
                    }
                    else
                    {
                        // First mismatch of a run: blue opens on the old side and red on the new
                        // side before the two characters are appended. Example: old abc against
                        // new axc gives old a, blue b, c and new a, red x, c.
                        if (!charMarkedDiff)
                        {
                            sbFistStr.Append("<font style=\"color:Blue\">");
                            sbFistStr.Append(fistStr_char[fistCharIndex]);

                            secondStr.Append("<font style=\"color:Red\">");
                            secondStr.Append(secondStr_char[secondCharIndex]);
                            // Marking any mismatch is enough for a row to be recorded at the end.
                            isDiff = true;
                            charMarkedDiff = true;
                        }
                        else
                        {
                            sbFistStr.Append(fistStr_char[fistCharIndex]);
                            secondStr.Append(secondStr_char[secondCharIndex]);
                        }
                    }
                    // Both indices advance only on this path, which keeps the two texts paired by
                    // position.
                    fistCharIndex++;
                    secondCharIndex++;
                }
            }

            // The old side is empty after trimming; the new side cannot also be empty because of
            // the early return. The whole new text becomes one red run.
            if (fistCharLength == 0)
            {
                secondStr.Append("<font style=\"color:Red\">");
                foreach (var item in secondStr_char)
                {
                    secondStr.Append(item);
                }
                secondStr.Append("</font>");
                isDiff = true;
            }
            else if (secondCharLength == 0)
            {
                // The new side is empty: the whole old text becomes one blue run, so a cleared
                // field still produces a row.
                isDiff = true;
                sbFistStr.Append("<font style=\"color:Blue\">");
                foreach (var item in fistStr_char)
                {
                    sbFistStr.Append(item);
                }
                sbFistStr.Append("</font>");
            }
            else
            {
                // Both sides are non-empty; the loop stopped when one ran out, and each side's
                // leftover is appended here. An open run absorbs the leftover before its tag
                // closes; otherwise a non-empty leftover gets its own run. Example: old abc
                // against new ab leaves c in a blue run on the old side only.
                if (fistCharLength >= fistCharIndex)
                {
                    // A run still open from the loop must be closed on each builder, which is why
                    // each side appends its closing tag here even with no leftover characters.
                    if (charMarkedDiff)
                    {
                        for (int i = fistCharIndex; i < fistCharLength; i++)
                        {
                            sbFistStr.Append(fistStr_char[i]);
                        }
                        sbFistStr.Append("</font>");
                        isDiff = true;
                    }
                    else
                    {
                        if (fistCharLength > fistCharIndex)
                        {
                            sbFistStr.Append("<font style=\"color:Blue\">");
                            for (int i = fistCharIndex; i < fistCharLength; i++)
                            {
                                sbFistStr.Append(fistStr_char[i]);
                            }
                            sbFistStr.Append("</font>");
                            isDiff = true;
                        }
                    }
                }

                // The same leftover handling for the new side, using red for a new run.
                if (secondCharLength >= secondCharIndex)
                {
                    if (charMarkedDiff)
                    {
                        for (int i = secondCharIndex; i < secondCharLength; i++)
                        {
                            secondStr.Append(secondStr_char[i]);
                        }
                        secondStr.Append("</font>");
                        isDiff = true;
                    }
                    else
                    {
                        if (secondCharLength > secondCharIndex)
                        {
                            secondStr.Append("<font style=\"color:Red\">");
                            for (int i = secondCharIndex; i < secondCharLength; i++)
                            {
                                secondStr.Append(secondStr_char[i]);
                            }
                            secondStr.Append("</font>");
                            isDiff = true;
                        }
                    }

                }
            }




            // Only a marked difference adds a row. The plain and HTML content fields receive the
            // same tagged strings, and ZhangJie and BiaoTi take the caller's chapter and title as
            // passed.
            if (isDiff)
                Global_ZB._Project.CompareInfoTable.Add(new PrileRia.Model.EntityZB.DYCompare()
                {
                    ZhangJie = ContextId,
                    BiaoTi = TitleContext,
                    Content_Old = sbFistStr.ToString(),
                    Content_New = secondStr.ToString(),
                    Content_HtmlOld = sbFistStr.ToString(),
                    Content_HtmlNew = secondStr.ToString()

                });
        }

        /// <summary>
        /// Display mapping for flags: null gives an empty string, 1 gives 是, and any other value
        /// gives 否.
        /// </summary>
        private string selectBool(string txtBool)
        {
            string txtSel = "";
            if (txtBool != null)
            {
                switch (txtBool)
                {
                    case "1":
                        txtSel = "是";
                        break;
                    default:
                        txtSel = "否";
                        break;
                }
            }
            return txtSel;
        }



        #region 第一章 投标人须知

        /// <summary>
        /// Overview fields held directly on _BasicInfo_Old and _BasicInfo rather than in the
        /// HtmlEVal lists. Each field is compared with != first and formatted only when different;
        /// the rows carry an empty chapter string, and nothing is colored because no page id is
        /// used.
        /// </summary>
        private void CheckSectionGaiShu()
        {


            if (Global_ZB._Project._BasicInfo_Old.BZR_Name != Global_ZB._Project._BasicInfo.BZR_Name)
            {
                AddCompareInfo("", "招标文件编制人姓名", Global_ZB._Project._BasicInfo_Old.BZR_Name, Global_ZB._Project._BasicInfo.BZR_Name);
            }
            if (Global_ZB._Project._BasicInfo_Old.BZR_ZhiCheng != Global_ZB._Project._BasicInfo.BZR_ZhiCheng)
            {
                // Titles and registration codes are shown through the CommonUtils lookup helpers,
                // so the row lists display text instead of stored codes.
                AddCompareInfo("", "招标文件编制人职称", CommonUtils.GetRyZhiCheng(Global_ZB._Project._BasicInfo_Old.BZR_ZhiCheng.ToString()), CommonUtils.GetRyZhiCheng(Global_ZB._Project._BasicInfo.BZR_ZhiCheng.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.BZR_ZhuCeZiGe != Global_ZB._Project._BasicInfo.BZR_ZhuCeZiGe)
            {
                AddCompareInfo("", "招标文件编制人注册资格", CommonUtils.selectBZRZhuCeZiGe(Global_ZB._Project._BasicInfo_Old.BZR_ZhuCeZiGe.ToString()), CommonUtils.selectBZRZhuCeZiGe(Global_ZB._Project._BasicInfo.BZR_ZhuCeZiGe.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.BZR_ShangGangZhengShu != Global_ZB._Project._BasicInfo.BZR_ShangGangZhengShu)
            {
                AddCompareInfo("", "招标文件编制人上岗证号", Global_ZB._Project._BasicInfo_Old.BZR_ShangGangZhengShu, Global_ZB._Project._BasicInfo.BZR_ShangGangZhengShu);
            }
            // The date is compared as a whole value but shown as yyyy-MM-dd. A difference only in
            // the time of day gives identical texts, and AddCompareInfo records nothing.
            if (Global_ZB._Project._BasicInfo_Old.ZBWJ_FaShouRiQi != Global_ZB._Project._BasicInfo.ZBWJ_FaShouRiQi)
            {
                AddCompareInfo("", "招标文件发售日期", Global_ZB._Project._BasicInfo_Old.ZBWJ_FaShouRiQi.ToString("yyyy-MM-dd"), Global_ZB._Project._BasicInfo.ZBWJ_FaShouRiQi.ToString("yyyy-MM-dd"));
            }
            if (Global_ZB._Project._BasicInfo_Old.ZBWJ_FaShouZBFileTime != Global_ZB._Project._BasicInfo.ZBWJ_FaShouZBFileTime)
            {
                AddCompareInfo("", "招标文件发售时间", Global_ZB._Project._BasicInfo_Old.ZBWJ_FaShouZBFileTime.ToString(), Global_ZB._Project._BasicInfo.ZBWJ_FaShouZBFileTime.ToString());
            }
            if (Global_ZB._Project._BasicInfo_Old.DaYi_EndRiQi != Global_ZB._Project._BasicInfo.DaYi_EndRiQi)
            {
                AddCompareInfo("", "答疑截止日期", Global_ZB._Project._BasicInfo_Old.DaYi_EndRiQi.ToString("yyyy-MM-dd"), Global_ZB._Project._BasicInfo.DaYi_EndRiQi.ToString("yyyy-MM-dd"));
            }
            if (Global_ZB._Project._BasicInfo_Old.DaYi_EndOverTime != Global_ZB._Project._BasicInfo.DaYi_EndOverTime)
            {
                AddCompareInfo("", "答疑截止时间", Global_ZB._Project._BasicInfo_Old.DaYi_EndOverTime, Global_ZB._Project._BasicInfo.DaYi_EndOverTime.ToString());
            }
            if (Global_ZB._Project._BasicInfo_Old.ZhaoBiaoFileFeiYong != Global_ZB._Project._BasicInfo.ZhaoBiaoFileFeiYong)
            {
                AddCompareInfo("", "招标文件费用", Global_ZB._Project._BasicInfo_Old.ZhaoBiaoFileFeiYong.ToString(), Global_ZB._Project._BasicInfo.ZhaoBiaoFileFeiYong.ToString());
            }
            // Flag fields are turned into text and then into 是 or 否 with selectBool, so any value
            // other than 1 reads as 否.
            if (Global_ZB._Project._BasicInfo_Old.SFXuYaoXMFuZeRenDaBian != Global_ZB._Project._BasicInfo.SFXuYaoXMFuZeRenDaBian)
            {
                AddCompareInfo("", "是否需要项目负责人答辩", selectBool(Global_ZB._Project._BasicInfo_Old.SFXuYaoXMFuZeRenDaBian.ToString()), selectBool(Global_ZB._Project._BasicInfo.SFXuYaoXMFuZeRenDaBian.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.SFBenSiJiZhengFuTouZiXiangMu != Global_ZB._Project._BasicInfo.SFBenSiJiZhengFuTouZiXiangMu)
            {
                AddCompareInfo("", "是否本市各级政府投资工程建设项目", selectBool(Global_ZB._Project._BasicInfo_Old.SFBenSiJiZhengFuTouZiXiangMu.ToString()), selectBool(Global_ZB._Project._BasicInfo.SFBenSiJiZhengFuTouZiXiangMu.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.SFShiQuCaiZhengQuanETouZi != Global_ZB._Project._BasicInfo.SFShiQuCaiZhengQuanETouZi)
            {
                AddCompareInfo("", "是否市和区（县）财政全额投资项目", selectBool(Global_ZB._Project._BasicInfo_Old.SFShiQuCaiZhengQuanETouZi.ToString()), selectBool(Global_ZB._Project._BasicInfo.SFShiQuCaiZhengQuanETouZi.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.SFCaiyongYuanChengPB != Global_ZB._Project._BasicInfo.SFCaiyongYuanChengPB)
            {
                AddCompareInfo("", "是否采用远程评标", selectBool(Global_ZB._Project._BasicInfo_Old.SFCaiyongYuanChengPB.ToString()), selectBool(Global_ZB._Project._BasicInfo.SFCaiyongYuanChengPB.ToString()));
            }
            if (Global_ZB._Project._BasicInfo_Old.txtHeTong != Global_ZB._Project._BasicInfo.txtHeTong)
            {
                // Index table for txtHeTong: 0 gives an empty label, 1 gives 示范合同 and 2 gives
                // 自拟合同. The lookup needs both values in the range 0 to 2.
                string[] sel_souce = { "", "示范合同", "自拟合同" };

                AddCompareInfo("", "采用合同格式", sel_souce[Global_ZB._Project._BasicInfo_Old.txtHeTong], sel_souce[Global_ZB._Project._BasicInfo.txtHeTong]);

            }
        }



        /// <summary>
        /// CheckBoxLIst对比
        /// </summary>
        /// <param name="inputIdList"></param>
        private void AddCompareCheckBoxList(string ContextId, string TitleContext, string[] inputIdList, string[] valueList)
        {
            // sbFistStr gathers labels checked in the new version and secondStr those checked in
            // the old one. The final call passes secondStr as the old value and sbFistStr as the
            // new value, so despite the crossed names the row reads old then new.
            StringBuilder sbFistStr = new StringBuilder();
            StringBuilder secondStr = new StringBuilder();
            bool isDiff = false;

            // inputIdList and valueList are parallel arrays: label i describes box i, so both must
            // keep the same length and order.
            for (int i = 0; i < inputIdList.Length; i++)
            {
                // Any exception for one box, such as from a missing entry, is swallowed by the
                // empty catch, and the loop goes on to the next box.
                try
                {
                    string inputId = inputIdList[i];
                    HtmlEVal _htmlobj_old;
                    HtmlEVal _htmlobj_new;

                    _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
                    _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);

                    // Changed box: mark it with Bred and list its label on whichever side holds 1.
                    // Example: old {方法一} and new {方法一, 方法二} give old text 方法一 and new text
                    // 方法一、方法二.
                    if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
                    {
                        DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Bred", inputId });
                        isDiff = true;
                        if (_htmlobj_new.Html_Value == "1")
                        {
                            if (sbFistStr.Length == 0)
                                sbFistStr.Append(valueList[i]);
                            else
                                sbFistStr.Append("、" + valueList[i]);
                        }
                        if (_htmlobj_old.Html_Value == "1")
                        {
                            if (secondStr.Length == 0)
                                secondStr.Append(valueList[i]);
                            else
                                secondStr.Append("、" + valueList[i]);
                        }

                    }
                    else
                    {
                        // Unchanged box: reset its mark and, if it is checked, list it on both
                        // sides so the row shows the full selection; the shared parts then match
                        // in the diff.
                        DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Breset", inputId });
                        if (_htmlobj_new.Html_Value == "1" || _htmlobj_old.Html_Value == "1")
                        {
                            if (sbFistStr.Length == 0)
                                sbFistStr.Append(valueList[i]);
                            else
                                sbFistStr.Append("、" + valueList[i]);

                            if (secondStr.Length == 0)
                                secondStr.Append(valueList[i]);
                            else
                                secondStr.Append("、" + valueList[i]);
                        }
                    }
                }
                catch { }
            }

            // A row is added only when at least one box changed. AddCompareInfo then diffs the
            // joined label strings, so in the example above only 、方法二 is marked red on the new
            // side.
            if (isDiff)
            {
                AddCompareInfo(ContextId, TitleContext, secondStr.ToString(), sbFistStr.ToString());
            }
        }


        /// <summary>
        /// 控件值对比
        /// </summary>
        /// <param name="inputId">控件ID</param>
        /// <param name="ContextId">章/条款</param>
        /// <param name="TitleContext">条款</param>
        private void CompareElementByInputId(string inputId, string ContextId, string TitleContext)
        {
            #region 对比流程和结果
            // Generic single-input comparison used throughout. List.Find returns the first entry
            // with this Html_Id or null, so an id present in only one list is treated as
            // unchanged.
            HtmlEVal _htmlobj_old;
            HtmlEVal _htmlobj_new;




            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                // Records the raw stored values, then colors the element red. The color is set
                // whenever the raw values differ, even when AddCompareInfo finds only whitespace
                // differences and adds no row.
                AddCompareInfo(ContextId, TitleContext, _htmlobj_old.Html_Value, _htmlobj_new.Html_Value);
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "red", inputId });
            }
            else
            {
                // Sends reset for every compared element that did not change, including ids
                // missing from either list.
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "reset", inputId });
            }
            #endregion
        }

        /// <summary>
        /// Compares a pair of boxes and reports a label for each version: showValue1 when box 1
        /// holds 1 and box 2 holds 0, otherwise showValue2.
        /// </summary>
        private void CompareElementByInputId(string ContextId, string TitleContext, string checkBoxId1, string showValue1, string checkBoxId2, string showValue2)
        {
            #region 对比流程和结果
            HtmlEVal _htmlobj_old_1;
            HtmlEVal _htmlobj_old_2;
            HtmlEVal _htmlobj_new_1;
            HtmlEVal _htmlobj_new_2;


            _htmlobj_old_1 = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == checkBoxId1);
            _htmlobj_old_2 = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == checkBoxId2);
            _htmlobj_new_1 = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == checkBoxId1);
            _htmlobj_new_2 = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == checkBoxId2);

            // Both boxes are reset before the comparison, so a pair stays unmarked unless a change
            // is found below.
            DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Breset", checkBoxId1 });
            DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Breset", checkBoxId2 });

            // All four entries must exist; otherwise the pair is skipped and stays reset.
            if (_htmlobj_old_1 != null && _htmlobj_new_1 != null && _htmlobj_old_2 != null && _htmlobj_new_2 != null)
            {
                // A change is reported only when both boxes differ between versions; a change in
                // just one box records nothing. Example: old 1/0 and new 0/1 give showValue1
                // against showValue2.
                if (_htmlobj_old_1.Html_Value != _htmlobj_new_1.Html_Value && _htmlobj_old_2.Html_Value != _htmlobj_new_2.Html_Value)
                {
                    DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Bred", checkBoxId1 });
                    DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "Bred", checkBoxId2 });

                    string value1 = "";
                    // Any combination other than box 1 checked with box 2 unchecked, including
                    // both unchecked, shows showValue2.
                    if (_htmlobj_old_1.Html_Value == "1" && _htmlobj_old_2.Html_Value == "0")
                        value1 = showValue1;
                    else
                        value1 = showValue2;

                    string value2 = "";
                    if (_htmlobj_new_1.Html_Value == "1" && _htmlobj_new_2.Html_Value == "0")
                        value2 = showValue1;
                    else
                        value2 = showValue2;

                    AddCompareInfo(ContextId, TitleContext, value1, value2);
                }
            }
            #endregion
        }

        /// <summary>
        /// Bid-deposit checks for chapter one, called from CheckSectionOne. It compares the amount,
        /// the bank code and the collection radio pair. Then, depending on which collection option
        /// is set in the new version, it compares one of two deposit-form box lists plus, for one
        /// option, the account fields.
        /// </summary>
        private void GetTBBZJCheckInfo()
        {
            string inputId = "inp01050";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.4.1-投标保证金的金额");

            // In this block _Value2 receives the old value and _Value1 the new one. The call below
            // passes _Value2 first, so after both are mapped through CommonUtils.GetBankValue the
            // row still reads old then new.
            inputId = "inp010007";
            string _Value1 = "";
            string _Value2 = "";
            HtmlEVal _htmlobj_old;
            HtmlEVal _htmlobj_new;
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
            {
                _Value2 = _htmlobj_old.Html_Value;
                _Value1 = _htmlobj_new.Html_Value;
            }
            if (_Value1 != _Value2)
            {
                AddCompareInfo("第一章 投标人须知", "投标人须知前附表-3.4.1-投标保证金委托单位", CommonUtils.GetBankValue(_Value2), CommonUtils.GetBankValue(_Value1));
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "red", inputId });
            }
            else
            {
                DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "reset", inputId });
            }

            // Centre-collection radio pair: inp01051 maps to 是 and inp01052 to 否. The same ids
            // decide which form list is compared below.
            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-1.12-委托交易中心代收代退", "inp01051", "是", "inp01052", "否");



            //投标保证金的形式- 委托交易中心代收代退
            inputId = "inp01051";
            // The branch follows the new version's choice; the old choice is not consulted, so
            // only the form list for the current option is compared.
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_new != null && _htmlobj_new.Html_Value == "1")
            {
                AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-1.12-投标保证金的形式", new string[] {
                "inp010008", "inp010009", "inp010010", "inp010011"
            }, new string[] { "电汇", "转帐支票", "汇票", "银行保函" });
            }

            // 投标保证金的形式-不委托交易中心代收代退
            inputId = "inp01052";
            // Both form lists report under the same title. The two tests are independent, so both
            // lists run if both options hold 1 in the new version.
            _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
            if (_htmlobj_new != null && _htmlobj_new.Html_Value == "1")
            {
                AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-1.12-投标保证金的形式", new string[] {
                "inp010017", "inp010018", "inp010019", "inp010020", "inp010021", "inp010022"
                }, new string[] { "现金", "支票", "银行本票", "银行汇票", "电汇", "银行保函" });

                // The account, holder, payee and bank inputs are compared only on this branch,
                // where the new version does not use centre collection.
                inputId = "inp0500007";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.4.1-投标保证金帐号");
                inputId = "inp0500008";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.4.1-投标保证金户名");
                inputId = "inp0500009";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.4.1-投标保证金收款单位");
                inputId = "inp0500010";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.4.1-开户银行");
            }
        }

        /// <summary>
        /// Opening-location comparison. The stored code is mapped with
        /// CommonUtils.GetKaiBiaoAddrValue for display, and any exception is discarded so
        /// CheckSectionOne continues.
        /// </summary>
        private void GetKaiBiaoAddr()
        {
            try
            {
                string inputId = "inp010059";
                HtmlEVal _htmlobj_old;
                HtmlEVal _htmlobj_new;
                _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == inputId);
                _htmlobj_new = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == inputId);
                if (_htmlobj_old != null && _htmlobj_new != null && _htmlobj_old.Html_Value != _htmlobj_new.Html_Value)
                {
                    AddCompareInfo("第一章 投标人须知", "投标人须知前附表-5.1.1-开标地点", CommonUtils.GetKaiBiaoAddrValue(_htmlobj_old.Html_Value), CommonUtils.GetKaiBiaoAddrValue(_htmlobj_new.Html_Value));
                    DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "red", inputId });
                }
                else
                {
                    DaYiWebBrowser?.Document?.InvokeScript("Sw_Color", new object[] { "reset", inputId });
                }

            }
            catch { }
        }


        /// <summary>
        /// Cover and chapter one. Mostly single inputs and radio pairs in clause order, with some
        /// sub-fields compared only when a condition holds: the old version's settings for
        /// consortia, subcontracting, deviations and attendance, the new version's two-stage flag,
        /// and the old PBFF. It ends with the other-clauses list held as JSON.
        /// </summary>
        private void CheckSectionOne()
        {


            // Cover fields are reported under the 封面 chapter.
            string inputId = "inp00001";
            CompareElementByInputId(inputId, "封面", "项目名称");
            inputId = "inp00002";
            CompareElementByInputId(inputId, "封面", "项目编号");
            inputId = "inp00003";
            CompareElementByInputId(inputId, "封面", "招标人名称");
            inputId = "inp00004";
            CompareElementByInputId(inputId, "封面", "招标文件日期");

            inputId = "inp01005";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.2-招标人-名称");
            inputId = "inp01006";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.2-招标人-地址");
            inputId = "inp01007";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.2-招标人-联系人");
            inputId = "inp01008";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.2-招标人-电话");
            inputId = "inp01009";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.3-招标代理机构-名称");
            inputId = "inp01010";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.3-招标代理机构-地址");
            inputId = "inp01011";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.3-招标代理机构-联系人");
            inputId = "inp01012";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.3-招标代理机构-电话");
            inputId = "inp01013";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.4-项目名称");
            inputId = "inp01014";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.1.5-建设地点");
            inputId = "inp01015";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.2.1-资金来源");
            // Funding source appears twice, as the text input above and this box list under the
            // same title, so one change can show as two rows.
            AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-1.2.1-资金来源", new string[] {
                 "inp010001", "inp010002", "inp010003", "inp010004", "inpother"
              },
                new string[] { "政府投资项目", "国有非政府投资项目", "外国政府及组织投资", "外国私人投资", "其他" });
            inputId = "inp01016";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.2.1-出资比例");
            inputId = "inp01017";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.2.1-资金落实情况");
            inputId = "inp01018";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.3.1-招标范围");
            inputId = "inp01019";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.3.2-计划工期");
            inputId = "inp01020";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.3.2-计划工期-计划开工日期");
            inputId = "inp01021";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.3.2-计划工期-计划竣工日期");
            inputId = "inp01022";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.3.3-质量要求");
            inputId = "inp01023";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-资质条件");
            inputId = "inp01024";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-项目负责人资格");
            inputId = "inp01025";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-企业业绩要求");
            inputId = "inp0102501";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-提供满足正文1.4.3第（五）条要求的承诺书");

            inputId = "inp01026";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-项目负责人业绩要求");

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-1.4.1-同一业绩企业和项目负责人是否可以兼得", "inp01027", "可以", "inp010005", "不可以");


            inputId = "inp01028";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-其他要求");


            // Label order: inp01029 maps to 不接受 and inp01030 to 接受. The condition below treats
            // inp01030 holding 1 as acceptance.
            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-1.4.2-是否接受联合体投标", "inp01029", "不接受", "inp01030", "接受");
            AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-1.4.1", new string[] {
                "inp010252", "inp010253", "inp010254", "inp010255", "inp010256", "inp010257"
             },
               new string[] { "企业和拟派项目负责人近2年内因串通投标、弄虚作假、以他人名义投标、骗取中标、转包、违法分包等违法行为受到建设等有关部门行政处罚的", "企业近1年内曾有无正当理由放弃中标资格（不含项目负责人多投多中后放弃）、不与招标人订立合同、拒不提供履约担保情形的", "企业近三个月内沒有因拖欠工人工资被项目所在地省、市、县（市、区）建设行政主管部门通报批评的", "投标人或者拟派项目负责人近五年内在招标人之前的工程中沒有履约评价不合格的(履约评价不合格的名单应当在资格预审公告与招标公告中予以明示)", "企业或项目负责人在投标截止前没有受到黄牌警示且在警示期内的", "符合法律、法规规定的其他条件" });

            // inp01028 was compared above as 其他要求; this call compares it again under another
            // title, so a change there produces a row for each.
            inputId = "inp01028";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.1-符合法律、法规规定的其他条件");
            // The condition reads the old list only: the consortium requirements are compared when
            // the old version accepted consortia, whatever the new version says.
            HtmlEVal _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp01030");
            if (_htmlobj_old != null && _htmlobj_old.Html_Value == "1")
            {
                inputId = "inp01031";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.4.2-接受联合体投标的要求");
            }

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-1.11-分包", "inp01036", "不允许", "inp01037", "允许");
            // Same pattern for subcontracting: the three requirement inputs are compared only if
            // the old version allowed it.
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp01037");
            if (_htmlobj_old != null && _htmlobj_old.Html_Value == "1")
            {
                inputId = "inp01038";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.11-分包内容要求");
                inputId = "inp01039";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.11-分包金额要求");
                inputId = "inp01040";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.11-接受分包的第三人资质要求");

            }

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-1.12-偏离", "inp01041", "不允许", "inp01042", "允许");
            // Deviation content is compared only when the old version allowed deviations.
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp01042");
            if (_htmlobj_old != null && _htmlobj_old.Html_Value == "1")
            {
                inputId = "inp01043";
                CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-1.12-允许偏离内容");
            }

            //提供其他材料

            inputId = "inp01044";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-2.1-构成招标文件的其他材料");



            //投标人提出疑问或澄清的截止时间

            inputId = "inp01045";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-2.2.1-投标人提出疑问或澄清的截止时间");



            //投标截止时间

            inputId = "inp01046";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-2.2.2-投标截止时间");








            //其他材料
            inputId = "inp01048";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.1.1-其他材料内容");






            //投标有效期

            inputId = "inp01049";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.3.1-投标有效期（天）");




            //投标保证金-------------------------------------------start



            //投标保证金的金额

            GetTBBZJCheckInfo();





            //投标保证金--------------------------------------------end



            //资质条件证明材料


            AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-3.5.1-资质条件", new string[] {
                "inp010027", "inp010028", "inp010029", "inp0900022"
            }, new string[] { "营业执照", "资质证书", "安全生产许可证", "信用手册" });

            // input496 uses a different prefix from the nearby ids; the lookup is exact.
            inputId = "input496";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.5.1-资质条件其他材料");

            //项目负责人证明材料


            AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求", new string[] {
                "inp010031", "inp0900023", "inp010033", "inp010038", "inp010039", "inp010040", "inp010041"
            }, new string[] { "建造师证书", "安全生产考核合格证", "养老保险证明", "身份证", "职称证书", "学历证书", "其他材料" });

            // The pension-proof start and end years and months are separate inputs, each producing
            // its own row when changed.
            CompareElementByInputId("inp010034", "第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求-养老保险证明-起始年份");
            CompareElementByInputId("inp010035", "第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求-养老保险证明-起始月份");
            CompareElementByInputId("inp010036", "第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求-养老保险证明-终止年份");
            CompareElementByInputId("inp010037", "第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求-养老保险证明-终止月份");

            inputId = "inp010042";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.5.2-项目负责人资料表材料要求-其他材料");

            //业绩证明材料
            AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-3.5.2-业绩要求", new string[] {
                "inp010045", "inp010046", "inp010047", "inp010048"
            }, new string[] { "中标通知书", "合同协议书", "工程接收证书", "其他材料" });

            inputId = "inp010049";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-3.5.2-其他材料");



            // Similar-project and year requirements use the inp2010 id series and are compared as
            // plain text.
            CompareElementByInputId("inp20103010", "第一章 投标人须知", "投标人须知前附表-3.5.3-近年完成的类似项目及获奖情况表（包括企业和项目负责人业绩）材料要求-近年完成的类似项目");
            CompareElementByInputId("inp20103011", "第一章 投标人须知", "投标人须知前附表-3.5.3-近年完成的类似项目及获奖情况表（包括企业和项目负责人业绩）材料要求-年份要求");


            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-3.6-是否允许递交备选投标方案", "inp010053", "不允许", "inp010054", "允许");


            //递交投标文件地点
            inputId = "inp010055";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-4.2.2-递交投标文件地点");

            // Label order: inp010056 maps to 否 and inp010057 to 是.
            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-4.2.3-是否退还投标文件", "inp010056", "否", "inp010057", "是");





            //开标时间和地点

            inputId = "inp010060";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-5.1.1-开标时间和地点");



            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-5.1.2-投标人参加开标会人员要求", "inp010062", "有", "inp010069", "无");
            // The attendee lists, the ID-original lists and the opening-location check run only
            // when the old version required attendees; GetKaiBiaoAddr is skipped otherwise.
            _htmlobj_old = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp010062");
            if (_htmlobj_old != null && _htmlobj_old.Html_Value == "1")
            {
                AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-5.1.2-投标人参加开标会人员要求", new string[] {
                    "inp0900031", "inp010065"
                }, new string[] { "项目负责人", "委托代理人" });

                AddCompareCheckBoxList("第一章 投标人须知", "投标人须知前附表-5.1.2-投标人参加开标会人员要求", new string[] {
                    "inp010066", "inp010068"
                }, new string[] { "项目负责人本人身份证原件", "委托代理人本人身份证原件" });
                GetKaiBiaoAddr();
            }



            //投标人解密时间
            inputId = "inp010070";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-5.2-投标人解密时间");


            //评标委员会的组建
            inputId = "input76";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-6.1.1-评标委员会构成");

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-7.1-是否授权评标委员会确定中标人", "inp010072", "是", "inp010073", "否");


            //推荐的中标候选人数
            inputId = "inp010074";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.1-推荐的中标候选人数");

            // The ids noLvYue and isLvYue do not follow the inp pattern but are matched exactly
            // like the others.
            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-7.3.1-履约担保及支付担保-是否要求提供履约担保", "noLvYue", "否", "isLvYue", "是");

            //履约担保的形式


            inputId = "inp010075";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.3.1-履约担保的形式");



            //履约担保的金额
            inputId = "inp010076";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.3.1-履约担保的金额");

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-7.3.1-履约担保及支付担保-差额担保", "inp010077", "不采用", "inp010078", "采用");

            //差额担保的描述
            inputId = "inp010079";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.3.1-差额担保的描述");
            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-7.3.1-履约担保及支付担保-发包人是否提供支付担保", "inp010080", "否", "inp010081", "是");
            //发包人提供支付担保的形式
            inputId = "inp010082";

            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.3.1-发包人提供支付担保的形式");
            inputId = "inp0100821";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-7.3.1-支付担保的金额(元)");

            // Gated on the old PBFF: 3 enables the differential guarantee pair, 2 or 3 enables the
            // design-required pair, and 2 alone enables the anonymous-review pair.
            if (Global_ZB._Project._BasicInfo_Old.PBFF == 3)
            {
                CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-7.3.2-差额履约担保-中标人是否需要提供差额履约担保", "inp20103001", "是", "inp20103002", "否");
            }

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.1-计税方法", "inp010083", "一般计税方法", "inp010084", "简易计税方法");
            //最高投标限价
            inputId = "inp010085";
            CompareElementByInputId(inputId, "第一章 投标人须知", "投标人须知前附表-10.2：最高投标限价");

            if (Global_ZB._Project._BasicInfo_Old.PBFF == 2 || Global_ZB._Project._BasicInfo_Old.PBFF == 3)
            {
                CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.3-施工组织设计是否要求提供", "inp010088", "不要求", "inp010089", "要求");
            }


            if (Global_ZB._Project._BasicInfo_Old.PBFF == 2)
            {
                CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.3-施工组织设计是否采用\"暗标\"评审方式", "inp010086", "不采用", "inp010087", "采用");
            }

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.4-招标文件暂估价", "inp010090", "本工程以暂估价形式包括在承包范围内的工程、货物不属于依法必须进行招标的项目范围或未达到规定的规模标准", "inp010091", "本工程以暂估价形式包括在承包范围内的工程、货物属于依法必须进行招标的项目范围且达到规定的规模标准，将依法进行招标");

            CompareElementByInputId("inp010092", "第一章 投标人须知", "投标人须知前附表-10.4-招标主体");
            CompareElementByInputId("inp010093", "第一章 投标人须知", "投标人须知前附表-10.4-招标方式");
            CompareElementByInputId("inp010094", "第一章 投标人须知", "投标人须知前附表-10.4-招标组织方式");

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.5-两阶段评标", "inp010095", "不采用", "inp010096", "采用");
            // Unlike the other conditions, this one reads the new list: the two-stage copy count
            // is compared only when the new version adopts two-stage evaluation.
            HtmlEVal _htmlobj = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "inp010096");
            if (_htmlobj != null && _htmlobj.Html_Value == "1")
            {
                CompareElementByInputId("inp010097", "第一章 投标人须知", "投标人须知前附表-10.5-两阶段开、评标技术标投标文件份数要求");
            }

            CompareElementByInputId("第一章 投标人须知", "投标人须知前附表-10.6-评标入围", "inp1801001", "不采用", "inp1801002", "采用");

            // The other-clauses table is stored as a JSON array of B_QtTk in one entry. Both
            // versions are deserialized, and a missing entry or a null result becomes an empty
            // list.
            _htmlobj = Global_ZB._Project.List_HtmlEVal.Find((HtmlEVal o) => o.Html_Id == "inp1_10_7");
            List<B_QtTk> lst1 = new List<B_QtTk>();
            if (_htmlobj != null)
            {
                string html_value = _htmlobj.Html_Value;
                lst1 = JsonConvert.DeserializeObject<List<B_QtTk>>(html_value);
                if (lst1 == null)
                    lst1 = new List<B_QtTk>();
            }
            _htmlobj = Global_ZB._Project.List_HtmlEVal_Old.Find((HtmlEVal o) => o.Html_Id == "inp1_10_7");
            List<B_QtTk> lst2 = new List<B_QtTk>();
            if (_htmlobj != null)
            {
                string html_value = _htmlobj.Html_Value;
                lst2 = JsonConvert.DeserializeObject<List<B_QtTk>>(html_value);
                if (lst2 == null)
                    lst2 = new List<B_QtTk>();
            }

            // Both lists are re-serialized through CommonUtils.DataTable2Json and compared as
            // strings. On a difference the whole serialized texts are diffed, so the row shows
            // JSON with marked runs rather than per-clause changes.
            if (CommonUtils.DataTable2Json(lst2) != CommonUtils.DataTable2Json(lst1))
            {
                AddCompareInfo("第一章 投标人须知", "投标人须知前附表", CommonUtils.DataTable2Json(lst2), CommonUtils.DataTable2Json(lst1));
            }


        }

        #endregion
        #endregion
    }
}
