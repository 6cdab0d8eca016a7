/*
 * Bundles a file stream, byte buffer, arbitrary data and a callback delegate together.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net.Sockets;

internal class AsyncState
{
    public System.IO.FileStream fs { get; set; }
    public object data { get; set; }
    public byte[] buffer { get; set; }
    public System.Delegate callback;
}
