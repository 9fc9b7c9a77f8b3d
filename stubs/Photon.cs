// Stand-in for Photon networking (the game's online server is not rebuilt): an offline room whose
// players the host sets, Instantiate/Destroy/LoadLevel done locally through Resources and the scene
// loader, and PhotonView passing each writer's OnPhotonSerializeView stream to the views of the same
// id (the other clients' copies) in this process.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PhotonPlayer
{
    public PhotonPlayer(int id, string name) { ID = id; this.name = name; }
    public int ID { get; }
    public string name { get; set; }
    public override string ToString() => name;
}

public struct PhotonMessageInfo { }

public class PhotonStream
{
    readonly List<object> data;
    int read;
    internal PhotonStream(bool writing, List<object> data) { isWriting = writing; this.data = data; }
    public bool isWriting { get; }
    public void SendNext(object o) => data.Add(o);
    public object ReceiveNext() => data[read++];
    internal List<object> Data => data;
}

public static class PhotonNetwork
{
    /// <summary>
    /// This client's player. The room's clients share this process, each the object holding its
    /// PhotonView, so it is the owner of the view on the object whose script is running (the room's
    /// first player outside any client).
    /// </summary>
    public static PhotonPlayer player => Frame.running?.GetComponent<PhotonView>()?.owner ?? playerList.FirstOrDefault();
    /// <summary>The room's players, set by the host (Photon numbers them from 1).</summary>
    public static PhotonPlayer[] playerList { get; set; } = { new PhotonPlayer(1, "Player 1") };
    public static bool isMasterClient => player == playerList.FirstOrDefault();
    public static void LoadLevel(int level) => Application.LoadLevel(level);
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        var prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null) { Debug.LogError("PhotonNetwork.Instantiate: no prefab '" + prefabName + "' in Resources"); return null; }
        return (GameObject)Object.Instantiate(prefab, position, rotation);
    }
    public static void Destroy(GameObject go) => Object.Destroy(go);
}

/// <summary>Sends its object's state each frame to the views with the same id.</summary>
public class PhotonView : MonoBehaviour
{
    public int viewID;
    public PhotonPlayer owner;

    void LateUpdate()
    {
        // PhotonNetwork.LoadLevel pauses the message queue until the level is loaded.
        if (Application.isLoadingLevel) return;
        var stream = new PhotonStream(true, new List<object>());
        var info = new PhotonMessageInfo();
        Frame.Send(gameObject, "OnPhotonSerializeView", new object[] { stream, info });
        foreach (var other in FindObjectsOfType(typeof(PhotonView)).Cast<PhotonView>())
            if (other != this && other.viewID == viewID)
                other.Receive(new PhotonStream(false, new List<object>(stream.Data)), info);
    }

    void Receive(PhotonStream stream, PhotonMessageInfo info) =>
        Frame.Send(gameObject, "OnPhotonSerializeView", new object[] { stream, info });
}
