// Stand-in for the Unity player's engine loop (Unity is not available here): the host's handle on it.
// It holds the scene (GameObjects and MonoBehaviours), sends the messages (Awake, OnEnable, Start, Update,
// FixedUpdate, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) found by reflection at any access
// level, runs coroutines and invokes, destroys at the end of the frame, clones for Instantiate and loads levels.
// A frame: pending Start calls, FixedUpdate at each fixedDeltaTime step of game time, Update, coroutines, invokes, LateUpdate, WaitForEndOfFrame coroutines,
// pending Destroys, pending LoadLevel. An exception from a message or coroutine is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps all scene state in static lists that GameObject and the other stubs reach through
    /// internal calls, so that state lasts across tests until Reset. Activation changes go through
    /// Refresh, which sends Awake, OnEnable and OnDisable at once. Destroy is queued until Frame
    /// drains the queue, while DestroyNow and level loads tear objects down directly. Messages are
    /// found by reflection, cached per type and name, and called synchronously. A returned
    /// IEnumerator becomes a coroutine that Step runs and ResumeCoroutines resumes.
    /// </summary>
    public static class Engine
    {
        private const BindingFlags AnyInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // Slack when comparing game times, far below a frame.
        private const float TimeSlack = 1e-5f;

        private class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
            public float repeatRate; // below 0: once
        }

        private static readonly List<GameObject> sceneObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache =
            new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        private static string pendingLevel;

        /// <summary>Set by Application.Quit; the host then calls Quit() and exits.</summary>
        public static bool quitRequested;

        /// <summary>Raised with the level's name after Application.LoadLevel has taken effect.</summary>
        public static event Action<string> sceneLoaded;

        /// <summary>Game time not yet stepped by FixedUpdate.</summary>
        private static float fixedTime;

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            Time.Advance();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && !behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", false, null);
                }
            }
            for (fixedTime += Time.deltaTime; Time.fixedDeltaTime > 0f && fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                SendToStarted("FixedUpdate");
            }
            SendToStarted("Update");
            ResumeCoroutines(false);
            RunInvokes();
            SendToStarted("LateUpdate");
            ResumeCoroutines(true);
            while (pendingDestroys.Count > 0)
            {
                Object[] due = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in due)
                {
                    DestroyNow(obj);
                }
            }
            if (pendingLevel != null)
            {
                LoadPendingLevel();
            }
            Input.keysDown.Clear();
        }

        /// <summary>A key (the back key: Escape) goes down for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>Destroys everything, forgets the prefabs, and resets Time, the quit flag, the loaded level
        /// and PlayerPrefs (read again on next use), so that a test starts clean.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots())
            {
                DestroyGameObject(root);
            }
            foreach (GameObject gameObject in sceneObjects.ToArray())
            {
                gameObject.destroyed = true; // made while tearing down
            }
            foreach (GameObject prefab in prefabs.Values)
            {
                DestroyGameObject(prefab);
            }
            sceneObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invocations.Clear();
            pendingDestroys.Clear();
            prefabs.Clear();
            pendingLoads.Clear();
            pendingLevel = null;
            quitRequested = false;
            fixedTime = 0f;
            Input.keysDown.Clear();
            Time.Reset();
            Application.loadedLevelName = "";
            PlayerPrefs.Forget();
        }

        /// <summary>A prefab asset (not in the scene, its components get no messages), returned by
        /// Resources.Load(name); Instantiate of it makes a live scene copy. Named after the last part of name.</summary>
        public static GameObject CreatePrefab(string name)
        {
            GameObject prefab = new GameObject(LastPart(name), true);
            prefabs[name] = prefab;
            return prefab;
        }

        /// <summary>Sends OnApplicationQuit to every MonoBehaviour on an active scene object.</summary>
        public static void Quit()
        {
            SendToActive("OnApplicationQuit");
        }

        /// <summary>The scene's root objects.</summary>
        public static IEnumerable<GameObject> Roots()
        {
            return sceneObjects.FindAll(g => g.transform.parentTransform == null);
        }

        /// <summary>The prefabs made (and the placeholders Resources.Load made).</summary>
        public static IEnumerable<GameObject> Prefabs()
        {
            return new List<GameObject>(prefabs.Values);
        }

        internal static List<GameObject> SceneObjects()
        {
            return sceneObjects;
        }

        internal static void AddSceneObject(GameObject gameObject)
        {
            sceneObjects.Add(gameObject);
        }

        internal static GameObject LoadResource(string path)
        {
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab))
            {
                prefab = CreatePrefab(path);
            }
            return prefab;
        }

        internal static void RequestLevel(string name, AsyncOperation operation)
        {
            pendingLevel = name;
            if (operation != null)
            {
                pendingLoads.Add(operation);
            }
        }

        private static void LoadPendingLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            // Only the old roots are destroyed and the name recorded; no objects of the new level
            // are created, unlike Unity, which builds the loaded level's contents, so the scene
            // holds only the kept objects until a sceneLoaded handler adds more.
            foreach (GameObject root in Roots())
            {
                if (!root.dontDestroyOnLoad)
                {
                    DestroyNow(root);
                }
            }
            Application.loadedLevelName = level;
            foreach (AsyncOperation operation in pendingLoads)
            {
                operation.isDone = true;
            }
            pendingLoads.Clear();
            if (sceneLoaded != null)
            {
                sceneLoaded(level);
            }
        }

        private static string LastPart(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        // ---- Activation ----

        internal static void AddBehaviour(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Refresh(behaviour);
        }

        /// <summary>Brings a behaviour's messages in line with its object's state: Awake the first time the
        /// object is active, OnEnable/OnDisable as active-and-enabled changes; coroutines and invokes stop
        /// when the object is no longer active.</summary>
        internal static void Refresh(MonoBehaviour behaviour)
        {
            if (behaviour.destroyed || behaviour.owner.isAsset || behaviour.owner.destroying)
            {
                return;
            }
            if (behaviour.owner.activeInHierarchy && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake", false, null);
                if (behaviour.destroyed || behaviour.owner.destroying)
                {
                    return;
                }
            }
            bool active = behaviour.owner.activeInHierarchy;
            bool shouldLive = active && behaviour.enabledValue;
            if (shouldLive && !behaviour.live)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable", false, null);
            }
            else if (!shouldLive)
            {
                Disable(behaviour);
            }
            if (!active && behaviour.awoken)
            {
                StopCoroutines(behaviour);
            }
        }

        /// <summary>Refresh for every behaviour on the object and below it, parents first.</summary>
        internal static void RefreshTree(GameObject gameObject)
        {
            EachBehaviour(gameObject, Refresh);
        }

        /// <summary>The step for every behaviour on the object and below it, parents first.</summary>
        private static void EachBehaviour(GameObject gameObject, Action<MonoBehaviour> step)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    step(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                EachBehaviour(child.owner, step);
            }
        }

        // ---- Destroy ----

        internal static void DestroyLater(Object obj)
        {
            if (obj == null || pendingDestroys.Contains(obj) || RefuseAsset(obj))
            {
                return;
            }
            pendingDestroys.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null || RefuseAsset(obj))
            {
                return;
            }
            if (obj is GameObject)
            {
                DestroyGameObject((GameObject)obj);
            }
            else if (obj is Component)
            {
                DestroyComponent((Component)obj);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static bool RefuseAsset(Object obj)
        {
            GameObject gameObject = obj is Component ? ((Component)obj).owner : obj as GameObject;
            if (gameObject != null && gameObject.isAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return true;
            }
            return false;
        }

        private static void DestroyGameObject(GameObject gameObject)
        {
            if (gameObject.destroyed || gameObject.destroying)
            {
                return;
            }
            gameObject.destroying = true;
            // As in Unity, the whole hierarchy gets OnDisable before any of it gets OnDestroy.
            EachBehaviour(gameObject, Disable);
            foreach (Component component in gameObject.components.ToArray())
            {
                if (!(component is Transform))
                {
                    DestroyComponent(component);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                DestroyGameObject(child.owner);
            }
            gameObject.transform.SetParent(null);
            gameObject.transform.destroyed = true;
            sceneObjects.RemoveAll(g => ReferenceEquals(g, gameObject));
            gameObject.destroyed = true;
        }

        private static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.live)
            {
                behaviour.live = false;
                Send(behaviour, "OnDisable", false, null);
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component.destroyed)
            {
                return;
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Disable(behaviour);
                if (behaviour.awoken)
                {
                    Send(behaviour, "OnDestroy", false, null);
                }
                StopCoroutines(behaviour);
                CancelInvokes(behaviour, null);
                behaviours.Remove(behaviour);
            }
            component.owner.components.RemoveAll(c => ReferenceEquals(c, component));
            component.destroyed = true;
        }

        // ---- Instantiate ----

        /// <summary>Clones the original's GameObject with its children and components into the scene: fields
        /// are copied, and references into the original's hierarchy point to their copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).owner;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            GoLive(copy);
            RefreshTree(copy);
            return map[original];
        }

        // The copy is made as an asset so that nothing gets messages until all fields are in place.
        private static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                copy.transform.SetParent(parent.transform);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                componentCopy.owner = copy;
                copy.components.Add(componentCopy);
                map[component] = componentCopy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.owner, copy, map);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType();
                 type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component);
                 type = type.BaseType)
            {
                // Every instance field is copied here, private and non-serialized ones too, with
                // only delegate fields skipped, unlike Unity's Instantiate, which copies only the
                // fields it serializes.
                foreach (FieldInfo field in type.GetFields(AnyInstance))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(copy, Remap(field.GetValue(source), map));
                    }
                }
            }
            if (source is Behaviour)
            {
                ((Behaviour)copy).enabledValue = ((Behaviour)source).enabledValue;
            }
        }

        // References into the original hierarchy become their copies; arrays and lists are copied likewise.
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                if (!array.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < arrayCopy.Length; i++)
                    {
                        arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), map), i);
                    }
                }
                return arrayCopy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    listCopy.Add(Remap(item, map));
                }
                return listCopy;
            }
            return value;
        }

        private static void GoLive(GameObject gameObject)
        {
            gameObject.isAsset = false;
            sceneObjects.Add(gameObject);
            foreach (Component component in gameObject.components)
            {
                if (component is MonoBehaviour)
                {
                    behaviours.Add((MonoBehaviour)component);
                }
            }
            foreach (Transform child in gameObject.transform.children)
            {
                GoLive(child.owner);
            }
        }

        // ---- Messages ----

        /// <summary>SendMessage: the method on every component of an active object; an error when there is no
        /// receiver and the options require one.</summary>
        internal static void SendMessage(GameObject gameObject, string methodName, bool hasValue, object value,
            SendMessageOptions options)
        {
            bool received = false;
            if (gameObject.activeInHierarchy)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (!component.destroyed && Send(component, methodName, hasValue, value))
                    {
                        received = true;
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>Calls the named method on the target if it has one (any access level, base classes too):
        /// the one-parameter form when a value is given and fits, else the parameterless one. A returned
        /// IEnumerator is started as a coroutine. Exceptions are logged. False when there is no such method.</summary>
        private static bool Send(Component target, string methodName, bool hasValue, object value)
        {
            MethodInfo[] methods = FindMethods(target.GetType(), methodName);
            if (methods.Length == 0)
            {
                return false;
            }
            MethodInfo chosen = null;
            object[] args = null;
            if (hasValue)
            {
                foreach (MethodInfo method in methods)
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length == 1 && (value == null ? !parameters[0].ParameterType.IsValueType
                                                                 : parameters[0].ParameterType.IsInstanceOfType(value)))
                    {
                        chosen = method;
                        args = new object[] { value };
                        break;
                    }
                }
            }
            if (chosen == null)
            {
                chosen = Array.Find(methods, m => m.GetParameters().Length == 0);
            }
            if (chosen == null)
            {
                Debug.LogError("Failed to call function " + methodName + " of class " + target.GetType().Name);
                return true;
            }
            try
            {
                object result = chosen.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null && target is MonoBehaviour)
                {
                    StartCoroutine((MonoBehaviour)target, routine);
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
            return true;
        }

        private static MethodInfo[] FindMethods(Type type, string methodName)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!methodCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo[]>();
                methodCache[type] = byName;
            }
            MethodInfo[] methods;
            if (!byName.TryGetValue(methodName, out methods))
            {
                List<MethodInfo> found = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(AnyInstance))
                    {
                        if (method.Name == methodName && !method.IsAbstract && !method.ContainsGenericParameters)
                        {
                            found.Add(method);
                        }
                    }
                }
                methods = found.ToArray();
                byName[methodName] = methods;
            }
            return methods;
        }

        private static void SendToStarted(string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && behaviour.started && !behaviour.destroyed)
                {
                    Send(behaviour, methodName, false, null);
                }
            }
        }

        private static void SendToActive(string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.owner.activeInHierarchy)
                {
                    Send(behaviour, methodName, false, null);
                }
            }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogError(e.ToString());
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (ReferenceEquals(coroutine.owner, owner))
                {
                    coroutine.done = true;
                    coroutines.Remove(coroutine);
                }
            }
        }

        // Runs the routine up to its next yield and notes what it waits for.
        private static void Step(Coroutine coroutine)
        {
            while (!coroutine.done)
            {
                bool more;
                try
                {
                    more = coroutine.routine.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    more = false;
                }
                if (coroutine.done)
                {
                    return; // stopped from inside
                }
                if (!more)
                {
                    Finish(coroutine);
                    return;
                }
                object yielded = coroutine.routine.Current;
                if (yielded is IEnumerator)
                {
                    yielded = StartCoroutine(coroutine.owner, (IEnumerator)yielded);
                }
                Coroutine inner = yielded as Coroutine;
                if (inner != null)
                {
                    if (inner.done)
                    {
                        continue;
                    }
                    inner.waiters.Add(coroutine);
                }
                coroutine.waitFor = yielded;
                coroutine.yieldFrame = Time.frameCount;
                if (yielded is WaitForSeconds)
                {
                    coroutine.resumeTime = Time.time + ((WaitForSeconds)yielded).seconds;
                }
                return;
            }
        }

        private static void Finish(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
            foreach (Coroutine waiter in coroutine.waiters)
            {
                if (!waiter.done)
                {
                    waiter.waitFor = null;
                    Step(waiter);
                }
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                object waitFor = coroutine.waitFor;
                if (coroutine.done || waitFor is Coroutine)
                {
                    continue; // a Coroutine waiter goes on when that one finishes
                }
                bool ready;
                if (waitFor is WaitForEndOfFrame || endOfFrame)
                {
                    ready = waitFor is WaitForEndOfFrame && endOfFrame;
                }
                else if (coroutine.yieldFrame >= Time.frameCount)
                {
                    ready = false;
                }
                else if (waitFor is WaitForSeconds)
                {
                    ready = Time.time + TimeSlack >= coroutine.resumeTime;
                }
                else if (waitFor is WWW)
                {
                    ((WWW)waitFor).WaitUntilDone();
                    // The WWW was waited on synchronously just above, so the coroutine resumes in
                    // the first frame after it yielded, unlike Unity, where the download runs in
                    // the background and the coroutine waits across frames until it is done.
                    ready = true;
                }
                else if (waitFor is AsyncOperation)
                {
                    ready = ((AsyncOperation)waitFor).isDone;
                }
                else
                {
                    // Any other yielded value resumes in the next frame's pass after Update,
                    // unlike Unity, which resumes a WaitForFixedUpdate after FixedUpdate.
                    ready = true;
                }
                if (ready)
                {
                    coroutine.waitFor = null;
                    Step(coroutine);
                }
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            Invocation invocation = new Invocation();
            invocation.owner = owner;
            invocation.methodName = methodName;
            invocation.time = Time.time + time;
            invocation.repeatRate = repeatRate;
            invocations.Add(invocation);
        }

        internal static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (methodName == null || i.methodName == methodName));
        }

        private static void RunInvokes()
        {
            foreach (Invocation invocation in invocations.ToArray())
            {
                if (!invocations.Contains(invocation) || Time.time + TimeSlack < invocation.time)
                {
                    continue;
                }
                if (invocation.repeatRate < 0f)
                {
                    invocations.Remove(invocation);
                }
                else
                {
                    invocation.time += invocation.repeatRate;
                }
                if (!Send(invocation.owner, invocation.methodName, false, null))
                {
                    Debug.LogError("Trying to Invoke method: " + invocation.owner.GetType().Name + "." +
                                   invocation.methodName + " couldn't be called.");
                }
            }
        }
    }
}
