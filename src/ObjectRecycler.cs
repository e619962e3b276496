/*
 * The static calls all use one instance, set in Awake, so Spawn or Despawn before that Awake
 * fails. Free objects are kept per key in _pool and handed out oldest first. _keys records each
 * object's key when Spawn instantiates it, and Despawn needs that key to find the object's list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lanretor.Recycler
{
    /// <summary>
    /// A pool of objects by key: Spawn reuses a despawned object of that key, or makes one from the
    /// key's prefab; Despawn deactivates the object and gives it back.
    /// </summary>
    public class ObjectRecycler : MonoBehaviour
    {
        [System.Serializable]
        public class PoolEntry
        {
            public string key;
            public GameObject prefab;
        }

        public List<PoolEntry> prefabs;

        private static ObjectRecycler _instance;
        private Dictionary<string, List<GameObject>> _pool = new Dictionary<string, List<GameObject>>();
        private Dictionary<GameObject, string> _keys = new Dictionary<GameObject, string>();

        void Awake()
        {
            _instance = this;
        }

        public static GameObject Spawn(string key)
        {
            List<GameObject> free;
            if (_instance._pool.TryGetValue(key, out free) && free.Count > 0)
            {
                GameObject reused = free[0];
                free.RemoveAt(0);
                reused.SetActive(true);
                return reused;
            }

            // A key with no prefab entry makes Find return null, and this line throws.
            GameObject spawned = Instantiate(_instance.prefabs.Find(x => x.key == key).prefab);
            _instance._keys[spawned] = key;
            return spawned;
        }

        public static void Despawn(GameObject obj)
        {
            obj.SetActive(false);

            // Throws for an object that Spawn did not create, since only Spawn records keys.
            string key = _instance._keys[obj];
            if (!_instance._pool.ContainsKey(key))
                _instance._pool[key] = new List<GameObject>();
            // Stops a double despawn from listing the object twice, which would let two Spawn
            // calls hand out the same object.
            if (!_instance._pool[key].Contains(obj))
                _instance._pool[key].Add(obj);
        }
    }
}
