/*
 * Moves the object along its iTweenPath nodes in an endless linear loop, facing the direction of
 * travel, one lap every moveTime seconds.
 */
using UnityEngine;
using System.Collections;

public class birdMove : MonoBehaviour
{
	public int moveTime;
	Hashtable args = new Hashtable();
	void Awake()
	{
		// Empties iTween's shared path registry when this object wakes.
		iTweenPath.paths.Clear();
	}

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<iTweenPath>().pathName = "birdMove";
		Vector3[] moverRoute3 = gameObject.GetComponent<iTweenPath>().nodes.ToArray();
		args.Add("path", moverRoute3);
		args.Add("easeType", iTween.EaseType.linear);
		args.Add("loopType", "loop");
		args.Add("orienttopath", true);
		args.Add("time", moveTime);
		args.Add("looktime", 0.1f);
		iTween.MoveTo(gameObject, args);
	}

	// Update is called once per frame
	void Update () {
	}
}
