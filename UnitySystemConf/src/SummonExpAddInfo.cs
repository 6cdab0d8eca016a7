/*
 * Per-icon data: item id, whether landing sends the request, and batch item count.
 */
using UnityEngine;

public class SummonExpAddInfo : MonoBehaviour
{
    public int m_itemId;

    public bool m_beCallExp;

    public int m_curNum;
}
