/*
 * Holds a timed camera step record and the kinds of camera move.
 */
using UnityEngine;

public struct CamPic
{
    public float startTm;
    public int state;
}
enum CamPicAim 
{
    OPENAIM=0,//拉近
    CLOSEAIM,//拉远
    ROTAIM,//转摄像头
};
