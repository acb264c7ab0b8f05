/*
 * Copies the shared project's basic information from Global_ZB._Project._BasicInfo into the HTML
 * page hosted by a WinForms WebBrowser. It does this both by writing element attributes directly
 * and by calling JavaScript functions defined in the page through InvokeScript.
 * Syc_BaseToWebBrowser does the full fill: it builds a summary line, switches page sections on the
 * bid, qualification, evaluation, contract and tax settings, and then writes and locks the owner
 * and agent fields. ChangeSelected refreshes only the owner and agent fields, the tax mode and one
 * optional section. Syc_WebBrowserToWebBrowser attaches KeyUp handlers so that three pairs of
 * inputs copy their values to each other as the user types. The filling methods read
 * WebBrowserMain.Document and call the page's script functions, so the document and those
 * functions must exist when these methods run.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using Newtonsoft.Json;
using PrileRia.Model.EntityZB;
using PrileRia.Model.Splash;

namespace PrileRia.Model.ZB

{
    ///<summary>
    /// 对DOM元素的操作
    ///</summary>
    public class EleOp
    {
       
      

        #region 将基本信息、元素赋值到WEB页，显示标段变量、标段名称、建设地点

        /// <summary>
        /// 将基本信息、元素赋值到WEB页，
        /// 显示标段变量、标段名称、建设地点
        /// </summary>
        /// <param name="WebBrowserMain"></param>
        public void Syc_BaseToWebBrowser(WebBrowser WebBrowserMain)
        {
            // 显示需要的附件

            ///标准评标办法选择，资格预审则废除A.3.5，显示综合评估法选择；
            WebBrowserMain.Document.InvokeScript("showFuJians", new object[] { Global_ZB._Project._BasicInfo.PBFF, Global_ZB._Project._BasicInfo.ZiGeShenChaFS });
            //显示招标方式、资格审查方式、评标方式
            HtmlElement he;
            // The template has three placeholders that are filled with string.Replace, not
            // string.Format. For example, ZBFS=1, ZiGeShenChaFS=2 and PBFF=3 give
            // 适用于公开招标、资格后审、采用经评审的最低投标价法.
            string zb_txt = "适用于{0}、{1}、采用{2}";
            he = WebBrowserMain.Document.GetElementById("spanZBFS");
            // If the span is missing, the summary text is skipped and the rest of the method still
            // runs.
            if (he != null) {
                string zbfs = "";
                // Any ZBFS value other than 1, including 0 or an unset value, is shown as 邀请招标.
                zbfs = (Global_ZB._Project._BasicInfo.ZBFS == 1) ? "公开招标" : "邀请招标";
                zb_txt = zb_txt.Replace("{0}", zbfs);
                string zgfs = "";
                // Only ZiGeShenChaFS 1 reads as 资格预审; every other value reads as 资格后审.
                zgfs = (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 1) ? "资格预审" : "资格后审";
                zb_txt = zb_txt.Replace("{1}", zgfs);
                string pbfs = "";
                // PBFF values 4, 3 and 2 each have their own wording; 1 and any value not listed
                // fall to the default 合理低价法.
                switch (Global_ZB._Project._BasicInfo.PBFF)
                {
                    case 4:
                        pbfs = "资格后审台理价随机确定中标人法";
                        break;
                    case 3:
                        pbfs = "经评审的最低投标价法";
                        break;
                    case 2:
                        pbfs = "综合评估法";
                        break;
                    default:
                        pbfs = "合理低价法";
                        break;
                }
                zb_txt = zb_txt.Replace("{2}", pbfs);
                // The text is written through innerText, so it is inserted literally and not
                // parsed as markup.
                he.SetAttribute("innerText", zb_txt);
            }

            //改变显示的评标方法		
            #region

            if (Global_ZB._Project._BasicInfo.PBFF == 3)
            {
                // display_732 receives true only when PBFF is 3, and false for every other value.
                WebBrowserMain.Document.InvokeScript("display_732", new object[] { true });
            }
            else
            {
                WebBrowserMain.Document.InvokeScript("display_732", new object[] { false });
            }
            #endregion
            //施工招标，是否采用两阶段开评标
            #region 施工招标，是否采用两阶段开评标
            if (Global_ZB._Project._BasicInfo.SG_CaiYong2JieDuanKaiPB == 0)
            {
                // Setting checked by itself does not run the page's handlers, so onclick is raised
                // afterwards to let the page's script react as if the user had clicked.
                he = WebBrowserMain.Document.GetElementById("inp010095");
                if (he != null)
                {
                    he.SetAttribute("checked", "true");
                    he.RaiseEvent("onclick");
                }

            }
            else if (Global_ZB._Project._BasicInfo.SG_CaiYong2JieDuanKaiPB == 1)
            {
                // Value 1 selects the two-stage option and then applies the design-review choice.
                // Values other than 0 or 1 select neither radio button.
                he = WebBrowserMain.Document.GetElementById("inp010096");
                if (he != null)
                {
                    he.SetAttribute("checked", "true");
                    he.RaiseEvent("onclick");
                }

                // SG_SheJiPingShenBF 0 selects inp0200015; any other value selects inp0200016.
                if (Global_ZB._Project._BasicInfo.SG_SheJiPingShenBF == 0)
                {
                    he = WebBrowserMain.Document.GetElementById("inp0200015");
                    if (he != null)
                    {
                        he.SetAttribute("checked", "true");
                        he.RaiseEvent("onclick");
                    }
                }
                else
                {
                    he = WebBrowserMain.Document.GetElementById("inp0200016");
                    if (he != null)
                    {
                        he.SetAttribute("checked", "true");
                        he.RaiseEvent("onclick");
                    }

                }

                //禁用同时开二阶段单选框
                WebBrowserMain.Document.InvokeScript("DisableEvalWay");
            }
            #endregion


            // 综合评估法类型显示部分
            if (Global_ZB._Project._BasicInfo.PBFF == 1)
            {
                // PBFF 1 uses its own binding function. Every other value goes to bindPBRWDetial,
                // with the code passed through unchanged.
                WebBrowserMain.Document.InvokeScript("bindPBRWDetialHLDJ", new object[] { Global_ZB._Project._BasicInfo.PBFF });

            }
            else
            {
                WebBrowserMain.Document.InvokeScript("bindPBRWDetial", new object[] { Global_ZB._Project._BasicInfo.PBFF });
            }

            // 显示合理低价法的类型
            if (Global_ZB._Project._BasicInfo.PBFF == 1 || Global_ZB._Project._BasicInfo.PBFF == 2)
            {
                // Only PBFF 1 and 2 call bindPBMethod; other values leave that part of the page
                // untouched.
                WebBrowserMain.Document.InvokeScript("bindPBMethod", new object[] { Global_ZB._Project._BasicInfo.PBFF });
            }

            //设置评审标准
            if (Global_ZB._Project._BasicInfo.PBFF == 1)
            {
                //这里不改变
            }
            else if (Global_ZB._Project._BasicInfo.PBFF == 2)
            {
                //这里不改变
            }
            else if (Global_ZB._Project._BasicInfo.PBFF == 4)
            {
                //这里不改变
            }
            else
            {
                // The empty branches leave the judging standard as the page already has it for
                // PBFF 1, 2 and 4. bindJudge runs for 3 and for any unlisted value.
                WebBrowserMain.Document.InvokeScript("bindJudge", new object[] { Global_ZB._Project._BasicInfo.PBFF });
            }

            // 如果是加计法 替代 倒扣法 ， 资格审查办法选择资格后审时，不显示安徽省加减法替代做法的勾选区域

            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)
            {
                // ZiGeShenChaFS 2 hides the tr_manegerChange row; any other value calls changeCPNo
                // instead. DisableTwoStageEval then runs in both cases.
                WebBrowserMain.Document.InvokeScript("hideElementByID", new object[] { "tr_manegerChange" });
            }
            else
            {
                WebBrowserMain.Document.InvokeScript("changeCPNo");
            }
            //预审情况下禁止原 同时开二阶段
            WebBrowserMain.Document.InvokeScript("DisableTwoStageEval");

            // 合同价格确定方式  1为固定  2为调整
            if (Global_ZB._Project._BasicInfo.txtHeTong == 2)
            {
                // Only txtHeTong 2 passes 2; any other value, including an unset one, is displayed
                // as 1.
                WebBrowserMain.Document.InvokeScript("dispalyHT", new object[] { 2 });
            }
            else
            {
                WebBrowserMain.Document.InvokeScript("dispalyHT", new object[] { 1 });
            }


            /// <summary>
            ///暗标评审功能
            /// </summary>
            if (Global_ZB._Project._BasicInfo.IsAnBiao == 0)
                WebBrowserMain.Document.InvokeScript("DisableAnBiao");
            else
                WebBrowserMain.Document.InvokeScript("ShowAnBiao");

            // 开展资格预审切合
            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 1)
            {
                // display_141 takes two flags. The first is false under ZiGeShenChaFS 1 and true
                // otherwise; the second is true only when ZBFS is 2. For example, ZiGeShenChaFS 2
                // with ZBFS 2 passes { true, true }.
                if (Global_ZB._Project._BasicInfo.ZBFS == 2)
                    WebBrowserMain.Document.InvokeScript("display_141", new object[] { false, true });
                else
                    WebBrowserMain.Document.InvokeScript("display_141", new object[] { false, false });
                //如果是资格预审已经有一份文件,资格审查办法为预审,不需要加入条款      
                WebBrowserMain.Document.InvokeScript("funHanldeC14", new object[] { 0 });
                // funHanldeC14 gets 0 and display_311 gets true in this branch; the else branch
                // passes 1 and false.
                WebBrowserMain.Document.InvokeScript("display_311", new object[] { true });
            }
            else
            {
                if (Global_ZB._Project._BasicInfo.ZBFS == 2)
                    WebBrowserMain.Document.InvokeScript("display_141", new object[] { true, true });
                else
                    WebBrowserMain.Document.InvokeScript("display_141", new object[] { true, false });
                //如果是资格预审已经有一份文件,资格审查办法为预审,不需要加入条款      
                WebBrowserMain.Document.InvokeScript("funHanldeC14", new object[] { 1 });
                WebBrowserMain.Document.InvokeScript("display_311", new object[] { false });
            }

            // 计税方法选择
            if (Global_ZB._Project._BasicInfo.QD_JiShuiFangFa == 1) //简易计税
            {
                // The same two ids are passed in swapped order for the two tax methods. A
                // QD_JiShuiFangFa other than 1 or 2 makes no call and leaves the page's current
                // state.
                WebBrowserMain.Document.InvokeScript("dispalyShuiShouMode", new object[] { "inp010083", "inp010084" });
            }
            else if (Global_ZB._Project._BasicInfo.QD_JiShuiFangFa == 2)// 一般计税
            {
                WebBrowserMain.Document.InvokeScript("dispalyShuiShouMode", new object[] { "inp010084", "inp010083" });
            }
            // PBFF 2 shows the tr综合 row; every other value shows tr低价.
            if (Global_ZB._Project._BasicInfo.PBFF == 2)
            {
                //显示：合理最低投标价	
                WebBrowserMain.Document.InvokeScript("showElementByID", new object[] { "tr综合" });
            }
            else
            {
                //显示：经评审的最低投标价	
                WebBrowserMain.Document.InvokeScript("showElementByID", new object[] { "tr低价" });
            }

            // This is a local alias for the shared record. The writes below are not null-checked,
            // so each of these ids must exist in the page; otherwise GetElementById returns null
            // and the next member access throws.
            BasicInfo _BasicInfo = Global_ZB._Project._BasicInfo;
            // Each value is written and then its input is disabled so the user cannot edit it on
            // the page. The project name goes into three inputs.
            WebBrowserMain.Document.GetElementById("inp00001").SetAttribute("value", _BasicInfo.ProjectName);
            WebBrowserMain.Document.GetElementById("inp00001").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp01013").SetAttribute("value", _BasicInfo.ProjectName);
            WebBrowserMain.Document.GetElementById("inp01013").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp030003").SetAttribute("value", _BasicInfo.ProjectName);
            WebBrowserMain.Document.GetElementById("inp030003").Enabled = false;

            // The owner name is written into three inputs, each locked after writing.
            WebBrowserMain.Document.GetElementById("inp00003").SetAttribute("value", _BasicInfo.ZB_DanWeiName);
            WebBrowserMain.Document.GetElementById("inp00003").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp01005").SetAttribute("value", _BasicInfo.ZB_DanWeiName);
            WebBrowserMain.Document.GetElementById("inp01005").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp030001").SetAttribute("value", _BasicInfo.ZB_DanWeiName);
            WebBrowserMain.Document.GetElementById("inp030001").Enabled = false;

            // The section number has a single target input.
            WebBrowserMain.Document.GetElementById("inp00002").SetAttribute("value", _BasicInfo.BiaoDuanBianHao);
            WebBrowserMain.Document.GetElementById("inp00002").Enabled = false;

            // The construction location is written into two inputs.
            WebBrowserMain.Document.GetElementById("inp01014").SetAttribute("value", _BasicInfo.JianSheDiDian);
            WebBrowserMain.Document.GetElementById("inp01014").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp030004").SetAttribute("value", _BasicInfo.JianSheDiDian);
            WebBrowserMain.Document.GetElementById("inp030004").Enabled = false;

            // The owner address, contact and phone each have one input and are locked the same
            // way.
            WebBrowserMain.Document.GetElementById("inp01006").SetAttribute("value", _BasicInfo.ZB_DanWeiDiZhi);
            WebBrowserMain.Document.GetElementById("inp01006").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp01007").SetAttribute("value", _BasicInfo.ZB_LianXiRen);
            WebBrowserMain.Document.GetElementById("inp01007").Enabled = false;

            WebBrowserMain.Document.GetElementById("inp01008").SetAttribute("value", _BasicInfo.ZB_LianXiMobile);
            WebBrowserMain.Document.GetElementById("inp01008").Enabled = false;
            //代理机构信息
            WebBrowserMain.Document.GetElementById("inp01009").SetAttribute("value", _BasicInfo.DL_DanWeiName);
            // The agent fields follow the same write-then-disable pattern; ChangeSelected rewrites
            // the same four ids.
            WebBrowserMain.Document.GetElementById("inp01009").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01010").SetAttribute("value", _BasicInfo.DL_DanWeiDiZhi);
            WebBrowserMain.Document.GetElementById("inp01010").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01011").SetAttribute("value", _BasicInfo.DL_LianXiRen);
            WebBrowserMain.Document.GetElementById("inp01011").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01012").SetAttribute("value", _BasicInfo.DL_LianXiMobile);
            WebBrowserMain.Document.GetElementById("inp01012").Enabled = false;




            // Unlike the fields above, this element is null-checked, so a page without inp020004
            // is accepted.
            HtmlElement _HtmlElement_upfilecount_zbyq;
            _HtmlElement_upfilecount_zbyq = WebBrowserMain.Document.GetElementById("inp020004");
            if (_HtmlElement_upfilecount_zbyq != null)
            {
                // The value is the fixed string 6, and the input is locked after writing.
                _HtmlElement_upfilecount_zbyq.SetAttribute("value", "6");
                _HtmlElement_upfilecount_zbyq.Enabled = false;
            }
        }
        #endregion

        #region ----从网页拷贝到网页-----16 102 19 103 20 106----

        /// <summary>
        /// input=16
        /// </summary>
        private void input16_KeyUp(object sender, EventArgs e)
        {
            // The sender is the element whose KeyUp fired. A sender that is not an HtmlElement, or
            // one with no document, ends the handler without copying.
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // Reads inp01015 and copies its value into inp030007. Only the source is null-checked,
            // so the target must exist in the same document.
            HtmlElement he = myDom.All["inp01015"];
            if (he != null)
            {
                myDom.All["inp030007"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }
        /// <summary>
        /// input=102
        /// </summary>
        private void input102_KeyUp(object sender, EventArgs e)
        {
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // This is the reverse of input16_KeyUp, so typing in either of the two inputs keeps
            // both holding the same text.
            HtmlElement he = myDom.All["inp030007"];
            if (he != null)
            {
                myDom.All["inp01015"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }
        /// <summary>
        /// input=19
        /// </summary>
        private void input19_KeyUp(object sender, EventArgs e)
        {
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // Copies inp01018 into inp030008; only the source lookup is checked for null.
            HtmlElement he = myDom.All["inp01018"];
            if (he != null)
            {
                myDom.All["inp030008"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }
        /// <summary>
        /// input=103
        /// </summary>
        private void input103_KeyUp(object sender, EventArgs e)
        {
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // This is the reverse of input19_KeyUp: inp030008 is copied back into inp01018.
            HtmlElement he = myDom.All["inp030008"];
            if (he != null)
            {
                myDom.All["inp01018"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }
        /// <summary>
        /// input=20
        /// </summary>
        private void input20_KeyUp(object sender, EventArgs e)
        {
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // Copies inp01019 into inp030011; only the source lookup is checked for null.
            HtmlElement he = myDom.All["inp01019"];
            if (he != null)
            {
                myDom.All["inp030011"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }
        /// <summary>
        /// input=106
        /// </summary>
        private void input106_KeyUp(object sender, EventArgs e)
        {
            HtmlElement source = sender as HtmlElement;
            if (source == null || source.Document == null)
                return;
            HtmlDocument myDom = source.Document;
            // This is the reverse of input20_KeyUp: inp030011 is copied back into inp01019.
            HtmlElement he = myDom.All["inp030011"];
            if (he != null)
            {
                myDom.All["inp01019"].SetAttribute("value", he.GetAttribute("value").ToString());
            }
        }



        #endregion


        #region  网页拷贝到网页

        /// <summary>
        /// 从网页拷贝到网页
        /// </summary>
        public void Syc_WebBrowserToWebBrowser(WebBrowser WebBrowserMain)
        {
            // Each of the six inputs is looked up by id through All and given its handler; missing
            // ids are skipped. Every extra call to this method adds another subscription to the
            // same event.
            HtmlDocument myDom = WebBrowserMain.Document;


            // inp01015/inp030007, inp01018/inp030008 and inp01019/inp030011 form the three
            // mirrored pairs, one handler for each direction.
            HtmlElement he = myDom.All["inp01015"];  //16
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input16_KeyUp);

            he = myDom.All["inp030007"];  //102
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input102_KeyUp);

            he = myDom.All["inp01018"]; //19
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input19_KeyUp);
            he = myDom.All["inp030008"];  //103
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input103_KeyUp);

            he = myDom.All["inp01019"]; // 20
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input20_KeyUp);
            he = myDom.All["inp030011"];  //106
            if (he != null)
                he.KeyUp += new HtmlElementEventHandler(input106_KeyUp);

        }
        #endregion

        #region  基本信息 Sync_WebBrowser

        /// <param name="WebBrowserMain"></param>
        public void Syc_BaseToWebBrowser_BZJ(WebBrowser WebBrowserMain)
        {
            
        }
        #endregion


        public void SaveHtmlVal2XML(WebBrowser WebBrowserMain)
        {
        }

        /// <summary>
        /// 改变投标人/代理参建单位/专业监理数据
        /// </summary>
        /// <param name="WebBrowserMain"></param>
        public void ChangeSelected(WebBrowser WebBrowserMain)
        {
            //招标/采购单位信息
            WebBrowserMain.Document.GetElementById("inp01006").SetAttribute("value", Global_ZB._Project._BasicInfo.ZB_DanWeiDiZhi);
            // Each owner and agent input is written from the shared record and then disabled, with
            // the same ids and values as in Syc_BaseToWebBrowser and again without null checks.
            WebBrowserMain.Document.GetElementById("inp01006").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01005").SetAttribute("value", Global_ZB._Project._BasicInfo.ZB_DanWeiName);
            WebBrowserMain.Document.GetElementById("inp01005").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01007").SetAttribute("value", Global_ZB._Project._BasicInfo.ZB_LianXiRen);
            WebBrowserMain.Document.GetElementById("inp01007").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01008").SetAttribute("value", Global_ZB._Project._BasicInfo.ZB_LianXiMobile);
            WebBrowserMain.Document.GetElementById("inp01008").Enabled = false;
            //代理机构信息
            WebBrowserMain.Document.GetElementById("inp01010").SetAttribute("value", Global_ZB._Project._BasicInfo.DL_DanWeiDiZhi);
            WebBrowserMain.Document.GetElementById("inp01010").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01009").SetAttribute("value", Global_ZB._Project._BasicInfo.DL_DanWeiName);
            WebBrowserMain.Document.GetElementById("inp01009").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01011").SetAttribute("value", Global_ZB._Project._BasicInfo.DL_LianXiRen);
            WebBrowserMain.Document.GetElementById("inp01011").Enabled = false;
            WebBrowserMain.Document.GetElementById("inp01012").SetAttribute("value", Global_ZB._Project._BasicInfo.DL_LianXiMobile);
            WebBrowserMain.Document.GetElementById("inp01012").Enabled = false;

            // 计税方法选择
            if (Global_ZB._Project._BasicInfo.QD_JiShuiFangFa == 1)        //简易计税
            {
                // This is the same tax-mode switch as in Syc_BaseToWebBrowser; values other than 1
                // or 2 make no call.
                WebBrowserMain.Document.InvokeScript("dispalyShuiShouMode", new object[] { "inp010083", "inp010084" });
            }
            else if (Global_ZB._Project._BasicInfo.QD_JiShuiFangFa == 2)// 一般计税
            {
                WebBrowserMain.Document.InvokeScript("dispalyShuiShouMode", new object[] { "inp010084", "inp010083" });
            }

            // SG_ShiFouCaiYongJinJiBiao 1 shows the section through Show_2_3_3_5 and 0 hides it;
            // any other value makes no call.
            if (Global_ZB._Project._BasicInfo.SG_ShiFouCaiYongJinJiBiao == 1)
            {
                WebBrowserMain.Document.InvokeScript("Show_2_3_3_5", new object[] { true });
            }
            else if (Global_ZB._Project._BasicInfo.SG_ShiFouCaiYongJinJiBiao == 0)
            {
                WebBrowserMain.Document.InvokeScript("Show_2_3_3_5", new object[] { false });
            }


        }



    }
}
