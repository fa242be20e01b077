// Placeholder for the UILoading prefab, an engine asset not rebuilt: the panel with just the children
// that UILoading.Awake looks up. The message box starts hidden.
using UnityEngine;
using UnityEngine.UI;

public class UILoadingPrefab
{
    public static GameObject Instantiate()
    {
        GameObject panel = new GameObject("UILoading");
        Transform progress = Child(panel.transform, "progress");
        Child(progress, "Tips").gameObject.AddComponent<Text>();
        Transform bar = Child(progress, "progress");
        bar.gameObject.AddComponent<Image>();
        Child(Child(bar, "Image"), "Text").gameObject.AddComponent<Text>();
        Transform info = Child(Child(panel.transform, "MessageBox"), "Info");
        Child(info, "Text").gameObject.AddComponent<Text>();
        Child(info, "Button").gameObject.AddComponent<Button>();
        Child(info, "Start").gameObject.AddComponent<Button>();
        info.parent.gameObject.SetActive(false);
        return panel;
    }

    static Transform Child(Transform parent, string name)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent);
        return child;
    }
}
