using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MakerServices;
using Newtonsoft.Json;
using PrileRia.Model;
using PrileRia.Model.Controls;
using PrileRia.Model.EntityTB.NanQu;
using PrileRia.Model.TB;
using PrileRia.Tool.TB.UserControls;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>网上资料的下载和保存、下载记录的更新、文件上传（软件商服务的替身）</summary>
    [Collection("Global")]
    public class WebDataTests : IClassFixture<WebDataFixture>
    {
        /// <summary>
        /// Kept so a test that stops the server can restart it.
        /// </summary>
        private readonly WebDataFixture m_Fixture;

        public WebDataTests(WebDataFixture fixture)
        {
            m_Fixture = fixture;
        }

        private static string TempFile(string name)
        {
            return CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, name);
        }

        /// <summary>标书中的网上资料节点：名称[资料类别,…]</summary>
        private static string[] 标书资料()
        {
            // Each node becomes name[ZLMC,…] in document order. ZLMC may be an attribute or a
            // child element, and a node without one gives "[]".
            return Global_TB._Project.xmld_Temp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/*").Cast<XmlNode>()
                .Select(n => n.Name + "[" + string.Join(",", n.SelectNodes(".//@ZLMC|ZLMC").Cast<XmlNode>().Select(z => z.InnerText)) + "]").ToArray();
        }

        [Fact]
        public void 下载网上资料_页面选中的行保存到投标临时文件()
        {
            WebDataFixture.NewProject();
            Assert.True(TBR_Info.ConnectToWebService(false));
            Assert.True(Global_TB._Project._BasicInfo.网上资料_IsDown);
            Assert.Contains("示例小学教学楼工程", File.ReadAllText(TempFile(Global_TB._Project._BasicInfo.Str网上资料的路径)));

            // 页面上选中的行（页面的 json 与选中的 Row_ID）：Save_WebBrowserToLst 按 TB\TBHtmlToWord.xml 从页面的控件保存的值；再由投标正文的保存存入标书
            string[] 页面值 = { "GLZCEditJson", "[{\"PeopleGuid\":\"RY001\",\"PeopleName\":\"张质检\",\"ZW\":\"01\",\"ZC\":\"102\"}]", "PeoID", "PM001",
                "inputBasicInfoEdit", "XY-A002|XY-A004", "QYWCEdit", "[{\"RowGuid\":\"YJ001\",\"BiaoDuanName\":\"示例小学教学楼工程\"}]",
                "DoingProEdit", "[{\"XMGuid\":\"ZJ001\",\"XMName\":\"示例花园住宅小区一期工程\"}]", "CaiWuEdit", "[{\"YearGuid\":\"CW2023\"}]",
                "QYHJEdit", "[{\"FileGuid\":\"F-HJ001\"}]", "SSZCOtherEdit", "SS001", "OtherEdit", "QT001" };
            XmlDocument 控件 = new XmlDocument();
            控件.Load(CommonUtils.FilePathCombine_Src("TB", "TBHtmlToWord.xml"));
            // Pairs of control id and value. Checking each id exists in TBHtmlToWord.xml keeps
            // these ids in step with the mapping file.
            for (int i = 0; i < 页面值.Length; i += 2)
            {
                Assert.NotNull(控件.SelectSingleNode("/TBHtmlToWord/item[@id='" + 页面值[i] + "']"));
                File_TBTemp.LstVal_Set(页面值[i], 页面值[i + 1]);
            }
            using (UControl_TBFileMake control = new UControl_TBFileMake())
                control.SaveWebBrowser();
            // Expected in save order. YJQK and YJZL each appear twice, once empty, and TBRJBQK
            // once per selected row ("XY-A002|XY-A004").
            Assert.Equal(new[] { "XMGLJGZC[B801,B802]", "XMJLZL[A101,A102,B101]", "TBRInfor[]", "YJQK[A301,A401,A501]", "YJQK[]", "HJQK[B199]",
                "SGCJQK[A301,A401]", "CWZQ[B901]", "ZCQK[B199]", "TBRJBQK[A002]", "TBRJBQK[A004]", "QTQK[B199]", "YJZL[]", "YJZL[]" }, 标书资料());
            Assert.Equal("王建造", Global_TB._Project.xmld_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMName").InnerText);
            string[] pictures = Directory.GetFiles(TempFile("ImageDir"), "*.jpg", SearchOption.AllDirectories);
            // All 16 pictures come from the stub's data. One is compared byte for byte with its
            // source.
            Assert.Equal(16, pictures.Length);
            Assert.Equal(File.ReadAllBytes(Path.Combine(WebDataFixture.DataDir, "pictures", "PM001-1.jpg")), File.ReadAllBytes(TempFile("ImageDir\\A1\\PM001-1.jpg")));
        }

        [Fact]
        public void 再次保存_替换原来选中的资料()
        {
            WebDataFixture.NewProject();
            Assert.True(TBR_Info.ConnectToWebService(false));
            WebBrowserHelper helper = new WebBrowserHelper();
            // Saving a second time replaces the first selection, so only the 2023 year remains in
            // both places.
            foreach (string year in new[] { "2022", "2023" })
            {
                File_TBTemp.LstVal_Set("CaiWuEdit", "[{\"YearGuid\":\"CW" + year + "\"}]");
                helper.SaveCaiWu();
            }
            XmlDocument doc = Global_TB._Project.xmld_Temp;
            Assert.Equal(new[] { "CWZQ[B901]" }, 标书资料());
            Assert.Equal("2023", doc.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao/CWZQ/@ND").Value);
            Assert.Equal(new[] { "2023" }, doc.SelectNodes("/XiangMuInfo/GridView/QyCaiWuYearList/Year").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void 页面没有载入_保存空选择不中断()
        {
            WebDataFixture.NewProject();
            Assert.True(TBR_Info.ConnectToWebService(false));
            using (UControl_TBFileMake control = new UControl_TBFileMake())
            {
                // The page is initialised but never loaded. The save must still run and write
                // empty nodes.
                WebBrowserHelper.InitHtmlVal(control.webBrowser_TouiaoFileZhiZuo);
                control.SaveWebBrowser();
            }
            Assert.Equal(new[] { "TBRInfor[]", "YJQK[]", "YJQK[]", "SGCJQK[]", "ZCQK[]", "TBRJBQK[]", "QTQK[]", "YJZL[]", "YJZL[]" }, 标书资料());
        }

        [Theory]
        [InlineData("未检测到加密锁，请插入本单位的加密锁！", new string[0])]
        [InlineData("未发现加密锁或发现1把以上的加密锁！", new[] { "示例建设有限公司", "示例建设有限公司" })]
        [InlineData("企业资料库中没有单位“未知建设公司”的资料，请与交易中心联系！", new[] { "未知建设公司" })]
        public void 加密锁不对_不下载并给出提示(string message, string[] keyUnits)
        {
            WebDataFixture.NewProject(keyUnits);
            // The failure must give the message, leave IsDown false, and be reported the same way
            // by GetNamQuInfo.
            Assert.False(TBR_Info.ConnectToWebService(false));
            Assert.Equal(message, TBR_Info.Str提示信息);
            Assert.False(Global_TB._Project._BasicInfo.网上资料_IsDown);
            string info = null;
            Assert.False(TBR_Info.GetNamQuInfo(ref info, false));
            Assert.Equal(message, info);
        }

        [Fact]
        public void 更新网上下载记录_按全国库资料的ROWGUID()
        {
            WebDataFixture.NewProject();
            string info = null;
            Assert.True(TBR_Info.GetNamQuInfo(ref info, false));

            // TB_Main.UpdateWebRecord 的请求
            QualientInfo qInfo = JsonConvert.DeserializeObject<QualientInfo>(File.ReadAllText(TempFile(Global_TB._Project._BasicInfo.Str企业资质路径), Encoding.Default));
            BusinessInfo bInfo = JsonConvert.DeserializeObject<BusinessInfo>(File.ReadAllText(TempFile(Global_TB._Project._BasicInfo.Str营业执照路径), Encoding.Default));
            Assert.Equal(2, bInfo.data.Count);
            // info_guid is the ROWGUID of the first qualification record. The stub echoes it back
            // as ZZ-0001.
            string reply = WebServiceHelper.Post(string.Format(ConfigurationManager.AppSettings["RecordServiceHost"] + "/projectregservice/receive_record/v2/update?info_guid={0}&apikey=API_KEY", qInfo.data[0].ROWGUID),
                new Dictionary<string, string> { { "bid_section_code", "NJ-2024-001" }, { "isflag", "1" } });
            Assert.Equal("{\"code\":200,\"msg\":\"更新成功\",\"data\":{\"info_guid\":\"ZZ-0001\",\"bid_section_code\":\"NJ-2024-001\",\"isflag\":\"1\"}}", reply);
        }

        [Fact]
        public void 服务器不认识的下载记录_回答错误()
        {
            // The debug host with an unknown guid. The 404 comes back in the JSON body and is
            // compared as a string.
            string reply = WebServiceHelper.Post(ConfigurationManager.AppSettings["RecordServiceDebugHost"] + "/projectregservice/receive_record/v1/update?info_guid=ZZ-9999&apikey=DEBUG_API_KEY",
                new Dictionary<string, string> { { "bid_section_code", "NJ-2024-001" }, { "isflag", "0" } });
            Assert.Equal("{\"code\":404,\"msg\":\"下载记录 ZZ-9999 不存在\"}", reply);
        }

        [Fact]
        public void 文件上传_页面调用的上传方法把文件传到本标段()
        {
            WebDataFixture.NewProject();
            string file = Path.Combine(TestUtil.NewTempDir(), "投标文件.zip");
            File.WriteAllBytes(file, Encoding.UTF8.GetBytes("电子标书"));
            using (UControl_FileLoad control = new UControl_FileLoad())
            {
                control.LoadHtml();
                Assert.True(File.Exists(CommonUtils.FilePathCombine_Src("TB", "FileLoad.html")));
                // The section number comes from Global_TB._Project._ZBFile.BiaoDuanNo, set in
                // NewProject.
                Assert.Equal("文件【投标文件.zip】已上传到标段 NJ-2024-001！", control.UploadFile(file));
            }
            Assert.Equal("电子标书", File.ReadAllText(Path.Combine(WebDataFixture.DataDir, "uploads", "NJ-2024-001", "投标文件.zip")));
        }

        [Fact]
        public void 服务器连不上_给出提示不中断()
        {
            WebDataFixture.NewProject();
            string file = Path.Combine(TestUtil.NewTempDir(), "投标文件.zip");
            File.WriteAllText(file, "电子标书");
            // This stops the server shared by the class fixture. The finally block restarts it so
            // later tests still reach it.
            MakerServer.Stop();
            try
            {
                Assert.False(TBR_Info.ConnectToWebService_Check(0, false));
                Assert.False(TBR_Info.ConnectToWebService(false));
                Assert.Equal("无法连接网上资料服务器，请检查网络！", TBR_Info.Str提示信息);
                Assert.False(Global_TB._Project._BasicInfo.网上资料_IsDown);
                // With the server down, the picture download must return without writing a file.
                TBR_Info.DownLoadNetPicture("PM001-1", "A101");
                Assert.False(File.Exists(TempFile("ImageDir\\A1\\PM001-1.jpg")));
                using (UControl_FileLoad control = new UControl_FileLoad())
                {
                    Assert.Equal("无法连接文件上传服务器，请检查网络！", control.UploadFile(file));
                }
            }
            finally
            {
                m_Fixture.Start();
            }
        }
    }
}
