/*
 * A Hashtable of XML children in which nested elements are XMLNode, lists are XMLNodeList and leaf
 * values are strings, as the typed getters expect. Each getter walks a path separated by '>' and
 * casts the result, giving null on a type mismatch.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// XML节点类，支持根据简化路径取XML值，ArrayList和XMLObject解析
/// </summary>
public class XMLNode : Hashtable
{
    /// <summary>
    /// 根据path取内部列表ArrayList对象
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }
    /// <summary>
    /// 根据path取内部对象XMLNode
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public XMLNode GetNode(string path)
    {
        return GetObject(path) as XMLNode;
    }
    /// <summary>
    /// 根据简化路径获取相应节点值
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }
    /// <summary>
    /// 根据简化路径获取相应数据对象
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private object GetObject(string path)
    {
        //分割符直接使用“>”,好书读,拼写长度也合适
        string[] paths = path.Split('>');

        XMLNode node = this;
        XMLNodeList list = null;
        bool IsList = false;

        // Segments alternate between keys and, after a list, an index. For items>2>name, the key
        // items yields a list, 2 selects its third XMLNode, and name returns that node's value.
        for (int i = 0; i < paths.Length; i++)
        {
            //数组
            if (IsList)
            {
                // A non-numeric segment makes int.Parse throw, and an out-of-range index throws
                // from the list.
                node = (XMLNode)list[int.Parse(paths[i])];
                IsList = false;
            }
            else//正常
            {
                // A missing key yields null, which is returned at once.
                object o = node[paths[i]];
                if (o is ArrayList)
                {
                    list = (XMLNodeList)(o as ArrayList);
                    IsList = true;
                }
                else
                {
                    return o;
                }
            }
        }

        // A path ending on a list key returns the list; one ending on an index returns the
        // selected node.
        if (IsList)//最后一个是数组形式，这里应该以容器的形式将List返回
        {
            return list;
        }
        return node;
    }
}
