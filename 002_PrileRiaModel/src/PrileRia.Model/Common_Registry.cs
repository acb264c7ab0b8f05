/*
 * Two private checks against HKEY_LOCAL_MACHINE: one looks for a named subkey directly under
 * SOFTWARE, the other for a named value under SOFTWARE\test. Both read the names into an array,
 * compare them with ordinal ==, which is case-sensitive, and close the keys they opened before
 * returning.
 */
using Microsoft.Win32;

namespace PrileRia.Model
{
    public class Common_Registry
    {
        /// <summary>
        /// 判断是否存在指定主子项
        /// 主子项名称作为参数传入。
        /// 运用RegistryKey类、OpenSubKey方法。
        /// </summary>
        private bool IsRegistryKeyExist(string sKeyName)
        {
            string[] rKeyNames;
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey software = hklm.OpenSubKey("SOFTWARE");//在HKEY_LOCAL_MACHINE\\software下查找
            rKeyNames = software.GetSubKeyNames();//取得该项下所有键值的名称的序列，并返回到字符串数组中
            foreach (string keyName in rKeyNames)//遍历整个数组
            {
                // Only direct children of SOFTWARE are compared; deeper keys are not searched.
                if (keyName == sKeyName)//判断子项的名称
                {
                    hklm.Close();
                    software.Close();
                    return true;//存在
                }
            }
            hklm.Close();
            software.Close();
            return false;
        }
        /// <summary>
        /// 判断主子项下是否存在子键项
        /// 主子项名称作为参数传入。
        /// 用RegistryKey类的OpenSubKey方法
        /// </summary>
        private bool IsRegistryValueNameExist(string sValueName)
        {
            string[] rValueName;
            RegistryKey hklm = Registry.LocalMachine;
            // The key path is fixed, so sValueName is looked up in this one key only.
            RegistryKey sKeyName = hklm.OpenSubKey("SOFTWARE\\test");//OpenSubKey带一个参数
            rValueName = sKeyName.GetValueNames();//返回该主子项下的所有键项
            foreach (string valueName in rValueName)//遍历整个数组
            {
                if (valueName == sValueName)//判断键项名称
                {
                    hklm.Close();
                    sKeyName.Close();//关闭
                    return true;//存在
                }
            }
            hklm.Close();
            sKeyName.Close();
            return false;
        }
    }
}
