/*
 * Declares what a frame exposes: activation with an argument, deactivation, teardown, per-frame
 * update hooks, depth, priority and its GameObject.
 */
using System;
using UnityEngine;

interface IFrame
{
    bool Actived { get; }
    int depth { get; set; }
    void DeInitView();
    void Active(System.Object arg);
    void DeActive();
    void Destory();
    void Update();
    void UpdateAll();
    void LateUpdate();
    eUIPrioType impower { get; set; }
    GameObject FrameObj { get; }
}
