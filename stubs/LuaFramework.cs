// Stand-in for the game's framework and update driver (LuaFramework), not rebuilt: managers kept by
// name, the UI root with its fixed layer, and a GameManager that only logs what it is asked to do.
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    public class AppFacade
    {
        public static readonly AppFacade Instance = new AppFacade();
        Dictionary<string, object> managers = new Dictionary<string, object>();

        /// <summary>The manager kept under name, made on first ask.</summary>
        public T GetManager<T>(string name) where T : new()
        {
            object manager;
            if (!managers.TryGetValue(name, out manager))
            {
                manager = new T();
                managers[name] = manager;
            }
            return (T)manager;
        }
    }

    public class LuaHelper
    {
        public static UIManager GetUIManager()
        {
            return AppFacade.Instance.GetManager<UIManager>("UIManager");
        }
    }

    public class UIManager
    {
        GameObject root;

        public void Init()
        {
            if (root == null)
            {
                root = new GameObject("UIRoot");
                new GameObject("UIFixedRoot").transform.SetParent(root.transform);
            }
        }

        public RectTransform getSubRoot(string name)
        {
            return (RectTransform)root.transform.Find(name);
        }
    }

    public class GameManager
    {
        public void ResetUpdate() { Debug.Log("GameManager.ResetUpdate"); }
        public void GotoUpdate() { Debug.Log("GameManager.GotoUpdate"); }
        public void OnResourceInited() { Debug.Log("GameManager.OnResourceInited"); }
    }
}
