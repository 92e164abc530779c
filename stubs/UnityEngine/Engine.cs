// Stand-in for the Unity engine's player loop: the host's frames, messages, coroutines, invokes, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }
		internal class Load { public int index; public bool additive; public AsyncOperation operation; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> pendingDestroys = new List<Object>();
		static List<Load> pendingLoads = new List<Load>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		static bool inFrame;
		static int frameCount;

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Frame(float seconds)
		{
			inFrame = true;
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
				if(invokes.Remove(i) && !i.owner.destroyed)
					Send(i.owner, i.method, null);
			foreach(MonoBehaviour mb in Live())
			{
				if(mb.started || !IsLive(mb))
					continue;
				mb.started = true;
				IEnumerator routine = Send(mb, "Start", null) as IEnumerator;
				if(routine != null)
					StartCoroutine(mb, routine, null);
			}
			foreach(MonoBehaviour mb in Live())
				if(mb.started && IsLive(mb))
					Send(mb, "Update", null);
			foreach(Coroutine c in coroutines.ToList())
				if(!c.done && c.step != frameCount && c.Ready())
					Step(c);
			foreach(MonoBehaviour mb in Live())
				if(mb.started && IsLive(mb))
					Send(mb, "LateUpdate", null);
			inFrame = false;
			FlushDestroys();
			while(pendingLoads.Count > 0)
			{
				Load load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadScene(load);
				FlushDestroys();
			}
		}

		public static void Reset()
		{
			foreach(GameObject go in objects.Where(g => g.transform.parent == null).ToList())
				DestroyNow(go);
			invokes.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			pendingLoads.Clear();
			scenes.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
		}

		static List<MonoBehaviour> Live() { return behaviours.Where(IsLive).ToList(); }
		static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.isEnabled && mb.gameObject.activeInHierarchy; }

		internal static AsyncOperation QueueLoad(object scene, bool additive)
		{
			int index = scene is int ? (int)scene : scenes.FindIndex(s => s.Key == (string)scene);
			AsyncOperation operation = new AsyncOperation();
			if(index < 0 || index >= scenes.Count)
				Debug.LogError("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
			else
				pendingLoads.Add(new Load { index = index, additive = additive, operation = operation });
			return operation;
		}

		static void LoadScene(Load load)
		{
			if(!load.additive)
				foreach(GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
					DestroyNow(go);
			Application.loadedLevel = load.index;
			Application.loadedLevelName = scenes[load.index].Key;
			building = true;
			try
			{
				scenes[load.index].Value();
			}
			finally
			{
				building = false;
			}
			foreach(GameObject go in objects.Where(g => g.transform.parent == null).ToList())
				if(go.activeInHierarchy)
					Activate(go);
			foreach(MonoBehaviour mb in Live())
				Send(mb, "OnLevelWasLoaded", load.index);
			load.operation.isDone = true;
		}

		internal static void Activate(GameObject root)
		{
			foreach(Transform t in root.transform.Subtree())
				foreach(MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if(mb.destroyed || !t.gameObject.activeInHierarchy)
						continue;
					if(!mb.awoken)
					{
						mb.awoken = true;
						Send(mb, "Awake", null);
					}
					if(mb.isEnabled && !mb.onEnabled && !mb.destroyed && t.gameObject.activeInHierarchy)
						Enable(mb);
				}
		}

		internal static void Deactivate(GameObject root)
		{
			foreach(Transform t in root.transform.Subtree())
				foreach(MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if(mb.onEnabled)
						Disable(mb);
					StopCoroutines(c => c.owner == mb);
				}
		}

		internal static void Enable(MonoBehaviour mb)
		{
			mb.onEnabled = true;
			Send(mb, "OnEnable", null);
		}

		internal static void Disable(MonoBehaviour mb)
		{
			mb.onEnabled = false;
			Send(mb, "OnDisable", null);
		}

		internal static object Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo method = FindMethod(mb.GetType(), name);
			if(method == null)
				return null;
			try
			{
				return method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch(TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if(methods.TryGetValue(key, out method))
				return method;
			for(Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[key] = method;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, root = routine, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach(Coroutine c in coroutines.Where(c => match(c)).ToList())
			{
				c.done = true;
				coroutines.Remove(c);
			}
		}

		static void Step(Coroutine c)
		{
			c.step = frameCount;
			while(!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch(Exception e)
				{
					Debug.LogError(e);
					more = false;
					c.stack.Clear();
				}
				if(c.done)
					return;
				if(!more)
				{
					if(c.stack.Count > 0)
						c.stack.Pop();
					if(c.stack.Count == 0)
						StopCoroutines(x => x == c);
					continue;
				}
				if(top.Current is IEnumerator)
				{
					c.stack.Push((IEnumerator)top.Current);
					continue;
				}
				c.wait = top.Current;
				if(c.wait is WaitForSeconds)
					c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
				return;
			}
		}

		internal static void Destroy(Object o)
		{
			if(o is null || o.destroyed)
				return;
			if(inFrame)
				pendingDestroys.Add(o);
			else
				DestroyNow(o);
		}

		static void FlushDestroys()
		{
			List<Object> list = pendingDestroys.ToList();
			pendingDestroys.Clear();
			foreach(Object o in list)
				DestroyNow(o);
		}

		static void DestroyNow(Object o)
		{
			if(o.destroyed)
				return;
			GameObject go = o as GameObject;
			if(go == null)
			{
				DestroyComponent((Component)o);
				return;
			}
			go.transform.parent = null;
			foreach(Transform t in go.transform.Subtree().ToList())
			{
				foreach(Component c in t.gameObject.components.ToList())
					DestroyComponent(c);
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb != null)
			{
				if(mb.onEnabled)
					Disable(mb);
				if(mb.awoken)
					Send(mb, "OnDestroy", null);
				behaviours.Remove(mb);
				invokes.RemoveAll(i => i.owner == mb);
				StopCoroutines(x => x.owner == mb);
			}
			c.destroyed = true;
			if(!(c is Transform))
				c.gameObject.components.Remove(c);
		}

		internal static Object Clone(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			foreach(Transform t in source.transform.Subtree())
			{
				GameObject copy = new GameObject(t.gameObject.name) { tag = t.gameObject.tag, layer = t.gameObject.layer, active = t.gameObject.active };
				map[t.gameObject] = copy;
				map[t] = copy.transform;
				if(t.parent != null && t != source.transform)
					copy.transform.parent = (Transform)map[t.parent];
				copy.transform.localPosition = t.localPosition;
				copy.transform.localRotation = t.localRotation;
				copy.transform.localScale = t.localScale;
				foreach(Component c in t.gameObject.components.Where(c => !(c is Transform)))
				{
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(cc);
					map[c] = cc;
				}
			}
			foreach(KeyValuePair<Object, Object> pair in map.ToList())
				if(pair.Key is Component && !(pair.Key is Transform))
				{
					if(pair.Key is Behaviour)
						((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
					CopyFields(pair.Key, pair.Value, map);
				}
			building = wasBuilding;
			GameObject root = (GameObject)map[source];
			if(!building && root.activeInHierarchy)
				Activate(root);
			return map[original];
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for(Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Engine).Assembly))
						continue;
					object value;
					if(CloneValue(f.GetValue(from), f.FieldType, map, out value))
						f.SetValue(to, value);
				}
		}

		static bool CloneValue(object value, Type type, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if(value == null || value is string || type.IsValueType)
				return true;
			if(value is Object)
			{
				Object mapped;
				if(map.TryGetValue((Object)value, out mapped))
					result = mapped;
				return true;
			}
			if(value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for(int i = 0; i < array.Length; i++)
				{
					object item;
					if(CloneValue(array.GetValue(i), type.GetElementType(), map, out item))
						array.SetValue(item, i);
				}
				result = array;
				return true;
			}
			if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach(object item in (IList)value)
				{
					object copy;
					CloneValue(item, type.GetGenericArguments()[0], map, out copy);
					list.Add(copy);
				}
				result = list;
				return true;
			}
			if(!type.IsSerializable || value is Delegate || value is IDictionary)
				return false;
			result = Activator.CreateInstance(type, true);
			CopyFields(value, result, map);
			return true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int step;
		internal bool done;

		internal bool Ready()
		{
			if(wait is WaitForSeconds)
				return Time.time >= until;
			if(wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			if(wait is WWW)
				return ((WWW)wait).isDone;
			if(wait is Coroutine)
				return ((Coroutine)wait).done;
			return true;
		}
	}
}
