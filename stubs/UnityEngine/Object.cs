// Stand-in for the Unity engine: Object with Unity's null semantics, Destroy, Instantiate (hierarchy copy), FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized]
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                EngineHost.destroys.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var root in EngineHost.roots.ToArray())
            {
                var found = Find(root, type);
                if (!(found is null))
                {
                    return found;
                }
            }
            return null;
        }

        static Object Find(GameObject go, Type type)
        {
            if (!go.activeSelf)
            {
                return null;
            }
            foreach (var c in go.components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            foreach (var child in go.transform.children)
            {
                var found = Find(child.gameObject, type);
                if (!(found is null))
                {
                    return found;
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<Component>();
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = CloneTree(src, null, map, pairs);
            copy.name = src.name + "(Clone)";
            for (int i = 0; i < pairs.Count; i += 2)
            {
                for (var t = pairs[i].GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
                        {
                            f.SetValue(pairs[i + 1], Remap(f.GetValue(pairs[i]), map));
                        }
                    }
                }
            }
            EngineHost.Sync(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            var dst = new GameObject(src.name);
            dst.activeSelf = src.activeSelf;
            map[src] = dst;
            for (int i = 0; i < src.components.Count; i++)
            {
                var c = src.components[i];
                var d = i == 0 && c.GetType() == typeof(Transform) ? dst.transform : dst.Add(c.GetType());
                map[c] = d;
                pairs.Add(c);
                pairs.Add(d);
            }
            if (!(parent is null))
            {
                dst.transform.Attach(parent);
            }
            foreach (var child in src.transform.children)
            {
                CloneTree(child.gameObject, dst.transform, map, pairs);
            }
            return dst;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case UnityEventBase e:
                    return e.Copy(map);
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Remap(array.GetValue(i), map), i);
                    }
                    return array;
                case IList l when l.GetType().IsGenericType && l.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(l.GetType());
                    foreach (var item in l)
                    {
                        list.Add(Remap(item, map));
                    }
                    return list;
            }
            return value;
        }
    }
}
