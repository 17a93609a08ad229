// Stand-in for Photon PUN 1.x's PhotonTargets: who an RPC goes to (offline, only this client).
public enum PhotonTargets { All }
