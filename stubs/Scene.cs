// Stand-in for the Unity engine's scene and player loop: holds the scene's objects, clones them and
// runs a frame (starts, physics, triggers, Update, UI clicks, due invokes and coroutines,
// LateUpdate, destroys).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine;

public class Scene {

	public static List<GameObject> _listObjects = new List<GameObject> ();

	internal static double mdTime;
	internal static List<(Object, double)> mlistDestroys = new List<(Object, double)> ();
	internal static List<(MonoBehaviour, double, object)> mlistWaits = new List<(MonoBehaviour, double, object)> ();

	static HashSet<(Collider2D, Collider2D)> msetOverlaps = new HashSet<(Collider2D, Collider2D)> ();

	/// <summary>
	/// Empties the scene, game time and input for a fresh start.
	/// </summary>
	public static void Reset()
	{
		_listObjects.Clear ();
		mlistDestroys.Clear ();
		mlistWaits.Clear ();
		msetOverlaps.Clear ();
		mdTime = 0;
		Application._bQuit = false;
		ClearInput ();
	}

	public static void Step()
	{
		mdTime += Time.deltaTime;

		List<MonoBehaviour> listBehaviours = Behaviours ();
		foreach (MonoBehaviour mb in listBehaviours) {
			if (!mb.mbStarted && mb && mb.gameObject.activeInHierarchy) {
				mb.mbStarted = true;
				Call (mb, "Start");
			}
		}

		// Physics advances once per frame with the frame's delta here, whereas Unity runs it on
		// its own fixed timestep, zero or more times a frame.
		foreach (GameObject go in _listObjects) {
			Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
			if (body && !body.isKinematic && go.activeInHierarchy) {
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				Vector3 pos = go.transform.position;
				go.transform.position = new Vector3 (pos.x + body.velocity.x * Time.deltaTime, pos.y + body.velocity.y * Time.deltaTime, pos.z);
			}
		}

		Triggers ();
		SendToAll (listBehaviours, "Update");

		if (Input._goClicked) {
			Button button = Input._goClicked.GetComponent<Button> ();
			Call (button.target, button.method, Input._goClicked);
		}

		foreach ((MonoBehaviour, double, object) wait in mlistWaits.ToArray ()) {
			if (wait.Item2 <= mdTime) {
				mlistWaits.Remove (wait);
				if (!wait.Item1) {
					continue;
				}
				if (wait.Item3 is string strMethod) {
					Call (wait.Item1, strMethod);
				} else {
					Resume (wait.Item1, (IEnumerator)wait.Item3);
				}
			}
		}

		SendToAll (listBehaviours, "LateUpdate");

		// OnDestroy may destroy more; those are added at the end, so this pass reaches them too.
		for (int i = 0; i < mlistDestroys.Count;) {
			if (mlistDestroys [i].Item2 <= mdTime) {
				Object obj = mlistDestroys [i].Item1;
				mlistDestroys.RemoveAt (i);
				Remove (obj);
			} else {
				i++;
			}
		}

		ClearInput ();
	}

	/// <summary>
	/// The app going to the background (true) or coming back (false).
	/// </summary>
	public static void ApplicationPause(bool val)
	{
		foreach (MonoBehaviour mb in Behaviours ()) {
			Call (mb, "OnApplicationPause", val);
		}
	}

	internal static void Resume(MonoBehaviour mb, IEnumerator routine)
	{
		if (routine.MoveNext ()) {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			mlistWaits.Add ((mb, mdTime + (wait == null ? 0 : wait.mfSeconds), routine));
		}
	}

	/// <summary>
	/// Copies the object with its components and children; references inside the copy point at the
	/// copy's own parts.
	/// </summary>
	internal static GameObject Clone(GameObject goOriginal)
	{
		Dictionary<Object, Object> dictCopies = new Dictionary<Object, Object> ();
		GameObject goCopy = CopyTree (goOriginal, dictCopies);

		foreach (Object copy in dictCopies.Values) {
			if (copy is GameObject) {
				continue;
			}
			foreach (FieldInfo field in Fields (copy.GetType ())) {
				if (field.GetValue (copy) is Object value && dictCopies.ContainsKey (value)) {
					field.SetValue (copy, dictCopies [value]);
				}
			}
		}

		goCopy.name = goOriginal.name + "(Clone)";
		goCopy.transform.mParent = null;
		return goCopy;
	}

	static GameObject CopyTree(GameObject goOriginal, Dictionary<Object, Object> dictCopies)
	{
		GameObject goCopy = new GameObject (goOriginal.name);
		goCopy.tag = goOriginal.tag;
		goCopy.mbActive = goOriginal.mbActive;
		goCopy.mlistComponents.Clear ();
		dictCopies [goOriginal] = goCopy;

		foreach (Component original in goOriginal.mlistComponents) {
			Component copy = (Component)System.Activator.CreateInstance (original.GetType ());
			// Unlike Unity, whose Instantiate copies only serialized fields, this stub copies
			// every instance field, private ones included.
			foreach (FieldInfo field in Fields (original.GetType ())) {
				field.SetValue (copy, field.GetValue (original));
			}
			goCopy.mlistComponents.Add (copy);
			dictCopies [original] = copy;
		}
		goCopy.transform = (Transform)dictCopies [goOriginal.transform];

		foreach (Transform child in goOriginal.transform) {
			CopyTree (child.gameObject, dictCopies);
		}
		return goCopy;
	}

	/// <summary>
	/// Every instance field of the type and its base types.
	/// </summary>
	static List<FieldInfo> Fields(System.Type type)
	{
		List<FieldInfo> listFields = new List<FieldInfo> ();
		for (; type != null; type = type.BaseType) {
			listFields.AddRange (type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
		}
		return listFields;
	}

	static void Remove(Object obj)
	{
		if (!obj) {
			return;
		}
		// Destroying a single component here only detaches it; Unity also calls OnDestroy on a
		// MonoBehaviour removed this way, which this stub skips.
		if (obj is Component component) {
			component.gameObject.mlistComponents.Remove (component);
			component.mbDestroyed = true;
			return;
		}

		GameObject go = (GameObject)obj;
		foreach (Transform child in go.transform) {
			Remove (child.gameObject);
		}
		foreach (Component part in go.mlistComponents.ToArray ()) {
			if (part is MonoBehaviour mb) {
				Call (mb, "OnDestroy");
			}
		}
		go.mbDestroyed = true;
		_listObjects.Remove (go);
	}

	/// <summary>
	/// Each pair of box colliders that begins to overlap tells both objects' behaviours.
	/// </summary>
	static void Triggers()
	{
		// Unlike Unity, which sends trigger messages only when one collider is a trigger and the
		// pair has a Rigidbody2D, this stub reports any two active colliders whose boxes begin to
		// overlap.
		List<Collider2D> listColliders = new List<Collider2D> ();
		foreach (GameObject go in _listObjects) {
			Collider2D collider = go.GetComponent<Collider2D> ();
			if (collider && go.activeInHierarchy) {
				listColliders.Add (collider);
			}
		}

		HashSet<(Collider2D, Collider2D)> setOverlaps = new HashSet<(Collider2D, Collider2D)> ();
		for (int i = 0; i < listColliders.Count; i++) {
			for (int j = i + 1; j < listColliders.Count; j++) {
				if (Overlap (listColliders [i], listColliders [j])) {
					setOverlaps.Add ((listColliders [i], listColliders [j]));
				}
			}
		}

		foreach ((Collider2D, Collider2D) pair in setOverlaps) {
			if (!msetOverlaps.Contains (pair)) {
				SendTrigger (pair.Item1.gameObject, pair.Item2);
				SendTrigger (pair.Item2.gameObject, pair.Item1);
			}
		}
		msetOverlaps = setOverlaps;
	}

	static bool Overlap(Collider2D a, Collider2D b)
	{
		Vector3 posA = a.transform.position;
		Vector3 posB = b.transform.position;
		Vector3 scaleA = a.transform.lossyScale;
		Vector3 scaleB = b.transform.lossyScale;
		return System.Math.Abs (posA.x - posB.x) * 2 < a.size.x * scaleA.x + b.size.x * scaleB.x
			&& System.Math.Abs (posA.y - posB.y) * 2 < a.size.y * scaleA.y + b.size.y * scaleB.y;
	}

	static void SendTrigger(GameObject go, Collider2D other)
	{
		foreach (Component part in go.mlistComponents.ToArray ()) {
			if (part is MonoBehaviour mb && go.activeInHierarchy && other.gameObject.activeInHierarchy) {
				Call (mb, "OnTriggerEnter2D", other);
			}
		}
	}

	static void SendToAll(List<MonoBehaviour> listBehaviours, string strMethod)
	{
		foreach (MonoBehaviour mb in listBehaviours) {
			if (mb.mbStarted && mb && mb.gameObject.activeInHierarchy) {
				Call (mb, strMethod);
			}
		}
	}

	static List<MonoBehaviour> Behaviours()
	{
		List<MonoBehaviour> listBehaviours = new List<MonoBehaviour> ();
		foreach (GameObject go in _listObjects) {
			if (go.activeInHierarchy) {
				foreach (Component part in go.mlistComponents) {
					if (part is MonoBehaviour mb) {
						listBehaviours.Add (mb);
					}
				}
			}
		}
		return listBehaviours;
	}

	static void Call(MonoBehaviour mb, string strMethod, params object[] arrArgs)
	{
		MethodInfo method = mb.GetType ().GetMethod (strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) {
			method.Invoke (mb, BindingFlags.DoNotWrapExceptions, null, arrArgs, null);
		}
	}

	static void ClearInput()
	{
		Input.touches = new Touch[0];
		Input._bMouseUp = false;
		Input._keyDown = KeyCode.None;
		Input._goClicked = null;
	}
}
