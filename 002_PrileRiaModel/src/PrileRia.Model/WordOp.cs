/*
 * Fills the legacy text form fields of a Word document from page-control values kept on
 * Global_ZB._Project, then trims the document by deleting the text under named bookmarks. The
 * choice of bookmarks depends on those values and on the project's basic settings.
 * BindWordFieldValue first indexes the nodes of the project's xmld_Html2Word XML by their
 * fieldtext attribute. It then matches each form field's current text against that index and
 * follows the node's id to an HtmlEVal entry. It writes a value shaped by the entry's Html_Type
 * and the node's type attribute. Checkboxes, some selects and one input call DeleteBookmark while
 * the field loop runs, and two switches on PBFF and ZiGeShenChaFS remove more bookmarks after it.
 * DeleteBookmark works through the application's Selection, so every successful call moves the
 * selection in the open document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.Office.Interop.Word;
using PrileRia.Model.EntityZB;
namespace PrileRia.Model.ZB
{
	/// <summary>
	/// Static helpers only; the class keeps no state of its own and reads, and in one place writes,
	/// the shared data in Global_ZB._Project.
	/// </summary>
	public class WordOp
	{
		//直接删除书签
		static void DeleteBookmark(ref Document _WordDocument, string bookmarkName)
		{
            // Finds the bookmark by exact name and removes what it covers; a name the document
            // does not contain matches nothing, and the call returns without change or error.
            // Type.Missing fills both optional arguments of Selection.Delete, so Word uses its
            // defaults and deletes the whole current selection.
            object ids = Type.Missing;
			
			// The loop does not stop at a match, but Word keeps bookmark names unique within a
			// document, so at most one bookmark is acted on per call.
			foreach (Bookmark bm in _WordDocument.Bookmarks)		
			{
				// String == is an ordinal, case-sensitive comparison, so the name passed in must
				// match the template's bookmark exactly.
				if (bm.Name == bookmarkName)
				{								
					//删除书签，并且删除书签内容
					bm.Select();

                    // Selecting the bookmark first makes Application.Selection cover exactly its
                    // range; both branches below act on that selection rather than on bm.Range.
                    Selection no = _WordDocument.Application.Selection;
					
					// For the names listed here the selection is treated as table rows: every row
					// it touches is deleted, not only its text. Every other name goes to the
					// default branch.
					switch(bookmarkName)
					{
						case "综合评标法1":
						case "综合评标法2":
						case "综合评标法3":
						case "资格预审7":
						case "资格后审8":
						case "投标保证金_代收代退":
						case "投标保证金_自缴纳":
						case "资格后审1":
						case "资格后审2":
						case "资格后审10":
						case "资格预审9":
						case "资格预审107":
						case "资格预审108":
						case "资格后审107":
						case "评标入围不采用":
						case "资格预审结果的重新评审删除":
							// When one of these bookmarks lies outside any table, nothing at all
							// is deleted and its text stays in the document.
							if (no.Range.Tables.Count > 0)
							{							
							    // Example: a listed bookmark spanning two rows of a table removes
							    // both rows, including cells outside the bookmark in those rows.
							    no.Range.Rows.Delete();
							}							
						break;
						default:							
							// For every other name only the content inside the selected range is
							// deleted.
							no.Delete(ref ids, ref ids);
						break;
					}
				}
			}
		}

		//修改word里的域值
		public static bool BindWordFieldValue(ref Document _WordDocument)
		{
            // The new XmlDocument is replaced at once by the project's xmld_Html2Word document, so
            // the mapping always comes from the shared project instance.
            XmlDocument xID = new XmlDocument();
			xID = Global_ZB._Project.xmld_Html2Word;
			// xID_Node and html live outside the loop and are reassigned for each matched field
			// before they are read.
			XmlNode xID_Node = null;
			
			HtmlEVal html;
			// Maps a placeholder text (the fieldtext attribute) to its XML mapping node; entries
			// are removed as fields consume them.
			Dictionary<string, object> dictAttr = new Dictionary<string, object>();
		
			// Any exception while building the map is swallowed. A duplicate fieldtext makes
			// Dictionary.Add throw, which ends the build at that node, so later nodes are never
			// indexed and their fields stay untouched. A missing document or root element leaves
			// the map empty in the same way.
			try
			{
                foreach (XmlNode cx in xID.DocumentElement.ChildNodes)
				{
					// Only children that have attributes and a non-empty fieldtext are indexed;
					// text nodes, comments and nodes without the attribute are skipped.
					if(cx != null && cx.Attributes != null && cx.Attributes.Count > 0 && cx.Attributes["fieldtext"] != null && cx.Attributes["fieldtext"].Value != "")
					    dictAttr.Add(cx.Attributes["fieldtext"].Value, cx);
				}
			}
			catch(Exception)
			{
			}

			// Each field is identified by the text it currently shows, which is compared with the
			// fieldtext keys; fields are visited in the order of the document's Fields collection.
			foreach (Field aField in _WordDocument.Fields)
			{
				// nodeType is reset for each field and is read only in the SELECT and INPUT
				// branches, which load it from the node's type attribute; fields that are not text
				// form fields are skipped by the test below.
				string nodeType = "";
				//找到fieldtext类型的域
				if(aField.Type == WdFieldType.wdFieldFormTextInput)
				{
					// A text form field whose result text is null is left as it is.
					if(aField.Result.Text != null)
					{
						// The "810" substitution applies only when that text is not a mapped
						// placeholder; if "810" is a key in the map, the field goes through the
						// normal lookup instead.
						if(!dictAttr.ContainsKey(aField.Result.Text))
						{
							if(aField.Result.Text == "810")
							{
                                // Fixed replacement text; the field then moves on without any XML
                                // or HtmlEVal lookup.
                                aField.Result.Text = "0-6";
								continue;
							}
						}
                        // An unmapped placeholder makes the dictionary indexer throw
                        // KeyNotFoundException, which is caught, so the field is skipped and keeps
                        // its text.
                        try
						{
							xID_Node = (XmlNode)dictAttr[aField.Result.Text];							
						}
						catch(Exception)
						{
							continue;
						}						
						// Removing the key means each placeholder fills one field only: if two
						// fields show the same placeholder, the first in document order gets the
						// value and the second fails the lookup above and keeps its placeholder.
						dictAttr.Remove(aField.Result.Text);

						// The node's id attribute links the placeholder to the HtmlEVal whose
						// Html_Id matches; List.Find returns the first such entry, or null when
						// none matches.
						html = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == xID_Node.Attributes["id"].Value);	

						// A mapped placeholder with no matching HtmlEVal is blanked to an empty
						// string rather than left showing the placeholder.
						if(html != null)
						{												
							// Html_Type decides how the stored value is rendered; a type not
							// listed here leaves the field showing its placeholder, although its
							// map entry has already been removed.
							switch(html.Html_Type)
							{
								case "TEXTAREA":
									// "/     " (a slash followed by spaces) is the fallback
									// written whenever the value is null or empty, so these fields
									// never end up blank.
									aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;  
								break;

								case "DIV":
									aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;                
								break;

								case "SPAN":
                                    // For inp010061 two fixed hint phrases are cut out of the
                                    // value before it is written. The results are assigned back to
                                    // html.Html_Value, so the shared project entry keeps the
                                    // trimmed text after this method returns.
                                    if (html.Html_Id == "inp010061")
                                    {
                                        html.Html_Value = html.Html_Value.Replace("（房间号:1219、1221、1245,或自行填写）", string.Empty);
                                        html.Html_Value = html.Html_Value.Replace("（请填写“二楼218”或者“三楼316”）", string.Empty);
                                    }
									// If the value consisted only of a hint phrase, it is empty
									// after trimming and the "/     " fallback is written instead.
									aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;                     
								break;

								case "SELECT":
                                    // judgeKArea here and the INPUT judgeK branch below form a
                                    // pair. When ValiData.GetHTMLChecked returns true for
                                    // acceptMethod4, an empty judgeK value removes the judgeK
                                    // bookmark here, and a non-empty one removes judgeKArea there,
                                    // so one of the two passages is dropped once both fields have
                                    // been processed.
                                    if (html.Html_Id == "judgeKArea")
                                    {
                                        if (ValiData.GetHTMLChecked("acceptMethod4") && string.IsNullOrEmpty(ValiData.GetHTMLValue("judgeK")))
                                        {
                                            WordOp.DeleteBookmark(ref _WordDocument, "judgeK");
                                        }
                                    }

									// The node's type attribute, not Html_Type, chooses between
									// the select-div path and the option-text path.
									nodeType = xID_Node.Attributes["type"].Value;
									
									//开标地点选择框特殊处理
									if (nodeType == "select-div")
									{
										// Under select-div only inp010007 is handled; any other
										// select-div field keeps its placeholder. Its value picks
										// a companion entry by prefixing "bank": a value of "2"
										// reads the entry whose Html_Id is "bank2" and writes that
										// entry's value.
										if (html.Html_Id == "inp010007")
										{
											HtmlEVal hel = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "bank" + html.Html_Value);
											
											if(hel != null)
											{
												// If no companion entry exists, the field is not
												// written and keeps its placeholder.
												aField.Result.Text = hel.Html_Value;										
											}
										}
									}
									else
									{
										// The inner text is split on single spaces, and the final
										// else below uses the value as a 1-based position in this
										// array. Consecutive spaces create empty entries that
										// shift positions, e.g. "A  B" splits into "A", "", "B".
										string[] spli = html.Html_InnerText.Trim().Split(' ');
									
										if(html.Html_Id == "inp010059")
										{
											// Each value listed below maps to a fixed text; any
											// other value leaves addr empty, and the field is
											// cleared at the end of this block.
											string addr = "";
											if (html.Html_Value == "11")
											{
                                                addr = "南京市公共资源交易中心（江东中路265号一楼）";
											}
											else if (html.Html_Value == "2")
											{
                                                addr = "南京市建设工程交易中心浦口分中心";
											}
											else if (html.Html_Value == "3")
											{
                                                addr = "南京市公共资源交易中心江宁分中心（江宁区东山街道杨家圩路2号B区4楼）";
											}
											else if (html.Html_Value == "4")
											{
                                                addr = "南京市公共资源交易中心六合分中心";
											}
                                            else if (html.Html_Value == "6")
                                            {
                                                addr = "南京市公共资源交易中心溧水分中心";
                                            }
                                            else if (html.Html_Value == "5")
                                            {
                                                addr = "南京市公共资源交易中心高淳分中心（南京市高淳区淳溪镇康乐路195号高淳区政务服务中心）";
                                                // For value "5" the value of inp010060 is appended
                                                // to the fixed text and the 开标地点 bookmark is
                                                // removed. Both steps happen only when that entry
                                                // exists; otherwise the field gets the fixed text
                                                // alone and the bookmark stays.
                                                HtmlEVal hel = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp010060");//请填写
                                                if (hel != null)
                                                {
                                                    addr += hel != null ? hel.Html_Value : "";                                         
                                                    DeleteBookmark(ref _WordDocument, "开标地点");
                                                }
                                            }
											// Written for every value of inp010059, including the
											// empty string for values not listed above.
											aField.Result.Text = addr;
										}
                                        else if (html.Html_Id == "m4KArea" || html.Html_Id == "m5XiaFuLvArea" || html.Html_Id == "judgeKArea")
                                        {
                                            // For these three ids only the part before the first
                                            // hyphen is written, e.g. "3-5" gives "3". A value
                                            // without a hyphen, including an empty one, clears the
                                            // field.
                                            if (html.Html_Value.Contains("-"))
                                            {
                                                aField.Result.Text = html.Html_Value.Split('-')[0];
                                            }
                                            else
                                            {
                                                aField.Result.Text = "";
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // The value is a 1-based position in spli: value "2"
                                                // with inner text "A B C" writes "B". A non-numeric
                                                // value, "0", or a number past the end throws inside
                                                // the try, and the exception is ignored, so the
                                                // field keeps its placeholder.
                                                aField.Result.Text = spli[Convert.ToInt32(html.Html_Value) - 1];
                                            }
                                            catch { }
                                            
                                        }
									}
									
								break;

								case "TBODY":
									// TBODY values follow the same fallback rule as TEXTAREA, DIV
									// and SPAN.
									aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;                     
								break;

								case "INPUT":
									// For INPUT entries the node's type attribute selects
									// checkbox, select or plain input handling; any other type is
									// handled by the default case.
									nodeType = xID_Node.Attributes["type"].Value;
									switch(nodeType)
									{
										case "checkbox":
											// A checkbox counts as ticked only when its stored
											// value is exactly "1"; any other value, including
											// null or empty, takes the unticked branch and writes
											// "□".
											if(html.Html_Value == "1")
											{
												aField.Result.Text = "☑";

                                                // For a ticked box each case lists the bookmarks
                                                // whose text is removed; ids not listed only get the
                                                // tick character. Because bookmarks are matched by
                                                // exact name, a case naming a bookmark the document
                                                // lacks changes nothing.
                                                switch (html.Html_Id)
                                                {
                                                    case "titleChoose1":
                                                        // titleChoose1, titleChoose2, sgkoufen1 and
                                                        // sgkoufen2 remove the bookmark carrying their own
                                                        // id as its name, and only when ticked; their
                                                        // unticked state has no case.
                                                        WordOp.DeleteBookmark(ref _WordDocument,"titleChoose1");
                                                        break;
                                                    case "titleChoose2":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "titleChoose2");
                                                        break;
                                                    case "sgkoufen1":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "sgkoufen1");
                                                        break;
                                                    case "sgkoufen2":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "sgkoufen2");
                                                        break;
                                                    case "TBYJScore1":
                                                        // TBYJScore1 and TBYJScore2 each remove a different
                                                        // one of the two 投标人业绩评分标准 bookmarks.
                                                        WordOp.DeleteBookmark(ref _WordDocument, "投标人业绩评分标准_投标人");
                                                        break;
                                                    case "TBYJScore2":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "投标人业绩评分标准_项目负责人");
                                                        break;
                                                    case "m4K1":
                                                        // m4K1 and m4KFW each remove one bookmark, and each
                                                        // removes a different one.
                                                        WordOp.DeleteBookmark(ref _WordDocument, "方法四K值随机抽取");
                                                        break;
                                                    case "m4KFW":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "方法四K值固定值");
                                                        break;
                                                    // inp1801010B removes one adjustment bookmark, and
                                                    // any of inp1801011B, inp1801012B or inp1801013B
                                                    // removes the other. The same three ids also have
                                                    // unticked cases further down that remove a bookmark
                                                    // named after the id itself.
                                                    case "inp1801010B":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标后评标基准价调整方式1");
                                                        break;
                                                    case "inp1801011B":
                                                    case "inp1801012B":
                                                    case "inp1801013B":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标后评标基准价调整方式2");
                                                        break;

                                                    // PBMethodSelect1 and PBMethodSelect2 each remove
                                                    // two bookmarks. Whether ValiData.GetHTMLChecked
                                                    // returns true for PBMethodSelect2 also decides
                                                    // whether the unticked PBBFmethod cases below delete
                                                    // anything.
                                                    case "PBMethodSelect1":
                                                        WordOp.DeleteBookmark(ref _WordDocument,"评标基准值计算方法直接确定");
                                                        WordOp.DeleteBookmark(ref _WordDocument,"评标基准值计算方法124");
                                                        break;
                                                    case "PBMethodSelect2":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标基准值计算方法随机抽取");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "PBBFmethod5");
                                                        break;

                                                    // manegerChange1 removes the bookmark ending in 2
                                                    // and manegerChange2 the one ending in 1, so the
                                                    // numbering is crossed.
                                                    case "manegerChange1":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "资格预审后项目经理变更2");
                                                        break;
                                                    case "manegerChange2":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "资格预审后项目经理变更1");
                                                        break;

                                                    // The two pairs run in different directions: sByTB3
                                                    // removes the 以投标报价和信用评价 bookmark, while sByTB1
                                                    // removes 以投标报价为评审因素1. sByTBAndXY3 and sByTBAndXY1
                                                    // likewise remove the opposite kinds from each
                                                    // other.
                                                    case "sByTB3":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "以投标报价和信用评价");
                                                        break;
                                                    case "sByTBAndXY3":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "以投标报价为评审因素");
                                                        break;

                                                    case "sByTB1":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "以投标报价为评审因素1");
                                                        break;
                                                    case "sByTBAndXY1":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "以投标报价和信用评价1");
                                                        break;

                                                    // sByXYMore removes two bookmarks; sByTBLess and
                                                    // sBySortilege remove one each.
                                                    case "sByTBLess":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "投标报价低的优先");
                                                        break;
                                                    case "sByXYMore":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "信用评价高的优先1");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "信用评价高的优先2");
                                                        break;
                                                    case "sBySortilege":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "抽签确定");
                                                        break;

                                                    // inp1801010 removes one 重新确定 bookmark, and any of
                                                    // inp1801011 to inp1801013 removes another. When
                                                    // unticked, those three each remove their own
                                                    // numbered bookmark in the branch below.
                                                    case "inp1801010":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标入围结果的重新确定2");
                                                        break;
                                                    case "inp1801011":
                                                    case "inp1801012":
                                                    case "inp1801013":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标入围结果的重新确定1");
                                                        break;

                                                    case "inp1801004":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_随机抽取");
                                                        break;

                                                    // The inp18010041 to inp18010045 cases act only when
                                                    // ValiData.GetHTMLChecked returns true for
                                                    // inp1801004. Each removes the direct-method
                                                    // bookmarks listed for the other four methods,
                                                    // together with some of the R, average and
                                                    // method-four/five shortlist bookmarks.
                                                    case "inp18010041":
                                                        if (ValiData.GetHTMLChecked("inp1801004"))
                                                        {
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法二");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法三");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法四");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法五");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法R");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_平均值");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法四入围");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法五入围");
                                                        }
                                                        break;

                                                    case "inp18010042":
                                                        if (ValiData.GetHTMLChecked("inp1801004"))
                                                        {
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法一");                                                          
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法三");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法四");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法五");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_平均值");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法四入围");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法五入围");
                                                        }
                                                        break;
                                                    case "inp18010043":
                                                        if (ValiData.GetHTMLChecked("inp1801004"))
                                                        {
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法一");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法二");                                                           
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法四");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法五");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法四入围");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法五入围");
                                                        }
                                                        break;

                                                    // Besides its fixed list, inp18010044 removes the
                                                    // 平均值 bookmark only when inp201001 is reported
                                                    // ticked, and inp18010045 does the same when
                                                    // inp201003 is.
                                                    case "inp18010044":
                                                        if (ValiData.GetHTMLChecked("inp1801004"))
                                                        {
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法一");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法二");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法三");                                                          
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法五");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法五入围");
                                                            if (ValiData.GetHTMLChecked("inp201001"))
                                                            {
                                                                WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_平均值");
                                                            }
                                                        }
                                                        break;
                                                    case "inp18010045":
                                                        if (ValiData.GetHTMLChecked("inp1801004"))
                                                        {
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法一");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法二");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法三");
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定_方法四");                                                            
                                                            WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_方法四入围");
                                                            if (ValiData.GetHTMLChecked("inp201003"))
                                                            {
                                                                WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_平均值");
                                                            }
                                                        }
                                                        break;

                                                    // inp1801005 removes the direct-method bookmark;
                                                    // inp1801001 has an explicit empty case, so ticking
                                                    // it changes only the field text.
                                                    case "inp1801005":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法_直接确定");
                                                        break;
                                                    case "inp1801001":
                                                        break;
                                                    case "inp1801002":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "评标入围_不采用");
                                                        break;

                                                    case "cp951":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "原评标委员会");
                                                        break;
                                                    case "cp952":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "原资格审查委员会");
                                                        break;

                                                    #region//
                                                    // Most of the following ids come in pairs whose
                                                    // members remove different bookmarks, e.g. isLvYue
                                                    // removes one bookmark and noLvYue removes two.
                                                    case "isLvYue":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "不要求提供履约担保");
                                                        break;
                                                    case "noLvYue":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "要求提供履约担保1");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "要求提供履约担保2");
                                                        break;
                                                    // inp010001 to inp010004 and inpother each remove
                                                    // one or two bookmarks of their own, with no
                                                    // dependency on other boxes.
                                                    case "inp010001":          
                                                        WordOp.DeleteBookmark(ref _WordDocument, "政府投资项目");
                                                        break;

                                                    case "inp010002":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "国有非政府投资项目1");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "国有非政府投资项目2");
                                                        break;

                                                    case "inp010003":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "外国政府及组织投资1");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "外国政府及组织投资2");
                                                        break;

                                                    case "inp010004":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "外国私人投资1");   
                                                        WordOp.DeleteBookmark(ref _WordDocument, "外国私人投资2");                       
                                                        break;

                                                    case "inpother":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "其他来源");
                                                        break;

                                                    case "inp0102511":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "业绩要求_项目负责人");
                                                        break;

                                                    case "inp0102512":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "业绩要求_企业");
                                                        break;

                                                    case "inp01029":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "联合体投标_接受");
                                                        break;

                                                    case "inp01030":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "联合体投标_不接受");
                                                        break;

                                                    case "inp01036":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "分包_允许");
                                                        break;

                                                    case "inp01037":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "分包_不允许");
                                                        break;

                                                    case "inp01041":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "偏离_允许");
                                                        break;

                                                    case "inp01042":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "偏离_不允许");
                                                        break;

                                                    // inp01051 and inp01052 each remove one 投标保证金
                                                    // bookmark that DeleteBookmark treats as table rows,
                                                    // plus two ordinary bookmarks.
                                                    case "inp01051":
                                                        WordOp.DeleteBookmark(ref _WordDocument, "代收代退_否");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "代收代退_否1");
                                                        WordOp.DeleteBookmark(ref _WordDocument, "投标保证金_自缴纳");
                                                        break;

                                                case "inp01052":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "代收代退_是");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "代收代退_是1");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金_代收代退");
                                                break;

                                                case "inp010053":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否允许递交备选投标方案_允许");
                                                break;

                                                case "inp010054":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否允许递交备选投标方案_不允许");
                                                break;

                                                case "inp010056":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否退还投标文件_是");
                                                break;

                                                case "inp010057":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否退还投标文件_否");
                                                break;

                                                case "inp010062":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标人参加开标会要求_无");
                                                break;

                                                case "inp010069":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标人参加开标会要求_有");
                                                break;

                                                case "inp010072":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否授权评标委员会确定中标人_否");
                                                break;

                                                case "inp010073":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否授权评标委员会确定中标人_是");
                                                break;

                                                case "inp010077":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "差额担保_采用");
                                                break;

                                                case "inp010078":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "差额担保_不采用");
                                                break;

                                                case "inp010080":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "发包人是否提供支付担保_是");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "发包人是否提供支付担保_是2");
                                                break;

                                                case "inp010081":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "发包人是否提供支付担保_否");
                                                break;

                                                case "inp010086":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "暗标评审_采用");
                                                break;

                                                case "inp010087":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "暗标评审_不采用");
                                                break;

                                                case "inp010095":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "两阶段评标_采用");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "二阶段评标1");
                                                break;

                                                case "inp010096":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "两阶段评标_不采用");
                                                break;

                                                // Some ticks remove two bookmarks at once, as here
                                                // and for inp010095, inp0200015 and the inp05000
                                                // pair.
                                                case "inp010088":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计是否要求编制_要求");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计_采用");
                                                break;

                                                case "inp010089":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计是否要求编制_不要求");
                                                break;

                                                case "inp010090":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "招标文件暂估价_属于");
                                                break;

                                                case "inp010091":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "招标文件暂估价_不属于");
                                                break;

                                                case "inp0200013":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "技术标评分_不带入");
                                                break;

                                                case "inp0200014":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "技术标评分_带入");
                                                break;

                                                case "inp0200015":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计评审办法_评分制");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评分制1");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评分制2");
                                                break;

                                                case "inp0200016":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计评审办法_合格制");
                                                break;

                                                // input1026, input1027 and input1028 each remove two
                                                // of the three 评标办法 bookmarks, a different pair for
                                                // each id.
                                                case "input1026":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法二");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法三");
                                                break;

                                                case "input1027":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法一");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法三");
                                                break;

                                                case "input1028":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法一");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "评标办法二");
                                                break;

                                                case "inp0500013":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否提供图纸_否");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "无图纸");
                                                break;

                                                case "inp0500014":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否提供图纸_是");
                                                    WordOp.DeleteBookmark(ref _WordDocument, "有图纸");
                                                break;

                                                case "inp01027":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否要兼得_不可以");
                                                break;

                                                case "inp010005":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "是否要兼得_可以");
                                                break;

                                                case "inp010083":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "简易计税方法");
                                                break;

                                                case "inp010084":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "一般计税方法");
                                                break;

                                                case "inp20103001":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "差额履约担保_是");
                                                    break;

                                                case "inp20103002":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "差额履约担保_否");
                                                    break;

                                                #endregion
                                            }
											}
											else
											{
												// An unticked box writes "□" and removes the
												// bookmarks listed for its id, so each of these
												// passages is removed whenever its box is not
												// ticked.
												aField.Result.Text = "□";

												switch(html.Html_Id)
												{
													// acceptMethod4 and noAcceptMethod4 each remove a
													// different bookmark when unticked.
													case "acceptMethod4":
														WordOp.DeleteBookmark(ref _WordDocument, "采用方法四");
													break;
													case "noAcceptMethod4":
														WordOp.DeleteBookmark(ref _WordDocument, "不采用方法四");
													break;
													case "inp1801011B":
														WordOp.DeleteBookmark(ref _WordDocument, "inp1801011B");
													break;
													case "inp1801012B":
														WordOp.DeleteBookmark(ref _WordDocument, "inp1801012B");
													break;
													case "inp1801013B":
														WordOp.DeleteBookmark(ref _WordDocument, "inp1801013B");
													break;

													// PBBFmethod1 to PBBFmethod4 delete their bookmarks
													// only when ValiData.GetHTMLChecked returns true for
													// PBMethodSelect2; otherwise an unticked box changes
													// only the field text.
													case "PBBFmethod1":
														if (ValiData.GetHTMLChecked("PBMethodSelect2"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "PBBFmethod1");
														    WordOp.DeleteBookmark(ref _WordDocument,"PBBFmethod11");
														}
													break;
													case "PBBFmethod2":
														if (ValiData.GetHTMLChecked("PBMethodSelect2"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "PBBFmethod2");
														    WordOp.DeleteBookmark(ref _WordDocument,"PBBFmethod21");
														}
													break;
													case "PBBFmethod3":
														if (ValiData.GetHTMLChecked("PBMethodSelect2"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "PBBFmethod3");
														}
													break;
													case "PBBFmethod4":
														if (ValiData.GetHTMLChecked("PBMethodSelect2"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "PBBFmethod4");
														    WordOp.DeleteBookmark(ref _WordDocument,"PBBFmethod41");
														}
													break;

													// These unticked cases mirror the ticked inp1801011
													// to inp1801013 cases above, each removing its own
													// numbered bookmark.
													case "inp1801011":
														WordOp.DeleteBookmark(ref _WordDocument, "评标入围结果的重新确定22");
														break;
														
													case "inp1801012":
														WordOp.DeleteBookmark(ref _WordDocument, "评标入围结果的重新确定23");
														break;
														
													case "inp1801013":
														WordOp.DeleteBookmark(ref _WordDocument, "评标入围结果的重新确定24");
														break;
														
													// inp18010051 to inp18010055 act only when
													// inp1801005 is reported ticked; the fourth and
													// fifth also remove the 方法四入围 and 方法五入围 bookmarks
													// respectively.
													case "inp18010051":
														if (ValiData.GetHTMLChecked("inp1801005"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法随机方法1");
														}
													break;
													case "inp18010052":
														if (ValiData.GetHTMLChecked("inp1801005"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法随机方法2");
														}
													break;
													case "inp18010053":
														if (ValiData.GetHTMLChecked("inp1801005"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法随机方法3");
														}
													break;
													case "inp18010054":
														if (ValiData.GetHTMLChecked("inp1801005"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法随机方法4");
														    WordOp.DeleteBookmark(ref _WordDocument,"评标入围方法_方法四入围");
														}
													break;
													case "inp18010055":
														if (ValiData.GetHTMLChecked("inp1801005"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "评标入围方法随机方法5");
														    WordOp.DeleteBookmark(ref _WordDocument,"评标入围方法_方法五入围");
														}
													break;
													
													// inp201001 and inp201002 depend on inp18010054, and
													// inp201003 and inp201004 depend on inp18010055.
													case "inp201001":
														if (ValiData.GetHTMLChecked("inp18010054"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "低价排序法_方法4");
														}
													break;
													case "inp201002":
														if (ValiData.GetHTMLChecked("inp18010054"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "均值入围法_方法4");
														}
													break;
													case "inp201003":
														if (ValiData.GetHTMLChecked("inp18010055"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "低价排序法_方法5");
														}
													break;
													case "inp201004":
														if (ValiData.GetHTMLChecked("inp18010055"))
														{
														    WordOp.DeleteBookmark(ref _WordDocument, "均值入围法_方法5");
														}
													break;											
														
													
													// From here on, each unticked id removes exactly one
													// bookmark, with no dependency on other boxes.
													case "inp010251":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件_业绩要求");
													break;
														
													case "inp010252":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件2");
													break;
														
													case "inp0102501":
														WordOp.DeleteBookmark(ref _WordDocument, "承诺书");
													break;
														
													case "inp010253":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件3");
													break;
														
													case "inp010254":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件4");
													break;
														
													case "inp010255":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件5");
													break;
														
													case "inp010256":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件6");
													break;
														
													case "inp010257":
														WordOp.DeleteBookmark(ref _WordDocument, "资格审查可选条件7");
													break;

                                                // The deposit-form ids include two suffixed with 1
                                                // (电汇1 and 银行保函1), which are separate bookmarks from
                                                // the unsuffixed ones.
                                                case "inp010008":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_电汇");
												break;

                                                case "inp010009":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_转账支票");
                                                break;

                                                case "inp010010":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_汇票");
                                                break;

                                                case "inp010011":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_银行保函");
                                                break;

                                                case "inp010017":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_现金");
												break;

                                                case "inp010018":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_支票");
                                                break;

                                                case "inp010019":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_银行本票");
                                                break;

                                                case "inp010020":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_银行汇票");
                                                break;

                                                case "inp010021":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_电汇1");
                                                break;

                                                case "inp010022":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "投标保证金形式_银行保函1");
                                                break;

                                                // These ids remove the bookmarks for individual
                                                // required documents one at a time, so any mix of
                                                // ticked and unticked boxes is allowed.
                                                case "inp010027":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "资质条件_营业执照");
                                                break;

                                                case "inp010028":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "资质条件_资质证书");
                                                break;

                                                case "inp010029":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "资质条件_安全生产许可证");
                                                break;

                                                case "inp0900022":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "资质条件_信用手册");
                                                break;

                                                case "inp010031":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_建造师证书");
                                                break;

                                                case "inp0900023":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_安全生产许可证");
                                                break;

                                                case "inp010033":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_养老保险证明");
                                                break;

                                                case "inp010038":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_身份证");
                                                break;

                                                case "inp010039":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_职称证书");
                                                break;

                                                case "inp010040":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_学历证书");
                                                break;

                                                case "inp010041":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "项目经理资料表要求的材料_其他材料");
                                                break;

                                                case "inp010045":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "近年完成的类似项目的要求_中标通知书");
                                                break;

                                                case "inp010046":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "近年完成的类似项目的要求_合同协议书");
                                                break;

                                                case "inp010047":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "近年完成的类似项目的要求_工程接收证书");
                                                break;

                                                case "inp010048":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "近年完成的类似项目的要求_其它材料");
                                                break;

                                                case "inp0900031":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "开标会人员要求_项目经理");
                                                break;

                                                case "inp010065":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "开标会人员要求_授权委托人");
                                                break;

                                                case "inp010066":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "开标会人员要求_项目经理_身份证");
                                                break;

                                                case "inp010068":
                                                    WordOp.DeleteBookmark(ref _WordDocument, "开标会人员要求_授权委托人_身份证");
                                                break;
												}																															
											}

										break;

										// The raw value is written with no "/     " fallback, so
										// an empty value empties the field.
										case "select":								
											aField.Result.Text = html.Html_Value;                      
										break;

										case "input":	
											// This is the other half of the judgeK/judgeKArea
											// pair: a non-empty judgeK value, with acceptMethod4
											// reported ticked, removes the judgeKArea bookmark.
											if(html.Html_Id == "judgeK")
											{
                                                if (ValiData.GetHTMLChecked("acceptMethod4"))
                                                {
                                                    if (!string.IsNullOrEmpty(html.Html_Value))
                                                    {
                                                        WordOp.DeleteBookmark(ref _WordDocument, "judgeKArea");
                                                    }
                                                }
											}
											
											// Written after the bookmark check, so judgeK still
											// receives its value or the fallback.
											aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;                     
										break;

										default:
											// Any other node type gets the same "/     " fallback
											// rule.
											aField.Result.Text = string.IsNullOrEmpty(html.Html_Value) ? "/     " : html.Html_Value;
										break;
									}

								break;
							}
						}
						else
						{
							aField.Result.Text = "";
						}
					}
				}			
			}	
			
			// This step runs once, after every field has been filled. PBFF picks further bookmarks
			// to remove, and values other than 1, 2 and 3 remove nothing here.
			switch(Global_ZB._Project._BasicInfo.PBFF)
			{
				case 1://合理性最低投标价法
					// The setting is compared as text here and numerically in case 3; for an
					// integer value of 1 both tests agree.
					if(Global_ZB._Project._BasicInfo.ZiGeShenChaFS.ToString() == "1")
						WordOp.DeleteBookmark(ref _WordDocument, "合理后审2_2_2项删除");
					else
					{
						WordOp.DeleteBookmark(ref _WordDocument, "合理后审2_2_4项删除");
						WordOp.DeleteBookmark(ref _WordDocument, "施工组织设计和项目管理机构评审标准");
					}

					WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落1");
					WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落12");
					WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落2");
					// 综合评标法1 is in DeleteBookmark's table-row list, so whole rows are removed,
					// both here and in case 3.
					WordOp.DeleteBookmark(ref _WordDocument, "综合评标法1");
					WordOp.DeleteBookmark(ref _WordDocument, "差额履约担保");
				break;

				case 2://综合评估法									
					if(Global_ZB._Project._BasicInfo.ZiGeShenChaFS.ToString() == "1")
						WordOp.DeleteBookmark(ref _WordDocument, "综合后审2_2_2项删除");

					WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落3");
					WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落32");
					WordOp.DeleteBookmark(ref _WordDocument, "合理低价1");
					WordOp.DeleteBookmark(ref _WordDocument, "合理低价2");
					WordOp.DeleteBookmark(ref _WordDocument, "合理低价4");
					WordOp.DeleteBookmark(ref _WordDocument, "差额履约担保");
					// A value of 0 removes 报价合理性评分; any other value removes 不采用报价合理性评分 instead.
					if(Global_ZB._Project._BasicInfo.SG_ShiFouCaiYongJinJiBiao == 0)
					{
						WordOp.DeleteBookmark(ref _WordDocument, "报价合理性评分");
					}
					else
					{
						WordOp.DeleteBookmark(ref _WordDocument, "不采用报价合理性评分");
					}
					
				break;

				case 3://最低投标价法
					// With a setting of 1 one group of 预审两阶段 paragraphs is removed; any other
					// value removes the other group.
					if(Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 1)
					{
						WordOp.DeleteBookmark(ref _WordDocument, "预审最低第2_2_2项删除");
						WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落3");
						WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落32");
					}	
					else
					{	
						WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落1");
						WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落12");
						WordOp.DeleteBookmark(ref _WordDocument, "预审两阶段评标段落2");
					}

					WordOp.DeleteBookmark(ref _WordDocument, "综合评标法1");
				break;
			}
			
			// This second pass on ZiGeShenChaFS runs regardless of PBFF; values other than "1" and
			// "2" remove nothing. 资格预审107, 资格后审1, 资格后审2, 资格后审8 and 资格后审10 are in DeleteBookmark's
			// table-row list, so they delete rows.
			switch(Global_ZB._Project._BasicInfo.ZiGeShenChaFS.ToString())
			{
				case "1":
					WordOp.DeleteBookmark(ref _WordDocument, "资格预审107");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审1");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审2");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审3");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审4");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审5");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审6");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审7");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审8");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审9");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审10");
					WordOp.DeleteBookmark(ref _WordDocument, "投标人资格要求段落2");
					WordOp.DeleteBookmark(ref _WordDocument, "投标文件的组成1");
					WordOp.DeleteBookmark(ref _WordDocument, "投标文件的组成2");
					WordOp.DeleteBookmark(ref _WordDocument, "预审资格审查资料段落2");
					WordOp.DeleteBookmark(ref _WordDocument, "初步评审标准段落2");
					WordOp.DeleteBookmark(ref _WordDocument, "履约担保2");
				break;

				case "2":
					// In this case 资格后审107, 资格预审108, 资格预审7 and 资格预审结果的重新评审删除 are likewise removed
					// as table rows.
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审综合");
					WordOp.DeleteBookmark(ref _WordDocument, "资格后审107");
					WordOp.DeleteBookmark(ref _WordDocument, "资格预审108");
					WordOp.DeleteBookmark(ref _WordDocument, "资格预审7");
					WordOp.DeleteBookmark(ref _WordDocument, "资格预审8");
					WordOp.DeleteBookmark(ref _WordDocument, "投标人资格要求段落1");
					WordOp.DeleteBookmark(ref _WordDocument, "预审资格审查资料段落1");
					WordOp.DeleteBookmark(ref _WordDocument, "后审异议与投诉");
					WordOp.DeleteBookmark(ref _WordDocument, "预审最低第2_2_4项删除");
					WordOp.DeleteBookmark(ref _WordDocument, "初步评审标准段落1");
					WordOp.DeleteBookmark(ref _WordDocument, "投标文件的组成3");
					WordOp.DeleteBookmark(ref _WordDocument, "资格预审结果的重新评审删除");

					// Case "1" always removes 履约担保2; case "2" removes 履约担保2 when PBFF is 3 and
					// 履约担保1 otherwise.
					if(Global_ZB._Project._BasicInfo.PBFF == 3)
					    WordOp.DeleteBookmark(ref _WordDocument, "履约担保2");
				    else
						WordOp.DeleteBookmark(ref _WordDocument, "履约担保1");
				break;
			}
            // Every path that completes returns true; exceptions other than the ones caught above
            // reach the caller.
            return true;
		}
	}
}
