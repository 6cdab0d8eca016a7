/*
 * An ArrayList of XMLNode used as a stack: Push appends and returns the new count, and Pop removes
 * and returns the last item.
 */
using UnityEngine;
using System.Collections;

/// <summary>
///XML列表类，继承ArrayList，支持枚举，功能和ArrayList相同
/// </summary>
public class XMLNodeList : ArrayList
{
    public XMLNode Pop()
    {
        XMLNode node = null;
        node = (XMLNode)this[this.Count - 1];
        this.Remove(node);
        return node;
    }
    public int Push(XMLNode item)
    {
        this.Add(item);
        return this.Count;
    }
}
