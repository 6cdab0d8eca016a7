/*
 * Exposes static story-line commands that forward their arguments, unchanged and in the same
 * order, to the CLuaFightStoryLine singleton. No state is kept here, and each call fetches the
 * singleton again, so every command reaches the same shared story line. The only conversion is in
 * CreateAnim, which casts its integer flag to CLuaFightStoryLine.PlayType.
 */
using UnityEngine;

/***************************************************************************************************
 * 剧情系统追加，方便策划做剧情，追加支持Lua脚本的剧情
**************************************************************************/
public class StoryLineLua
{

    /// <summary>
    /// Calls the three-argument SetCamera, while CreateCameraWithAimPic reaches the overload that
    /// also takes aimPic.
    /// </summary>
    static public void CreateCamera(string camerAnim, float x, float t)
    {
        CLuaFightStoryLine.GetInstance().SetCamera(camerAnim, x, t );
    }

    /// <summary>
    /// aimPic is 0 when a caller omits it.
    /// </summary>
    static public void CreateCameraWithAimPic(string camerAnim, float x, float t, int aimPic = 0)
    {
        CLuaFightStoryLine.GetInstance().SetCamera(camerAnim, x, t, aimPic);
    }

    static public void CreateMonsterModel( int uniID, float t, int monsterID, float px, float py, float pz, float rx, float ry, float rz, float scale, string anim)
    {
        CLuaFightStoryLine.GetInstance().SetMonsterModel( uniID,  t,  monsterID,  px,  py,  pz,  rx,  ry,  rz,  scale,  anim );
    }

    static public void CreateEffect(int uniID, float t, string effectname)
    {
        CLuaFightStoryLine.GetInstance().SetEffect(uniID,  t, effectname );
    }

    static public void CreateAnim( int uniID, float t, string anim, int num, int playDefaultAnim )
    {
        // The cast accepts any integer, including ones that match no named PlayType value.
        CLuaFightStoryLine.GetInstance().SetAnim(uniID, t, anim, num, (CLuaFightStoryLine.PlayType)playDefaultAnim);
    }


    /// <summary>
    /// Reaches the SetMusic overload that takes a uniID, not the one used by the static SetMusic
    /// below.
    /// </summary>
    static public void CreateMusic(int uniID, float t, string musicN)
    {
        CLuaFightStoryLine.GetInstance().SetMusic(uniID,  t,  musicN );
    }


    static public void CreateMVTg( int uniID, float t, float speed, float x, float y, float z )
    {
        CLuaFightStoryLine.GetInstance().SetMVTg(uniID, t, speed, x, y, z );
    }

    /// <summary>
    /// Keeps the callee's name and adds a rotation and an animation name to the move arguments.
    /// </summary>
    static public void SetMVTgWithRot(int uniID, float t, float speed, float x, float y, float z, float rx, float ry, float rz, string anim)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithRot( uniID,  t,  speed,  x,  y,  z,  rx,  ry,  rz,  anim );
    }

    /// <summary>
    /// Forwards to SetRotation under a different name.
    /// </summary>
    static public void CreateRot(  int uniID, float t, float RotTime , float x, float y, float z )
    {
        CLuaFightStoryLine.GetInstance().SetRotation(uniID, t, RotTime, x, y, z );
    }

    static public void CreateMonsterShowUI( float t, float durTime, int monsterID, string eff1, string eff2 )
    {
        CLuaFightStoryLine.GetInstance().SetMonsterShowUI( t, durTime, monsterID, eff1, eff2 );
    }

    static public void CreateCameraDelay( float t, float scale, float enterTm, float durTm, float restoreTm )
    {
        CLuaFightStoryLine.GetInstance().SetCameraDelay( t, scale, enterTm, durTm, restoreTm );
    }

    static public void SetBlackLineAnimPlay( float t )
    {
        CLuaFightStoryLine.GetInstance().SetBlackLineAnimPlay( t );
    }

    static public void SetGlobalFogShow( float t, float durTm, float distance, float density, float scale, float height )
    {
        CLuaFightStoryLine.GetInstance().SetGlobalFogShow( t, durTm, distance, density, scale, height );
    }
    
    static public void SetCamAnim( float t, string anim )
    {
        CLuaFightStoryLine.GetInstance().SetCamAnim(t, anim);
    }

    /// <summary>
    /// Reaches the SetMusic overload with loop, duration, background-stop and volume arguments and
    /// no uniID.
    /// </summary>
    static public void SetMusic( float t, string music, bool loop, float durTm, bool stopBgMusic, float volume )
    {
        CLuaFightStoryLine.GetInstance().SetMusic(t, music, loop, durTm, stopBgMusic, volume );
    }

    static public void SetNoParamScript( string name, float t, float durTm )
    {
        CLuaFightStoryLine.GetInstance().SetNoParamScript(name, t, durTm );
    }

    static public void SetGrayscaleEffect( float t, float durTm, float rampOffset )
    {
        CLuaFightStoryLine.GetInstance().SetGrayscaleEffect( t, durTm, rampOffset );
    }

    static public void SetSceneBgClose( float t, float r, float g, float b )
    {
        CLuaFightStoryLine.GetInstance().SetSceneBgClose( t, r, g, b );
    }

    static public void SetSceneBgOpen( float t)
    {
        CLuaFightStoryLine.GetInstance().SetSceneBgOpen( t);
    }


    static public void SetShake( float startTm, float valve, float durTm, float delay, float speed )
    {
        CLuaFightStoryLine.GetInstance().SetShake( startTm, valve,durTm, delay, speed );
    }

    static public void SetCamPicCtl( float t, int state )
    {
        CLuaFightStoryLine.GetInstance().SetCamPicCtl( t, state );
    }

    static public void SetEffectWithRot(int uniID, float t, string effectname, float x, float y, float z, float px, float py, float pz )
    {
        CLuaFightStoryLine.GetInstance().SetEffectWithRot(uniID, t, effectname, x, y, z, px, py, pz );
    }

    static public void SetMVTgByTime(int uniID, float t, float x, float y, float z, float mvTm )
    {
        CLuaFightStoryLine.GetInstance().SetMVTgByTime(uniID, t, x, y, z, mvTm );
    }

    /// <summary>
    /// Takes the same arguments as SetMVTgByTime plus an integer defaultAnim, all passed through as
    /// they are.
    /// </summary>
    static public void SetMVTgWithSpecEnd(int uniID, float t, float x, float y, float z, float mvTm, int defaultAnim)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithSpecEnd(uniID, t, x, y, z, mvTm, defaultAnim );
    }

    /// <summary>
    /// Takes the same arguments as SetMVTgByTime plus an integer iLookAt, all passed through as
    /// they are.
    /// </summary>
    static public void SetMVTgWithNoRot(int uniID, float t, float x, float y, float z, float mvTm, int iLookAt)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithNoRot(uniID, t, x, y, z, mvTm, iLookAt );
    }

    static public void Set2DTalk(float startTm, float durTm, int talkID)
    {
        CLuaFightStoryLine.GetInstance().Set2DTalk(startTm, durTm, talkID);
    }

    static public void SetStoryLinePause( float startTm )
    {
        CLuaFightStoryLine.GetInstance().SetStoryLinePause( startTm );
    }
   
   
    
    
}
