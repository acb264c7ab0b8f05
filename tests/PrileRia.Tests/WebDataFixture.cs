using System;
using System.IO;
using CryptoKitLib;
using MakerServices;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;

namespace PrileRia.Tests
{
    /// <summary>网上资料测试：在 App.config 的地址上启动软件商服务的替身（stubs/MakerServices）</summary>
    public class WebDataFixture : IDisposable
    {
        public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MakerServicesData");
        /// <summary>
        /// Captured once so Dispose can restore what NewProject overwrites.
        /// </summary>
        private readonly string m_OldCaDir = Environment.GetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR");

        public WebDataFixture()
        {
            TestUtil.InstallProgramFiles();
            Start();
        }

        public void Start()
        {
            // The address must match the one in App.config. The stub serves its answers from
            // DataDir.
            MakerServer.Start("http://127.0.0.1:18080/", DataDir);
        }

        /// <summary>新的投标项目，插入这些单位的加密锁（缺省一把“示例建设有限公司”的锁）</summary>
        public static void NewProject(string[] keyUnits = null)
        {
            // A new empty key folder per project, so keys made by earlier tests are never seen.
            string caDir = Path.Combine(TestUtil.NewTempDir(), "ca");
            Directory.CreateDirectory(caDir);
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", caDir);
            // One key per entry. A duplicated unit gives two keys, and an empty array gives none.
            foreach (string unit in keyUnits ?? new[] { "示例建设有限公司" }) CryptoAgent.CreateKey(unit);

            Global_TB._Project = new Project { TempFileName = TestUtil.NewTempDir() };
            // Uploads go to the folder named after this section number, and the download record
            // uses it too.
            Global_TB._Project._ZBFile.BiaoDuanNo = "NJ-2024-001";
            Global_TB._Project.xmld_Temp.LoadXml("<XiangMuInfo><BiaoShu><NetBaseZiLiao/></BiaoShu><NetBaseZiLiao/><GridView/></XiangMuInfo>");
        }

        public void Dispose()
        {
            MakerServer.Stop();
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", m_OldCaDir);
        }
    }
}
