/*
 * Per-character setup component that supplies named attachment transforms for effects and hooks
 * animation-end events. Start finds the "headbox" child and, when NeedRegEvent was already set,
 * adds an event near the end of each qualifying clip. That event calls onAnimationEvent, which
 * sends "idle" to the parent for clips that do not loop. PosDef2Transform maps an effect position
 * enum to one of the assigned transforms, falling back to this object's own transform.
 */
using UnityEngine;
using System;
public class ObjectOption : MonoBehaviour
{
    public Vector3 PosFix = new Vector3( 0, 0, 0 );
    public Transform pos_Head;
    public Transform pos_Body;
    public Transform pos_LeftHand;
    public Transform pos_RightHand;
    public Transform pos_Foot;
    public Transform attPos = null;
    public Transform attPos2 = null;
    public Transform attPos3 = null;
    public Transform attPos4 = null;
    public Transform attPos5 = null;
    public Transform attPos6 = null;
    public Transform attPos7 = null;
    public Transform attPos8 = null;
    public float run_speed_animi = 1.0f;
    public float att_speed_animi = 1.0f;
    bool m_bNeedRegEvent = false;
    public Transform headbox { set; get; }
    public System.Collections.Generic.List<GameObject> renderObject = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Must be set before Start runs for events to be registered automatically; while false,
    /// onAnimationEvent ignores callbacks.
    /// </summary>
    public bool NeedRegEvent
    {
        get {
            return m_bNeedRegEvent;
        } 
        set {
            m_bNeedRegEvent = value;
        }
    }
    void Start () {
        headbox = transform.FindChild( "headbox" );
        if ( headbox == null )
        {
            // Falls back to the object itself so headbox is never null after Start.
            headbox = transform;
        }	
        if( m_bNeedRegEvent )
        {
            registerAnimationEvent();
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// "break" and "break_getup" qualify outright; otherwise the name must contain "attack" and
	/// neither "fly" nor "break"; e.g. "attack1" qualifies, "fly_attack" and "attack_break" do not,
	/// and "run" does not.
	/// </summary>
	bool isClipNeedRegEvent( string aninam )
	{
        if (aninam == "break_getup" || aninam == "break")
        {
            return true;
        }
        if (!aninam.Contains("attack"))
        {
            return false;
        }
        if (aninam.Contains("fly"))
        {
            return false;
        }
        if (aninam.Contains("break"))
        {
            return false;
        }
        return true;
	}
	public void registerAnimationEvent()
	{
        // Iterates the legacy Animation component's states; each call adds another event to every
        // qualifying clip, so calling it twice makes the callback fire twice per clip end.
        foreach (AnimationState state in animation)
        {
            AnimationClip clip = state.clip;
            if ( clip == null || !isClipNeedRegEvent( clip.name ) )
            {
                continue;
            }
            AnimationEvent aniEvent = new AnimationEvent();
            aniEvent.stringParameter = state.name; // 用于区分回掉animation
            // Placed 0.05 seconds before the clip ends so it fires before the clip finishes.
            aniEvent.time = clip.length - 0.05f;
            aniEvent.functionName = "onAnimationEvent";
            clip.AddEvent(aniEvent);
        }
	}
   public void onAnimationEvent(string strparm)
   {
        if (!m_bNeedRegEvent)
            return;
		
        Transform parent = this.transform.parent;
        if ( parent != null )
        {
            // Looping states are left alone, since returning to idle would cut a looping
            // animation.
            if ( animation[strparm] != null && animation[strparm].wrapMode == WrapMode.Loop)
            {
                return;
            }
            parent.SendMessage("idle", false);
        }
   }
   public Transform PosDef2Transform( UnitySystemConf.PosEff pos )
   {
        Transform targetPos = gameObject.transform;
        // Enum values without a case keep the object's own transform.
        switch ( pos )
        {
            case UnitySystemConf.PosEff.ATTOB :
		      targetPos = attPos;          
		      break;
            case UnitySystemConf.PosEff.ATTOB2 :
		      targetPos = attPos2;          
		      break;
            case UnitySystemConf.PosEff.ATTOB3 :
		      targetPos = attPos3;          
		      break;
            case UnitySystemConf.PosEff.ATTOB4 :
		      targetPos = attPos4;          
		      break;  
            case UnitySystemConf.PosEff.ATTOB5:
		      targetPos = attPos5;          
		      break;
            case UnitySystemConf.PosEff.ATTOB6:
		      targetPos = attPos6;          
		      break;
            case UnitySystemConf.PosEff.ATTOB7:
		      targetPos = attPos7;          
		      break;
            case UnitySystemConf.PosEff.ATTOB8:
		      targetPos = attPos8;          
		      break;
            case UnitySystemConf.PosEff.BODY :
		      targetPos = pos_Body;          
		      break;
            case UnitySystemConf.PosEff.HEAD :
		      targetPos = pos_Head;          
		      break;
            case UnitySystemConf.PosEff.FOOT:
		      targetPos = pos_Foot;          
		      break;
            case UnitySystemConf.PosEff.LEFT_HAND :
		      targetPos = pos_LeftHand ;          
		      break;
            case UnitySystemConf.PosEff.RIGHT_HAND:
		      targetPos = pos_RightHand ;       
		      break;
            case UnitySystemConf.PosEff.HEADBOX:
		      targetPos = headbox;          
		      break;
        }
        // An unassigned slot also falls back to the object's own transform, so callers always get
        // a transform.
        if ( targetPos == null )
        {
            targetPos = gameObject.transform;
        }
        return targetPos;
   }
}
