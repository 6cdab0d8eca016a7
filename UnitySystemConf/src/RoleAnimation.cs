/*
 * Drives a character's clips through the legacy Animation component, looking each clip up by name
 * and skipping any the component lacks. SetRoleAnimation only stores clip names. PlayAnimation
 * then starts a loop that keeps an idle clip looping and, every 10 to 20 seconds, plays one action
 * clip, preferring main clips over free ones unless IsReplace is set. A tap through PlayOneTime
 * stops that loop, plays the action once and restarts the loop afterwards via Invoke. The shop
 * section chains a welcome or purchase clip into an endless idle cycle, and the AnimationOver
 * event tells listeners when CreateRoleAnimation's action has finished.
 */
using UnityEngine;
using System.Collections;
using Game;
/// <summary>
/// 角色动画
/// </summary>
public class RoleAnimation : MonoBehaviour
{

    /// <summary>
    /// 角色Id
    /// </summary>
    public int roleId { get; set; }

    /// <summary>
    /// 角色名称
    /// </summary>
    public string roleName { get; set; }

    /// <summary>
    /// 战斗动画
    /// </summary>
    public string mainIdle { get; set; }

    public string mainAction { get; set; }

    /// <summary>
    /// 非战斗状态动画
    /// </summary>
    public string freeIdle { get; set; }

    public string freeAction { get; set; }


    /// <summary>
    /// 角色旋转补偿
    /// </summary>
    public float rotationFX { get; set; }

    /// <summary>
    /// When true, the main clips are never used, only the free ones.
    /// </summary>
    public bool IsReplace = false;
    public int touchCnt;
    public void SetRoleAnimation(int heroId,string mainidle,string mainaction, string freeidle,string freeaction,string name, float rotationFix,bool replace)
    {
        roleId = heroId;
        roleName = name;
        mainIdle = mainidle;
        mainAction = mainaction;
        freeIdle = freeidle;
        freeAction = freeaction;
        rotationFX = rotationFix;
        IsReplace = replace;
    }

    public void PlayAnimation(int heroId)
    {
        // Unity cannot start a coroutine on an inactive object, so the loop starts only while the
        // object is active.
        if (gameObject && gameObject.activeSelf)
        {
            StartCoroutine(AutoPlayAnimation(heroId));
        }
    }

    /// <summary> 自动播放动画
    /// 
    /// /// </summary>
    /// <returns></returns>
    IEnumerator AutoPlayAnimation(int heroId)
    {
        // The loop ends once the object is destroyed or deactivated.
        while (gameObject != null && gameObject.activeSelf)
        {
            string action = freeIdle;
            string action2 = freeAction;
            // A main clip replaces its free counterpart only when it exists, so a missing main
            // clip falls back to the free one.
            if(!IsReplace)
            {
                if (gameObject.animation[mainIdle])
                {
                    action = mainIdle;
                }
                if (gameObject.animation[mainAction])
                {
                    action2 = mainAction;
                }
            }
            if (gameObject.animation[action])
            {
                gameObject.animation[action].wrapMode = WrapMode.Loop;
                gameObject.animation.Play(action);
            }
            else if(gameObject.animation["fight_idle"])
            {
                // If the chosen idle clip is missing, a clip named fight_idle is looped instead
                // when present.
                gameObject.animation["fight_idle"].wrapMode = WrapMode.Loop;
                gameObject.animation.Play("fight_idle");
            }
 
            // Random.Range with floats gives a wait between 10 and 20 seconds, so actions do not
            // play on a fixed beat.
            yield return new WaitForSeconds(Random.Range(10F, 20F));

            // The action plays once, and the loop waits its full length before reapplying the
            // looping idle; if it is already playing, neither branch runs and the loop continues
            // at once.
            if (!gameObject.animation.IsPlaying(action2) && gameObject.animation[action2])
            {
                gameObject.animation.Play(action2);
                gameObject.animation[action2].wrapMode = WrapMode.Once;
                yield return new WaitForSeconds(gameObject.animation[action2].length);
            }
            else if(!gameObject.animation.IsPlaying(action2) && gameObject.animation["fight_idle"])
            {
                gameObject.animation.Play("fight_idle");
                gameObject.animation["fight_idle"].wrapMode = WrapMode.Once;
                yield return new WaitForSeconds(gameObject.animation["fight_idle"].length);
            }
        }
    }

    /// <summary> 播放攻击以及点击播放指定动作
    /// 
    /// /// </summary>
    /// <returns></returns>
    public void PlayOneTime()
    {   
        // Stopping all coroutines ends the idle loop and any shop cycle, so neither overrides the
        // tap action.
        StopAllCoroutines();
        //开启点击次数 3秒之内没再点击可以恢复正常动作
        touchCnt = 1;

        // Each tap queues a reset, and ResetUpdateState cancels the others, so with taps at 0 and
        // 2 seconds touchCnt returns to 0 at 3 seconds.
        Invoke("ResetUpdateState", 3);
        string action = freeAction;
        if (!IsReplace && gameObject.animation[mainAction])
        {
            action = mainAction;
        }
        // Only this branch schedules PlayNext, so the idle loop restarts only when a clip is
        // started here.
        if (!gameObject.animation.IsPlaying(action) && gameObject.animation[action])
        {
            gameObject.animation[action].wrapMode = WrapMode.Once;
            gameObject.animation.Play(action);

            Invoke("PlayNext", gameObject.animation[action].length);
        }
    }

    private void PlayNext()
    {
        // Cancelling pending PlayNext calls first means one call restarts a single loop.
        CancelInvoke("PlayNext");
        StartCoroutine(AutoPlayAnimation(roleId));
    }

    // 玩家长时间没点击回到正常状态
    private void ResetUpdateState()
    {
        CancelInvoke("ResetUpdateState");
        touchCnt = 0;
    }

    public void PlayNormalAnimation(string mainAction, string mainIdle)
    {
        StartCoroutine(CreateNormalAnimation(mainAction, mainIdle));
    }

    IEnumerator CreateNormalAnimation(string mainAction, string mainIdle)
    {
        // The idle crossfade waits for the action's length; if the action is missing or already
        // playing, the crossfade happens at once.
        if (!gameObject.animation.IsPlaying(mainAction) && gameObject.animation[mainAction])
        {
            gameObject.animation[mainAction].wrapMode = WrapMode.Once;
            gameObject.animation.Play(mainAction);

            yield return new WaitForSeconds(gameObject.animation[mainAction].length);
        }
        if (gameObject.animation[mainIdle])
        {
            gameObject.animation[mainIdle].wrapMode = WrapMode.Loop;
            gameObject.animation.CrossFade(mainIdle);
        }
    }

    public void PlayRoleAnimation(string mainAction, string mainIdle, GameObject mainObj = null, GameObject idleObj = null)
    {
    }
    public event AnimationOver animationOver;
    /// <summary>
    /// During the action, mainObj is shown and idleObj hidden; afterwards, listeners are notified
    /// and the two objects swap back as the idle fades in.
    /// </summary>
    IEnumerator CreateRoleAnimation(string mainAction, string mainIdle, GameObject mainObj, GameObject idleObj)
    {
        if (!gameObject.animation.IsPlaying(mainAction) && gameObject.animation[mainAction])
        {
            gameObject.animation[mainAction].wrapMode = WrapMode.Once;
            gameObject.animation.Play(mainAction);
            if (idleObj != null)
            {
                idleObj.SetActive(false);
            }
            if (mainObj != null)
            {
                mainObj.SetActive(true);
            }

            yield return new WaitForSeconds(gameObject.animation[mainAction].length);
            // Listeners hear only when this call started the action clip; a missing or already
            // playing clip skips the event.
            if (animationOver != null)
                animationOver();
        }
        if (gameObject.animation[mainIdle])
        {
            if (mainObj != null)
            {
                mainObj.SetActive(false);
            }
            if (idleObj != null)
            {
                idleObj.SetActive(true);
            }
            gameObject.animation[mainIdle].wrapMode = WrapMode.Loop;
            gameObject.animation.CrossFade(mainIdle);
        }
    }

    public void OnAnimationOver(AnimationOver e)
    {
        animationOver += e;
    }

    public void EndAnimationOver(AnimationOver e)
    {
        animationOver -= e;
    }

    /// <summary> 点击精灵播放一次的动画
    /// 
    /// /// </summary>
    /// <returns></returns>
    public void PlayOnceAnimation(string animation, WrapMode mode = WrapMode.Loop)
    {
        if (!gameObject.animation.IsPlaying(animation) && gameObject.animation[animation])
        {
            gameObject.animation[animation].wrapMode = mode;
            gameObject.animation.Play(animation);
        }
        else if (gameObject.animation[animation])
        {
            // Already playing: it is stopped and restarted from the beginning. A missing clip
            // plays nothing.
            gameObject.animation.Stop();
            gameObject.animation[animation].wrapMode = mode;
            gameObject.animation.Play(animation);            
        }
    }

    /// <summary>
    /// 过渡到点击动画
    /// </summary>
    /// <param name="animation">动画名称</param>
    public void PlayCrossFadeOnceAnimation(string animation)
    {
        //查看该动画是否存在
        if (!gameObject.animation.IsPlaying(animation) && gameObject.animation[animation])
        {
            // A clip that is already playing is left alone here, not restarted as in
            // PlayOnceAnimation.
            gameObject.animation[animation].wrapMode = WrapMode.Loop;
            gameObject.animation.CrossFade(animation);
        }
    }

    #region 购买界面商店动画控制

    public string welcomeAni = string.Empty;
    public string special = string.Empty;
    public string idle = string.Empty;
    public string buyok = string.Empty;

    /// <summary>
    /// Number of passes the special clip plays before the other clip; 0 or less counts as one pass.
    /// </summary>
    public int loopCnt = 3;

    public void SetShopGirlAnim(string welcome, string mainIdle,string mainSpecialIdle,string buyAni)
    {
        buyok = buyAni;
        idle = mainIdle;
        special = mainSpecialIdle;
        welcomeAni = welcome;
		// Storing the names also starts the welcome clip at once.
		PlayShopWelcomAni();
	}

    public void PlayShopBuyOKAni()
    {
        StopAllCoroutines();
        // This method also checks that an Animation component exists; the PlayIdle queued after
        // the clip starts the idle cycle again.
        if (gameObject.animation && !gameObject.animation.IsPlaying(buyok) && gameObject.animation[buyok])
        {
            gameObject.animation[buyok].wrapMode = WrapMode.Once;
            gameObject.animation.Play(buyok);
            float timeLen = gameObject.animation[buyok].length;
            Invoke("PlayIdle", timeLen);
        }
    }

    public void PlayShopWelcomAni()
    {
        if(!gameObject.animation.IsPlaying(welcomeAni) && gameObject.animation[welcomeAni])
        {
            gameObject.animation[welcomeAni].wrapMode = WrapMode.Once;
            gameObject.animation.Play(welcomeAni);
            float timeLen = gameObject.animation[welcomeAni].length;
            // PlayIdle runs when the welcome clip ends; nothing is queued if the clip is missing
            // or already playing.
            Invoke("PlayIdle", timeLen);
        }
    }
    private void PlayIdle()
    {
        CancelInvoke("PlayIdle");
        // idle is passed as the looping first clip and special as the crossfaded second one.
        PlaySpecialAnimation(idle,special);
    }
    public void PlaySpecialAnimation(string mainSpecialIdle, string mainIdle)
    {
        StartCoroutine(SpecialAnimation(mainSpecialIdle, mainIdle));
    }

    IEnumerator SpecialAnimation(string mainSpecialIdle, string mainIdle)
    {
        while (true)
        {
            if (!gameObject.animation.IsPlaying(mainSpecialIdle) && gameObject.animation[mainSpecialIdle])
            {
                gameObject.animation[mainSpecialIdle].wrapMode = WrapMode.Loop;
                gameObject.animation.Play(mainSpecialIdle);
                float timeLen = gameObject.animation[mainSpecialIdle].length;

                if(loopCnt > 0)
                {
                    // With loopCnt 3 and a 2 second clip, the wait is 6 seconds; if the clip was
                    // already playing, no wait happens.
                    timeLen = loopCnt * timeLen;
                }

                yield return new WaitForSeconds(timeLen);
            }
            if (gameObject.animation[mainIdle])
            {
                gameObject.animation[mainIdle].wrapMode = WrapMode.Once;
                gameObject.animation.CrossFade(mainIdle);
            }

            // A missing mainIdle waits no time, so the loop still yields once a frame.
            yield return new WaitForSeconds(gameObject.animation[mainIdle] ? gameObject.animation[mainIdle].length : 0f);
        }
    }
    #endregion
}

#region 动画播放完成回调
/// <summary>
/// Handler type for the animationOver event; it takes no arguments.
/// </summary>
public delegate void AnimationOver();
#endregion
