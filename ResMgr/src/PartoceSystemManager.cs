using UnityEngine;
using UnitySystemConf;

//粒子系统的管理
public class PartoceSystemManager : UnitySystemConf.PartoceSystemManagerBase
{}
