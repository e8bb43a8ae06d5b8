// Replacement for TrashMan (object pool): spawn instantiates a copy, no pooling.
using UnityEngine;

namespace Assets._GarvoVoLibs.UI.TrashMan
{
    public class TrashMan
    {
        public static GameObject spawn(GameObject prefab)
        {
            return Object.Instantiate(prefab);
        }
    }
}
