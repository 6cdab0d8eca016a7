using UnityEngine;

namespace ResMgr.Resource
{
    // Callbacks of UFResource's requests: UFResourceObject.InvokeCallback hands each the asset
    // of its kind, and InvokeFailCallback hands a fail callback the resource's key.
    public delegate void OnReqGameObejctCallback(GameObject obj);
    public delegate void OnReqTextureCallback(Texture texture);
    public delegate void OnReqTextCallback(string text);
    public delegate void OnReqBytesCallback(byte[] bytes);
    public delegate void OnReqFailback(object key);
}
