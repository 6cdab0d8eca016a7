/*
 * Each frame, moves the camera tagged "monsterbornCamera" to this object's position and rotation,
 * optionally shifted along world x.
 */
using UnityEngine;

public class MonsterBornCameraAnim : MonoBehaviour {

    public Transform cameraTran;
    public float m_fCameraPosx = -1.0f;

	void Start () {
        cameraTran = GameObject.FindGameObjectWithTag("monsterbornCamera").transform;
	}
	

	void Update () {
        if (cameraTran)
        {
            cameraTran.position = transform.position;
            cameraTran.rotation = transform.rotation;

            // -1 means no shift. Any other value is added to x: for example, 2 with this object at
            // x 5 puts the camera at x 7.
            if (m_fCameraPosx == -1)
            {
                cameraTran.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
            else
            {

                cameraTran.position = new Vector3(m_fCameraPosx + transform.position.x, transform.position.y, transform.position.z);
            }
            cameraTran.rotation = transform.rotation;
        }
	}
}
