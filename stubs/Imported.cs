// Placeholders for namespaces the scripts import and never call: Unity's scene manager and the DOTween
// tweening library (not served here). One empty type each, so that the using lines compile.
namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}

namespace DG.Tweening
{
    public class DOTween
    {
    }
}
