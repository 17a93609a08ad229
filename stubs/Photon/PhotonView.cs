// Stand-in for Photon PUN 1.x's PhotonView, offline: an RPC runs the named method on this object's own components.
using System;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		foreach (MonoBehaviour c in GetComponents<MonoBehaviour>())
			for (Type ty = c.GetType(); ty != null && ty != typeof(MonoBehaviour); ty = ty.BaseType) {
				// Any method of that name and arity is called; PUN calls only methods marked as
				// RPCs.
				MethodInfo m = Array.Find(ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					x => x.Name == methodName && x.GetParameters().Length == parameters.Length);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
					args[i] = parameters[i] == null || ps[i].ParameterType.IsInstanceOfType(parameters[i]) ? parameters[i] : Convert.ChangeType(parameters[i], ps[i].ParameterType);
				m.Invoke(c, args);
				break;
			}
	}
}
