/*
 * Holds position data set in the inspector: lists of z values, lists of Vector3 positions grouped
 * per list, and five GameObject references. It has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRunOption : MonoBehaviour {

    [System.Serializable]
    public class PosZ
    {
        public List<float> pz;
    }
    public List<PosZ> all_pos1;
    public class Vec3List
    {
        public List<Vector3> listPos;
    }
    public List<Vector3> plyer_poslist;
    public List<GameRunOption.Vec3List> emenyAllListpos;
    public List<GameRunOption.Vec3List> allListpos1;

    public GameObject pos1;
    public GameObject pos2;

    public GameObject pos3;
    public GameObject pos4;
    public GameObject pos5;
    

}
