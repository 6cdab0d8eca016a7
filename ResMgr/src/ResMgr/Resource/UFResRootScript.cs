/*
 * Empty MonoBehaviour that loader tasks use as the host for their coroutines.
 */
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFResRootScript : MonoBehaviour
    {
    }
}
