// Stand-in of the Unity engine (3.x scripting API) for running the game's scripts outside Unity; this is not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }

		public static Object Instantiate(Object original) => Host.Clone(original);

		internal Object CloneShallow() => (Object)MemberwiseClone();
		public override string ToString() => name + " (" + GetType().Name + ")";
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool asset;
		bool isActive = true;
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.scene.Add(this);
		}

		internal void Attach(Component c) { c.go = this; comps.Add(c); }

		public bool active
		{
			get { return isActive; }
			// Activating an object here only restarts its play-on-awake particle systems; Unity
			// also calls OnEnable or OnDisable on the object's behaviours when active changes.
			set
			{
				if (value && !isActive) foreach (Component c in comps) if (c is ParticleSystem && ((ParticleSystem)c).playOnAwake) ((ParticleSystem)c).Play();
				isActive = value;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !asset)
			{
				if (Host.loading) Host.awakeQueue.Add(mb);
				else if (active) Host.Awake(mb);
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> l = new List<T>();
			Collect(l, includeInactive);
			return l.ToArray();
		}
		void Collect<T>(List<T> l, bool includeInactive) where T : Component
		{
			if (includeInactive || active) foreach (Component c in comps) if (c is T) l.Add((T)c);
			foreach (Transform child in transform) child.gameObject.Collect(l, includeInactive);
		}

		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get { return go.name; } set { go.name = value; } }

		// Hook for engine components whose inner state needs its own copy after Instantiate.
		internal virtual void Cloned() { }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(false); }

		public GUITexture guiTexture => go.guiTexture;
		public GUIText guiText => go.guiText;
		public Animation animation => go.animation;
		public Rigidbody rigidbody => go.rigidbody;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Setting enabled here only stores the flag; Unity also calls OnEnable or OnDisable on a
		/// MonoBehaviour when the value changes.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.AddTimed(this, methodName, Time.time + time, null);
		public void CancelInvoke() => Host.timed.RemoveAll(t => t.target == this);
		public void CancelInvoke(string methodName) => Host.timed.RemoveAll(t => t.target == this && t.method == methodName);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 lp = Vector3.zero, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				if (value != null)
				{
					Vector3 ps = value.lossyScale;
					ls = new Vector3(ps.x != 0 ? s.x / ps.x : s.x, ps.y != 0 ? s.y / ps.y : s.y, ps.z != 0 ? s.z / ps.z : s.z);
				}
				else ls = s;
			}
		}
		internal void SetParent(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
		}

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void Rotate(Vector3 axis, float angle) => lr = lr * Quaternion.AngleAxis(angle, axis);

		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lr * Vector3.Scale(ls, p) + lp;
			return parentT == null ? v : parentT.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(lr) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - lp);
			return new Vector3(ls.x != 0 ? v.x / ls.x : v.x, ls.y != 0 ? v.y / ls.y : v.y, ls.z != 0 ? v.z / ls.z : v.z);
		}

		internal override void Cloned() => children = new List<Transform>();
	}
}
