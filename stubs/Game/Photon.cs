// Stand-in for Photon.Pun's PhotonView and PhotonMessageInfo.
using UnityEngine;

namespace Photon.Pun;

public class PhotonView : MonoBehaviour
{
    public bool IsMine;
}

public struct PhotonMessageInfo
{
}
