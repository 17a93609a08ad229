// Stand-in for Photon PUN 1.x's Photon.MonoBehaviour: the networked-behaviour base and its photonView.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		// A networked object's prefab carries its PhotonView; one is added where the object was built without it.
		public PhotonView photonView
		{
			get {
				PhotonView view = GetComponent<PhotonView>();
				if (view == null) view = gameObject.AddComponent<PhotonView>();
				return view;
			}
		}
	}
}
