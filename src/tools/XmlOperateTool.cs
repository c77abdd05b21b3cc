/*
 * Static helpers over System.Xml for building, serialising, loading and XPath-querying XmlDocument
 * trees. A document is created with a UTF-8 declaration and an optional root element. Elements are
 * then either created detached from the document or created and appended under a parent, with
 * attributes taken from a Hashtable of name and value pairs. The load methods turn off external
 * resolution. The load, save and select methods catch exceptions, print a console message and
 * return null or false. dom4jToolTest runs the helpers in sequence as a worked example and writes
 * the result to a fixed path.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace com.eldenix.www.tools {
    class XmlOperateTool {
        /// <summary>
        /// DOM4J用法测试
        /// </summary>
        public static void dom4jToolTest() {
            Console.WriteLine("<<------------------------创建xml文件------------------------->>");
            XmlDocument xmlDoc = XmlOperateTool.creatXmlDocument("xmlDocument");

            XmlElement rootElement = (XmlElement)xmlDoc.SelectSingleNode("/*");//获取根节点元素
            XmlOperateTool.addNoteInElement(rootElement, "以下为所有与java相关的书籍");

            //向根节点元素中添加子节点书籍
            Hashtable bookAttribute = new Hashtable();//创建属性列表
            bookAttribute.Add("type", "基础书籍");//向属性列表中添加数据
            // The first book gets its type attribute from the Hashtable, the second through
            // SetAttribute afterwards, and the third has no text but a child element.
            XmlOperateTool.addElement(rootElement, "book", "Java核心技术,卷1(原书第8版).pdf", bookAttribute);
            //添加第二个书籍元素并设置属性
            XmlElement bookElement2 = XmlOperateTool.addElement(rootElement, "book", "ThinkInJava第三版.pdf", null);
            bookElement2.SetAttribute("type", "经典书籍");
            //添加第三个书籍元素并添加子节点并设置属性
            XmlElement bookElement3 = XmlOperateTool.addElement(rootElement, "book", null, null);
            // createElementFromXmlDocument returns a detached element, so it appears in the tree
            // only after this explicit AppendChild.
            bookElement3.AppendChild(XmlOperateTool.createElementFromXmlDocument(xmlDoc, "title", "结束", null));

            Console.WriteLine(XmlOperateTool.getStringFromXmlDocument(xmlDoc));
            XmlOperateTool.saveXmlDocumentToFile(xmlDoc, "G:\\新建文件夹\\wwww.xml");
        }

        /// <summary>
        /// 创建一个XmlDocument对象
        /// </summary>
        /// <param name="rootElement">根元素名称,也可以为“”或null</param>
        /// <returns>XmlDocument对象</returns>
        public static XmlDocument creatXmlDocument(string rootElement) {
            XmlDocument xmlDoc = new XmlDocument();
            //声明说明
            XmlDeclaration declaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(declaration);
            //创建根元素
            if (rootElement != null && !"".Equals(rootElement)) {
                // A null or empty name leaves a document holding only the declaration; callers
                // must then append a root themselves before they can add elements under it.
                XmlElement root = xmlDoc.CreateElement(rootElement);
                xmlDoc.AppendChild(root);
            }
            return xmlDoc;
        }

        /// <summary>
        /// 从XmlDocument对象创建XmlElement元素
        /// </summary>
        /// <param name="xmlDoc">XmlDocument对象</param>
        /// <param name="elementName">元素名称</param>
        /// <param name="elementValue">元素值</param>
        /// <param name="elementAttributes">元素属性，为null则无属性</param>
        /// <returns>创建成功则返回XmlElement元素；否则返回null</returns>
        public static XmlElement createElementFromXmlDocument(XmlDocument xmlDoc, string elementName, string elementValue, Hashtable elementAttributes) {
            XmlElement xmlElement = null;
            // Returns null when the document is null or the name is empty. Otherwise the element
            // belongs to xmlDoc but is not attached to any parent.
            if (xmlDoc != null && !string.IsNullOrEmpty(elementName)) {
                xmlElement = xmlDoc.CreateElement(elementName);
                // Empty text is skipped rather than set, so an element with no children serialises
                // as a self-closing tag.
                if (!string.IsNullOrEmpty(elementValue)) {
                    xmlElement.InnerText = elementValue;
                }
                if (elementAttributes != null) {
                    // Hashtable enumeration order is not defined, so attribute order in the output
                    // may differ from insertion order. Keys and values are written through
                    // ToString.
                    foreach (DictionaryEntry entry in elementAttributes) {
                        xmlElement.SetAttribute(entry.Key.ToString(), entry.Value.ToString());
                    }
                }
            }
            return xmlElement;
        }

        /// <summary>
        /// 为xml元素添加子元素
        /// </summary>
        /// <param name="parentElement">父元素</param>
        /// <param name="elementName">元素名称</param>
        /// <param name="elementValue">元素值</param>
        /// <param name="elementAttributes">元素属性，为null则无属性</param>
        /// <returns>添加成功则返回XmlElement元素；否则返回null</returns>
        public static XmlElement addElement(XmlElement parentElement, string elementName, string elementValue, Hashtable elementAttributes) {
            XmlElement xmlElement = null;
            if (parentElement != null && elementName != null && !"".Equals(elementName)) {
                // The child is created from the parent's OwnerDocument because a node created by
                // another document cannot be appended here.
                xmlElement = parentElement.OwnerDocument.CreateElement(elementName);
                if (elementValue != null && !"".Equals(elementValue)) {
                    xmlElement.InnerText = elementValue;
                }
                parentElement.AppendChild(xmlElement);
                if (elementAttributes != null) {
                    foreach (DictionaryEntry entry in elementAttributes) {
                        xmlElement.SetAttribute(entry.Key.ToString(), entry.Value.ToString());
                    }
                }
            }
            return xmlElement;
        }

        /// <summary>
        /// 在指定的元素中添加注释
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="noteStr">注释内容</param>
        public static void addNoteInElement(XmlElement element, string noteStr) {
            if (element != null && !string.IsNullOrEmpty(noteStr)) {
                XmlComment noteComment = element.OwnerDocument.CreateComment(noteStr);
                element.AppendChild(noteComment);
            }
        }

        /// <summary>
        /// 从xml对象获取字符串
        /// </summary>
        /// <param name="xmlDoc">xml对象</param>
        /// <returns>xml对象字符串</returns>
        public static string getStringFromXmlDocument(XmlDocument xmlDoc) {
            // InnerXml holds the declaration and every node on one line, without indentation.
            if (xmlDoc != null) return xmlDoc.InnerXml;
            return null;
        }

        /// <summary>
        /// 将xml文件信息写到文件中
        /// </summary>
        /// <param name="xmlDoc">xml对象</param>
        /// <param name="fileAddress">写入文件地址</param>
        /// <returns>写入成功则返回true;失败则返回false</returns>
        public static bool saveXmlDocumentToFile(XmlDocument xmlDoc, string fileAddress) {
            bool saved = false;
            if (xmlDoc != null) {
                // Nothing is written for a null document or a null or empty path; an existing file
                // at the path is overwritten.
                if (fileAddress != null && !"".Equals(fileAddress)) {
                    try {
                        xmlDoc.Save(fileAddress);
                        saved = true;
                    } catch (Exception) { Console.WriteLine("将xml信息写文件时产生了异常！"); }
                }
            }
            return saved;
        }

        /// <summary>
        /// 从文件地址获取xml对象
        /// </summary>
        /// <param name="fileAddress">文件地址</param>
        /// <returns>成功则返回XmlDocument对象；失败则返回null</returns>
        public static XmlDocument getXmlDocumentFromFile(string fileAddress) {
            XmlDocument xmlDoc = null;
            try {
                XmlDocument xm = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch DTDs or external entities that
                // the input references.
                xm.XmlResolver = null;
                xm.Load(fileAddress);
                xmlDoc = xm;
            } catch (Exception) {
                Console.WriteLine("加载xml文件信息时产生了异常！");
            }
            return xmlDoc;
        }

        /// <summary>
        /// 从文件数据流获取xml对象
        /// </summary>
        /// <param name="inputStream">文件数据流</param>
        /// <returns>成功则返回XmlDocument对象；失败则返回null</returns>
        public static XmlDocument getXmlDocumentFromInputStream(Stream inputStream) {
            XmlDocument xmlDoc = null;
            try {
                XmlDocument xm = new XmlDocument();
                xm.XmlResolver = null;
                // The stream is read but not closed; the caller keeps ownership of it.
                xm.Load(inputStream);
                xmlDoc = xm;
            } catch (Exception) {
                Console.WriteLine("加载xml数据流信息时产生了异常！");
            }
            return xmlDoc;
        }

        /// <summary>
        /// 从xml字符串中获取xml对象
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <returns>成功则返回XmlDocument对象；失败则返回null</returns>
        public static XmlDocument getXmlDocumentFromString(string xmlString) {
            XmlDocument xmlDoc = null;
            try {
                XmlDocument xm = new XmlDocument();
                xm.XmlResolver = null;
                // LoadXml throws on null or malformed text, and the catch turns that into a null
                // return.
                xm.LoadXml(xmlString);
                xmlDoc = xm;
            } catch (Exception) {
                Console.WriteLine("加载xml字符串信息时产生了异常！");
            }
            return xmlDoc;
        }

        /// <summary>
        /// 通过使用XPath在xml对象中查找节点集合
        /// </summary>
        /// <param name="xmlDoc">xml对象</param>
        /// <param name="xpath">xpath路径字符串，例如：/xmlDocument/book</param>
        /// <returns>成功则返回XmlNodeList对象；失败则返回null</returns>
        public static XmlNodeList selectNodesFromContext(XmlDocument xmlDoc, string xpath) {
            XmlNodeList xmlNodeList = null;
            if (xmlDoc != null) {
                try {
                    // An invalid XPath expression throws and yields null, while a valid one with
                    // no matches yields an empty list, so null here means failure.
                    xmlNodeList = xmlDoc.SelectNodes(xpath);
                } catch (Exception) {
                    Console.WriteLine("查询节点集合时产生了异常！");
                }
            }
            return xmlNodeList;
        }

        /// <summary>
        /// 通过使用XPath在xml对象中查找单个节点
        /// </summary>
        /// <param name="xmlDoc">xml对象</param>
        /// <param name="xpath">xpath路径字符串，例如：/xmlDocument/book</param>
        /// <returns>成功则返回XmlNode对象；失败则返回null</returns>
        public static XmlNode selectSingleNodeFromContext(XmlDocument xmlDoc, string xpath) {
            XmlNode xmlNode = null;
            if (xmlDoc != null) {
                try {
                    xmlNode = xmlDoc.SelectSingleNode(xpath);
                } catch (Exception) {
                    Console.WriteLine("查询单个节点时产生了异常！");
                }
            }
            return xmlNode;
        }

        /// <summary>
        /// 通过使用XPath在xml指定元素下查找节点集合
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="xpath">xpath路径字符串，例如：/xmlDocument/book</param>
        /// <returns>成功则返回XmlNodeList对象；失败则返回null</returns>
        public static XmlNodeList selectNodesFromElement(XmlElement element, string xpath) {
            XmlNodeList xmlNodeList = null;
            if (element != null) {
                try {
                    // A path starting with / is absolute and is evaluated from the document root,
                    // so the example path in the summary searches the whole document. A relative
                    // path such as book searches only below this element.
                    xmlNodeList = element.SelectNodes(xpath);
                } catch (Exception) {
                    Console.WriteLine("查询节点集合时产生了异常！");
                }
            }
            return xmlNodeList;
        }

        /// <summary>
        /// 通过使用XPath在xml指定元素下查找单个节点
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="xpath">xpath路径字符串，例如：/xmlDocument/book</param>
        /// <returns>成功则返回XmlNode对象；失败则返回null</returns>
        public static XmlNode selectSingleNodeFromElement(XmlElement element, string xpath) {
            XmlNode xmlNode = null;
            if (element != null) {
                try {
                    // SelectSingleNode returns the first match in document order, or null when
                    // nothing matches; a null return cannot be told apart from a failed query.
                    xmlNode = element.SelectSingleNode(xpath);
                } catch (Exception) {
                    Console.WriteLine("查询单个节点时产生了异常！");
                }
            }
            return xmlNode;
        }
    }
}
