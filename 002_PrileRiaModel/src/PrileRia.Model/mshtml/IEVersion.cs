using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace PrileRia.Model.mshtml
{
    /// <summary>
    /// 浏览器控件的IE版本设置
    /// </summary>
    public static class IEVersion
    {
        /// <summary>
        /// 让本程序中的WebBrowser控件以IE11标准模式显示页面（FEATURE_BROWSER_EMULATION）
        /// </summary>
        public static void BrowserEmulationSet()
        {
            string str程序名称 = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            string str程序集 = Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly()?.Location ?? str程序名称);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
            {
                key.SetValue(str程序集, 11001, RegistryValueKind.DWord);
            }
        }
    }
}
