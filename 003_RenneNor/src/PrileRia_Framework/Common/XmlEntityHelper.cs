/*
 * Loads a bid-list XML document into one shared instance and answers lookups for its JingJiBiao
 * root and its unit-project nodes. One of the two Init overloads must run first, and until then
 * every lookup returns null. Init also sets _is是否13清单 from the root's Qdgf attribute, and that
 * flag decides which XPath layout Get单位工程 and GetAllProj query. Unit numbers are placed into XPath
 * through ToXPathLiteral, so quotes inside them do not break the expression.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace PrileRia.Pdf
{
    public class XmlEntityHelper
    {        
        /// <summary>
        /// Instance creates this lazily and all callers share it, so calling Init replaces the
        /// loaded document for every caller at once.
        /// </summary>
        private static XmlEntityHelper _instanse = null;
        private XmlDocument _xmlDoc清单;
        private XmlNode _xnJingJiBiao;
        private bool _isInit = false;
        public bool _is是否13清单 = false;

        private static object _lock = new object();

        /// <summary>
        /// 单例实例函数
        /// </summary>
        public static XmlEntityHelper Instance
        {
           // Every read takes the lock, so two threads that race on first access still receive the
           // same instance.
           get{              
                    System.Threading.Monitor.Enter(_lock);
                    try
                    {
                        if (_instanse == null)
                        {
                            _instanse = new XmlEntityHelper();
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(_lock);
                    }
                    return _instanse;                         
           }
        }

        /// <summary>
        /// 读入XML文件
        /// </summary>
        /// <param name="str清单文件"></param>
        public void Init(string str清单文件)
        {
            if (!File.Exists(str清单文件))
            {
                throw new Exception("XML文件无效！");
            }
            _xmlDoc清单 = new XmlDocument();
            // With a null resolver, Load does not fetch external DTDs or entities that the file
            // references.
            _xmlDoc清单.XmlResolver = null;
            _xmlDoc清单.Load(str清单文件);
            // The root may be JingJiBiao itself; if not, the code takes the first JingJiBiao child
            // element of the document element.
            _xnJingJiBiao = _xmlDoc清单.SelectSingleNode("/JingJiBiao");
            if (_xnJingJiBiao == null)
            {
                _xnJingJiBiao = _xmlDoc清单.DocumentElement["JingJiBiao"];
            }
            if (_xnJingJiBiao == null) throw new Exception("XML文件无效！");
            // Only the presence of Qdgf counts, so an empty Qdgf attribute still selects the
            // nested layout.
            _is是否13清单 = _xnJingJiBiao.Attributes["Qdgf"] != null;
            _isInit = true;
        }

        /// <summary>
        /// 读入XML文件
        /// </summary>
        /// <param name="xmlDoc清单"></param>
        public void Init(XmlDocument xmlDoc清单)
        {
            if (xmlDoc清单 == null)
            {
                throw new Exception("XML文件无效！");
            }
            _xmlDoc清单 = xmlDoc清单;
            _xnJingJiBiao = _xmlDoc清单.SelectSingleNode("/JingJiBiao");
            if (_xnJingJiBiao == null)
            {
                _xnJingJiBiao = _xmlDoc清单.DocumentElement["JingJiBiao"];
            }
            if (_xnJingJiBiao == null) throw new Exception("XML文件无效！");
            _is是否13清单 = _xnJingJiBiao.Attributes["Qdgf"] != null;
            _isInit = true;
        }

        /// <summary>
        /// 根据单位工程编号找到相应的单位工程节点
        /// </summary>
        /// <param name="str单位工程编号"></param>
        /// <returns></returns>
        public XmlNode Get单位工程(string str单位工程编号)
        {
            if (_xnJingJiBiao == null) return null;
            if (_is是否13清单)
            {
                // The union finds units nested under a Dxgcxx node and also units placed directly
                // under the root. SelectSingleNode returns the first match in document order, so
                // when two units share a number, the earlier one wins.
                return _xnJingJiBiao.SelectSingleNode("Dxgcxx/Dwgcxx[@Dwgcbh=" + ToXPathLiteral(str单位工程编号) + "] | Dwgcxx[@Dwgcbh=" + ToXPathLiteral(str单位工程编号) + "]");
            }
            else
                return _xnJingJiBiao.SelectSingleNode("Gcxx[@Dwgcbh=" + ToXPathLiteral(str单位工程编号) + "]");
        }

        /// <summary>
        /// 获取单位工程或者单项工程节点
        /// </summary>
        /// <returns></returns>
        public XmlNodeList GetAllProj()
        {
            if (_xnJingJiBiao == null) return null;
            if (_is是否13清单)
            {
                return _xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx | Dwgcxx");
            }
            else
                return _xnJingJiBiao.SelectNodes("Gcxx");
        }

        /// <summary>
        /// 获取JingJiBiao根节点
        /// </summary>
        /// <returns></returns>
        public XmlNode GetRootProj()
        {
           return _xnJingJiBiao;          
        }

        /// <summary>
        /// 将字符串转换为XPath字符串字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToXPathLiteral(string value)
        {
            if (value == null) value = string.Empty;
            // The method picks a delimiter that the value does not contain. When the value holds
            // both quote kinds, such as a'b"c, it builds concat('a',"'",'b"c'), which splices each
            // single quote in as a double-quoted piece.
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
